/*
 * Feeds the achievement list to a table view. The row count comes from the asset list, and each
 * row is a fresh copy of the cell prefab, set to the achievement at that index.
 */
using Tacticsoft;
using UnityEngine;

namespace Alritix.AOM
{
    public class AchievementTableViewController : MonoBehaviour, ITableViewDataSource
    {
        public TableView m_tableView;
        public AchievementCell m_cellPrefab;

        void Start()
        {
            // The table takes its rows from this controller once the link is made here.
            m_tableView.dataSource = this;
        }

        public int GetNumberOfRowsForTableView(TableView tableView)
        {
            return AchievementAssets.Achievements.Count;
        }

        public TableViewCell GetCellForRowInTableView(TableView tableView, int row)
        {
            AchievementCell cell = Instantiate(m_cellPrefab);
            cell.SetAchievement(AchievementAssets.Achievements[row]);
            return cell;
        }
    }
}
