/*
 * Creates one HeroCell per entry in HeroAssets.Heroes, in list order, then parents them all under
 * the layout grid and resizes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
    public class HeroCharacterTableViewController : TableViewController
    {

        public HeroCharacterTableViewController() : base()
        { }

        public override void InitTable()
        {
            for (int i = 0; i < HeroAssets.Heroes.Count; i++)
            {
                GameObject go = Instantiate(tableCellPrefab);
                HeroCell heroCell = go.GetComponent<HeroCell>();

                heroCell.InitUpgradeableItemCell(this, HeroAssets.Heroes[i]);

                tableCellList.Add(go);
            }

            foreach (GameObject tableCell in tableCellList)
            {
                // Passing false keeps each cell's local transform relative to the grid rather than
                // its world position.
                tableCell.transform.SetParent(tableLayoutGrid.transform, false);
            }

            ResizeLayoutSize();
        }
    }

}
