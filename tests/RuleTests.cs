/*
 * Checks number-to-text formatting and table-layout resizing, each test running on the fresh scene
 * the base class builds.
 */
using Alritix.AOM;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Theory]
    [InlineData(999.9, "999")]
    [InlineData(123456, "123.45K")]
    [InlineData(-2500000, "-2.5M")]
    [InlineData(1e15, "1aa")]
    [InlineData(2.5e18, "2.5ab")]
    public void UnitConverterKeepsWholeNumbersBelowAThousandAndUnitsAbove(double value, string expected)
    {
        // The 123456 case expects "123.45K", so digits past two decimals are cut, not rounded up
        // to "123.46K".
        Assert.Equal(expected, UnitConverter.ConverterDoubleToString(value));
    }

    [Fact]
    public void ResizeLayoutSizeFitsTheCellsAndKeepsTheTopInPlace()
    {
        var table = Get<HeroCharacterTableViewController>();
        table.tableCellList.Clear();
        for (int i = 0; i < 10; i++) table.tableCellList.Add(new GameObject());
        table.tableLayoutGrid.cellSize = new Vector2(300, 100);
        table.tableLayoutGrid.spacing = new Vector2(0, 10);
        table.ResizeLayoutSize();
        // Ten 100-high cells plus nine 10-high gaps give 1000 + 90 = 1090.
        Assert.Equal(new Vector2(300, 1090), table.tableLayoutRect.sizeDelta);
        // -545 is half of 1090.
        Assert.Equal(-545f, table.tableLayoutRect.transform.position.y);
    }
}
