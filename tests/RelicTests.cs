/*
 * Covers relics. It tests the artifact panel's text and diamond-gated salvage, and the relic
 * grid's colouring, level labels and rare-level filter. It also tests the filter's reused lists,
 * the detail view's salvage path through the shop or the confirmation, and the fifty-diamond draw
 * with its result animation.
 */
using System.Linq;
using Alritix.AOM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RelicTests : SceneTest
{
    /// <summary>
    /// Looks up a relic by id; Single throws if the id is missing or appears twice.
    /// </summary>
    static ArtifactVG Relic(string id) => AOMAssets.Artifacts.Single(a => a.ItemId == id);

    [Fact]
    public void ArtifactPanelRendersAndSalvagesOnlyWhenDiamondsSuffice()
    {
        var panel = Get<ArtifactMenuManager>();
        Relic("MF3").SetBalance(2);
        panel.SetArtifactItem(Relic("MF3"));
        // At balance 2, MF3 shows +100% critical damage, +50% all damage, a salvage price of 40
        // diamonds and 40 relics in return.
        panel.ShowMenu();
        Assert.Equal("Ring of Embers", panel.name.text);
        Assert.Equal("+100% Critical Damage", panel.currentEffectValue.text);
        Assert.Equal("+50% All Damage", panel.currentAllDamage.text);
        Assert.Equal("40", panel.diamondPrice.text);
        Assert.Equal("40", panel.relicEarn.text);
        Assert.Equal("MF3", panel.icon.sprite.name);

        // 39 diamonds are one short of the price of 40, so the salvage leaves the level at 2.
        AOMStoreInventory.ResetDiamond(39);
        panel.SalvageArtifact();
        Assert.Equal(2, Relic("MF3").GetBalance());
        AOMStoreInventory.ResetDiamond(50);
        // With 50 diamonds, the salvage takes 40 and leaves 10, resets MF3 to 0 and returns 40
        // relics.
        panel.SalvageArtifact();
        Assert.Equal(0, Relic("MF3").GetBalance());
        Assert.Equal(10, AOMStoreInventory.GetDiamondBalance());
        Assert.Equal(40, AOMStoreInventory.GetRelicBalance());
    }

    [Fact]
    public void RelicGridFiltersByRareLevelAndWhitensOwnedOnes()
    {
        var grid = Get<MoetifactMenuViewController>();
        Relic("MF3").SetBalance(1);
        grid.InitView();
        // Owned relics are drawn in full white, and unowned ones get another tint.
        Color white = new Color(1f, 1f, 1f, 1f);
        Image Cell(string id) => grid.objListLayoutGrid.transform.Find(id).GetComponent<Image>();
        Assert.Equal(new[] { "MF1", "MF2", "MF3", "MF4" }, grid.objListLayoutGrid.transform.Cast<Transform>().Select(t => t.gameObject.name));
        Assert.Equal(white, Cell("MF3").color);
        Assert.NotEqual(white, Cell("MF1").color);

        // Setting the balance alone recolours and relabels MF1, without another call to InitView.
        Relic("MF1").SetBalance(1);
        Assert.Equal(white, Cell("MF1").color);
        Assert.Equal("Lv. 1", Cell("MF1").GetComponent<MoetifactAndShopCellController>().levelText.text);

        // Filter 2 keeps only MF3 of the four relics.
        grid.RareFilter(2);
        Assert.Equal(new[] { "MF3" }, grid.objListLayoutGrid.transform.Cast<Transform>().Select(t => t.gameObject.name));
        AOMStoreInventory.ResetDiamond(40);
        // Salvaging through ArtifactCore drops ownership, and the cell loses its white.
        ArtifactCore.Instance.Salvage(Relic("MF3"));
        Assert.NotEqual(white, Cell("MF3").color);
    }

    [Fact]
    public void RareFilterReturnsTheSameListAndZeroMeansAll()
    {
        // Assert.Same shows that the filter's list is reused between calls rather than rebuilt.
        Assert.Same(ArtifactCore.Instance.ArtifactRareFilter(1), ArtifactCore.Instance.ArtifactRareFilter(1));
        // Zero gives all four relics.
        Assert.Equal(4, ArtifactCore.Instance.ArtifactRareFilter(0).Count);
        Assert.All(ArtifactCore.Instance.ArtifactRareFilter(1), a => Assert.Equal(1, a.RareLevel));
    }

    [Fact]
    public void DetailSalvageOpensTheShopWhenShortElseConfirmWhichSalvagesAndClosesBoth()
    {
        Relic("MF4").SetBalance(2);
        Get<MoetifactMenuViewController>().InitView();
        // The detail view is opened by tapping the grid cell, as a player would.
        Get<MoetifactMenuViewController>().objListLayoutGrid.transform.Find("MF4").GetComponent<MoetifactAndShopCellController>().OpenMoetifactDetail();
        var detail = Opened<MoetifactDetailViewController>();
        Assert.Equal("Heart of the Star", detail.name.text);
        Assert.True(detail.rareLevelStar3.activeSelf);
        Assert.True(detail.salvageBtn.activeSelf);

        // 59 diamonds are one short of MF4's price of 60, so salvage opens the shop instead.
        AOMStoreInventory.ResetDiamond(59);
        Assert.Equal("Diamonds: 59", detail.currentGemsLabel.text);
        detail.SalvageMoetifact();
        Assert.NotNull(Opened<PurchaseTableViewController>());

        AOMStoreInventory.ResetDiamond(60);
        // With 60 diamonds the confirm view salvages, then closes the detail view and itself,
        // leaving only the relic grid open.
        detail.SalvageMoetifact();
        Opened<SalvageConfirmViewController>().ConfirmSalvage();
        Assert.Equal(0, Relic("MF4").GetBalance());
        Assert.Equal(60, AOMStoreInventory.GetRelicBalance());
        // Assert.False on the detail view relies on the object's bool conversion, which is false
        // once the object is destroyed.
        Assert.False(detail);
        Assert.Empty(Object.FindObjectsOfType<UIOverlayViewController>().Where(v => v is not MoetifactMenuViewController));
    }

    [Fact]
    public void DrawTakesFiftyDiamondsShowsTheResultAndEndsAfterTheCountdown()
    {
        Get<MoetifactMenuViewController>().ShowGachaOptionOverlay();
        var gacha = Opened<GachaMenuViewController>();
        // 49 diamonds are one short of the 50-diamond draw, so no result view opens.
        AOMStoreInventory.ResetDiamond(49);
        gacha.DrawMoetifact();
        Assert.Empty(Object.FindObjectsOfType<MoetifactGachaResultViewController>());

        AOMStoreInventory.ResetDiamond(50);
        gacha.DrawMoetifact();
        var result = Opened<MoetifactGachaResultViewController>();
        // After a draw with nothing owned before, exactly one relic is owned, at level 1.
        ArtifactVG drawn = ArtifactCore.Instance.FindOwnedArtifact().Single();
        Assert.Equal(0, AOMStoreInventory.GetDiamondBalance());
        Assert.Equal(1, drawn.GetBalance());
        Assert.Equal(SmartLocalization.LanguageManager.Instance.GetTextValue(drawn.ItemId + "_name"), result.mfName.text);
        // The second star shows only for rare level 2 and above.
        Assert.Equal(drawn.RareLevel > 1, result.rareLevelStar2.activeSelf);
        Assert.Equal("ArtifactGachaResult_Start", result.mfAnimator.state);
        // After 101 frames the countdown has finished and the animator has moved to its end state.
        for (int i = 0; i < 101; i++) Frame();
        Assert.Equal("ArtifactGachaResult_End", result.mfAnimator.state);
    }
}
