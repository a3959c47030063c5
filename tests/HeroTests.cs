/*
 * Checks the hero screens against the hero data. It covers the names and levels in the list after
 * a scene rebuild, and the dead-hero panel's losses, countdown and diamond-gated revive. It also
 * covers the hero skill panel's seven rows with their lock shadows.
 */
using System;
using System.Linq;
using Alritix.AOM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest
{
    [Fact]
    public void HeroListShowsEachHeroWithItsLevel()
    {
        // The level is set before Scene.Build so that the list is built with level 4 already in
        // place.
        HeroAssets.Heroes[1].SetBalance(4);
        Scene.Build();
        Frame();
        var cells = Get<HeroCharacterTableViewController>().tableCellList.Select(c => c.GetComponent<HeroCell>()).ToList();
        Assert.Equal(new[] { "Takeru", "Mira", "Bolt" }, cells.Select(c => c.itemName.text));
        Assert.Equal("Lv. 4", cells[1].itemDesc.text);
    }

    [Fact]
    public void DeadHeroPanelShowsLossesAndTimerAndRevivesOnlyWhenDiamondsSuffice()
    {
        HeroAssets.Heroes[0].SetBalance(10);
        HeroAssets.HeroSkillsByHeroId["HE1"][0].SetBalance(1);
        HeroAssets.HeroSkillsByHeroId["HE1"][2].SetBalance(1);
        HeroCore.Instance.HeroAlive[0] = false;
        // The extra second gives slack, so the countdown still reads 01:20:00 when the panel
        // renders a moment later.
        HeroCore.Instance.HeroReviveTime[0] = DateTime.Now.AddMinutes(80).AddSeconds(1);
        var panel = Get<HeroDeadMenuManager>();
        panel.SetHeroIdx(0);
        panel.ShowMenu();
        Assert.Equal("-50", panel.dps.text);
        Assert.Equal("Takeru", panel.diedHeroNameLabel.text);
        Assert.Equal("-50%", panel.allDamage.text);
        Assert.Equal("-10%", panel.goldDropAmount.text);
        Assert.False(panel.bossDamage.gameObject.activeSelf);
        Assert.Equal("01:20:00", panel.reviveTime.text);
        Assert.Equal("8", panel.revivePrice.text);
        // The balance is below the 8-diamond price, so the revive button starts disabled.
        Assert.False(panel.reviveButton.interactable);

        // Seven diamonds are one short of the price of 8, so the revive does nothing and the hero
        // stays dead.
        AOMStoreInventory.ResetDiamond(7);
        panel.ReviveHero();
        Assert.False(HeroCore.Instance.HeroAlive[0]);
        AOMStoreInventory.ResetDiamond(10);
        // A frame lets the panel check the balance again and enable the button.
        Frame(1f);
        Assert.True(panel.reviveButton.interactable);
        panel.ReviveHero();
        Assert.True(HeroCore.Instance.HeroAlive[0]);
        // 10 minus the price of 8 leaves 2 diamonds.
        Assert.Equal(2, AOMStoreInventory.GetDiamondBalance());
    }

    [Fact]
    public void HeroPanelShowsTheHeroAndSevenSkillRowsWithLockShadowsEvenWhenItHasFewerSkills()
    {
        HeroAssets.Heroes[1].SetBalance(30);
        HeroAssets.HeroSkillsByHeroId["HE2"][0].SetBalance(1);
        HeroSkillMenuManager.SetHero(1);
        var panel = Get<HeroSkillMenuManager>();
        panel.ShowMenu();
        Assert.Equal("Mira", panel.heroName.GetComponent<Text>().text);
        Assert.Equal("660", panel.heroDPS.GetComponent<Text>().text);
        Transform row(int i) => panel.skill[i].transform;
        Assert.Equal("Swift Blade", row(0).Find("SkillName").GetComponent<Text>().text);
        Assert.Equal("Critical Damage 50%", row(0).Find("SkillDescription").GetComponent<Text>().text);
        Assert.Equal("CriticalDamage", row(0).Find("SkillIcon").GetComponent<Image>().sprite.name);
        // Only the first skill is bought, so only its row hides the lock shadow.
        Assert.Equal(new[] { false, true, true, true, true, true, true }, panel.skill.Select(s => s.transform.Find("UnlockShadow").gameObject.activeSelf));

        // With six of the hero's skills removed, the panel still shows seven rows, and the rows
        // without a skill stay locked.
        HeroAssets.HeroSkillsByHeroId["HE2"].RemoveRange(1, 6);
        panel.ShowMenu();
        Assert.Equal(new[] { false, true, true, true, true, true, true }, panel.skill.Select(s => s.transform.Find("UnlockShadow").gameObject.activeSelf));
    }
}
