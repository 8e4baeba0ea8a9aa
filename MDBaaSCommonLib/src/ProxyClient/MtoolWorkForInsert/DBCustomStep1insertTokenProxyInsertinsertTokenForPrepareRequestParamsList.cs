using System.Collections.ObjectModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenに渡す引数(DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParams)のリストです。
	/// </summary>
	public class DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParamsList : ObservableCollection<DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParams>
	{
	}
}
