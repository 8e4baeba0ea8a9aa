/*
 * Request body for the check-and-set call: TOKEN carries the proxy token, step1 the lock record to
 * insert, and step2 the target whose current lock is read back.
 */
namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomProxyCheckAndSetRequestParams
    {
		public string TOKEN = null;

		public LockCustomStep1LockTokenProxyInsertLockTokenRequestParams step1 = new LockCustomStep1LockTokenProxyInsertLockTokenRequestParams();

		public LockCustomStep2LockTokenProxyGetLockTokenRequestParams step2 = new LockCustomStep2LockTokenProxyGetLockTokenRequestParams();

		public LockCustomProxyCheckAndSetRequestParams() : base()
        {
			step1 = new LockCustomStep1LockTokenProxyInsertLockTokenRequestParams();
			step2 = new LockCustomStep2LockTokenProxyGetLockTokenRequestParams();
		}
    }
}
