using System.Runtime.CompilerServices;
using MDBaaSCommonLib.CustomImplementation;

namespace MDBaaSCommonLibForWindows.ForDataContext
{
    /// <summary>
    /// Base of data contexts whose setters raise PropertyChanged under their own name.
    /// </summary>
    public class ObservableObject : INotifyPropertyChangedImpl
    {
        protected void RaisePropertyChanged([CallerMemberName] string name = null)
        {
            OnPropertyChanged(name);
        }
    }
}
