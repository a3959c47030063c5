using System;

namespace Alritix.AOM
{
    public static class Formulas
    {
        /// <summary>
        /// Gold an enemy drops: 10 at stage 1, growing by 15% a stage, each bonus fraction
        /// multiplying it by (1 + bonus).
        /// </summary>
        public static double EnemyGoldDropForLevel(int stage, EnemyType type, double heroGoldBonus, double artifactGoldBonus,
            double skillGoldBonus, double treasureChestBonus, double bossGoldBonus, double allGoldBonus, double handOfMidasBonus, double fairyGoldBonus)
        {
            double gold = 10 * Math.Pow(1.15, stage - 1);
            foreach (double bonus in new[] { heroGoldBonus, artifactGoldBonus, skillGoldBonus, treasureChestBonus, bossGoldBonus, allGoldBonus, handOfMidasBonus, fairyGoldBonus })
            {
                gold *= 1 + bonus;
            }
            return gold;
        }
    }
}
