/*
 * Holds the player's gold, diamonds and relics in static fields shared by the whole game. Gold
 * changes raise no events. A reset or a take raises only the balance-updated event, while a gain
 * raises the value event with the amount first and then the balance-updated event.
 */
namespace Alritix.AOM
{
    /// <summary>
    /// The player's gold, diamonds and relics. Every diamond or relic change raises its
    /// balance-updated event; a gain also raises its value event with the amount.
    /// </summary>
    public static class AOMStoreInventory
    {
        private static double gold;
        private static int diamond;
        private static int relic;

        public static double GetGoldBalance()
        {
            return gold;
        }

        public static int GetDiamondBalance()
        {
            return diamond;
        }

        public static int GetRelicBalance()
        {
            return relic;
        }

        public static void ResetGold(double amount)
        {
            gold = amount;
        }

        public static void ResetDiamond(int amount)
        {
            diamond = amount;
            // A reset raises no value event, so listeners counting gains ignore it.
            EventManager.DiamondBalanceUpdated();
        }

        public static void ResetRelic(int amount)
        {
            relic = amount;
            EventManager.RelicBalanceUpdated();
        }

        public static void GiveGold(double amount)
        {
            gold += amount;
        }

        public static void GiveDiamond(int amount)
        {
            diamond += amount;
            EventManager.DiamondValue(amount);
            EventManager.DiamondBalanceUpdated();
        }

        public static void TakeDiamond(int amount)
        {
            // No balance check happens here. The callers ArtifactCore.Salvage and
            // GachaMenuViewController check the diamonds first.
            diamond -= amount;
            EventManager.DiamondBalanceUpdated();
        }

        public static void GiveRelic(int amount)
        {
            relic += amount;
            EventManager.RelicValue(amount);
            EventManager.RelicBalanceUpdated();
        }
    }
}
