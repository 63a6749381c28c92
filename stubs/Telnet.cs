// Stand-in for the DX cluster connection (telnet spots): not enabled, so no spots arrive.
namespace ZalleDor
{
    public class TelnetWorker
    {
        int keepAliveCounter = 0;

        public bool TelnetEnabled()
        {
            return false;
        }

        // 0 is a telnet cluster as the source of spots.
        public int TelnetDXDataSource()
        {
            return 0;
        }

        public bool TelnetKeepAliveEnabled()
        {
            return false;
        }

        public void IncrementKeepAliveCounter()
        {
            keepAliveCounter++;
        }
    }
}
