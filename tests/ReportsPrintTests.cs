/*
 * Summaries (FZestawienia: the report combo, the dates and "Wykonaj" filling the SmartGrid, its
 * toolbar's Print on the text printer, and the graphic report of CPrintZst) and a sales document printed from the document editor (FWizytyAdd's Print button) in text mode (port
 * "Do pliku", moved to ExpPath), on the inkjet type (and the RTF export it shares) and in graphic
 * mode (the PrinterCE stand-in's page file), on a temporary database with an invoice of two lines,
 * a receipt, a delivery note (WZ) and a KP and a KW.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renvaren.Controls.SmartGrid;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    /// <summary>
    /// Each test gets a fresh instance, so the constructor builds a new database and Dispose
    /// removes it again. The COptions statics it changes are shared by the whole process, so they
    /// are put back from the snapshot.
    /// </summary>
    public class ReportsPrintTests : IDisposable
    {
        /// <summary>
        /// A folder of its own under the temporary path; it holds the database, the text prints
        /// (ExpPath) and the printer page files.
        /// </summary>
        private readonly string dir = TempDir("ps-rep-");
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot holds the COptions
        /// values from before the changes below, and Dispose restores exactly those.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings = Settings();

        public ReportsPrintTests()
        {
            // Text prints are named after the document number, with FV/1/2020 becoming
            // FV_1_2020.txt, and the tests read them back from dir.
            COptions.ExpPath = dir + "/";
            COptions.FrmNazwa = "Hurtownia Omega";
            COptions.UsrName = "Jan Kowalski";
            // Print settings shared by every test; single tests change PrintType, PrintPort,
            // PrintCopy or PrintLayout on top of these.
            COptions.PrintOn = 1;
            COptions.PrintPort = 10;
            COptions.PrintChar = 0;
            COptions.PrintCopy = 1;
            COptions.PrintLayout = 0;
            COptions.RabatWartosc = 1;
            // Sets AppFile into dir and creates the tables the inserts below need.
            NewDatabase(dir);
            // The tests take the documents as ids 1 to 3 and the cash entries as 1 and 2, in
            // insertion order, as the elements' doe_DokId values do. The invoice has Kawa 2 ×
            // 10.00 at 23% and Herbata 3 × 4.00 less 10% at 8%. The receipt and the WZ have one
            // Herbata line each, and there is a KP of 50 and a KW of 20.
            string[] sql = {
                "INSERT INTO mag_Magazyny VALUES ('1','GŁÓWNY')",
                "INSERT INTO fpl_FormyPlatnosci VALUES ('0','Gotówka',0),('1','Przelew',14)",
                "INSERT INTO twr_Towary (twr_Img,twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Vat,twr_Pkwiu) VALUES (-1,'1','K','Kawa','szt.',23,''),(-1,'2','H','Herbata','szt.',8,'')",
                "INSERT INTO knt_Kontrahenci (knt_Id,knt_Kod,knt_Nazwa,knt_Poczta,knt_Miasto,knt_Adres,knt_Nip) VALUES ('7','A','Alfa','00-001','Warszawa','Długa 1','525'),('8','B','Beta','30-002','Kraków','Krótka 2','676')",
                "INSERT INTO dok_Dokumenty (dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Mag,dok_Typ,dok_DataSprz,dok_DataZapisu,dok_DataWyst,dok_Rabat,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Na,dok_Status,dok_KntId) VALUES " +
                    "(0,1,'FV/1/2020',2,'GŁÓWNY',1,'2020-03-10 09:00:00','2020-03-10 09:00:00','2020-03-10 09:00:00',0,0,14,1,'',0,0,'7')," +
                    "(0,1,'PA/1/2020',1,'GŁÓWNY',2,'2020-03-11 09:00:00','2020-03-11 09:00:00','2020-03-11 09:00:00',0,0,0,0,'',1,0,'8')," +
                    "(0,1,'WZ/1/2020',1,'GŁÓWNY',3,'2020-03-11 10:00:00','2020-03-11 10:00:00','2020-03-11 10:00:00',0,0,0,0,'',0,0,'7')",
                "INSERT INTO doe_DokElementy (doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) VALUES " +
                    "(1,0,'1','1','szt.',23,2,10,0,0,0),(1,0,'2','1','szt.',8,3,4,10,0,0),(2,0,'2','1','szt.',8,1,5,0,0,0),(3,0,'2','1','szt.',8,4,2.5,0,0,0)",
                "INSERT INTO kas_Kasa (kas_Kto,kas_Nr,kas_Numer,kas_KntId,kas_Typ,kas_DataWyst,kas_Tytulem,kas_Kwota,kas_Zaplata,kas_Status) VALUES " +
                    "(0,1,'KP/1','7',0,'2020-03-10 10:00:00','',50,50,0),(0,1,'KW/1','8',1,'2020-03-11 10:00:00','',20,20,0)" };
            // Run in array order, since the element rows point at documents by id.
            foreach (string s in sql)
                CBase.ExecuteSql(s);
        }

        /// <summary>
        /// Forms are closed first, then the database, whose file lives in dir, so the folder can be
        /// deleted last. The environment variable is cleared because some tests point the printer
        /// files at dir.
        /// </summary>
        public void Dispose()
        {
            CloseForms();
            CBase.Close();
            Restore(settings);
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", null);
            Directory.Delete(dir, true);
        }

        // Opens document 1..3 in the editor and presses its Print button; returns the messages shown.
        private static List<string> PrintFromEditor(int dokId, int printType)
        {
            // The print type is a global setting, so it is set before the editor is shown and its
            // Print button pressed.
            COptions.PrintType = printType;
            CForms.ShowWizytyAdd(dokId);
            // Last() takes the most recently opened editor, since an earlier one may still be
            // open.
            Form form = Application.OpenForms.OfType<FWizytyAdd>().Last();
            // Boxes are closed with DialogResult.None; the tests expect an empty list, which means
            // the print showed no message.
            return Answer(DialogResult.None, () => Toolbar(form, 5));
        }

        // Chooses the report in the combo and presses Wykonaj; returns the grid's rows as text.
        private static List<string> Report(FZestawienia form, int index, List<string> boxes = null)
        {
            // An index of -1 leaves no report chosen, and the button answers that with a box
            // instead of rows.
            Field<ComboBox>(form, "comboMain").SelectedIndex = index;
            // Call passes (null, EventArgs.Empty) to the click handler.
            List<string> shown = Answer(DialogResult.None, () => Call(form, "buttonOk_Click"));
            if (boxes != null)
                boxes.AddRange(shown);
            SmartGrid grid = Field<SmartGrid>(form, "smartMain");
            // Each row's cells are joined into "a;b;c". Strings and nulls appear as they are, and
            // numbers get two decimals and a dot, so a document count of 1 reads "1.00".
            return grid.Rows.Select(r => string.Join(";", Enumerable.Range(0, grid.Columns.Count)
                .Select(i => r[i] is string || r[i] == null || r[i] is DBNull ? Convert.ToString(r[i]) : Convert.ToDecimal(r[i]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)))).ToList();
        }

        [Fact]
        public void SummariesShowRowsAndTotalsForTheDates()
        {
            CForms.ShowZestawienia();
            FZestawienia form = Application.OpenForms.OfType<FZestawienia>().Last();
            Field<DateTimePicker>(form, "dateSelect1").Value = new DateTime(2020, 3, 1);
            Field<DateTimePicker>(form, "dateSelect2").Value = new DateTime(2020, 3, 31);

            // gross at 23% and 8% per unit price (not equal to net); document type 3 is WZ
            Assert.Equal(new[] { "2020-03-10;5.00;30.80;36.27", "2020-03-11;5.00;15.00;16.20" }, Report(form, 0));
            // By customer: Alfa has the invoice and the WZ, so quantity 5 + 4 = 9, net 30.80 +
            // 10.00 = 40.80 and gross 36.27 + 10.80 = 47.07. The invoice's 36.27 is 12.30 × 2 +
            // 3.89 × 3, Herbata's discounted 3.60 net giving 3.888 gross.
            Assert.Equal(new[] { "Alfa;9.00;40.80;47.07", "Beta;1.00;5.00;5.40" }, Report(form, 3));
            // By document type, each row counts one document: WZ 4 × 2.50 = 10.00 net, 10.80
            // gross.
            Assert.Equal(new[] { "Faktura;1.00;30.80;36.27", "Paragon;1.00;5.00;5.40", "WZ;1.00;10.00;10.80" }, Report(form, 5));
            // The invoice's dok_TypPlat 1 shows as Przelew, and 0 on the other two shows as
            // Gotówka.
            Assert.Equal(new[] { "Faktura;Przelew;1.00;30.80;36.27", "Paragon;Gotówka;1.00;5.00;5.40", "WZ;Gotówka;1.00;10.00;10.80" }, Report(form, 7));
            // Totals of all three documents: net 30.80 + 5.00 + 10.00, gross 36.27 + 5.40 + 10.80,
            // quantity 5 + 1 + 4.
            Assert.Equal(new[] { "Wartość netto;45.80", "Wartość brutto;52.47", "Ilość;10.00" }, Report(form, 9));
            // KW amounts are stored positive: the balance takes them off
            Assert.Equal(new[] { "Pobrano;50.00", "Wydano;20.00", "Saldo;30.00" }, Report(form, 10));

            List<string> boxes = new List<string>();
            // With no report chosen, the only result is the box text, which is collected in boxes.
            Report(form, -1, boxes);
            Assert.Equal(new[] { "Wybierz zestawienie z listy." }, boxes);
            // A start date after the end date: the report gives no rows and, by Assert.Single,
            // adds no second box.
            Field<DateTimePicker>(form, "dateSelect1").Value = new DateTime(2020, 4, 1);
            Assert.Empty(Report(form, 0, boxes));
            Assert.Single(boxes);
        }

        [Fact]
        public void SummaryPrintHoldsEveryRowAndTheGraphicReportIsPrinted()
        {
            // 45 more products sold on the invoice: 47 rows, more than the 44 of a page
            for (int i = 1; i <= 45; i++)
            {
                // Products T1..T45, each with its own id, code and name, sold as one unit at net
                // 1.00 on the invoice, document 1.
                CBase.ExecuteSql("INSERT INTO twr_Towary (twr_Img,twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Vat,twr_Pkwiu) VALUES (-1,'T" + i + "','T" + i + "','T" + i + "','szt.',23,'')");
                CBase.ExecuteSql("INSERT INTO doe_DokElementy (doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) VALUES (1,0,'T" + i + "','1','szt.',23,1,1,0,0,0)");
            }
            // Printer output files go to this folder; Dispose clears the variable.
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", dir);
            COptions.PrintType = 0;
            // With PrintType 0 and PrintPort 1, the toolbar's print writes the
            // printer-PrPort_Com1.prn file read below.
            COptions.PrintPort = 1;
            CForms.ShowZestawienia();
            FZestawienia form = Application.OpenForms.OfType<FZestawienia>().Last();
            Field<DateTimePicker>(form, "dateSelect1").Value = new DateTime(2020, 3, 1);
            Field<DateTimePicker>(form, "dateSelect2").Value = new DateTime(2020, 3, 31);
            // Report 4 lists products: Herbata, Kawa and the 45 new ones.
            Assert.Equal(47, Report(form, 4).Count);
            Assert.Empty(Answer(DialogResult.None, () => Toolbar(form, 2)));
            string txt = File.ReadAllText(Path.Combine(dir, "printer-PrPort_Com1.prn"), Encoding.GetEncoding(1250));
            // The positions fit names sorted as text: Herbata, Kawa, T1, T10..T19, T2, T20..T29,
            // T3, T30..T39, T4, T40..T45, T5, T6. That puts T7 at row 45 and T9 at row 47, both
            // past row 44, so the printout went on beyond the first page.
            Assert.Contains("| 45|T7 ", txt);
            Assert.Contains("| 47|T9 ", txt);

            // the graphic report by products: gross at 23% (Kawa 20.00 net), its second page in the same document, which it ends
            new CPrintZst(1).Print(new DateTime(2020, 3, 1), new DateTime(2020, 3, 31), 5);
            // The page file has one drawing command per line.
            string[] page = File.ReadAllLines(Path.Combine(dir, "printer-PrinterCE.prn"));
            // Kawa's gross is 20.00 × 1.23 = 24.60, right-aligned.
            Assert.Contains("TEXT 17.02 6.35 RB 9 24.60", page);
            // The second page's header text comes two lines after its PAGE 2 command.
            Assert.Equal(Array.IndexOf(page, "PAGE 2") + 2, Array.IndexOf(page, "TEXT 0.00 0.32 LB 10 Strona 2"));
            Assert.Equal("END EndDoc", page.Last());
        }

        [Fact]
        public void TextPrintWritesTheInvoiceWithCopyAndTheReceiptByLayout()
        {
            // PrintPort 10 from the constructor sends the text print to ExpPath, and PrintCopy 1
            // gives both ORYGINAL and KOPIA.
            Assert.Empty(PrintFromEditor(1, 0));
            string fv = File.ReadAllText(Path.Combine(dir, "FV_1_2020.txt"), Encoding.GetEncoding(1250));
            // The text print drops Polish letters (Dluga, zaplaty). Totals come from the sums: VAT
            // 4.60 + 0.86 = 5.46, so gross is 30.80 + 5.46 = 36.26. That is one cent below the
            // summary's 36.27, which adds gross per unit.
            foreach (string s in new[] { "FAKTURA VAT nr FV/1/2020", "ORYGINAL", "KOPIA", "Hurtownia Omega", "Alfa", "00-001 Warszawa, Dluga 1", "Sposob zaplaty: Przelew",
                "|  1|Kawa ", "|  0.00|     2.00|     10.00|      20.00| 23%|      24.60|", "|  2|Herbata ", "| 10.00|     3.00|      4.00|      10.80|  8%|      11.66|",
                "|      30.80|   *|      5.46|      36.26|", "Do zaplaty: 36.26 zl", "Slownie: trzydziesci szesc zlotych dwadziescia szesc groszy", "Jan Kowalski" })
                Assert.Contains(s, fv);

            // receipt: prices from gross, one copy, layout without the discount column
            COptions.PrintCopy = 0;
            // Layout 2 leaves out the Rabat% column, and PrintCopy 0 prints only the original.
            COptions.PrintLayout = 2;
            Assert.Empty(PrintFromEditor(2, 0));
            string pa = File.ReadAllText(Path.Combine(dir, "PA_1_2020.txt"), Encoding.GetEncoding(1250));
            Assert.Contains("SPRZEDAZ PARAGONOWA nr PA/1/2020", pa);
            // The receipt line is 1 × 5.00 net, and 8% on it gives 5.40.
            Assert.Contains("|     1.00|      5.00|       5.00|  8%|       5.40|", pa);
            Assert.Contains("Do zaplaty: 5.40 zl", pa);
            Assert.DoesNotContain("KOPIA", pa);
            Assert.DoesNotContain("Rabat%", pa);
        }

        [Fact]
        public void InkjetPrintStartsInPclAndRtfExportHoldsTheInvoice()
        {
            Assert.Empty(PrintFromEditor(1, 1));
            string fv = File.ReadAllText(Path.Combine(dir, "FV_1_2020.txt"), Encoding.GetEncoding(1250));
            // The inkjet type writes a control sequence before any text.
            Assert.StartsWith("\x1B&l26A", fv);
            // Splitting on the title and skipping the first piece leaves one piece per occurrence,
            // so the title appears in the file exactly once.
            Assert.Single(fv.Split(new[] { "FAKTURA VAT nr FV/1/2020" }, StringSplitOptions.None).Skip(1));

            // the RTF export of the document editor's Save button
            CPrintDok export = new CPrintDok(1);
            // After Print(1), the export text is read from sbExport.
            export.Print(1);
            string rtf = export.sbExport.ToString();
            // An RTF header with code page 1250, and lines ending in \par.
            Assert.StartsWith("{\\rtf1\\ansi\\ansicpg1250", rtf);
            Assert.Contains("FAKTURA VAT nr FV/1/2020\\par", rtf);
            Assert.Contains("Do zaplaty: 36.26 zl\\par", rtf);
            Assert.EndsWith("}\n", rtf);
        }

        [Fact]
        public void GraphicPrintDrawsTheInvoiceAndItsCopyOnPagesOfTheirOwn()
        {
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", dir);
            // Port 0 with the graphic type writes the pages to printer-PrinterCE.prn in dir.
            COptions.PrintPort = 0;
            Assert.Empty(PrintFromEditor(1, 2));
            string[] page = File.ReadAllLines(Path.Combine(dir, "printer-PrinterCE.prn"));
            // The graphic print keeps Polish letters (zapłaty, zł), unlike the text print.
            Assert.Contains("TEXT 9.50 0.30 CT 20 FAKTURA VAT nr FV/1/2020", page);
            Assert.Contains("TEXT 0.20 2.30 LT 10 Hurtownia Omega", page);
            // Herbata's gross of 11.66, right-aligned.
            Assert.Contains("TEXT 18.90 7.00 RT 9  11.66", page);
            Assert.Contains("TEXT 0.00 9.20 LT 15 Do zapłaty: 36.26 zł", page);
            // The copy starts on page 2. The original's label comes before it, and the copy's
            // label comes four lines after PAGE 2.
            int copy = Array.IndexOf(page, "PAGE 2");
            Assert.True(copy > Array.IndexOf(page, "TEXT 9.50 1.10 CT 12 ORYGINAŁ"));
            Assert.Equal(copy + 4, Array.IndexOf(page, "TEXT 9.50 1.10 CT 12 KOPIA"));
            // The document print ends with ShutDown, whereas the summary report ended with EndDoc.
            Assert.Equal("END ShutDown", page.Last());
        }
    }
}
