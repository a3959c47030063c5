/*
 * Builds the avatar skill table by instantiating eight cells from one prefab and binding each to
 * an AOMAssets item. It then parents them under the layout grid and resizes it. The order of the
 * Add calls sets the row order, because cells are reparented in list order. The first cell gets no
 * skill menu. The last gets a null item and the prestige menu instead.
 */
using UnityEngine;

namespace Alritix.AOM
{
    public class AvatarSkillTableViewController : TableViewController
    {
        public AvatarSkillMenuManager avatarSkillMenu;
        public GameObject avatarPrestigeMenu;

        public AvatarSkillTableViewController()
            : base()
        {
        }

        public override void InitTable()
        {
            // The avatar level cell is initialised like the skill cells below but is never given
            // the avatarSkillMenu reference.
            GameObject go = Instantiate(tableCellPrefab);
            AvatarSkillCell cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.AvatarLevelVG);
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.HeavenlyStrikeASVG);
            // Every skill cell shares the single menu manager assigned on this controller, so that
            // field must be set before InitTable runs.
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.ShadowCloneASVG);
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.CriticalStrikeASVG);
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.WarCryASVG);
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.BerserkerRageASVG);
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            cell.InitUpgradeableItemCell(this, AOMAssets.HandOfMidasASVG);
            cell.avatarSkillMenu = this.avatarSkillMenu;
            tableCellList.Add(go);

            go = Instantiate(tableCellPrefab);
            cell = go.GetComponent<AvatarSkillCell>();
            // The final cell passes null in place of an item and is wired to avatarPrestigeMenu
            // rather than the skill menu.
            cell.InitUpgradeableItemCell(this, null);
            cell.PrestigeMenu = avatarPrestigeMenu;
            tableCellList.Add(go);

            foreach(GameObject tableCell in tableCellList)
            {
                // Passing false keeps each cell's local transform values relative to the grid
                // instead of preserving its world position.
                tableCell.transform.SetParent(tableLayoutGrid.transform , false );
            }

            // Runs only after all eight cells are parented, so the resize accounts for every row.
            ResizeLayoutSize();
        }        
    }

}
