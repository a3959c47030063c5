/*
 * Holds the game's fixed goods in static fields: relics, the avatar level, six avatar active
 * skills, shop skill items and diamond packs. Each good keeps its own balance, so these shared
 * instances also hold the player's levels and counts. Program's Arg finds goods by id in these
 * public fields.
 */
using System;
using System.Collections.Generic;
using Soomla.Store;

namespace Alritix.AOM
{
    public static class AOMAssets
    {
        /// <summary>
        /// The arguments are id, stars, max level, effect per level and all-damage bonus per level.
        /// For example, MF3 at level 2 gives an effect of 0.5 × 2 = 1.0.
        /// </summary>
        public static List<ArtifactVG> Artifacts = new List<ArtifactVG>
        {
            new ArtifactVG("MF1", 1, 10, 0.1, 0.1),
            new ArtifactVG("MF2", 1, 10, 0.25, 0.1),
            new ArtifactVG("MF3", 2, 5, 0.5, 0.25),
            new ArtifactVG("MF4", 3, 3, 1, 0.5)
        };

        public static AOMCachedBalanceVG AvatarLevelVG = new AOMCachedBalanceVG("avatar_level");

        /// <summary>
        /// The arguments are id, effect per level, duration and cooldown in seconds. Heavenly
        /// strike lasts 0 seconds and returns after 600.
        /// </summary>
        public static AvatarActiveSkillVG HeavenlyStrikeASVG = new AvatarActiveSkillVG("heavenly_strike", 140, 0, 600);
        public static AvatarActiveSkillVG ShadowCloneASVG = new AvatarActiveSkillVG("shadow_clone", 7, 30, 600);
        public static AvatarActiveSkillVG CriticalStrikeASVG = new AvatarActiveSkillVG("critical_strike", 0.17, 30, 1800);
        public static AvatarActiveSkillVG WarCryASVG = new AvatarActiveSkillVG("war_cry", 1.5, 30, 1800);
        public static AvatarActiveSkillVG BerserkerRageASVG = new AvatarActiveSkillVG("berserker_rage", 0.7, 30, 3600);
        public static AvatarActiveSkillVG HandOfMidasASVG = new AvatarActiveSkillVG("hand_of_midas", 0.15, 30, 3600);

        public static List<GameItemVG> GameItemVGs = new List<GameItemVG>
        {
            new GameItemVG("refresh_skills", 50),
            new GameItemVG("power_of_swiping", 100)
        };

        public static VirtualCurrencyPack[] DiamondPack =
        {
            new VirtualCurrencyPack("diamonds_1200", 1200, new MarketItem(4.99)),
            new VirtualCurrencyPack("diamonds_3100", 3100, new MarketItem(9.99)),
            new VirtualCurrencyPack("diamonds_6500", 6500, new MarketItem(19.99)),
            new VirtualCurrencyPack("diamonds_14000", 14000, new MarketItem(39.99))
        };

        public static string CurrencyPackMarketPriceAndCurrency(string packId)
        {
            // The id must name one of the packs above. "diamonds_3100" gives the price text of its
            // 9.99 market item.
            return Array.Find(DiamondPack, pack => pack.ItemId == packId).MarketItem.MarketPriceAndCurrency;
        }
    }
}
