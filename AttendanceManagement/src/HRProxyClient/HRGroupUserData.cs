/*
 * Models one group user as a notifying object for data binding and tracks that user's cards. Each
 * of PID, HRGroupPID, username and IsAdmin sits in a private backing field and raises
 * PropertyChanged with its own name on every set. The NonNull helpers substitute the common
 * library's int default for null. The constructor subscribes to FelicaList, and every change to
 * that list raises PropertyChanged for DeleteFelicaButtonVisibility, so a bound view can show a
 * delete control only while cards exist. HRGroupUserDataList is a plain observable collection of
 * these records.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;

using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    public class HRGroupUserData : System.ComponentModel.INotifyPropertyChanged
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

        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        private System.Nullable<int> __IsAdmin;
        
        [DataMember(EmitDefaultValue = false)]
        [ProxyDataType("int", true)]
        public System.Nullable<int> IsAdmin
        {
            get
            {
                return this.__IsAdmin;
            }
            set
            {
                this.__IsAdmin = value;
                OnPropertyChanged("IsAdmin");
            }
        }
        /// <summary>
        /// IsAdmin is stored as an int column rather than a bool. This helper returns the library's
        /// int default when IsAdmin is null.
        /// </summary>
        [IgnoreDataMember]
        public int IsAdminNonNull {
            get {
                if (!IsAdmin.HasValue) {
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                } else {
                    return IsAdmin.Value;
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged == null)
                return;
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// The clone shares FelicaList and the PropertyChanged subscribers with the original. The
        /// list's CollectionChanged handler stays bound to the original, so list changes made
        /// through the clone raise notifications only on the original.
        /// </summary>
        public HRGroupUserData CloneShallow() {
            return (HRGroupUserData)this.MemberwiseClone();
        }
        /// <summary>
        /// Copies only the four columns and leaves FelicaList untouched. Each name is raised twice:
        /// once by its setter and once explicitly.
        /// </summary>
        internal void CopyPropertiesFrom(HRGroupUserData source_obj) {
            this.PID = source_obj.PID;
            this.HRGroupPID = source_obj.HRGroupPID;
            this.username = source_obj.username;
            this.IsAdmin = source_obj.IsAdmin;
            this.OnPropertyChanged("PID");
            this.OnPropertyChanged("HRGroupPID");
            this.OnPropertyChanged("username");
            this.OnPropertyChanged("IsAdmin");
        }

        public HRGroupUserFelicaDataList FelicaList = new HRGroupUserFelicaDataList();
        /// <summary>
        /// Subscribes only to the list created by the field initializer. If a different list is
        /// assigned to the public FelicaList field, the handler stays on the old list and
        /// DeleteFelicaButtonVisibility stops updating.
        /// </summary>
        public HRGroupUserData()
        {
            FelicaList.CollectionChanged += FelicaList_CollectionChanged;
        }

        private void FelicaList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("DeleteFelicaButtonVisibility");
        }

        /// <summary>
        /// In WPF, Hidden rather than Collapsed keeps the control's layout space. For example,
        /// adding the first card raises CollectionChanged, and bound views re-read this property
        /// and get Visible; removing the last card gives Hidden.
        /// </summary>
        public Visibility DeleteFelicaButtonVisibility
        {
            get {
                if (FelicaList.Count > 0) return Visibility.Visible;
                return Visibility.Hidden;
            }
        }
    }

    public class HRGroupUserDataList : System.Collections.ObjectModel.ObservableCollection<HRGroupUserData>
    {
    }
}
