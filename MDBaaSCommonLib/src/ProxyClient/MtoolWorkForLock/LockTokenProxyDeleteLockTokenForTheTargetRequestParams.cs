namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
	/// <summary>
	/// LockToken.DeleteLockTokenForTheTargetの入力用パラメータクラスです。
	/// </summary>
	public class LockTokenProxyDeleteLockTokenForTheTargetRequestParams
	{
		
			      /// <summary>
		      /// param_LockToken_target_where
		      /// </summary>
		       public string param_LockToken_target_where;
                   /// <summary>
		      /// TOKEN
		      /// </summary>
		       public string TOKEN;
       }
}
