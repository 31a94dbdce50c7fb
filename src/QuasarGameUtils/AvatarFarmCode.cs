/*
 * Turns a player's xp, coin and cash totals into a short text code tied to the signed-in player's
 * gamertag, and reads such a code back. GenerateCode offsets each value by one byte of a gamertag
 * hash, writes it as a length-prefixed base-36 field, appends a checksum field, then pads and
 * groups the text in blocks of six. CheckCode strips separators, reads the four fields in the same
 * order, removes the offsets and accepts the code only if the recomputed checksum matches.
 */
using System;
using System.Linq;
using System.Text;
using Quasar.GameUtils.Game;
using Microsoft.Xna.Framework;

namespace AvatarFarmImport
{
    public static class AvatarFarmImport
    {
        public static string GenerateCode(PlayerIndex who, uint xp, uint coins,
            uint cash)
        {
            ISignedInGamer gamer = PlatformInterface.Instance.GetGamer(who);
            if (gamer == null)
            {
                return "";
            }
            string gamertag = gamer.Gamertag;

            uint hash = GetHash(gamertag);

            StringBuilder sb = new StringBuilder(100);
            // Each value gets a different hash byte added, so equal totals give different codes
            // for different gamertags; uint addition wraps, and the subtraction in CheckCode
            // undoes it modulo 2^32.
            GetChars(xp + (hash & 0xFF0000), sb);
            GetChars(coins + (hash & 0x00FF00), sb);
            GetChars(cash + (hash & 0x0000FF), sb);

            // This formula must stay identical to the one in CheckCode, or no code will verify.
            hash = (hash << 2) + (xp >> 2) * 67 + (coins << 2) * 24 + (cash << 3) * 12;
            GetChars(hash, sb);

            int length = sb.Length;
            // Padding is never read back, because CheckCode stops after the fourth field.
            if(length % 6 > 0)
            {
                int cpt = 6 - (length % 6);
                for (int i = 0; i < cpt; i++)
                {
                    sb.Append((char)(67 + i * 3));
                }
            }

            int nbInsert = sb.Length / 6 - 1;
            for(int i=0; i<nbInsert; i++)
            {
                // Each earlier space shifts later positions by one, so for 18 characters spaces go
                // at 6 and 13.
                sb.Insert(6 * (i+1) + i, " ");
            }
            return sb.ToString();
        }

        public static bool CheckCode(PlayerIndex who, string text,
            out uint xp, out uint coins, out uint cash)
        {
            // Lets players type the code with or without the group separators.
            text = text.Replace(" ", "");
            text = text.Replace("-", "");

            ISignedInGamer gamer = PlatformInterface.Instance.GetGamer(who);
            if (gamer == null)
            {
                xp = coins = cash = 0;
                return false;
            }

            string gamertag = gamer.Gamertag;
            uint hash = GetHash(gamertag);

            int index = 0;

            // The out values are filled even when the checksum later fails.
            xp = ReadChars(text, ref index) - (hash & 0xFF0000);
            coins = ReadChars(text, ref index) - (hash & 0x00FF00);
            cash = ReadChars(text, ref index) - (hash & 0x0000FF);

            uint hash2 = ReadChars(text, ref index);
            hash = (hash << 2) + (xp >> 2) * 67 + (coins << 2) * 24 + (cash << 3) * 12;
            return hash2 == hash;
        }

        // 32-bit FNV-1a: the same on every runtime, unlike string.GetHashCode
        static uint GetHash(string gamertag)
        {
            return gamertag.Aggregate(2166136261, (h, c) => (h ^ c) * 16777619);
        }

        static void GetChars(uint value, StringBuilder sb)
        {
            uint nb = 0;
            uint lvalue = value;
            while (lvalue > 0)
            {
                nb++;
                lvalue /= 36;
            }
            // The leading character holds the digit count and digits follow least significant
            // first: 40 gives 'C' (two digits), then 'E' (4), then 'B' (1). Zero writes only 'A'.
            sb.Append(GetChar(nb));
            lvalue = value;
            while (lvalue > 0)
            {
                var ch = lvalue % 36;
                sb.Append(GetChar(ch));
                lvalue /= 36;
            }
        }

        static uint ReadChars(string text, ref int index)
        {
            if (text.Length <= index)
            {
                return 0;
            }

            var ch = text[index];
            var nb = GetCharVal(ch);
            index++;

            uint result = 0;
            // Digit i is multiplied by 36 i times, so "CEB" reads back as 4 + 1*36 = 40.
            for (int i = 0; i < nb; i++)
            {
                if (text.Length <= index)
                {
                    return 0;
                }

                var v = GetCharVal(text[index++]);
                for (int j = 0; j < i; j++)
                {
                    v *= 36;
                }
                result += v;
            }
            return result;
        }

        static uint GetCharVal(char c)
        {
            char upper = char.ToUpperInvariant(c);
            if (upper >= 'A' && upper <= 'Z')
            {
                return (uint)(upper - 'A');
            }
            if (upper >= '0' && upper <= '9')
            {
                return (uint)(upper - '0' + 26);
            }
            // Any other character reads as 0, the same as 'A'.
            return 0;
        }

        static char GetChar(uint value)
        {
            if (value < 26)
            {
                return (char)('A' + value);
            }
            if (value < 36)
            {
                return (char)('0' + (value - 26));
            }
            return ' ';
        }
    }
}
