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
            FtpClient oFTP = null;

            try
            {
				Xceed.Ftp.Licenser.LicenseKey = LicenseKey;
                oFTP = new FtpClient();
                oFTP.Connect(FtpHost, FtpPort);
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
            }
            catch
            {
                // Any exception gives false, including one from a null folder argument.
                bResult = false;
            }
            finally
            {
                if (oFTP != null)
                    oFTP.Disconnect();
            }

            return bResult;
        }

        public static bool Test(string FtpHost, string UserName, string UserPass, int FtpPort)
        {
            bool bResult = true;
            FtpClient oFTP = null;

            try
            {
                Xceed.Ftp.Licenser.LicenseKey = LicenseKey;
                oFTP = new FtpClient();
                oFTP.Connect(FtpHost, FtpPort);
                oFTP.Login(UserName, UserPass);
            }
            catch
            {
                bResult = false;
            }
            finally
            {
                if (oFTP != null)
                    oFTP.Disconnect();
            }

            return bResult;

        }
	}
}
