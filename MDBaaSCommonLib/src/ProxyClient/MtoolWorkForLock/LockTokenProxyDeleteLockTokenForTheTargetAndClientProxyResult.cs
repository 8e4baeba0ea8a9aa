namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
	/// <summary>
	/// LockToken.DeleteLockTokenForTheTargetAndClientの戻り値クラスです。
	/// </summary>
	public class LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult : ProxyClientResultBase
	{
		/// <summary>
		/// 空のインスタンスを初期化します。
		/// </summary>
		public LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult()
		{

		}

		/// <summary>
		/// 指定したステータスとメッセージでインスタンスを初期化します。
		/// </summary>
		/// <param name="status">ステータス</param>
		/// <param name="msg">メッセージ</param>
		public LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult(string status, string msg)
			: base(status, msg)
		{

		}
       }
}
