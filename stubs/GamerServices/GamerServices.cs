// Stand-in for the console's sign-in service (gamer profiles signed in on
// controllers), a host that is not rebuilt here: one gamer per PlayerIndex.
using Microsoft.Xna.Framework;
using Quasar.GameUtils.Game;

namespace GamerServices
{
    public class GamerServicesPlatform : PlatformInterface
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public void SignIn(PlayerIndex who, string gamertag)
        {
            gamers[(int)who] = new SignedInGamer(gamertag);
        }

        public override ISignedInGamer GetGamer(PlayerIndex who)
        {
            return gamers[(int)who];
        }
    }

    public class SignedInGamer : ISignedInGamer
    {
        public SignedInGamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public string Gamertag { get; }
    }
}
