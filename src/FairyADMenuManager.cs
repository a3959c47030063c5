/*
 * Drives a rewarded-video prompt in three steps. ShowADMenuWithType stores the reward type and
 * amount, WatchVideo starts the ad, switches the buttons to collect and logs an analytics event,
 * and CollectReward raises the collect event with the stored type. currentType and bonusAmount
 * carry state between these calls, so ShowADMenuWithType must run before the others. Closing
 * through HideMenu reports the reward as ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using UnityEngine.Analytics;

namespace Alritix.AOM
{
    public class FairyADMenuManager : MenuManager
    {
        public Button closeButton;
        public Button watchButton;
        public Button collectButton;
        public Text descriptionText;
        public Text bonusText;

        /// <summary>
        /// Written by ShowADMenuWithType; read by WatchVideo's analytics and by CollectReward.
        /// </summary>
        private FairyADRewardType currentType;
        /// <summary>
        /// Shown to the player and logged, but not passed to EventManager.CollectReward.
        /// </summary>
        private double bonusAmount;

        #region Unity Lifecycle

        void Start()
        {
            
        }

        #endregion

        #region Fairy AD Methods

        public void ShowADMenuWithType(FairyADRewardType type)
        {
            // The buttons are reset on every opening because WatchVideo leaves only the collect
            // button active.
            closeButton.gameObject.SetActive(true);
            watchButton.gameObject.SetActive(true);
            collectButton.gameObject.SetActive(false);

            currentType = type;

            if (type == FairyADRewardType.UltimateGold)
            {
                descriptionText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("fairy_type_ultimate_gold");

                bonusText.gameObject.SetActive(true);
                // Fifty times one normal enemy's gold drop at the current stage; a drop of 120
                // gives a bonus of 6000.
                bonusAmount = Formulas.EnemyGoldDropForLevel(EnemyCore.Instance.Stage, EnemyType.Normal, 0, 0, 0, 0, 0, 0, 0, 0) * 50;
                bonusText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("fairy_title_bonus") + " " + UnitConverter.ConverterDoubleToString(bonusAmount) + " " 
                    + SmartLocalization.LanguageManager.Instance.GetTextValue("currency_gold");
            }
            else if (type == FairyADRewardType.UltimateDiamond)
            {
                descriptionText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("fairy_type_ultimate_diamond");

                bonusText.gameObject.SetActive(true);
                // A flat 5 diamonds, whatever the stage.
                bonusAmount = 5;
                bonusText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("fairy_title_bonus") + " " + UnitConverter.ConverterDoubleToString(bonusAmount) + " "
                   + SmartLocalization.LanguageManager.Instance.GetTextValue("currency_diamond");
            }
        }

        public void WatchVideo()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            ADManager.Instance.ShowRewardedAd();
            // The buttons switch right after ShowRewardedAd is called, with no ad result checked
            // here, so collect becomes the only way out.
            closeButton.gameObject.SetActive(false);
            watchButton.gameObject.SetActive(false);
            collectButton.gameObject.SetActive(true);

            UnityEngine.Analytics.Analytics.CustomEvent("watchUnityAd", new Dictionary<string, object>
            {
                { "deviceUniqueID", SystemInfo.deviceUniqueIdentifier  },
                { "rewardType", currentType  },
                { "rewardAmount", bonusAmount  },
            });
        }

        public void CollectReward()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            EventManager.CollectReward(currentType);
            // The object is deactivated directly instead of calling HideMenu, so IgnoredReward is
            // not raised after a collect.
            this.gameObject.SetActive(false);
        }

        #endregion

        #region MenuManager Methods

        public override void HideMenu(bool haveSFX)
        {
            // Raised on every HideMenu call, with or without sound.
            EventManager.IgnoredReward();

            if (haveSFX)
            {
                SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            }
            base.HideMenu(haveSFX);
        }

        #endregion
    }
}
