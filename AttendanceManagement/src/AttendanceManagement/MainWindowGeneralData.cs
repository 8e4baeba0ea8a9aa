/*
 * Holds the main window's state for the enter/exit choice and for card reader readiness. It also
 * exposes derived values that bindings read. Each setter raises change notices for the derived
 * properties that depend on its flag, so the view re-reads them. The derived getters compute from
 * the flags on every read and store nothing.
 */
using HRProxyClient;
using System.Windows;

namespace AttendanceManagement
{
    public partial class MainWindowGeneralData
    {
        private bool enter_button_is_checked;
        private bool exit_button_is_checked;
        private bool nfc_initialized;

        public bool EnterButtonIsChecked 
        { 
            get { return enter_button_is_checked; }
            set
            {
                enter_button_is_checked = value;
                this.OnPropertyChanged("EnterButtonIsChecked");
                // AfterSelectEnterExitPanelVisibility is computed from this flag, so its notice is
                // raised here as well.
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
        /// Returns Visible once either direction is chosen. Otherwise it returns Hidden rather than
        /// Collapsed, so the panel keeps its layout space.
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
        /// Enter takes precedence: both flags true gives ENTER, only exit gives EXIT, and neither
        /// gives DEFAULT.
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
        /// Unlike the label above, this returns Collapsed while the reader is not initialized,
        /// which frees its space.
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
            // Only the two visibility properties are notified; both getters read this field, so
            // they change with it.
            set
            {
                nfc_initialized = value;
                this.OnPropertyChanged("FelicaTouchAnnouncementLabelVisibility");
                this.OnPropertyChanged("ManualAnnouncementPanelVisibility");
            }
        }
    }
}
