using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Threading;

namespace MDBaaSCommonLibForWindows.ProcessManager
{
    /// <summary>
    /// コマンド実行ユーティリティクラス
    /// </summary>
    public static class CommandMonitorUtil
    { 
        /// <summary>
        /// コマンドを実行し、その出力を受け取るビジネスロジック。実行したコマンドの処理完了を待つ処理も行っている
        /// </summary>
        /// <param name="commandfilepath">実行するコマンド・ファイル</param>
        ///　<param name="argments">コマンド実行時のパラメータ</param>
        /// <param name="stdin">STDIN入力内容</param>
        /// <returns>標準出力結果</returns>
        public static async System.Threading.Tasks.Task<List<string>> CommandProcessStartAndGetResultByWaiting(string filename,string arguments,string stdin)
        {
            // The single string becomes a one-item list, so a null stdin is queued as one null
            // entry, which WriteLine sends as an empty line.
            return await CommandProcessStartAndGetResultByWaiting(filename, arguments, new List<string> { stdin });
        }

        /// <summary>
        /// コマンドを実行し、その出力を受け取るビジネスロジック。実行したコマンドの処理完了を待つ処理も行っている
        /// </summary>
        /// <param name="commandfilepath">実行するコマンド・ファイル</param>
        ///　<param name="argments">コマンド実行時のパラメータ</param>
        /// <param name="stdin">STDIN入力内容</param>
        /// <returns>標準出力結果</returns>
        public static async System.Threading.Tasks.Task<List<string>> CommandProcessStartAndGetResultByWaiting(string filename, string arguments, List<string> stdin)
        {
            //コマンドが処理終了し、標準出力の結果を返却するまで待機する
            CommandMonitorWorker worker = new CommandMonitorWorker(filename, arguments);
            // WriteIntoStdin only queues lines, and the writer thread started here sends them on
            // its next pass, then closes the command's input. Lines still queued once the command
            // has closed its input are dropped.
            worker.Execute();
            worker.WriteIntoStdin(stdin);
            worker.CloseStdinAfterWriting();

            // Polling runs on a thread-pool thread so the awaiting thread, such as the UI
            // dispatcher, is not blocked while the command runs.
            await System.Threading.Tasks.Task.Run(() => { return worker.WaitUntilProcessHasExited(); });

            // The reader thread has finished, so this returns the whole output, and the buffer is
            // emptied by this call.
            return worker.ReadFromStdout();
        }
    }

    /// <summary>
    /// 指定したコマンドを実行し、コマンドの状況を監視し、処理が終わったら呼び出し元に通知する機能を提供する
    /// </summary>
    public class CommandMonitorWorker
    {
        /// <summary>
        /// 実行するコマンドのパス
        /// </summary>
        public readonly string CommandFilepath;

        /// <summary>
        /// 実行するコマンドのプロセス
        /// </summary>
        Process p;

        /// <summary>
        /// ワーカースレッド
        /// </summary>
        System.Threading.Thread rThread;

        /// <summary>
        /// ワーカースレッド
        /// </summary>
        System.Threading.Thread wThread;

        /// <summary>
        /// コマンドの実行引数
        /// </summary>
        public readonly string Arguments;

        /// <summary>
        /// コマンドを新規ウィンドウなしで実行するかどうか
        /// </summary>
        public bool CreateNoWindow { get; set; } = true;

        /// <summary>
        /// 標準入力のバッファ
        /// </summary>
        private List<string> StdinBufferList = new List<string>();

        /// <summary>
        /// 標準出力のバッファ
        /// </summary>
        private List<string> StdoutBufferList = new List<string>();

        /// <summary>
        /// Set by CloseStdinAfterWriting: the writer closes standard input once the buffer is
        /// empty.
        /// </summary>
        private bool CloseStdinWhenWritten = false;

        string writecmd = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commandfilepath">実行するコマンドのファイルパス</param>
        /// <param name="arguments">実行するコマンドの引数</param>
        public CommandMonitorWorker(string commandfilepath, string arguments)
        {
            this.CommandFilepath = commandfilepath;
            this.Arguments = arguments;
        }

        /// <summary>
        /// コマンドを実行
        /// </summary>
        public void Execute()
        {
            p = new Process();
            p.StartInfo.FileName = this.CommandFilepath;
            p.StartInfo.Arguments = this.Arguments;
            // The CreateNoWindow property must be set before Execute, because it is read only
            // here.
            p.StartInfo.CreateNoWindow = this.CreateNoWindow;
            // UseShellExecute must be false for standard input and output to be redirected.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            // Start throws if the file cannot be launched, and in that case no worker threads are
            // created.
            p.Start();

            //入出力用のスレッドを作成する
            rThread = new System.Threading.Thread(new System.Threading.ThreadStart(cmdRead));
            wThread = new System.Threading.Thread(new System.Threading.ThreadStart(cmdWrite));
            rThread.Name = "ReadThread";
            wThread.Name = "WriteThread";
            // The writer loops until the process exits or it has closed the input, and the reader
            // until its output ends. They are foreground threads, so they keep the application
            // alive until they finish.
            wThread.Start();
            rThread.Start();
        }

