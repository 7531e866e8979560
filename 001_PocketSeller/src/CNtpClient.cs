/*
 * SNTP client (RFC 4330): asks one time server over UDP port 123 for its clock, works out how far
 * the local clock is off, and on request sets the system clock. Every failure (no answer within
 * 5 s, a bad reply, no right to set the clock) is thrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Pocket_Seller
{
    public class CNtpClient
    {
        string host;

        public CNtpClient(string host)
        {
            this.host = host;
        }

        public void Connect(bool updateSystemTime)
        {
            byte[] data = new byte[48];
            data[0] = 0x1B;                 // version 3, mode 3 (client)

            DateTime sent;
            DateTime received;
            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 5000;
                udp.Connect(host, 123);
                sent = DateTime.UtcNow;
                udp.Send(data, data.Length);
                IPEndPoint remote = null;
                data = udp.Receive(ref remote);
                received = DateTime.UtcNow;
            }

            // mode 4 (server); stratum 0 is a refusal ("kiss of death")
            if (data.Length < 48 || (data[0] & 7) != 4 || data[1] == 0)
                throw new InvalidOperationException("Niepoprawna odpowiedź serwera czasu " + host);

            // ((T2 - T1) + (T3 - T4)) / 2: server receive and transmit times against ours
            TimeSpan offset = TimeSpan.FromTicks(((GetTime(data, 32) - sent) + (GetTime(data, 40) - received)).Ticks / 2);

            if (updateSystemTime)
                SetSystemTime(DateTime.UtcNow + offset);
        }

        /// <summary>
        /// NTP timestamp at pos: seconds since 1900 (or since 2036 once the counter wraps) and a
        /// binary fraction, both big-endian.
        /// </summary>
        static DateTime GetTime(byte[] data, int pos)
        {
            uint seconds = (uint)(data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3]);
            uint fraction = (uint)(data[pos + 4] << 24 | data[pos + 5] << 16 | data[pos + 6] << 8 | data[pos + 7]);
            DateTime era = (seconds & 0x80000000) != 0 ? new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc) : new DateTime(2036, 2, 7, 6, 28, 16, DateTimeKind.Utc);
            return era.AddTicks(seconds * TimeSpan.TicksPerSecond + (long)(fraction * (double)TimeSpan.TicksPerSecond / 4294967296.0));
        }

        [StructLayout(LayoutKind.Sequential)]
        struct Timespec
        {
            public long tv_sec;
            public long tv_nsec;
        }

        [DllImport("libc", SetLastError = true)]
        static extern int clock_settime(int clockId, ref Timespec time);

        static void SetSystemTime(DateTime utc)
        {
            long ticks = (utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;
            Timespec time = new Timespec();
            time.tv_sec = ticks / TimeSpan.TicksPerSecond;
            time.tv_nsec = ticks % TimeSpan.TicksPerSecond * 100;
            if (clock_settime(0, ref time) != 0)            // CLOCK_REALTIME
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
