// Stand-in for Xbox LIVE's Guide (Microsoft.Xna.Framework.GamerServices), which MonoGame does not have.
// There is no marketplace here to buy the game from, so it always answers that the game is unpaid:
// IsTrialMode is true. Only a test's own call may set SimulateTrialMode to false, to play the full game.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool SimulateTrialMode = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }
    }
}
