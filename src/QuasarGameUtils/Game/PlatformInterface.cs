using Microsoft.Xna.Framework;

namespace Quasar.GameUtils.Game
{
    /// <summary>
    /// Instance must be assigned before anything asks it for a gamer.
    /// </summary>
    public abstract class PlatformInterface
    {
        // Set by the game at start-up to the platform it runs on.
        public static PlatformInterface Instance { get; set; }

        // null when nobody is signed in on that controller.
        public abstract ISignedInGamer GetGamer(PlayerIndex who);
    }
}
