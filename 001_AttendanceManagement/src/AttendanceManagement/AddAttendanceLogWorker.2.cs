using System;
using System.Threading.Tasks;
using System.Windows;

using MDBaaSCommonLib.ProxyClient;

using HRProxyClient;
using AttendanceManagement.Properties;

namespace AttendanceManagement {
    public enum AddedAttendanceLogResultType {
        Unknown = 0,
        Success = 1,
        NotRegisteredFelica = 2,
        UserNotFound = 3,
        Failed = 4,
    }

    public class AddedAttendanceLogResultData {
        public string UserName {
            get; set;
        }

        public AddedAttendanceLogResultType ResultType {
            get; set;
        }
    }

	public class AddAttendanceLogWorker {
        /// <summary>
        /// Sends one card-touch entry or exit to the HR service and maps the service's result onto
        /// the kiosk's own result type; throws ApplicationException for any result code not listed
        /// below.
        /// </summary>
        internal async Task<AddedAttendanceLogResultData> AddAttendanceLogByFelica(HRProxyClient.HRGroupOutputItem HRGroup, string NFCID, HRProxyClient.UserAttendanceEventTypeEnum attendanceType) {
            // Credentials are built before connecting so the same parameter object is attached to
            // the insert request.
            CredentialParams credentialparam = ProxyClientCredentialUtil.GetCredentialParam_ClientNameFixed(MtoolProxyDefinition.PROXY_SECURITY_TOKEN);

            ProxyClientAccessUtil proxy_client_access_util = await ProxyClientAccessUtil.CreateUtilAndConnection();

            var client = new HRProxyClient.HRClient(proxy_client_access_util.Binding, proxy_client_access_util.Endpoint);

            // 必要ならトークンをバッファに補充する
            MDBaaSCommonLib.ProxyClient.ProxyClientInsertUtil.CreateInsertTokenIntoBufferIfNotEnough();

            // The NFC ID alone identifies the staff member here; the service resolves it to a user
            // and returns the name.
            var InsertAttendanceLogByUserResult = await client.InsertAttendanceLogByUserAsync(new InsertAttendanceLogByUser {
                HRGroupID = HRGroup.HRGroupID,
                AttendanceType = attendanceType.ToString(),
                NFCID = NFCID,
                Parameters = credentialparam,
                ClientType = HRProxyClient.UserAttendanceClientTypeEnum.WINAPPFELICA
            });

            // Several service codes collapse into one kiosk result, so callers cannot tell a token
            // problem from a database failure.
            switch(InsertAttendanceLogByUserResult.ResultType) {
                case HRProxyClient.InsertAttendanceLogByUserResultType.SUCCESS:
                    return new AddedAttendanceLogResultData {
                        UserName = InsertAttendanceLogByUserResult.UserName,
                        ResultType = AddedAttendanceLogResultType.Success
                    };

                // An unknown card ID is reported as UserNotFound, not NotRegisteredFelica.
                case HRProxyClient.InsertAttendanceLogByUserResultType.NOT_FOUND_NFCID:
                    return new AddedAttendanceLogResultData {
                        UserName = InsertAttendanceLogByUserResult.UserName,
                        ResultType = AddedAttendanceLogResultType.UserNotFound
                    };

                // Missing work plans map to NotRegisteredFelica, which MainWindow reports with the
                // card-not-registered message.
                case HRProxyClient.InsertAttendanceLogByUserResultType.NOT_FOUND_APPROPRIATE_WORKPLAN:
                case HRProxyClient.InsertAttendanceLogByUserResultType.NOT_FOUND_TARGETDATE_WORKPLAN:
                    return new AddedAttendanceLogResultData {
                        UserName = InsertAttendanceLogByUserResult.UserName,
                        ResultType = AddedAttendanceLogResultType.NotRegisteredFelica
                    };

                case HRProxyClient.InsertAttendanceLogByUserResultType.SECURITY_TOKEN_IS_INVALID:
                case HRProxyClient.InsertAttendanceLogByUserResultType.SECURITY_TOKEN_IS_UNSAFE:
                case HRProxyClient.InsertAttendanceLogByUserResultType.SECURITY_TOKEN_IS_NOT_PERMITITED_INPUT:
                case HRProxyClient.InsertAttendanceLogByUserResultType.INVAID_WORKTIME:
                case HRProxyClient.InsertAttendanceLogByUserResultType.CONFLICT_WITH_OTHER_ATTENDANCE_LOG:
                case HRProxyClient.InsertAttendanceLogByUserResultType.FAILED_TO_INSERT_INTO_DATABASE:
                    return new AddedAttendanceLogResultData {
                        UserName = InsertAttendanceLogByUserResult.UserName,
                        ResultType = AddedAttendanceLogResultType.Failed
                    };

                // A result code added to the service without a case here ends in an exception
                // rather than a silent failure.
                default:
                    throw new ApplicationException();

            }   //    switch
        }

        /// <summary>
        /// Sets the status caption and announcement for a result; the Success branch uses
        /// Data.AttendanceType, so it must still match the type that was sent.
        /// </summary>
        public void UpdateStatus(MainWindowGeneralData Data, AddedAttendanceLogResultData e) {

            switch(e.ResultType) {
                case AddedAttendanceLogResultType.Success: {

                    // Only ENTER and EXIT are valid; DEFAULT reaching this point throws.
                    switch(Data.AttendanceType) {
                        case UserAttendanceEventTypeEnum.ENTER:
                            Data.StatusCaption = string.Format(Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_ENTER, e.UserName);
                            Data.LinkedLabelledAnnouncement = Data.EnterAnnouncement;
                            break;
                        case UserAttendanceEventTypeEnum.EXIT:
                            Data.StatusCaption = String.Format(Resources.ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_EXIT, e.UserName);
                            Data.LinkedLabelledAnnouncement = Data.ExitAnnouncement;
                            break;

                        default:
                            throw new ApplicationException(string.Format("Invalid Attendance Type {0}", Data.AttendanceType));
                    }   //  switch
                }
                break;

                case AddedAttendanceLogResultType.UserNotFound:
                    Data.StatusCaption = string.Format(Resources.SELECT_USER_WINDOW__USER_IS_NOT_REGISTORED, e.UserName);
                    Data.LinkedLabelledAnnouncement = Data.SaveOrUpdateFailedAnnouncement;
                    break;

                case AddedAttendanceLogResultType.NotRegisteredFelica:
                    // The name suffix is appended to the resource text before formatting, so the
                    // resource string itself must not contain a "{0}" placeholder of its own.
                    Data.StatusCaption = string.Format(Resources.STATUS_CAPTION_CARD_IS_NOT_REGISTORED_TO_INSERT_ATTENDANCE_LOG + "{0}さん", e.UserName);
                    Data.LinkedLabelledAnnouncement = Data.SaveOrUpdateFailedAnnouncement;
                    break;

                case AddedAttendanceLogResultType.Failed:
                    Data.StatusCaption = string.Format(Resources.STATUS_CAPTION_FAILED_TO_INSERT_ATTENDANCE_LOG + "{0}さん", e.UserName);
                    Data.LinkedLabelledAnnouncement = Data.SaveOrUpdateFailedAnnouncement;
                    break;

                default:
                    throw new ApplicationException();
            }   //  switch
        }   //  UpdateStatus

    }   //  AddAttendanceLogWorker
}   //  AttendanceManagement
