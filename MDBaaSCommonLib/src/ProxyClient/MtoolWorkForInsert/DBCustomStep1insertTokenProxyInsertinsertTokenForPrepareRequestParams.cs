using System.Collections.Generic;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenに渡す引数(DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParams)List.
	/// </summary>
	public class DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParams
	{   
		
		      /// <summary>
		      /// insertTokenObj
		      /// </summary>
		       public insertTokenData insertTokenObj = new insertTokenData();
                   /// <summary>
		      /// InsertToken
		      /// </summary>
		       public string InsertToken;
       }
}
