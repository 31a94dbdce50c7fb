/*
 * xUnit tests for the import code. Each test gets a fresh instance whose constructor signs Alice
 * in on controller one, sets the shared PlatformInterface.Instance and generates one code for
 * 150000 xp, 320 coins and 45 cash. The tests check that this code decodes back to those values,
 * is rejected for another gamer or after a one-character change, is empty when no one is signed
 * in, and still passes with dashes and lower case.
 */
using GamerServices;
using Microsoft.Xna.Framework;
using Quasar.GameUtils.Game;
using Xunit;
using Import = AvatarFarmImport.AvatarFarmImport;

namespace Tests
{
    public class AvatarFarmImportTests
    {
        readonly GamerServicesPlatform platform = new GamerServicesPlatform();
        readonly string code;

        public AvatarFarmImportTests()
        {
            platform.SignIn(PlayerIndex.One, "Alice");
            PlatformInterface.Instance = platform;
            code = Import.GenerateCode(PlayerIndex.One, 150000, 320, 45);
        }

        [Fact]
        public void GeneratedCodeChecksBackToItsValues()
        {
            // A code is groups of six characters separated by single spaces.
            Assert.All(code.Split(' '), group => Assert.Equal(6, group.Length));
            // the code made for Alice on .NET 10: the same on every runtime
            Assert.Equal("F6IXZI DYS0CA FH6U2D 4NBCFI", code);
            Assert.True(Import.CheckCode(PlayerIndex.One, code, out uint xp, out uint coins, out uint cash));
            Assert.Equal(new uint[] { 150000, 320, 45 }, new[] { xp, coins, cash });
        }

        [Fact]
        public void CodeFailsForAnotherGamerOrWithATypo()
        {
            platform.SignIn(PlayerIndex.Two, "Bob");
            // Bob, signed in on controller two, gets false for Alice's code.
            Assert.False(Import.CheckCode(PlayerIndex.Two, code, out _, out _, out _));

            // index 2 is xp's second digit, which the checksum covers
            string typo = code.Substring(0, 2) + (code[2] == 'A' ? 'B' : 'A') + code.Substring(3);
            // The replacement letter always differs from the original, so the code really changes.
            Assert.False(Import.CheckCode(PlayerIndex.One, typo, out _, out _, out _));
        }

        [Fact]
        public void NobodySignedInGivesNoCodeAndZeros()
        {
            // Controller three never signs in, so generating gives an empty string, and a failed
            // check still sets all three outputs to zero.
            Assert.Equal("", Import.GenerateCode(PlayerIndex.Three, 1, 2, 3));
            Assert.False(Import.CheckCode(PlayerIndex.Three, code, out uint xp, out uint coins, out uint cash));
            Assert.Equal(new uint[] { 0, 0, 0 }, new[] { xp, coins, cash });
        }

        [Fact]
        public void DashesAndLowerCaseStillCheck()
        {
            // Dashes as separators and lower-case letters are still accepted.
            string text = code.Replace(' ', '-').ToLowerInvariant();
            Assert.True(Import.CheckCode(PlayerIndex.One, text, out _, out _, out _));
        }
    }
}
