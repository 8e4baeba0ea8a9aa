/*
 * Builds strings of a given length from characters picked at random out of a set, using one shared
 * Random created once.
 */
using System;
using System.Linq;
using System.Text;

namespace MDBaaSCommonLib.Text
{
    public static class RandomStringUtil
    {
        public static readonly Random SingleRandomObj = new Random();

        public static string MakeRandomString(int length)
        {
            // The default set has digits and letters but neither 'o' nor 'O'.
            return MakeRandomString(length, "0123456789abcdefghijklmnpqrstuvwxyzABCDEFGHIJKLMNPQRSTUVWXYZ");
        }

        public static string MakeRandomString(int length, string base_chars)
        {
            StringBuilder sb = new StringBuilder();

            // An empty set, or a length of zero or less, gives an empty string.
            if (base_chars.Length > 0)
            {
                for (int i = 1; i <= length; i++)
                {
                    // Next never returns a negative number, so the remainder is always a valid
                    // index into base_chars.
                    int rnd = SingleRandomObj.Next() % base_chars.Length;
                    sb.Append(base_chars[rnd]);
                }
            }

            return sb.ToString();
        }
    }
}
