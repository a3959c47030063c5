/*
 * Displays one relic's level in a grid cell. On a tap it plays the button sound, clones the detail
 * prefab from Resources, and hands the relic to that view's controller before initialising it.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
    /// <summary>
    /// One relic in the relic grid.
    /// </summary>
    public class MoetifactAndShopCellController : MonoBehaviour
    {
        public ArtifactVG item;
        public Text levelText;

        public void InitItem()
        {
            // level_label is used as a format string with the balance as its argument, which gives
            // text such as "Lv. 1".
            levelText.text = string.Format(LanguageManager.Instance.GetTextValue("level_label"), item.GetBalance());
        }

        public void OpenMoetifactDetail()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            GameObject detailMenu = (GameObject)Instantiate(Resources.Load("UI/Prefab/Overlay/MoetifactDetailMenuView"));
            MoetifactDetailViewController viewController = detailMenu.GetComponent<MoetifactDetailViewController>();
            viewController.SetMoetifactItem(item);
            viewController.InitView();
        }
    }
}
