/*
 * Shows one shop skill item row: the item's localized name, and its diamond price as the button
 * text. For example, refresh_skills shows 50.
 */
using SmartLocalization;

namespace Alritix.AOM
{
    public class GameItemCell : TableCell
    {
        public enum GameItemType
        {
            SKILL_ITEM
        }

        public void InitGameItemCell(TableViewController tableView, GameItemType type, GameItemVG item)
        {
            InitCell(tableView);
            itemName.text = LanguageManager.Instance.GetTextValue(item.ItemId + "_name");
            activeButtonText.text = item.DiamondPrice.ToString();
        }
    }
}
