/*
 * Debug menu that reads four input fields and, for each non-empty one, resets gold, diamonds,
 * relics or the current stage. Each field is handled in its own try block with an empty catch. An
 * entry that fails to parse or apply is skipped, and the remaining fields still take effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

namespace Alritix.AOM
{
  public class GameParamMenuManager : MenuManager
  {
    public InputField goldBalance;
    public InputField stage;
    public InputField relic;
    public InputField diamond;

    public void ChangeSetting()
    {
      // Change gold balance
      try
      {
        if (goldBalance.text.Length > 0)
        {
          AOMStoreInventory.ResetGold(double.Parse(goldBalance.text));
        }
      }
      catch {}

      // Change diamond balance
      try
      {
        if (diamond.text.Length > 0)
        {
          AOMStoreInventory.ResetDiamond(int.Parse(diamond.text));
        }
      }
      catch {}

      // Change relic balance
      try
      {
        if (relic.text.Length > 0)
        {
          AOMStoreInventory.ResetRelic(int.Parse(relic.text));
        }
      }
      catch {}

      // Change stage
      try
      {
        if (stage.text.Length > 0)
        {
          // After setting the stage number, the enemy object is deactivated and the level is
          // reloaded for the new stage.
          EnemyCore.Instance.Stage = int.Parse(stage.text);
          GameManager.instance.enemyObject.SetActive(false); // Stage function should be called after destroying enemy object.
          GameManager.instance.LoadNextLevel(false);
        }
      }
      catch {}
    }
  }
}
