/*
 * Observable list of lock records that raises CollectionChanged on changes; it adds no members.
 */
using System.Collections.ObjectModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockTokenDataList : ObservableCollection<LockTokenData>
    {
        public LockTokenDataList()
        {
        }

    }



}
