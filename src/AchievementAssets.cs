using System.Collections.Generic;

namespace Alritix.AOM
{
    public static class AchievementAssets
    {
        // The friends-invited achievement stays first: FriendsInviteMenuManager reads its stat.
        public static List<AchievementVG> Achievements = new List<AchievementVG>
        {
            new AchievementVG("ACH_FRIENDS_INVITED", StatType.FriendsInvited, 5, 10),
            new AchievementVG("ACH_ENEMIES_KILLED", StatType.EnemiesKilled, 100, 20)
        };
    }
}
