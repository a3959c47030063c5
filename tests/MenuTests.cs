/*
 * Exercises the menus of a built scene. It covers claiming achievements and the new-achievement
 * icon, the invited-friends count, and the debug game parameters. It also covers the start-up
 * notice with its pages, pause and opt-out, the reward-offer flow, and the shop list with its
 * prices.
 */
using System.Linq;
using Alritix.AOM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ClaimingAnAchievementShowsTheGainAndHidingDropsTheIconWhenNoneIsLeft()
    {
        var menu = Get<AchievementMenuManager>();
        menu.ShowMenu();
        Frame();
        // Cells are read straight from the table view's children, which are the rows the table
        // view built from its data source.
        var cells = menu.table.m_tableView.transform.Cast<Transform>().Select(t => t.GetComponent<AchievementCell>()).ToList();
        Assert.Equal(new[] { "Invite 5 friends", "Defeat 100 enemies" }, cells.Select(c => c.achievementName.text));
        // The diamond balance starts at 0, so the diamonds counted later come only from this test.
        Assert.Equal("0", menu.diamondBalance.text);

        // Reaching 5 invites completes the first achievement, and hiding the menu then shows the
        // new-achievement icon.
        GamePlayStatManager.Instance.Stat[StatType.FriendsInvited] = 5;
        menu.HideMenu(true);
        Assert.True(GameManager.instance.newAchievementIcon.activeSelf);
        menu.ShowMenu();
        cells[0].ClaimReward();
        // Claiming grants 10 diamonds: the gain label reads +10, the balance reads 10, and the
        // diamond animation and sound both play.
        Assert.Equal("+10", menu.diamondAdd.text);
        Assert.Equal("10", menu.diamondBalance.text);
        Assert.Equal("AchievementsLabelIcon_Play", menu.diamondAnimator.state);
        Assert.Equal("DiamondCollected", Get<SoundManager>().audioSource.clip.name);
        // A second claim of the same achievement adds nothing, so the balance stays at 10.
        cells[0].ClaimReward();
        Assert.Equal(10, AOMStoreInventory.GetDiamondBalance());

        // With no claimable achievement left, hiding the menu turns the icon off.
        menu.HideMenu(true);
        Assert.False(GameManager.instance.newAchievementIcon.activeSelf);
    }

    [Fact]
    public void FriendsInvitedCountComesFromTheFirstAchievementsStat()
    {
        GamePlayStatManager.Instance.Stat[StatType.FriendsInvited] = 3;
        Get<FriendsInviteMenuManager>().ShowMenu();
        Assert.Equal("Friends invited: 3", Get<FriendsInviteMenuManager>().friendsInviteNumLabel.text);
    }

    [Fact]
    public void GameParametersApplyEachGoodFieldAndSkipEmptyOrBadOnes()
    {
        var menu = Get<GameParamMenuManager>();
        // The enemy is switched off first, so the test shows that ChangeSetting turns it back on.
        GameManager.instance.enemyObject.SetActive(false);
        menu.goldBalance.text = "500";
        menu.stage.text = "7";
        // "lots" does not parse, so the diamond balance stays 0 while gold and stage still apply.
        menu.diamond.text = "lots";
        menu.ChangeSetting();
        Assert.Equal(500, AOMStoreInventory.GetGoldBalance());
        Assert.Equal(7, EnemyCore.Instance.Stage);
        Assert.Equal(0, AOMStoreInventory.GetDiamondBalance());
        Assert.True(GameManager.instance.enemyObject.activeSelf);

        // Empty fields are skipped: gold stays 500 and the stage stays 7, while only the relic
        // balance changes to 30.
        menu.goldBalance.text = menu.stage.text = "";
        menu.relic.text = "30";
        menu.ChangeSetting();
        Assert.Equal(500, AOMStoreInventory.GetGoldBalance());
        Assert.Equal(30, AOMStoreInventory.GetRelicBalance());
        Assert.Equal(7, EnemyCore.Instance.Stage);
    }

    [Fact]
    public void NoticeShowsAtStartWithPricesTurnsPagesAndKeepsTheOptOut()
    {
        var notice = Get<NoticeManager>();
        // The notice opens by itself when the scene starts.
        Assert.True(notice.gameObject.activeSelf);
        // Prices come from the store items in a dollar format with two decimals.
        Assert.Equal("$4.99", notice.t1.text);
        Assert.Equal("$39.99", notice.t4.text);
        // Each ChangeContent moves to the next of three pages, and one step past the last page
        // closes the notice.
        notice.ChangeContent();
        Assert.Equal(new[] { false, true, false }, notice.page.Select(p => p.activeSelf));
        notice.ChangeContent();
        notice.ChangeContent();
        Assert.False(notice.gameObject.activeSelf);

        notice.ShowMenu();
        // Opened with ShowMenu, the notice pauses the game at timeScale 0 and starts again at page
        // 0; hiding it restores timeScale 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(notice.page[0].activeSelf);
        notice.ChangeContent();
        Assert.True(notice.page[1].activeSelf);
        notice.HideMenu(true);
        Assert.Equal(1, Time.timeScale);

        // The opt-out outlives a scene rebuild, so the notice does not appear again.
        notice.dontShowToggle.isOn = true;
        notice.DontShowNotice();
        Scene.Build();
        Frame();
        Assert.False(Get<NoticeManager>().gameObject.activeSelf);
    }

    [Fact]
    public void RewardOfferGrantsWhatItShowsOnCollectAndIgnoresOnClose()
    {
        var offer = Get<FairyADMenuManager>();
        offer.ShowMenu();
        offer.ShowADMenuWithType(FairyADRewardType.UltimateGold);
        Assert.Equal("Bonus: 500 Gold", offer.bonusText.text);
        // Watching the video swaps the close button for the collect button, and collecting grants
        // the 500 gold shown and hides the offer.
        offer.WatchVideo();
        Assert.False(offer.closeButton.gameObject.activeSelf);
        Assert.True(offer.collectButton.gameObject.activeSelf);
        offer.CollectReward();
        Assert.Equal(500, AOMStoreInventory.GetGoldBalance());
        Assert.False(offer.gameObject.activeSelf);

        bool ignored = false;
        // Closing the offer without watching raises OnRewardIgnored and grants nothing.
        EventManager.OnRewardIgnored += () => ignored = true;
        offer.ShowMenu();
        offer.ShowADMenuWithType(FairyADRewardType.UltimateDiamond);
        Assert.Equal("Bonus: 5 Diamonds", offer.bonusText.text);
        offer.HideMenu(true);
        Assert.True(ignored);
        Assert.Equal(0, AOMStoreInventory.GetDiamondBalance());
        // A later watch and collect still grants the 5 diamonds shown.
        offer.ShowADMenuWithType(FairyADRewardType.UltimateDiamond);
        offer.WatchVideo();
        offer.CollectReward();
        Assert.Equal(5, AOMStoreInventory.GetDiamondBalance());
    }

    [Fact]
    public void ShopListsSkillItemsLikeRateAndFourPacksWithPrices()
    {
        Get<MoetifactMenuViewController>().OpenShopMenu();
        Frame();
        var shop = Opened<PurchaseTableViewController>();
        var names = shop.tableCellList.Select(c => c.GetComponent<TableCell>().itemName.text).ToArray();
        // Four in-game items come first, then four diamond packs.
        Assert.Equal(new[] { "Refresh Skills", "Power of Swiping", "Like us for free diamonds", "Rate us for free diamonds",
            "1200 Diamonds", "3100 Diamonds", "6500 Diamonds", "14000 Diamonds" }, names);
        // An in-game item shows its diamond price, 50, while a pack shows its store price, $9.99
        // for the 3100-diamond pack.
        Assert.Equal("50", shop.tableCellList[0].GetComponent<TableCell>().activeButtonText.text);
        Assert.Equal("$9.99", shop.tableCellList[5].GetComponent<TableCell>().activeButtonText.text);
        // Every cell's parent is the layout grid's transform.
        Assert.All(shop.tableCellList, c => Assert.Equal(shop.tableLayoutGrid.transform, c.transform.parent));
    }
}
