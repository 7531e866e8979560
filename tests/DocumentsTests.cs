/*
 * Visits and sales documents as the user reaches them from the main window: the Wizyty list
 * (FWizyty), the document editor (FWizytyAdd) with the product picker (FTowary) in document mode,
 * its Rozliczenia tab, the signature (FPodpis) and the route plan (FPlanyAdd).
 * Each test has its own database in a temporary folder; every message box is answered and its
 * text kept; the settings are put back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.OutlookControls;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the field initializers and the constructor run
    /// before every test and Dispose runs after it.
    /// </summary>
    public class DocumentsTests : IDisposable
    {
        private readonly string dir = TempDir("ps-doc-");
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot holds the option
        /// values from before the constructor changes them, and Dispose hands it to Restore.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings = Settings();
        /// <summary>
        /// Ends in a space so that a time such as "10:00:00" can be appended to give a full issue
        /// timestamp for today.
        /// </summary>
        private readonly string today = DateTime.Today.ToString("yyyy-MM-dd ");

        public DocumentsTests()
        {
            // The options are fixed before NewDatabase and the seed rows, so the numbering, totals
            // and stock figures asserted below do not depend on earlier saved settings; with mask
            // FV/NN/RRRR and NrFV 1, the first invoice is expected as FV/1/ followed by the
            // current year.
            COptions.MaskaFV = "FV/NN/RRRR";
            COptions.NrFV = COptions.NrZK = 1;
            COptions.TwrStanyZmiana = COptions.RabatWartosc = COptions.TwrCzyscIlosc = 1;
            COptions.TwrKontrolaCeny = COptions.RabatUpdate = COptions.DocType = COptions.PrintOn = 0;
            NewDatabase(dir);
            // Seed: warehouse '1' holds 10 of product 1001 (first price 3.20, VAT 5) and 20 of
            // product 1002 (first price 10, VAT 23); customer 501 has three settlements and
            // customer 502 has none.
            foreach (string sql in new[] {
                "INSERT INTO mag_Magazyny VALUES ('1','MAG GŁÓWNY'),('2','AUTO')",
                "INSERT INTO fpl_FormyPlatnosci VALUES ('1','Gotówka',0),('2','Przelew',14)",
                "INSERT INTO twr_Towary VALUES (-1,'1001','CHL','Chleb','szt.','P',5,'','',0,'',0),(-1,'1002','MLK','Mleko','szt.','N',23,'','',0,'',0)",
                "INSERT INTO twc_TwrCeny (twc_TwrId,twc_CnyId,twc_Cena1,twc_Cena2,twc_Cena3,twc_Cena4,twc_Cena5,twc_Cena6) VALUES ('1001','1',3.2,3,3,3,3,3),('1002','1',10,9,9,9,9,9)",
                "INSERT INTO stn_Stany VALUES ('1001','1',10),('1002','1',20)",
                "INSERT INTO knt_Kontrahenci (knt_Id,knt_Kod,knt_Nazwa,knt_Miasto,knt_Adres,knt_TypPlat,knt_TermPlat,knt_Saldo) VALUES " +
                    "('501','SKLEP','Sklep Ala','Warszawa','Polna 1',1,14,100),('502','HURT','Hurtownia','Kraków','Długa 5',0,0,0)",
                "INSERT INTO roz_Rozliczenia VALUES (1,'501','R1','FV/77/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',100,0,0)," +
                    "(2,'501','R2','FV/78/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',50,50,0),(3,'501','R3','FZ/9/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',30,0,1)" })
                CBase.ExecuteSql(sql);
        }

        public void Dispose()
        {
            // Forms are hidden or disposed before the database is closed; then the options are put
            // back and the temporary folder that holds the database is removed.
            HideOrDispose(new[] { typeof(FWizyty), typeof(FWizytyAdd), typeof(FTowary), typeof(FKlienci) }, typeof(FPlanyAdd), typeof(FPodpis), typeof(FKasaAdd), typeof(FKorekty));
            CBase.Close();
            Restore(settings);
            Directory.Delete(dir, true);
        }

        private static AdvancedList List(Form form, string name)
        {
            return Field<AdvancedList>(form, name);
        }

        /// <summary>
        /// Reads one column of every data row as text, in the list's row order, so an assert can
        /// compare a whole column at once.
        /// </summary>
        private static List<string> Column(AdvancedList list, string name)
        {
            return Enumerable.Range(0, list.DataRows.Count).Select(i => list.DataRows[i][name].ToString()).ToList();
        }

        private static string Text(string sql)
        {
            return CBase.ExecuteString(sql);
        }

        private static decimal Stock(string twr)
        {
            // Only warehouse '1' is read; the seeded stock and every pick in these tests use that
            // warehouse.
            return CBase.ExecuteDecimal("SELECT stn_Stan FROM stn_Stany WHERE stn_MagId='1' AND stn_TwrId='" + twr + "'");
        }

        // A document as the editor saves it, issued at the time given, with one line of 2 × product 1001.
        private int Document(int typ, int nr, string issued, int status, string mag = "")
        {
            // Placeholders: {0} is the number (also used in the "N"-prefixed dok_Numer), {1} the
            // type, {2} the issue time written into all three date columns, {3} the warehouse name
            // and {4} the status; the customer is always 502.
            CBase.ExecuteSql(string.Format("INSERT INTO dok_Dokumenty (dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Mag,dok_Typ,dok_DataSprz,dok_DataZapisu," +
                "dok_DataWyst,dok_Rabat,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Na,dok_Status,dok_KntId) VALUES (0,{0},'N{0}',1,'{3}',{1},'{2}','{2}','{2}',0,0,0,0,'',0,{4},'502')",
                nr, typ, issued, mag, status));
            // @@IDENTITY gives the id of the row just inserted, which both the element row and the
            // caller need.
            int id = CBase.ExecuteInteger("SELECT @@IDENTITY");
            // The line is inserted directly, so it takes no stock; deleting the document through a
            // screen therefore raises stock by 2 above the seeded 10.
            CBase.ExecuteSql("INSERT INTO doe_DokElementy (doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) VALUES (" + id + ",0,'1001','1','szt.',5,2,3.2,0,0,0)");
            return id;
        }

        // Wizyty list showing today's documents (the main window's button), the given row selected.
        private static FWizyty Wizyty(int row)
        {
            Assert.Empty(Press("Wizyty"));
            FWizyty wiz = Shown<FWizyty>("frmWizyty");
            // Passing -1 leaves no row selected.
            List(wiz, "advWizyty").ActiveRowIndex = row;
            return wiz;
        }

        // In the picker: the row, its quantity and discount, then ✓.
        private static void Pick(FTowary twr, int row, decimal ilosc, decimal rabat)
        {
            List(twr, "advMain").ActiveRowIndex = row;
            // Quantity and discount go into the detail items before TowarAdd, which takes them
            // together with the selected row.
            Items(twr, "detailLeft")["doe_Ilosc"].Value = ilosc;
            Items(twr, "detailLeft")["doe_Rabat"].Value = rabat;
            Call(twr, "TowarAdd");
        }

        [Fact]
        public void NewInvoiceGetsItsNumberCustomerLinesTotalsAndStock()
        {
            Assert.Empty(Press("Wizyty"));
            CForms.ShowWizytyAdd(DOKUMENT.FV);
            FWizytyAdd doc = Shown<FWizytyAdd>("frmWizytyAdd");
            Assert.Equal("FV/1/" + DateTime.Today.Year, Items(doc, "detailDokument")["dok_Numer"].Text);
            // With no customer, both save (button 0) and the product picker (button 8) are refused
            // with a message.
            Assert.Equal(new[] { "Brak klienta! Nie można zatwierdzić dokumentu." }, Answer(DialogResult.OK, () => Toolbar(doc, 0)));
            Assert.Equal(new[] { "Wybierz klienta!" }, Answer(DialogResult.OK, () => Toolbar(doc, 8)));

            CForms.PopulateWizytyKlient("501");
            Assert.Equal("Sklep Ala", Items(doc, "detailKlient")["knt_Nazwa"].Text);
            // The warehouse is set before picking so that the picks take stock from warehouse '1'.
            Items(doc, "detailDokument")["dok_Mag"].Text = "MAG GŁÓWNY";    // the warehouse that holds the stock
            Toolbar(doc, 8);
            FTowary twr = Shown<FTowary>("frmTowary");
            // Stock trace: 1001 starts at 10 and picking 3 leaves 7. Picking 5 from the same row
            // again leaves 5, not 2, and the list still has two lines, so a repeat pick replaces
            // the earlier quantity of that product rather than adding a line. 1002 goes from 20 to
            // 18.
            Pick(twr, 0, 3, 0);
            Pick(twr, 1, 2, 10);
            Assert.Equal(7m, Stock("1001"));
            Pick(twr, 0, 5, 0);
            Assert.Equal(5m, Stock("1001"));
            Assert.Equal(18m, Stock("1002"));
            Toolbar(twr, 0);

            // net 5 × 3.20 + 2 × 10.00 − 10 % = 34.00; gross 16.80 (5 %) + 22.14 (23 %)
            AdvancedList lines = List(doc, "advMain");
            Assert.Equal(2, lines.DataRows.Count);
            Assert.Equal(34.00m, (decimal)lines.FooterRow[0]);
            Assert.Equal(38.94m, (decimal)lines.FooterRow[1]);

            // the Pozycje tab's ✗ gives the stock back
            lines.ActiveRowIndex = 1;
            // Removing the 1002 line returns its 2 units (18 → 20), and the gross footer falls to
            // the 1001 line alone: 5 × 3.20 = 16.00, plus 5 % = 16.80.
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?" }, Answer(DialogResult.Yes, () => ClickCell(doc, "advMain", "cell_Delete")));
            Assert.Equal(20m, Stock("1002"));
            Assert.Equal(16.80m, (decimal)lines.FooterRow[1]);

            // Saving closes the editor; the stored row is expected to carry type 1, the number,
            // customer 501, one element, and the payment term and type taken from customer 501's
            // seed (14 and 1).
            Toolbar(doc, 0);
            Assert.False(doc.Visible);
            Assert.Equal("1|FV/1/" + DateTime.Today.Year + "|501|1|14|1", Text("SELECT dok_Typ||'|'||dok_Numer||'|'||dok_KntId||'|'||dok_Elementy||'|'||dok_TermPlat||'|'||dok_TypPlat FROM dok_Dokumenty"));
            // The Wizyty list that is still open now shows the one saved document.
            Assert.Equal(1, List(Shown<FWizyty>("frmWizyty"), "advWizyty").DataRows.Count);
        }

        [Fact]
        public void CancelDeletesTheNewDocumentAndWithoutAMaskNoneIsMade()
        {
            // Opening the editor already inserts a document row before anything is saved;
            // cancelling with Yes deletes that row again.
            CForms.ShowWizytyAdd(DOKUMENT.ZK);
            FWizytyAdd doc = Shown<FWizytyAdd>("frmWizytyAdd");
            Assert.Equal(1, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty"));
            Assert.Equal(new[] { "Anulować dokument i wyjść bez zapisywania?" }, Answer(DialogResult.Yes, () => Toolbar(doc, 1)));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty"));

            // With MaskaFV emptied, opening an SP document is refused, no row is inserted, and the
            // earlier editor stays hidden.
            COptions.MaskaFV = "";
            Assert.Equal(new[] { "Nie określono maski numeracji dla tego rodzaju dokumentu.\nDopisz maskę w ustawieniach." },
                Answer(DialogResult.OK, () => CForms.ShowWizytyAdd(DOKUMENT.SP)));
            Assert.False(doc.Visible);
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty"));
        }

        [Fact]
        public void ListShowsTheDaysBackFromTheChosenDate()
        {
            Document(1, 1, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd 10:00:00"), 0);
            Document(1, 2, today + "10:00:00", 0);
            FWizyty wiz = Wizyty(0);
            AdvancedList list = List(wiz, "advWizyty");
            Assert.Equal(new[] { "N2" }, Column(list, "dok_Numer"));
            // numericDay counts days back from the chosen date: 0 shows only that date, and 1 adds
            // the day before, giving N1 and N2 in issue order.
            Field<NumericUpDown>(wiz, "numericDay").Value = 1;
            Assert.Equal(new[] { "N1", "N2" }, Column(list, "dok_Numer"));
            // Back to 0 days with the date moved to yesterday, only N1 remains.
            Field<NumericUpDown>(wiz, "numericDay").Value = 0;
            Field<DateTimePicker>(wiz, "dateTimeMain").Value = DateTime.Today.AddDays(-1);
            Assert.Equal(new[] { "N1" }, Column(list, "dok_Numer"));
        }

        [Fact]
        public void ReopenedDocumentKeepsItsWarehouseAndASentOneIsReadOnly()
        {
            // The document is stored with a warehouse name; reopening it by id must show that
            // name, and saving keeps it next to the edited remark.
            int id = Document(1, 1, today + "10:00:00", 0, "MAG GŁÓWNY");
            CForms.ShowWizytyAdd(id);
            FWizytyAdd doc = Shown<FWizytyAdd>("frmWizytyAdd");
            Assert.Equal("MAG GŁÓWNY", Items(doc, "detailDokument")["dok_Mag"].Text);
            Items(doc, "detailDokument")["dok_Uwagi"].Text = "pilne";
            Toolbar(doc, 0);
            Assert.Equal("MAG GŁÓWNY|pilne", Text("SELECT dok_Mag||'|'||dok_Uwagi FROM dok_Dokumenty"));

            FWizyty wiz = Wizyty(0);
            // On Yes, cell_Status flips dok_Status between 0 and 1; the second click further down
            // sets it back to 0.
            Assert.Equal(new[] { "Zmienić status wysyłki?" }, Answer(DialogResult.Yes, () => ClickCell(wiz, "advWizyty", "cell_Status")));
            Assert.Equal("1", Text("SELECT dok_Status FROM dok_Dokumenty"));
            // The checks use `doc` from before, so they rely on ShowWizytyAdd showing the same
            // editor form again; with status 1, the save and product buttons are hidden and lines
            // cannot be removed.
            CForms.ShowWizytyAdd(id);
            Assert.False(Field<ToolBarButton>(doc, "toolOk").Visible);
            Assert.False(Field<ToolBarButton>(doc, "toolTowar").Visible);
            List(doc, "advMain").ActiveRowIndex = 0;
            Assert.Equal(new[] { "Dokument wysłany. Nie można usunąć pozycji." }, Answer(DialogResult.OK, () => ClickCell(doc, "advMain", "cell_Delete")));
            Assert.Equal(1, CBase.ExecuteInteger("SELECT COUNT(*) FROM doe_DokElementy"));

            Answer(DialogResult.Yes, () => ClickCell(wiz, "advWizyty", "cell_Status"));
            Assert.Equal("0", Text("SELECT dok_Status FROM dok_Dokumenty"));
            CForms.ShowWizytyAdd(id);
            Assert.True(Field<ToolBarButton>(doc, "toolOk").Visible);
        }

        [Fact]
        public void OnlyTheNewestUnsentDocumentOfItsTypeIsDeletedAndItsStockGivenBack()
        {
            // Three documents today: type 1 at 08:00, type 1 at 09:00 (the newest of its type,
            // given a signature row), and a sent type 0 at 10:00. Rows 0, 1 and 2 below rely on
            // the list being in issue-time order.
            Document(1, 1, today + "08:00:00", 0);
            int newest = Document(1, 2, today + "09:00:00", 0);
            Document(0, 1, today + "10:00:00", 1);
            CBase.ExecuteSql("INSERT INTO dop_DokPodpisy (dop_DokKto,dop_DokId,dop_Podpis) VALUES (0," + newest + ",NULL)");

            FWizyty wiz = Wizyty(0);
            // Row 0 is the older type-1 document, so the confirmation comes first and the refusal
            // follows.
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?", "Można usunąć tylko ostatni dokument!" }, Answer(DialogResult.Yes, () => ClickCell(wiz, "advWizyty", "cell_Delete")));
            List(wiz, "advWizyty").ActiveRowIndex = 2;
            Assert.Equal(new[] { "Nie można usunąć wysłanego dokumentu!" }, Answer(DialogResult.OK, () => ClickCell(wiz, "advWizyty", "cell_Delete")));
            Assert.Equal(3, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty"));

            // Row 1 can be deleted even though a later document of another type exists, so only
            // documents of the same type count as newer.
            List(wiz, "advWizyty").ActiveRowIndex = 1;
            Answer(DialogResult.Yes, () => ClickCell(wiz, "advWizyty", "cell_Delete"));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty WHERE dok_Id=" + newest));
            // Both counts must be zero: the document's lines and its signature row are removed
            // with it.
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM doe_DokElementy WHERE doe_DokId=" + newest) + CBase.ExecuteInteger("SELECT COUNT(*) FROM dop_DokPodpisy"));
            // 10 seeded units plus the 2 from the deleted line gives 12.
            Assert.Equal(12m, Stock("1001"));
            Assert.Equal(2, List(wiz, "advWizyty").DataRows.Count);
        }

        [Fact]
        public void KorektyHelpButtonOpensHelpAndTheNewestDocumentIsDeletedWithItsStock()
        {
            Document(1, 1, today + "08:00:00", 0);
            int newest = Document(1, 2, today + "09:00:00", 0);
            // The menu handler on the Wizyty list, opened with no row selected, shows FKorekty.
            Call(Wizyty(-1), "menuKorektaWEW_Click");
            FKorekty kor = Application.OpenForms.OfType<FKorekty>().Last();
            bool help = false;
            // Button 4 does not return until the help window it opens has closed. A WinForms Timer
            // ticks on the UI thread inside that message loop, so every 200 ms it looks for a
            // visible FHelp, records it, and closes it with its first toolbar button. If no help
            // window ever shows, `help` stays false.
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    FHelp shown = Application.OpenForms.OfType<FHelp>().FirstOrDefault(f => f.Visible);
                    if (shown == null)
                        return;
                    timer.Stop();
                    help = true;
                    Toolbar(shown, 0);
                };
                timer.Start();
                Toolbar(kor, 4);
            }
            Assert.True(help);

            AdvancedList list = List(kor, "advMain");
            // Both of today's documents are listed, and row 0 is expected to be the newest, since
            // deleting it removes `newest` and returns 2 units (10 → 12).
            Assert.Equal(2, list.DataRows.Count);
            list.ActiveRowIndex = 0;
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?" }, Answer(DialogResult.Yes, () => Call(kor, "menuWizytyDelete_Click")));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM dok_Dokumenty WHERE dok_Id=" + newest));
            Assert.Equal(12m, Stock("1001"));
            Assert.Equal(1, list.DataRows.Count);
        }

        [Fact]
        public void WeeksAreAddedAndTheLastRemoved()
        {
            // With no weeks yet, both week delete and the plan button on the second tab answer
            // with a message.
            FWizyty wiz = Wizyty(-1);
            Assert.Equal(new[] { "Brak tygodnia do usunięcia!" }, Answer(DialogResult.OK, () => Call(wiz, "buttonWeekDelete_Click", wiz, EventArgs.Empty)));
            Field<TabControl>(wiz, "tabMain").SelectedIndex = 1;
            Assert.Equal(new[] { "Brak tygodnia!" }, Answer(DialogResult.OK, () => Toolbar(wiz, 2)));
            // Each add asks and then confirms; weeks are numbered from 0, so two adds give "0,1".
            for (int i = 0; i < 2; i++)
                Assert.Equal(new[] { "Dodać tydzień?", "Tydzień dodany." }, Answer(DialogResult.Yes, () => Call(wiz, "buttonWeekAdd_Click", wiz, EventArgs.Empty)));
            Assert.Equal("0,1", Text("SELECT GROUP_CONCAT(pln_Tydzien) FROM pln_Plany"));
            // Delete removes the highest week, leaving "0" and one entry in the week combo.
            Assert.Equal(new[] { "Usunąć ostatni tydzień?", "Tydzień usunięty." }, Answer(DialogResult.Yes, () => Call(wiz, "buttonWeekDelete_Click", wiz, EventArgs.Empty)));
            Assert.Equal("0", Text("SELECT GROUP_CONCAT(pln_Tydzien) FROM pln_Plany"));
            Assert.Equal(1, Field<ComboBox>(wiz, "comboWeek").Items.Count);
        }

        [Fact]
        public void PlannedVisitNeedsTimeAndCustomerAndIsEditedUnderItsOwnDayAndWeek()
        {
            // Weeks 0 and 1 are seeded so that week index 1 can be chosen.
            CBase.ExecuteSql("INSERT INTO pln_Plany (pln_Kto,pln_Tydzien) VALUES (0,0),(0,1)");
            FWizyty wiz = Wizyty(-1);
            Field<TabControl>(wiz, "tabMain").SelectedIndex = 1;
            Field<ComboBox>(wiz, "comboWeek").SelectedIndex = 1;
            // Week index 1 and day index 2 appear as "Środa, Tydzień: 2" and are stored below as
            // ple_Dzien 3.
            Field<ComboBox>(wiz, "comboDay").SelectedIndex = 2;
            Toolbar(wiz, 2);
            FPlanyAdd plan = Shown<FPlanyAdd>("frmPlanyAdd");
            Assert.Equal("Środa, Tydzień: 2", Items(plan, "detailMain")["ple_Dzien"].Text);
            // The hour is checked before the customer.
            Assert.Equal(new[] { "Nie można zapisać! Wybierz godzinę." }, Answer(DialogResult.OK, () => Toolbar(plan, 0)));
            Items(plan, "detailMain")["ple_Godzina"].Value = new DateTime(2000, 1, 1, 9, 30, 0);
            Assert.Equal(new[] { "Nie można zapisać! Brak klienta." }, Answer(DialogResult.OK, () => Toolbar(plan, 0)));
            CForms.PopulatePlanyKlient("502");
            // the database refuses the save: the form stays open with the edit
            CBase.ExecuteSql("CREATE TRIGGER ple_Refuse BEFORE UPDATE ON ple_PlnElementy BEGIN SELECT RAISE(ABORT,'odmowa'); END");
            Assert.StartsWith("Błąd bazy danych!", Answer(DialogResult.OK, () => Toolbar(plan, 0)).Single());
            Assert.True(plan.Visible);
            Assert.Equal("Hurtownia", Items(plan, "detailMain")["knt_Nazwa"].Text);
            CBase.ExecuteSql("DROP TRIGGER ple_Refuse");
            Toolbar(plan, 0);
            // 9:30 is stored as a separate hour column and minute column.
            Assert.Equal("3|9|30|502", Text("SELECT ple_Dzien||'|'||ple_Godzina||'|'||ple_Minuta||'|'||ple_KntId FROM ple_PlnElementy"));

            AdvancedList list = List(wiz, "advPlany");
            Assert.Equal(1, list.DataRows.Count);
            list.ActiveRowIndex = 0;
            // Edit reopens the plan form with the row's own day, week and customer.
            ClickCell(wiz, "advPlany", "cell_Edit");
            plan = Shown<FPlanyAdd>("frmPlanyAdd");
            Assert.Equal("Środa, Tydzień: 2", Items(plan, "detailMain")["ple_Dzien"].Text);
            Assert.Equal("Hurtownia", Items(plan, "detailMain")["knt_Nazwa"].Text);
            Items(plan, "detailMain")["ple_Godzina"].Value = new DateTime(2000, 1, 1, 10, 15, 0);
            Toolbar(plan, 0);
            Assert.Equal("10|15", Text("SELECT ple_Godzina||'|'||ple_Minuta FROM ple_PlnElementy"));

            list.ActiveRowIndex = 0;
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?" }, Answer(DialogResult.Yes, () => ClickCell(wiz, "advPlany", "cell_Delete")));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM ple_PlnElementy"));
            Assert.Equal(0, list.DataRows.Count);
        }

        [Fact]
        public void PlannedVisitStartsADocumentForItsCustomerAndThenShowsVisited()
        {
            // DayOfWeek cast to int (Sunday is 0) puts the planned entry on today in week 0.
            int day = (int)DateTime.Today.DayOfWeek;
            CBase.ExecuteSql("INSERT INTO pln_Plany (pln_Kto,pln_Tydzien) VALUES (0,0)");
            CBase.ExecuteSql("INSERT INTO ple_PlnElementy (ple_PlnId,ple_PlnKto,ple_Dzien,ple_Godzina,ple_Minuta,ple_KntId) VALUES (1,0," + day + ",9,0,'502')");
            FWizyty wiz = Wizyty(-1);
            Field<TabControl>(wiz, "tabMain").SelectedIndex = 1;
            AdvancedList list = List(wiz, "advPlany");
            // The status image is 2 before any document exists and 3 once a document for customer
            // 502 has been saved today.
            Assert.Equal(2, Convert.ToInt32(list.DataRows[0]["img_Status"]));

            list.ActiveRowIndex = 0;
            // Add, with the plan row selected, starts a ZK document with the planned customer
            // already filled in.
            Call(wiz, "Add", DOKUMENT.ZK);
            FWizytyAdd doc = Shown<FWizytyAdd>("frmWizytyAdd");
            Assert.Equal("Hurtownia", Items(doc, "detailKlient")["knt_Nazwa"].Text);
            Toolbar(doc, 0);
            Assert.Equal("0|502", Text("SELECT dok_Typ||'|'||dok_KntId FROM dok_Dokumenty"));
            Assert.Equal(3, Convert.ToInt32(list.DataRows[0]["img_Status"]));
        }

        [Fact]
        public void SignatureIsSavedShownAgainAndLockedOnceSent()
        {
            int id = Document(1, 1, today + "10:00:00", 0);
            CForms.ShowPodpis(id, false);
            FPodpis podpis = Application.OpenForms.OfType<FPodpis>().Last();
            InkBox ink = Field<InkBox>(podpis, "inkBoxMain");
            Assert.True(Field<ToolBarButton>(podpis, "toolOk").Visible);
            // A horizontal stroke at y 30 from x 20 to x 120 is drawn through the ink box's mouse
            // handlers.
            Mouse(ink, "OnMouseDown", 20, 30);
            for (int x = 30; x <= 120; x += 10)
                Mouse(ink, "OnMouseMove", x, 30);
            Toolbar(podpis, 0);
            Assert.True(podpis.IsDisposed || !podpis.Visible);
            byte[] jpg = CBase.ExecuteStream("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId=" + id);
            // FF D8 is the JPEG start-of-image marker, so the signature is stored as a JPEG.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg.Take(2));

            // The second argument true opens the signature without its save button.
            CForms.ShowPodpis(id, true);
            podpis = Application.OpenForms.OfType<FPodpis>().Last();
            Assert.False(Field<ToolBarButton>(podpis, "toolOk").Visible);
            using (MemoryStream shown = new MemoryStream())
            {
                // The shown picture is saved again, and the pixel at (70, 30), which lies on the
                // drawn stroke, must be dark.
                Field<InkBox>(podpis, "inkBoxMain").Save(shown, InkBox.BitmapType.JPG, false);
                using (Bitmap picture = new Bitmap(shown))
                    Assert.True(picture.GetPixel(70, 30).GetBrightness() < 0.5f);
            }
        }

        [Fact]
        public void RozliczeniaTabListsTheOpenSettlementsAndARowGivesItsCashDocument()
        {
            CForms.ShowWizytyAdd(DOKUMENT.FV);
            FWizytyAdd doc = Shown<FWizytyAdd>("frmWizytyAdd");
            CForms.PopulateWizytyKlient("501");
            AdvancedList roz = List(doc, "advRozliczenia");
            // Of customer 501's three settlements, R2, whose two amounts are both 50, is not
            // listed; R1 (last column 0) makes the first footer 100 and R3 (last column 1) makes
            // the second 30.
            Assert.Equal(new[] { "R1", "R3" }, Column(roz, "roz_NrId"));
            Assert.Equal(100m, (decimal)roz.FooterRow[0]);
            Assert.Equal(30m, (decimal)roz.FooterRow[1]);

            roz.ActiveRowIndex = 0;
            // Yes opens a cash document filled with R1's amount and with its document number in
            // the title.
            Assert.Equal(new[] { "Wystawić dokument kasowy?" }, Answer(DialogResult.Yes, () => ClickCell(doc, "advRozliczenia", "cell_Roz")));
            FKasaAdd kasa = Application.OpenForms.OfType<FKasaAdd>().Last();
            Assert.Equal(100m, Convert.ToDecimal(Items(kasa, "detailMain")["kas_Kwota"].Value));
            Assert.Contains("FV/77/2020", Items(kasa, "detailMain")["kas_Tytulem"].Text);
        }
    }
}
