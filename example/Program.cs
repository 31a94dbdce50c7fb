/*
 * Command-line tool that signs the given gamertag in on controller one and sets that platform as
 * the shared PlatformInterface.Instance before calling Import. It then either prints a code for
 * the given xp, coins and cash, or checks a code and prints the three values it carries. Exit
 * status is 2 for bad usage, 1 for an invalid code and 0 otherwise.
 */
using System;
using GamerServices;
using Microsoft.Xna.Framework;
using Quasar.GameUtils.Game;
using Import = AvatarFarmImport.AvatarFarmImport;

namespace Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Generate takes exactly five arguments; check needs at least three, meaning the mode,
            // the gamertag and one code group.
            bool generate = args.Length == 5 && args[0] == "generate";
            if (!generate && (args.Length < 3 || args[0] != "check"))
            {
                Console.Error.WriteLine("usage: generate GAMERTAG XP COINS CASH | check GAMERTAG CODE...");
                return 2;
            }

            GamerServicesPlatform platform = new GamerServicesPlatform();
            platform.SignIn(PlayerIndex.One, args[1]);
            PlatformInterface.Instance = platform;

            if (generate)
            {
                // uint.Parse throws on a negative or non-numeric amount.
                Console.WriteLine(Import.GenerateCode(PlayerIndex.One,
                    uint.Parse(args[2]), uint.Parse(args[3]), uint.Parse(args[4])));
                return 0;
            }

            uint xp, coins, cash;
            // Code groups typed with spaces arrive as separate arguments and are joined back with
            // single spaces.
            string code = string.Join(" ", args, 2, args.Length - 2);
            if (!Import.CheckCode(PlayerIndex.One, code, out xp, out coins, out cash))
            {
                Console.WriteLine("invalid code");
                return 1;
            }
            Console.WriteLine("xp {0}, coins {1}, cash {2}", xp, coins, cash);
            return 0;
        }
    }
}
