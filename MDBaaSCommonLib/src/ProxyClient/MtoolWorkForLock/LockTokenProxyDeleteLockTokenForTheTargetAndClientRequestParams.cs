namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
	/// <summary>
	/// LockToken.DeleteLockTokenForTheTargetAndClientの入力用パラメータクラスです。
	/// </summary>
	public class LockTokenProxyDeleteLockTokenForTheTargetAndClientRequestParams
	{
		
			      /// <summary>
		      /// param_LockToken_target_where
		      /// </summary>
		       public string param_LockToken_target_where;
                   /// <summary>
		      /// param_LockToken_token_where
		      /// </summary>
		       public string param_LockToken_token_where;
                   /// <summary>
		      /// TOKEN
		      /// </summary>
		       public string TOKEN;
       }
}
