// Stand-in for TCP networking with a server PC (network logging, band and chat): off, and no
// connection is made.
namespace ZalleDor
{
    public static class NetworkLogging
    {
        public static bool TCPNetworkLogging = false;
        public static bool TCPNetworkClient = false;
    }

    public static class NetworkBandAndChat
    {
        public static string ServerName = "";
    }

    public static class NBaC
    {
        public static bool ClientConnectionStatus()
        {
            return false;
        }

        // Asks the TCP clients to load the log file again; with no connection there is no one to tell.
        public static void SendFileChangedToClients()
        {
        }
    }
}
