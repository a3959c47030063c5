namespace Alritix.AOM
{
    /// <summary>
    /// A virtual good that keeps its own balance: a level, a count, or 1 once claimed.
    /// </summary>
    public class AOMCachedBalanceVG
    {
        public string ItemId;
        private int balance;

        public AOMCachedBalanceVG(string itemId)
        {
            ItemId = itemId;
        }

        public int GetBalance()
        {
            return balance;
        }

        public virtual void SetBalance(int balance)
        {
            this.balance = balance;
        }
    }
}
