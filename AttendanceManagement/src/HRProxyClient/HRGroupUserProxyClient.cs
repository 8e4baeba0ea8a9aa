/*
 * Fetches every user in one group. HRGroupUserProxyClient resolves a fixed script name against
 * BaseURL, awaits the generic executor typed on the request and result pair, and returns its
 * result. On any exception it instead returns a result with status NGinClient and the exception
 * message. The request filters on the HRGroupUser table's HRGroupPID column, an int that holds 0
 * if never set, and also has a TOKEN field. The result's Result field is an HRGroupUserDataList.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    public class HRGroupUserProxyClient : ProxyClientBase
    {
        public HRGroupUserProxyClient() : base("https://www.vendor.example/proxy_kintai") { }

        public HRGroupUserProxyClient(string baseURL) : base(baseURL) { }

        public async Task<HRGroupUserProxyGetHRGroupUserListProxyResult> GetHRGroupUserList(HRGroupUserProxyGetHRGroupUserListRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRGroupUserProxyGetHRGroupUserListRequestParams, HRGroupUserProxyGetHRGroupUserListProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HRGroupUser-GetHRGroupUserList.php"), param);
            }
            catch (Exception ex)
            {
                return new HRGroupUserProxyGetHRGroupUserListProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
    }

    public class HRGroupUserProxyGetHRGroupUserListProxyResult : ProxyClientResultBase
    {
        public HRGroupUserDataList Result;

        public HRGroupUserProxyGetHRGroupUserListProxyResult() : base() { }
        public HRGroupUserProxyGetHRGroupUserListProxyResult(string status, string msg) : base(status, msg) { }
    }

    public class HRGroupUserProxyGetHRGroupUserListRequestParams
    {
        [ProxyDataWhereParam("Table=HRGroupUser,Column=HRGroupPID,Aggregate=None")]
        public int param_HRGroupUser_HRGroupPID_where;
        public string TOKEN;

    }
}
