/*
 * Insert part of the check-and-set request; CheckAndSetLock fills LockTokenObj with target, token,
 * user and host.
 */
namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomStep1LockTokenProxyInsertLockTokenRequestParams
    {
		public string InsertToken = null;
		public LockTokenData LockTokenObj = new LockTokenData();

		public LockCustomStep1LockTokenProxyInsertLockTokenRequestParams() : base()
        {
		}
    }
}
