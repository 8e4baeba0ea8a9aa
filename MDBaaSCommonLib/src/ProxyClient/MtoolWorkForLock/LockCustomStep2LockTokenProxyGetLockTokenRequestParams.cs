/*
 * Read-back part of the request; CheckAndSetLock sets this filter to the target being locked.
 */
namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomStep2LockTokenProxyGetLockTokenRequestParams
    {
		public string param_LockToken_target_where = null;

		public LockCustomStep2LockTokenProxyGetLockTokenRequestParams() : base()
        {
		}
    }
}
