using System.Windows;
using System.Windows.Controls;

namespace MDBaaSCommonLibForWindows.GUI
{
    /// <summary>
    /// CommonDialogButtonUserControl.xaml の相互作用ロジック
    /// </summary>
    public partial class CommonDialogButtonUserControl : UserControl
    {
        /// <summary>
        /// メインコントロールの UserControl
        /// </summary>
        public CommonDialogButtonUserControl()
        {
            // InitializeComponent creates OKButton and CancelButton, so the Content properties
            // below work only after it has run.
            InitializeComponent();
        }

        /// <summary>
        /// OKボタンのコンテンツ
        /// </summary>
        public object OKButtonContent
        {
            // This wraps the button's Content directly rather than a dependency property, so it
            // can be set but not data-bound.
            get { return this.OKButton.Content; }
            set { this.OKButton.Content = value; }
        }

        /// <summary>
        /// キャンセルボタンのコンテンツ
        /// </summary>
        public object CancelButtonContent
        {
            get { return this.CancelButton.Content; }
            set { this.CancelButton.Content = value; }
        }

        /// <summary>
        /// OK ボタンクリック時に発生する RoutedEvent
        /// </summary>
        public static readonly RoutedEvent OKButtonEvent = EventManager.RegisterRoutedEvent("OKButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CommonDialogButtonUserControl));

        /// <summary>
        /// OK ボタンクリック時に発生するイベント
        /// </summary>
        public event RoutedEventHandler OKButtonClick
        {
            // Handlers are stored through the routed event system, and because the event bubbles,
            // ancestors can also handle it with AddHandler(OKButtonEvent, ...). Because IsDefault
            // is set on the button, Enter raises it as well.
            add { this.AddHandler(OKButtonEvent, value); }
            remove { this.RemoveHandler(OKButtonEvent, value); }
        }

        /// <summary>
        /// キャンセルボタンクリック時に発生する RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CancelButtonEvent = EventManager.RegisterRoutedEvent("CancelButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CommonDialogButtonUserControl));

        /// <summary>
        /// キャンセルボタンクリック時に発生するイベント
        /// </summary>
        public event RoutedEventHandler CancelButtonClick
        {
            // Because IsCancel is set on the Cancel button in the XAML, the Esc key also raises
            // this event.
            add { this.AddHandler(CancelButtonEvent, value); }
            remove { this.RemoveHandler(CancelButtonEvent, value); }
        }

        /// <summary>
        /// OK ボタンクリック時のイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            //OK ボタンクリック時に発生する RoutedEvent を発行する
            this.RaiseEvent(new RoutedEventArgs(OKButtonEvent));
        }

        /// <summary>
        /// キャンセルボタンクリック時のイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            //キャンセルボタンクリック時に発生する RoutedEvent を発行する
            this.RaiseEvent(new RoutedEventArgs(CancelButtonEvent));
        }
    }
}
