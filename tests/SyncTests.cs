/*
 * Synchronizacja (FSynchronizacja) driven through its Pobierz and Wyślij buttons, every message box
 * answered Yes and its text kept: receive by folder and by FTP, send by folder, FTP and e-mail,
 * against the servers run-tests.sh starts (FTP on 127.0.0.1:21 with root $FTP_ROOT, user/pass;
 * SMTP sink on 127.0.0.1:25 logging to $SMTP_LOG). The package files live in COptions.AppPath, the
 * exe's folder, because Receive unzips there; the database is made in a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    /// <summary>
    /// Each test builds its own database and its own user code for the package names, so its files
    /// in the shared AppPath and FTP root do not meet those of other runs. Dispose removes them.
    /// </summary>
    public class SyncTests : IDisposable
    {
        private readonly string dir = TempDir("ps-sync-");
        /// <summary>
        /// Six upper-case hex digits after "T", new for each test instance. It is the user code,
        /// the FTP folder name and the prefix of every package file.
        /// </summary>
        private readonly string kod = "T" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        /// <summary>
        /// The root folder served by the FTP server the script starts; FtpFolder below names a
        /// subfolder of it.
        /// </summary>
        private readonly string ftpRoot = Environment.GetEnvironmentVariable("FTP_ROOT");
        /// <summary>
        /// Taken before the constructor changes COptions, so Dispose restores the earlier values,
        /// including FtpPort, which some tests change.
        /// </summary>
        private readonly Dictionary<FieldInfo, object> settings = Settings();

        public SyncTests()
        {
            // Fails every test in the class at once when the servers' environment is missing.
            Assert.False(string.IsNullOrEmpty(ftpRoot), "FTP_ROOT is not set: run tests/run-tests.sh");
            // The per-test FTP folder must exist before anything is received or sent by FTP.
            Directory.CreateDirectory(Path.Combine(ftpRoot, kod));
            COptions.UsrKod = kod;
            COptions.UsrName = "Jan " + kod;
            // FTP and mail both go to the local servers; one test points MailSMTP elsewhere to
            // make sending fail.
            COptions.FtpServer = COptions.MailSMTP = "127.0.0.1";
            COptions.FtpUser = "user";
            COptions.FtpPassword = "pass";
            // Slashes on both sides, naming the folder made under ftpRoot.
            COptions.FtpFolder = "/" + kod + "/";
            COptions.MailAdres = "ph@example.com";
            COptions.MailTo = "biuro@example.com";
            // 0 is the folder mode. The tests set SynReceive to 1 for FTP, and SynSend to 1 for
            // FTP or 2 for e-mail.
            COptions.SynReceive = COptions.SynSend = 0;
            // NewDatabase puts AppFile into dir, so the database stays out of AppPath.
            NewDatabase(dir);
        }

        public void Dispose()
        {
            // The database is closed before dir, which holds its file, is deleted.
            CBase.Close();
            // Packages, markers and XML files a test left in the exe folder start with kod; files
            // there from other runs are left alone.
            foreach (string f in Directory.GetFiles(COptions.AppPath, kod + "*"))
                File.Delete(f);
            Restore(settings);
            Directory.Delete(dir, true);
            Directory.Delete(Path.Combine(ftpRoot, kod), true);
        }

        /// <summary>
        /// A path in the exe folder made of kod plus the extension; kod + ".ZIP" is the package
        /// Receive looks for in folder mode.
        /// </summary>
        private string App(string ext) { return Path.Combine(COptions.AppPath, kod + ext); }

        // Presses the button on a freshly shown form; returns the message box texts, and the log rows as "style text".
        private static List<string> Press(string button, out List<string> log)
        {
            // A new form for each press, loaded as the program loads it, so earlier presses leave
            // no log rows behind.
            FSynchronizacja form = new FSynchronizacja();
            form.LoadForm();
            // Every box is answered Yes, the opening question included, so the action always goes
            // ahead.
            List<string> boxes = Answer(DialogResult.Yes, () => Click(Field<Control>(form, button)));
            RowCollection rows = Field<AdvancedList>(form, "advMain").DataRows;
            // Columns 0 and 1 of each log row joined by a space: the style number, then the text.
            log = Enumerable.Range(0, rows.Count).Select(i => rows[i][0] + " " + rows[i][1]).ToList();
            form.Close();
            return boxes;
        }

        private static string Rows(string table, string columns, params string[] rows)
        {
            string[] c = columns.Split(',');
            // Each row string is split at '|', and its values are matched to the columns by
            // position. Rows("cny_Ceny", "cny_Id,cny_Nazwa", "1|Detaliczna") gives
            // <cny_Ceny><cny_Id>1</cny_Id><cny_Nazwa>Detaliczna</cny_Nazwa></cny_Ceny>. An empty
            // value gives an empty element, and a row with more values than columns would index
            // past c.
            return string.Concat(rows.Select(r => "<" + table + ">" +
                string.Concat(r.Split('|').Select((v, i) => "<" + c[i] + ">" + v + "</" + c[i] + ">")) + "</" + table + ">"));
        }

        // <UsrKod>.ZIP holding <UsrKod>.XML with two rows in every table, plus the extra products given.
        private string Package(params string[] products)
        {
            // Numbers come with both a dot and a comma (2,99, 70,50, 48.5). AssertLoaded checks
            // that the comma forms load as 2.99 and 70.5.
            File.WriteAllText(App(".XML"), "<Baza>" +
                Rows("twr_Towary", "twr_Id,twr_Kod,twr_Nazwa,twr_Jdm,twr_Grupa,twr_Vat,twr_Pkwiu,twr_Ean,twr_Kgo,twr_Uwagi,twr_Typ",
                    new[] { "1001|CHL|Chleb|szt.|P|5|||0.00||0", "1002|MLK|Mleko|szt.|N|-1|||0,50||1" }.Concat(products).ToArray()) +
                Rows("twc_TwrCeny", "twc_TwrId,twc_CnyId,twc_Cena1,twc_Cena2,twc_Cena3,twc_Cena4,twc_Cena5,twc_Cena6", "1001|1|3.20|3|3|3|3|3", "1002|1|2,99|2|2|2|2|2") +
                Rows("stn_Stany", "stn_TwrId,stn_MagId,stn_Stan", "1001|1|120", "1002|1|48.5") +
                Rows("cny_Ceny", "cny_Id,cny_Nazwa", "1|Detaliczna", "2|Hurtowa") +
                Rows("mag_Magazyny", "mag_Id,mag_Nazwa", "1|GŁÓWNY", "2|AUTO") +
                Rows("fpl_FormyPlatnosci", "fpl_Id,fpl_Nazwa,fpl_Termin", "0|Gotówka|0", "1|Przelew|14") +
                Rows("knt_Kontrahenci", "knt_Id,knt_Kod,knt_Nazwa,knt_Poczta,knt_Miasto,knt_Adres,knt_Wojewodztwo,knt_Nip,knt_Regon,knt_Kredyt,knt_Saldo," +
                    "knt_RabId,knt_CnyId,knt_Cena,knt_TypPlat,knt_TermPlat,knt_Tel1,knt_Tel2,knt_Email,knt_Uwagi,knt_Typ",
                    "2001|K1|Sklep|00-950|Warszawa|ul. A 1|maz|526|012|5000|0|1|1|0|1|14|||||0", "2002|K2|Piekarnia O'Hara|30-001|Kraków|ul. B 2||677||0|-50|2|1|0|0|0|||||0") +
                Rows("roz_Rozliczenia", "roz_Id,roz_KntId,roz_NrId,roz_NrDok,roz_DataWyst,roz_DataTerm,roz_Kwota,roz_Zaplata,roz_Typ",
                    "5001|2001|FS-1|FS/1|2024.04.10|2024.04.24|100|40|0", "5002|2001|FS-2|FS/2|2024.05.02|2024.05.16|50|50|0", "5003|2002|FS-3|FS/3|2024.05.06|2024.05.20|70,50|0|0") +
                Rows("rab_Rabaty", "rab_TwrId,rab_TraId,rab_Rabat,rab_Typ", "1001|1|5|0", "1002|1|3.5|0") +
                Rows("tra_Rabaty", "tra_Id,tra_Nazwa", "1|Stali", "2|Hurt") + "</Baza>");
            // Only the ZIP stays behind for Receive; the XML used to fill it is deleted.
            CZip.QuickZip(App(".ZIP"), App(".XML"), null);
            File.Delete(App(".XML"));
            return App(".ZIP");
        }

        private void AssertLoaded(int products)
        {
            // products is the expected twr_Towary count; roz_Rozliczenia has three rows and every
            // other table two, as in the package.
            Assert.Equal(new[] { products, 2, 2, 2, 2, 2, 2, 3, 2, 2 }, new[] { "twr_Towary", "twc_TwrCeny", "stn_Stany", "cny_Ceny", "mag_Magazyny",
                "fpl_FormyPlatnosci", "knt_Kontrahenci", "roz_Rozliczenia", "rab_Rabaty", "tra_Rabaty" }.Select(Count));
            // Customer 2001's two settlements give 100 − 40 + 50 − 50 = 60; the query also
            // requires knt_Winien=1.
            Assert.Equal(60m, CBase.ExecuteDecimal("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='2001' AND knt_Winien=1"));
            // Customer 2002 owes 70,50 with nothing paid, which gives 70.5.
            Assert.Equal(70.5m, CBase.ExecuteDecimal("SELECT knt_Saldo FROM knt_Kontrahenci WHERE knt_Id='2002' AND knt_Winien=1"));
            // The price "2,99", written with a comma, is read as 2.99.
            Assert.Equal(2.99m, CBase.ExecuteDecimal("SELECT twc_Cena1 FROM twc_TwrCeny WHERE twc_TwrId='1002'"));
            // A receive leaves neither the ZIP nor the unpacked XML in AppPath.
            Assert.False(File.Exists(App(".ZIP")) || File.Exists(App(".XML")));
        }

        [Fact]
        public void ReceiveByFolderLoadsThePackageOnlyWhenItIsThere()
        {
            List<string> log;
            // Without a package, the question is followed by the missing-file message.
            Assert.Equal(new[] { "Pobierać dane?", "Brak pliku do przetworzenia! Prześlij jeszcze raz dane lub sprawdź ustawienia." }, Press("buttonReceive", out log));

            Package();
            Assert.Equal(new[] { "Pobierać dane?", "Pobieranie zakończone." }, Press("buttonReceive", out log));
            AssertLoaded(2);
            // Every log row of this receive has style 1.
            Assert.All(log, row => Assert.StartsWith("1 ", row));
            Assert.Equal(-1, CBase.ExecuteInteger("SELECT twr_Img FROM twr_Towary WHERE twr_Id='1002'"));
        }

        [Fact]
        public void ReceiveSkipsAProductWhoseVatIsNotAWholeNumberAndLoadsTheRest()
        {
            // 1003's VAT of 23.5 is not whole while 1004's 23 is, so the loaded products are 1001,
            // 1002 and 1004.
            Package("1003|ZLY|Zły VAT|szt.|N|23.5|||0||0", "1004|WOD|Woda|szt.|N|23|||0||0");
            List<string> log;
            Assert.Equal("Pobieranie zakończone.", Press("buttonReceive", out log).Last());
            AssertLoaded(3);
            Assert.Equal(0, Count("twr_Towary WHERE twr_Id='1003'"));
            // Exactly one log row names the skipped product.
            Assert.Single(log, row => row.EndsWith(" Pominięty towar: Zły VAT"));
        }

        [Fact]
        public void ReceiveByFtpNeedsTheMarkerAndTheRightPassword()
        {
            COptions.SynReceive = 1;
            // With only the ZIP in the FTP folder and no .OK marker, the receive reports that
            // there is no data file.
            File.Move(Package(), Path.Combine(ftpRoot, kod, kod + ".ZIP"));
            List<string> log;
            Assert.Equal("Brak pliku z danymi", Press("buttonReceive", out log).Last());

            // With the marker in place, the wrong password fails at the connection and nothing is
            // loaded.
            File.WriteAllText(Path.Combine(ftpRoot, kod, kod + ".OK"), "OK");
            COptions.FtpPassword = "wrong";
            Assert.Equal("Błąd połączenia z sewerem ftp!", Press("buttonReceive", out log).Last());
            Assert.Equal(0, Count("twr_Towary"));

            COptions.FtpPassword = "pass";
            COptions.FtpPort = 2;     // nothing listens there
            // A port with no listener gives the same connection message.
            Assert.Equal("Błąd połączenia z sewerem ftp!", Press("buttonReceive", out log).Last());
            COptions.FtpPort = 21;
            // With the right password and port, the package is fetched and loaded, and
            // AssertLoaded also shows it is not left in AppPath.
            Assert.Equal("Pobieranie zakończone.", Press("buttonReceive", out log).Last());
            AssertLoaded(2);
        }

        // Two unsent documents with three lines, one sent document, an unsent and a sent cash entry, a customer made on the device.
        private void Unsent()
        {
            // A shared column list. dok_Status 0 marks the unsent rows and 1 the sent one, as
            // Statuses reads them; the rows get ids 1 to 3 in this order.
            const string dok = "INSERT INTO dok_Dokumenty(dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Typ,dok_DataWyst,dok_DataSprz,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Status,dok_KntId) VALUES";
            CBase.ExecuteSql(dok + "(0,1,'FV/1',2,0,'2024-06-03 10:00:00','2024-06-03 10:00:00',0,14,1,'pilne',0,'2001')");
            // dok_KntId '-1' points at the customer inserted at the end.
            CBase.ExecuteSql(dok + "(0,2,'ZK/1',1,3,'2024-06-03 11:00:00','2024-06-03 11:00:00',0,0,0,'',0,'-1')");
            CBase.ExecuteSql(dok + "(0,3,'FV/0',1,0,'2024-06-01 09:00:00','2024-06-01 09:00:00',0,14,1,'',1,'2002')");
            // Each string is "document id,'product id',quantity,net", split at commas into the
            // four values of an element row. Document 3, already sent, has one line.
            foreach (string doe in new[] { "1,'1001',10,3.2", "1,'1002',4,2.99", "2,'1001',1,3.2", "3,'1002',1,2.99" })
                CBase.ExecuteSql("INSERT INTO doe_DokElementy(doe_DokId,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Status) VALUES(" +
                    doe.Split(',')[0] + "," + doe.Split(',')[1] + ",'1','szt.',5," + doe.Split(',')[2] + "," + doe.Split(',')[3] + ",0,0)");
            const string kas = "INSERT INTO kas_Kasa(kas_Kto,kas_Nr,kas_Numer,kas_NrId,kas_NrFV,kas_KntId,kas_Typ,kas_DataWyst,kas_Tytulem,kas_Kwota,kas_Zaplata,kas_Status) VALUES";
            CBase.ExecuteSql(kas + "(0,1,'KP/1','FS-1','FS/1','2001',0,'2024-06-03 10:30:00','Zapłata',100,100,0)");
            // A cash entry already sent: status 1.
            CBase.ExecuteSql(kas + "(0,2,'KP/0','','','2002',0,'2024-06-02 10:30:00','stara',5,5,1)");
            // knt_Id '-1', the id the ZK document points at.
            CBase.ExecuteSql("INSERT INTO knt_Kontrahenci(knt_Id,knt_Kod,knt_Nazwa,knt_Kredyt,knt_Saldo,knt_Cena,knt_TypPlat,knt_TermPlat,knt_MaxPlat,knt_Winien,knt_Typ) " +
                "VALUES('-1','NOWY','Nowy Sklep',0,0,0,0,0,0,0,0)");
        }

        // The tables of a sent package, as numbers or names of their rows.
        private void AssertPackage(string zip)
        {
            // The package is unpacked under dir, so AppPath and the FTP folder are left as they
            // were.
            string into = Path.Combine(dir, "pkg");
            Directory.CreateDirectory(into);
            CZip.QuickUnZip(zip, into, null);
            DataSet set = new DataSet();
            // The package must hold exactly one XML whose name starts with kod_.
            set.ReadXml(Directory.GetFiles(into, kod + "_*.XML").Single());
            // The values of one column of a table, in row order, joined by commas.
            Func<string, string, string> col = (t, c) => string.Join(",", set.Tables[t].Rows.Cast<DataRow>().Select(r => r[c]));
            // Only the two unsent documents, and the element rows of documents 1, 1 and 2;
            // document 3's line stays out.
            Assert.Equal("FV/1,ZK/1", col("dok_Dokumenty", "dok_Numer"));
            Assert.Equal("1,1,2", col("doe_DokElementy", "doe_DokId"));
            // Only the unsent cash entry.
            Assert.Equal("KP/1", col("kas_Kasa", "kas_Numer"));
            Assert.Equal("Nowy Sklep", col("knt_Kontrahenci", "knt_Nazwa"));
        }

        private static string Statuses()
        {
            // The status of documents 1..3, then of cash entries 1..2: "0,0,1,0,1" before a send,
            // "1,1,1,1,1" after a successful one.
            return string.Join(",", new[] { 1, 2, 3 }.Select(i => CBase.ExecuteInteger("SELECT dok_Status FROM dok_Dokumenty WHERE dok_Id=" + i))
                .Concat(new[] { 1, 2 }.Select(i => CBase.ExecuteInteger("SELECT kas_Status FROM kas_Kasa WHERE kas_Id=" + i))));
        }

        [Fact]
        public void SendByFolderLeavesZipAndMarkerAndMarksTheRowsSent()
        {
            Unsent();
            List<string> log;
            Assert.Equal(new[] { "Wysyłać dane?", "Wysyłanie zakończone." }, Press("buttonSend", out log));
            // Folder mode leaves the ZIP in AppPath, named kod_ followed by fourteen digits.
            string zip = Directory.GetFiles(COptions.AppPath, kod + "_*.ZIP").Single();
            Assert.Matches("_[0-9]{14}\\.ZIP$", zip);
            // Beside it sits a marker of the same name with .OK, holding OK.
            Assert.Equal("OK", File.ReadAllText(Path.ChangeExtension(zip, ".OK")).Trim());
            Assert.Empty(Directory.GetFiles(COptions.AppPath, kod + "_*.XML"));
            AssertPackage(zip);
            // All rows that were unsent are now marked sent.
            Assert.Equal("1,1,1,1,1", Statuses());
        }

        [Fact]
        public void SendByFtpUploadsZipAndMarkerOrKeepsTheRowsUnsent()
        {
            Unsent();
            COptions.SynSend = 1;
            // With the wrong password the connection fails, the statuses stay as they were and no
            // package files remain in AppPath.
            COptions.FtpPassword = "wrong";
            List<string> log;
            Assert.Equal("Błąd połączenia z sewerem ftp!", Press("buttonSend", out log).Last());
            Assert.Equal("0,0,1,0,1", Statuses());
            Assert.Empty(Directory.GetFiles(COptions.AppPath, kod + "_*"));

            COptions.FtpPassword = "pass";
            // A port with no listener fails the same way.
            COptions.FtpPort = 2;     // nothing listens there
            Assert.Equal("Błąd połączenia z sewerem ftp!", Press("buttonSend", out log).Last());
            Assert.Equal("0,0,1,0,1", Statuses());
            COptions.FtpPort = 21;
            Assert.Equal("Wysyłanie zakończone.", Press("buttonSend", out log).Last());
            // On success the ZIP and its marker are in the FTP folder, and AppPath keeps none of
            // them.
            string zip = Directory.GetFiles(Path.Combine(ftpRoot, kod), kod + "_*.ZIP").Single();
            Assert.True(File.Exists(Path.ChangeExtension(zip, ".OK")));
            AssertPackage(zip);
            Assert.Equal("1,1,1,1,1", Statuses());
            Assert.Empty(Directory.GetFiles(COptions.AppPath, kod + "_*"));
        }

        [Fact]
        public void SendByMailAttachesTheZipOrKeepsTheRowsUnsent()
        {
            string smtpLog = Environment.GetEnvironmentVariable("SMTP_LOG");
            Assert.False(string.IsNullOrEmpty(smtpLog), "SMTP_LOG is not set: run tests/run-tests.sh");
            Unsent();
            COptions.SynSend = 2;
            // A loopback address with no listener makes sending the mail fail.
            COptions.MailSMTP = "127.0.0.2";     // nothing listens there
            List<string> log;
            Assert.Equal("Błąd podczas wysyłania e-maila!", Press("buttonSend", out log).Last());
            // A failed mail leaves the rows unsent.
            Assert.Equal("0,0,1,0,1", Statuses());

            COptions.MailSMTP = "127.0.0.1";
            Assert.Equal("Wysyłanie zakończone.", Press("buttonSend", out log).Last());
            Assert.Equal("1,1,1,1,1", Statuses());
            Assert.Empty(Directory.GetFiles(COptions.AppPath, kod + "_*"));
            // The sink may log the message after the send returns, so the log is read again every
            // 100 ms, up to 50 times (about five seconds), until the attachment's file name
            // appears.
            string text = "";
            for (int i = 0; i < 50 && !text.Contains("filename=" + kod + "_"); i++)
            {
                Thread.Sleep(100);
                // FileShare.ReadWrite lets the log be opened while the sink still holds it open
                // for writing.
                using (FileStream fs = new FileStream(smtpLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    text = new StreamReader(fs).ReadToEnd();
            }
            // The subject carries the UsrName set in the constructor.
            Assert.Contains("Subject: Dane od Jan " + kod, text);
            // The attachment is the package, named kod_ followed by fourteen digits.
            Assert.Matches("filename=" + kod + "_[0-9]{14}\\.ZIP", text);
        }
    }
}
