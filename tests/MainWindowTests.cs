/*
 * The main window as CMain starts it (FMain shown after its splash), its nine buttons, Koniec, and
 * the help window behind Pomoc. The database goes to a temporary folder; message boxes are answered
 * by a WinForms Timer, which keeps their texts. The list toggles Koniec saves are put back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Renvaren.Controls.AdvancedList;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class MainWindowTests : IDisposable
    {
        private readonly string dir = TempDir("ps-main-");
        /// <summary>
        /// Kept before the constructor points AppFile into the temporary folder; Dispose puts it
        /// back.
        /// </summary>
        private readonly string appFile = COptions.AppFile;
        private readonly int[] toggles;

        public MainWindowTests()
        {
            // Load runs first so that the toggle snapshot holds the stored values; Dispose writes
            // them back through SaveOnExit after the Koniec test has stored others.
            COptions.Load();
            toggles = new[] { COptions.KntInside, COptions.TwrInside, COptions.TwrInZero, COptions.TwrSelect, COptions.TwrNumeric, COptions.TwrBrutto };
            COptions.AppFile = dir + "\\db.sdf";
        }

        public void Dispose()
        {
            CBase.Close();
            SetToggles(toggles);
            // Koniec is expected to store the toggles through this call, so the restored ones are
            // saved here.
            COptions.SaveOnExit();
            COptions.AppFile = appFile;
            Directory.Delete(dir, true);
        }

        private static void SetToggles(int[] t)
        {
            COptions.KntInside = t[0]; COptions.TwrInside = t[1]; COptions.TwrInZero = t[2];
            COptions.TwrSelect = t[3]; COptions.TwrNumeric = t[4]; COptions.TwrBrutto = t[5];
        }

        // Starts the program's main window as CMain does (Application.Run shows it). As at a new start,
        // no window of an earlier test is left open and CForms makes its forms anew.
        private static FMain Start(List<string> boxes)
        {
            // The forms are copied into a list first, because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            // Every static Form field of CForms is cleared, so each screen is built anew as after
            // a program start.
            foreach (FieldInfo f in typeof(CForms).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (typeof(Form).IsAssignableFrom(f.FieldType))
                    f.SetValue(null, null);
            return StartMain(boxes);
        }

        private static void AddDocument(string issued)
        {
            // Style 120 reads the text as yyyy-mm-dd hh:mi:ss.
            CBase.ExecuteSql("INSERT INTO dok_Dokumenty(dok_Kto,dok_Nr,dok_Typ,dok_DataWyst,dok_Status) VALUES(0,1,0,CONVERT(DATETIME,'" + issued + "',120),0)");
        }

        [Fact]
        public void StartShowsNineButtonsTheRepAndTheTrialBalloonWithAndWithoutDatabase()
        {
            List<string> boxes = new List<string>();
            using (FMain main = Start(boxes))
            {
                // Without a database, the start asks for the rep's name; after DBCreate, the
                // second start shows no box and leaves the connection open.
                Assert.Equal(new[] { "Brak bazy danych! Wpisz nazwę przedstawiciela i utwórz bazę!" }, boxes);
                Assert.Equal(240, main.ClientSize.Width);
                Assert.Equal("Pocket Seller", main.Text);
                Assert.Equal(new[] { "Wizyty", "Kasa", "Synchronizacja", "Zestawienia", "Towary", "Klienci", "Ustawienia", "Pomoc", "Koniec" },
                    main.Controls.OfType<UButtonMain>().Select(b => b.Text));
                Notification balloon = Field<Notification>(main, "notificationMain");
                Assert.True(balloon.Visible);
                Assert.Equal("Licencja", balloon.Caption);
                Assert.Contains("Wersja 60 dniowa!", balloon.Text);
                main.Close();
                // Closing the window also hides the balloon.
                Assert.False(balloon.Visible);
            }

            COperate.DBCreate(true);
            CBase.Close();
            boxes.Clear();
            using (FMain main = Start(boxes))
            {
                Assert.Empty(boxes);
                Assert.Equal(System.Data.ConnectionState.Open, CBase.cnn.State);
                Assert.True(Field<Notification>(main, "notificationMain").Visible);
                main.Close();
            }
        }

        [Fact]
        public void SplashBarMovesWhileTheProgramStarts()
        {
            // start-up already done: the splash closes itself after its 5 seconds
            FSplash splash = new FSplash(new System.Threading.AutoResetEvent(true), 5);
            splash.Show();
            // Messages are pumped for one second so the splash can move its bar.
            for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; )
                Application.DoEvents();
            Assert.True(Field<ProgressBar>(splash, "progressMain").Value > 0);
            splash.Close();
        }

        [Fact]
        public void ButtonsOpenTheirScreensAndWizytyKasaStopAfterSixtyDaysOfTrial()
        {
            COperate.DBCreate(true);
            CBase.Close();
            using (FMain main = Start(new List<string>()))
            {
                var screens = new[] { new[] { "Wizyty", "FWizyty" }, new[] { "Kasa", "FKasa" }, new[] { "Synchronizacja", "FSynchronizacja" },
                    new[] { "Zestawienia", "FZestawienia" }, new[] { "Towary", "FTowary" }, new[] { "Klienci", "FKlienci" }, new[] { "Ustawienia", "FOptions" } };
                foreach (string[] screen in screens)
                {
                    Assert.Empty(Press(main, screen[0]));
                    Form open = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == screen[1] && f.Visible);
                    // Pressing any of these buttons sets showNotification.
                    Assert.True(Field<bool>(main, "showNotification"));
                    open.Close();
                    // DoEvents lets the close be processed before Visible is checked.
                    Application.DoEvents();
                    Assert.False(open.Visible);
                }

                // Trial trace: the second document is 60 days after the first and Wizyty still
                // opens; the third is 61 days after the first, so Wizyty and Kasa both show the
                // message and open no form.
                AddDocument("2025-01-01 10:00:00");
                AddDocument("2025-03-02 10:00:00");
                Assert.Empty(Press(main, "Wizyty"));
                Application.OpenForms.Cast<Form>().Single(f => f is FWizyty && f.Visible).Close();

                AddDocument("2025-03-03 10:00:00");
                string expired = "Okres próbny (60 dni) minął!\nZarejestruj program w ustawieniach.";
                Assert.Equal(new[] { expired }, Press(main, "Wizyty"));
                Assert.Equal(new[] { expired }, Press(main, "Kasa"));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => (f is FWizyty || f is FKasa) && f.Visible);
                main.Close();
            }
        }

        [Fact]
        public void KoniecKeepsTheProgramOnNoAndOnYesClosesTheDatabaseAndSavesTheToggles()
        {
            COperate.DBCreate(true);
            CBase.Close();
            int[] pushed = { 1, 1, 1, 0, 1, 1 };
            FMain main = Start(new List<string>());
            // The toggles change after the start, in memory only.
            SetToggles(pushed);

            Assert.Equal(new[] { "Zamknąć aplikację?" }, Press(main, "Koniec", DialogResult.No));
            Assert.True(main.Visible);
            // Load after No reads the stored values, which still equal the snapshot, so No stores
            // nothing.
            COptions.Load();
            Assert.Equal(toggles, new[] { COptions.KntInside, COptions.TwrInside, COptions.TwrInZero, COptions.TwrSelect, COptions.TwrNumeric, COptions.TwrBrutto });

            SetToggles(pushed);
            Assert.Equal(new[] { "Zamknąć aplikację?" }, Press(main, "Koniec", DialogResult.Yes));
            // DoEvents lets the window finish closing before it is checked.
            Application.DoEvents();
            Assert.True(main.IsDisposed);
            Assert.Equal(System.Data.ConnectionState.Closed, CBase.cnn.State);
            // Zeroing first means the values checked after Load come from storage, not from what
            // SetToggles left in memory.
            SetToggles(new int[6]);
            COptions.Load();
            Assert.Equal(pushed, new[] { COptions.KntInside, COptions.TwrInside, COptions.TwrInZero, COptions.TwrSelect, COptions.TwrNumeric, COptions.TwrBrutto });
        }

        [Fact]
        public void HelpShowsItsThreeListsAndOpensAgainWithoutDuplicates()
        {
            // Help is shown twice; equal row counts the second time show that the lists are not
            // filled again on top of the first time.
            for (int i = 0; i < 2; i++)
            {
                int[] rows = null;
                string[] tabs = null;
                using (Timer timer = new Timer())
                {
                    timer.Interval = 200;
                    // ShowHelp returns only after the help closes, so the WinForms Timer tick,
                    // running in that loop, reads the three lists' row counts and tab titles and
                    // then closes the window.
                    timer.Tick += delegate
                    {
                        FHelp help = Application.OpenForms.OfType<FHelp>().FirstOrDefault(f => f.Visible);
                        if (help == null)
                            return;
                        timer.Stop();
                        rows = new[] { "advMain1", "advMain2", "advMain3" }.Select(n => Field<AdvancedList>(help, n).DataRows.Count).ToArray();
                        tabs = Field<TabControl>(help, "tabMain").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                        Toolbar(help, 0);
                    };
                    timer.Start();
                    CForms.ShowHelp();
                }
                Assert.Equal(new[] { 9, 5, 6 }, rows);
                Assert.Equal(new[] { "Przyciski na pasku", "Przyciski na liście wyboru", "Ikony stanu" }, tabs);
            }
        }
    }
}
