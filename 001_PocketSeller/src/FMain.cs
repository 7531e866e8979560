/*
 * Builds and runs the application's start screen on a handheld device. The constructor starts a
 * splash thread, loads options, picks a pixel scale from the client width and lays out a grid of
 * UButtonMain tiles. Each tile opens a screen through CForms, and most clicks re-arm a
 * notification balloon that is shown on the next activation. FMain_Load closes the splash, opens
 * the database and syncs the work start/stop tile with the latest work record. Painting composes a
 * header image, user details and a battery gauge into an off-screen bitmap that a timer refreshes
 * while the form has focus.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Pocket_Seller.Properties;
using System.IO;

namespace Pocket_Seller
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Runs FSplash modally while the constructor works; FMain_Load waits for it in SplashJoin.
        /// </summary>
        Thread splashScreenThread;
        /// <summary>
        /// Starts unsignaled; SplashJoin sets it to tell the splash dialog that start-up is done.
        /// </summary>
        AutoResetEvent appInitialized;

        /// <summary>
        /// Last battery reading inside 0..100; an out-of-range reading from CPower keeps the
        /// previous value, and it is 0 until the first valid one.
        /// </summary>
        int batteryLevel = 0;
        /// <summary>
        /// 1 for a 240-pixel-wide client area, 2 otherwise; every layout and drawing coordinate is
        /// multiplied by it.
        /// </summary>
        int scale = 1;
        /// <summary>
        /// True when ShowNotifications may run again; it clears the flag, and most tile clicks set
        /// it back.
        /// </summary>
        bool showNotification = true;

        Font fontBold = new Font("Tahoma", 8f, FontStyle.Bold);
        Font fontRegular = new Font("Tahoma", 7f, FontStyle.Regular);

        SolidBrush brushBlack = new SolidBrush(Color.Black);
        SolidBrush brushWhite = new SolidBrush(Color.White);

        /// <summary>
        /// Static so that the static SetPraca can reach them. Both tiles share one grid cell, and
        /// SetPraca keeps only one of them visible.
        /// </summary>
        static UButtonMain buttonPracaStart;
        static UButtonMain buttonPracaStop;
        UButtonMain buttonWizyta;
        UButtonMain buttonWizyty;
        UButtonMain buttonKoszty;
        UButtonMain buttonWiadomosci;
        UButtonMain buttonAnkiety;
        UButtonMain buttonPromocje;
        UButtonMain buttonSynchronizacja;
        UButtonMain buttonTowary;
        UButtonMain buttonKlienci;
        UButtonMain buttonDostawcy;
        UButtonMain buttonZestawienia;
        UButtonMain buttonUstawienia;
        UButtonMain buttonHelp;
        UButtonMain buttonKalkulator;
        UButtonMain buttonMinimalizuj;
        UButtonMain buttonKoniec;

        /// <summary>
        /// page, width and height are static and shared with the static page and work-tile logic.
        /// </summary>
        static Rectangle rStrona = new Rectangle();
        static int page = 0;
        static int width = 0;
        static int height = 0;

        /// <summary>
        /// rDst is the scaled target area of the header image in the buffer, and rSrc is the whole
        /// unscaled image.
        /// </summary>
        Rectangle rDst;
        Rectangle rSrc;
        /// <summary>
        /// Off-screen buffer as wide as the client area and as tall as the scaled header image. All
        /// header drawing goes into it through g, then it is copied to the form in one call.
        /// </summary>
        Bitmap b;
        Graphics g;

        public FMain()
        {
            //Splash
            SplashInitialize();
            //InitializeComponent
            InitializeComponent();

            COptions.Load();

            // A leftover file at the CAB path is deleted on each start; if deletion fails, the
            // error is ignored and start-up goes on.
            string cab = CTools.GetCabPath();

            if (System.IO.File.Exists(cab))
            {
                try
                {
                    System.IO.File.Delete(cab);
                }
                catch { }
            }

            // For example, a client width of 480 gives scale 2, and COptions.AppScale passes the
            // scale on to other code that reads it.
            scale = (ClientSize.Width == 240) ? 1 : 2;
            COptions.AppScale = scale;

            width = ClientSize.Width;
            height = ClientSize.Height;

            b = new Bitmap(width, Resources.Main_PPC.Height * scale);
            g = Graphics.FromImage(b);
            rDst = new Rectangle(0, 0, Resources.Main_PPC.Width * scale, Resources.Main_PPC.Height * scale);
            rSrc = new Rectangle(0, 0, Resources.Main_PPC.Width, Resources.Main_PPC.Height);

            // Three columns and three rows of tiles in unscaled pixels. At scale 2 the columns are
            // at x 10, 166 and 322 and the rows at y 10, 126 and 242.
            int x1 = 5 * scale;
            int y1 = 5 * scale;
            int x2 = 83 * scale;
            int y2 = 63 * scale;
            int x3 = 161 * scale;
            int y3 = 121 * scale;

            SuspendLayout();

            // AppVer 1 builds two pages of tiles. Any other value builds a single 3x3 page, where
            // the Koszty tile is labelled "Kasa" and opens the cash screen.
            if (COptions.AppVer == 1)
            {
                buttonPracaStart = new UButtonMain(this, "Rozpocznij", new Point(x1, y1), Resources.BMPracaStart);
                buttonPracaStart.Click += new EventHandler(buttonStart_Click);

                buttonPracaStop = new UButtonMain(this, "Zakończ", new Point(x1, y1), Resources.BMPracaStop);
                buttonPracaStop.Click += new EventHandler(buttonStart_Click);

                buttonWizyta = new UButtonMain(this, "Wizyta", new Point(x2, y1), Resources.BMWizyta);
                buttonWizyta.Click += new EventHandler(buttonWizyta_Click);

                buttonWizyty = new UButtonMain(this, "Wizyty", new Point(x3, y1), Resources.BMWizyty);
                buttonWizyty.Click += new EventHandler(buttonWizyty_Click);

                buttonKoszty = new UButtonMain(this, "Koszty", new Point(x1, y2), Resources.BMKasa);
                buttonKoszty.Click += new EventHandler(buttonKoszty_Click);

                buttonWiadomosci = new UButtonMain(this, "Wiadomości", new Point(x2, y2), Resources.BMWiadomosci);
                buttonWiadomosci.Click += new EventHandler(buttonWiadomosci_Click);

                buttonAnkiety = new UButtonMain(this, "Ankiety", new Point(x3, y2), Resources.BMAnkiety);
                buttonAnkiety.Click += new EventHandler(buttonAnkiety_Click);

                buttonPromocje = new UButtonMain(this, "Promocje", new Point(x1, y3), Resources.BMPromocje);
                buttonPromocje.Click += new EventHandler(buttonPromocje_Click);

                buttonSynchronizacja = new UButtonMain(this, "Synchronizacja", new Point(x2, y3), Resources.BMSynchronizacja);
                buttonSynchronizacja.Click += new EventHandler(buttonSynchronizacja_Click);

                buttonKoniec = new UButtonMain(this, "Koniec", new Point(x3, y3), Resources.BMKoniec);
                buttonKoniec.Click += new EventHandler(buttonKoniec_Click);

                // The second page is laid out one client width to the left, off screen. With width
                // 240, column 1 moves from x 5 to -235. MovePage brings it into view by shifting
                // every tile.
                x1 -= width;
                x2 -= width;
                x3 -= width;

                buttonTowary = new UButtonMain(this, "Towary", new Point(x1, y1), Resources.BMTowary);
                buttonTowary.Click += new EventHandler(buttonTowary_Click);

                buttonKlienci = new UButtonMain(this, "Klienci", new Point(x2, y1), Resources.BMKlienci);
                buttonKlienci.Click += new EventHandler(buttonKlienci_Click);

                buttonDostawcy = new UButtonMain(this, "Dostawcy", new Point(x3, y1), Resources.BMDostawcy);
                buttonDostawcy.Click += new EventHandler(buttonDostawcy_Click);

                buttonZestawienia = new UButtonMain(this, "Zestawienia", new Point(x1, y2), Resources.BMZestawienia);
                buttonZestawienia.Click += new EventHandler(buttonZestawienia_Click);

                buttonUstawienia = new UButtonMain(this, "Ustawienia", new Point(x2, y2), Resources.BMUstawienia);
                buttonUstawienia.Click += new EventHandler(buttonUstawienia_Click);

                buttonHelp = new UButtonMain(this, "Pomoc", new Point(x3, y2), Resources.BMPomoc);
                buttonHelp.Click += new EventHandler(buttonHelp_Click);

                buttonKalkulator = new UButtonMain(this, "Kalkulator", new Point(x1, y3), Resources.BMKalkulator);
                buttonKalkulator.Click += new EventHandler(buttonKalkulator_Click);

                buttonMinimalizuj = new UButtonMain(this, "Minimalizuj", new Point(x2, y3), Resources.BMMinimalizuj);
                buttonMinimalizuj.Click += new EventHandler(buttonMinimalizuj_Click);
            }
            else
            {
                buttonWizyty = new UButtonMain(this, "Wizyty", new Point(x1, y1), Resources.BMWizyty);
                buttonWizyty.Click += new EventHandler(buttonWizyty_Click);

                buttonKoszty = new UButtonMain(this, "Kasa", new Point(x2, y1), Resources.BMKasa);
                buttonKoszty.Click += new EventHandler(buttonKasa_Click);

                buttonSynchronizacja = new UButtonMain(this, "Synchronizacja", new Point(x3, y1), Resources.BMSynchronizacja);
                buttonSynchronizacja.Click += new EventHandler(buttonSynchronizacja_Click);

                buttonZestawienia = new UButtonMain(this, "Zestawienia", new Point(x1, y2), Resources.BMZestawienia);
                buttonZestawienia.Click += new EventHandler(buttonZestawienia_Click);

                buttonTowary = new UButtonMain(this, "Towary", new Point(x2, y2), Resources.BMTowary);
                buttonTowary.Click += new EventHandler(buttonTowary_Click);

                buttonKlienci = new UButtonMain(this, "Klienci", new Point(x3, y2), Resources.BMKlienci);
                buttonKlienci.Click += new EventHandler(buttonKlienci_Click);

                buttonUstawienia = new UButtonMain(this, "Ustawienia", new Point(x1, y3), Resources.BMUstawienia);
                buttonUstawienia.Click += new EventHandler(buttonUstawienia_Click);

                buttonHelp = new UButtonMain(this, "Pomoc", new Point(x2, y3), Resources.BMPomoc);
                buttonHelp.Click += new EventHandler(buttonHelp_Click);

                buttonKoniec = new UButtonMain(this, "Koniec", new Point(x3, y3), Resources.BMKoniec);
                buttonKoniec.Click += new EventHandler(buttonKoniec_Click);
            }

            ResumeLayout();
        }

        void buttonMinimalizuj_Click(object sender, EventArgs e)
        {
            CApi.Minimize(this);
        }

        void buttonKalkulator_Click(object sender, EventArgs e)
        {
            CApi.RunCalculator();
        }

        void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (page == 1)
            {
                page = 0;
                MovePage(-1);
            }
            else
            {
                page = 1;
                MovePage(1);
            }
        }

        void buttonNext_Click(object sender, EventArgs e)
        {
            if (page == 0)
            {
                page = 1;
                MovePage(1);
            }
            else
            {
                page = 0;
                MovePage(-1);
            }
        }

        /// <summary>
        /// Shifts every tile by one client width: s = 1 moves page-1 tiles from x -235 to 5 and
        /// page-0 tiles from 5 to 245, and s = -1 reverses it. All eighteen tiles must exist, and
        /// they exist only under AppVer 1.
        /// </summary>
        void MovePage(int s)
        {
            int x = width * s;

            buttonPracaStart.Left += x;
            buttonPracaStop.Left += x;
            buttonWizyta.Left += x;
            buttonWizyty.Left += x;
            buttonKoszty.Left += x;
            buttonWiadomosci.Left += x;
            buttonKoniec.Left += x;
            buttonAnkiety.Left += x;
            buttonTowary.Left += x;
            buttonKlienci.Left += x;
            buttonDostawcy.Left += x;
            buttonZestawienia.Left += x;
            buttonUstawienia.Left += x;
            buttonHelp.Left += x;
            buttonSynchronizacja.Left += x;
            buttonPromocje.Left += x;
            buttonKalkulator.Left += x;
            buttonMinimalizuj.Left += x;

            Invalidate(rStrona);
        }

        void SetPage()
        {
            this.Invalidate(new Rectangle(0, 0, Size.Width, 200 * scale));
        }

        /// <summary>
        /// Acts only on page 0. It shows Stop while work is in progress (COptions.Praca) and Start
        /// otherwise. Both tiles exist only under AppVer 1, so callers must keep to that version.
        /// </summary>
        public static void SetPraca()
        {
            if (page == 0)
            {
                if (COptions.Praca)
                {
                    buttonPracaStart.Visible = false;
                    buttonPracaStop.Visible = true;
                    buttonPracaStop.Invalidate();
                }
                else
                {
                    buttonPracaStart.Visible = true;
                    buttonPracaStop.Visible = false;
                    buttonPracaStart.Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads the newest pra_Praca row by start date: status 0 sets Praca true, and any other
        /// status sets it false. With no rows, Praca keeps its value. A database error shows a
        /// message, and the finally block always restores the cursor.
        /// </summary>
        public static void GetPraca()
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                System.Data.SqlServerCe.SqlCeDataReader r = CBase.GetReader("SELECT pra_Status FROM pra_Praca ORDER BY pra_DataRozp DESC");

                if (r.Read())
                {
                    int s = (int)r["pra_Status"];

                    if (s == 0)
                        COptions.Praca = true;
                    else
                        COptions.Praca = false;
                }

                r.Close();
            }
            catch { CMessages.MessageDBError(); }
            finally { Cursor.Current = Cursors.Default; }
        }

        void FMain_Load(object sender, EventArgs e)
        {
            // The splash is joined here rather than in the constructor, so it stays up until the
            // form is about to show.
            Text = CAssembly.AssemblyTitle;
            //Splash: closed first, so that no message box below stays hidden behind it
            SplashJoin();

            // Without a database file nothing is opened, but the timer still runs so the header
            // and battery gauge keep refreshing.
            if (CBase.DBExists())
            {
                CBase.Open();
                timerInvalidate.Enabled = true;

                if (COptions.AppVer == 1)
                {
                    // Checks that the user code stored for COptions.UsrId matches the configured
                    // UsrKod. An empty result, meaning no such user, or a different code only
                    // raises a warning; start-up continues.
                    string q = string.Format("SELECT uzy_Kod FROM uzy_Uzytkownicy WHERE uzy_Id={0}", COptions.UsrId);

                    string r = CBase.ExecuteString(q);

                    if (r.Length == 0 || r != COptions.UsrKod)
                    {
                        CMessages.MessageOk("Niepoprawana nazwa przedstawiciela! Sprawdź ustawienia!");
                    }

                    // GetPraca must run first, because SetPraca only reads the COptions.Praca
                    // value it sets.
                    GetPraca(); SetPraca();
                }
            }
            else
            {
                timerInvalidate.Enabled = true;
                CMessages.MessageOk("Brak bazy danych! Wpisz nazwę przedstawiciela i utwórz bazę!");
            }
        }

        void FMain_Paint(object sender, PaintEventArgs e)
        {
            // Any exception during drawing is swallowed, so a failed paint leaves the screen as it
            // was rather than ending the application.
            try
            {
                g.DrawImage(Resources.Main_PPC, rDst, rSrc, GraphicsUnit.Pixel);
                g.DrawString(string.Format("Przedstawiciel: {0}", COptions.UsrKod), fontBold, brushBlack, (float)56 * scale, (float)4 * scale);
                g.DrawString(COptions.UsrName, fontBold, brushBlack, (float)56 * scale, (float)18 * scale);
                g.DrawString(COptions.AppName + " BETA1 CASIO BARCODE", fontRegular, brushWhite, (float)23 * scale, (float)60 * scale);

                // Values outside 0..100 are treated as a failed reading and ignored.
                int level = CPower.GetPower();
                if (level >= 0 && level <= 100)
                    batteryLevel = level;

                // A 100% label starts 4 pixels further left than a shorter label, so the third
                // digit fits.
                int d = (batteryLevel == 100 ? 200 : 204);
                g.DrawString(string.Format("{0}%", batteryLevel), fontRegular, brushWhite, (float)d * scale, (float)59 * scale);
                // The rectangle starts at x 232 with a width of minus the missing share of 46
                // pixels. For 75%, the width is -(46*25/100) = -11 with integer division, times
                // the scale.
                g.FillRectangle(brushWhite, 232 * scale, 77 * scale, -(46 * (100 - batteryLevel) / 100) * scale, 8 * scale);

                // The buffer is copied to the bottom edge of the client area: y = height - header
                // image height * scale.
                e.Graphics.DrawImage(b, 0, height - Resources.Main_PPC.Height * scale);
            }
            catch { }
        }

        /// <summary>
        /// Fires every 60 s. It repaints only while the form has focus, and the focus handlers
        /// below also start and stop the timer.
        /// </summary>
        void timerInvalidate_Tick(object sender, EventArgs e)
        {
            if (this.Focused == true)
                this.Invalidate(rDst);
        }

        void FMain_GotFocus(object sender, EventArgs e)
        {
            CTools.SipShowIM(0);
            timerInvalidate.Enabled = true;
        }

        void FMain_LostFocus(object sender, EventArgs e)
        {
            timerInvalidate.Enabled = false;
        }

        /// <summary>
        /// Also hooked to Shown in InitializeComponent, so the first showing runs it too. A forced
        /// collection happens each time the form comes back to the front.
        /// </summary>
        void FMain_Activated(object sender, EventArgs e)
        {
            System.GC.Collect();
            ShowNotifications();
        }

        /// <summary>
        /// Pending events are pumped before the balloon is built, and the flag is cleared so later
        /// activations stay quiet until a tile click sets it again. A trial licence (Success
        /// returns 0) shows only the licence balloon and returns before messages are counted.
        /// </summary>
        void ShowNotifications()
        {
            if (showNotification)
            {
                Application.DoEvents();
                showNotification = false;

                if (CLicense.Success(COptions.KodProduktu, COptions.NrLicencji) == 0)
                {
                    notificationMain.Caption = "Licencja";
                    notificationMain.Text = GetNotificattionMessage("<b>Wersja 60 dniowa!</b>");
                    notificationMain.Visible = true;
                    return;
                }

                int ile = 0;
                try
                {
                    // Counts received messages with no matching row in kos_KomStatusy on both
                    // kom_Id and kom_Kto. If the query fails, the count stays 0 and no balloon is
                    // shown.
                    ile = CBase.ExecuteInteger("SELECT COUNT(*) FROM kom_Odebrane LEFT JOIN kos_KomStatusy ON kom_Id=kos_KomId AND kom_Kto=kos_KomKto WHERE kos_Id IS NULL");
                }
                catch { }

                if (ile > 0)
                {
                    notificationMain.Caption = "Wiadomości";
                    notificationMain.Text = GetNotificattionMessage(string.Format("<b>Masz nieprzeczytane wiadomości!</b><br>Nie przeczytanych wiadomości: {0}", ile));
                    notificationMain.Visible = true;
                }
            }
        }

        /// <summary>
        /// Wraps the text in an HTML page with a form button named cmdClose. Submitting that form
        /// raises ResponseSubmitted, which hides the balloon.
        /// </summary>
        string GetNotificattionMessage(string message)
        {
            return string.Format("<html><body>{0}<hr><form method='POST'><input type=button value='Zamknij' name='cmdClose'></form></body></html>", message);
        }

        void buttonStart_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        /// <summary>
        /// Span in days between the earliest and the latest document issue date; a span of up to 60
        /// days passes.
        /// </summary>
        bool CheckDays()
        {
            string sql = "SELECT DATEDIFF(DD,MIN(dok_DataWyst),MAX(dok_DataWyst)) FROM dok_Dokumenty";
            int days = CBase.ExecuteInteger(sql);

            return (days <= 60);
        }

        /// <summary>
        /// Under a trial licence (Success returns 0), the visits screen opens only while CheckDays
        /// passes; otherwise the expiry message is shown. With a full licence it opens at once.
        /// </summary>
        void buttonWizyty_Click(object sender, EventArgs e)
        {
            if (CLicense.Success(COptions.KodProduktu, COptions.NrLicencji) == 0)
            {
                if (CheckDays())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CForms.ShowWizyty();
                }
                else
                {
                    CMessages.MessageExpired();
                }
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowWizyty();
            }
            showNotification = true;
        }

        void buttonAnkiety_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        void buttonPromocje_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        void buttonWiadomosci_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        void buttonKoszty_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        /// <summary>
        /// Same trial gate as buttonWizyty_Click, applied to the cash screen.
        /// </summary>
        void buttonKasa_Click(object sender, EventArgs e)
        {
            if (CLicense.Success(COptions.KodProduktu, COptions.NrLicencji) == 0)
            {
                if (CheckDays())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CForms.ShowKasa();
                }
                else
                {
                    CMessages.MessageExpired();
                }
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowKasa();
            }
            showNotification = true;
        }

        void buttonSynchronizacja_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowSynchronizacja();
            showNotification = true;
        }

        void buttonZestawienia_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowZestawienia();
            showNotification = true;
        }

        void buttonTowary_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowTowary(0, "", 0, true, "");
            showNotification = true;
        }

        void buttonKlienci_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowKlienci(KLIENT.Brak);
            showNotification = true;
        }

        void buttonDostawcy_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            showNotification = true;
        }

        void buttonUstawienia_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowOptions();
            showNotification = true;
        }

        /// <summary>
        /// The help tile is the one tile here that does not re-arm the notification balloon.
        /// </summary>
        void buttonHelp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowHelp();
        }

        /// <summary>
        /// AppVer 0 opens the new-visit form directly. Otherwise a work session must already be in
        /// progress, as recorded in COptions.Praca by GetPraca.
        /// </summary>
        void buttonWizyta_Click(object sender, EventArgs e)
        {
            if (COptions.AppVer == 0)
            {
                CForms.ShowWizytyAdd();
            }
            else if (COptions.Praca)
            {
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowWizytyAdd();
            }
            else
            {
                CMessages.MessageOk("Przed dodaniem wizyty rozpocznij pracę.");
            }
            showNotification = true;
        }

        void buttonKoniec_Click(object sender, EventArgs e)
        {
            // On Yes, the balloon is hidden and the timer stopped before the database is closed
            // and options are saved, and only then does the application exit.
            if (DialogResult.Yes == CMessages.MessageYesNo("Zamknąć aplikację?"))
            {
                notificationMain.Visible = false;
                timerInvalidate.Enabled = false;
                CBase.Close();
                COptions.SaveOnExit();
                Application.Exit();
            }
        }

        /// <summary>
        /// Unlike the exit tile, closing the form only hides the balloon and stops the timer; it
        /// does not close the database or save options.
        /// </summary>
        void FMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            notificationMain.Visible = false;
            timerInvalidate.Enabled = false;
        }

        void notificationMain_ResponseSubmitted(object sender, Microsoft.WindowsCE.Forms.ResponseSubmittedEventArgs e)
        {
            notificationMain.Visible = false;
        }

        /// <summary>
        /// When the user dismisses the balloon, Visible is reset to false so it stays in step with
        /// what is on screen.
        /// </summary>
        void notificationMain_BalloonChanged(object sender, Microsoft.WindowsCE.Forms.BalloonChangedEventArgs e)
        {
            if (!e.Visible)
                notificationMain.Visible = false;
        }

        // convert string to byte array
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        #region Splash
        /// <summary>
        /// Runs on its own thread; ShowDialog blocks it until the splash dialog closes, and only
        /// then does the thread end.
        /// </summary>
        void SplashScreenThread()
        {
            FSplash SplashWindow = new FSplash(appInitialized, 5);
            SplashWindow.ShowDialog();
        }

        /// <summary>
        /// The thread gets above-normal priority so the splash can draw while the constructor keeps
        /// the UI thread busy.
        /// </summary>
        void SplashInitialize()
        {
            appInitialized = new AutoResetEvent(false);
            splashScreenThread = new Thread(new ThreadStart(SplashScreenThread));
            splashScreenThread.Priority = ThreadPriority.AboveNormal;
            splashScreenThread.Start();
        }

        /// <summary>
        /// Signals the splash and then blocks the UI thread until the splash thread has returned.
        /// The UI thread stays at the raised priority afterwards.
        /// </summary>
        void SplashJoin()
        {
            appInitialized.Set();
            System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            splashScreenThread.Join();
        }
        #endregion
    }
}
