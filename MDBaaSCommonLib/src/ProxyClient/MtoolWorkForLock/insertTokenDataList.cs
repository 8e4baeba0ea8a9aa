/*
 * Observable list of insertTokenData records; it adds no members to ObservableCollection.
 */
using System.Collections.ObjectModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class insertTokenDataList : ObservableCollection<insertTokenData>
    {
        public insertTokenDataList()
        {
        }

    }



}
