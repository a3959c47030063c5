/*
 * Shows the artifact collection as a four-column grid of cells built from ArtifactCore's
 * rarity-filtered list. Owned artifacts are tinted white and the rest dark grey. InitView builds
 * the grid, then subscribes to salvage and artifact balance events, which re-tint and
 * re-initialize the cells; CloseView unsubscribes both. The rarity filter button rebuilds the
 * cells for the chosen level. Other buttons open the gacha overlay or the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
	public class MoetifactMenuViewController : UIOverlayViewController
    {
        public GridLayoutGroup objListLayoutGrid;
        public RectTransform objListLayoutRect;
        public RectTransform objListScrollViewRect;

        /// <summary>
        /// Cells in grid order. Each cell is named after its ItemId, which RefreshTable uses to
        /// match owned artifacts.
        /// </summary>
        List<GameObject> selectionObjList;

        Sprite[] thumbnailIcon;
        string[] thumbnailIconName;

        #region View

        public override void InitView(UIViewController previousUIOverlayView = null, bool pause = false)
        {
            base.InitView(previousUIOverlayView, pause);
            InitTable();

            EventManager.OnSalvageHandler += RefreshTable;
            EventManager.OnArtifactVGBalanceChange += OnArtifactVGBalanceChange;
        }

        void InitTable()
        {

            selectionObjList = new List<GameObject>();
            // The icon sheet and its parallel name array are loaded once per instance.
            if (thumbnailIcon == null && thumbnailIconName == null)
            {
                thumbnailIcon = Resources.LoadAll<Sprite>("Sprites/overlay_icon_artifact/overlay_icon_artifact");
                thumbnailIconName = new string[thumbnailIcon.Length];
                for (int i = 0; i < thumbnailIconName.Length; i++)
                {
                    thumbnailIconName[i] = thumbnailIcon[i].name;
                }
            }
            // Cells must exist before RefreshTable can tint them.
            InitTableContent();
            RefreshTable();

        }

        /// <summary>
        /// Shows whatever ArtifactRareFilter returns for rareLevel; InitTable passes the default 0.
        /// </summary>
        void InitTableContent(int rareLevel = 0)
        {
            // Destroys the previous cells so that refiltering replaces the grid instead of
            // appending to it.
            if(selectionObjList.Count > 0)
            {
                foreach(var obj in selectionObjList)
                {
                    Destroy(obj);
                }
                selectionObjList.Clear();
            }

            for (int i = 0; i < ArtifactCore.Instance.ArtifactRareFilter(rareLevel).Count; i++)
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load("UI/Prefab/MoetifactSelectionObj"));
                
                ArtifactVG item = ArtifactCore.Instance.ArtifactRareFilter(rareLevel)[i];
                string name = item.ItemId;
                obj.name = name;
                // Needs an icon named exactly like the ItemId.
                obj.GetComponent<Image>().sprite = thumbnailIcon[Array.IndexOf(thumbnailIconName, name)];
                obj.GetComponent<MoetifactAndShopCellController>().item = item;
                obj.GetComponent<MoetifactAndShopCellController>().InitItem();
                // Passing false keeps the prefab's local layout values relative to the grid
                // instead of preserving its world position.
                obj.transform.SetParent(objListLayoutGrid.transform, false);
                selectionObjList.Add(obj);
            }

            // Width covers four cells but is widened to the scroll view's width when that is
            // larger. Height is the number of rows, rounded up, times the cell height, with a
            // minimum of four rows. For example, with 200×200 cells and 10 items: 10/4 = 2 plus 1
            // extra gives 3 rows = 600, below 800, so the height is 800.
            float rectWidth = objListLayoutGrid.cellSize.x * 4;
            int height = (int)objListLayoutGrid.cellSize.y;
            int extra = selectionObjList.Count % 4 != 0 ? 1 : 0;
            int extraHeight = (selectionObjList.Count / 4 + extra) * height;
            float rectHeight = extraHeight >= objListLayoutGrid.cellSize.y * 4 ? extraHeight : objListLayoutGrid.cellSize.y * 4;
            if (objListScrollViewRect.sizeDelta.x > rectWidth)
            { rectWidth = objListScrollViewRect.sizeDelta.x; }

            objListLayoutRect.sizeDelta = new Vector2(rectWidth, rectHeight);
            // Places the content at minus its own height on y.
            objListLayoutRect.transform.localPosition = new Vector3(0, -rectHeight, 0);


        }

        /// <summary>
        /// Every cell is first darkened, then set to white if any owned artifact's ItemId equals
        /// the cell name. This compares every cell against every owned item.
        /// </summary>
        void RefreshTable()
        {
            IList<ArtifactVG> ownedArray = ArtifactCore.Instance.FindOwnedArtifact();
            for (int i = 0; i < selectionObjList.Count; i++)
            {
                selectionObjList[i].GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1f);
                for (int j = 0; j < ownedArray.Count; j++)
                {
                    if (selectionObjList[i].name == ownedArray[j].ItemId)
                    {
                        selectionObjList[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                    }
                }
                // Re-runs the cell's own initialization so its display follows the new balances.
                selectionObjList[i].GetComponent<MoetifactAndShopCellController>().InitItem();
            }
        }

        /// <summary>
        /// The changed item and balance are ignored; the whole table is refreshed.
        /// </summary>
        void OnArtifactVGBalanceChange(ArtifactVG vg, int balance)
        {
            RefreshTable();
        }

        #endregion

        #region Listener
        public void RareFilter(int rareLevel)
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            // Rebuilds the cells for the chosen rarity, then tints them again.
            InitTableContent(rareLevel);
            RefreshTable();
        }

        public void ShowGachaOptionOverlay()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            GameObject gachaMenu = (GameObject)Instantiate(Resources.Load("UI/Prefab/Overlay/GachaMenuView"));
            // The gacha overlay gets no previous view and is opened with pause set to true.
            gachaMenu.GetComponent<GachaMenuViewController>().InitView(null, true);
        }

        public void OpenShopMenu()
        {
            Instantiate(Resources.Load("UI/Prefab/ShopOverlay/ShopMenu"));
        }
        #endregion

        public override void CloseView()
        {
            // Removes the handlers that InitView added to the static events.
            EventManager.OnSalvageHandler -= RefreshTable;
            EventManager.OnArtifactVGBalanceChange -= OnArtifactVGBalanceChange;
            base.CloseView();
        }
    }
}
