/*
 * Shows the details of one artifact item: its localized name, level, current and next-level effect
 * values, salvage cost, relic reward, icon and rarity stars. SetMoetifactItem must be called
 * before InitView, because InitView renders the stored item straight away. While the view is open,
 * a language change re-renders everything and a diamond balance update refreshes only the
 * owned-gems label. CloseView removes both subscriptions. The salvage button opens a confirmation
 * overlay when the player has enough diamonds, and opens the shop otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
    public class MoetifactDetailViewController : UIOverlayViewController
    {
        #region Visual Assets
        public Text name, levelText, currentEffectValue, currentAllDamage, baseEffectValue, baseAllDamage, artifactDescription,
            diamondPrice, relicEarn;
        public Image icon;
        public GameObject rareLevelStar1, rareLevelStar2, rareLevelStar3;
        public Text menuLabel, nextLevelLabel, 
            btnLabel_Salvage, btnLabel_BreakDownDesc;

        ArtifactVG item;

        public Image lockedImage;
        public GameObject salvageBtn;
        public GameObject subContentBG;
        public Text currentGemsLabel;

        Sprite[] thumbnailIcon;
        string[] thumbnailIconName;

        public override void InitView(UIViewController previousUIOverlayView = null, bool pause = false)
        {
            base.InitView(previousUIOverlayView, pause);
            RenderMoetifactDetail();
            // Subscribed after the first render, so a language change redraws the whole panel with
            // the new texts.
            EventManager.OnLanguageChange += RenderMoetifactDetail;
            EventManager.OnDiamondBalanceUpdated += RefreshOwnedGemsDisplay;
        }

        #endregion

        public void SetMoetifactItem(ArtifactVG item)
        {
            this.item = item;
        }

        void RenderMoetifactDetail()
        {
            // Localization keys are built from the ItemId plus a suffix ("_name", "_skill_desc",
            // "_desc"), so each artifact needs those entries in the language data.
            name.text = SmartLocalization.LanguageManager.Instance.GetTextValue(item.ItemId + "_name");
            levelText.text = (item.GetBalance() + " " + (item.GetBalance() == item.MaxLevel ? "Max Level" : string.Empty));

            // Values are stored as fractions and shown multiplied by 100. For example, an
            // EffectValue of 0.25 fills the localized format's placeholder with "25". An unowned
            // item shows "0" instead.
            if (item.GetBalance() > 0)
            {
                currentEffectValue.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue(item.ItemId + "_skill_desc"), (item.EffectValue * 100).ToString());
                currentAllDamage.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue("Artifact_all_dmg"), (item.AllDamageValue * 100).ToString());
            }
            else
            {
                currentEffectValue.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue(item.ItemId + "_skill_desc"), "0");
                currentAllDamage.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue("Artifact_all_dmg"), "0");
            }

            baseEffectValue.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue(item.ItemId + "_skill_desc"), (item.BaseEffectValue * 100).ToString());
            baseAllDamage.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue("Artifact_all_dmg"), (item.BaseAllDamageValue * 100).ToString());

            diamondPrice.text = UnitConverter.ConverterDoubleToString(ArtifactCore.Instance.SalvageCost(item));
            relicEarn.text = UnitConverter.ConverterDoubleToString(ArtifactCore.Instance.RelicEarnFromSalvage(item));

            artifactDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue(item.ItemId + "_desc");

            // The sprite sheet is loaded once per controller instance. The names array runs
            // parallel to the sprites, so Array.IndexOf on the ItemId gives the matching sprite
            // index.
            if (thumbnailIcon == null && thumbnailIconName == null)
            {
                thumbnailIcon = Resources.LoadAll<Sprite>("Sprites/table_ui_artifact/table_ui_artifact");
                thumbnailIconName = new string[thumbnailIcon.Length];
                for (int i = 0; i < thumbnailIconName.Length; i++)
                {
                    thumbnailIconName[i] = thumbnailIcon[i].name;
                }
            }

            // Needs a sprite in the sheet named exactly like the ItemId.
            icon.sprite = thumbnailIcon[Array.IndexOf(thumbnailIconName, item.ItemId)];

            // The number of visible stars equals RareLevel, capped at three. The visible stars are
            // then centred at y -160: one star at x 0, two at -50 and 50, three at -100, 0 and
            // 100. Any other RareLevel moves no star.
            rareLevelStar1.SetActive(item.RareLevel > 0);
            rareLevelStar2.SetActive(item.RareLevel > 1);
            rareLevelStar3.SetActive(item.RareLevel > 2);
            if (item.RareLevel == 1)
                rareLevelStar1.transform.localPosition = new Vector3(0f, -160, 0f);
            else if (item.RareLevel == 2)
            {
                rareLevelStar1.transform.localPosition = new Vector3(-50f, -160f, 0f);
                rareLevelStar2.transform.localPosition = new Vector3(50f, -160f, 0f);
            }
            else if (item.RareLevel == 3)
            {
                rareLevelStar1.transform.localPosition = new Vector3(-100f, -160f, 0f);
                rareLevelStar2.transform.localPosition = new Vector3(0f, -160f, 0f);
                rareLevelStar3.transform.localPosition = new Vector3(100f, -160f, 0f);

            }

            // When balance equals MaxLevel, the whole next-level section is hidden.
            subContentBG.SetActive(!(item.GetBalance() == item.MaxLevel));
            nextLevelLabel.gameObject.SetActive(!(item.GetBalance() == item.MaxLevel));
            baseEffectValue.gameObject.SetActive(!(item.GetBalance() == item.MaxLevel));
            baseAllDamage.gameObject.SetActive(!(item.GetBalance() == item.MaxLevel));
            // A balance of zero or less counts as not owned: the lock image shows and the salvage
            // button hides.
            lockedImage.gameObject.SetActive(item.GetBalance() <= 0);
            salvageBtn.SetActive(item.GetBalance() > 0);
            RefreshOwnedGemsDisplay();
        }

        private void RefreshOwnedGemsDisplay()
        {
            // Fills the localized "current_gems" format with the current diamond balance. It runs
            // on every render and on each OnDiamondBalanceUpdated event.
            currentGemsLabel.text = string.Format(SmartLocalization.LanguageManager.Instance.GetTextValue("current_gems"), AOMStoreInventory.GetDiamondBalance().ToString());
        }

        public void SalvageMoetifact()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            // A balance equal to the salvage cost is enough to open the confirmation.
            if (AOMStoreInventory.GetDiamondBalance() >= ArtifactCore.Instance.SalvageCost(item))
            {
                GameObject salvageConfirmMenu = (GameObject)Instantiate(Resources.Load("UI/Prefab/Overlay/SalvageConfirmMenuView"));
                if (salvageConfirmMenu)
                {
                    // The confirmation overlay gets the same item and this view as its previous
                    // view.
                    SalvageConfirmViewController viewController = salvageConfirmMenu.GetComponent<SalvageConfirmViewController>();
                    viewController.SetMoetifactItem(item);
                    viewController.InitView(this, false);
                }
            }
            else
                OpenShopMenu();
        }

        public void OpenShopMenu()
        {
            Instantiate(Resources.Load("UI/Prefab/ShopOverlay/ShopMenu"));
        }

        public override void CloseView()
        {
            // Unsubscribing here stops the static events from calling into this closed view.
            EventManager.OnLanguageChange -= RenderMoetifactDetail;
            EventManager.OnDiamondBalanceUpdated -= RefreshOwnedGemsDisplay;
            base.CloseView();
        }
    }
}
