namespace Alritix.AOM
{
    /// <summary>
    /// A relic; its balance is its level, and its effects grow with it.
    /// </summary>
    public class ArtifactVG : AOMCachedBalanceVG
    {
        public int RareLevel;                   //	1 to 3 stars.
        public int MaxLevel;
        public double BaseEffectValue;          //	Effect at level 1, as a fraction.
        public double BaseAllDamageValue;       //	All damage bonus at level 1, as a fraction.

        public ArtifactVG(string itemId, int rareLevel, int maxLevel, double baseEffectValue, double baseAllDamageValue) : base(itemId)
        {
            RareLevel = rareLevel;
            MaxLevel = maxLevel;
            BaseEffectValue = baseEffectValue;
            BaseAllDamageValue = baseAllDamageValue;
        }

        public double EffectValue
        {
            get { return BaseEffectValue * GetBalance(); }
        }

        public double AllDamageValue
        {
            get { return BaseAllDamageValue * GetBalance(); }
        }

        public override void SetBalance(int balance)
        {
            base.SetBalance(balance);
            EventManager.ArtifactVGBalanceChange(this, balance);
        }
    }
}
