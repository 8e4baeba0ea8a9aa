/*
 * Sends a parameter object as a JSON POST and turns the reply into a typed result object.
 * ProxyClientBase normalizes a base URL; when an environment variable is set it swaps in another
 * scheme, host and port, and it always ends the URL with exactly one slash.
 * ProxyClientGeneralRequest serializes TParam with DataContractJsonSerializer, posts it, and
 * deserializes a successful reply into TResult. On a non-success HTTP status it builds a TResult
 * marked NGinServer instead. ProxyClientResultBase carries that status string and the message, and
 * maps the string to ProxyResultStatusType through ProxyResultStatusTypeString.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http.Headers;

namespace MDBaaSCommonLib
{
    public class ProxyClientBase
    {
        public readonly string BaseURL;

        public ProxyClientBase(string baseURL)
        {
            // MDBAAS_PROXY_URL, when set, takes the place of the scheme, host and port; the path stays.
            string proxy_url = Environment.GetEnvironmentVariable("MDBAAS_PROXY_URL");
            if (!string.IsNullOrEmpty(proxy_url))
            {
                // Both the proxy value and baseURL must be absolute URIs, or the Uri constructor
                // throws; AbsolutePath carries no query or fragment, so any query in baseURL is
                // dropped here.
                baseURL = new Uri(new Uri(proxy_url), new Uri(baseURL).AbsolutePath).ToString();
            }

            BaseURL = Regex.Replace(baseURL, @"\/$", "") + "/";
        }
    }

    public class ProxyClientGeneralRequest<TParam, TResult> 
            where TResult : ProxyClientResultBase, new()
    {
        /// <summary>
        /// Serializes against classType rather than the runtime type of param, and returns the
        /// whole JSON text as a UTF-8 request body.
        /// </summary>
        protected StringContent GetJsonParam(TParam param, Type classType)
        {
            var serializer = new DataContractJsonSerializer(classType);
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, param);
                // Without rewinding, the reader would start at the end of the written data and the
                // body would be empty.
                stream.Position = 0;

                using (var sr = new StreamReader(stream))
                {
                    var jsonText = sr.ReadToEnd();
                    return new StringContent(jsonText, Encoding.UTF8, "application/json");
                }
            }
        }

        /// <summary>
        /// Creates and disposes a new HttpClient for every call; network errors from SendAsync are
        /// not caught and reach the caller as exceptions.
        /// </summary>
        public async Task<TResult> Execute(Uri requestURI, TParam param)
        {
            using (var httpClient = new System.Net.Http.HttpClient())
            {
                using (var postContent = GetJsonParam(param, typeof(TParam)))
                {
                    var req = new System.Net.Http.HttpRequestMessage()
                    {
                        RequestUri = requestURI,
                        Method = System.Net.Http.HttpMethod.Post,
                        Content = postContent
                    };
                    req.Headers.Add("User-Agent", "Zalvolia DBaaS Client");

                    httpClient.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json")
                    );
                    // The Host header gets only the host name from requestURI, without its port.
                    httpClient.DefaultRequestHeaders.Host = requestURI.Host;
                    HttpResponseMessage response = await httpClient.SendAsync(req);

                    using (response)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            var jsonSerializer = new DataContractJsonSerializer(typeof(TResult));

                            // The body is read fully as a string, then re-encoded as UTF-8 bytes
                            // for the serializer.
                            var rebornValJson = await response.Content.ReadAsStringAsync();
                            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(rebornValJson)))
                            {
                                return (TResult)jsonSerializer.ReadObject(ms);
                            }
                        }
                        else
                        {
                            // The new() constraint on TResult is what allows an error result to be
                            // built here without any reply body.
                            var errorRes = new TResult();
                            errorRes._status = ProxyResultStatusTypeString.NGinServer;
                            errorRes.Message = String.Format("Error Occured. HTTP Status:{0} – Reason:{1}",
                                response.StatusCode.ToString(), response.ReasonPhrase);
                            return errorRes;
                        }
                    }
                }
            }
        }
    }

    public class ProxyClientResultBase
    {
        public string Message;
        /// <summary>
        /// A result built through the parameterless constructor starts as NGinClient until a status
        /// is assigned.
        /// </summary>
        public string _status = ProxyResultStatusTypeString.NGinClient;

        public ProxyClientResultBase()
        {
        }

        public ProxyClientResultBase(string status, string msg)
        {
            this._status = status;
            this.Message = msg;
        }

        /// <summary>
        /// Any status string that matches none of the known constants reads as Unknown.
        /// </summary>
        public ProxyResultStatusType Status
        {
            get { return ProxyResultStatusTypeString.GetProxyResultStatusTypeFromString(_status); }
        }
    }
}
