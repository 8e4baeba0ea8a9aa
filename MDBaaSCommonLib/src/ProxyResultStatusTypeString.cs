/*
 * Defines the status strings stored in result objects and maps them to ProxyResultStatusType. The
 * match is exact and case-sensitive, so "ok" or a null value falls through to Unknown.
 */
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Net.Http.Headers;

namespace MDBaaSCommonLib
{
    public static class ProxyResultStatusTypeString
    {
        public const string OK = "OK";
        public const string NGinServer = "NGinServer";
        public const string NGinClient = "NGinClient";

        public static ProxyResultStatusType GetProxyResultStatusTypeFromString(string val)
        {
            switch (val)
            {
                case OK: return ProxyResultStatusType.OK;
                case NGinServer: return ProxyResultStatusType.NGinServer;
                case NGinClient: return ProxyResultStatusType.NGinClient;
                default: return ProxyResultStatusType.Unknown;
            }
        }
    }
}
