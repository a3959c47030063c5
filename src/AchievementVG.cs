namespace Alritix.AOM
{
    /// <summary>
    /// An achievement: reaching the goal in its stat earns the diamond reward once; the balance
    /// is 1 once claimed.
    /// </summary>
    public class AchievementVG : AOMCachedBalanceVG
    {
        public StatType StatType;
        public int Goal;
        public int Reward;

        public AchievementVG(string itemId, StatType statType, int goal, int reward) : base(itemId)
        {
            StatType = statType;
            Goal = goal;
            Reward = reward;
        }

        public bool CanAffordOne()
        {
            return GetBalance() == 0 && GamePlayStatManager.Instance.Stat[StatType] >= Goal;
        }

        public void Claim()
        {
            if (CanAffordOne())
            {
                SetBalance(1);
                AOMStoreInventory.GiveDiamond(Reward);
            }
        }
    }
}
