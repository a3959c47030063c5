using UnityEngine;

namespace Alritix.AOM
{
    public class GachaMenuViewController : UIOverlayViewController
    {
        private const int DrawPrice = 50;   //	Diamonds a draw costs.

        /// <summary>
        /// Draws a relic for 50 diamonds and shows the result; does nothing when the diamonds do
        /// not suffice. This menu closes first, so the game runs again and the result counts down.
        /// </summary>
        public void DrawMoetifact()
        {
            if (AOMStoreInventory.GetDiamondBalance() < DrawPrice)
            {
                return;
            }
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            AOMStoreInventory.TakeDiamond(DrawPrice);
            CloseView();
            GameObject resultView = (GameObject)Instantiate(Resources.Load("UI/Prefab/Overlay/MoetifactGachaResultView"));
            MoetifactGachaResultViewController viewController = resultView.GetComponent<MoetifactGachaResultViewController>();
            viewController.SetMoetifactItemId(ArtifactCore.Instance.DrawArtifact(), true);
            viewController.InitView();
        }
    }
}
