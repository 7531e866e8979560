/*
 * The database through CBase, on a new database that COperate.DBCreate makes in a temporary
 * folder for each test: the queries the forms run (trial days, next document number, whole-day
 * ranges, identities, the import's positional inserts, the route-plan list), the totals of
 * CTools on lines with a discount, and CTools.GetSlownie.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class DatabaseTests : IDisposable
    {
        private readonly string dir = TempDir("ps-db-");
        private readonly string appPath = COptions.AppPath;
        private readonly string appFile = COptions.AppFile;

        public DatabaseTests()
        {
            COptions.AppPath = dir;
            NewDatabase(dir);
        }

        public void Dispose()
        {
            CBase.Close();
            COptions.AppPath = appPath;
            COptions.AppFile = appFile;
            Directory.Delete(dir, true);
        }

        // a document as FWizytyAdd inserts it, issued at the given time
        private static int AddDocument(int typ, int nr, string issued)
        {
            string date = "CONVERT(DATETIME,'" + issued + "',120)";
            CBase.ExecuteSql(string.Format("INSERT INTO dok_Dokumenty(dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Mag,dok_Typ,dok_DataSprz,dok_DataZapisu," +
                "dok_DataWyst,dok_Rabat,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Na,dok_Status) VALUES(0,{0},'{0}',0,'',{1},{2},{2},{2},0,0,0,0,'',0,0)",
                nr, typ, date));
            return CBase.ExecuteInteger("SELECT @@IDENTITY");
        }

        [Fact]
        public void NewDatabaseHasEveryTableEmpty()
        {
            Assert.True(CBase.DBExists());
            string[] tables = { "twr_Towary", "twc_TwrCeny", "stn_Stany", "cny_Ceny", "mag_Magazyny", "fpl_FormyPlatnosci", "knt_Kontrahenci",
                "roz_Rozliczenia", "rab_Rabaty", "tra_Rabaty", "dok_Dokumenty", "doe_DokElementy", "dop_DokPodpisy", "kas_Kasa", "knk_KntKomentarze",
                "pln_Plany", "ple_PlnElementy", "kre_KorElementy", "kor_Korekty", "pra_Praca", "uzy_Uzytkownicy", "kom_Odebrane", "kos_KomStatusy" };
            foreach (string table in tables)
                Assert.Equal(0, CBase.ExecuteInteger("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void LookupsWithoutRowGiveZeroOrEmpty()
        {
            Assert.Equal(0, CBase.ExecuteInteger("SELECT pln_Id FROM pln_Plany WHERE pln_Tydzien=3"));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT MIN(CONVERT(INT, knt_Id)) FROM knt_Kontrahenci"));
            Assert.Equal(0m, CBase.ExecuteDecimal("SELECT rab_Rabat FROM rab_Rabaty WHERE rab_TwrId='1' AND rab_TraId='1'"));
            Assert.Equal(0m, CBase.ExecuteDecimal("SELECT ROUND(SUM(kas_Kwota),2) FROM kas_Kasa"));
            Assert.Equal("", CBase.ExecuteString("SELECT knt_Kod FROM knt_Kontrahenci WHERE knt_Id='1'"));
            Assert.Null(CBase.ExecuteStream("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId=1"));
        }

        [Fact]
        public void TrialDaysSpanFirstToLastDocument()
        {
            string sql = "SELECT DATEDIFF(DD,MIN(dok_DataWyst),MAX(dok_DataWyst)) FROM dok_Dokumenty";
            Assert.Equal(0, CBase.ExecuteInteger(sql));
            AddDocument(0, 1, "2024-01-01 23:59:59");
            AddDocument(0, 2, "2024-03-02 00:00:01");
            Assert.Equal(61, CBase.ExecuteInteger(sql));
        }

        [Fact]
        public void NextDocumentNumberCountsPerTypeAndYear()
        {
            string sql = "SELECT MAX(dok_Nr) FROM dok_Dokumenty WHERE dok_Typ={0} AND CONVERT(NVARCHAR(4),dok_DataWyst,112)='{1}'";
            Assert.Equal(1, CBase.ExecuteInteger(string.Format(sql, 0, 2024)) + 1);
            AddDocument(0, 1, "2024-02-10 12:00:00");
            AddDocument(0, 2, "2024-12-31 23:59:59");
            AddDocument(1, 7, "2024-05-05 08:00:00");
            AddDocument(0, 9, "2023-06-01 10:00:00");
            Assert.Equal(3, CBase.ExecuteInteger(string.Format(sql, 0, 2024)) + 1);
            Assert.Equal(8, CBase.ExecuteInteger(string.Format(sql, 1, 2024)) + 1);
            Assert.Equal(1, CBase.ExecuteInteger(string.Format(sql, 1, 2023)) + 1);
        }

        [Fact]
        public void BetweenCoversWholeDays()
        {
            AddDocument(0, 1, "2024-05-07 23:59:59");
            AddDocument(0, 2, "2024-05-08 00:00:00");
            AddDocument(0, 3, "2024-05-08 23:59:59");
            AddDocument(0, 4, "2024-05-09 00:00:00");
            string sql = "SELECT COUNT(*) FROM dok_Dokumenty WHERE dok_DataWyst ";
            Assert.Equal(2, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 8, 15, 30, 0), new DateTime(2024, 5, 8))));
            Assert.Equal(4, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 7), new DateTime(2024, 5, 9))));
            Assert.Equal(0, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 9), new DateTime(2024, 5, 8))));
        }

        [Fact]
        public void IdentityIsTheNewRowsId()
        {
            Assert.Equal(1, AddDocument(0, 1, "2024-05-08 10:00:00"));
            Assert.Equal(2, AddDocument(0, 2, "2024-05-08 11:00:00"));
            CBase.ExecuteSql("INSERT INTO kas_Kasa(kas_Kto,kas_Nr,kas_Numer,kas_NrId,kas_NrFV,kas_KntId,kas_Typ,kas_DataWyst,kas_Tytulem,kas_Kwota,kas_Zaplata,kas_Status) " +
                "VALUES (0,1,'KP/1','2','ZK/2','1001',0,GETDATE(),'',25.50,0,0)");
            int kasId = CBase.ExecuteInteger("SELECT @@IDENTITY");
            Assert.Equal(1, kasId);
            using (SqlCeDataReader r = CBase.GetReader("SELECT * FROM kas_Kasa WHERE kas_Id=" + kasId))
            {
                Assert.True(r.Read());
                Assert.Equal(25.50m, (decimal)r["kas_Kwota"]);
                Assert.Equal(DateTime.Today, ((DateTime)r["kas_DataWyst"]).Date);
            }
        }

        [Fact]
        public void ImportInsertsByColumnPosition()
        {
            SqlCeCommand cmd = new SqlCeCommand("roz_Rozliczenia", CBase.cnn);
            cmd.CommandType = CommandType.TableDirect;
            SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
            SqlCeUpdatableRecord rec = result.CreateRecord();
            CBase.TruncateTable("roz_Rozliczenia");
            rec.SetInt32(0, 5);
            rec.SetString(1, "1001");
            rec.SetString(2, "ERP-5");
            rec.SetString(3, "FV/5/2024");
            rec.SetDateTime(4, new DateTime(2024, 5, 8));
            rec.SetDateTime(5, new DateTime(2024, 5, 22));
            rec.SetDecimal(6, 100.10m);
            rec.SetDecimal(7, 40m);
            rec.SetInt32(8, 0);
            result.Insert(rec);
            cmd.Dispose();
            result.Close();
            result.Dispose();

            using (SqlCeDataReader r = CBase.GetReader("SELECT roz_Id,roz_NrDok,roz_DataTerm,roz_Kwota-roz_Zaplata AS roz_Rozl FROM roz_Rozliczenia WHERE roz_KntId='1001'"))
            {
                Assert.True(r.Read());
                Assert.Equal(5, (int)r["roz_Id"]);
                Assert.Equal("FV/5/2024", (string)r["roz_NrDok"]);
                Assert.Equal(new DateTime(2024, 5, 22), (DateTime)r["roz_DataTerm"]);
                Assert.Equal(60.10m, (decimal)r["roz_Rozl"]);
            }
        }

        [Fact]
        public void PlanListShowsAddressAndWhetherVisitedToday()
        {
            CBase.ExecuteSql("INSERT INTO knt_Kontrahenci(knt_Id,knt_Kod,knt_Nazwa,knt_Miasto,knt_Adres) VALUES ('1001','K1','Sklep','Łódź','Piotrkowska 1')");
            CBase.ExecuteSql("INSERT INTO pln_Plany (pln_Kto,pln_Tydzien) VALUES (0,0)");
            int plnId = CBase.ExecuteInteger("SELECT pln_Id FROM pln_Plany WHERE pln_Tydzien=0");
            CBase.ExecuteSql("INSERT INTO ple_PlnElementy(ple_PlnId,ple_PlnKto,ple_Dzien,ple_Godzina,ple_Minuta) VALUES (" + plnId + ",0,3,0,0)");
            int pleId = CBase.ExecuteInteger("SELECT @@IDENTITY");
            CBase.ExecuteSql("UPDATE ple_PlnElementy SET ple_KntId='1001',ple_Godzina=9,ple_Minuta=30,ple_Uwagi='' WHERE ple_Id=" + pleId + " AND ple_PlnKto=0");
            string sql = string.Format(string.Concat(
                "SELECT DISTINCT ple_Id,ple_Godzina,ple_Minuta,knt_Kod,knt_Nazwa,knt_Miasto + ', ' + knt_Adres AS knt_Adres,ple_Uwagi,CASE ISNULL(dok_KntId) WHEN 0 THEN 3 ELSE 2 END AS img_Status ",
                "FROM ple_PlnElementy LEFT JOIN knt_Kontrahenci ON ple_KntId=knt_Id ",
                "LEFT JOIN dok_Dokumenty ON (ple_KntId=dok_KntId AND dok_DataWyst ", CTools.GetSqlBetween(), ") ",
                "WHERE ple_Dzien={0} AND ple_PlnId={1} ORDER BY ple_Godzina,ple_Minuta"), 3, plnId);

            using (SqlCeDataReader r = CBase.GetReader(sql))
            {
                Assert.True(r.Read());
                Assert.Equal(pleId, (int)r["ple_Id"]);
                Assert.Equal(9, (int)r["ple_Godzina"]);
                Assert.Equal("Łódź, Piotrkowska 1", r["knt_Adres"]);
                Assert.Equal(2, (int)r["img_Status"]);
            }
            int dokId = AddDocument(0, 1, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            CBase.ExecuteSql("UPDATE dok_Dokumenty SET dok_KntId='1001' WHERE dok_Id=" + dokId);
            using (SqlCeDataReader r = CBase.GetReader(sql))
            {
                Assert.True(r.Read());
                Assert.Equal(3, (int)r["img_Status"]);
            }
        }

        [Fact]
        public void TotalsApplyDiscountThenVat()
        {
            int dokId = AddDocument(0, 1, "2024-05-08 10:00:00");
            CBase.ExecuteSql("INSERT INTO doe_DokElementy(doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) " +
                "VALUES(" + dokId + ",0,'T1','M1','szt.',8,3,10.00,15,0,0)");
            string sql = "SELECT " + CTools.GetSumNetto() + "," + CTools.GetSumVat() + "," + CTools.GetSumBrutto() +
                " FROM doe_DokElementy WHERE doe_DokId=" + dokId + " GROUP BY doe_Vat";
            using (SqlCeDataReader r = CBase.GetReader(sql))
            {
                Assert.True(r.Read());
                Assert.Equal(25.50m, (decimal)r[0]);
                Assert.Equal(2.04m, (decimal)r[1]);
                Assert.Equal(27.54m, (decimal)r[2]);
            }
        }

        [Fact]
        public void SignatureImageIsStoredAndReadBack()
        {
            byte[] jpeg = { 0xFF, 0xD8, 0x00, 0x10, 0x4A, 0xFF, 0xD9 };
            CBase.ExecuteStream("INSERT INTO dop_DokPodpisy (dop_DokKto,dop_DokId,dop_Podpis) VALUES (0,1,?)", "dop_Podpis", jpeg);
            Assert.Equal(jpeg, CBase.ExecuteStream("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId=1"));
            CBase.ExecuteStream("UPDATE dop_DokPodpisy SET dop_Podpis=? WHERE dop_DokId=1", "dop_Podpis", new byte[] { 1, 2 });
            Assert.Equal(new byte[] { 1, 2 }, CBase.ExecuteStream("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId=1"));
            Assert.Equal(1, CBase.ExecuteInteger("SELECT COUNT(dop_Id) FROM dop_DokPodpisy WHERE dop_DokId=1"));
        }

        [Fact]
        public void CompactKeepsDataAndConnection()
        {
            AddDocument(0, 1, "2024-05-08 10:00:00");
            Assert.True(CBase.DBCompact(""));
            Assert.Equal(1, CBase.GetRecordCount("SELECT dok_Id FROM dok_Dokumenty"));
        }

        [Fact]
        public void AmountInWords()
        {
            Assert.Equal(" dwadzieścia jeden złotych pięć groszy", CTools.GetSlownie(21.05m));
            Assert.Equal(" jeden tysiąc dwieście trzydzieści cztery złote zero groszy", CTools.GetSlownie(1234.00m));
            Assert.Equal(" dwanaście tysięcy złotych zero groszy", CTools.GetSlownie(12000.00m));
            Assert.Equal(" zero złotych zero groszy", CTools.GetSlownie(0.00m));
        }
    }
}
