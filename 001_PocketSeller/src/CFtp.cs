/*
 * Wraps the Xceed FTP client in two static helpers: one connects, logs in, optionally changes
 * folder and uploads a file, and the other only connects and logs in. Both set the library license
 * key before creating a client and turn any exception into a false result.
 */
using System;
using System.Data.SqlServerCe;
using Xceed.Ftp;

namespace Pocket_Seller
{
	public class CFtp
	{
	    private static string LicenseKey = "YOUR_XCEED_FTP_LICENSE_KEY";

	    public static bool Send(string FtpHost, string UserName, string UserPass, int FtpPort, string FtpFile, string FtpDir)
        {
            bool bResult = true;

            try
            {
				Xceed.Ftp.Licenser.LicenseKey = LicenseKey;
                FtpClient oFTP = new FtpClient();
                oFTP.Connect(FtpHost);
                oFTP.Login(UserName, UserPass);
                char[] cTrim = { '/', '\\' };
                // Strips spaces and slashes from both ends, so " / out / " becomes "out"; a blank
                // or slash-only folder becomes empty and the file goes to the login folder.
                string sDir = FtpDir.Trim().Trim(cTrim).Trim();
                if (sDir.Length  > 0)
                {
                    oFTP.ChangeCurrentFolder(sDir);
                }
                oFTP.SendFile(FtpFile);
                oFTP.Disconnect();
            }
            catch
            {
                // Any exception gives false, including one from a null folder argument.
                bResult = false;
            }

            return bResult;
        }

        public static bool Test(string FtpHost, string UserName, string UserPass, int FtpPort)
        {
            bool bResult = true;

            try
            {
                Xceed.Ftp.Licenser.LicenseKey = LicenseKey;
                FtpClient oFTP = new FtpClient();
                oFTP.Connect(FtpHost);
                oFTP.Login(UserName, UserPass);
                oFTP.Disconnect();
            }
            catch
            {
                bResult = false;
            }

            return bResult;

        }
	}
}
