/*
 * Products and customers as the user reaches them through CForms: the catalogue (FTowary) and the
 * product card, the picker's minimum-price and VAT-exempt pricing on a document, the customer list
 * (FKlienci), adding, editing and deleting customers (FKlienciAdd), comments (FKlienciKom,
 * FKlienciKomAdd) and a customer's settlements (FRozliczenia). Each test has its own database in
 * a temporary folder; every message box is answered and its text kept; the settings are put back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.DetailView;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    /// <summary>
    /// Each test gets a fresh instance under xUnit, so the constructor builds a new database in its
    /// own folder and Dispose tears it down. A test can therefore change COptions and the data
    /// freely without affecting the next test.
    /// </summary>
    public class ProductsCustomersTests : IDisposable
    {
        /// <summary>
        /// Folder that holds this test's database; Dispose removes it with everything in it.
        /// </summary>
        private readonly string dir = TempDir("ps-pc-");
        /// <summary>
        /// Snapshot of the settings taken before any test body changes COptions. Dispose hands it
        /// to Restore so that values such as AppScale, RozTermRed or KntInside set by one test are
        /// put back.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings = Settings();

        /// <summary>
        /// Seeds the same fixture for every test, which the assertions depend on. Product 1003 has
        /// VAT -1 and zero stock. Only 1001 and 1003 get a price row. Customer 2001 owns all three
        /// settlements.
        /// </summary>
        public ProductsCustomersTests()
        {
            NewDatabase(dir);
            // Numbers the tests rely on: 1001 holds 120 in warehouse 1, which the picker test
            // reduces to 117. Settlement 1 leaves 70 open and its due date is long past.
            // Settlement 2 (type 1, amount 50) is due far in the future. Settlement 3 is fully
            // paid, 10 of 10.
            string[] rows =
            {
                "INSERT INTO mag_Magazyny VALUES ('1','MAG')",
                "INSERT INTO twr_Towary (twr_Img,twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Grupa,twr_Vat,twr_Ean,twr_Uwagi) VALUES (-1,'1001','CHL-001','Chleb','szt.','PIECZYWO',5,'590','')",
                "INSERT INTO twr_Towary (twr_Img,twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Grupa,twr_Vat,twr_Ean,twr_Uwagi) VALUES (-1,'1002','MLK-002','Mleko','szt.','NABIAL',5,'','')",
                "INSERT INTO twr_Towary (twr_Img,twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Grupa,twr_Vat,twr_Ean,twr_Uwagi) VALUES (-1,'1003','UBZ-PRZ','Ubezpieczenie','usl.','USLUGI',-1,'','')",
                "INSERT INTO stn_Stany VALUES ('1001','1',120), ('1002','1',48.5), ('1003','1',0)",
                "INSERT INTO twc_TwrCeny (twc_TwrId,twc_CnyId,twc_Cena1,twc_Cena2,twc_Cena3,twc_Cena4,twc_Cena5,twc_Cena6) VALUES ('1001','1',3.2,3.1,3,2.9,2.8,2.7), ('1003','1',15,15,15,15,15,15)",
                "INSERT INTO knt_Kontrahenci VALUES ('2001','K0001','Sklep Pod Lipa','00-950','Warszawa','ul. Marszalkowska 10','','526-000-12-46','',0,0,'1','1',0,1,14,0,'22 555','','','',1,0)",
                "INSERT INTO knt_Kontrahenci VALUES ('2002','K0002','Piekarnia','30-001','Krakow','ul. Dluga 5','','677-111-22-33','',0,0,'2','1',0,0,0,0,'12 444','','','',0,0)",
                "INSERT INTO roz_Rozliczenia VALUES (1,'2001','ID1','FV/1/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',100,30,0)",
                "INSERT INTO roz_Rozliczenia VALUES (2,'2001','ID2','FK/2/2099','2099-01-01 00:00:00','2099-02-01 00:00:00',50,0,1)",
                "INSERT INTO roz_Rozliczenia VALUES (3,'2001','ID3','FV/3/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',10,10,0)"
            };
            // The INSERTs without column lists depend on the column order of the schema that
            // NewDatabase created in the folder just above.
            foreach (string sql in rows)
                CBase.ExecuteSql(sql);
        }

        /// <summary>
        /// The order matters. Forms go first, then the database is closed. Settings are restored
        /// before SaveOnExit, so the options written out are the pre-test values. The folder is
        /// deleted last, once nothing uses the database.
        /// </summary>
        public void Dispose()
        {
            // FTowary and FKlienci are passed apart from the other form types. The tests reuse
            // them: the third test calls ShowTowary again on the same FTowary object, and Koniec
            // only hides FKlienci.
            HideOrDispose(new[] { typeof(FTowary), typeof(FKlienci) }, typeof(FTowaryAdd), typeof(FKlienciAdd), typeof(FKlienciKom), typeof(FKlienciKomAdd), typeof(FRozliczenia), typeof(FKasaAdd));
            CBase.Close();
            Restore(settings);
            COptions.SaveOnExit();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Last, rather than First, returns the most recently opened live form. The new-customer
        /// test needs this to tell two FKlienciAdd cards apart. Last throws if no such form is
        /// open, so a form that failed to open fails the test here.
        /// </summary>
        private static T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last(f => !f.IsDisposed);
        }

        // Types the search the way the user does (column, text, "from the start" toggle, Szukaj)
        // and returns the first column of the rows found.
        private static List<string> Search(Form form, int column, string text, bool fromStart)
        {
            // The column index picks what is searched; in the customer list 0 to 4 are code, name,
            // city, address and NIP, as the customer search test shows.
            Field<ComboBox>(form, "comboSearch").SelectedIndex = column;
            Field<TextBox>(form, "textSearch").Text = text;
            // Pushed means matching from the start of the text; unpushed matches anywhere. "LK"
            // finds MLK-002 only when unpushed.
            Field<ToolBarButton>(form, "toolInside").Pushed = fromStart;
            Call(form, "buttonSearch_Click", form, EventArgs.Empty);
            return Rows(form).Select(r => r[0].ToString()).ToList();
        }

        private static List<Row> Rows(Form form)
        {
            // DataRows is copied into a List so that callers can use LINQ and FindIndex on it.
            RowCollection rows = Field<AdvancedList>(form, "advMain").DataRows;
            return Enumerable.Range(0, rows.Count).Select(i => rows[i]).ToList();
        }

        private static void Select(Form form, string id)
        {
            // Works only on the rows loaded by the last Search. An id that is not listed gives
            // FindIndex -1, which then becomes the active index.
            Field<AdvancedList>(form, "advMain").ActiveRowIndex = Rows(form).FindIndex(r => r[0].ToString() == id);
        }

        // Names of the cells of the selected-row template.
        private static List<string> Cells(Form form)
        {
            // Reads the private m_list behind CellTemplates of template 1 through reflection,
            // because the collection is not enumerated directly here.
            return Field<List<Cell>>(Field<AdvancedList>(form, "advMain").Templates[1].CellTemplates, "m_list").Select(c => c.Name).ToList();
        }

        private static void ClickCell(Form form, string name)
        {
            // Every list in this document is called advMain, so only the cell name varies.
            TestSupport.ClickCell(form, "advMain", name);
        }

        [Fact]
        public void CatalogueFindsByCodeNameGroupAndStockAndShowsTheCardReadOnly()
        {
            CForms.ShowTowary(0, "", 0, true, "");
            FTowary form = Shown<FTowary>("frmTowary");
            // Index 0 of comboGrupy covers all groups, and with toolZero unpushed, products at
            // zero stock are listed too.
            Field<ComboBox>(form, "comboGrupy").SelectedIndex = 0;
            Field<ToolBarButton>(form, "toolZero").Pushed = false;
            Assert.Equal(new[] { "1001", "1002", "1003" }, Search(form, 0, "", false));
            Assert.Equal(2, Field<AdvancedList>(form, "advMain").DataRows[2].TemplateIndex);    // zero stock: red
            Assert.Equal(new[] { "1002" }, Search(form, 0, "LK", false));
            // Unlike the search above, from-start matching fails because the code begins with M;
            // the name search below succeeds from the start and ignores case.
            Assert.Empty(Search(form, 0, "LK", true));
            Assert.Equal(new[] { "1002" }, Search(form, 1, "ml", true));
            Field<ComboBox>(form, "comboGrupy").SelectedItem = "USLUGI";
            Assert.Equal(new[] { "1003" }, Search(form, 1, "", false));
            Field<ComboBox>(form, "comboGrupy").SelectedIndex = 0;
            Field<ToolBarButton>(form, "toolZero").Pushed = true;
            // Pushing toolZero hides 1003, the product with stock 0.
            Assert.Equal(new[] { "1001", "1002" }, Search(form, 1, "", false));
            Field<ToolBarButton>(form, "toolZero").Pushed = false;
            // Reloads the full list so that Select can find 1001 and 1003 among the rows.
            Search(form, 1, "", false);

            Select(form, "1001");
            // The six price columns of 1001 become items lettered A to F and formatted with two
            // decimals.
            Assert.Equal(new object[] { "A:3.20", "B:3.10", "C:3.00", "D:2.90", "E:2.80", "F:2.70" }, ((ItemComboBox)Items(form, "detailLeft")["twr_Ceny"]).Items);
            // The catalogue was opened with document 0 and the true flag, so the OK cell adds
            // nothing and shows a message instead.
            Assert.Equal(new[] { "Dokument wysłany. Nie można dodać pozycji." }, Answer(DialogResult.OK, () => ClickCell(form, "cell_Ok")));
            Assert.Equal(0, Count("doe_DokElementy"));

            Select(form, "1003");
            ClickCell(form, "cell_Info");
            FTowaryAdd card = Opened<FTowaryAdd>();
            ItemCollection items = Items(card, "detailMain");
            // twr_Vat -1 is displayed as "zw." on the card, while the other fields show the stored
            // text as it is.
            Assert.Equal(new[] { "UBZ-PRZ", "Ubezpieczenie", "usl.", "USLUGI", "zw." },
                new[] { items["twr_Kod"].Text, items["twr_Nazwa"].Text, items["twr_Jdm"].Text, items["twr_Grupa"].Text, items["twr_Vat"].Text });
            Assert.Equal("1:15.00", ((ItemComboBox)items["twr_Cena"]).Items[0]);
            // Toolbar button 0 closes the read-only card; the card is disposed rather than hidden.
            Toolbar(card, 0);
            Assert.True(card.IsDisposed);
        }

        [Fact]
        public void PickerRefusesAPriceBelowThePriceListAndPricesVatExemptGoodsAtNet()
        {
            // TwrKontrolaCeny turns on the minimum-price check. With TwrStanyZmiana set, adding a
            // line lowers stock, as the last assertion shows.
            COptions.TwrKontrolaCeny = 1;
            COptions.TwrStanyZmiana = 1;
            CBase.ExecuteSql("INSERT INTO dok_Dokumenty (dok_Kto,dok_Typ,dok_Status,dok_KntId) VALUES (0,0,0,'2001')");
            // @@IDENTITY returns the id of the document just inserted, and the picker is opened
            // for that document.
            int dokId = CBase.ExecuteInteger("SELECT @@IDENTITY");
            CForms.ShowTowary(dokId, "2001", 0, false, "MAG");
            FTowary form = Shown<FTowary>("frmTowary");
            // Unpushed toolBrutto keeps the picker on net prices.
            Field<ToolBarButton>(form, "toolBrutto").Pushed = false;
            Search(form, 0, "", false);
            ItemCollection left = Items(form, "detailLeft"), right = Items(form, "detailRight");

            Select(form, "1003");    // twr_Vat -1 (zw.): gross is the net price
            Assert.Equal(15m, (decimal)right["doe_CenaN"].Value);
            Assert.Equal(15m, (decimal)right["doe_CenaB"].Value);

            Select(form, "1001");    // price list A..F: 3.20 down to 2.70
            left["doe_Ilosc"].Value = 3m;
            left["doe_Rabat"].Value = 20m;
            Call(form, "CalculatePrice");
            // 3.20 less 20% gives 2.56, below F, the lowest list price of 2.70, so the OK cell is
            // refused.
            Assert.Equal(2.56m, (decimal)right["doe_CenaNR"].Value);
            Assert.Equal(new[] { "Nie można sprzedać poniżej ceny minimalnej!" }, Answer(DialogResult.OK, () => ClickCell(form, "cell_Ok")));
            Assert.Equal(0, Count("doe_DokElementy"));

            // 5% gives 3.04, which is above 2.70, so the line is accepted.
            left["doe_Rabat"].Value = 5m;
            Call(form, "CalculatePrice");
            Assert.Empty(Answer(DialogResult.OK, () => ClickCell(form, "cell_Ok")));
            // The line keeps the undiscounted net price 3.2 with the discount stored apart. Stock
            // falls from 120 by the quantity 3.
            Assert.Equal(1, Count("doe_DokElementy WHERE doe_TwrId='1001' AND doe_Ilosc=3 AND doe_Netto=3.2 AND doe_Rabat=5"));
            Assert.Equal(117m, CBase.ExecuteDecimal("SELECT stn_Stan FROM stn_Stany WHERE stn_TwrId='1001'"));
        }

        [Fact]
        public void PickerListsOnlyTheWarehouseOfTheDocumentAndSelectWithNoRowAddsNothing()
        {
            // A second warehouse where only 1001 has stock, 7, so a picker tied to it lists a
            // single product.
            CBase.ExecuteSql("INSERT INTO mag_Magazyny VALUES ('2','SKLEP')");
            CBase.ExecuteSql("INSERT INTO stn_Stany VALUES ('1001','2',7)");
            CBase.ExecuteSql("INSERT INTO dok_Dokumenty (dok_Kto,dok_Typ,dok_Status,dok_KntId) VALUES (0,0,0,'2001')");
            CForms.ShowTowary(CBase.ExecuteInteger("SELECT @@IDENTITY"), "2001", 0, false, "SKLEP");
            FTowary form = Shown<FTowary>("frmTowary");
            Field<ToolBarButton>(form, "toolZero").Pushed = false;
            Assert.Equal(new[] { "1001" }, Search(form, 0, "", false));
            // mag_Id 2 shows that the stock row comes from SKLEP and not from warehouse 1.
            Assert.Equal("2", Rows(form)[0]["mag_Id"].ToString());

            // The empty search leaves no active row. Both ways of selecting must then add nothing.
            Assert.Empty(Search(form, 0, "XYZ", false));
            Call(form, "menuSelect_Click", form, EventArgs.Empty);
            Call(form, "advMain_DoubleClick", form, EventArgs.Empty);
            Assert.Equal(0, Count("doe_DokElementy"));

            CForms.ShowTowary(0, "", 0, true, "");    // the catalogue: the warehouse the user picks
            // Here the warehouse comes from comboMagazyny. Choosing MAG lists all three products,
            // each with its warehouse 1 stock row.
            Field<ComboBox>(form, "comboMagazyny").SelectedItem = "MAG";
            Assert.Equal(new[] { "1001", "1002", "1003" }, Search(form, 0, "", false));
            Assert.All(Rows(form), r => Assert.Equal("1", r["mag_Id"].ToString()));
        }

        [Fact]
        public void CustomerListOnAScaledScreenKeepsTheHelpButtonsImage()
        {
            // AppScale 2 doubles the toolbar image size to 32. The Help button's ImageIndex must
            // still fall inside the scaled image list.
            COptions.AppScale = 2;
            CForms.ShowKlienci(KLIENT.Brak);
            ToolBar bar = Field<ToolBar>(Shown<FKlienci>("frmKlienci"), "toolBarMain");
            Assert.Equal(32, bar.ImageList.ImageSize.Width);
            Assert.InRange(Field<ToolBarButton>(Shown<FKlienci>("frmKlienci"), "toolHelp").ImageIndex, 0, bar.ImageList.Images.Count - 1);
        }

        [Fact]
        public void CustomersAreFoundByEachColumnAndTheToggleOutlivesARestart()
        {
            CForms.ShowKlienci(KLIENT.Brak);
            FKlienci form = Shown<FKlienci>("frmKlienci");
            // The code search matches both customers from the start. The text searches below also
            // show that matching ignores case.
            Assert.Equal(new[] { "2001", "2002" }, Search(form, 0, "K000", true));
            Assert.Equal(new[] { "2001" }, Search(form, 1, "lipa", false));
            Assert.Equal(new[] { "2002" }, Search(form, 2, "kra", true));
            Assert.Equal(new[] { "2002" }, Search(form, 3, "dluga", false));
            Assert.Equal(new[] { "2002" }, Search(form, 4, "111", false));
            // The NIP 677-111-22-33 contains 111 but does not start with it.
            Assert.Empty(Search(form, 4, "111", true));

            Toolbar(form, 0);    // hidden: the pushed toggle is kept, Koniec saves it
            Assert.False(form.Visible);
            // The last Search left toolInside pushed. SaveOnExit persists that, KntInside is then
            // cleared in memory, and Load reads it back. A new FKlienci can therefore only show
            // the toggle pushed if the value came from the saved settings.
            COptions.SaveOnExit();
            COptions.KntInside = 0;
            COptions.Load();
            using (FKlienci again = new FKlienci())
                Assert.True(Field<ToolBarButton>(again, "toolInside").Pushed);
        }

        [Fact]
        public void NewCustomerNeedsTheRequiredFieldsAndGetsTheNextNegativeId()
        {
            CForms.ShowKlienci(KLIENT.Brak);
            FKlienci list = Shown<FKlienci>("frmKlienci");
            Toolbar(list, 2);
            FKlienciAdd form = Opened<FKlienciAdd>();
            ItemCollection items = Items(form, "detailMain");
            // No negative ids exist yet, so the new customer's code starts at -1.
            Assert.Equal("-1", items["knt_Kod"].Text);
            items["knt_Nazwa"].Text = "Sklep Nowy";
            items["knt_Adres"].Text = "ul. Polna 1";
            items["knt_Poczta"].Text = "00-001";
            items["knt_Miasto"].Text = "Radom";
            items["knt_TermPlat"].Value = 14;
            items["knt_Email"].Text = "biuro@nowy.pl";
            // Name, address, postcode, city and NIP are filled except NIP. Only NIP gets the field
            // error, and nothing is written.
            Assert.Equal(new[] { "Wypełnij wszystkie wymaganie pola!" }, Answer(DialogResult.OK, () => Toolbar(form, 0)));
            Assert.Equal("Wypełnij pole!", items["knt_Nip"].ErrorMessage);
            Assert.Null(items["knt_Miasto"].ErrorMessage);
            Assert.Equal(0, Count("knt_Kontrahenci WHERE knt_Id<0"));

            items["knt_Nip"].Text = "796-000";
            Assert.Empty(Answer(DialogResult.OK, () => Toolbar(form, 0)));
            Assert.True(form.IsDisposed);
            // The saved row uses -1 both as knt_Id and as knt_Kod, and it keeps the payment term
            // and e-mail typed on the form.
            Assert.Equal(1, Count("knt_Kontrahenci WHERE knt_Id='-1' AND knt_Kod='-1' AND knt_Nazwa='Sklep Nowy' AND knt_Nip='796-000' AND knt_TermPlat=14 AND knt_Email='biuro@nowy.pl'"));
            Assert.Contains("-1", Search(list, 0, "", false));

            Toolbar(list, 2);
            FKlienciAdd first = Opened<FKlienciAdd>();
            Toolbar(list, 2);    // a second new customer before the first is saved: the same code
            FKlienciAdd second = Opened<FKlienciAdd>();
            foreach (FKlienciAdd f in new[] { first, second })
            {
                // Both cards show -2, because the number is taken when a card opens and the first
                // card is not yet saved.
                Assert.Equal("-2", Items(f, "detailMain")["knt_Kod"].Text);
                foreach (string name in new[] { "knt_Nazwa", "knt_Adres", "knt_Poczta", "knt_Miasto", "knt_Nip" })
                    Items(f, "detailMain")[name].Text = "X";
            }
            Assert.Empty(Answer(DialogResult.OK, () => Toolbar(first, 0)));
            Items(second, "detailMain")["knt_Nazwa"].Text = "Sklep Drugi";
            // The second card carries the same -2 as the saved first one. Its save ends in the
            // database-error message.
            Assert.StartsWith("Błąd bazy danych!", Answer(DialogResult.OK, () => Toolbar(second, 0))[0]);
            Assert.False(second.IsDisposed);    // not saved: the form stays with what was typed
            Assert.Equal("Sklep Drugi", Items(second, "detailMain")["knt_Nazwa"].Text);
        }

        [Fact]
        public void CustomerCardSavesAChangeAndDeletingAsksFirst()
        {
            CForms.ShowKlienci(KLIENT.Brak);
            FKlienci list = Shown<FKlienci>("frmKlienci");
            Search(list, 0, "", false);
            Select(list, "2002");
            ClickCell(list, "cell_Info");
            FKlienciAdd card = Opened<FKlienciAdd>();
            ItemCollection items = Items(card, "detailMain");
            Assert.Equal("Piekarnia", items["knt_Nazwa"].Text);
            items["knt_Tel1"].Text = "600 700 800";
            items["knt_Email"].Text = "piekarnia@krakow.pl";
            Assert.Empty(Answer(DialogResult.OK, () => Toolbar(card, 0)));
            // The edited phone number and e-mail are written to customer 2002's row, and the card
            // shows them again when reopened.
            Assert.Equal("600 700 800", CBase.ExecuteString("SELECT knt_Tel1 FROM knt_Kontrahenci WHERE knt_Id='2002'"));
            Assert.Equal("piekarnia@krakow.pl", CBase.ExecuteString("SELECT knt_Email FROM knt_Kontrahenci WHERE knt_Id='2002'"));
            Select(list, "2002");
            ClickCell(list, "cell_Info");
            Assert.Equal("piekarnia@krakow.pl", Items(Opened<FKlienciAdd>(), "detailMain")["knt_Email"].Text);
            // Button 1 closes the reopened card without changes.
            Toolbar(Opened<FKlienciAdd>(), 1);

            Select(list, "2002");
            // Answering No keeps the row. Yes deletes it and refreshes the list, leaving only
            // 2001.
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?" }, Answer(DialogResult.No, () => ClickCell(list, "cell_Del")));
            Assert.Equal(1, Count("knt_Kontrahenci WHERE knt_Id='2002'"));
            Answer(DialogResult.Yes, () => ClickCell(list, "cell_Del"));
            Assert.Equal(0, Count("knt_Kontrahenci WHERE knt_Id='2002'"));
            Assert.Equal(new[] { "2001" }, Rows(list).Select(r => r[0].ToString()));
        }

        [Fact]
        public void CommentsAreAddedEditedAndDeletedFromTheirRowButtons()
        {
            CForms.ShowKlienciKom("2001");
            FKlienciKom form = Shown<FKlienciKom>("frmKlienciKom");
            AdvancedList list = Field<AdvancedList>(form, "advMain");

            Toolbar(form, 2);    // new comment: its row is there at once, with the placeholder text
            FKlienciKomAdd add = Opened<FKlienciKomAdd>();
            // Toolbar button 2 inserts the comment row before anything is typed. The text is a
            // placeholder, and saving it is refused like an empty comment.
            Assert.Equal(1, Count("knk_KntKomentarze WHERE knk_KntId='2001' AND knk_Komentarz='<Wpisz tutaj treść komentarza.>'"));
            Assert.Equal(new[] { "Brak treści komentarza! Nie można zapisać." }, Answer(DialogResult.OK, () => Toolbar(add, 0)));
            Items(add, "detailMain")["knk_Komentarz"].Text = "";
            Assert.Equal(new[] { "Brak treści komentarza! Nie można zapisać." }, Answer(DialogResult.OK, () => Toolbar(add, 0)));
            Items(add, "detailMain")["knk_Komentarz"].Text = "Zamawia we wtorki";
            Toolbar(add, 0);
            Assert.Equal(new object[] { "Zamawia we wtorki" }, Rows(form).Select(r => r["knk_Komentarz"]));
            // Template 1 carries the id, sync, date and text cells plus the Info and Delete
            // buttons that the steps below click.
            Assert.Equal(new[] { "knk_Id", "knk_Sync", "knk_Data", "knk_Komentarz", "cell_Info", "cell_Delete" }, Cells(form));

            list.ActiveRowIndex = 0;
            ClickCell(form, "cell_Info");
            FKlienciKomAdd edit = Opened<FKlienciKomAdd>();
            Assert.Equal("Zamawia we wtorki", Items(edit, "detailMain")["knk_Komentarz"].Text);
            Items(edit, "detailMain")["knk_Komentarz"].Text = "Zamawia w piątki";
            Toolbar(edit, 0);
            // The edit updates the same row, which stays the only one in the table.
            Assert.Equal("Zamawia w piątki", CBase.ExecuteString("SELECT knk_Komentarz FROM knk_KntKomentarze"));

            Toolbar(form, 2);    // cancelled: No stays on the form, Yes takes the new row away again
            FKlienciKomAdd cancelled = Opened<FKlienciKomAdd>();
            // Cancelling a new comment asks first. The row already inserted when the card opened
            // is deleted only on Yes, so the count goes from 2 back to 1.
            Answer(DialogResult.No, () => Toolbar(cancelled, 1));
            Assert.True(cancelled.Visible);
            Assert.Equal(2, Count("knk_KntKomentarze"));
            Answer(DialogResult.Yes, () => Toolbar(cancelled, 1));
            Assert.Equal(1, Count("knk_KntKomentarze"));

            list.ActiveRowIndex = 0;
            // The row's Delete cell asks the same question as the customer list and also empties
            // the grid.
            Assert.Equal(new[] { "Usunąć zaznaczoną pozycję?" }, Answer(DialogResult.Yes, () => ClickCell(form, "cell_Delete")));
            Assert.Equal(0, Count("knk_KntKomentarze"));
            Assert.Empty(Rows(form));
        }

        [Fact]
        public void SettlementTotalsCoverEveryRowAndARowGivesItsCashDocument()
        {
            // MaskaFV sets the numbering mask for the cash document. RozTermRed turns on the red
            // template for overdue settlements.
            COptions.MaskaFV = "KW/NN/RRRR";
            COptions.RozTermRed = 1;
            CForms.ShowKlienci(KLIENT.Brak);
            FKlienci list = Shown<FKlienci>("frmKlienci");
            Search(list, 0, "", false);
            Select(list, "2001");
            Call(list, "menuRozliczenia_Click", list, EventArgs.Empty);
            FRozliczenia form = Shown<FRozliczenia>("frmRozliczenia");
            AdvancedList rows = Field<AdvancedList>(form, "advMain");
            Assert.Equal(2, rows.DataRows.Count);               // the paid one is left out
            // The open balance is 70 from settlement 1 plus 0 from settlement 3, whose row is not
            // listed.
            Assert.Equal(70m, rows.FooterRow[0]);               // Należność: 100-30 and 10-10
            Assert.Equal(-50m, rows.FooterRow[1]);              // Zobowiązanie, signed
            // Settlement 1 is past its due date, so it gets template 4. Settlement 2 is due far
            // ahead and keeps template 0.
            Assert.Equal(4, Rows(form).Single(r => (int)r["roz_Typ"] == 0).TemplateIndex);   // overdue: the red template
            Assert.Equal(0, Rows(form).Single(r => (int)r["roz_Typ"] == 1).TemplateIndex);

            rows.ActiveRowIndex = Rows(form).FindIndex(r => (int)r["roz_Typ"] == 1);
            // Answering No to the question creates no cash document.
            Answer(DialogResult.No, () => ClickCell(form, "cell_Roz"));
            Assert.Equal(0, Count("kas_Kasa"));
            Assert.Equal(new[] { "Wystawić dokument kasowy?" }, Answer(DialogResult.Yes, () => ClickCell(form, "cell_Roz")));
            Assert.NotNull(Opened<FKasaAdd>());
            // The cash document takes the settlement's type, customer, id and number. Its amount
            // is the open balance, 50 minus 0 paid.
            Assert.Equal(1, Count("kas_Kasa WHERE kas_Typ=1 AND kas_KntId='2001' AND kas_NrId='ID2' AND kas_NrFV='FK/2/2099' AND kas_Kwota=50"));

            COptions.RozTermRed = 0;                            // red option off: the overdue row keeps the plain template
            // Reopening the settlements from the customer list shows the effect of the changed
            // option without a new setup.
            Call(list, "menuRozliczenia_Click", list, EventArgs.Empty);
            Assert.Equal(0, Rows(Shown<FRozliczenia>("frmRozliczenia")).Single(r => (int)r["roz_Typ"] == 0).TemplateIndex);
        }
    }
}
