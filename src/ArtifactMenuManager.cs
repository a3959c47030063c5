using System;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using SmartLocalization;

namespace Alritix.AOM
{
	/// <summary>
	/// Detail panel for one artifact; SetArtifactItem must be called before ShowMenu, because
	/// rendering reads item without a null check.
	/// </summary>
	public class ArtifactMenuManager : MenuManager
	{
		public Text name;							//	The text component that shows the artifact name.
		public Text levelText;						//	Artifact's current level text.
		public Text currentEffectValue;				//	The skill description of the artifact in current level.
		public Text currentAllDamage;
		public Text baseEffectValue;				//	The skill description of the artifact in base level.
		public Text baseAllDamage;
		public Text artifactDescription;			//	Description of the artifact.
		public Text diamondPrice;					//	The price of the next level upgrade.
		public Text relicEarn;						//	Earn relic from current artifact upgrade.
		public Image icon;							//	The image component that shows the artifact icon.
		public Text menuLabel;						//	The text component that shows the artifact menu label.
		public Text nextLevelLabel;					//	The text component that shows the artifact next level label.
		public Text btnLabel_Salvage;				//	The text component that shows the salvage button label.
		public Text btnLabel_BreakDownDesc;			//	The text component that shows the break down value explaination.

		private ArtifactVG item;
		private Sprite[] thumbnailIcon;             //  All the thumbnails for the artifact UI.
		private string[] thumbnailIconName;			//  The full name of each thumbnails in the icon array.


		#region Artifact Methods

		/// <summary>
		/// Set the artifact. 
		/// </summary>
		/// <param name="item">Specify artifact.</param>
		public void SetArtifactItem(ArtifactVG item)
		{
			this.item = item;
		}

		/// <summary>
		/// Renders the artifact menu which contain all the data for the current selected artifact.
		/// </summary>
		private void RenderArtifactMenu()
		{
			name.text = LanguageManager.Instance.GetTextValue(item.ItemId + "_name");
			// Shows for example "5 Max Level" when the balance equals MaxLevel, otherwise just "5
			// " with a trailing space.
			levelText.text = item.GetBalance () + " " + (item.GetBalance() == item.MaxLevel ? "Max Level" : string.Empty);
			// Effect values are stored as fractions and shown as percentages, e.g. 0.25 becomes
			// "25" in the localized format string.
			currentEffectValue.text = string.Format(LanguageManager.Instance.GetTextValue(item.ItemId + "_skill_desc"), (item.EffectValue * 100).ToString());
			currentAllDamage.text = string.Format(LanguageManager.Instance.GetTextValue("Artifact_all_dmg"), (item.AllDamageValue * 100).ToString());
			baseEffectValue.text = string.Format(LanguageManager.Instance.GetTextValue(item.ItemId + "_skill_desc"), (item.BaseEffectValue * 100).ToString());
			baseAllDamage.text = string.Format(LanguageManager.Instance.GetTextValue("Artifact_all_dmg"), (item.BaseAllDamageValue * 100).ToString());
			diamondPrice.text = UnitConverter.ConverterDoubleToString (ArtifactCore.Instance.SalvageCost(item));
			relicEarn.text = UnitConverter.ConverterDoubleToString (ArtifactCore.Instance.RelicEarnFromSalvage(item));
			artifactDescription.text = LanguageManager.Instance.GetTextValue(item.ItemId + "_desc");

            // The sprite sheet and its name table are loaded once on first render and reused for
            // every artifact shown afterwards.
            if (thumbnailIcon == null && thumbnailIconName == null)
            {
                thumbnailIcon = Resources.LoadAll<Sprite>("Sprites/UI/UI_new");

                thumbnailIconName = new string[thumbnailIcon.Length];

                for (int i = 0; i < thumbnailIconName.Length; i++)
                {
                    thumbnailIconName[i] = thumbnailIcon[i].name;
                }
            }

            // The sprite is looked up by name equal to the item id; if no sprite has that name,
            // IndexOf returns -1 and the array access throws.
            icon.sprite = thumbnailIcon[Array.IndexOf(thumbnailIconName, item.ItemId)];
			menuLabel.text = LanguageManager.Instance.GetTextValue ("artifact_menu_title");
			nextLevelLabel.text = LanguageManager.Instance.GetTextValue ("artifact_next_level_label");
			btnLabel_Salvage.text = LanguageManager.Instance.GetTextValue ("artifact_btn_salvage_label");
			btnLabel_BreakDownDesc.text = LanguageManager.Instance.GetTextValue ("artifact_btn_break_down_label");
		}


		public override void ShowMenu()
		{
			RenderArtifactMenu ();
			base.ShowMenu ();
		}

		/// <summary>
		/// Salvage the artifact. Will call the artifact core to salvage.
		/// </summary>
		public void SalvageArtifact()
		{
			ArtifactCore.Instance.Salvage (item);
		}
		#endregion

		public override void HideMenu(bool haveSFX)
		{
			if (haveSFX)
			{
				SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
			}
			base.HideMenu (haveSFX);
		}
	}
}
