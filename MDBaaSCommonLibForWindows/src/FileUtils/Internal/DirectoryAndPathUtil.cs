using System;
using System.IO;

namespace MDBaaSCommonLibForWindows.FileUtils.Internal
{
    public static class DirectoryAndPathUtil
    {
        /// <summary>
        /// The subfolders of path, or none where the folder cannot be read.
        /// </summary>
        public static string[] SafeGetDirectories(string path)
        {
            try
            {
                return Directory.GetDirectories(path);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                return new string[0];
            }
        }
    }
}
