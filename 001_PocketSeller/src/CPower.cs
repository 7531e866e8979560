/*
 * Battery charge for the status strip of the main window, read from the first battery the kernel
 * reports under /sys/class/power_supply. A machine without one runs on mains and reports 100.
 */
using System.IO;

namespace Pocket_Seller
{
    public static class CPower
    {
        const string PowerSupply = "/sys/class/power_supply";

        /// <summary>
        /// Percent 0..100; 255 when the battery cannot be read, which FMain ignores.
        /// </summary>
        public static int GetPower()
        {
            if (!Directory.Exists(PowerSupply))
                return 100;

            foreach (string dir in Directory.GetDirectories(PowerSupply))
            {
                string capacity = Path.Combine(dir, "capacity");
                if (File.Exists(capacity))
                {
                    try
                    {
                        return int.Parse(File.ReadAllText(capacity).Trim());
                    }
                    catch
                    {
                        return 255;
                    }
                }
            }
            return 100;
        }
    }
}
