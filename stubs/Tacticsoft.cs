// Replacement for the Tacticsoft table view asset: rebuilds its rows from its data source.
using System.Collections.Generic;
using UnityEngine;

namespace Tacticsoft
{
    public interface ITableViewDataSource
    {
        int GetNumberOfRowsForTableView(TableView tableView);
        TableViewCell GetCellForRowInTableView(TableView tableView, int row);
    }

    public class TableViewCell : MonoBehaviour { }

    public class TableView : MonoBehaviour
    {
        ITableViewDataSource m_dataSource;
        List<TableViewCell> cells = new List<TableViewCell>();

        /// <summary>Setting the data source loads the rows.</summary>
        public ITableViewDataSource dataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                FastReloadData(false);
            }
        }

        /// <summary>Drops the old cells and asks the data source for every row's cell again.</summary>
        public void FastReloadData(bool keepScrollPosition)
        {
            cells.ForEach(cell => Destroy(cell.gameObject));
            cells.Clear();
            for (int row = 0; row < m_dataSource.GetNumberOfRowsForTableView(this); row++)
            {
                TableViewCell cell = m_dataSource.GetCellForRowInTableView(this, row);
                cell.transform.SetParent(transform, false);
                cells.Add(cell);
            }
        }
    }
}
