/*
 * Shows a dead hero's details: DPS, the summed effects of the hero's owned skills, portrait, name,
 * and a revive countdown with its diamond price. SetHeroIdx fills the static parts and must run
 * first, since Update and ReviveHero both use heroIdx. Update recalculates the countdown and price
 * about once per second while the hero stays dead. ReviveHero passes the displayed price text on
 * to HeroCore.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Soomla.Store;
using System.Text;

using System.Linq;
using System.Collections.Generic;
using SmartLocalization;

namespace Alritix.AOM
{
  public class HeroDeadMenuManager : MenuManager
  {
    public SpriteRenderer heroIcon;
    public Text diedHeroNameLabel;
    public Text dps;
    public Text dpsLabel;
    public Text allDamage;
    public Text criticalDamage;
    public Text goldDropAmount;
    public Text tapDamage;
    public Text totalDPSTapDamage;
    public Text treasureChestGoldAmount;
    public Text criticalChance;
    public Text bossDamage;
    public Text reviveTime;
    public Text revivePrice;
    public Button reviveButton;

    private int heroIdx;
    /// <summary>
    /// Seconds gathered since the countdown was last redrawn.
    /// </summary>
    private float updateTimer;

    /// <summary>
    /// Loaded once per instance, together with the parallel name array used to find a hero's sprite
    /// by name.
    /// </summary>
    private Sprite[] thumbnailIcon;
    private string[] thumbnailIconName;

    public void SetHeroIdx(int heroIdx)
    {
      this.heroIdx = heroIdx;

      // Negates the stored DPS value before formatting it.
      dps.text = UnitConverter.ConverterDoubleToString(HeroCore.Instance.HeroDPS[heroIdx] * -1);

      // All effect labels start hidden. Only those with an owned skill are shown again below.
      allDamage.gameObject.SetActive(false);
      criticalDamage.gameObject.SetActive(false);
      goldDropAmount.gameObject.SetActive(false);
      tapDamage.gameObject.SetActive(false);
      totalDPSTapDamage.gameObject.SetActive(false);
      treasureChestGoldAmount.gameObject.SetActive(false);
      criticalChance.gameObject.SetActive(false);
      bossDamage.gameObject.SetActive(false);

      // Sums EffectValue per EffectType over the hero's skills with a balance above zero. For
      // example, two owned skills of the same type worth 0.1 and 0.15 add up to 0.25 under that
      // type.
      IDictionary<EffectType, double> optionValues = new Dictionary<EffectType, double>();
      for (int i = 0; i < HeroAssets.HeroSkillsByHeroId[HeroAssets.Heroes[heroIdx].ItemId].Count; i++)
      {
        if (HeroAssets.HeroSkillsByHeroId[HeroAssets.Heroes[heroIdx].ItemId][i].GetBalance() > 0)
        {
          EffectType effectType = HeroAssets.HeroSkillsByHeroId[HeroAssets.Heroes[heroIdx].ItemId][i].EffectType;

          if (!optionValues.ContainsKey(effectType))
          {
            optionValues[effectType] = 0;
          }

          optionValues[effectType] += HeroAssets.HeroSkillsByHeroId[HeroAssets.Heroes[heroIdx].ItemId][i].EffectValue;
        }
      }

      StringBuilder sb = new StringBuilder();
      foreach (KeyValuePair<EffectType, double> kV in optionValues)
      {
        sb.Clear();
        // Shows the sum multiplied by -100, so a summed value of -0.25 reads "25%".
        sb.Append(kV.Value * -100);
        sb.Append("%");

        Text option = null;
        if (kV.Key == EffectType.AllDamage)
        {
          allDamage.gameObject.SetActive(true);
          option = allDamage;
        }

        if (kV.Key == EffectType.CriticalDamage)
        {
          criticalDamage.gameObject.SetActive(true);
          option = criticalDamage;
        }

        if (kV.Key == EffectType.GoldDropAmount)
        {
          goldDropAmount.gameObject.SetActive(true);
          option = goldDropAmount;
        }

        if (kV.Key == EffectType.TapDamage)
        {
          tapDamage.gameObject.SetActive(true);
          option = tapDamage;
        }

        if (kV.Key == EffectType.TotalDPSTapDamage)
        {
          totalDPSTapDamage.gameObject.SetActive(true);
          option = totalDPSTapDamage;
        }

        if (kV.Key == EffectType.TreasureChestGoldAmount)
        {
          treasureChestGoldAmount.gameObject.SetActive(true);
          option = treasureChestGoldAmount;
        }

        if (kV.Key == EffectType.CriticalChance)
        {
          criticalChance.gameObject.SetActive(true);
          option = criticalChance;
        }

        if (kV.Key == EffectType.BossDamage)
        {
          bossDamage.gameObject.SetActive(true);
          option = bossDamage;
        }

        // An effect type with no label here stays hidden.
        if (option != null)
        {
          option.text = sb.ToString();
        }
      }

      // Get & Cache thumbnail data
      if (thumbnailIcon == null && thumbnailIconName == null)
      {
        thumbnailIcon = Resources.LoadAll<Sprite>("Heros/Texture/hero_sprite");
        thumbnailIconName = new string[thumbnailIcon.Length];
        for (int i = 0; i < thumbnailIconName.Length; i++)
        {
          thumbnailIconName[i] = thumbnailIcon[i].name;
        }
      }
      // Looks up the portrait named after the lowercased item id plus "_01". A sprite with that
      // name must exist in the loaded sheet.
      heroIcon.sprite = thumbnailIcon[Array.IndexOf(thumbnailIconName, HeroAssets.Heroes[heroIdx].ItemId.ToLower() + "_01")];
      diedHeroNameLabel.text = LanguageManager.Instance.GetTextValue(HeroAssets.Heroes[heroIdx].ItemId + "_name");

      // Starting the timer at 1 makes the first UpdateReviveTime call redraw the countdown at
      // once.
      updateTimer = 1f;
      UpdateReviveTime();
    }

    private void UpdateReviveTime()
    {
      if (!HeroCore.Instance.HeroAlive[heroIdx])
      {
        updateTimer += Time.deltaTime;
        if (updateTimer >= 1f)
        {
          // Remaining time until the stored revive moment, measured against local time.
          TimeSpan updateTimeSpan = TimeSpan.FromSeconds((HeroCore.Instance.HeroReviveTime[heroIdx] - DateTime.Now).TotalSeconds);
          reviveTime.text = String.Format("{0:D2}:{1:D2}:{2:D2}", updateTimeSpan.Hours, updateTimeSpan.Minutes, updateTimeSpan.Seconds);
          // The price is 4 diamonds per started hour. For example, 1h30m left gives Ceiling(1.5) =
          // 2, so the price is 8.
          revivePrice.text = (Math.Ceiling(updateTimeSpan.TotalHours) * 4).ToString();
          // The button is enabled and shows its highlighted sprite only when the diamond balance
          // covers the price. Otherwise it is disabled and shows its pressed sprite.
          if (AOMStoreInventory.GetDiamondBalance() >= int.Parse(revivePrice.text))
          {
            reviveButton.GetComponent<Image>().sprite = reviveButton.spriteState.highlightedSprite;
            reviveButton.interactable = true;
          }
          else
          {
            reviveButton.GetComponent<Image>().sprite = reviveButton.spriteState.pressedSprite;
            reviveButton.interactable = false;
          }
          updateTimer = 0;
        }
      }
    }

    void Update()
    {
      UpdateReviveTime();
    }

    public void ReviveHero()
    {
      // Uses the price last written to the label, which can be up to about a second old.
      HeroCore.Instance.ReviveHero(heroIdx, int.Parse(revivePrice.text));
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
