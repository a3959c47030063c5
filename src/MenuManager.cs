/*
 * Shows or hides a menu by switching its GameObject on or off; subclasses may override both
 * methods.
 */
using UnityEngine;

namespace Alritix.AOM
{
    public class MenuManager : MonoBehaviour
    {
        public virtual void ShowMenu()
        {
            gameObject.SetActive(true);
        }

        public virtual void HideMenu(bool haveSFX)
        {
            gameObject.SetActive(false);
        }
    }
}
