/*
 * Bindable record of an id, host, token, corresponding id and creation time, where each setter
 * raises PropertyChanged. The NonNull getters give a fallback for unset ids. The clone and copy
 * helpers duplicate a record, either as a new object or into an existing one.
 */
using System;
using System.ComponentModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class insertTokenData : INotifyPropertyChanged
    {
        private System.Nullable<int> __PID;
        private string __host;
        private string __token;
        private System.Nullable<int> __correspondingPID;
        private object __CreatedDateTime;



        public insertTokenData()
        {
        }
        public System.Nullable<int> PID
        {
            get
            {
                return __PID;
            }
            set
            {
                this.__PID = value;

                OnPropertyChanged("PID");
            }
        }
        /// <summary>
        /// When PID is null this returns the shared default for int, so callers needing a plain int
        /// avoid the InvalidOperationException that Value would throw.
        /// </summary>
        public int PIDNonNull
        {
            get
            {
                if (PID.HasValue == false)
                {
                    // 空値対策
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                }

                // 非空値
                return PID.Value;
            }
        }
        public string host
        {
            get
            {
                return __host;
            }
            set
            {
                this.__host = value;

                OnPropertyChanged("host");
            }
        }
        public string token
        {
            get
            {
                return __token;
            }
            set
            {
                this.__token = value;

                OnPropertyChanged("token");
            }
        }
        public System.Nullable<int> correspondingPID
        {
            get
            {
                return __correspondingPID;
            }
            set
            {
                this.__correspondingPID = value;

                OnPropertyChanged("correspondingPID");
            }
        }
        /// <summary>
        /// Same fallback as PIDNonNull, applied to correspondingPID.
        /// </summary>
        public int correspondingPIDNonNull
        {
            get
            {
                if (correspondingPID.HasValue == false)
                {
                    // 空値対策
                    return (int)MDBaaSCommonLib.Default.DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int));
                }

                // 非空値
                return correspondingPID.Value;
            }
        }
        /// <summary>
        /// Typed as object, so any value is accepted and stored as given.
        /// </summary>
        public object CreatedDateTime
        {
            get
            {
                return __CreatedDateTime;
            }
            set
            {
                this.__CreatedDateTime = value;

                OnPropertyChanged("CreatedDateTime");
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(name));

        }
        /// <summary>
        /// MemberwiseClone also copies the event's delegate field, so the clone starts with the
        /// same subscribers, and CreatedDateTime refers to the same object.
        /// </summary>
        public insertTokenData CloneShallow()
        {
            return (insertTokenData)this.MemberwiseClone();
        }

        /// <summary>
        /// Copies through the setters rather than the fields, so this object's subscribers are told
        /// of each change.
        /// </summary>
        internal void CopyPropertiesFrom(insertTokenData source_obj)
        {
            this.PID = source_obj.PID;
            this.host = source_obj.host;
            this.token = source_obj.token;
            this.correspondingPID = source_obj.correspondingPID;
            this.CreatedDateTime = source_obj.CreatedDateTime;

            // Each setter above has already raised its own notification, so subscribers receive
            // each of these five names twice.
            OnPropertyChanged("PID");
            OnPropertyChanged("host");
            OnPropertyChanged("token");
            OnPropertyChanged("correspondingPID");
            OnPropertyChanged("CreatedDateTime");
        }
    }


}
