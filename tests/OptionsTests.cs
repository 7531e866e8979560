/*
 * The settings screen (FOptions) driven as the user drives it: its toolbar, the printer test links,
 * the Rejestruj and Wykonaj buttons, with every message box answered and its text kept. The
 * database is made in a temporary folder; the settings the tests change in the registry are put
 * back afterwards. "Restart" is what a new start does: the settings of COptions are read again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Renvaren.Controls.DetailView;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class OptionsTests : IDisposable
    {
        private readonly string dir = TempDir("ps-opt-");
        private readonly string appFile = COptions.AppFile;
        /// <summary>
        /// Taken after Load in the constructor, so it holds the stored values; Dispose restores
        /// them and saves them again.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings;

        public OptionsTests()
        {
            COptions.Load();
            settings = Settings("AppFile");
            COptions.AppFile = dir + "\\db.sdf";
        }

        public void Dispose()
        {
            CBase.Close();
            Restore(settings);
            // Save writes the restored values back so the stored settings end as they began.
            COptions.Save();
            COptions.AppFile = appFile;
            Directory.Delete(dir, true);
        }

        private void Restart()
        {
            // Restore runs first, so a value that passes an assert after Restart was read back by
            // Load and was not left in memory by the test.
            Restore(settings);
            COptions.Load();
        }

        private static FOptions Open()
        {
            FOptions form = new FOptions();
            form.LoadForm();
            // Pending messages are processed before the test reads or edits the screen.
            Application.DoEvents();
            return form;
        }

        private static List<string> Repair(FOptions form, int action, DialogResult answer)
        {
            Field<ComboBox>(form, "comboRepair").SelectedIndex = action;
            // The combo chooses the action (in these tests 0 compacts, 1 deletes documents, 2
            // makes a new database), and the button runs it after its question.
            return Answer(answer, () => Click(Field<Control>(form, "buttonRepair")));
        }

        [Fact]
        public void NewRepCodeMakesTheDatabaseAndTheSameCodeKeepsIt()
        {
            // An empty rep code makes A1 a change of code, which needs a new database; OK closes
            // the form and the database file appears.
            COptions.UsrKod = "";
            using (FOptions form = Open())
            {
                Items(form, "detailDefault")["txtUsrKod"].Text = "A1";
                Items(form, "detailDefault")["txtUsrName"].Text = "Jan Test";
                Assert.Equal(new[] { "Zmiana Kodu PH wymaga utworzenia nowej bazy!" }, Answer(DialogResult.OK, () => Toolbar(form, 0)));
                Assert.True(form.IsDisposed);
            }
            Assert.True(File.Exists(Path.Combine(dir, "db.sdf")));
            // A document row is added so the next step can tell whether the database was made
            // again.
            CBase.ExecuteSql("INSERT INTO dok_Dokumenty (dok_Nr) VALUES (1)");
            Restart();
            Assert.Equal("A1", COptions.UsrKod);
            Assert.Equal("Jan Test", COptions.UsrName);

            // Saving with the code unchanged shows no message, and the document row survives, so
            // the database was kept.
            using (FOptions form = Open())
                Assert.Empty(Answer(DialogResult.OK, () => Toolbar(form, 0)));
            Assert.Equal(1, Count("dok_Dokumenty"));
        }

        [Fact]
        public void SavedSettingsAreOnTheScreenAfterARestart()
        {
            // Each row gives tab, item and value. Combo items take an index, text items take text,
            // and the rest take a value. Numbers are written as decimals (2m, 2121m) because the
            // read-back compares boxed values with what the numeric items return.
            object[,] values =
            {
                { "detailDefault", "cmbTwrSearch", 1 }, { "detailDefault", "cmbKntSearch", 2 }, { "detailDefault", "chkTwrZero", false }, { "detailDefault", "chkRabatUpdate", true },
                { "detailPrinter", "chkPrintOn", true }, { "detailPrinter", "cmbPrintPort", 10 }, { "detailPrinter", "cmbPrintChar", 3 }, { "detailPrinter", "numPrintCopy", 2m },
                { "detailPrinter", "chkPrintTwoKP", false }, { "detailPrinter", "chkPrintFF", true }, { "detailPrinter", "chkPrintOrgOff", true },
                { "detailFirma", "txtFrmNazwa", "Firma X" }, { "detailFirma", "txtFrmNip", "NIP 123" }, { "detailFirma", "txtFrmInfo3", "Opis 3" },
                { "detailTransmisja", "txtFtpServer", "127.0.0.1" }, { "detailTransmisja", "txtFtpPassword", "pass" }, { "detailTransmisja", "numFtpPort", 2121m },
                { "detailTransmisja", "txtMailTo", "office@example.com" }, { "detailTransmisja", "comboSynReceive", 1 }, { "detailTransmisja", "comboSynSend", 2 }
            };
            using (FOptions form = Open())
            {
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    Item item = Items(form, (string)values[i, 0])[(string)values[i, 1]];
                    if (item is ItemComboBox)
                        ((ItemComboBox)item).SelectedIndex = (int)values[i, 2];
                    else if (item is ItemTextBox)
                        item.Text = (string)values[i, 2];
                    else
                        item.Value = values[i, 2];
                }
                Assert.Equal(new[] { "Zapisać ustawienia?", "Ustawienia zostały zapisane." }, Answer(DialogResult.Yes, () => Toolbar(form, 2)));
            }
            Restart();
            using (FOptions form = Open())
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    Item item = Items(form, (string)values[i, 0])[(string)values[i, 1]];
                    // After the restart, each item is read back by the same rule used to set it.
                    Assert.Equal(values[i, 2], item is ItemComboBox ? ((ItemComboBox)item).SelectedIndex : item is ItemTextBox ? item.Text : item.Value);
                }
        }

        [Fact]
        public void WrongValueSavesNothingBroken()
        {
            using (FOptions form = Open())
            {
                Item port = Items(form, "detailTransmisja")["numFtpPort"];
                port.Value = 2121;
                // The editor's text is replaced by a non-number after 2121 is set; saving must
                // still store 2121.
                Editor(port).Text = "abc";
                Answer(DialogResult.Yes, () => Toolbar(form, 2));
            }
            Restart();
            Assert.Equal(2121, COptions.FtpPort);

            // saving fails half-way (the new code's database cannot be made): the message, and nothing is stored
            COptions.AppFile = dir + "\\none\\db.sdf";
            using (FOptions form = Open())
            {
                Items(form, "detailDefault")["txtUsrKod"].Text = "Z9";
                Items(form, "detailFirma")["txtFrmNazwa"].Text = "Firma Z";
                // the real error is shown, not a wrong value
                string error = "Could not find a part of the path \"" + Path.Combine(dir, "none", "db.sdf") + "\".";
                // With button 2, the question comes first, then the new-database notice, then the
                // exception's own message.
                Assert.Equal(new[] { "Zapisać ustawienia?", "Zmiana Kodu PH wymaga utworzenia nowej bazy!", error },
                    Answer(DialogResult.Yes, () => Toolbar(form, 2)));
                // save and close fails the same way: the form stays open with the user's edits
                Assert.Equal(new[] { "Zmiana Kodu PH wymaga utworzenia nowej bazy!", error },
                    Answer(DialogResult.Yes, () => Toolbar(form, 0)));
                Assert.False(form.IsDisposed);
                Assert.Equal("Firma Z", Items(form, "detailFirma")["txtFrmNazwa"].Text);
            }
            Restart();
            // After the restart, the code and company name still equal the snapshot from the
            // constructor.
            Assert.Equal(settings[typeof(COptions).GetField("UsrKod")], COptions.UsrKod);
            Assert.Equal(settings[typeof(COptions).GetField("FrmNazwa")], COptions.FrmNazwa);
        }

        [Fact]
        public void SettingsWithoutAFieldOnTheScreenAreKeptAfterARestart()
        {
            // These options have no field on the screen; saving through the form must store them
            // as they are in memory.
            COptions.RozTermRed = 0;
            COptions.PrintUser = "Wystawił: Jan";
            COptions.TwrCzyscListe = 1;
            COptions.KntCzyscListe = 1;
            using (FOptions form = Open())
                Answer(DialogResult.Yes, () => Toolbar(form, 2));
            Restart();
            Assert.Equal(0, COptions.RozTermRed);
            Assert.Equal("Wystawił: Jan", COptions.PrintUser);
            Assert.Equal(1, COptions.TwrCzyscListe);
            Assert.Equal(1, COptions.KntCzyscListe);
        }

        [Fact]
        public void FtpTestUsesThePortOnTheScreen()
        {
            using (FOptions form = Open())
            {
                ItemCollection ftp = Items(form, "detailTransmisja");
                ftp["txtFtpServer"].Text = "127.0.0.1";
                ftp["txtFtpUser"].Text = "user";
                ftp["txtFtpPassword"].Text = "pass";
                ftp["numFtpPort"].Value = 21;
                Assert.Equal(new[] { "Test połączenia z FTP zakończony pomyślnie." }, Answer(DialogResult.OK, () => Call(form, "CheckFtpConnection")));
                ftp["numFtpPort"].Value = 2;     // nothing listens there
                Assert.Equal(new[] { "Brak połączenia z FTP" }, Answer(DialogResult.OK, () => Call(form, "CheckFtpConnection")));
            }
        }

        [Fact]
        public void MaskAndFirstNumbersAreKept()
        {
            using (FOptions form = Open())
            {
                ItemCollection numbers = Items(form, "detailNumbers");
                // The mask is built from three editors: "FV" with selections 1 and 2 gives
                // FV/NN/RRRR and the sample FV/1/ followed by the year.
                Editor(numbers["numNRMaska1"]).Text = "FV";
                ((ComboBox)Editor(numbers["numNRSel2"])).SelectedIndex = 1;
                ((ComboBox)Editor(numbers["numNRSel3"])).SelectedIndex = 2;
                Assert.Equal("FV/NN/RRRR", numbers["numFVMaska"].Text);
                Assert.Equal("FV/1/" + DateTime.Today.Year, numbers["numNRSample"].Text);
                numbers["numFVNr"].Value = 15;
                numbers["numKPNr"].Value = 7;
                Answer(DialogResult.Yes, () => Toolbar(form, 0));
            }
            Restart();
            Assert.Equal("FV/NN/RRRR", COptions.MaskaFV);
            Assert.Equal(15, COptions.NrFV);
            Assert.Equal(7, COptions.NrKP);
            // After the restart, the screen shows the stored first number as the decimal 15.
            using (FOptions form = Open())
                Assert.Equal(15m, Items(form, "detailNumbers")["numFVNr"].Value);
        }

        [Fact]
        public void PrinterTestLinksPrintOnlyWhenConfirmed()
        {
            // With PrintType 0 and port 10, the text test writes \output.prn at the root of the
            // current drive; with the variable pointing at the temporary folder, the graphic test
            // writes printer-PrinterCE.prn there.
            COptions.PrintType = 0;
            COptions.PrintPort = 10;
            Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", dir);
            // Deleted first so that a file left from earlier cannot make the check pass.
            File.Delete(@"\output.prn");
            try
            {
                using (FOptions form = Open())
                {
                    DetailView printer = Field<DetailView>(form, "detailPrinter");
                    // OnItemClick is invoked directly with a link item, as a tap on that link
                    // does.
                    MethodInfo click = typeof(DetailView).GetMethod("OnItemClick", Hidden);
                    Assert.Equal(new[] { "Czy testować drukarkę w trybie tekstowym?" },
                        Answer(DialogResult.No, () => click.Invoke(printer, new object[] { printer.Items["lnkPrintTestTxt"] })));
                    // Answering No prints nothing.
                    Assert.False(File.Exists(@"\output.prn"));

                    Answer(DialogResult.Yes, () => click.Invoke(printer, new object[] { printer.Items["lnkPrintTestTxt"] }));
                    Assert.Equal("Wydruk testowy dla trybu tekstowego.\r\n", File.ReadAllText(@"\output.prn"));
                    Assert.Equal(new[] { "Czy testować drukarkę w trybie graficznym?" },
                        Answer(DialogResult.Yes, () => click.Invoke(printer, new object[] { printer.Items["lnkPrintTestGfx"] })));
                    Assert.Contains(" Wydruk testowy dla trybu graficznego.\n", File.ReadAllText(Path.Combine(dir, "printer-PrinterCE.prn")));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("POCKETSELLER_PRINTER_DIR", null);
                File.Delete(@"\output.prn");
            }
        }

        [Fact]
        public void RegistrationIsRefused()
        {
            using (FOptions form = Open())
            {
                // The serial field shows CLicense.GetSerial().
                Assert.Equal(CLicense.GetSerial(), Field<TextBox>(form, "textNrSeryjny").Text);
                Field<TextBox>(form, "textNrLicencji").Text = "1234-5678-9012-3456";
                Field<TextBox>(form, "textKodProduktu").Text = "1111-2222-3333-4444";
                Assert.Equal(new[] { "Rejestrować oprogramowanie?", "Niepoprawny kod produktu!" },
                    Answer(DialogResult.Yes, () => Click(Field<Control>(form, "buttonLicense"))));
                // The label keeps the unregistered text, and after the restart NrLicencji still
                // equals the snapshot.
                Assert.Equal("Produkt niezarejestrowany.\nWersja 60 dniowa.", Field<Label>(form, "labelLicense").Text);
            }
            Restart();
            Assert.Equal(settings[typeof(COptions).GetField("NrLicencji")], COptions.NrLicencji);
        }

        [Fact]
        public void CompactShrinksTheFileKeepsTheDataAndWithoutDatabaseFails()
        {
            string file = Path.Combine(dir, "db.sdf");
            COperate.DBCreate(true);
            // 300 rows of 250 characters grow the file; deleting all but id '7' leaves free space
            // that compacting gives back, with that one row kept.
            for (int i = 0; i < 300; i++)
                CBase.ExecuteSql("INSERT INTO knt_Kontrahenci (knt_Id, knt_Uwagi) VALUES ('" + i + "', '" + new string('x', 250) + "')");
            CBase.ExecuteSql("DELETE FROM knt_Kontrahenci WHERE knt_Id <> '7'");
            long size = new FileInfo(file).Length;
            using (FOptions form = Open())
            {
                Assert.Equal(new[] { "Defragmentować bazę danych?", "Defragmentowanie zakończone." }, Repair(form, 0, DialogResult.Yes));
                Assert.True(new FileInfo(file).Length < size);
                Assert.Equal(1, Count("knt_Kontrahenci"));

                // first start, no database yet: an error message, and the program goes on
                CBase.Close();
                File.Delete(file);
                Assert.Equal(new[] { "Defragmentować bazę danych?", "Błąd poczas defragmentowania bazy." }, Repair(form, 0, DialogResult.Yes));
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void DeleteDocumentsEmptiesTheirTablesOnly()
        {
            string[] documents = { "dop_DokPodpisy", "doe_DokElementy", "dok_Dokumenty", "kre_KorElementy", "kor_Korekty", "kas_Kasa" };
            COperate.DBCreate(true);
            // Each table's key column is its three-letter prefix plus "_Id", so "kas_Kasa" gets
            // kas_Id 1.
            foreach (string table in documents)
                CBase.ExecuteSql("INSERT INTO " + table + " (" + table.Substring(0, 3) + "_Id) VALUES (1)");
            CBase.ExecuteSql("INSERT INTO twr_Towary (twr_Id) VALUES ('T1')");
            using (FOptions form = Open())
            {
                // No keeps every row.
                Assert.Equal(new[] { "Usunąć wystawione dokumenty \nsprzedażowe i kasowe?" }, Repair(form, 1, DialogResult.No));
                Assert.Equal(1, Count("dok_Dokumenty"));
                Assert.Equal(new[] { "Usunąć wystawione dokumenty \nsprzedażowe i kasowe?", "Usuwanie dokumentów zakończone." }, Repair(form, 1, DialogResult.Yes));
            }
            // All six document tables are emptied, while the product row stays.
            foreach (string table in documents)
                Assert.Equal(0, Count(table));
            Assert.Equal(1, Count("twr_Towary"));
        }

        [Fact]
        public void NewDatabaseIsEmptyAndTheScreensSettingsAreSaved()
        {
            COperate.DBCreate(true);
            CBase.ExecuteSql("INSERT INTO twr_Towary (twr_Id) VALUES ('T1')");
            CBase.ExecuteSql("INSERT INTO kas_Kasa (kas_Nr) VALUES (1)");
            using (FOptions form = Open())
            {
                Items(form, "detailFirma")["txtFrmNazwa"].Text = "Firma Y";
                // Making the new database also saves the screen's edits: after the restart,
                // FrmNazwa is "Firma Y", and the earlier product and cash rows are gone.
                Assert.Equal(new[] { "Utworzyć nową bazę danych? \nWszystkie dane zostaną usunięte.", "Tworzenie bazy zakończone." },
                    Repair(form, 2, DialogResult.Yes));
            }
            Assert.Equal(0, Count("twr_Towary"));
            Assert.Equal(0, Count("kas_Kasa"));
            Restart();
            Assert.Equal("Firma Y", COptions.FrmNazwa);
        }
    }
}
