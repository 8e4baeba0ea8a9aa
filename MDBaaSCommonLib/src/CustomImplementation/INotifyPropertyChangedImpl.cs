/*
 * Base class giving subclasses a protected OnPropertyChanged that raises PropertyChanged, with
 * this instance as sender, whenever anyone is subscribed.
 */
using System.ComponentModel;

namespace MDBaaSCommonLib.CustomImplementation
{
    public class INotifyPropertyChangedImpl:INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
