/*
 * Entry point: creates FMain, keeps it in CForms.frmMain, runs its message loop and shows the
 * message of an escaping exception.
 */
using System;
using System.Windows.Forms;

namespace Pocket_Seller
{
    static class CMain
    {
        [MTAThread]
        static void Main()
        {
            try
            {
                CForms.frmMain = new FMain();
                Application.Run(CForms.frmMain);
            }
            catch (Exception e)
            {
                CError.ShowStdError(e);
            }
        }
    }
}
