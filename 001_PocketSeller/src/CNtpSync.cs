/*
 * Runs NTP time synchronisation on a background thread. Each listed server is tried in turn with
 * CNtpClient.Connect(true), and an exception from one server is swallowed so the loop goes on to
 * the next.
 */
using System.Threading;

namespace Pocket_Seller
{
	public class CNtpSync
	{
		private static Thread thread;

		private static string[] TimeServer = new string[4]{
														 "info.cyf-kr.edu.pl",
														 "ntp.certum.pl",
														 "time.atman.pl",
														 "clock.isc.org" };

		public static void Synchronize()
		{
			CNtpClient time;
			foreach(string serwer in TimeServer)
			{
				try
				{
					time = new CNtpClient(serwer);
					time.Connect(true);
				}
				catch {}
			}
		}

		public static void StartThread()
		{
			thread = new Thread(new ThreadStart(Synchronize));
			thread.Start();
		}

		public static void StopThread()
		{
			// Gives the loop up to one second to finish on its own before the thread is aborted.
			thread.Join(1000);
			thread.Abort();
		}
	}
}
