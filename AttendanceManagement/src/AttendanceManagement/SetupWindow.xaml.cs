/*
 * Edits the group token and the auto-close option, starting from the values stored in the
 * application settings. OK looks the token up; only when a group is found does it set
 * ChoosenHRGroup, save both values to the settings and close, otherwise a message is shown and the
 * window stays open. Cancel closes without saving, leaving ChoosenHRGroup unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MDBaaSCommonLib.CustomImplementation;

namespace AttendanceManagement
{
    /// <summary>
    /// SetupWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SetupWindow : System.Windows.Window
    {
        /// <summary>
        /// Used as the DataContext, so the bound controls read and write these two values through
        /// property change notifications.
        /// </summary>
        public readonly SetupWindowGeneralData ThisWindowGeneralData = new SetupWindowGeneralData();

        /// <summary>
        /// Null unless an OK lookup found a group.
        /// </summary>
        public HRProxyClient.HRGroupData ChoosenHRGroup;

        public SetupWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Assigning through the properties raises change notifications, so controls bound before
        /// these lines still show the stored values.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            this.DataContext = this.ThisWindowGeneralData;
            this.ThisWindowGeneralData.HRGroupToken = AttendanceManagement.Properties.Settings.Default.HRGroupToken;
            this.ThisWindowGeneralData.AutomaticallyCloseUserSelectWindowUponEnterOrExit = AttendanceManagement.Properties.Settings.Default.AutomaticallyCloseUserSelectWindowUponEnterOrExit;
        }

        private async void CommonDialogButtonUserControl_OKButtonClick(object sender, RoutedEventArgs e)
        {
            HRProxyClient.HRGroupProxyClient proxy = new HRProxyClient.HRGroupProxyClient();
            HRProxyClient.HRGroupProxyGetHRGroupByTokenRequestParams param = new HRProxyClient.HRGroupProxyGetHRGroupByTokenRequestParams();
            param.TOKEN = "YOUR_API_TOKEN";
            param.param_HRGroup_TOKEN_where = this.ThisWindowGeneralData.HRGroupToken;
            HRProxyClient.HRGroupProxyGetHRGroupByTokenProxyResult result = await proxy.GetHRGroupByToken(param);
            if (result.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                // An OK status with a null result means the token matched no group.
                if (result.Result != null)
                {
                    this.ChoosenHRGroup = result.Result;
                    // Settings are written only after a successful lookup, so an unknown token
                    // never replaces the stored one.
                    AttendanceManagement.Properties.Settings.Default.HRGroupToken = this.ThisWindowGeneralData.HRGroupToken;
                    AttendanceManagement.Properties.Settings.Default.AutomaticallyCloseUserSelectWindowUponEnterOrExit = this.ThisWindowGeneralData.AutomaticallyCloseUserSelectWindowUponEnterOrExit;
                    AttendanceManagement.Properties.Settings.Default.Save();
                    this.Close();
                }
                else
                {
                    MessageBox.Show(AttendanceManagement.Properties.Resources.SETUP_WINDOW__TOKEN_NOT_FOUND);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Failed to check Token... Please Retry");
            }
        }

        private void CommonDialogButtonUserControl_CancelButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Each setter raises the notification on every assignment, even when the value is unchanged.
    /// The auto-close flag starts true until Window_Initialized copies in the stored setting.
    /// </summary>
    public class SetupWindowGeneralData : INotifyPropertyChangedImpl
    {
        private string hr_group_token = string.Empty;
        public string HRGroupToken
        {
            get
            {
                return this.hr_group_token;
            }
            set
            {
                this.hr_group_token = value;
                this.OnPropertyChanged("HRGroupToken");
            }
        }

        private bool automatically_close_user_select_window_upon_enter_or_exit = true;
        public bool AutomaticallyCloseUserSelectWindowUponEnterOrExit
        {
            get
            {
                return this.automatically_close_user_select_window_upon_enter_or_exit;
            }
            set
            {
                this.automatically_close_user_select_window_upon_enter_or_exit = value;
                this.OnPropertyChanged("AutomaticallyCloseUserSelectWindowUponEnterOrExit");
            }
        }
    }
}
