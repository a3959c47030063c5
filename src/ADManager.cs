/*
 * Shows the rewarded video ad placement through one shared instance.
 */
using UnityEngine.Advertisements;

namespace Alritix.AOM
{
    public class ADManager
    {
        public static ADManager Instance = new ADManager();

        public void ShowRewardedAd()
        {
            // The placement is named "rewardedVideo".
            Advertisement.Show("rewardedVideo");
        }
    }
}
