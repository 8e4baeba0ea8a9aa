/*
 * Static helpers for text: parsing integers leniently, turning wait strings such as "500msec",
 * "2sec" or "1min" into milliseconds, padding to a width, adding a trailing backslash to a path
 * and formatting bytes as hex. Parsing uses the invariant culture, accepts a decimal point and
 * floors the value.
 */
using System.Globalization;

namespace MDBaaSCommonLib.Text
{
    public sealed class StringUtil
    {
        private StringUtil()
        {
        }

        /// <summary>
        /// Also a real value, so a parsed -1 cannot be told apart from a failure.
        /// </summary>
        private const int STRTOINT_FAILURE = -1;

        /// <summary>
        /// "12.7" gives 12 and "-1.5" gives -2, because Floor rounds down; exponents and thousands
        /// separators are rejected, so "1e3" gives DefaultNum.
        /// </summary>
        public static int StrToIntDef(string str, int DefaultNum)
        {
            if (str == null)
            {
                return DefaultNum;
            }

            double d = 0;
            if (double.TryParse(str, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out d))
            {
                return (int)System.Math.Floor(d);
            }
            else
            {
                return DefaultNum;
            }
        }

        /// <summary>
        /// "3.0" is an integer and "3.5" is not, since only a whole number has equal floor and
        /// ceiling.
        /// </summary>
        public static bool IsInteger(string NumString)
        {
            if (NumString == null)
            {
                return false;
            }

            double d = 0;
            if (double.TryParse(NumString, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out d))
            {
                if ((int)System.Math.Floor(d) == (int)System.Math.Ceiling(d))
                {
                    return true;
                }
            }
            return false;
        }

        public static string ToCharStr(string str, string widthFormat)
        {
            // widthFormat "5" right-aligns "ab" to "   ab" and "-5" left-aligns it to "ab   "; a
            // longer string is not cut.
            return string.Format("{0," + widthFormat + "}", str);
        }

        public static int GetWaitMsec(string wait, string NoWaitString)
        {
            // NoWaitString becomes "0" first, then spaces go and case is raised, so "2 sec" turns
            // into "2SEC".
            string wait_org = wait.Replace(NoWaitString, "0").Replace(" ", "").ToUpper();

            int RetMsec;

            // MSEC must be tested before SEC, because "500MSEC" also ends in SEC.
            if (wait_org.EndsWith("MSEC"))
            {
                RetMsec = StrToIntDef(wait_org.Substring(0, wait_org.Length - "MSEC".Length), STRTOINT_FAILURE);
                // "-1SEC" fails here and below as well, because -1 equals the failure value, so
                // the result is -1.
                if (RetMsec != STRTOINT_FAILURE)
                {
                    return RetMsec;
                }
            }

            if (wait_org.EndsWith("SEC"))
            {
                RetMsec = StrToIntDef(wait_org.Substring(0, wait_org.Length - "SEC".Length), STRTOINT_FAILURE);
                if (RetMsec != STRTOINT_FAILURE)
                {
                    // "1.5SEC" floors to 1 before scaling and gives 1000, not 1500.
                    return RetMsec * 1000;
                }

            }
            if (wait_org.EndsWith("MIN"))
            {
                RetMsec = StrToIntDef(wait_org.Substring(0, wait_org.Length - "MIN".Length), STRTOINT_FAILURE);
                if (RetMsec != STRTOINT_FAILURE)
                {
                    return RetMsec * 1000 * 60;
                }
            }

            // A bare number is taken as milliseconds; text with any other suffix gives -1.
            return StrToIntDef(wait_org, STRTOINT_FAILURE);
        }

        public static string PathWithLastSlash(string orgPath)
        {
            // Only a backslash counts, so "a/" becomes "a/\".
            if (orgPath.EndsWith("\\"))
            {
                return orgPath;
            }
            else
            {
                return orgPath + "\\";
            }
        }

        /// <summary>
        /// byte配列を、"XX-XX-XX-XX"形式の16進数文字列に変換します
        /// </summary>
        public static string GetHEXStringFromByteArray(byte[] bytearray)
        {
            // Pairs are uppercase, so {0x0A, 0xFF} gives "0A-FF".
            return System.BitConverter.ToString(bytearray);
        }
    }


}
