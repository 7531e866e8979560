/*
 * Opens the program's forms and passes refreshes between them. FWizyty, FWizytyAdd, FTowary and
 * FKlienci hide instead of closing, so one instance of each is made on first use and loaded again
 * on every call. Every other form disposes its lists when it closes, so each call makes a new one;
 * the latest FKasa, FKlienciKom, FRozliczenia and FPlanyAdd are kept for the Populate calls. A
 * Populate call does nothing when its form is not open.
 */
using System.Windows.Forms;

namespace Pocket_Seller
{
    public static class CForms
    {
        public static FMain frmMain;

        static FWizyty frmWizyty;
        static FWizytyAdd frmWizytyAdd;
        static FTowary frmTowary;
        static FKlienci frmKlienci;

        static FKasa frmKasa;
        static FKlienciKom frmKlienciKom;
        static FRozliczenia frmRozliczenia;
        static string rozliczeniaKntId;
        static FPlanyAdd frmPlanyAdd;

        /// <summary>
        /// The one instance of a form that hides when closed.
        /// </summary>
        static T One<T>(ref T form) where T : Form, new()
        {
            if (form == null)
            {
                T made = new T();
                // Shown again, a hidden form stays below newer windows (Mono without a window manager): raise it once shown.
                made.VisibleChanged += delegate { if (made.Visible) made.BeginInvoke(new MethodInvoker(made.BringToFront)); };
                form = made;
            }
            return form;
        }

        static bool IsOpen(Form form)
        {
            return form != null && form.Visible;
        }

        /// <summary>
        /// Disposes a new form that its LoadForm refused to show (wrong device date, no numbering mask).
        /// </summary>
        static void DropHidden(Form form)
        {
            if (!form.Visible)
                form.Dispose();
        }

        #region Show
        public static void ShowHelp()
        {
            using (FHelp form = new FHelp())
            {
                form.LoadForm();
            }
        }

        public static void ShowOptions()
        {
            new FOptions().LoadForm();
        }

        public static void ShowZestawienia()
        {
            new FZestawienia().LoadForm();
        }

        public static void ShowSynchronizacja()
        {
            new FSynchronizacja().LoadForm();
        }

        public static void ShowKasa()
        {
            frmKasa = new FKasa();
            frmKasa.LoadForm();
            DropHidden(frmKasa);
        }

        public static void ShowWizyty()
        {
            One(ref frmWizyty).LoadForm();
        }

        public static void ShowKorekty()
        {
            FKorekty form = new FKorekty();
            form.LoadForm();
            DropHidden(form);
        }

        public static void ShowWizytyAdd()
        {
            One(ref frmWizytyAdd).LoadForm();
        }

        public static void ShowWizytyAdd(DOKUMENT typDokumentu)
        {
            One(ref frmWizytyAdd).LoadForm(typDokumentu);
        }

        public static void ShowWizytyAdd(int dokId)
        {
            One(ref frmWizytyAdd).LoadForm(dokId);
        }

        /// <summary>
        /// New document of the type, for the customer of a planned visit.
        /// </summary>
        public static void LoadFormKnt(string kntId, DOKUMENT typDokumentu)
        {
            One(ref frmWizytyAdd).LoadFormKnt(kntId, typDokumentu);
        }

        public static void ShowKlienci(KLIENT mode)
        {
            One(ref frmKlienci).LoadForm(mode);
        }

        public static void ShowKlienci(KLIENT mode, int typDokumentu)
        {
            One(ref frmKlienci).LoadForm(mode, typDokumentu);
        }

        public static void ShowKlienciAdd()
        {
            new FKlienciAdd().LoadForm();
        }

        public static void ShowKlienciAdd(string kntId)
        {
            new FKlienciAdd().LoadForm(kntId);
        }

        public static void ShowKlienciKom(string kntId)
        {
            frmKlienciKom = new FKlienciKom();
            frmKlienciKom.LoadForm(kntId);
        }

        public static void ShowKlienciKomAdd(string kntId)
        {
            new FKlienciKomAdd().LoadForm(kntId);
        }

        public static void ShowKlienciKomAdd(int knkId)
        {
            new FKlienciKomAdd().LoadForm(knkId);
        }

        public static void ShowRozliczenia(string kntId)
        {
            frmRozliczenia = new FRozliczenia();
            rozliczeniaKntId = kntId;
            frmRozliczenia.LoadForm(kntId);
        }

        public static void ShowKasaAdd(int kasId)
        {
            new FKasaAdd().LoadForm(kasId);
        }

        /// <summary>
        /// New cash document settling rozDokId (number rozDokNr); rozId goes unused.
        /// </summary>
        public static void ShowKasaAdd(KASA typ, string kntId, int rozId, decimal kwota, string rozDokId, string rozDokNr)
        {
            FKasaAdd form = new FKasaAdd();
            form.LoadForm(typ, kntId, rozId, kwota, rozDokId, rozDokNr);
            DropHidden(form);
        }

        /// <summary>
        /// Products, for the lines of document dokId (0: browsing only) of customer dokKnt.
        /// </summary>
        public static void ShowTowary(int dokId, string dokKnt, decimal dokRabat, bool dokSend, string magKod)
        {
            One(ref frmTowary).LoadForm(dokId, dokKnt, dokRabat, dokSend, magKod);
        }

        public static void ShowTowaryAdd(string twrId)
        {
            new FTowaryAdd().LoadForm(twrId);
        }

        public static void ShowPlanyAdd(int pleId)
        {
            frmPlanyAdd = new FPlanyAdd();
            frmPlanyAdd.LoadForm(pleId);
        }

        public static void ShowPlanyAdd(int week, int day)
        {
            frmPlanyAdd = new FPlanyAdd();
            frmPlanyAdd.LoadForm(week, day);
        }

        public static void ShowPodpis(int dokId, bool dokSend)
        {
            new FPodpis().LoadForm(dokId, dokSend);
        }
        #endregion

        #region Populate
        public static void PopulateDetail(int dokId)
        {
            if (IsOpen(frmWizytyAdd))
                frmWizytyAdd.PopulateDetail(dokId);
        }

        public static void PopulateKasa()
        {
            if (IsOpen(frmKasa))
                frmKasa.Populate();
        }

        public static void PopulateKlienci(bool clear)
        {
            if (IsOpen(frmKlienci))
                frmKlienci.Populate(clear);
        }

        public static void PopulateKlienciKom()
        {
            if (IsOpen(frmKlienciKom))
                frmKlienciKom.Populate();
        }

        public static void PopulatePlany()
        {
            if (IsOpen(frmWizyty))
                frmWizyty.PopulatePlany();
        }

        public static void PopulateWizyty()
        {
            if (IsOpen(frmWizyty))
                frmWizyty.PopulateWizyty();
        }

        /// <summary>
        /// Populate empties the totals of the footer, PopulateSum fills them again.
        /// </summary>
        public static void PopulateRozliczenia()
        {
            if (IsOpen(frmRozliczenia))
            {
                frmRozliczenia.Populate();
                frmRozliczenia.PopulateSum(rozliczeniaKntId);
            }
        }

        public static void PopulateWizytyKlient(string kntId)
        {
            if (IsOpen(frmWizytyAdd))
                frmWizytyAdd.PopulateKlient(kntId);
        }

        public static void PopulatePlanyKlient(string kntId)
        {
            if (IsOpen(frmPlanyAdd))
                frmPlanyAdd.PopulateKlient(kntId);
        }
        #endregion
    }
}
