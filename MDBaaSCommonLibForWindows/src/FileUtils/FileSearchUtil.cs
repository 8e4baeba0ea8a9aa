using MDBaaSCommonLibForWindows.FileUtils.Internal;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace MDBaaSCommonLibForWindows.FileUtils
{
    public class FileSearchUtil : SearchUtilBase
    {

        /// <summary>
        /// Static variant that collects every match into the caller's list instead of raising
        /// events; it applies no ignore-directory filtering.
        /// </summary>
        public static void GetFilesMostDeep(string stRootPath, string stPattern, List<string> result)
        {
            if (Directory.Exists(stRootPath))
            {
                // A pattern like "*.md|*.txt" is split on '|' and each part trimmed, so a file
                // matching two parts is added twice.
                foreach (string stUnitPattern in stPattern.Split('|'))
                {
                    foreach (string f in Directory.GetFiles(stRootPath, stUnitPattern.Trim()))
                    {
                        result.Add(f);
                    }
                }

                // Files of this folder are added before descending, so results list parent files
                // ahead of subfolder files.
                foreach (string directory in DirectoryAndPathUtil.SafeGetDirectories(stRootPath))
                {
                    GetFilesMostDeep(directory, stPattern, result);
                }
            }
        }

        /// <summary>
        /// 想定する使い方では最上位ディレクトリ起点のサーチしか呼ばないので高速パターンの１種類しか用意していない。
        /// </summary>
        /// <param name="stRootPath"></param>
        /// <param name="stPattern"></param>
        public void GetFilesMostDeep(string stRootPath, string stPattern)
        {
            GetFilesMostDeepByRecursive(stRootPath, stPattern);
        }


        /// <summary>
        /// Runs the search on a pool thread; async void means callers cannot await it and
        /// exceptions are not returned to them, so OnFinishSearch is the only completion signal.
        /// </summary>
        public async void GetFilesMostDeepAsync(string stRootPath, string stPattern)
        {
            await Task.Run(
                    () => { return GetFilesMostDeepByRecursive(stRootPath, stPattern); }
                );
        }


        private bool GetFilesMostDeepByRecursive(string stRootPath,string stPattern)
        {
            bool f = GetFilesMostDeepByRecursiveSub(stRootPath, stPattern);
            // Finish is raised once, after the whole recursion, and only here rather than in the
            // recursive step.
            RaiseOnFinishSearchEvent();
            return f;
        }

        private bool GetFilesMostDeepByRecursiveSub(string stRootPath, string stPattern)
        {
            

            // Ignored folders are skipped with all their subfolders, since recursion never enters
            // them.
            if(IgnorePathPatternUtil.IsNeedToIgnoreDir(stRootPath,IgnoreDirRegexPatternList))
            {
                return false;
            }

            if (Directory.Exists(stRootPath))
            {

                
                foreach (string stUnitPattern in stPattern.Split('|'))
                {
                    foreach (string stFile in Directory.GetFiles(stRootPath, stUnitPattern.Trim()))
                    {
                        RaiseOnFoundEvent(stFile);
                    }
                }

                foreach (string directory in DirectoryAndPathUtil.SafeGetDirectories(stRootPath))
                {
                    // The child's return value is ignored; a missing or ignored subfolder does not
                    // change this folder's result.
                    GetFilesMostDeepByRecursiveSub(directory, stPattern);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
