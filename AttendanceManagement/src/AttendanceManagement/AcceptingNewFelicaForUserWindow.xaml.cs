/*
 * Registers a newly read card ID for one user of one group through a single combined proxy
 * request. It then closes the window and returns a success flag and a status message. Initialize
 * must run first, because NewCardRecognized reads the group and user it stores. A mouse press
 * anywhere in the window closes it without registering anything.
 */
using HRProxyClient;
using MDBaaSCommonLib.ProxyClient;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AttendanceManagement
{
    /// <summary>
    /// AcceptingNewFelicaForUserWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AcceptingNewFelicaForUserWindow : Window
    {
        private HRGroupData HRGroup;
        private HRGroupUserData UserData;

        public AcceptingNewFelicaForUserWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the group and user that NewCardRecognized reads. This must be called before that
        /// method, otherwise the PIDNonNull reads there run on null fields and throw.
        /// </summary>
        internal void Initialize(HRGroupData hr_group, HRGroupUserData user_data)
        {
            this.HRGroup = hr_group;
            this.UserData = user_data;
        }

        internal async Task<NewCardRecognizedResult> NewCardRecognized(string NFCID)
        {
            var result = new NewCardRecognizedResult();

            var client = new HRCustomProxyClient();

            // step1 carries the lookup filter, which is this card ID within this group. step2
            // carries the row that links the card to this user, so one round trip both checks and
            // inserts.
            var param = new HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams();
            param.TOKEN = "YOUR_PROXY_TOKEN";
            param.step1.param_HRGroupUserFelica_FelicaID_where = NFCID;
            param.step1.param_HRGroupUser_HRGroupPID_where = HRGroup.PIDNonNull;
            param.step2.InsertToken = ProxyClientInsertUtil.GetInsertTokenFromBuffer();
            param.step2.HRGroupUserFelicaObj.FelicaID = NFCID;
            param.step2.HRGroupUserFelicaObj.HRGroupUserPID = UserData.PIDNonNull;

            var res = await client.CheckExistingFelicaAndInsertIfUnique(param);
            if (res.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                // A positive insert_id2 means the row was inserted. A null or zero value means the
                // card is already registered, and the holder's name comes back in
                // already_registed_username. Both cases set Result to true.
                if (res.insert_id2 != null && res.insert_id2 > 0)
                {
                    result.Result = true;
                    result.StatusMessage = String.Format(Properties.Resources.ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ADDED_FELICA, NFCID);
                }
                else
                {
                    result.Result = true;
                    result.StatusMessage = String.Format(Properties.Resources.ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ALREADY_REGISTORED_FELICA, res.already_registed_username);
                }
            }
            else
            {
                result.Result = false;
                result.StatusMessage = String.Format(Properties.Resources.ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_FAILED_TO_ADD, NFCID);
            }

            // The window closes in every branch before returning, so the caller has only the
            // returned result to show.
            Close();

            return result;
        }

        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Result is false only when the proxy status was not OK.
    /// </summary>
    public class NewCardRecognizedResult
    {
        public bool Result;
        public string StatusMessage;
    }
}
