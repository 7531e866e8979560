/*
 * Online update check started from the About tab of the options. Asks the update web service
 * (UpdateServer.ServiceMain) whether a newer version of the program exists for this processor.
 * If it does and the user agrees, the package is downloaded to CTools.GetCabPath() while the
 * progress bar moves, then handed to the installer. A Windows CE device runs the CAB through
 * wceload; this host has no installer for it, so the stand-in only reports where the package
 * lies (the next start deletes it, FMain). Errors are shown through CError.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Pocket_Seller
{
    public class CUpdate
    {
        private Form owner;
        private ProgressBar progress;

        public CUpdate(Form owner, ProgressBar progress)
        {
            this.owner = owner;
            this.progress = progress;
        }

        public void CheckVersion()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                UpdateServer.ServiceMain service = new UpdateServer.ServiceMain();
                UpdateServer.UpdateInfo info = service.GetUpdateInfo(COptions.AppName, RuntimeInformation.ProcessArchitecture.ToString(), COptions.GetVersion());
                Cursor.Current = Cursors.Default;

                if (!info.IsAvaible)
                {
                    CMessages.MessageOk("Używasz najnowszej wersji programu (" + COptions.GetVersion() + ").");
                    return;
                }
                if (CMessages.MessageYesNo("Dostępna jest nowa wersja programu: " + info.NewVersion + ". Pobrać i zainstalować?") != DialogResult.Yes)
                    return;

                // repaint what the question box covered: nothing is pumped while downloading
                owner.Update();
                string cab = CTools.GetCabPath();
                Download(info.Url, cab);
                Install(cab);
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                CError.ShowStdError(e);
            }
        }

        private void Download(string url, string file)
        {
            Cursor.Current = Cursors.WaitCursor;
            progress.Minimum = 0;
            progress.Maximum = 100;
            progress.Value = 0;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(file, FileMode.Create))
            {
                long size = response.ContentLength;
                long done = 0;
                byte[] buffer = new byte[8192];
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, n);
                    done += n;
                    if (size > 0)
                    {
                        progress.Value = (int)(done * 100 / size);
                        progress.Refresh();
                    }
                }
            }
            progress.Value = 100;
            Cursor.Current = Cursors.Default;
        }

        // Stand-in for the device's CAB installer (wceload).
        private void Install(string cab)
        {
            CMessages.MessageOk("Nowa wersja programu została pobrana do pliku " + cab + ". Zainstaluj ją i uruchom program ponownie.");
        }
    }
}
