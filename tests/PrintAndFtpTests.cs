/*
 * CFtp.Test and CFtp.Send against the local FTP server that run-tests.sh starts (FTP_HOST,
 * FTP_PORT, FTP_USER, FTP_PASSWORD, FTP_ROOT; defaults 127.0.0.1, 21, user, pass), with the
 * right and a wrong password, and CPrint's text test print on the "Do pliku" port, whose
 * AsciiCE stand-in writes the device file \output.prn (the name the program moves afterwards).
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Pocket_Seller.Tests
{
    public class PrintAndFtpTests
    {
        private static readonly string Host = Env("FTP_HOST", "127.0.0.1");
        private static readonly int Port = int.Parse(Env("FTP_PORT", "21"));
        private static readonly string User = Env("FTP_USER", "user");
        private static readonly string Password = Env("FTP_PASSWORD", "pass");

        private static string Env(string name, string value)
        {
            return Environment.GetEnvironmentVariable(name) ?? value;
        }

        [Fact]
        public void FtpTestLogsInWithTheRightPasswordOnly()
        {
            Assert.True(CFtp.Test(Host, User, Password, Port));
            Assert.False(CFtp.Test(Host, User, Password + "x", Port));
        }

        [Fact]
        public void FtpSendUploadsIntoTheFolderWithTheRightPasswordOnly()
        {
            string root = Environment.GetEnvironmentVariable("FTP_ROOT");
            Assert.False(string.IsNullOrEmpty(root), "FTP_ROOT is not set: run tests/run-tests.sh");
            Directory.CreateDirectory(Path.Combine(root, "wyslane"));
            string remote = Path.Combine(root, "wyslane", "A1_test.ZIP");
            File.Delete(remote);
            string local = Path.Combine(Path.GetTempPath(), "A1_test.ZIP");
            byte[] data = new byte[70000];
            new Random(7).NextBytes(data);
            File.WriteAllBytes(local, data);
            try
            {
                Assert.False(CFtp.Send(Host, User, Password + "x", Port, local, "/wyslane/"));
                Assert.False(File.Exists(remote));

                Assert.True(CFtp.Send(Host, User, Password, Port, local, " /wyslane/ "));
                Assert.Equal(data, File.ReadAllBytes(remote));
            }
            finally
            {
                File.Delete(local);
                File.Delete(remote);
            }
        }

        [Fact]
        public void TextTestPrintGoesToTheOutputFile()
        {
            int type = COptions.PrintType, port = COptions.PrintPort, chars = COptions.PrintChar;
            COptions.PrintType = 0;
            COptions.PrintPort = 10;
            COptions.PrintChar = 0;
            File.Delete(@"\output.prn");
            try
            {
                CPrint printer = new CPrint(COptions.PrintType);
                printer.Test1();
                printer.ShutDown();

                string text = Encoding.GetEncoding(1250).GetString(File.ReadAllBytes(@"\output.prn"));
                Assert.Equal("Wydruk testowy dla trybu tekstowego.\r\n", text);
            }
            finally
            {
                COptions.PrintType = type;
                COptions.PrintPort = port;
                COptions.PrintChar = chars;
                File.Delete(@"\output.prn");
            }
        }
    }
}
