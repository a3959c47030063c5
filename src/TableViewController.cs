using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
    public class TableViewController : MonoBehaviour
    {
        public GameObject tableCellPrefab;
        public GridLayoutGroup tableLayoutGrid;
        public RectTransform tableLayoutRect;

        // This list is needed to deal with ScrollableRectTable sizes;
        public List<GameObject> tableCellList;

        public virtual void Start()
        { 
            // Subclasses build their cells in InitTable, which runs once here at Start.
            InitTable();
        }

        public virtual void InitTable() { }

        /// <summary>
        /// Refresh the live table; Good for extending
        /// </summary>
        public virtual void RefreshTable() { }

        /// <summary>
        /// Call after every cell is in tableCellList, since the count sets the height. For example,
        /// 10 cells of height 100 with spacing 10 give 10*100 + 9*10 = 1090, one cell wide, with
        /// world y set to -545.
        /// </summary>
        public virtual void ResizeLayoutSize()
        {
            // Content size depends on count of all cells and their height and spacing places between them;
            tableLayoutRect.sizeDelta = new Vector2(
                tableLayoutGrid.cellSize.x, 
                tableCellList.Count * tableLayoutGrid.cellSize.y + ((tableCellList.Count - 1) * tableLayoutGrid.spacing.y)
            );

            // Changing content position so the top area is always in the same place, while the bottom is changing;
            tableLayoutRect.transform.position = new Vector3(tableLayoutRect.transform.position.x, -1f * (tableLayoutRect.sizeDelta.y / 2f), tableLayoutRect.transform.position.z);
        }
    }
}
