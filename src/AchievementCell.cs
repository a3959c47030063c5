/*
 * Shows one achievement row, with its localized name and its stat progress written as
 * current/goal, and claims the reward when tapped.
 */
using SmartLocalization;
using Tacticsoft;
using UnityEngine.UI;

namespace Alritix.AOM
{
    public class AchievementCell : TableViewCell
    {
        public Text achievementName;
        public Text progress;

        private AchievementVG achievement;

        public void SetAchievement(AchievementVG achievement)
        {
            this.achievement = achievement;
            achievementName.text = LanguageManager.Instance.GetTextValue(achievement.ItemId + "_name");
            // For example, 3 friends invited toward a goal of 5 reads "3/5". The text is set once,
            // when the achievement is assigned.
            progress.text = GamePlayStatManager.Instance.Stat[achievement.StatType] + "/" + achievement.Goal;
        }

        public void ClaimReward()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            // The sound plays on every tap, but Claim grants diamonds only once and only when the
            // goal is reached.
            achievement.Claim();
        }
    }
}
