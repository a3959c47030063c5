using System;
using System.Linq;

namespace Alritix.AOM
{
    public class HeroCore
    {
        public static HeroCore Instance = new HeroCore();

        public bool[] HeroAlive = HeroAssets.Heroes.Select(hero => true).ToArray();
        public DateTime[] HeroReviveTime = new DateTime[HeroAssets.Heroes.Count];

        /// <summary>
        /// Each hero's damage per second: its base DPS times its level.
        /// </summary>
        public double[] HeroDPS
        {
            get { return HeroAssets.Heroes.Select(hero => hero.BaseDPS * hero.GetBalance()).ToArray(); }
        }

        /// <summary>
        /// Takes the price in diamonds and revives the hero; does nothing when they do not suffice.
        /// </summary>
        public void ReviveHero(int heroIdx, int price)
        {
            if (AOMStoreInventory.GetDiamondBalance() < price)
            {
                return;
            }
            AOMStoreInventory.TakeDiamond(price);
            HeroAlive[heroIdx] = true;
        }
    }
}
