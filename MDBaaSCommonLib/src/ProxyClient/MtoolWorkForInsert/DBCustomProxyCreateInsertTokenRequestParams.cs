/*
 * Request body for CreateInsertToken: a TOKEN string plus step1, a list of entries that each carry
 * an insertTokenData row and an InsertToken string.
 */
namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenの入力用パラメータクラスです。
	/// </summary>
	public class DBCustomProxyCreateInsertTokenRequestParams
	{
		/// <summary>
		/// 空のインスタンスを初期化します。
		/// </summary>
		public DBCustomProxyCreateInsertTokenRequestParams()
		{
			// After construction step1 is an empty list, so callers can Add entries without a null
			// check.
			step1 = new DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParamsList();
		}
	
		      /// <summary>
		      /// step1
		      /// </summary>
		      public DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParamsList step1 = new DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParamsList();
                   /// <summary>
		      /// TOKEN
		      /// </summary>
		       public string TOKEN;
       }
}