        /// <summary>
        /// コマンドに入力する内容を格納
        /// </summary>
        /// <param name="line">実行するコマンドに入力したい文字列</param>
        public void WriteIntoStdin(string line)
        {
            //アクセス編集禁止
            lock (this)
            {
                // The line is only queued here, and the writer thread sends queued lines in the
                // order they were added.
                this.StdinBufferList.Add(line);
            }
        }

        /// <summary>
        /// コマンドに入力する内容を格納
        /// </summary>
        /// <param name="line">実行するコマンドに入力したい文字列一覧</param>
        public void WriteIntoStdin(List<string> lines)
        {
            //アクセス編集禁止
            lock (this)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    String line = lines[i];
                    this.StdinBufferList.Add(line);
                }
            }
        }

        /// <summary>
        /// Closes standard input once every queued line is written, so a command that reads its
        /// input to the end can finish. No line can be written after that.
        /// </summary>
        public void CloseStdinAfterWriting()
        {
            lock (this)
            {
                this.CloseStdinWhenWritten = true;
            }
        }

        /// <summary>
        /// 実行しているコマンドからの出力を取得する
        /// </summary>
        /// <returns>コマンドからの出力をバッファに貯めていたものを一つのListにして返却。出力が無い場合は、要素数０のListが返却される</returns>
        public List<string> ReadFromStdout()
        {
            // Swapping in a new list under the lock means each output line is handed out exactly
            // once, and the reader thread never adds to a list the caller already holds.
            lock (this)
            {
                // StdoutBufferList の参照を戻す
                List<string> rv = this.StdoutBufferList;

                // 新しい StdoutBufferList のインスタンスを作成して、Read する側と Write する側で違うインスタンスを使うようにして、
                // 次に Read する時はすでに Write されているかもしれないので、Lock しなくても Read するコードにできるようにする
                this.StdoutBufferList = new List<string>();


                return rv;
            }
        }

        /// <summary>
        /// コマンドの出力を受け取る
        /// </summary>
        void cmdRead()
        {
            // ReadLine blocks until a full line arrives or the stream ends. Reading stops at the
            // null that marks the end of the stream, so no line left in the pipe is lost.
            string line;
            do
            {
                line = p.StandardOutput.ReadLine();
                if (line != null)
                {
                    // This lock is shared with the swap in ReadFromStdout, so Add never lands in a
                    // list that is being handed out.
                    lock (this)
                    {
                        this.StdoutBufferList.Add(line);
                    }
                }
            }
            while (line != null);
        }

        /// <summary>
        /// コマンドに入力する内容を入力する
        /// </summary>
        void cmdWrite()
        {
            do
            {
                List<string> lines = null;

                // The whole buffer is taken under the lock and written outside it, so
                // WriteIntoStdin callers are not blocked while the pipe is being written.
                lock (this)
                {
                    //入力バッファに何か格納されているなら取り出す
                    if (this.StdinBufferList.Count > 0)
                    {
                        // this.StdinBufferList　の参照を受け取る
                        lines = this.StdinBufferList;

                        // 新しい this.StdinBufferList のインスタンスを作成して、Read する側と Write する側で違うインスタンスを使うようにして、
                        // 次に Read する時はすでに Write されているかもしれないので、Lock しなくても Read するコードにできるようにする
                        this.StdinBufferList = new List<string>();
                    }
                    // Every queued line has been written, so the input is closed when asked.
                    else if (this.CloseStdinWhenWritten)
                    {
                        p.StandardInput.Close();
                        return;
                    }
                }

                //入力バッファから取り出した値をコマンドに入力する
                if (lines != null)
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        String line = lines[i];
                        // Each entry is sent as one newline-terminated line, in the order it was
                        // queued. Once the command has closed its input, the writer stops quietly.
                        try
                        {
                            p.StandardInput.WriteLine(line);
                        }
                        catch (System.IO.IOException)
                        {
                            return;
                        }
                    }
                }
            }
            while (!p.HasExited);
        }

        /// <summary>
        /// コマンドの処理が終了しているかどうか
        /// </summary>
        public bool HasExited
        {
            get
            {
                // Returns false before Execute, because p is null until Execute runs.
                return p != null && p.HasExited;
            }
        }

        /// <summary>
        /// Execute メソッドで実行したコマンドが処理終了するまで待機する
        /// </summary>
        public bool WaitUntilProcessHasExited()
        {
            // Returns only after HasExited becomes true and the reader thread has read the whole
            // output, and the result is always true.
            do
            {

            }
            while (!this.HasExited);

            rThread.Join();
            return true;
        }
    }
}
