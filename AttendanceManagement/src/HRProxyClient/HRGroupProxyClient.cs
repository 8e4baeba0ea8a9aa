/*
 * Fetches one group record by token. HRGroupProxyClient resolves a fixed script name against its
 * BaseURL, awaits the generic request executor with the request params, and returns that result.
 * Any exception becomes a result with status NGinClient and the exception message. The request
 * carries the token twice: as a filter field tied to the HRGroup table's TOKEN column, and as a
 * separate TOKEN field. The result exposes the group as HRGroupData.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using MDBaaSNFCLib;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    public class HRGroupProxyClient : ProxyClientBase
    {
        public HRGroupProxyClient() : base("https://www.vendor.example/proxy_kintai") { }

        public HRGroupProxyClient(string baseURL) : base(baseURL) { }

        public async Task<HRGroupProxyGetHRGroupByTokenProxyResult> GetHRGroupByToken(HRGroupProxyGetHRGroupByTokenRequestParams param)
        {
            try
            {
                return await (new ProxyClientGeneralRequest<HRGroupProxyGetHRGroupByTokenRequestParams, HRGroupProxyGetHRGroupByTokenProxyResult>()).Execute(new Uri(new Uri(this.BaseURL), "proxyserver-HRGroup-GetHRGroupByToken.php"), param);
            }
            catch (Exception ex)
            {
                return new HRGroupProxyGetHRGroupByTokenProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
    }

    public class HRGroupProxyGetHRGroupByTokenProxyResult : ProxyClientResultBase
    {
        public HRGroupData Result;

        public HRGroupProxyGetHRGroupByTokenProxyResult() : base() { }
        public HRGroupProxyGetHRGroupByTokenProxyResult(string status, string msg) : base(status, msg) { }
    }

    public class HRGroupProxyGetHRGroupByTokenRequestParams
    {
        [ProxyDataWhereParam("Table=HRGroup,Column=TOKEN,Aggregate=None")]
        public string param_HRGroup_TOKEN_where;
        public string TOKEN;

    }
}
