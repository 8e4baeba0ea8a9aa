using System.Reflection;
using System.Windows.Controls;

namespace MDBaaSCommonLibForWindows.Web
{
    /// <summary>
    /// Reaches the control's underlying browser through the non-public AxIWebBrowser2 property by
    /// reflection, because WebBrowser itself does not expose the Silent flag.
    /// </summary>
    public static class WebBrowserUtil
    {
        /// <summary>
        /// WebBrowser のスクリプトエラーダイアログを表示しないようにする
        /// </summary>
        /// <param name="web_browser"></param>
        public static void SuppressScriptErrorDialog(WebBrowser web_browser)
        {
            // get an IWebBrowser2 from the document
            object oWb = typeof(WebBrowser)
                .GetProperty("AxIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(web_browser, null);

            // IWebBrowser2.Silent = true は、スクリプトエラーダイアログを表示しないようにする
            oWb.GetType().InvokeMember("Silent",BindingFlags.SetProperty,null,oWb,new object[] { true });
        }
    }
}
