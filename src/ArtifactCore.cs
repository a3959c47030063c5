using System.Collections.Generic;

namespace Alritix.AOM
{
    public class ArtifactCore
    {
        public static ArtifactCore Instance = new ArtifactCore();

        private Dictionary<int, List<ArtifactVG>> rareFilters = new Dictionary<int, List<ArtifactVG>>();

        public int SalvageCost(ArtifactVG item)
        {
            return 20 * item.RareLevel;
        }

        public int RelicEarnFromSalvage(ArtifactVG item)
        {
            return 10 * item.RareLevel * item.GetBalance();
        }

        /// <summary>
        /// Takes the salvage cost in diamonds, gives the relics earned and drops the relic to
        /// level 0; does nothing when the diamonds do not suffice.
        /// </summary>
        public void Salvage(ArtifactVG item)
        {
            if (AOMStoreInventory.GetDiamondBalance() < SalvageCost(item))
            {
                return;
            }
            AOMStoreInventory.TakeDiamond(SalvageCost(item));
            AOMStoreInventory.GiveRelic(RelicEarnFromSalvage(item));
            item.SetBalance(0);
            EventManager.Salvage();
        }

        /// <summary>
        /// All relics for 0, else those of that rare level; the same list each call.
        /// </summary>
        public List<ArtifactVG> ArtifactRareFilter(int rareLevel)
        {
            if (!rareFilters.ContainsKey(rareLevel))
            {
                rareFilters[rareLevel] = AOMAssets.Artifacts.FindAll(item => rareLevel == 0 || item.RareLevel == rareLevel);
            }
            return rareFilters[rareLevel];
        }

        public List<ArtifactVG> FindOwnedArtifact()
        {
            return AOMAssets.Artifacts.FindAll(item => item.GetBalance() > 0);
        }

        /// <summary>
        /// A random relic below its max level gains one level; null when all are at max.
        /// </summary>
        public ArtifactVG DrawArtifact()
        {
            List<ArtifactVG> candidates = AOMAssets.Artifacts.FindAll(item => item.GetBalance() < item.MaxLevel);
            if (candidates.Count == 0)
            {
                return null;
            }
            ArtifactVG drawn = candidates[UnityEngine.Random.Range(0, candidates.Count)];
            drawn.SetBalance(drawn.GetBalance() + 1);
            return drawn;
        }
    }
}
