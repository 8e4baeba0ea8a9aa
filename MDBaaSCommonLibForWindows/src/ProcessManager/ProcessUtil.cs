/*
 * Starts an executable directly with the given arguments, without the shell, and hands the
 * resulting Process back to the caller.
 */
using System.Diagnostics;
using System.Windows.Threading;

namespace MDBaaSCommonLibForWindows.ProcessManager
{
    /// <summary>
    /// プロセスユーティリティクラス
    /// </summary>
    public static class ProcessUtil
    { 
        /// <summary>
        /// プロセスを起動する
        /// </summary>
        /// <param name="commandfilepath">起動したい exe ファイルのパス</param>
        ///　<param name="argments">起動時のパラメータ</param>
        /// <returns>プロセス</returns>
        public static System.Diagnostics.Process ProcessStart(string filename, string arguments)
        {
            // Because UseShellExecute is false, FileName must name a program rather than a
            // document opened by file association.
            return Process.Start(new ProcessStartInfo()
            {
                FileName = filename,
                Arguments = arguments,
                UseShellExecute = false
            });
        }
    }
}
