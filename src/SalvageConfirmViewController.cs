namespace Alritix.AOM
{
    public class SalvageConfirmViewController : UIOverlayViewController
    {
        private ArtifactVG item;

        public void SetMoetifactItem(ArtifactVG item)
        {
            this.item = item;
        }

        /// <summary>
        /// Salvages the relic and closes this view and the detail view it came from.
        /// </summary>
        public void ConfirmSalvage()
        {
            SoundManager.instance.PlaySoundWithType(SoundType.ButtonTouch_1);
            ArtifactCore.Instance.Salvage(item);
            previousUIOverlayView.CloseView();
            CloseView();
        }
    }
}
