using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MDBaaSCommonLib.ProxyClient;
using HRProxyClient;

using AttendanceManagement.Properties;

namespace AttendanceManagement
{
    /// <summary>
    /// SetupWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SetupWindow : Window
    {
        public SetupWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the token box from the saved setting before the setup steps read it.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            HRGroupToken = Settings.Default.HRGroupToken;

            InitializeAsync();
        }

        /// <summary>
        /// Runs the setup steps as a small state machine, moving from token check to loading the
        /// group list.
        /// </summary>
        public async  void InitializeAsync()
        {
            //  次に進めれるかどうかの判定を行っていく
            while (true)
            {
                switch(setup_status)
                {
                    case SetupStatus.START_STEP:
                        //  トークン画面を出す
                        ProgressStackPanel.Visibility = Visibility.Hidden;

                        setup_status = SetupStatus.TOKEN_SETUP_STEP;
                        break;

                    case SetupStatus.TOKEN_SETUP_STEP:
                        TokenStatusLabel.Content = string.Empty;
                        // An empty or whitespace token closes setup with no group chosen, which in
                        // turn closes the main window.
                        if (!CheckToken())
                        {
                            TokenStatusLabel.Content = Properties.Resources.SETUP_WINDOW__TOKEN_NOT_FOUND;

                            //    トークン未入力の状態のままウィンドウを完了すると閉じる
                            this.Close();
                            return;
                        }

                        // Waits 5 seconds before loading groups, while the status label is
                        // cleared.
                        await NextWaitingAsync(5);

                        setup_status = SetupStatus.GROUP_SETUP_STEP;
                        break;

                    case SetupStatus.GROUP_SETUP_STEP:
                        await RefreshStatus(string.Empty);

                        // Fetched synchronously, so the UI thread blocks during the call.
                        List<HRProxyClient.GetHRGroupListItem> GetHRGroupsListItems = GetHRGroupList();

                        ProgressStackPanel.Visibility = Visibility.Hidden;

                        SelectGroupComboBox.Items.Clear();
                        foreach (HRProxyClient.GetHRGroupListItem each in GetHRGroupsListItems)
                        {
                            SelectGroupComboBox.Items.Add(each);
                        }

                        // Returning here leaves the window open for the user to pick a group and
                        // press the select button.
                        setup_status = SetupStatus.FINISHED_NORMALLY;
                        return;


                    default:
                        throw new ApplicationException("Unexpected Setup Status");
                }
            }
        }

        /// <summary>
        /// Sets the status text, clears the token message, then waits; wait_seconds defaults to 3.
        /// </summary>
        private async Task RefreshStatus(string content, int wait_seconds = 3)
        {
            StatusLabel.Content = content;

            TokenStatusLabel.Content = string.Empty;

            await Task.Delay(new TimeSpan(0, 0, wait_seconds));
        }

        private async Task NextWaitingAsync(int sec)
        {
            await RefreshStatus(string.Empty, sec);
        }

        private List<GetHRGroupListItem> GetHRGroupList()
        {
            CredentialParams credentialparam = ProxyClientCredentialUtil.GetCredentialParam_ClientNameFixed(MtoolProxyDefinition.PROXY_SECURITY_TOKEN);

            ProxyClientAccessUtil proxy_client_access_util = ProxyClientAccessUtil.CreateUtil(ProxyClientAccessPresets.MTOOL_PROXY);

            HRClient hr_client = new HRClient(proxy_client_access_util.Binding, proxy_client_access_util.Endpoint);

            System.Collections.ObjectModel.Collection<GetHRGroupListItem> result = hr_client.GetHRGroupList(credentialparam);

            return result.ToList();
        }

        enum SetupStatus
        {
            START_STEP,
            TOKEN_SETUP_STEP,
            GROUP_SETUP_STEP,
            FINISHED_NORMALLY,
        }
        SetupStatus setup_status = SetupStatus.START_STEP;

        /// <summary>
        /// tokenの入力欄からトークンを更新し、トークンの入力されているか確認
        /// </summary>
        /// <returns></returns>
        private bool CheckToken()
        {
            if (!string.IsNullOrWhiteSpace(HRGroupToken))
            {
                Settings.Default.HRGroupToken = HRGroupToken;
                return true;
            }
            else
            {
                return false;
            }
        }

        private string HRGroupToken
        {
            get
            {
                return HRGroupTokenInput.Text;
            }
            set
            {
                HRGroupTokenInput.Text = value;
            }
        }

        public GetHRGroupListItem ChoosenHRGroup { get; set; } = null;

        private void SelectedButton_Click(object sender, RoutedEventArgs e)
        {
            ChoosenHRGroup = (GetHRGroupListItem)SelectGroupComboBox.SelectedItem;

            this.Close();
        }

        /// <summary>
        /// The selection is read again on close, so closing the window by other means still passes
        /// any selected group on.
        /// </summary>
        private void Setup_window_Closed(object sender, EventArgs e)
        {
            ChoosenHRGroup = (GetHRGroupListItem)SelectGroupComboBox.SelectedItem;

            Settings.Default.HRGroupToken = this.HRGroupToken;
            Settings.Default.Save();
        }
    }
}
