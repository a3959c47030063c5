/*
 * Shows the details of one avatar active skill in a menu: icon, localized name, level,
 * description, duration and cooldown. The skill comes from the static field set by SetSkill, so
 * SetSkill must run before ShowMenu or a language change renders the menu. RenderSkillMenu builds
 * the description key in a shared static StringBuilder and fills its placeholder with the skill's
 * effect value, or with a fixed per-skill string while the skill's balance is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using System.Text;
using System;

namespace Alritix.AOM
{
  public class AvatarSkillMenuManager : MenuManager
  {
    public Image skillIcon;
    public Text skillName;
    public Text skillLv;
    public Text skillDesc;
    public Text skillDuration;
    public Text skillCooldown;

    public Sprite heavenlyStrikeIcon;
    public Sprite shadowCloneIcon;
    public Sprite criticalStrikeIcon;
    public Sprite warCryIcon;
    public Sprite berserkerRageIcon;
    public Sprite handOfMidasIcon;

    private static StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Static, so every instance renders whichever skill SetSkill last stored.
    /// </summary>
    private static AvatarActiveSkillVG skill;

    void Awake()
    {
      // Re-renders on language change so the texts follow the new language. OnDestroy removes the
      // handler, so a destroyed menu is no longer called.
      EventManager.OnLanguageChange += RenderSkillMenu;
    }

    void OnDestroy()
    {
      EventManager.OnLanguageChange -= RenderSkillMenu;
    }

    public static void SetSkill(AvatarActiveSkillVG vg)
    {
      skill = vg;
    }

    public override void ShowMenu()
    {
      RenderSkillMenu();
      base.ShowMenu();
    }

    private void RenderSkillMenu()
    {
      // If the skill matches none of the six assets, the icon keeps whatever sprite it showed
      // before.
      if (AOMAssets.HeavenlyStrikeASVG == skill)
      {
        skillIcon.sprite = heavenlyStrikeIcon;
      }
      else if (AOMAssets.ShadowCloneASVG == skill)
      {
        skillIcon.sprite = shadowCloneIcon;
      }
      else if (AOMAssets.CriticalStrikeASVG == skill)
      {
        skillIcon.sprite = criticalStrikeIcon;
      }
      else if (AOMAssets.WarCryASVG == skill)
      {
        skillIcon.sprite = warCryIcon;
      }
      else if (AOMAssets.BerserkerRageASVG == skill)
      {
        skillIcon.sprite = berserkerRageIcon;
      }
      else if (AOMAssets.HandOfMidasASVG == skill)
      {
        skillIcon.sprite = handOfMidasIcon;
      }
      skillName.text = SmartLocalization.LanguageManager.Instance.GetTextValue(skill.ItemId);
      // The balance doubles as the skill's level.
      skillLv.text = skill.GetBalance().ToString();
      // Builds the description key as the item id plus "_desc". The builder is static and is
      // cleared only after the key is read below.
      sb.Append(skill.ItemId);
      sb.Append("_desc");
      string value;
      if (skill.GetBalance() != 0)
      {
        if (skill == AOMAssets.CriticalStrikeASVG || skill == AOMAssets.WarCryASVG || skill == AOMAssets.BerserkerRageASVG || skill == AOMAssets.HandOfMidasASVG)
        {
          // These four skills show the effect as a percentage number, for example 0.25 becomes
          // "25".
          value = (skill.EffectValue * 100).ToString();
        }
        else
        {
          value = UnitConverter.ConverterDoubleToString(skill.EffectValue);
        }
      }
      else
      {
        if (skill == AOMAssets.HeavenlyStrikeASVG)
        {
          // With a balance of zero, each skill fills the placeholder with a fixed string instead
          // of its effect value.
          value = "140";
        }
        else if (skill == AOMAssets.ShadowCloneASVG)
        {
          value = "7";
        }
        else if (skill == AOMAssets.CriticalStrikeASVG)
        {
          value = "17";
        }
        else if (skill == AOMAssets.WarCryASVG)
        {
          value = "150";
        }
        else if (skill == AOMAssets.BerserkerRageASVG)
        {
          value = "70";
        }
        else if (skill == AOMAssets.HandOfMidasASVG)
        {
          value = "15";
        }
        else
        {
          value = String.Empty;
        }
      }
      // The localized description is used as a format string, with value filling its {0}.
      skillDesc.text = String.Format(SmartLocalization.LanguageManager.Instance.GetTextValue(sb.ToString()), value);
      // Clearing here keeps the next render from appending to this key.
      sb.Clear();
      skillDuration.text = skill.Duration + SmartLocalization.LanguageManager.Instance.GetTextValue("second");
      skillCooldown.text = skill.Cooldown + SmartLocalization.LanguageManager.Instance.GetTextValue("second");
    }

    public override void HideMenu(bool haveSFX)
    {
      if (haveSFX)
      {
        SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
      }

      base.HideMenu(haveSFX);
    }
  }
}
