using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

namespace Alritix.AOM
{
	/// <summary>
	/// Hero detail panel; SetHero must be given an index before ShowMenu, and while heroIdx is -1
	/// only the icon caches are loaded and nothing is filled in.
	/// </summary>
	public class HeroSkillMenuManager : MenuManager
	{
		public Image heroIcon;										//	Image component that show the hero icon.
		public GameObject heroName;									//	Text component that show the hero name.
		public GameObject heroLevel;								//	Text component that show the hero level.
		public GameObject heroDPS;									//	Text component that show the hero DPS.
		public GameObject description;								//	Text component that show the hero description.
		public List<GameObject> skill;								//	Skill list, contain the skill information of chosen hero. 	

		private Sprite[] heroThumbnailIcon;							//  All the thumbnails for the hero UI.
		private Sprite[] heroSkillIcon;								//  All the thumbnails for the hero skill UI.
		private string[] heroThumbnailIconName;						//  The full name of each thumbnails in the icon array.
		private string[] heroSkillIconName;							//  The full name of each thumbnails in the skill icon array.

		/***************************************************************
		 * Alritix.AOM.HeroSkillMenuManager.heroIdx
		 * 	Current chosen hero index.
		 ***************************************************************/
		private static int heroIdx = -1;



		#region Unity Lifecycle

		void Awake()
		{
			// Re-rendering on language change refreshes all localized labels of the open panel
			// without reopening it.
			EventManager.OnLanguageChange += RenderSkillMenu;
		}

		void OnDestroy()
		{
			EventManager.OnLanguageChange -= RenderSkillMenu;
		}

		#endregion

		#region Skill Methods

		/// <summary>
		/// Set the current chosen hero.
		/// </summary>
		/// <param name="idx">Chosen hero index.</param>
		public static void SetHero(int idx)
		{
			heroIdx = idx;
		}

		/// <summary>
		/// Show the menu and interact the data to UI.
		/// </summary>
		public override void ShowMenu()
		{
			RenderSkillMenu();
			base.ShowMenu ();
		}

		/// <summary>
		/// Renders the skill menu and data binding.
		/// </summary>
		private void RenderSkillMenu()
		{
			if(heroThumbnailIcon == null && heroThumbnailIconName == null)
			{
				heroThumbnailIcon = Resources.LoadAll<Sprite>("Heros/Texture/hero_sprite");

				heroThumbnailIconName = new string[heroThumbnailIcon.Length];

				for(int i = 0; i < heroThumbnailIconName.Length; i++)
				{
					heroThumbnailIconName[i] = heroThumbnailIcon[i].name;
				}
			}

			if (heroSkillIcon == null && heroSkillIconName == null)
			{
				heroSkillIcon = Resources.LoadAll<Sprite>("Sprites/UI_Thumbnail/hero_skill_118x118");

				heroSkillIconName = new string[heroSkillIcon.Length];

				for (int i = 0; i < heroSkillIconName.Length; i++)
				{
					heroSkillIconName[i] = heroSkillIcon[i].name;
				}

			}

			if(heroIdx > -1)
			{
				string itemId = HeroAssets.Heroes[heroIdx].ItemId;
				int balance = HeroAssets.Heroes[heroIdx].GetBalance();
				// Hero sprites are named by the lower-cased item id plus "_01"; a missing name
				// gives index -1 and the access throws.
				heroIcon.sprite = heroThumbnailIcon[Array.IndexOf(heroThumbnailIconName, itemId.ToLower() + "_01")];
				heroName.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue(itemId + "_name");
				heroLevel.GetComponent<Text>().text = string.Empty + HeroAssets.Heroes[heroIdx].GetBalance();
				// Item ids of the form "HE" plus a one-based number map to zero-based DPS slots,
				// e.g. "HE3" reads HeroDPS[2].
				heroDPS.GetComponent<Text>().text = UnitConverter.ConverterDoubleToString(HeroCore.Instance.HeroDPS[int.Parse(itemId.Replace("HE", string.Empty)) - 1]);
				description.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue(itemId + "_description");

				// At most seven skill rows are filled, even if more row objects are assigned.
				for(int i = 0; i < skill.Count && i < 7; i++)
				{
					if (HeroAssets.HeroSkillsByHeroId.ContainsKey(itemId))
					{
						if(HeroAssets.HeroSkillsByHeroId[itemId].Count > i)
						{
							skill[i].transform.FindChild("SkillIcon").gameObject.GetComponent<Image>().sprite = heroSkillIcon[Array.IndexOf(heroSkillIconName, HeroAssets.HeroSkillsByHeroId[itemId][i].EffectType.ToString())];
							skill[i].transform.FindChild("SkillName").gameObject.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue(itemId + "_skill_" + i + "_name");
							skill[i].transform.FindChild("SkillDescription").gameObject.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue("effect_type_" + HeroAssets.HeroSkillsByHeroId[itemId][i].EffectType.ToString()) + " " + HeroAssets.HeroSkillsByHeroId[itemId][i].EffectValue * 100 + "%";
							var skillItem = HeroAssets.HeroSkillsByHeroId[itemId][i];
                            // Status is 1 once the hero reaches the skill's minimum level; the
                            // shadow then stays until the skill's own balance is at least 1.
                            int status = (balance >= skillItem.CharacterMinLevel) ? 1 : 0;
							skill[i].transform.Find("UnlockShadow").gameObject.SetActive(skillItem.GetBalance() < status || balance < skillItem.CharacterMinLevel);
						}
						else
							skill[i].transform.Find("UnlockShadow").gameObject.SetActive(true);
					}
					else
						skill[i].transform.Find("UnlockShadow").gameObject.SetActive(true);
				}
			}
		}
		#endregion

		#region MenuManager Methods

		/// <summary>
		/// Hides the menu.
		/// </summary>
		/// <param name="haveSFX">If set to <c>true</c> have UI sfx.</param>
		public override void HideMenu(bool haveSFX)
		{
			if (haveSFX)
			{
				SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
			}
			base.HideMenu(haveSFX);
		}
		#endregion
	}
}
