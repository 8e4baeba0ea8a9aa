/*
 * Client for the card-record proxy endpoints. Each method builds a typed request, sends the params
 * to a PHP script resolved against BaseURL, and returns the typed result. Any exception on that
 * path is caught and turned into a result with status "NGinClient" and the exception message, so
 * callers branch on Status instead of catching. The request param classes create their data object
 * up front, so callers can fill its fields directly.
 */
using System;
using System.Threading.Tasks;
using MDBaaSCommonLib;

namespace HRProxyClient
{
    public class HRGroupUserFelicaProxyClient : ProxyClientBase
    {
        /// <summary>
        /// The parameterless constructor uses a fixed default base address; the other constructor
        /// takes one from the caller.
        /// </summary>
        public HRGroupUserFelicaProxyClient()
            : base("https://www.zalvolia.co.jp/proxy_kintai")
        {
        }
        public HRGroupUserFelicaProxyClient(string baseURL)
            : base(baseURL)
        {
        }
        
	public async Task< HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult> GetHRGroupUserFelicaList(HRGroupUserFelicaProxyGetHRGroupUserFelicaListRequestParams param)
	{
            try
            {
                var request = new ProxyClientGeneralRequest<HRGroupUserFelicaProxyGetHRGroupUserFelicaListRequestParams, HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult>();
	        return await request.Execute(new System.Uri(new System.Uri(this.BaseURL), "proxyserver-HRGroupUserFelica-GetHRGroupUserFelicaList.php"), param);
            }
            catch(Exception ex)
            {
	        // The failure is returned as a result object and not rethrown. The message embeds
	        // ex.Message.
	        return new HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult("NGinClient", String.Format("Error Occured while request: {0}", ex.Message));

            }
        }
	public async Task< HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult> UpdateHRGroupUserFelica(HRGroupUserFelicaProxyUpdateHRGroupUserFelicaRequestParams param)
	{
            try
            {
                var request = new ProxyClientGeneralRequest<HRGroupUserFelicaProxyUpdateHRGroupUserFelicaRequestParams, HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult>();
	        return await request.Execute(new System.Uri(new System.Uri(this.BaseURL), "proxyserver-HRGroupUserFelica-UpdateHRGroupUserFelica.php"), param);
            }
            catch(Exception ex)
            {
	        return new HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult("NGinClient", String.Format("Error Occured while request: {0}", ex.Message));

            }
        }
	public async Task< HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult> DeleteHRGroupUserFelica(HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams param)
	{
            try
            {
                var request = new ProxyClientGeneralRequest<HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams, HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult>();
	        // Delete uses the same URL resolution and exception handling as the list method.
	        return await request.Execute(new System.Uri(new System.Uri(this.BaseURL), "proxyserver-HRGroupUserFelica-DeleteHRGroupUserFelica.php"), param);
            }
            catch(Exception ex)
            {
	        return new HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult("NGinClient", String.Format("Error Occured while request: {0}", ex.Message));

            }
        }

    }

    public class HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams
    {
	public string TOKEN;
	/// <summary>
	/// Created here so callers such as DeleteFelicaWindow can set PID and HRGroupUserPID without
	/// allocating the object first.
	/// </summary>
	public HRGroupUserFelicaData HRGroupUserFelicaObj = new HRGroupUserFelicaData();

	public HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams()
	{
	}

    }

    public class HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult : ProxyClientResultBase
    {

	public HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult()
		: base()
	{
	}

	/// <summary>
	/// The client uses this constructor for caught exceptions.
	/// </summary>
	public HRGroupUserFelicaProxyDeleteHRGroupUserFelicaProxyResult(string status, string msg)
		: base(status, msg)
        {
        }
    }

    public class HRGroupUserFelicaProxyGetHRGroupUserFelicaListRequestParams
    {
	public string TOKEN;
	/// <summary>
	/// The filter value: the user PID whose cards are listed.
	/// </summary>
	public int param_HRGroupUserFelica_HRGroupUserPID_where;

	public HRGroupUserFelicaProxyGetHRGroupUserFelicaListRequestParams()
	{
	}

    }

    public class HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult : ProxyClientResultBase
    {
	/// <summary>
	/// The card list; DeleteFelicaWindow binds a list of this type to its grid and removes rows
	/// from it.
	/// </summary>
	public HRGroupUserFelicaDataList Result;

	public HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult()
		: base()
	{
	}

	public HRGroupUserFelicaProxyGetHRGroupUserFelicaListProxyResult(string status, string msg)
		: base(status, msg)
        {
        }
    }

    public class HRGroupUserFelicaProxyUpdateHRGroupUserFelicaRequestParams
    {
	public string TOKEN;
	/// <summary>
	/// Created here for the same reason as in the delete params.
	/// </summary>
	public HRGroupUserFelicaData HRGroupUserFelicaObj = new HRGroupUserFelicaData();

	public HRGroupUserFelicaProxyUpdateHRGroupUserFelicaRequestParams()
	{
	}

    }

    public class HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult : ProxyClientResultBase
    {

	public HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult()
		: base()
	{
	}

	public HRGroupUserFelicaProxyUpdateHRGroupUserFelicaProxyResult(string status, string msg)
		: base(status, msg)
        {
        }
    }

}
