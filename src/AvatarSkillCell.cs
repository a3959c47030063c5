/*
 * Fills and handles one row of the avatar skill list. A null item makes the row the prestige
 * entry: it gets a localized label and opens the prestige menu when tapped. Any other item shows
 * its name and level, and a tap selects it as the skill of the shared skill menu and shows that
 * menu.
 */
using SmartLocalization;
using UnityEngine;

namespace Alritix.AOM
{
    /// <summary>
    /// A row of the avatar skill list: the avatar level, an active skill, or (with no item) prestige.
    /// </summary>
    public class AvatarSkillCell : TableCell
    {
        public AvatarSkillMenuManager avatarSkillMenu;
        public GameObject PrestigeMenu;

        private AOMCachedBalanceVG item;

        public void InitUpgradeableItemCell(TableViewController tableView, AOMCachedBalanceVG item)
        {
            InitCell(tableView);
            this.item = item;
            if (item == null)
            {
                itemName.text = LanguageManager.Instance.GetTextValue("avatar_prestige_label");
                return;
            }
            itemName.text = LanguageManager.Instance.GetTextValue(item.ItemId);
            // The level text is a localized format string, and the item's balance fills it as the
            // level.
            itemDesc.text = string.Format(LanguageManager.Instance.GetTextValue("level_label"), item.GetBalance());
        }

        public void OnClickCell()
        {
            if (item == null)
            {
                PrestigeMenu.SetActive(true);
            }
            else if (avatarSkillMenu != null)
            {
                // SetSkill is static, so the selected skill is shared, not held by this menu
                // instance.
                AvatarSkillMenuManager.SetSkill((AvatarActiveSkillVG)item);
                avatarSkillMenu.ShowMenu();
            }
        }
    }
}
