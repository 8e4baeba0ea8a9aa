/*
 * Lock record returned by the read-back; it adds nothing to LockTokenData, whose target and token
 * decide success.
 */
namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomStep2LockTokenProxyGetLockTokenResultParams : LockTokenData
    {
        public LockCustomStep2LockTokenProxyGetLockTokenResultParams() : base()
        {
        }
    }
}
