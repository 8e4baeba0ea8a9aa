/*
 * Client for the lock-token endpoints. It has two methods, and each posts its parameter object
 * through a new ProxyClientGeneralRequest to its own script under the base URL, then returns that
 * script's typed result. DeleteLockTokenForTheTarget sends a target filter and TOKEN, and
 * DeleteLockTokenForTheTargetAndClient adds a token filter. Exceptions come back as results and
 * are not thrown.
 */
using System;

using System.Runtime.Serialization.Json;
using System.Threading.Tasks;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    /// <summary>
    /// Proxyクライアントクラス。プロキシサーバと接続し、プロキシサーバにて実行されるメソッドを呼び出します。
    /// </summary>
    public class LockTokenProxyClient : ProxyClientBase
    {

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public LockTokenProxyClient()
            : base("https://www.zalvolia.co.jp/proxy_lock/")
        {
                
        }

        /// <summary>
        /// ベースURLを与えてインスタンスを初期化します。
        /// </summary>
        /// <param name="baseURL">使用するベースURL</param>
        public LockTokenProxyClient(string baseURL)
            : base(baseURL)
        {
                
        }

		/// <summary>
		/// LockToken.DeleteLockTokenForTheTargetメソッドを実行するためのリクエストを送信します。
		/// </summary>
		/// <param name="param">関数の入力パラメータ</param>
		/// <returns >LockTokenProxyDeleteLockTokenForTheTargetProxyResult.</returns>
		public async Task<LockTokenProxyDeleteLockTokenForTheTargetProxyResult> DeleteLockTokenForTheTarget(LockTokenProxyDeleteLockTokenForTheTargetRequestParams param)
		{
		   try
		   {
				// The type arguments tie the request to its parameter and result classes, and a
				// new instance on each call keeps calls independent.
				var client = new ProxyClientGeneralRequest<LockTokenProxyDeleteLockTokenForTheTargetRequestParams, LockTokenProxyDeleteLockTokenForTheTargetProxyResult>();

				// The script name resolves relative to BaseURL, so a base URL without a trailing
				// slash loses its last path segment.
				return await client.Execute(new Uri(new Uri(BaseURL), "proxyserver-LockToken-DeleteLockTokenForTheTarget.php"), param);
			}
			catch(Exception ex)
			{
				// An exception from building the Uri or from the request comes back as a result
				// with the status "NGinClient" and the exception message, so callers have to check
				// the status rather than catch.
				return new LockTokenProxyDeleteLockTokenForTheTargetProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
			}
		}


		/// <summary>
		/// LockToken.DeleteLockTokenForTheTargetAndClientメソッドを実行するためのリクエストを送信します。
		/// </summary>
		/// <param name="param">関数の入力パラメータ</param>
		/// <returns >LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult.</returns>
		public async Task<LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult> DeleteLockTokenForTheTargetAndClient(LockTokenProxyDeleteLockTokenForTheTargetAndClientRequestParams param)
		{
		   try
		   {
				var client = new ProxyClientGeneralRequest<LockTokenProxyDeleteLockTokenForTheTargetAndClientRequestParams, LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult>();

				// Same pattern as DeleteLockTokenForTheTarget, with its own script and a parameter
				// type that carries both where filters.
				return await client.Execute(new Uri(new Uri(BaseURL), "proxyserver-LockToken-DeleteLockTokenForTheTargetAndClient.php"), param);
			}
			catch(Exception ex)
			{
				// Failures are mapped the same way, to the status "NGinClient" plus the exception
				// message.
				return new LockTokenProxyDeleteLockTokenForTheTargetAndClientProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
			}
		}


                                            
}
}
