/*
 * The update check of the settings (Ustawienia → its update button) against the update server
 * stand-in (stubs/updateserver, started by run-tests.sh on 127.0.0.1:80, the proxy's default
 * address, serving the folder $UPDATE_DIR). Message boxes are read and answered by a WinForms
 * timer while the code under test waits in them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class UpdateTests : IDisposable
    {
        private readonly string updateDir = Environment.GetEnvironmentVariable("UPDATE_DIR");

        public UpdateTests()
        {
            DeleteCab();
        }

        public void Dispose()
        {
            DeleteCab();
            if (updateDir != null)
                foreach (string f in Directory.GetFiles(updateDir, "*.cab"))
                    File.Delete(f);
        }

        // the path with '\' is a file of its own without MONO_IOMAP, and '/' with it
        private static string FindCab()
        {
            foreach (string p in new string[] { CTools.GetCabPath(), CTools.GetCabPath().Replace('\\', '/') })
                if (File.Exists(p))
                    return p;
            return null;
        }

        private static void DeleteCab()
        {
            string p;
            while ((p = FindCab()) != null)
                File.Delete(p);
        }

        private string Package(string version, int size)
        {
            Assert.False(string.IsNullOrEmpty(updateDir), "UPDATE_DIR is not set: run tests/run-tests.sh");
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            File.WriteAllBytes(Path.Combine(updateDir, COptions.AppName + "_" + version + ".cab"), data);
            return Path.Combine(updateDir, COptions.AppName + "_" + version + ".cab");
        }

        // Ustawienia → the update button, its question answered Yes; returns the texts of the boxes that
        // follow, each answered by `answer`, and where the settings' progress bar ended
        private static List<string> CheckVersion(Func<string, DialogResult> answer, out int progress)
        {
            const string question = "Sprawdzić, czy jest dostępna nowa wersja programu?";
            using (FOptions form = new FOptions())
            {
                form.LoadForm();
                Application.DoEvents();
                List<string> boxes = Answer(text => text == question ? DialogResult.Yes : answer(text), () => Click(Field<Control>(form, "buttonUpdate")));
                progress = Field<ProgressBar>(form, "progressUpdate").Value;
                Assert.Equal(question, boxes[0]);
                return boxes.GetRange(1, boxes.Count - 1);
            }
        }

        [Fact]
        public void NewerVersionIsDownloadedToTheCabPath()
        {
            Version v = new Version(COptions.GetVersion());
            string package = Package((v.Major + 1) + ".0.0", 300000);
            Package(COptions.GetVersion(), 10);

            int progress;
            List<string> boxes = CheckVersion(text => DialogResult.Yes, out progress);

            Assert.Equal(2, boxes.Count);
            Assert.StartsWith("Dostępna jest nowa wersja programu: " + (v.Major + 1) + ".0.0.", boxes[0]);
            Assert.StartsWith("Nowa wersja programu została pobrana", boxes[1]);
            Assert.Equal(100, progress);
            string cab = FindCab();
            Assert.NotNull(cab);
            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(cab));
        }

        [Fact]
        public void SameVersionOnlySaysSo()
        {
            Package(COptions.GetVersion(), 10);

            int progress;
            List<string> boxes = CheckVersion(text => DialogResult.Yes, out progress);

            Assert.Equal(new[] { "Używasz najnowszej wersji programu (" + COptions.GetVersion() + ")." }, boxes);
            Assert.Equal(0, progress);
            Assert.Null(FindCab());
        }

        [Fact]
        public void DeclinedUpdateDownloadsNothing()
        {
            Version v = new Version(COptions.GetVersion());
            Package(v.Major + "." + v.Minor + "." + (v.Build + 1), 1000);

            int progress;
            List<string> boxes = CheckVersion(text => DialogResult.No, out progress);

            Assert.Single(boxes);
            Assert.StartsWith("Dostępna jest nowa wersja programu:", boxes[0]);
            Assert.Null(FindCab());
        }

        // the package vanishes from the server between the question and the download: the error is shown, nothing is kept
        [Fact]
        public void FailedDownloadShowsTheError()
        {
            Version v = new Version(COptions.GetVersion());
            string package = Package((v.Major + 1) + ".0.0", 1000);

            int progress;
            List<string> boxes = CheckVersion(text => { File.Delete(package); return DialogResult.Yes; }, out progress);

            Assert.Equal(2, boxes.Count);
            Assert.Contains("404", boxes[1]);
            Assert.Null(FindCab());
        }
    }
}
