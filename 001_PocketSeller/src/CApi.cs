/*
 * Wraps a few native Windows CE coredll calls for the app's forms. One wraps minimizing a form
 * through ShowWindow, and the other launches the system calculator as a separate process.
 * RunCalculator checks two fixed paths in order and passes the first existing one to RunProcess.
 * RunProcess calls CreateProcess and then closes the thread and process handles without waiting
 * for the program. If neither path exists, nothing is launched.
 */
using System;







using System.Windows.Forms;


using System.Data.SqlServerCe;

using System.IO;






using System.Runtime.InteropServices;

using Microsoft.WindowsCE.Forms;


using System.Net.NetworkInformation;











namespace Pocket_Seller
{
    class CApi
    {
        #region IMPORTOWANIE FUNKCJI



        const int SW_MINIMIZED = 6;


        [DllImport("coredll.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("coredll.dll")]
        private static extern int CloseHandle(IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern int CreateProcess(string imageName,
               string cmdLine, IntPtr lpProcessAttributes,
               IntPtr lpThreadAttributes, int boolInheritHandles,
               int dwCreationFlags, IntPtr lpEnvironment,
               IntPtr lpszCurrentDir, byte[] si,
               CApi.ProcessInfo pi);

        /// <summary>
        /// RunProcess reads hProcess and hThread from this object after CreateProcess, so it can
        /// close them.
        /// </summary>
        public class ProcessInfo
        {
            public IntPtr hProcess = IntPtr.Zero;
            public IntPtr hThread = IntPtr.Zero;
            public IntPtr ProcessID = IntPtr.Zero;
            public IntPtr ThreadID = IntPtr.Zero;
        }

        #endregion


        #region OBSLUGA OKIEN - HANDLE

        /// <summary>
        /// Sets border, state and caption buttons on the managed form before the native minimize
        /// call on its handle.
        /// </summary>
        public static void Minimize(Form frm)
        {
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.WindowState = FormWindowState.Normal;
            frm.ControlBox = true;
            frm.MinimizeBox = true;
            frm.MaximizeBox = true;
            ShowWindow(frm.Handle, SW_MINIMIZED);
        }

        #endregion

        #region OBSLUGA PROCESÓW



        private static void RunProcess(string str)
        {
            CApi.ProcessInfo pi = new CApi.ProcessInfo();
            // A zeroed 128-byte buffer for the startup-info argument, which is never filled in.
            byte[] si = new byte[128];
            CApi.CreateProcess(str, "", IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, si, pi);
            CloseHandle(pi.hThread);
            CloseHandle(pi.hProcess);
        }

        public static void RunCalculator()
        {
            string tmp = "";
            // Checked in this order, so calc.exe wins when both exist.
            string[] f = { "\\windows\\calc.exe", "\\windows\\MobileCalculator.exe" };
            foreach (string s in f)
            {
                if (File.Exists(s))
                {
                    tmp = s;
                    break;
                }
            }
            // An empty tmp means neither path exists, so no process is started.
            if (tmp.Length > 0)
            {
                RunProcess(tmp);
            }
        }



        #endregion


    }
}
