using UnityEngine;

namespace Alritix.AOM
{
    public class UIViewController : MonoBehaviour
    {
        protected UIViewController previousUIOverlayView;    //	The view this one was opened from.
        private bool pause;

        /// <summary>
        /// Shows the view; with pause the game stands still until the view is closed.
        /// </summary>
        public virtual void InitView(UIViewController previousUIOverlayView = null, bool pause = false)
        {
            this.previousUIOverlayView = previousUIOverlayView;
            this.pause = pause;
            if (pause)
            {
                Time.timeScale = 0;
            }
            gameObject.SetActive(true);
        }

        public virtual void CloseView()
        {
            if (pause)
            {
                Time.timeScale = 1;
            }
            Destroy(gameObject);
        }
    }
}
