/*
 * Fills one shop table row: a diamond pack shows its localized name with the diamond count filled
 * in, and its market price on the button; the other purchase types show only a localized label.
 */
using SmartLocalization;
using Soomla.Store;

namespace Alritix.AOM
{
    public class PurchaseItemCell : TableCell
    {
        public enum PurchaseType
        {
            FACBOOK_LIKE,
            RATE_APP,
            IN_APP_PURCHASE
        }

        /// <summary>
        /// A diamond pack shows its amount and market price; the like and rate rewards their labels.
        /// </summary>
        public void InitPurchaseItemCell(TableViewController tableView, PurchaseType type, VirtualCurrencyPack pack)
        {
            InitCell(tableView);
            if (type == PurchaseType.IN_APP_PURCHASE)
            {
                itemName.text = string.Format(LanguageManager.Instance.GetTextValue("diamond_pack_name"), pack.CurrencyAmount);
                activeButtonText.text = pack.MarketItem.MarketPriceAndCurrency;
            }
            else
            {
                // The enum name forms the key, so RATE_APP looks up "purchase_RATE_APP"; the
                // button text is left as it was.
                itemName.text = LanguageManager.Instance.GetTextValue("purchase_" + type);
            }
        }
    }
}
