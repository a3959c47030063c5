namespace Alritix.AOM
{
    /// <summary>
    /// A skill item sold in the shop for diamonds.
    /// </summary>
    public class GameItemVG : AOMCachedBalanceVG
    {
        public int DiamondPrice;

        public GameItemVG(string itemId, int diamondPrice) : base(itemId)
        {
            DiamondPrice = diamondPrice;
        }
    }
}
