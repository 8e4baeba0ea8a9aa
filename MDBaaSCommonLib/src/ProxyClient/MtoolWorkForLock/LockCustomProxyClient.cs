/*
 * Sends the check-and-set lock request to a PHP endpoint resolved against the base URL. Any
 * exception is turned into a failed result instead of being thrown.
 */
using System;
using System.Threading.Tasks;


namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForLock
{
    public class LockCustomProxyClient : ProxyClientBase
    {
		public LockCustomProxyClient()
			: base("https://www.lockproxy.example/proxy_lock/")
		{
        }

		public LockCustomProxyClient(string baseURL)
			: base(baseURL)
		{
		}


		public async Task<LockCustomProxyCheckAndSetProxyResult> CheckAndSet(LockCustomProxyCheckAndSetRequestParams param)
        {
            try
            {
                ProxyClientGeneralRequest<LockCustomProxyCheckAndSetRequestParams, LockCustomProxyCheckAndSetProxyResult> request = new ProxyClientGeneralRequest<LockCustomProxyCheckAndSetRequestParams, LockCustomProxyCheckAndSetProxyResult>();

                // The relative path is resolved against BaseURL by Uri rules, so a base without a
                // trailing slash would have its last segment replaced.
                return await request.Execute(new Uri(new Uri(this.BaseURL), "proxyserver-Lock-CheckAndSet.php"), param);
            }
            catch (Exception ex)
            {
                return new LockCustomProxyCheckAndSetProxyResult("NGinClient", "Error Occured while request: " + ex.Message);
            }
        }
    }
}
