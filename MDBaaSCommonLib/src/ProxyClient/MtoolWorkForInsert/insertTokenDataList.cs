using System.Collections.ObjectModel;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenの値を返すクラスです。jsonシリアライズして返します。
	/// </summary>
	public class insertTokenDataList : ObservableCollection<insertTokenData>
	{
	}
}
