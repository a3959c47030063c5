using UnityEngine;

namespace Alritix.AOM
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;     //	Singleton instance.
        public GameObject enemyObject;          //	The current enemy.
        public GameObject newAchievementIcon;   //	Shown while an achievement can be claimed.
        public NoticeManager noticeMenu;

        void Awake()
        {
            instance = this;
            EventManager.OnRewardCollected += GrantReward;
        }

        void OnDestroy()
        {
            EventManager.OnRewardCollected -= GrantReward;
        }

        void Start()
        {
            if (PlayerPrefs.GetInt("DONT_SHOW_NOTICE") != 1)
            {
                noticeMenu.InitMenu();
            }
        }

        public void HideNewAchievementIcon()
        {
            newAchievementIcon.SetActive(false);
        }

        /// <summary>
        /// With nextStage the stage moves on by one; either way the enemy is brought back.
        /// </summary>
        public void LoadNextLevel(bool nextStage)
        {
            if (nextStage)
            {
                EnemyCore.Instance.Stage++;
            }
            enemyObject.SetActive(true);
        }

        /// <summary>
        /// Grants the reward offer as FairyADMenuManager shows it.
        /// </summary>
        private void GrantReward(FairyADRewardType type)
        {
            if (type == FairyADRewardType.UltimateGold)
            {
                AOMStoreInventory.GiveGold(Formulas.EnemyGoldDropForLevel(EnemyCore.Instance.Stage, EnemyType.Normal, 0, 0, 0, 0, 0, 0, 0, 0) * 50);
            }
            else if (type == FairyADRewardType.UltimateDiamond)
            {
                AOMStoreInventory.GiveDiamond(5);
            }
        }
    }
}
