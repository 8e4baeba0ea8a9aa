using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MDBaaSCommonLibForWindows.FileUtils.Internal
{
    /// <summary>
    /// Regular expressions for the folders a search skips.
    /// </summary>
    public static class IgnorePathPatternUtil
    {
        /// <summary>
        /// Version-control and system folders, matched on the last folder name of a path.
        /// </summary>
        public static List<string> CreateDefaultIgnoreDirRegexPatternList()
        {
            return new List<string>
            {
                @"(^|[\\/])\.git$",
                @"(^|[\\/])\.svn$",
                @"(^|[\\/])\$RECYCLE\.BIN$",
                @"(^|[\\/])System Volume Information$",
            };
        }

        /// <summary>
        /// A folder is ignored when one pattern matches its path, case aside.
        /// </summary>
        public static bool IsNeedToIgnoreDir(string path, List<string> patterns)
        {
            string dir = path.TrimEnd('\\', '/');
            foreach (string pattern in patterns)
            {
                if (Regex.IsMatch(dir, pattern, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
