/*
 * Holds the loopback address, the localhost host name and the default HTTP and HTTPS ports.
 */
namespace JalteZa.Http;

internal static class NetworkConstants
{
    internal const string LocalhostIpAddress = "127.0.0.1";
    internal const string LocalhostSymbolicName = "localhost";
    internal const int HttpPort = 80;
    internal const int HttpsPort = 443;
}
