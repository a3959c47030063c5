/*
 * Fills the invited-friends label from gameplay stats before showing the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

namespace Alritix.AOM
{
    public class FriendsInviteMenuManager : MenuManager
    {
        public Text friendsInviteNumLabel;

        public override void ShowMenu ()
        {
            // The count comes from the stat type of the first achievement and fills the localized
            // label's placeholder.
            friendsInviteNumLabel.text = string.Format(LanguageManager.Instance.GetTextValue("friends_label_InvitedNumber"), 
                GamePlayStatManager.Instance.Stat[AchievementAssets.Achievements[0].StatType]);
            base.ShowMenu ();
        }

        public override void HideMenu (bool haveSFX)
        {
            base.HideMenu (haveSFX);
        }

    }
}
