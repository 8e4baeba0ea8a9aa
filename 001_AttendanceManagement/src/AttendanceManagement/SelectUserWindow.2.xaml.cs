using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using MDBaaSCommonLib.ProxyClient;
using HRProxyClient;

using MDBaaSCommonLibForWindows.ForDataContext;
using AttendanceManagement.Properties;

namespace AttendanceManagement
{
    /// <summary>
    /// SelectUserWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectUserWindow : Window
    {
        /// <summary>
        /// Bound as this window's DataContext in Window_Initialized; replacing the instance would
        /// break the bindings.
        /// </summary>
        public readonly SelectUserGeneralData ThisWindowGeneralData = new SelectUserGeneralData();

        private MainWindowGeneralData main_window_data;

        public SelectUserWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            DataContext = ThisWindowGeneralData;
        }

        /// <summary>
        /// Loads the group's user list synchronously; on any failure it reports the error through
        /// the main window's data and closes this window.
        /// </summary>
        public void Initialize(MainWindowGeneralData Data)
        {
            main_window_data = Data;

            CredentialParams credentialparam = ProxyClientCredentialUtil.GetCredentialParam_ClientNameFixed(MtoolProxyDefinition.PROXY_SECURITY_TOKEN);

            ProxyClientAccessUtil proxy_client_access_util = ProxyClientAccessUtil.CreateUtil(ProxyClientAccessPresets.MTOOL_PROXY);

            HRClient hr_client = new HRClient(proxy_client_access_util.Binding, proxy_client_access_util.Endpoint);

            try
            {
                // Result blocks the UI thread until the list arrives, and wraps service faults in
                // AggregateException, which the first catch handles.
                List<HRProxyClient.GetUserListItem> GetUserListItems = hr_client.GetUserListAsync(new GetUserList
                {
                    HRGroupID = Data.HRGroup.HRGroupID,
                    Parameters = credentialparam
                }).Result.Items;

                ThisWindowGeneralData.Items = new ObservableCollectionWrapper<SelectUserModel>(
                    from x in GetUserListItems
                    select new SelectUserModel
                    {
                        UserName = x.UserName,
                        UserID = x.UserID,
                    }
                );

            }
            catch (AggregateException ex)
            {
                // At most 10 caution dialogs are opened, so a burst of inner exceptions cannot
                // stack up an unbounded number of windows.
                int count = 0;

                foreach (Exception each_ex in ex.InnerExceptions)
                {
                    CationDialogUtil.OpenCationDialog(this, each_ex.Message);

                    count++;

                    if (count >= 10)
                    {
                        //  これ以上はウィンドウが開かない
                        break;
                    }
                }

                // The failure is written to the main window's data because this window closes
                // straight after and the main window shows the caption.
                Data.StatusCaption = Properties.Resources.SELECT_USER_WINDOW__FAILED_TO_CHECK_USER_LIST;
                Data.LinkedLabelledAnnouncement = Data.SaveOrUpdateFailedAnnouncement;

                //  エントリウィンドウに失敗したことを伝えて、閉じる
                this.Close();
                return;
            }
            catch (Exception ex)
            {
                CationDialogUtil.OpenCationDialog(this, ex.Message);

                Data.StatusCaption = Properties.Resources.SELECT_USER_WINDOW__FAILED_TO_CHECK_USER_LIST;
                Data.LinkedLabelledAnnouncement = Data.SaveOrUpdateFailedAnnouncement;

                //  エントリウィンドウに失敗したことを伝えて、閉じる
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Inserts a manual entry or exit for the selected user, then closes the window.
        /// </summary>
        private async void UserSelectedButton_Click(object sender, RoutedEventArgs e)
        {
            ProxyClientAccessUtil proxy_client_access_util = await ProxyClientAccessUtil.CreateUtilAndConnection();

            HRProxyClient.HRClient hr_client = new HRClient(proxy_client_access_util.Binding, proxy_client_access_util.Endpoint);

            //  必要ならトークンをバッファに補充する
            MDBaaSCommonLib.ProxyClient.ProxyClientInsertUtil.CreateInsertTokenIntoBufferIfNotEnough();

            MainWindowGeneralData Data = main_window_data;

            CredentialParams credentialparam = ProxyClientCredentialUtil.GetCredentialParam_ClientNameFixed(MtoolProxyDefinition.PROXY_SECURITY_TOKEN);

            // NFCID is null and UserID is set, so the service identifies the user by ID, and the
            // client type marks it as manual.
            InsertAttendanceLogByUserResult result = await hr_client.InsertAttendanceLogByUserAsync(new InsertAttendanceLogByUser
            {
                UserID = ThisWindowGeneralData.SelectedUserID,
                AttendanceType = Data.AttendanceType.ToString(),
                HRGroupID = Data.HRGroup.HRGroupID,
                NFCID = null,
                Parameters = credentialparam,
                ClientType = HRProxyClient.UserAttendanceClientTypeEnum.WINAPPMANUAL
            });

            // The service result type is not inspected here; the success caption is shown for
            // whatever reply comes back.
            switch(Data.AttendanceType)
            {
                case UserAttendanceEventTypeEnum.ENTER:
                    Data.StatusCaption = string.Format(Properties.Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_ENTER, result.UserName);
                    Data.LinkedLabelledAnnouncement = Data.EnterAnnouncement;
                    break;
                case UserAttendanceEventTypeEnum.EXIT:
                    Data.StatusCaption = String.Format(Properties.Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_EXIT, result.UserName);
                    Data.LinkedLabelledAnnouncement = Data.ExitAnnouncement;
                    break;

                default:
                    throw new ApplicationException(string.Format("Invalid Attendance Type {0}", Data.AttendanceType));
            }   //  switch

            this.Close();
        }   //  UserSelectedButton_Click
    }
}
