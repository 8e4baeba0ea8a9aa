using HRProxyClient;
using MDBaaSCommonLib.CustomImplementation;
using System;
using System.Windows;
using System.Windows.Threading;

namespace AttendanceManagement
{
    public class MainWindowGeneralData : INotifyPropertyChangedImpl
    {
        public HRGroupData HRGroup;
        private bool enter_button_is_checked;
        private bool exit_button_is_checked;
        private bool nfc_initialized;
        private string status_caption = string.Empty;
        /// <summary>
        /// Status messages are cleared 5 seconds after StartCleanupMessageTimeer is called.
        /// </summary>
        private readonly DispatcherTimer cleanup_message_Timer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(5) };

        public MainWindowGeneralData()
        {
            cleanup_message_Timer.Tick += Cleanup_message_Timer_Tick;
        }

        public string StatusCaption
        {
            get { return status_caption; }
            set
            {
                status_caption = value;
                this.OnPropertyChanged("StatusCaption");

                // Any new caption, including the clear on tick, stops a pending countdown, so a
                // message set without restarting the timer stays on screen.
                cleanup_message_Timer.Stop();
            }
        }

        private void Cleanup_message_Timer_Tick(object sender, EventArgs e)
        {
            cleanup_message_Timer.Stop();
            StatusCaption = string.Empty;
        }

        public void StartCleanupMessageTimeer()
        {
            // Stopping before starting resets the countdown, so a second scan within 5 seconds
            // gets a fresh full 5 seconds.
            cleanup_message_Timer.Stop();
            cleanup_message_Timer.Start();
        }

        public bool EnterButtonIsChecked 
        { 
            get { return enter_button_is_checked; }
            set
            {
                enter_button_is_checked = value;
                this.OnPropertyChanged("EnterButtonIsChecked");
                this.OnPropertyChanged("AfterSelectEnterExitPanelVisibility");
            }
        }

        public bool ExitButtonIsChecked 
        {
            get { return exit_button_is_checked; }
            set
            {
                exit_button_is_checked = value;
                this.OnPropertyChanged("ExitButtonIsChecked");
                this.OnPropertyChanged("AfterSelectEnterExitPanelVisibility");
            }
        }
        
        /// <summary>
        /// The panel is shown once either Enter or Exit is checked; both setters raise this
        /// property's change notification.
        /// </summary>
        public Visibility AfterSelectEnterExitPanelVisibility
        {
            get
            {
                if (EnterButtonIsChecked || ExitButtonIsChecked)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Enter takes precedence over Exit; with neither checked the value is DEFAULT.
        /// </summary>
        public UserAttendanceEventTypeEnum AttendanceType
        {
            get
            {
                var result = UserAttendanceEventTypeEnum.DEFAULT;

                if (EnterButtonIsChecked)
                {
                    result = UserAttendanceEventTypeEnum.ENTER;
                }
                else if (ExitButtonIsChecked)
                {
                    result = UserAttendanceEventTypeEnum.EXIT;
                }

                return result;
            }
        }

        public Visibility FelicaTouchAnnouncementLabelVisibility
        {
            get
            {
                if (NFCInitialized)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Collapsed frees the panel's layout space when hidden, whereas the touch label (Hidden)
        /// keeps its space.
        /// </summary>
        public Visibility ManualAnnouncementPanelVisibility
        {
            get
            {
                if (NFCInitialized)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public bool NFCInitialized 
        {
            get { return nfc_initialized; }
            // Raises notifications only for the dependent visibility properties, not for
            // NFCInitialized itself, so bindings to NFCInitialized directly will not update.
            set
            {
                nfc_initialized = value;
                this.OnPropertyChanged("FelicaTouchAnnouncementLabelVisibility");
                this.OnPropertyChanged("ManualAnnouncementPanelVisibility");
            }
        }
    }
}
