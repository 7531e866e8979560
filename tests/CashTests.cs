/*
 * Cash documents (KP/KW) as the user reaches them: Kasa list (FKasa), a customer's settlements
 * (FRozliczenia) issuing a KP, the KP/KW form (FKasaAdd) with its OK, Cancel and Print buttons,
 * on a temporary database, with every message box answered and its text kept. Printed slips go
 * to a temporary ExpPath (text printer, "Do pliku") or to the graphic stand-in's file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.DetailView;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    /// <summary>
    /// Each test gets its own temporary database and folder, so no state passes between tests apart
    /// from the COptions statics, which Dispose restores.
    /// </summary>
    public class CashTests : IDisposable
    {
        private readonly string dir = TempDir("ps-cash-");
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot holds the settings
        /// as they were before the constructor changes them; Dispose gives it to Restore.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings = Settings();
        /// <summary>
        /// With MaskaFV "NN/RRRR" and NrKP 1, the first KP gets this number, for example "1/2024"
        /// when the year is 2024.
        /// </summary>
        private readonly string numer = "1/" + DateTime.Today.Year;

        /// <summary>
        /// The tests' expected amounts start from customer 17 with a balance of 100 and settlement
        /// R1 of 100 with nothing paid. For example, a KP of 40 leaves a balance of 60 and a
        /// remainder of 60.
        /// </summary>
        public CashTests()
        {
            COptions.MaskaFV = "NN/RRRR";
            COptions.NrKP = COptions.NrKW = 1;
            COptions.KomunikatyDays = 1;
            COptions.FrmNazwa = "Hurtownia Łódź";
            COptions.ExpPath = dir + "/";
            NewDatabase(dir);
            CBase.ExecuteSql("INSERT INTO knt_Kontrahenci (knt_Id,knt_Kod,knt_Nazwa,knt_Poczta,knt_Miasto,knt_Adres,knt_Saldo,knt_Winien) VALUES ('17','KL17','Sklep Ala','00-950','Warszawa','Prosta 5',100,1)");
            // The VALUES list has no column list, so it depends on the table's column order: id,
            // customer, number id, document number, two dates, amount 100, paid 0, type 0.
            CBase.ExecuteSql("INSERT INTO roz_Rozliczenia VALUES (1,'17','R1','FV 5/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',100,0,0)");
        }

        /// <summary>
        /// Forms close before the database closes, and the connection closes before the folder
        /// holding the database file is deleted. The printer variable is cleared because the
        /// graphic print test sets it.
        /// </summary>
        public void Dispose()
        {
            CloseForms();
            CBase.Close();
            Restore(settings);
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", null);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The form's private DetailView, whose items are looked up by column name.
        /// </summary>
        private static ItemCollection Items(FKasaAdd form)
        {
            return Field<DetailView>(form, "detailMain").Items;
        }

        /// <summary>
        /// The newest visible form of the type, or null. The Visible filter skips forms that have
        /// been hidden but are still open, such as an FKasaAdd after OK.
        /// </summary>
        private static T Last<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        private static decimal Dec(string sql)
        {
            return CBase.ExecuteDecimal(sql);
        }

        // Kasa list open (the main window's button); the customer's settlements → row 1 → "Wystaw dokument kasowy" → Yes.
        private FKasaAdd IssueKp()
        {
            // The Kasa list has to be open before the document is issued, because the saved KP is
            // later looked up in it.
            Assert.Empty(Press("Kasa"));
            CForms.ShowRozliczenia("17");
            FRozliczenia roz = Last<FRozliczenia>();
            // menuNew_Click issues the document against the active row, which here is settlement
            // R1.
            Field<AdvancedList>(roz, "advMain").ActiveRowIndex = 0;
            // Answer replies Yes to every box and returns their texts, so exactly one question may
            // appear.
            Assert.Equal(new[] { "Wystawić dokument kasowy?" }, Answer(DialogResult.Yes, () => Call(roz, "menuNew_Click")));
            return Last<FKasaAdd>();
        }

        // A KP of 40 against settlement R1, saved with OK; the Kasa list selects it.
        private FKasa SavedKp()
        {
            FKasaAdd add = IssueKp();
            Items(add)["kas_Zaplata"].Value = 40m;
            // In these tests toolbar index 0 is OK, 1 is Cancel and 5 is Print.
            Toolbar(add, 0);
            FKasa kasa = Last<FKasa>();
            // menuEdit_Click, ChangeStatus and menuDelete_Click act on the active row.
            Field<AdvancedList>(kasa, "advMain").ActiveRowIndex = 0;
            return kasa;
        }

        [Fact]
        public void ReceiptAgainstASettlementPaysItAndIsListedInKasa()
        {
            FKasaAdd add = IssueKp();
            Assert.Equal("Nowy KP", add.Text);
            Assert.Equal(numer, Items(add)["kas_Numer"].Text);
            Assert.Equal("Zapłata za FV 5/2020", Items(add)["kas_Tytulem"].Text);
            Assert.Equal("Sklep Ala", Items(add)["knt_Nazwa"].Text);
            // Before OK, the KP already exists in kas_Kasa with the full amount of 100 and nothing
            // paid. This is why Cancel has to delete it.
            Assert.Equal(100m, Dec("SELECT kas_Kwota FROM kas_Kasa WHERE kas_NrId='R1' AND kas_KntId='17' AND kas_Typ=0 AND kas_Zaplata=0"));

            Items(add)["kas_Zaplata"].Value = 40m;
            Toolbar(add, 0);

            Assert.False(add.Visible);
            Assert.Equal(40m, Dec("SELECT kas_Zaplata FROM kas_Kasa WHERE kas_Numer='" + numer + "' AND kas_Tytulem='Zapłata za FV 5/2020'"));
            // Worked: paying 40 sets roz_Zaplata to 40, the balance to 100 − 40 = 60 and the
            // settlement's remainder roz_Rozl to 60.
            Assert.Equal(40m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
            Assert.Equal(60m, Dec("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='17'"));
            Row rozRow = Field<AdvancedList>(Last<FRozliczenia>(), "advMain").DataRows[0];
            Assert.Equal(60m, Convert.ToDecimal(rozRow["roz_Rozl"]));
            // The Kasa list shows what was paid; its footer "Pobrano" sums the amounts due.
            AdvancedList list = Field<AdvancedList>(Last<FKasa>(), "advMain");
            Assert.Equal(1, list.DataRows.Count);
            Assert.Equal(40m, Convert.ToDecimal(list.DataRows[0]["kas_Zaplata"]));
            // The footer adds up kas_Kwota (100), not the 40 paid.
            Assert.Equal(100m, Convert.ToDecimal(list.FooterRow[0]));
        }

        [Fact]
        public void NewDocumentNeedsATitleAndCancelDeletesItAndNoMaskOpensNothing()
        {
            FKasaAdd add = IssueKp();
            Items(add)["kas_Tytulem"].Text = "";
            // An empty title blocks saving, so the payment isn't applied and roz_Zaplata stays 0.
            Assert.Equal(new[] { "Brak wpisu tytułem!" }, Answer(DialogResult.OK, () => Toolbar(add, 0)));
            Assert.Equal(0m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));

            Assert.Equal(new[] { "Anulować dokument i wyjść bez zapisywania?" }, Answer(DialogResult.Yes, () => Toolbar(add, 1)));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM kas_Kasa"));

            COptions.MaskaFV = "";
            // Without a number mask, ShowKasaAdd shows only the warning and creates no document.
            List<string> boxes = Answer(DialogResult.OK, () => CForms.ShowKasaAdd(KASA.KW, "17", 1, 5m, "R1", "FV 5/2020"));
            Assert.StartsWith("Nie określono maski numeracji", boxes.Single());
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM kas_Kasa"));
        }

        [Fact]
        public void EditChangesTheSettlementAndBalanceByTheDifference()
        {
            FKasa kasa = SavedKp();
            Call(kasa, "menuEdit_Click");
            FKasaAdd edit = Last<FKasaAdd>();
            Assert.Equal(40m, (decimal)Items(edit)["kas_Zaplata"].Value);
            // Worked: raising 40 to 60 adds the difference of 20, so roz_Zaplata becomes 60 and
            // the balance 60 − 20 = 40.
            Items(edit)["kas_Zaplata"].Value = 60m;
            Items(edit)["kas_Tytulem"].Text = "Część";
            Toolbar(edit, 0);

            Assert.Equal(60m, Dec("SELECT kas_Zaplata FROM kas_Kasa WHERE kas_Tytulem='Część'"));
            Assert.Equal(60m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
            Assert.Equal(40m, Dec("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='17'"));

            // lowered: the negative difference goes back onto the balance
            Field<AdvancedList>(kasa, "advMain").ActiveRowIndex = 0;
            Call(kasa, "menuEdit_Click");
            edit = Last<FKasaAdd>();
            // Worked: 60 to 25 is a difference of −35, so roz_Zaplata becomes 25 and the balance
            // 40 + 35 = 75.
            Items(edit)["kas_Zaplata"].Value = 25m;
            Toolbar(edit, 0);
            Assert.Equal(25m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
            Assert.Equal(75m, Dec("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='17'"));
        }

        [Fact]
        public void StatusFlipMarksItSentSoEditHasNoOk()
        {
            FKasa kasa = SavedKp();
            // Yes flips kas_Status from 0 to 1, and a document marked sent opens without its OK
            // button.
            Assert.Equal(new[] { "Zmienić status wysyłki?" }, Answer(DialogResult.Yes, () => Call(kasa, "ChangeStatus")));
            Assert.Equal(1, CBase.ExecuteInteger("SELECT kas_Status FROM kas_Kasa"));

            Call(kasa, "menuEdit_Click");
            Assert.False(Field<ToolBarButton>(Last<FKasaAdd>(), "toolOk").Visible);
        }

        [Fact]
        public void DeleteIsRefusedOnceSentAndKeepsTheSettlementPaid()
        {
            FKasa kasa = SavedKp();
            Answer(DialogResult.Yes, () => Call(kasa, "ChangeStatus"));
            Assert.Equal(new[] { "Nie można usunąć wysłanego dokumentu kasowego!" }, Answer(DialogResult.OK, () => Call(kasa, "menuDelete_Click")));
            Assert.Equal(1, CBase.ExecuteInteger("SELECT COUNT(*) FROM kas_Kasa"));

            // A second flip sets the status back to unsent, after which delete asks one question
            // and goes through. The settlement keeps its 40, because deleting doesn't take the
            // payment back.
            Answer(DialogResult.Yes, () => Call(kasa, "ChangeStatus"));
            Assert.Single(Answer(DialogResult.Yes, () => Call(kasa, "menuDelete_Click")));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM kas_Kasa"));
            Assert.Equal(0, Field<AdvancedList>(kasa, "advMain").DataRows.Count);
            Assert.Equal(40m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
        }

        [Fact]
        public void TextPrintWritesTheSlipWithAmountInWordsOnceOrTwiceAndCancelUndoesThePayment()
        {
            COptions.PrintType = 0;
            COptions.PrintPort = 10;
            COptions.PrintChar = 1;
            // The text slip is written to ExpPath (dir) under the number with "/" replaced by "_",
            // for example KP_1_2024.txt.
            string file = dir + "/KP_" + numer.Replace('/', '_') + ".txt";
            FKasaAdd add = IssueKp();
            Items(add)["kas_Zaplata"].Value = 40m;
            // PrintTwoKP 1 prints the slip twice and 0 prints it once. The count after each print
            // shows that the file holds only the latest print.
            foreach (int two in new[] { 1, 0 })
            {
                COptions.PrintTwoKP = two;
                Assert.Empty(Answer(DialogResult.OK, () => Toolbar(add, 5)));
                // The slip is read as Windows code page 1250 so that the Polish letters compare
                // correctly.
                string text = Encoding.GetEncoding(1250).GetString(File.ReadAllBytes(file));
                // Splitting on the heading gives one more piece than the number of times it
                // occurs.
                Assert.Equal(two + 1, text.Split(new[] { "DOKUMENT KP nr " + numer }, StringSplitOptions.None).Length - 1);
                Assert.Contains("Hurtownia Łódź\r\n", text);
                Assert.Contains(" Sklep Ala\r\n 00-950, Warszawa Prosta 5\r\n", text);
                Assert.Contains("Kwota: 40.00 zł\r\n", text);
                Assert.Contains("Słownie: czterdzieści złotych zero groszy\r\n", text);
            }
            // each print saves the document: the payment is applied once, and Cancel takes it back
            Assert.Equal(40m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
            Assert.Equal(60m, Dec("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='17'"));
            // Cancel after printing deletes the KP and restores the settlement to 0 and the
            // balance to 100.
            Answer(DialogResult.Yes, () => Toolbar(add, 1));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM kas_Kasa"));
            Assert.Equal(0m, Dec("SELECT roz_Zaplata FROM roz_Rozliczenia WHERE roz_Id=1"));
            Assert.Equal(100m, Dec("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='17'"));
        }

        [Fact]
        public void GraphicPrintDrawsTwoSlipsOnOnePage()
        {
            // This variable sends the graphic printer's output to printer-PrinterCE.prn in dir.
            // Dispose clears it.
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", dir);
            COptions.PrintType = 2;
            COptions.PrintPort = 1;
            COptions.PrintTwoKP = 1;
            FKasaAdd add = IssueKp();
            Items(add)["kas_Zaplata"].Value = 40m;
            Assert.Empty(Answer(DialogResult.OK, () => Toolbar(add, 5)));

            string[] lines = File.ReadAllLines(Path.Combine(dir, "printer-PrinterCE.prn"));
            Assert.Equal(2, lines.Count(l => l.EndsWith("DOKUMENT KP nr " + numer)));
            // The double space comes from GetSlownie, whose result starts with a space.
            Assert.Equal(2, lines.Count(l => l.EndsWith("Słownie:  czterdzieści złotych zero groszy")));
            // No line starting "PAGE 2" means both copies fit on one page.
            Assert.DoesNotContain(lines, l => l.StartsWith("PAGE 2"));
        }
    }
}
