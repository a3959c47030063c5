/*
 * Checks the avatar skill panel and skill list. The panel shows name, description, icon and
 * cooldown at balance 0, redraws after a level change once the language event fires, and scales
 * its values at higher levels. Each list row opens nothing, the skill panel or the prestige menu,
 * depending on the row.
 */
using System.Linq;
using Alritix.AOM;
using Xunit;

public class AvatarTests : SceneTest
{
    [Fact]
    public void SkillPanelShowsLevelOneValuesAtZeroScaledValuesAboveAndRerendersOnLanguageChange()
    {
        var panel = Get<AvatarSkillMenuManager>();
        AvatarSkillMenuManager.SetSkill(AOMAssets.CriticalStrikeASVG);
        panel.ShowMenu();
        Assert.Equal("Critical Strike", panel.skillName.text);
        Assert.Equal("+17% critical chance", panel.skillDesc.text);
        Assert.Equal("criticalStrikeIcon", panel.skillIcon.sprite.name);
        Assert.Equal("1800 s", panel.skillCooldown.text);

        AOMAssets.CriticalStrikeASVG.SetBalance(2);
        // The language-change event is what makes the open panel redraw with the new balance.
        EventManager.LanguageChange();
        Assert.Equal("2", panel.skillLv.text);
        // Raising the balance from 0 to 2 doubles the chance from 17% to 34%, so level 0 shows the
        // same value as level 1.
        Assert.Equal("+34% critical chance", panel.skillDesc.text);

        AOMAssets.HeavenlyStrikeASVG.SetBalance(10);
        AvatarSkillMenuManager.SetSkill(AOMAssets.HeavenlyStrikeASVG);
        panel.ShowMenu();
        Assert.Equal("Strikes for 1.4K times your tap damage", panel.skillDesc.text);
    }

    [Fact]
    public void SkillListHasEightRowsInOrderAndOpensTheSkillPanelOrPrestige()
    {
        var cells = Get<AvatarSkillTableViewController>().tableCellList.Select(c => c.GetComponent<AvatarSkillCell>()).ToList();
        Assert.Equal(new[] { "Avatar", "Heavenly Strike", "Shadow Clone", "Critical Strike", "War Cry", "Berserker Rage", "Hand of Midas", "Prestige" },
            cells.Select(c => c.itemName.text));
        cells[0].OnClickCell();
        // Row 0, the avatar itself, leaves the skill panel hidden.
        Assert.False(Get<AvatarSkillMenuManager>().gameObject.activeSelf);
        cells[2].OnClickCell();
        Assert.True(Get<AvatarSkillMenuManager>().gameObject.activeSelf);
        Assert.Equal("Shadow Clone", Get<AvatarSkillMenuManager>().skillName.text);
        cells[7].OnClickCell();
        Assert.True(Scene.Objects["PrestigeMenu"].activeSelf);
    }
}
