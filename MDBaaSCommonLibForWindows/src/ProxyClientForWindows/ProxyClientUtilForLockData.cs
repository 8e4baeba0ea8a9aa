using MDBaaSCommonLib.ProxyClient;
using System.Windows;

namespace MDBaaSCommonLibForWindows.ProxyClientForWindows
{
    /// <summary>
    /// プロキシークライアントを使ったデーターのロック/解除ビジネスロジック
    /// </summary>
    public class ProxyClientUtilForLockData : ProxyClientUtilForLockDataBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="proxy_token">プロキシートークン</param>
        /// <param name="user">ユーザー</param>
        /// <param name="host">ホスト</param>
        /// <param name="enforce_confirm_dialog_title">強制解除ダイアログのタイトル</param>
        /// <param name="enforce_confirm_dialog_message">強制解除ダイアログのメッセージ</param>
        public ProxyClientUtilForLockData(string proxy_token, string user, string host, string enforce_confirm_dialog_title,string enforce_confirm_dialog_message) : base(proxy_token, user, host, enforce_confirm_dialog_title, enforce_confirm_dialog_message)
        {
        }

        /// <summary>
        /// 強制解除確認ダイアログを表示し、その結果を戻す
        /// </summary>
        /// <returns>強制解除確認ダイアログを表示し、するなら true, しないなら false</returns>
        protected override bool ConfirmToEnforce()
        {
            // The message box is modal and blocks the calling thread. The method returns true only
            // when OK is chosen, and false for any other answer, including Cancel and closing the
            // box.
            return (MessageBox.Show(this.EnforceConfirmDialogMessage, this.EnforceConfirmDialogTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK);
        }
    }
}
