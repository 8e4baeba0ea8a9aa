using System.IO;
using MDBaaSCommonLib.CustomImplementation;

namespace MDBaaSCommonLibForWindows.Lock
{
    /// <summary>
    /// ファイルで実装したロック機構提供ビジネスロジック
    /// </summary>
    public class LockByFile : IDisposableImpl
    {
        /// <summary>　ロックするファイル名　</summary>
        private readonly string FilePath;
        /// <summary>　ロックファイル識別のためのFileStream　</summary>
        private FileStream fs;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filepath">ロックファイルパス</param>
        public LockByFile(string filepath)
        {
            //ロックファイル名
            this.FilePath = filepath;
        }

        /// <summary>
        /// ロック
        /// </summary>
        /// <returns>true:ロック成功、false:ロック失敗</returns> 
        public bool DoLock()
        {
            try
            {
                // FileShare.None makes any other open of the file fail, including from another
                // process, and that failure is what "locked" means. OpenOrCreate creates a missing
                // file.
                this.fs = new FileStream(this.FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                return true;    // ロック成功
            }
            catch
            {
                // Any exception, including a bad path or denied access, is reported as a failed
                // lock.
                return false;   //ロック失敗
            }
        }

        /// <summary>
        /// Disposable パターン実行
        /// </summary>
        public override void ExecuteDispose()
        {
            this.ReleaseLock();
        }

        /// <summary>
        /// ロックを解除する
        /// </summary>
        public void ReleaseLock()
        {
            // ロックファイルが開放されていない場合のみ
            if (this.fs != null)
            {
                // ファイルストリームを開放
                this.fs.Close();
                this.fs.Dispose();
                // Setting fs to null makes repeated ReleaseLock or Dispose calls do nothing.
                this.fs = null;

                // ロックファイルを削除
                if (File.Exists(this.FilePath))
                {
                    // The file is deleted only after our handle is closed, since it cannot be
                    // deleted while open with FileShare.None. Another process that has taken the
                    // lock meanwhile keeps the file.
                    try
                    {
                        File.Delete(this.FilePath);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
    }
}
