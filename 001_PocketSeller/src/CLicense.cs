/*
 * Licence check and the serial number of this machine. No key can be validated here, so every
 * product code and licence number is refused: the program stays unregistered and runs as its
 * 60-day trial. The serial number is the machine's own ID, shown in the settings for
 * registration.
 */
using System.IO;

namespace Pocket_Seller
{
    public static class CLicense
    {
        /// <summary>
        /// Version the key unlocks: 0 unregistered (trial), 1 standard, 2 professional. Always 0.
        /// </summary>
        public static int Success(string kodProduktu, string nrLicencji)
        {
            return 0;
        }

        /// <summary>
        /// First 16 digits of the machine ID, as DDDD-DDDD-DDDD-DDDD; "" when the machine has none.
        /// </summary>
        public static string GetSerial()
        {
            foreach (string file in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(file))
                {
                    string id = File.ReadAllText(file).Trim().ToUpper();
                    if (id.Length >= 16)
                        return string.Format("{0}-{1}-{2}-{3}", id.Substring(0, 4), id.Substring(4, 4), id.Substring(8, 4), id.Substring(12, 4));
                }
            }
            return "";
        }
    }
}
