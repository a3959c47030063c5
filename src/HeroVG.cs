namespace Alritix.AOM
{
    /// <summary>
    /// A hero; its balance is its level.
    /// </summary>
    public class HeroVG : AOMCachedBalanceVG
    {
        public double BaseDPS;      //	Damage per second at level 1.

        public HeroVG(string itemId, double baseDPS) : base(itemId)
        {
            BaseDPS = baseDPS;
        }
    }
}
