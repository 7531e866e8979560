/*
 * Stand-in for OpenNETCF.Net (the device's Smart Device Framework). ConnectionManager asks the
 * device's Connection Manager to dial the default internet connection (GPRS, ActiveSync). Here
 * the network is either up or not and there is nothing to dial: both calls leave it as it is,
 * and the callers check the connection again themselves afterwards.
 */
namespace OpenNETCF.Net
{
	public class ConnectionManager
	{
		public void Connect()
		{
		}

		public void RequestDisconnect()
		{
		}
	}
}

namespace OpenNETCF.Net.NetworkInformation
{
	// Pocket_Seller.cs imports this namespace and uses nothing from it; a namespace exists in an
	// assembly only through a type, so this one holds it.
	public static class NamespaceAnchor
	{
	}
}
