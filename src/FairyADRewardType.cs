/*
 * The reward kinds the fairy ad offers: gold or five diamonds, granted by GameManager.
 */
namespace Alritix.AOM
{
    public enum FairyADRewardType
    {
        UltimateGold,
        UltimateDiamond
    }
}
