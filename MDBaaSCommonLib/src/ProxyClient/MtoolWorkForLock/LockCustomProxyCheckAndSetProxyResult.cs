/*
 * Reply of the combined check-and-set lock call. Result2 carries the lock record read back for the
 * target, and a null Result2 makes the caller retry.
 */
using System;


namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomProxyCheckAndSetProxyResult : ProxyClientResultBase
    {
		public System.Nullable<int> insert_id1 = null;
		public LockCustomStep2LockTokenProxyGetLockTokenResultParams Result2 = null;

		public LockCustomProxyCheckAndSetProxyResult() : base()
        {
        }

		public LockCustomProxyCheckAndSetProxyResult(string status, string msg)
		    : base(status, msg)
		{
		}
    }
}
