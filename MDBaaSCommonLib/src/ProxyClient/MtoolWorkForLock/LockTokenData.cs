/*
 * Keeps one lock record in four string properties; each setter stores its value first and then
 * raises PropertyChanged with the property's name, even when the new value equals the old one.
 */
using System.ComponentModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    /// <summary>
    /// One lock on a target: the holder's token, user and host. Raises PropertyChanged from every
    /// setter, so bound views follow each change.
    /// </summary>
    public class LockTokenData : INotifyPropertyChanged
    {
        private string __target;
        private string __token;
        private string __user;
        private string __host;

        public LockTokenData()
        {
        }
        public string target
        {
            get
            {
                return __target;
            }
            set
            {
                this.__target = value;

                OnPropertyChanged("target");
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
        public string user
        {
            get
            {
                return __user;
            }
            set
            {
                this.__user = value;

                OnPropertyChanged("user");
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

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing while no handler is subscribed. Being virtual, a subclass can intercept
        /// every change. The names passed by the setters must match the property names exactly,
        /// since listeners look changes up by name.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
