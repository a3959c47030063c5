/*
 * Builds the purchase table's rows in a fixed order: one skill-item row per entry in
 * AOMAssets.GameItemVGs, a Facebook-like row, a rate-app row, then one row per diamond pack. Each
 * row is instantiated, initialised with this controller as its owner and appended to
 * tableCellList. Rows are parented to the grid only once the list is complete, and the content is
 * resized last because its height depends on the final row count.
 */
using UnityEngine;

namespace Alritix.AOM
{
    public class PurchaseTableViewController : TableViewController 
    {
        public GameObject purchaseItemCellPrefab;

        public override void InitTable()
        {
            // Skill rows come from tableCellPrefab through its GameItemCell component, while every
            // row below uses purchaseItemCellPrefab.
            for (int i = 0; i < AOMAssets.GameItemVGs.Count; i++)
            {
                GameObject itemCell = Instantiate(tableCellPrefab);
                GameItemCell cell = itemCell.GetComponent<GameItemCell> ();
                cell.InitGameItemCell (this, GameItemCell.GameItemType.SKILL_ITEM, AOMAssets.GameItemVGs [i]);
                tableCellList.Add (itemCell);
            }

            GameObject likeFbPurchase = Instantiate(purchaseItemCellPrefab);
            PurchaseItemCell item = likeFbPurchase.GetComponent<PurchaseItemCell>();
            // The two fixed rows pass null as their data, unlike the diamond-pack rows, which each
            // get an entry from AOMAssets.DiamondPack.
            item.InitPurchaseItemCell(this, PurchaseItemCell.PurchaseType.FACBOOK_LIKE, null);
            tableCellList.Add(likeFbPurchase);

            GameObject rateAppOnStore = Instantiate(purchaseItemCellPrefab);
            PurchaseItemCell item2 = rateAppOnStore.GetComponent<PurchaseItemCell>();
            item2.InitPurchaseItemCell(this, PurchaseItemCell.PurchaseType.RATE_APP, null);
            tableCellList.Add(rateAppOnStore);

            // With 3 skill items and 4 packs, for example, these rows land at indexes 5 to 8,
            // after the fixed rows at 3 and 4, giving 9 cells.
            for (int i = 0; i < AOMAssets.DiamondPack.Length; i++)
            {
                GameObject buyDiamondPack = Instantiate(purchaseItemCellPrefab);
                PurchaseItemCell diamondItem = buyDiamondPack.GetComponent<PurchaseItemCell>();
                diamondItem.InitPurchaseItemCell(this, PurchaseItemCell.PurchaseType.IN_APP_PURCHASE, AOMAssets.DiamondPack[i]);
                tableCellList.Add(buyDiamondPack);
            }

            // Iterate over cells and attach all to layoutGroup!
            foreach (GameObject cell in tableCellList)
            {
                // Passing false keeps the prefab's local position, rotation and scale instead of
                // preserving its world placement.
                cell.transform.SetParent(tableLayoutGrid.transform,false);
            }

            // Rearranges and rescales our LayoutList
            ResizeLayoutSize();
        }
    }
}
