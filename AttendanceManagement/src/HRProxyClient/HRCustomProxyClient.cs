/*
 * Defines the request and result shapes for four combined server operations, and a client that
 * sends each one. Every request object carries a TOKEN and two step objects; the step type names
 * pair a lookup with an insert or with a second lookup. Each result extends a status base with
 * fields named after those steps. HRCustomProxyClient builds an endpoint address by resolving a
 * fixed script name against BaseURL. It then awaits a generic request executor typed on the
 * request and result pair, and turns any thrown exception into a result object instead of
 * rethrowing. HRGroupData is a notifying model of a group record with nullable columns.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    /// <summary>
    /// Result of CheckFelicaAndInsertAttendance. Result1 has the result counterpart of the step1
    /// lookup type. insert_id2 is nullable, so a missing value stays distinct from an id of 0.
    /// FoundFelicaID is false unless something sets it.
    /// </summary>
    public class HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult : ProxyClientResultBase{
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDResultParams Result1;
        public int? insert_id2;

        public bool FoundFelicaID;
        public HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult() : base() { }
        /// <summary>
        /// HRCustomProxyClient uses this status and message constructor when a request throws, so
        /// no server response is involved in building it.
        /// </summary>
        public HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult(string status, string msg) : base(status, msg) { }
    }

    /// <summary>
    /// Request for CheckFelicaAndInsertAttendance. step1 filters a group user by card id and group
    /// PID, and step2 holds the attendance row plus an insert token.
    /// </summary>
    public class HRCustomProxyCheckFelicaAndInsertAttendanceRequestParams {
        public string TOKEN;
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams();
        public HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams step2            = new HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams();

        /// <summary>
        /// The constructor replaces the step objects made by the field initializers with new ones.
        /// As a result every instance owns its own step objects, and neither is null once
        /// construction ends, so callers can fill their fields directly.
        /// </summary>
        public HRCustomProxyCheckFelicaAndInsertAttendanceRequestParams() {
            this.step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams();
            this.step2            = new HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams();
        }
    }

    /// <summary>
    /// Result of CheckExistingFelicaAndInsertIfUnique. already_registed_username is a plain string
    /// and stays null unless it is set.
    /// </summary>
    public class HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult : ProxyClientResultBase{
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDResultParams Result1;
        public int? insert_id2;

        public string already_registed_username;
        public HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult() : base() { }
        public HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult(string status, string msg) : base(status, msg) { }
    }

    public class HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams {
        public string TOKEN;
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams();
        /// <summary>
        /// Unlike the other two combined requests, step2 here carries a card link record
        /// (HRGroupUserFelicaData) rather than an attendance row.
        /// </summary>
        public HRCustomStep2HRGroupUserFelicaProxyInsertHRGroupUserFelicaRequestParams step2            = new HRCustomStep2HRGroupUserFelicaProxyInsertHRGroupUserFelicaRequestParams();

        /// <summary>
        /// As in the other request classes, each instance gets fresh step objects here, so none are
        /// shared or null.
        /// </summary>
        public HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams() {
            this.step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams();
            this.step2            = new HRCustomStep2HRGroupUserFelicaProxyInsertHRGroupUserFelicaRequestParams();
        }
    }

    /// <summary>
    /// Result of CheckUserExistanceAndInsertIf. Result1 is a single HRGroupUserData-based record,
    /// and FoundUser is false unless something sets it.
    /// </summary>
    public class HRCustomProxyCheckUserExistanceAndInsertIfProxyResult : ProxyClientResultBase{
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserResultParams Result1;
        public int? insert_id2;

        public bool FoundUser;
        public HRCustomProxyCheckUserExistanceAndInsertIfProxyResult() : base() { }
        public HRCustomProxyCheckUserExistanceAndInsertIfProxyResult(string status, string msg) : base(status, msg) { }
    }

    public class HRCustomProxyCheckUserExistanceAndInsertIfRequestParams {
        public string TOKEN;
        /// <summary>
        /// step1 filters by the user's PID and group PID. Both are int fields, so each holds 0 if
        /// the caller never sets it.
        /// </summary>
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserRequestParams step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserRequestParams();
        public HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams step2            = new HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams();

        public HRCustomProxyCheckUserExistanceAndInsertIfRequestParams() {
            this.step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserRequestParams();
            this.step2            = new HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams();
        }
    }

    public class HRCustomProxyClient : ProxyClientBase
    {
        /// <summary>
        /// The parameterless form uses a built-in base address, and the other form points the same
        /// calls at a caller-given base.
        /// </summary>
        public HRCustomProxyClient() : base("https://www.vendor.example/proxy_kintai") { }

        public HRCustomProxyClient(string baseURL) : base(baseURL) { }

        /// <summary>
        /// The script name is resolved against BaseURL using System.Uri relative rules. If the base
        /// path ends without a slash, its last segment is replaced, so the script sits beside that
        /// segment; if it ends with a slash, the script goes under it. The executor is created per
        /// call and awaited. Any exception is caught and returned as a result whose status is
        /// NGinClient and whose message is the exception text after a fixed prefix; this includes a
        /// null or malformed BaseURL rejected by the Uri constructor. Callers must therefore check
        /// the status rather than expect a throw.
        /// </summary>
        public async Task<HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult> CheckFelicaAndInsertAttendance(HRCustomProxyCheckFelicaAndInsertAttendanceRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRCustomProxyCheckFelicaAndInsertAttendanceRequestParams, HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HR-CheckFelicaAndInsertAttendance.php"), param);
            }
            catch (Exception ex)
            {
                return new HRCustomProxyCheckFelicaAndInsertAttendanceProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
        /// <summary>
        /// Same address, await and catch pattern as CheckFelicaAndInsertAttendance, but the result
        /// carries a user list and a card list instead of an insert id.
        /// </summary>
        public async Task<HRCustomProxyGetUserInfoWithFelicaProxyResult> GetUserInfoWithFelica(HRCustomProxyGetUserInfoWithFelicaRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRCustomProxyGetUserInfoWithFelicaRequestParams, HRCustomProxyGetUserInfoWithFelicaProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HR-GetUserInfoWithFelica.php"), param);
            }
            catch (Exception ex)
            {
                return new HRCustomProxyGetUserInfoWithFelicaProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, sending a card lookup followed by a card link insert; the result can also
        /// carry already_registed_username.
        /// </summary>
        public async Task<HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult> CheckExistingFelicaAndInsertIfUnique(HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams, HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HR-CheckExistingFelicaAndInsertIfUnique.php"), param);
            }
            catch (Exception ex)
            {
                return new HRCustomProxyCheckExistingFelicaAndInsertIfUniqueProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
        /// <summary>
        /// Same pattern, sending a user lookup by PID and group followed by an attendance insert.
        /// </summary>
        public async Task<HRCustomProxyCheckUserExistanceAndInsertIfProxyResult> CheckUserExistanceAndInsertIf(HRCustomProxyCheckUserExistanceAndInsertIfRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRCustomProxyCheckUserExistanceAndInsertIfRequestParams, HRCustomProxyCheckUserExistanceAndInsertIfProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HR-CheckUserExistanceAndInsertIf.php"), param);
            }
            catch (Exception ex)
            {
                return new HRCustomProxyCheckUserExistanceAndInsertIfProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Result of GetUserInfoWithFelica. Result1 is a list of group users, and Result2 is a list of
    /// card records for the group.
    /// </summary>
    public class HRCustomProxyGetUserInfoWithFelicaProxyResult : ProxyClientResultBase{
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserListResultParams Result1;
        public HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListResultParams Result2;

        public HRCustomProxyGetUserInfoWithFelicaProxyResult() : base() { }
        public HRCustomProxyGetUserInfoWithFelicaProxyResult(string status, string msg) : base(status, msg) { }
    }

    public class HRCustomProxyGetUserInfoWithFelicaRequestParams {
        public string TOKEN;
        public HRCustomStep1HRGroupUserProxyGetHRGroupUserListRequestParams step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserListRequestParams();
        public HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListRequestParams step2            = new HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListRequestParams();

        public HRCustomProxyGetUserInfoWithFelicaRequestParams() {
            this.step1            = new HRCustomStep1HRGroupUserProxyGetHRGroupUserListRequestParams();
            this.step2            = new HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListRequestParams();
        }
    }

    /// <summary>
    /// The attribute text on each field names the table and column that the value filters. FelicaID
    /// is typed object, so it defaults to null, while HRGroupPID is an int and holds 0 when unset.
    /// </summary>
    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDRequestParams {
        [ProxyDataWhereParam("Table=HRGroupUserFelica,Column=FelicaID,Aggregate=None")]
        public object param_HRGroupUserFelica_FelicaID_where;
        [ProxyDataWhereParam("Table=HRGroupUser,Column=HRGroupPID,Aggregate=None")]
        public int param_HRGroupUser_HRGroupPID_where;

    }

    /// <summary>
    /// Adds no members to HRGroupUserData; it only gives the step1 result its own type name.
    /// </summary>
    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserByFelicaIDResultParams : HRGroupUserData
    {
    }

    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserListRequestParams {
        [ProxyDataWhereParam("Table=HRGroupUser,Column=HRGroupPID,Aggregate=None")]
        public int param_HRGroupUser_HRGroupPID_where;

    }

    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserListResultParams : HRGroupUserDataList
    {
    }

    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserRequestParams {
        [ProxyDataWhereParam("Table=HRGroupUser,Column=PID,Aggregate=None")]
        public int param_HRGroupUser_PID_where;
        [ProxyDataWhereParam("Table=HRGroupUser,Column=HRGroupPID,Aggregate=None")]
        public int param_HRGroupUser_HRGroupPID_where;

    }

    public class HRCustomStep1HRGroupUserProxyGetHRGroupUserResultParams : HRGroupUserData
    {
    }

    /// <summary>
    /// The group PID is typed object here, unlike the int in the step1 list filter, so it stays
    /// null until it is assigned.
    /// </summary>
    public class HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListRequestParams {
        [ProxyDataWhereParam("Table=HRGroupUser,Column=HRGroupPID,Aggregate=None")]
        public object param_HRGroupUser_HRGroupPID_where;

    }

    public class HRCustomStep2HRGroupUserFelicaProxyGetAllHRGroupUserFelicaByHRGroupListResultParams : HRGroupUserFelicaDataList
    {
    }

    /// <summary>
    /// InsertToken goes alongside the card record to insert. The record object is created per
    /// instance, so it is never null after construction.
    /// </summary>
    public class HRCustomStep2HRGroupUserFelicaProxyInsertHRGroupUserFelicaRequestParams
    {
        public string InsertToken;
        public HRGroupUserFelicaData HRGroupUserFelicaObj = new HRGroupUserFelicaData();

    }

    /// <summary>
    /// Same shape as the card insert step, but carries a UserAttendanceData row.
    /// </summary>
    public class HRCustomStep2UserAttendanceProxyInsertUserAttendanceRequestParams
    {
        public string InsertToken;
        public UserAttendanceData UserAttendanceObj = new UserAttendanceData();

    }

    /// <summary>
    /// Each column lives in a private nullable backing field. The property setter stores the value
    /// and raises PropertyChanged with the property's name on every set, even when the value is
    /// unchanged.
    /// </summary>
    public class HRGroupData : System.ComponentModel.INotifyPropertyChanged
    {
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        private System.Nullable<int> __PID;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        public System.Nullable<int> PID
        {
            get
            {
                return this.__PID;
            }
            set
            {
                this.__PID = value;
                OnPropertyChanged("PID");
            }
        }
        /// <summary>
        /// Returns PID, or the common library's default for int when PID is null. IgnoreDataMember
        /// keeps this helper out of data-member serialization.
        /// </summary>
        [IgnoreDataMember]
        public int PIDNonNull {
            get {
                if (!PID.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return PID.Value;
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __Name;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
                OnPropertyChanged("Name");
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __TOKEN;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string TOKEN
        {
            get
            {
                return this.__TOKEN;
            }
            set
            {
                this.__TOKEN = value;
                OnPropertyChanged("TOKEN");
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        private System.Nullable<int> __day_divide_hour;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        public System.Nullable<int> day_divide_hour
        {
            get
            {
                return this.__day_divide_hour;
            }
            set
            {
                this.__day_divide_hour = value;
                OnPropertyChanged("day_divide_hour");
            }
        }
        /// <summary>
        /// Same null substitution as PIDNonNull, applied to day_divide_hour.
        /// </summary>
        [IgnoreDataMember]
        public int day_divide_hourNonNull {
            get {
                if (!day_divide_hour.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return day_divide_hour.Value;
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns quietly when nothing is subscribed, so the setters can call it without checking
        /// first.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged == null)
                return;
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// MemberwiseClone copies field values, so the clone shares the original's PropertyChanged
        /// subscribers. Because the fields are strings and nullable ints, the column values
        /// themselves stay independent.
        /// </summary>
        public HRGroupData CloneShallow() {
            return (HRGroupData)this.MemberwiseClone();
        }
        /// <summary>
        /// Assigns through the setters, which already raise PropertyChanged, and then raises all
        /// four names again. Each handler therefore sees every name twice per copy.
        /// </summary>
        internal void CopyPropertiesFrom(HRGroupData source_obj) {
            this.PID = source_obj.PID;
            this.Name = source_obj.Name;
            this.TOKEN = source_obj.TOKEN;
            this.day_divide_hour = source_obj.day_divide_hour;
            this.OnPropertyChanged("PID");
            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("TOKEN");
            this.OnPropertyChanged("day_divide_hour");
        }

    }

    /// <summary>
    /// An ObservableCollection of HRGroupData with no added members.
    /// </summary>
    public class HRGroupDataList : System.Collections.ObjectModel.ObservableCollection<HRGroupData>
    {
    }
}
