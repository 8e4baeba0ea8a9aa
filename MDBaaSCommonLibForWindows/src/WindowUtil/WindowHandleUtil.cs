using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace MDBaaSCommonLibForWindows.WindowUtil
{
    /// <summary>
    /// ウインドウハンドル取得
    /// </summary>
    public static class WindowHandleUtil
    {
        /// <summary>
        /// WPFのWindowからウインドウハンドルを取得
        /// </summary>
        /// <param name="window">WPFのWindow</param>
        /// <returns>指定されたオブジェクトに該当するウィンドウ ハンドル</returns>
        public static nint GetWindowHandleFromWPFWindow(Window window)
        {
            // Handle is zero until the window's native window exists, for example before Show or
            // before SourceInitialized has fired.
            return new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// WPFのVisualからウインドウハンドルを取得
        /// </summary>
        /// <param name="visual">WPFのVisual</param>
        /// <returns>指定された WPF ビジュアルに基づいて Win32 ウィンドウを表す HwndSource オブジェクト</returns>
        public static nint GetWindowHandleFromVisual(Visual visual)
        {
            // FromVisual returns null for a visual not connected to a presentation source, so this
            // line throws for a detached visual.
            return ((HwndSource)PresentationSource.FromVisual(visual)).Handle;
        }
    }
}
