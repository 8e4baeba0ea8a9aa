/*
 * Adds an attendance record either from a scanned card ID or from a chosen user. Each path is one
 * proxy call that checks the key exists in the group and then inserts the record, and the reply is
 * mapped to AddedAttendanceLogResultType. UpdateStatus turns a result into the main window's
 * caption, starts the message cleanup timer and beeps.
 */
using HRProxyClient;
using MDBaaSCommonLib.ProxyClient;
using System.Media;
using System.Threading.Tasks;

namespace AttendanceManagement
{
    /// <summary>
    /// Unknown is 0, so a new AddedAttendanceLogResultData reports Unknown until one of the add
    /// methods sets ResultType.
    /// </summary>
    public enum AddedAttendanceLogResultType {
        Unknown = 0,
        Success = 1,
        NotRegisteredFelica = 2,
        UserNotFound = 3,
        Failed = 4,
    }

    public class AddAttendanceLogWorker
    {
        public async Task<AddedAttendanceLogResultData> AddAttendanceLogByFelica(HRGroupData hr_group, string NFCID, UserAttendanceEventTypeEnum attendance_type)
        {
            var result = new AddedAttendanceLogResultData();

            var client = new HRCustomProxyClient();

            // step1 filters by group and card ID. step2 is the attendance row to insert, tagged
            // WINAPPFELICA so card entries differ from manual ones.
            var param = new HRCustomProxyCheckFelicaAndInsertAttendanceRequestParams();
            param.TOKEN = "YOUR_PROXY_TOKEN";
            param.step1.param_HRGroupUser_HRGroupPID_where = hr_group.PIDNonNull;
            param.step1.param_HRGroupUserFelica_FelicaID_where = NFCID;
            param.step2.InsertToken = ProxyClientInsertUtil.GetInsertTokenFromBuffer();
            param.step2.UserAttendanceObj.HRGroupPID = hr_group.PID;
            param.step2.UserAttendanceObj.EventTypeEnumValue = attendance_type;
            param.step2.UserAttendanceObj.ClientTypeEnumValue = UserAttendanceClientTypeEnum.WINAPPFELICA;

            var res = await client.CheckFelicaAndInsertAttendance(param);
            if (res.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                // An OK status with FoundFelicaID false means the call worked but the card is not
                // registered in this group, and username stays null.
                if (res.FoundFelicaID)
                {
                    result.ResultType = AddedAttendanceLogResultType.Success;
                    result.username = res.Result1.username;
                }
                else
                {
                    result.ResultType = AddedAttendanceLogResultType.NotRegisteredFelica;
                }
            }
            else
            {
                // Any non-OK status becomes Failed, including a client-side request error that the
                // proxy client turned into a result.
                result.ResultType = AddedAttendanceLogResultType.Failed;
            }

            return result;
        }

        public async Task<AddedAttendanceLogResultData> AddAttendanceLogByUser(HRGroupData hRGroup, HRGroupUserData user_data, UserAttendanceEventTypeEnum attendance_type)
        {
            var result = new AddedAttendanceLogResultData();

            var client = new HRCustomProxyClient();

            // Has the same two-step shape as the card path, but step1 filters by group and user
            // PID, and the row is tagged WINAPPMANUAL.
            var param = new HRCustomProxyCheckUserExistanceAndInsertIfRequestParams();
            param.TOKEN = "YOUR_PROXY_TOKEN";
            param.step1.param_HRGroupUser_HRGroupPID_where = hRGroup.PIDNonNull;
            param.step1.param_HRGroupUser_PID_where = user_data.PIDNonNull;
            param.step2.InsertToken = ProxyClientInsertUtil.GetInsertTokenFromBuffer();
            param.step2.UserAttendanceObj.HRGroupPID = hRGroup.PIDNonNull;
            param.step2.UserAttendanceObj.EventTypeEnumValue = attendance_type;
            param.step2.UserAttendanceObj.ClientTypeEnumValue = UserAttendanceClientTypeEnum.WINAPPMANUAL;

            var res = await client.CheckUserExistanceAndInsertIf(param);
            if (res.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
            {
                if (res.FoundUser)
                {
                    result.ResultType = AddedAttendanceLogResultType.Success;
                    result.username = res.Result1.username;
                }
                else
                {
                    result.ResultType = AddedAttendanceLogResultType.UserNotFound;
                }
            }
            else
            {
                result.ResultType = AddedAttendanceLogResultType.Failed;
            }

            return result;
        }

        /// <summary>
        /// Builds the caption only from the direction flags and result.username. Callers choose
        /// which result types to pass in.
        /// </summary>
        internal void UpdateStatus(MainWindowGeneralData general_data, AddedAttendanceLogResultData result)
        {
            if (general_data.EnterButtonIsChecked)
            {
                general_data.StatusCaption = string.Format(Properties.Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_ENTER, result.username);
            }

            // Both checks run, so if both flags were true the exit caption overwrites the enter
            // one. With neither flag set the caption stays as it was, but the timer still starts
            // and the beep still plays.
            if (general_data.ExitButtonIsChecked)
            {
                general_data.StatusCaption = string.Format(Properties.Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_EXIT, result.username);
            }

            general_data.StartCleanupMessageTimeer();

            SystemSounds.Beep.Play();
        }
    }

    /// <summary>
    /// Carries the outcome, plus the user name the proxy returned, which is set only on Success.
    /// </summary>
    public class AddedAttendanceLogResultData
    {
        public AddedAttendanceLogResultType ResultType;
        public string username;
    }
}
