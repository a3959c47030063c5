/*
 * Keeps the achievement menu's diamond and relic labels in step with the store balances by
 * subscribing to EventManager events while the component exists. Balance-update events rewrite a
 * label from AOMStoreInventory and restart its icon animation, and value events show a "+N" gain
 * with the collect sound. Showing the menu refreshes both balances and reloads the table once it
 * has a data source. Hiding clears the new-achievement icon unless some achievement can still be
 * afforded.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using SmartLocalization;

namespace Alritix.AOM
{
    public class AchievementMenuManager : MenuManager
    {
        public AchievementTableViewController table;        //	Achievement view controller. Control the cell UI and data binding.
        public static AchievementMenuManager instance;      //	Singleton instance.
        public Text diamondBalance;                         //	Diamond balance label.
        public Text relicBalance;                           //	Relic balance label.
        public Text diamondAdd;                             //	Diamond balance add label.
        public Text relicAdd;                               //	Relic balance add label.
        public Animator diamondAnimator;                    //	Diamond balance increase animation controller.
        public Animator relicAnimator;                      //	Relic balance increase animation controller.

        #region Unity Lifecycle

        private void Awake()
        {
            // The singleton is set before subscribing, and whichever instance runs Awake last
            // replaces it.
            instance = this;
            EventManager.OnDiamondBalanceUpdated += RefreshDiamondBalance;
            EventManager.OnRelicBalanceUpdated += RefreshRelicBalance;
            EventManager.OnDiamondValueHandler += AddDiamondValue;
            EventManager.OnRelicValueHandler += AddRelicValue;
        }

        private void OnDestroy()
        {
            // The events are static on EventManager, so they must be removed here or they would
            // keep calling into this destroyed component's labels.
            EventManager.OnDiamondBalanceUpdated -= RefreshDiamondBalance;
            EventManager.OnRelicBalanceUpdated -= RefreshRelicBalance;
            EventManager.OnDiamondValueHandler -= AddDiamondValue;
            EventManager.OnRelicValueHandler -= AddRelicValue;
        }

        private void AddDiamondValue(int value)
        {
            // A value of 25 shows "+25".
            diamondAdd.text = "+" + value;
            SoundManager.instance.PlaySoundWithType(SoundType.DiamondCollected);
        }

        private void AddRelicValue(int value)
        {
            relicAdd.text = "+" + value;
            SoundManager.instance.PlaySoundWithType(SoundType.DiamondCollected);
		}

		private void RefreshDiamondBalance()
		{
			diamondBalance.text = UnitConverter.ConverterDoubleToString(AOMStoreInventory.GetDiamondBalance());
            // Layer -1 with normalized time 0 restarts the state from its start, so the animation
            // replays on every balance update even if it is already running.
            diamondAnimator.Play("AchievementsLabelIcon_Play", -1, 0);
		}

		private void RefreshRelicBalance()
		{
			relicBalance.text = UnitConverter.ConverterDoubleToString(AOMStoreInventory.GetRelicBalance());
            relicAnimator.Play("AchievementsLabelIcon_Play", -1, 0);
        }
		#endregion

		#region Achievement Methods
 
		public override void ShowMenu()
		{
            RefreshDiamondBalance();
            RefreshRelicBalance();
            // Reloading is skipped while the table view has no data source.
            if(table.m_tableView.dataSource != null)
                table.m_tableView.FastReloadData(false);
            base.ShowMenu ();
		}

        public override void HideMenu(bool haveSFX)
		{
            if (haveSFX)
			{
				SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
			}
			// The menu is hidden first; the scan below only decides whether the new-achievement
			// icon stays.
			base.HideMenu (haveSFX);

            // Any affordable achievement returns early and leaves the icon visible; with three
            // achievements where the second can afford one, the loop stops at i = 1 and the hide
            // call is never reached.
            for(int i = 0; i < AchievementAssets.Achievements.Count; i++)
            {
                AchievementVG achievement = AchievementAssets.Achievements[i];
                if(achievement.CanAffordOne())
                {
                    return;
                }
            }

            GameManager.instance.HideNewAchievementIcon();
        }
		#endregion
    }
}
