/*
 * Keeps the game-play counters in one shared dictionary. Every stat type starts at zero, so a
 * lookup by any StatType value always finds an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alritix.AOM
{
    public enum StatType
    {
        FriendsInvited,
        EnemiesKilled
    }

    public class GamePlayStatManager
    {
        public static GamePlayStatManager Instance = new GamePlayStatManager();
        public Dictionary<StatType, int> Stat = Enum.GetValues<StatType>().ToDictionary(type => type, type => 0);
    }
}
