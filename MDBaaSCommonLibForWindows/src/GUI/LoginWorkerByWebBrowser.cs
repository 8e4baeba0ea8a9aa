/*
 * Drives sign-in inside a WPF WebBrowser. The constructor hooks the browser's Navigated event,
 * StartNavigate opens the login page, and after each completed navigation the cookies for a
 * separate URL are read through CookieUtil. When a token cookie with a non-blank value appears,
 * LoginSuccessfulByWebBrowser is raised with that value. The check runs on every navigation of
 * that browser, so the event can fire more than once, including on later page changes while the
 * cookie is still present.
 */
using System;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace MDBaaSCommonLibForWindows.GUI
{
    /// <summary>
    /// ブラウザログインワーカー
    /// </summary>
    public class LoginWorkerByWebBrowser
    {
        /// <summary>
        /// ログイン URL
        /// </summary>
        public readonly string LoginURL;

        /// <summary>
        /// クッキー取得用 URL
        /// </summary>
        public readonly string GetCookieURL;

        /// <summary>
        /// WebBrowser のインスタンス
        /// </summary>
        public readonly WebBrowser TargetWebBrowser;

        /// <summary>
        /// 認証完了通知イベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void LoginSuccessfulByWebBrowserEventHandler(object sender, LoginSuccessfulByWebBrowserEventArge e);

        /// <summary>
        /// 認証完了通知イベント
        /// </summary>
        public event LoginSuccessfulByWebBrowserEventHandler LoginSuccessfulByWebBrowser;

        /// <summary>
        /// WebBrowser による認証を行うワーカークラス
        /// </summary>
        /// <param name="web_browser">WebBrowser</param>
        /// <param name="login_url">ログイン URL</param>
        /// <param name="get_cookie_url">クッキー取得用 URL</param>
        public LoginWorkerByWebBrowser(WebBrowser web_browser, string login_url, string get_cookie_url)
        {
            this.LoginURL = login_url;
            this.GetCookieURL = get_cookie_url;
            this.TargetWebBrowser = web_browser;
            // Hooked before StartNavigate is called, so the login page's own navigation is checked
            // too. Any navigation of this browser, however it was started, triggers the cookie
            // check.
            this.TargetWebBrowser.Navigated += new NavigatedEventHandler(TargetWebBrowser_Navigated);
        }

        /// <summary>
        /// ナビゲーションスタートン
        /// </summary>
        public void StartNavigate()
        {
            if (this.TargetWebBrowser != null)
            {
                // Set before navigating so that script errors on the login page show no dialog.
                MDBaaSCommonLibForWindows.Web.WebBrowserUtil.SuppressScriptErrorDialog(this.TargetWebBrowser);
                this.TargetWebBrowser.Navigate(this.LoginURL);
            }
        }

        /// <summary>
        /// WebBrowser ナビゲーション完了時の認証完了チェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TargetWebBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            //ユーザー認証が完了した時 login_token が払い出されるので、login_token の出現を待つ
            MDBaaSCommonLibForWindows.Web.Cookie.CookieInfoList cil = MDBaaSCommonLibForWindows.Web.Cookie.CookieUtil.GetCookie(this.GetCookieURL);

            // An empty list, as when no cookie is stored for the URL, means nothing is raised for
            // this navigation.
            foreach (MDBaaSCommonLibForWindows.Web.Cookie.CookieInfo ci in cil)
            {
                // Either of two cookie names counts as a login token. If both are present with
                // values, the event is raised twice in one navigation.
                if ((ci.Name == "zalvolia_login_token") || (ci.Name == "student_login_token"))
                {
                    //NULLチェック、トリム文字数が1以上あるかチェック
                    if ((ci.Value != null) && (ci.Value.Trim() != ""))
                    {
                        // The blank test trims the value, but the value passed on is untrimmed: "
                        // abc " passes the test and the handler receives " abc " with its spaces.
                        String token = ci.Value;

                        //認証完了通知イベントが登録されているならイベントを発生させ、添付のトークンを渡す。登録されていないなら、イベントは発生させない
                        if (LoginSuccessfulByWebBrowser != null)
                        {
                            LoginSuccessfulByWebBrowser(this, new LoginSuccessfulByWebBrowserEventArge(token));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 認証完了通知イベント用引数クラス
    /// </summary>
    public class LoginSuccessfulByWebBrowserEventArge
    {
        /// <summary>
        /// ログイントークン
        /// </summary>
        public readonly string Token;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="token">認証完了通知イベント用引数クラス</param>
        public LoginSuccessfulByWebBrowserEventArge(string token)
        {
            Token = token;
        }
    }
}
