/*
 * Holds one attendance row for transfer to and from the proxy server and for WPF binding: PID,
 * group and user PIDs, username, an object-typed event time, EventType and ClientType strings, and
 * object-typed date range bounds. Each setter stores its backing field and then raises
 * PropertyChanged, and the NonNull getters turn a null int field into the library's int default.
 * EventTypeEnumValue and ClientTypeEnumValue hold no state of their own. They read and write the
 * string fields through the four static converters at the end of the class, which map the empty
 * string to DEFAULT and otherwise use Enum.GetName and a case-insensitive Enum.Parse.
 */
using System;
using System.Runtime.Serialization;

using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    /// <summary>
    /// Bindable attendance row; EventType and ClientType hold strings while the *EnumValue
    /// properties convert them.
    /// </summary>
    public class UserAttendanceData : System.ComponentModel.INotifyPropertyChanged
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
                // Raised after the store on every assignment, even when the value is unchanged.
                OnPropertyChanged("PID");
            }
        }
        [IgnoreDataMember]
        public int PIDNonNull {
            get {
                // A null PID yields the library default for int, unboxed with (int), so it cannot
                // be told apart from a real PID with that value.
                if (!PID.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return PID.Value;
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        private System.Nullable<int> __HRGroupPID;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        public System.Nullable<int> HRGroupPID
        {
            get
            {
                return this.__HRGroupPID;
            }
            set
            {
                this.__HRGroupPID = value;
                OnPropertyChanged("HRGroupPID");
            }
        }
        [IgnoreDataMember]
        public int HRGroupPIDNonNull {
            get {
                // Same fallback as PIDNonNull: a null HRGroupPID reads as the library default for
                // int.
                if (!HRGroupPID.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return HRGroupPID.Value;
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __username;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string username
        {
            get
            {
                return this.__username;
            }
            set
            {
                this.__username = value;
                OnPropertyChanged("username");
            }
        }

        /// <summary>
        /// Kept as object with a custom data type so the proxy library can serialize the date in
        /// its own form.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateTimeData", true)]
        private object __EventDateTime;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateTimeData", true)]
        public object EventDateTime
        {
            get
            {
                return this.__EventDateTime;
            }
            set
            {
                // Any object is accepted here with no type check, and this class never converts or
                // validates it.
                this.__EventDateTime = value;
                OnPropertyChanged("EventDateTime");
            }
        }

        /// <summary>
        /// EventType holds the raw text, and EventTypeEnumValue reads through it, so this field is
        /// the single store for the event kind.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __EventType;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string EventType
        {
            get
            {
                return this.__EventType;
            }
            set
            {
                // Any string is accepted here; a value Enum.Parse cannot read only shows up when
                // EventTypeEnumValue is read and throws.
                this.__EventType = value;
                OnPropertyChanged("EventType");
            }
        }
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("UserAttendanceEventTypeEnum", true)]
        public UserAttendanceEventTypeEnum EventTypeEnumValue
        {
            get
            {
                // Enum.Parse throws on null or an unknown name, so reading this on a fresh row
                // with no EventType fails.
                return GetEnumFromStringForUserAttendanceEventTypeEnum(this.EventType);
            }
            // The change is announced as EventType only, so no PropertyChanged event names
            // EventTypeEnumValue. Setting DEFAULT stores the text "DEFAULT", not the empty string,
            // and reading it back parses to DEFAULT again.
            set
            {
                // Enum.GetName returns null for an undefined value, which would clear EventType.
                this.EventType = GetStringFromEnumForUserAttendanceEventTypeEnum(value);
            }
        }
        /// <summary>
        /// Index order should follow the enum; the empty first entry stands for an unset value.
        /// </summary>
        public static string[] UserAttendanceEventTypeEnumStrings = new string[]{
            "", "Enter", "Exit"        };

        /// <summary>
        /// ClientType is likewise the single store behind ClientTypeEnumValue; the enum property
        /// keeps no field of its own.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __ClientType;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string ClientType
        {
            get
            {
                return this.__ClientType;
            }
            set
            {
                this.__ClientType = value;
                OnPropertyChanged("ClientType");
            }
        }
        /// <summary>
        /// Like EventTypeEnumValue, reading this with ClientType null throws from Enum.Parse.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("UserAttendanceClientTypeEnum", true)]
        public UserAttendanceClientTypeEnum ClientTypeEnumValue
        {
            get
            {
                return GetEnumFromStringForUserAttendanceClientTypeEnum(this.ClientType);
            }
            set
            {
                // As with EventTypeEnumValue, only ClientType is announced, and DEFAULT is stored
                // as "DEFAULT" rather than as the empty string.
                this.ClientType = GetStringFromEnumForUserAttendanceClientTypeEnum(value);
            }
        }
        /// <summary>
        /// Allowed ClientType strings; these must match the enum names for the parse to succeed.
        /// </summary>
        public static string[] UserAttendanceClientTypeEnumStrings = new string[]{
            "", "WinAppFelica", "WinAppManual", "WebManual", "AndroidAppManual"        };

        /// <summary>
        /// Range bounds used when querying attendance by date; they are typed as a date, not a
        /// date-time.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateData", true)]
        private object __EventDateTimeMin;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateData", true)]
        public object EventDateTimeMin
        {
            get
            {
                return this.__EventDateTimeMin;
            }
            set
            {
                // Min and Max are independent: nothing here checks that Min is not after Max, and
                // both stay null unless set.
                this.__EventDateTimeMin = value;
                OnPropertyChanged("EventDateTimeMin");
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateData", true)]
        private object __EventDateTimeMax;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("EventDateData", true)]
        public object EventDateTimeMax
        {
            get
            {
                return this.__EventDateTimeMax;
            }
            set
            {
                this.__EventDateTimeMax = value;
                OnPropertyChanged("EventDateTimeMax");
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        private System.Nullable<int> __HRGroupUserPID;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        public System.Nullable<int> HRGroupUserPID
        {
            get
            {
                return this.__HRGroupUserPID;
            }
            set
            {
                this.__HRGroupUserPID = value;
                OnPropertyChanged("HRGroupUserPID");
            }
        }
        /// <summary>
        /// Returns the library's int default when no user PID is set.
        /// </summary>
        [IgnoreDataMember]
        public int HRGroupUserPIDNonNull {
            get {
                if (!HRGroupUserPID.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return HRGroupUserPID.Value;
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Invoking a null event field would throw NullReferenceException, so with no
            // subscriber nothing is raised.
            if (this.PropertyChanged == null)
                return;
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// Object-typed date fields are shared between the clone and the original, not copied.
        /// </summary>
        public UserAttendanceData CloneShallow() {
            // MemberwiseClone also copies the PropertyChanged delegate, so the clone notifies the
            // original's subscribers and passes the clone as sender.
            return (UserAttendanceData)this.MemberwiseClone();
        }
        /// <summary>
        /// Copies each field through its setter and then raises every event again, so listeners see
        /// each change twice.
        /// </summary>
        internal void CopyPropertiesFrom(UserAttendanceData source_obj) {
            // source_obj must not be null: this first read throws NullReferenceException before
            // any field is copied. The enum-value properties need no copying because they derive
            // from EventType and ClientType.
            this.PID = source_obj.PID;
            this.HRGroupPID = source_obj.HRGroupPID;
            this.username = source_obj.username;
            this.EventDateTime = source_obj.EventDateTime;
            // EventType and ClientType are copied as raw strings, so a source value that
            // Enum.Parse rejects is copied unchanged.
            this.EventType = source_obj.EventType;
            this.ClientType = source_obj.ClientType;
            this.EventDateTimeMin = source_obj.EventDateTimeMin;
            this.EventDateTimeMax = source_obj.EventDateTimeMax;
            this.HRGroupUserPID = source_obj.HRGroupUserPID;
            // This second round of events fires after all fields are set, so handlers at this
            // point see the fully copied row.
            this.OnPropertyChanged("PID");
            this.OnPropertyChanged("HRGroupPID");
            this.OnPropertyChanged("username");
            this.OnPropertyChanged("EventDateTime");
            this.OnPropertyChanged("EventType");
            this.OnPropertyChanged("ClientType");
            this.OnPropertyChanged("EventDateTimeMin");
            this.OnPropertyChanged("EventDateTimeMax");
            this.OnPropertyChanged("HRGroupUserPID");
        }
        
        public static string GetStringFromEnumForUserAttendanceEventTypeEnum(UserAttendanceEventTypeEnum enumValue)
        {
            // Enum.GetName returns a declared member name, so each string written to EventType
            // through the enum property is an exact enum name; for example, DEFAULT gives
            // "DEFAULT".
            return Enum.GetName(typeof(UserAttendanceEventTypeEnum), enumValue);
        }
        
        public static UserAttendanceEventTypeEnum GetEnumFromStringForUserAttendanceEventTypeEnum(string enumValueString)
        {
            // The empty string is the unset value, DEFAULT. The parse ignores case, so "enter"
            // maps the same as "Enter".
            if (enumValueString == "")
            {
                return UserAttendanceEventTypeEnum.DEFAULT;
            }
            // Null throws ArgumentNullException, and whitespace or an unknown name throws
            // ArgumentException. Numeric text such as "7" parses to the value 7 even when no
            // member is defined for it.
            return (UserAttendanceEventTypeEnum)Enum.Parse(typeof(UserAttendanceEventTypeEnum), enumValueString, true);
        }
        
        public static string GetStringFromEnumForUserAttendanceClientTypeEnum(UserAttendanceClientTypeEnum enumValue)
        {
            // Returns null for a value with no declared member, for example a cast integer, which
            // the ClientTypeEnumValue setter then stores as a null ClientType.
            return Enum.GetName(typeof(UserAttendanceClientTypeEnum), enumValue);
        }
        
        public static UserAttendanceClientTypeEnum GetEnumFromStringForUserAttendanceClientTypeEnum(string enumValueString)
        {
            // Only the exact empty string maps to DEFAULT; null skips this test and reaches
            // Enum.Parse, which throws ArgumentNullException.
            if (enumValueString == "")
            {
                return UserAttendanceClientTypeEnum.DEFAULT;
            }
            return (UserAttendanceClientTypeEnum)Enum.Parse(typeof(UserAttendanceClientTypeEnum), enumValueString, true);
        }
    }

    /// <summary>
    /// Add, remove and reset raise CollectionChanged, so a view bound to the list updates without
    /// further calls.
    /// </summary>
    public class UserAttendanceDataList : System.Collections.ObjectModel.ObservableCollection<UserAttendanceData>
    {
    }
}
