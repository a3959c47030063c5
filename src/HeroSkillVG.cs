namespace Alritix.AOM
{
    public enum EffectType
    {
        AllDamage,
        CriticalDamage,
        GoldDropAmount,
        TapDamage,
        TotalDPSTapDamage,
        TreasureChestGoldAmount,
        CriticalChance,
        BossDamage
    }

    /// <summary>
    /// A hero's skill, bought once the hero reaches CharacterMinLevel; the balance is 1 once bought.
    /// </summary>
    public class HeroSkillVG : AOMCachedBalanceVG
    {
        public EffectType EffectType;
        public double EffectValue;          //	As a fraction.
        public int CharacterMinLevel;

        public HeroSkillVG(string itemId, EffectType effectType, double effectValue, int characterMinLevel) : base(itemId)
        {
            EffectType = effectType;
            EffectValue = effectValue;
            CharacterMinLevel = characterMinLevel;
        }
    }
}
