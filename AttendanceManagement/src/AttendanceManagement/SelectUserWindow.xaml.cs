/*
 * Shows the users of the current group in a grid and records an attendance entry for whichever
 * user is picked, using the group and attendance type held in the shared window data. Initialize
 * must be called after construction; it stores that data and starts the user request without
 * awaiting it, so the grid fills when the reply arrives. Left click, right click and selection
 * change all lead to add_log_on_selected_row, which drops repeats of the same user by PID, logs
 * through AddAttendanceLogWorker, and on success updates the shared status and either closes the
 * window or clears the selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AttendanceManagement
{
    /// <summary>
    /// SelectUserWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectUserWindow : Window
    {
        /// <summary>
        /// Supplied by Initialize and read by both the user request and the logging path, so every
        /// use assumes Initialize ran first.
        /// </summary>
        private MainWindowGeneralData ThisWindowGeneralData;

        /// <summary>
        /// Remembers the user being logged, then the last user logged successfully, so repeated
        /// selection events for the same row add no second entry while this window is open.
        /// </summary>
        private HRProxyClient.HRGroupUserData last_selected_user_data;

        public SelectUserWindow()
        {
            InitializeComponent();
        }

        public void Initialize(MainWindowGeneralData window_general_data)
        {
            this.ThisWindowGeneralData = window_general_data;
            this.LoadUser();
        }

        /// <summary>
        /// On a status other than OK the grid keeps whatever source it had and no message is shown.
        /// </summary>
        private async void LoadUser()
        {
            HRProxyClient.HRGroupUserProxyClient proxy = new HRProxyClient.HRGroupUserProxyClient();
            HRProxyClient.HRGroupUserProxyGetHRGroupUserListRequestParams param = new HRProxyClient.HRGroupUserProxyGetHRGroupUserListRequestParams();
            param.TOKEN = "YOUR_API_TOKEN";
            param.param_HRGroupUser_HRGroupPID_where = this.ThisWindowGeneralData.HRGroup.PIDNonNull;
            HRProxyClient.HRGroupUserProxyGetHRGroupUserListProxyResult result = await proxy.GetHRGroupUserList(param);
            if (result.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                this.UserDataGrid.ItemsSource = result.Result;
            }
        }

        /// <summary>
        /// One click can raise a mouse event and a selection change; each reaches the same method,
        /// and the PID check there keeps only the first.
        /// </summary>
        private void UserDataGrid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.add_log_on_selected_row();
        }

        private void UserDataGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.add_log_on_selected_row();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void UserDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.add_log_on_selected_row();
        }

        private async void add_log_on_selected_row()
        {
            if (this.UserDataGrid.SelectedItem != null)
            {
                // Selected items that are not HRGroupUserData are skipped without a message.
                HRProxyClient.HRGroupUserData user_data = this.UserDataGrid.SelectedItem as HRProxyClient.HRGroupUserData;
                if (user_data != null)
                {
                    // Because the field also keeps the last user logged successfully, picking that
                    // same user again does nothing until another user is logged or a new window is
                    // opened.
                    if (this.last_selected_user_data != null &&
                        this.last_selected_user_data.PID == user_data.PID)
                    {
                        return;
                    }

                    // Taken before the await, so another event of the same click finds this user
                    // and returns; given back below unless the log succeeds.
                    HRProxyClient.HRGroupUserData previous_user_data = this.last_selected_user_data;
                    this.last_selected_user_data = user_data;

                    AddAttendanceLogWorker add_attendance_log_workder = new AddAttendanceLogWorker();
                    AddedAttendanceLogResultData result = await add_attendance_log_workder.AddAttendanceLogByUser(this.ThisWindowGeneralData.HRGroup, user_data, this.ThisWindowGeneralData.AttendanceType);
                    if (result.ResultType != AddedAttendanceLogResultType.Success)
                    {
                        this.last_selected_user_data = previous_user_data;
                    }
                    switch (result.ResultType)
                    {
                        case AddedAttendanceLogResultType.Success:
                            // Lets the worker update the shared window data from the logged
                            // result.
                            add_attendance_log_workder.UpdateStatus(this.ThisWindowGeneralData, result);
                            // Kept only on success, so after a failure the same user can be retried
                            // at once.
                            this.last_selected_user_data = user_data;
                            // This is the flag SetupWindow saves; with it on, each successful log
                            // closes the window.
                            if (Properties.Settings.Default.AutomaticallyCloseUserSelectWindowUponEnterOrExit)
                            {
                                this.Close();
                            }
                            else
                            {
                                // Moving the selection through row 1 and then row 0 before
                                // clearing it drops the current cell highlight; the selection
                                // handler is detached meanwhile, so these changes log no one.
                                this.UserDataGrid.SelectionChanged -= this.UserDataGrid_SelectionChanged;
                                // Both counts are checked because Columns[0] and SelectedIndex 0
                                // need at least one column and one row; with a single row the step
                                // through row 1 is skipped.
                                if (this.UserDataGrid.Columns.Count > 0 &&
                                    this.UserDataGrid.Items.Count > 0)
                                {
                                    // For removing current cell selected.
                                    if (this.UserDataGrid.Items.Count > 1)
                                    {
                                        this.UserDataGrid.SelectedIndex = 1;
                                    }
                                    this.UserDataGrid.SelectedIndex = 0;
                                    this.UserDataGrid.CurrentColumn = this.UserDataGrid.Columns[0];
                                }
                                // Always runs, so the grid ends with nothing selected and a later
                                // click on any row, row 0 included, raises SelectionChanged again.
                                this.UserDataGrid.SelectedIndex = -1;
                                // Reattached only after all the index changes above, so none of
                                // them reach add_log_on_selected_row.
                                this.UserDataGrid.SelectionChanged += this.UserDataGrid_SelectionChanged;
                            }
                            break;
                        case AddedAttendanceLogResultType.UserNotFound:
                            // Opening caution dialog.
                            CationDialogUtil.OpenCationDialog(this, Properties.Resources.SELECT_USER_WINDOW__USER_IS_NOT_REGISTORED);
                            break;
                        case AddedAttendanceLogResultType.Failed:
                            // Opening caution dialog.
                            CationDialogUtil.OpenCationDialog(this, Properties.Resources.SELECT_USER_WINDOW__FAILED_TO_CHECK_USER_LIST);
                            break;
                        default:
                            // Thrown from an async void method, so the exception is raised on the
                            // dispatcher instead of reaching any caller.
                            throw new ApplicationException(string.Format(
                                "Something Strange. Unexpected Result Type: {0}",
                                result.ResultType));
                    }
                }
            }
        }
    }
}
