/*
 * Holds a token and the primary key it corresponds to, as plain get/set properties with no checks.
 */
using System.Runtime.Serialization.Json;

using MDBaaSCommonLib.ProxyClient.MtoolWorkForLock;
using MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert;


namespace MDBaaSCommonLib.ProxyClient.Internal
{
    public class SetPrimaryKeyValueForInsertTokenParam
    {
        public string Token{ get; set; }
        public int CorrespondingPID { get; set; }
    }
    
}
