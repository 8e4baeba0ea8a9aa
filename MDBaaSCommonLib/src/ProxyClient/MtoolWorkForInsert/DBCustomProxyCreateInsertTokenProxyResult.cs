using System.Collections.Generic;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenの戻り値クラスです。
	/// </summary>
	public class DBCustomProxyCreateInsertTokenProxyResult : ProxyClientResultBase
	{
		/// <summary>
		/// 空のインスタンスを初期化します。
		/// </summary>
		public DBCustomProxyCreateInsertTokenProxyResult()
		{

		}

		/// <summary>
		/// 指定したステータスとメッセージでインスタンスを初期化します。
		/// </summary>
		/// <param name="status">ステータス</param>
		/// <param name="msg">メッセージ</param>
		public DBCustomProxyCreateInsertTokenProxyResult(string status, string msg)
			: base(status, msg)
		{

		}

				      /// <summary>
		      /// insert_id1
		      /// </summary>
		       public List<int> insert_id1;
                   /// <summary>
		      /// InsertTokenList
		      /// </summary>
		       public List<string> InsertTokenList;
       }
}
