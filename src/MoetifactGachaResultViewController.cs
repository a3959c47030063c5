/*
 * Shows a single gacha result, which is either an artifact with rarity stars or a diamond item.
 * The icon is picked from a sprite sheet by ItemId, and the name is localized. SetMoetifactItemId
 * must be called before InitView; with no item set, InitView shows nothing and starts no
 * countdown. Once started, Update counts down ten seconds and then calls OffGachaResult, which
 * stops the sound and plays the end animation. When isChild is set, Update never counts down, so
 * the result ends only through an outside call to OffGachaResult.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
    public class MoetifactGachaResultViewController : UIOverlayViewController
    {
        public Animator mfAnimator;
        public Image mfIcon;
        public Text mfName;
        public GameObject rareLevelStar1,rareLevelStar2,rareLevelStar3;

        /// <summary>
        /// Seconds the result stays before OffGachaResult runs by itself.
        /// </summary>
        float time = 10f;
        float timer;
        bool scriptOn;

        /// <summary>
        /// When true, the automatic countdown in Update is skipped.
        /// </summary>
        public bool isChild;
        public GameObject parentObj;

        Sprite[] thumbnailIcon;
        string[] thumbnailIconName;

        AOMCachedBalanceVG itemVG;
        bool isMoetifactItem;

        public override void InitView(UIViewController previousUIOverlayView = null, bool pause = false)
        {
            base.InitView(previousUIOverlayView, pause);

            if(itemVG != null)
            {
                SoundManager.instance.PlaySoundWithType(SoundType.GachaResult);

                // Restarts the countdown each time a result is shown.
                timer = time;

                if (isMoetifactItem)
                {
                    // The cast yields null unless isMoetifactItem matches the item's actual type.
                    ArtifactVG item = itemVG as ArtifactVG;
                    rareLevelStar1.SetActive(item.RareLevel > 0);
                    rareLevelStar2.SetActive(item.RareLevel > 1);
                    rareLevelStar3.SetActive(item.RareLevel > 2);
                    // Stars are centred at y -65: one at x 0, two at -40 and 40, three at -60, 0
                    // and 60.
                    if (item.RareLevel == 1)
                        rareLevelStar1.transform.localPosition = new Vector3(0f,-65f,0f);
                    else if (item.RareLevel == 2)
                    {
                        rareLevelStar1.transform.localPosition = new Vector3(-40f, -65f, 0f);
                        rareLevelStar2.transform.localPosition = new Vector3(40f, -65f, 0f);
                    }
                    else if (item.RareLevel == 3)
                    {
                        rareLevelStar1.transform.localPosition = new Vector3(-60f, -65f, 0f);
                        rareLevelStar2.transform.localPosition = new Vector3(0f, -65f, 0f);
                        rareLevelStar3.transform.localPosition = new Vector3(60f, -65f, 0f);

                    }

                    // Each branch loads its own sprite sheet, but only when nothing has been
                    // cached on this instance yet.
                    if (thumbnailIcon == null && thumbnailIconName == null)
                    {
                        thumbnailIcon = Resources.LoadAll<Sprite>("Sprites/table_ui_artifact/table_ui_artifact");
                        thumbnailIconName = new string[thumbnailIcon.Length];
                    }
                }
                else
                {
                    rareLevelStar1.SetActive(false);
                    rareLevelStar2.SetActive(false);
                    rareLevelStar3.SetActive(false);
                    if (thumbnailIcon == null && thumbnailIconName == null)
                    {
                        thumbnailIcon = Resources.LoadAll<Sprite>("Sprites/table_ui_diamond/table_ui_diamond");
                        thumbnailIconName = new string[thumbnailIcon.Length];
                    }
                }
                
                // Names are refilled on every call, keeping them parallel to the sprites for the
                // IndexOf lookup below.
                for (int i = 0; i < thumbnailIconName.Length; i++)
                {
                    thumbnailIconName[i] = thumbnailIcon[i].name;
                }

                mfIcon.sprite = thumbnailIcon[Array.IndexOf(thumbnailIconName, itemVG.ItemId)];
                mfName.text = SmartLocalization.LanguageManager.Instance.GetTextValue(itemVG.ItemId + "_name");

                mfAnimator.Play("ArtifactGachaResult_Start");

                // Starts the countdown in Update.
                scriptOn = true;
            }
        }

        private void Update()
        {
            // Runs every frame. When the timer reaches zero or below, OffGachaResult clears
            // scriptOn, so the end fires only once per result.
            if (!isChild && scriptOn)
            {
                if (timer > 0)
                    timer -= Time.deltaTime;
                else
                    OffGachaResult();
            }
        }

        public void SetMoetifactItemId(AOMCachedBalanceVG itemVG, bool isMoetifactItem)
        {
            this.itemVG = itemVG;
            this.isMoetifactItem = isMoetifactItem;
        }

        public void OffGachaResult()
        {
            SoundManager.instance.StopSound();

            // Resets the timer so that a later start begins from the full duration.
            timer = time;
            scriptOn = false;
            mfAnimator.Play("ArtifactGachaResult_End");
        }

        public override void CloseView()
        {
            base.CloseView();
        }
    }
}
