/*
 * Holds one card-link row: an int PID, the HRGroupUserPID of the group user it belongs to, and the
 * FelicaID string. Each property setter stores into its private backing field and then raises
 * PropertyChanged, so WPF bindings refresh. The NonNull getters give plain ints for code that
 * cannot take null. HRGroupUserFelicaDataList is the observable collection that HRGroupUserData
 * keeps as FelicaList, and the card registration request carries one of these rows.
 */
using System;
using System.Runtime.Serialization;

using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    /// <summary>
    /// Bindable link between a group user and one card ID.
    /// </summary>
    public class HRGroupUserFelicaData : System.ComponentModel.INotifyPropertyChanged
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
                // The event fires on every assignment, even when the value is unchanged, and only
                // after the field is stored, so handlers read the new value.
                OnPropertyChanged("PID");
            }
        }
        [IgnoreDataMember]
        public int PIDNonNull {
            get {
                // When PID is null, the library's default for int is returned through an (int)
                // unboxing cast, so a row whose real PID equals that default cannot be told apart
                // here.
                if (!PID.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return PID.Value;
                }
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

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        private string __FelicaID;
        
        /// <summary>
        /// Card ID as a string; uniqueness is checked by the server during registration, not here.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("string", true)]
        public string FelicaID
        {
            get
            {
                return this.__FelicaID;
            }
            set
            {
                this.__FelicaID = value;
                OnPropertyChanged("FelicaID");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // With no subscriber the event field is null, and invoking it would throw
            // NullReferenceException.
            if (this.PropertyChanged == null)
                return;
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// Every field is a nullable int or string, so the shallow clone is independent of the
        /// original.
        /// </summary>
        public HRGroupUserFelicaData CloneShallow() {
            // MemberwiseClone also copies the PropertyChanged delegate, so handlers subscribed to
            // the original also fire for changes made on the clone, with the clone as sender.
            return (HRGroupUserFelicaData)this.MemberwiseClone();
        }
        /// <summary>
        /// Events fire from both the setters and the explicit calls, so each property is announced
        /// twice.
        /// </summary>
        internal void CopyPropertiesFrom(HRGroupUserFelicaData source_obj) {
            // A null source_obj throws NullReferenceException here, before any field of this
            // object changes.
            this.PID = source_obj.PID;
            this.HRGroupUserPID = source_obj.HRGroupUserPID;
            this.FelicaID = source_obj.FelicaID;
            this.OnPropertyChanged("PID");
            this.OnPropertyChanged("HRGroupUserPID");
            this.OnPropertyChanged("FelicaID");
        }
    }

    /// <summary>
    /// Add, remove and reset raise CollectionChanged, which HRGroupUserData handles for its
    /// FelicaList.
    /// </summary>
    public class HRGroupUserFelicaDataList : System.Collections.ObjectModel.ObservableCollection<HRGroupUserFelicaData>
    {
    }
}
