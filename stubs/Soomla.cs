// Stand-in for the Soomla store (store and billing): currency packs and their market items.
// There is no store here, so nothing is ever paid.
using System.Globalization;

namespace Soomla.Store
{
    public class MarketItem
    {
        public double Price;

        public MarketItem(double price)
        {
            Price = price;
        }

        /// <summary>The price as the store would show it.</summary>
        public string MarketPriceAndCurrency => "$" + Price.ToString("0.00", CultureInfo.InvariantCulture);
    }

    public class VirtualCurrencyPack
    {
        public string ItemId;
        public int CurrencyAmount;
        public MarketItem MarketItem;

        public VirtualCurrencyPack(string itemId, int currencyAmount, MarketItem marketItem)
        {
            ItemId = itemId;
            CurrencyAmount = currencyAmount;
            MarketItem = marketItem;
        }
    }
}
