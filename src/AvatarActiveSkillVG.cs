namespace Alritix.AOM
{
    /// <summary>
    /// An avatar's active skill; its balance is its level.
    /// </summary>
    public class AvatarActiveSkillVG : AOMCachedBalanceVG
    {
        public double BaseEffectValue;      //	Effect at level 1.
        public float Duration;              //	Seconds the skill lasts.
        public float Cooldown;              //	Seconds before it can be used again.

        public AvatarActiveSkillVG(string itemId, double baseEffectValue, float duration, float cooldown) : base(itemId)
        {
            BaseEffectValue = baseEffectValue;
            Duration = duration;
            Cooldown = cooldown;
        }

        public double EffectValue
        {
            get { return BaseEffectValue * GetBalance(); }
        }
    }
}
