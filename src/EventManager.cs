/*
 * Carries game events through static events. Each raise method invokes its event only when a
 * handler is attached, so raising an event with no listeners does nothing. AOMStoreInventory
 * raises the diamond and relic events, a relic's SetBalance raises the artifact event, and
 * ArtifactCore.Salvage raises the salvage event.
 */
using System;

namespace Alritix.AOM
{
    public static class EventManager
    {
        public static event Action OnDiamondBalanceUpdated;
        public static event Action OnRelicBalanceUpdated;
        public static event Action<int> OnDiamondValueHandler;
        public static event Action<int> OnRelicValueHandler;
        public static event Action OnLanguageChange;
        public static event Action OnSalvageHandler;
        public static event Action<ArtifactVG, int> OnArtifactVGBalanceChange;
        /// <summary>
        /// GameManager attaches its reward grant here when it wakes and detaches it when destroyed.
        /// </summary>
        public static event Action<FairyADRewardType> OnRewardCollected;
        public static event Action OnRewardIgnored;

        public static void DiamondBalanceUpdated()
        {
            OnDiamondBalanceUpdated?.Invoke();
        }

        public static void RelicBalanceUpdated()
        {
            OnRelicBalanceUpdated?.Invoke();
        }

        public static void DiamondValue(int value)
        {
            OnDiamondValueHandler?.Invoke(value);
        }

        public static void RelicValue(int value)
        {
            OnRelicValueHandler?.Invoke(value);
        }

        public static void LanguageChange()
        {
            OnLanguageChange?.Invoke();
        }

        public static void Salvage()
        {
            OnSalvageHandler?.Invoke();
        }

        public static void ArtifactVGBalanceChange(ArtifactVG item, int balance)
        {
            OnArtifactVGBalanceChange?.Invoke(item, balance);
        }

        /// <summary>
        /// With GameManager's handler attached, UltimateGold gives 50 drops' worth of gold at the
        /// current stage. Stage 1 gives 10 × 50 = 500, and stage 2 gives 11.5 × 50 = 575.
        /// UltimateDiamond gives 5 diamonds.
        /// </summary>
        public static void CollectReward(FairyADRewardType type)
        {
            OnRewardCollected?.Invoke(type);
        }

        public static void IgnoredReward()
        {
            OnRewardIgnored?.Invoke();
        }
    }
}
