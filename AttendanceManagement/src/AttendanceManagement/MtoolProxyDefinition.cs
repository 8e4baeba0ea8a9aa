/*
 * Declares the proxy security token as a shared string constant.
 */
namespace AttendanceManagement {
    public static class MtoolProxyDefinition {
        public const string PROXY_SECURITY_TOKEN = "YOUR_PROXY_SECURITY_TOKEN";
    }
}
