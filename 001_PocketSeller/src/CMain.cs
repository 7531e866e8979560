/*
 * Entry point: creates FMain, keeps it in CForms.frmMain, runs its message loop and swallows
 * escaping exceptions.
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
            catch
            { }
        }
    }
}
