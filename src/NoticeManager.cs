/*
 * Runs a paged notice menu. ShowMenu pauses the game and shows only the first page. Each
 * ChangeContent call moves forward one page and closes the menu after the last page. HideMenu
 * restores normal time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alritix.AOM
{
public class NoticeManager : MenuManager
{
    int currentPage = 0;

    public Toggle dontShowToggle;
    public List<GameObject> page;

    public Text t1, t2, t3, t4;
    #region Core methods
    
        /// <summary>
        /// Fills the four price labels and shows the first page through base.ShowMenu, so unlike
        /// the override it neither pauses time nor resets currentPage.
        /// </summary>
        public void InitMenu(){
            t1.text = AOMAssets.CurrencyPackMarketPriceAndCurrency("diamonds_1200");
            t2.text = AOMAssets.CurrencyPackMarketPriceAndCurrency("diamonds_3100");
            t3.text = AOMAssets.CurrencyPackMarketPriceAndCurrency("diamonds_6500");
            t4.text = AOMAssets.CurrencyPackMarketPriceAndCurrency("diamonds_14000");

            for (int i = 0; i < page.Count; i++)
            {
                page[i].SetActive(i == 0);

            }

            base.ShowMenu();
        }
        
        public override void ShowMenu (){
        	Time.timeScale = 0;
        	currentPage = 0;
        	
        	for(int i = 0; i< page.Count;i++){
				page[i].SetActive(i==0);
			}
			
            base.ShowMenu();
        }

        public void ChangeContent()
        {
            // With three pages, the first two calls show pages 1 and 2, and the third call hides
            // the menu.
            if (currentPage + 1 < page.Count)
            {
                currentPage += 1;

                for (int i = 0; i < page.Count; i++)
                {
                    page[i].SetActive(currentPage == i);

                }
            }
            else
            {
                HideMenu(false);
            }
        }

        public void DontShowNotice()
        {
            // Stores 1 when the toggle is checked and 0 when it is not.
            PlayerPrefs.SetInt("DONT_SHOW_NOTICE", dontShowToggle.isOn ? 1 : 0);
        }
	
        public override void HideMenu (bool haveSFX){
			if(haveSFX){
				SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
			}
			
            base.HideMenu (haveSFX);
        	// Undoes the timeScale of 0 set by ShowMenu.
        	Time.timeScale = 1;
        }
    #endregion
}
}
