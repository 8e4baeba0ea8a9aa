namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
	/// <summary>
	/// LockToken.DeleteLockTokenForTheTargetの戻り値クラスです。
	/// </summary>
	public class LockTokenProxyDeleteLockTokenForTheTargetProxyResult : ProxyClientResultBase
	{
		/// <summary>
		/// 空のインスタンスを初期化。
		/// </summary>
		public LockTokenProxyDeleteLockTokenForTheTargetProxyResult()
		{

		}

		/// <summary>
		/// 指定したステータスとメッセージで初期化。
		/// </summary>
		/// <param name="status">ステータス</param>
		/// <param name="msg">メッセージ</param>
		public LockTokenProxyDeleteLockTokenForTheTargetProxyResult(string status, string msg)
			: base(status, msg)
		{

		}
       }
}
