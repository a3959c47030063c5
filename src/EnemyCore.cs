/*
 * Holds the enemy type and the current stage, which starts at 1 and is shared game-wide.
 */
namespace Alritix.AOM
{
    public enum EnemyType
    {
        Normal
    }

    public class EnemyCore
    {
        public static EnemyCore Instance = new EnemyCore();
        public int Stage = 1;
    }
}
