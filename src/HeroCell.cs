/*
 * Fills a hero row with the hero's localized name and its level, which is the hero's balance
 * formatted into the localized level text.
 */
using SmartLocalization;

namespace Alritix.AOM
{
    public class HeroCell : TableCell
    {
        public void InitUpgradeableItemCell(TableViewController tableView, HeroVG hero)
        {
            InitCell(tableView);
            itemName.text = LanguageManager.Instance.GetTextValue(hero.ItemId + "_name");
            itemDesc.text = string.Format(LanguageManager.Instance.GetTextValue("level_label"), hero.GetBalance());
        }
    }
}
