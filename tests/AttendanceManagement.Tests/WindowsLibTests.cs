/*
 * Tests of the MDBaaSCommonLibForWindows helpers: sorting a hashtable by value, recursive file
 * search with several patterns, running a command and collecting its output, a file lock, a named
 * mutex with a timeout, and SQLServerDBAccessBase's conversion of setting parameters. Temporary
 * folders, files and mutex names are unique per run, so runs do not collide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MDBaaSCommonLibForWindows.Collection;
using MDBaaSCommonLibForWindows.FileUtils;
using MDBaaSCommonLibForWindows.Lock;
using MDBaaSCommonLibForWindows.ProcessManager;
using MDBaaSCommonLibForWindows.SQLServer;
using Xunit;

namespace AttendanceManagement.Tests
{
    public class WindowsLibTests
    {
        [Fact]
        public void SortByValueKeepsEachKeyWithItsValue()
        {
            // The keys are inserted as c, a, b, so a sort that moved values without their keys
            // would fail.
            var table = new Hashtable { ["c"] = 30, ["a"] = 10, ["b"] = 20 };

            SortByIntValueResult sorted = SortUtilForHashtable.SortByValue(table);

            Assert.Equal(new object[] { 10, 20, 30 }, sorted.Values);
            Assert.Equal(new object[] { "a", "b", "c" }, sorted.Keys);
        }

        [Fact]
        public void GetFilesMostDeepFindsEachPatternInSubfolders()
        {
            // A new unique folder, deleted recursively in the finally block.
            string root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                Directory.CreateDirectory(Path.Combine(root, "sub", "deeper"));
                // d.md matches neither pattern, so it checks that files are excluded.
                foreach (string file in new[] { "a.txt", "sub/b.csv", "sub/deeper/c.txt", "sub/d.md" })
                {
                    File.WriteAllText(Path.Combine(root, file), "x");
                }

                var found = new List<string>();
                // The patterns are separated by " | ", and full paths are appended to the list
                // passed in.
                FileSearchUtil.GetFilesMostDeep(root, "*.txt | *.csv", found);

                // The result is sorted because search order is not fixed. Relative paths are
                // normalised to '/' so they compare the same on every platform.
                found.Sort();
                Assert.Equal(new[] { "a.txt", "sub/b.csv", "sub/deeper/c.txt" },
                    found.ConvertAll(path => Path.GetRelativePath(root, path).Replace('\\', '/')));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public async Task CommandProcessStartAndGetResultByWaitingReturnsTheWholeOutput()
        {
            // seq prints 1 to 200. The input string is never read by seq, so this checks that all
            // output still arrives.
            List<string> lines = await CommandMonitorUtil.CommandProcessStartAndGetResultByWaiting("seq", "1 200", "unread");

            Assert.Equal(Enumerable.Range(1, 200).Select(i => i.ToString()), lines);

            // A command that reads its input to the end finishes once the lines are written.
            Task<List<string>> sorting = CommandMonitorUtil.CommandProcessStartAndGetResultByWaiting("sort", "", new List<string> { "pear", "apple", "fig" });
            // If sort never finished, the 10-second delay would win, and Assert.Same would fail
            // instead of the test hanging.
            Assert.Same(sorting, await Task.WhenAny(sorting, Task.Delay(10000)));
            Assert.Equal(new[] { "apple", "fig", "pear" }, await sorting);
        }

        [Fact]
        public void LockByFileRefusesASecondLockUntilReleased()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lock");
            using (var first = new LockByFile(path))
            using (var second = new LockByFile(path))
            {
                Assert.True(first.DoLock());
                // A second instance on the same path is refused while the first holds the lock.
                Assert.False(second.DoLock());

                first.ReleaseLock();
                Assert.True(second.DoLock());
            }
            // Once both locks are disposed, the lock file is gone.
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void MutexLockOfATakenNameTimesOut()
        {
            string name = "AttendanceManagementTests-" + Guid.NewGuid().ToString("N");
            using (new MutexLock(name, 1))
            {
                // While the outer lock holds the name, a second MutexLock on it throws
                // MutexLockTimeoutException.
                Assert.Throws<MutexLockTimeoutException>(() => new MutexLock(name, 1));
            }
            // After release, the same name can be taken again.
            new MutexLock(name, 1).Dispose();
        }

        /// <summary>
        /// Exposes the protected GetValueForSettingParameter for int. The base is given null, and
        /// only the conversion is exercised.
        /// </summary>
        private class SettingParameterAccess : SQLServerDBAccessBase
        {
            public SettingParameterAccess() : base(null)
            {
            }

            public object Value(object value, bool nullable, bool default_if_null)
            {
                return GetValueForSettingParameter(value, nullable, default_if_null, typeof(int));
            }
        }

        [Fact]
        public void GetValueForSettingParameterFollowsItsFlags()
        {
            var access = new SettingParameterAccess();

            // null with nullable gives DBNull. null, not nullable, with default_if_null gives
            // int's default 0. With neither flag it gives null. A non-null 7 passes through
            // unchanged.
            Assert.Equal(DBNull.Value, access.Value(null, true, true));
            Assert.Equal(0, access.Value(null, false, true));
            Assert.Null(access.Value(null, false, false));
            Assert.Equal(7, access.Value(7, true, true));
        }
    }
}
