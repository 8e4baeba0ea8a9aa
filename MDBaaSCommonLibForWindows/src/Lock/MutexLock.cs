using MDBaaSCommonLib.CustomImplementation;
using System;
using System.Threading;

namespace MDBaaSCommonLibForWindows.Lock
{
    /// <summary>
    /// ミューテックスで実装したロック機構を提供するビジネスロジック
    /// </summary>
    public class MutexLock : IDisposableImpl
    {
        /// <summary>　ミューテックスハンドラ変数　</summary>
        private Mutex hMutex;

        /// <summary>　タイムアウト時間取得用待機ループの次ループ移行時のウェイト時間(単位：ミリ秒)　</summary>
        private const int wait_loop_wait_msec = 100;

        /// <summary>　Tickを秒単位に変換するための除数　</summary>
        private const long ticks_div = TimeSpan.TicksPerSecond;

        /// <summary>
        /// 同一アプリケーション間のロック同期取得処理
        /// </summary>
        /// <param name="MutexName">ロックに付けるミューテックス名</param>
        /// <param name="timeout_sec">ミューテックスロック取得のタイムアウト(秒)、0秒なら無限</param>
        public MutexLock(string MutexName, uint timeout_sec)
        {

            // ミューテックスロック取得のタイムアウトまでの時間(秒単位)
            long timeout_second = DateTime.Now.Ticks / ticks_div + timeout_sec;
            bool fCreatedNew;

            // With 10,000,000 ticks per second, the deadline is in whole seconds. With timeout_sec
            // 5, the throw comes between 5 and 6 seconds after the start, plus up to one sleep.
            while (true)
            {
                // ミューテックス名で任意でロック
                this.hMutex = new System.Threading.Mutex(true, MutexName, out fCreatedNew);

                // createdNew is true only for the call that created the mutex, which then owns it.
                // When the name already exists, ownership is not granted, even to the thread that
                // already holds it.
                if (fCreatedNew) // ロック出来た場合は抜ける
                    break;

                // Closing this handle does not affect the existing owner, because this instance
                // never held ownership.
                this.hMutex.Close(); // ミューテックスオブジェクト開放(ロック取得に失敗した場合のみ)

                // タイムアウトの判定
                if (timeout_sec != 0) // タイムアウト時間が指定されているか
                    if (DateTime.Now.Ticks / ticks_div > timeout_second)
                        throw new MutexLockTimeoutException("Failed to lock"); // タイムアウト

                // Retries every 100 ms, and when timeout_sec is 0 it never throws and retries
                // forever.
                Thread.Sleep(wait_loop_wait_msec); // 次ループ移行時のウェイト処理
            }
        }

        /// <summary>
        /// Disposable パターン実行
        /// </summary>
        public override void ExecuteDispose()
        {
            // Once no other handle is open, closing this one destroys the named mutex, so the next
            // constructor call sees createdNew true.
            this.hMutex.Close();
        }
    }

    /// <summary>
    /// MutexLock でのタイムアウトが発生した場合の例外を提供するクラス
    /// </summary>
    public class MutexLockTimeoutException : System.ApplicationException
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MutexLockTimeoutException()
        {
        }

        /// <summary>
        /// エラーメッセージを指定したコンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public MutexLockTimeoutException(string message) : base(message)
        {
        }

        /// <summary>
        /// エラーメッセージと、この例外の原因となる例外を指定したコンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="innerException">この例外の原因となる例外</param>
        public MutexLockTimeoutException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
