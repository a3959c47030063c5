/*
 * Overlay views reuse UIViewController's open, pause and close behaviour and add nothing of their
 * own.
 */
namespace Alritix.AOM
{
    public class UIOverlayViewController : UIViewController
    {
    }
}
