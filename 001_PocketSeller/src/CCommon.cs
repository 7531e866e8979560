/*
 * Maps a list index to a column name for the knt_ and twr_ tables. Any index outside the listed
 * cases returns an empty string.
 */
using System.Windows.Forms;

namespace Pocket_Seller
{
    class CCommon
    {
        /// <summary>
        /// Indexes 0 to 4 map in order to the five knt_ columns below. For example, 2 gives
        /// knt_Miasto, while -1 or 5 give "".
        /// </summary>
        public static string GetKntColumn(int idx)
        {
            string column = "";
            switch (idx)
            {
                case 0:
                    column = "knt_Kod";
                    break;
                case 1:
                    column = "knt_Nazwa";
                    break;
                case 2:
                    column = "knt_Miasto";
                    break;
                case 3:
                    column = "knt_Adres";
                    break;
                case 4:
                    column = "knt_Nip";
                    break;
            }
            return column;
        }

        /// <summary>
        /// Only 0 and 1 are mapped. For example, 1 gives twr_Nazwa and 2 gives "".
        /// </summary>
        public static string GetTwrColumn(int idx)
        {
            string column = "";
            switch (idx)
            {
                case 0:
                    column = "twr_Kod";
                    break;
                case 1:
                    column = "twr_Nazwa";
                    break;
            }
            return column;
        }
    }
}
