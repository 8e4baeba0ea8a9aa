/*
 * Runs the attendance kiosk window. It stays hidden until a setup window returns an HR group. It
 * then polls once a second to bring up an NFC reader and to top up insert tokens. Each recognized
 * card is either passed to the open card-registration window or logged as an entry or exit for the
 * chosen group, and the outcome is shown as a status caption or a caution dialog. Child windows
 * hide this window while they are open and show it again when they close, and closing this window
 * stops the timer and releases the reader.
 */
using System;
using System.Windows;
using System.ComponentModel;

using MDBaaSNFCLib;

using HRProxyClient;
using MDBaaSCommonLibForWindows.ForDataContext;

using AttendanceManagement.Properties;

namespace AttendanceManagement
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until a timer tick initializes a reader. It is set back to null after a failed
        /// attempt so the next tick retries, and again on close after Cleanup.
        /// </summary>
        NFCMonitor nfc_monitor;
        SetupWindow setup_window;
        /// <summary>
        /// Non-null only while the card-registration window is open; while it is set, recognized
        /// cards go to that window instead of being logged.
        /// </summary>
        SetupFelicaWindow user_setup_window;

        private System.Windows.Threading.DispatcherTimer m_Timer;

        /// <summary>
        /// Becomes the DataContext in Window_Initialized and is handed to the child windows through
        /// their Initialize calls, so all of them read and write the same caption and group.
        /// </summary>
        public readonly MainWindowGeneralData ThisWindowGeneralData = new MainWindowGeneralData();

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            this.DataContext = ThisWindowGeneralData;

            // The setup window comes first, and this window stays hidden until it closes with a
            // group chosen.
            setup_window = new SetupWindow();
            setup_window.Closing += Setup_window_Closing;

            setup_window.Show();

            this.Hide();
        }

        private void Setup_window_Closing(object sender, CancelEventArgs e)
        {
            ThisWindowGeneralData.StatusCaption = string.Empty;

            // With no chosen group there is nothing to log against, so the whole window closes
            // instead of showing.
            if (setup_window.ChoosenHRGroup != null)
            {
                ThisWindowGeneralData.HRGroup = setup_window.ChoosenHRGroup;

                this.Show();
            }
            else
            {
                //  グループが選択されなかったらそのまま終了する
                this.Close();
            }

            setup_window = null;
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window regains focus, including after a child window
            // closes and Show is called, so the flag keeps the timer to a single start.
            if(!m_Timer_initialized)
            {
                if (m_Timer == null)
                {
                    this.m_Timer = new System.Windows.Threading.DispatcherTimer();
                    this.m_Timer.Interval = TimeSpan.FromSeconds(1);
                    this.m_Timer.Tick += M_Timer_Tick;
                    this.m_Timer.Start();

                    m_Timer_initialized = true;
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The timer is stopped so that no later tick re-creates a reader after it has been
            // cleaned up.
            if (m_Timer != null)
            {
                m_Timer.Stop();
                this.m_Timer = null;
            }

            if (nfc_monitor != null)
            {
                nfc_monitor.Cleanup(this);

                nfc_monitor = null;
            }
        }

        private async void Nfc_monitor_NewCardRecognizedEvent(NFCMonitor sender, NewCardRecognizedEventArgs e)
        {
            // Cleared first so the caption left by the previous card does not linger while this
            // one is processed.
            ThisWindowGeneralData.StatusCaption = string.Empty;

            // While the registration window is open, the card ID goes only to it and no attendance
            // log is written.
            if(user_setup_window != null)
            {
                user_setup_window.NewCardRecognized(e.NFCID);
            }
            else if (EnterButton.IsChecked == true || ExitButton.IsChecked == true)
            {
                ThisWindowGeneralData.StatusCaption = Properties.Resources.MAIN_WINDOW__STATUS_CAPTION_CHECKING_CARD;

                AddAttendanceLogWorker add_attendance_log_workder = new AddAttendanceLogWorker();

                // Awaited on the UI context, so the window stays responsive during the call; the
                // group, card ID and AttendanceType come from the shared data object.
                AddedAttendanceLogResultData result = await add_attendance_log_workder.AddAttendanceLogByFelica(ThisWindowGeneralData.HRGroup, e.NFCID, ThisWindowGeneralData.AttendanceType);

                switch(result.ResultType)
                {
                    case AddedAttendanceLogResultType.Success:
                        add_attendance_log_workder.UpdateStatus(ThisWindowGeneralData, result);
                        break;

                    case AddedAttendanceLogResultType.NotRegisteredFelica:
                        CationDialogUtil.OpenCationDialog(this, Properties.Resources.STATUS_CAPTION_CARD_IS_NOT_REGISTORED_TO_INSERT_ATTENDANCE_LOG);
                        break;

                    case AddedAttendanceLogResultType.Failed:
                        CationDialogUtil.OpenCationDialog(this, Properties.Resources.STATUS_CAPTION_FAILED_TO_INSERT_ATTENDANCE_LOG);
                        break;

                    // Any result type other than the three handled ones throws, and from this
                    // async void handler that surfaces as an unhandled exception.
                    default:
                        throw new ApplicationException(string.Format("Something Strange. Unexpected Result Type: {0}", result.ResultType));
                }
            }
            else
            {
                CationDialogUtil.OpenCationDialog(this, Properties.Resources.MAIN_WINDOW__STATUS_CAPTION_PLEASE_SELECT_ENTER_OR_EXIT);
            }
        }   //  Nfc_monitor_NewCardRecognizedEvent

        private void EnterButton_Checked(object sender, RoutedEventArgs e)
        {
            // Checked fires only when a button becomes checked, so the other button is set to
            // false; this makes the two toggles a mutually exclusive pair, and a null state is
            // copied across.
            ExitButton.IsChecked = EnterButton.IsChecked == null
                ? (bool?)null
                : !EnterButton.IsChecked.Value;
        }

        private void ExitButton_Checked(object sender, RoutedEventArgs e)
        {
            EnterButton.IsChecked = ExitButton.IsChecked == null
                ? (bool?)null
                : !ExitButton.IsChecked.Value;
        }

        private void UserSetupButton_Click(object sender, RoutedEventArgs e)
        {
            ThisWindowGeneralData.StatusCaption = string.Empty;

            // This window hides while the registration window is open, so the button cannot be
            // pressed again until that window closes.
            user_setup_window = new SetupFelicaWindow();
            user_setup_window.Closing += User_setup_window_Closing;

            user_setup_window.Initialize(ThisWindowGeneralData, ThisWindowGeneralData.HRGroup);

            user_setup_window.Show();

            this.Hide();
        }

        private void User_setup_window_Closing(object sender, CancelEventArgs e)
        {
            ThisWindowGeneralData.StatusCaption = string.Empty;

            // Clearing the field before showing this window returns card handling to attendance
            // logging.
            user_setup_window = null;
            this.Show();
        }

        private bool m_Timer_initialized = false;

        /// <summary>
        /// Counts failed reader initializations and stops at int.MaxValue instead of wrapping
        /// around.
        /// </summary>
        private int nfc_monitor_failed_count = 0;

        private void M_Timer_Tick(object sender, EventArgs e)
        {
            //  nfc初期化

            if (nfc_monitor == null)
            {
                nfc_monitor = new NFCMonitor();
                nfc_monitor.NewCardRecognizedEvent += new NewCardRecognizedEventHandler(Nfc_monitor_NewCardRecognizedEvent);

                // On failure the monitor is dropped so the next tick, one second later, tries
                // again. The failure caption is shown only while the count is below 10, which
                // covers the first nine failures; after that, retries continue without a message.
                if (!nfc_monitor.Initialize(this))
                {
                    if(nfc_monitor_failed_count < int.MaxValue)
                    {
                        nfc_monitor_failed_count++;
                    }

                    if(nfc_monitor_failed_count < 10)
                    {
                        ThisWindowGeneralData.StatusCaption = Properties.Resources.MAIN_WINDOW__STATUS_CAPTION_FAILED_TO_INITIALIZE_NFC;
                    }

                    nfc_monitor = null;
                    ThisWindowGeneralData.NFCInitialized = false;
                }
                else
                {
                    ThisWindowGeneralData.StatusCaption = Properties.Resources
                        .MAIN_WINDOW__STATUS_CAPTION_NFC_RECOGNIZED;
                    ThisWindowGeneralData.StartCleanupMessageTimeer();
                    ThisWindowGeneralData.NFCInitialized = true;
                }
            }


            //  必要ならトークンをバッファに補充する
            MDBaaSCommonLib.ProxyClient.ProxyClientInsertUtil.CreateInsertTokenIntoBufferIfNotEnough();
        }   //  Timer tick

        private void UserManualSelectBuutton_Click(object sender, RoutedEventArgs e)
        {
            ThisWindowGeneralData.StatusCaption = string.Empty;

            // The null check keeps a second user-selection window from opening while one already
            // exists.
            if (select_user_window == null)
            {
                select_user_window = new SelectUserWindow();
                select_user_window.Closing += Select_user_window_Closing;

                select_user_window.Initialize(ThisWindowGeneralData);

                select_user_window.Show();

                //  親ウィンドウを隠す
                this.Hide();
            }
        }

        private void Select_user_window_Closing(object sender, CancelEventArgs e)
        {
            select_user_window = null;
            this.Show();
        }

        private SelectUserWindow select_user_window;
    }
}
