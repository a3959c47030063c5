using System.Collections.Generic;
using System.Linq;

namespace Alritix.AOM
{
    public static class HeroAssets
    {
        // Ids are "HE" plus the one-based place in this list: HeroSkillMenuManager reads DPS by it.
        public static List<HeroVG> Heroes = new List<HeroVG>
        {
            new HeroVG("HE1", 5),
            new HeroVG("HE2", 22),
            new HeroVG("HE3", 74)
        };

        private static double[] skillValues = { 0.5, 0.25, 0.1, 0.25, 0.5, 0.1, 1 };
        private static int[] skillMinLevels = { 10, 25, 50, 100, 200, 400, 800 };

        // Seven skills a hero, the hero panel's seven rows; hero n starts n places further
        // along the effect types.
        public static Dictionary<string, List<HeroSkillVG>> HeroSkillsByHeroId = Heroes.ToDictionary(hero => hero.ItemId,
            hero => Enumerable.Range(0, 7).Select(i => new HeroSkillVG(hero.ItemId + "_S" + i,
                (EffectType)((Heroes.IndexOf(hero) + i) % 8), skillValues[i], skillMinLevels[i])).ToList());
    }
}
