/*
 * Client for the insert-token endpoint. CreateInsertToken posts its parameters through a
 * ProxyClientGeneralRequest to a script under the base URL and returns the typed result. Any
 * exception is turned into a client-side error result.
 */
using System;

using System.Runtime.Serialization.Json;
using System.Threading.Tasks;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
    /// <summary>
    /// Proxyクライアントクラス。プロキシサーバと接続し、プロキシサーバにて実行されるメソッドを呼び出します。
    /// </summary>
    public class DBCustomProxyClient : ProxyClientBase
    {

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public DBCustomProxyClient()
            : base("https://www.zalvolia.co.jp/db_insert/")
        {
                
        }

        /// <summary>
        /// ベースURLを与えてインスタンスを初期化します。
        /// </summary>
        /// <param name="baseURL">使用するベースURL</param>
        public DBCustomProxyClient(string baseURL)
            : base(baseURL)
        {
                
        }

		/// <summary>
		/// DB_Custom.CreateInsertTokenメソッドを実行するためのリクエストを送信します。
		/// </summary>
		/// <param name="param">関数の入力パラメータ</param>
		/// <returns >DBCustomProxyCreateInsertTokenProxyResult.</returns>
		public async Task<DBCustomProxyCreateInsertTokenProxyResult> CreateInsertToken(DBCustomProxyCreateInsertTokenRequestParams param)
		{
		   try
		   {
				// A new request object is created on each call, so calls share no request state.
				var client = new ProxyClientGeneralRequest<DBCustomProxyCreateInsertTokenRequestParams, DBCustomProxyCreateInsertTokenProxyResult>();

				// Uri(Uri, string) resolves relatively: a base URL that ends in '/' gets the
				// script name appended, while one without it has its last path segment replaced.
				return await client.Execute(new Uri(new Uri(BaseURL), "proxyserver-DB-CreateInsertToken.php"), param);
			}
			catch(Exception ex)
			{
				// Exceptions from building the Uri or from the request are not propagated; they
				// come back with the status "NGinClient" and the exception message appended.
				return new DBCustomProxyCreateInsertTokenProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
			}
		}


                                            
}
}
