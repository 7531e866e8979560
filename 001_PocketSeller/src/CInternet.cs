/*
 * Whether a network connection is up: some interface other than loopback or a tunnel is
 * operational.
 */
using System.Net.NetworkInformation;

namespace Pocket_Seller
{
    public static class CInternet
    {
        public static bool CheckConnection()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch
            {
                return false;
            }
        }
    }
}
