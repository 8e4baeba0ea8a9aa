/*
 * Lists the users of a group with the card entries attached to each, and lets the user add or
 * delete entries through child windows. Initialize binds the shared window data, whose
 * StatusCaption each handler clears or sets, and starts the fetch without awaiting it. Opening a
 * child window hides this one; the child's Closing handler clears the matching field and shows
 * this window again. Card IDs reported from outside through NewCardRecognized go to the open add
 * window, and a successful add reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;

namespace AttendanceManagement
{
    /// <summary>
    /// SetupFelicaWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SetupFelicaWindow : Window
    {
        public MainWindowGeneralData ThisWindowGeneralData;

        /// <summary>
        /// The group whose users are listed; passed to Initialize separately from the shared data
        /// and handed on to the add window.
        /// </summary>
        private HRProxyClient.HRGroupData HRGroup;

        public SetupFelicaWindow()
        {
            InitializeComponent();
        }

        public void Initialize(
            MainWindowGeneralData general_data,
            HRProxyClient.HRGroupData hr_group)
        {
            ThisWindowGeneralData = general_data;
            this.DataContext = general_data;
            this.HRGroup = hr_group;
            // Not awaited, so the caption is cleared right after the request starts, before the
            // list arrives.
            this.LoadUserAndFelica();
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
        }

        private async void LoadUserAndFelica()
        {
            HRProxyClient.HRCustomProxyClient client = new HRProxyClient.HRCustomProxyClient();
            HRProxyClient.HRCustomProxyGetUserInfoWithFelicaRequestParams param = new HRProxyClient.HRCustomProxyGetUserInfoWithFelicaRequestParams();
            param.TOKEN = "YOUR_API_TOKEN";
            // Both steps of the combined request use the same group PID; Result1 holds the users
            // and Result2 their card entries.
            param.step1.param_HRGroupUser_HRGroupPID_where = this.HRGroup.PIDNonNull;
            param.step2.param_HRGroupUser_HRGroupPID_where = this.HRGroup.PIDNonNull;
            HRProxyClient.HRCustomProxyGetUserInfoWithFelicaProxyResult result = await client.GetUserInfoWithFelica(param);

            if (result.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                LoadUserAndFelica(result.Result1, result.Result2);
            }
            else
            {
                MessageBox.Show("Failed to Get User List... Please Retry");
            }
        }

        /// <summary>
        /// Attaches each card entry to the first user whose PID equals its HRGroupUserPID; entries
        /// with no matching user are left out. For example, entries for users 5, 5 and 7 against
        /// users 5 and 6 give user 5 two entries, user 6 none, and drop the one for 7.
        /// </summary>
        private void LoadUserAndFelica(
            HRProxyClient.HRGroupUserDataList user_list,
            HRProxyClient.HRGroupUserFelicaDataList felica_list)
        {
            this.UserDataGrid.ItemsSource = user_list;
            foreach (HRProxyClient.HRGroupUserFelicaData felica in felica_list)
            {
                foreach (HRProxyClient.HRGroupUserData user in user_list)
                {
                    if (felica.HRGroupUserPID == user.PID)
                    {
                        user.FelicaList.Add(felica);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Non-null only while an add window opened from here is open; NewCardRecognized uses it to
        /// decide where a card ID goes.
        /// </summary>
        private AcceptingNewFelicaForUserWindow accepting_felica_window;
        private void AddFelicaButton_Click(object sender, RoutedEventArgs e)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            Button btn = sender as Button;
            if (btn != null)
            {
                // Each row's button has that row's user as its DataContext.
                HRProxyClient.HRGroupUserData user_data = btn.DataContext as HRProxyClient.HRGroupUserData;
                if (user_data != null)
                {
                    this.accepting_felica_window = new AcceptingNewFelicaForUserWindow();
                    this.accepting_felica_window.Initialize(this.HRGroup, user_data);
                    this.accepting_felica_window.Closing += Accepting_felica_window_Closing;
                    this.accepting_felica_window.Show();
                    this.Hide();
                }
                else
                {
                    MessageBox.Show("Something Strange... No User Data");
                }
            }
        }
        private void Accepting_felica_window_Closing(object sender, CancelEventArgs e)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            this.accepting_felica_window = null;
            this.Show();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            this.Close();
        }

        /// <summary>
        /// With no add window open, a reported card only clears the caption. Otherwise the child's
        /// result message replaces the caption, and a successful add fetches the list again so the
        /// new entry shows.
        /// </summary>
        internal async void NewCardRecognized(string NFCID)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            if (this.accepting_felica_window != null)
            {
                NewCardRecognizedResult result = await this.accepting_felica_window.NewCardRecognized(NFCID);
                this.ThisWindowGeneralData.StatusCaption = result.StatusMessage;
                if (result.Result)
                {
                    this.LoadUserAndFelica();
                }
            }
        }

        private DeleteFelicaWindow delete_felica_window;
        private void DeleteFelicaButton_Click(object sender, RoutedEventArgs e)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            Button btn = sender as Button;
            if (btn != null)
            {
                HRProxyClient.HRGroupUserData user_data = btn.DataContext as HRProxyClient.HRGroupUserData;
                // The null check keeps a single delete window open at a time; a click while one is
                // open is ignored.
                if (user_data != null &&
                    this.delete_felica_window == null)
                {
                    this.delete_felica_window = new DeleteFelicaWindow();
                    this.delete_felica_window.Closing += Delete_felica_window_Closing;
                    this.delete_felica_window.Initialize(user_data.FelicaList);
                    this.delete_felica_window.Show();
                    this.Hide();
                }
            }
        }

        private void Delete_felica_window_Closing(object sender, CancelEventArgs e)
        {
            this.ThisWindowGeneralData.StatusCaption = string.Empty;
            this.delete_felica_window = null;
            this.Show();
        }
    }
}
