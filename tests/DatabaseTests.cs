/*
 * The rules of CBase and CTools that no form test reaches, on a new database that
 * COperate.DBCreate makes in a temporary folder for each test: lookups without a row, whole-day
 * ranges, the totals of lines with a discount, and amounts in words.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// The temporary folder holds the test's own database, and Dispose deletes it.
        /// </summary>
        private readonly string dir = TempDir("ps-db-");
        /// <summary>
        /// AppPath and AppFile are saved here because the constructor and NewDatabase change them,
        /// and Dispose puts them back.
        /// </summary>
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
            // Style 120 is SQL's canonical "yyyy-mm-dd hh:mi:ss" form, which is why the callers
            // pass times in that layout.
            string date = "CONVERT(DATETIME,'" + issued + "',120)";
            // {0} fills both dok_Nr and the text dok_Numer, {1} the type, and {2} all three dates.
            CBase.ExecuteSql(string.Format("INSERT INTO dok_Dokumenty(dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Mag,dok_Typ,dok_DataSprz,dok_DataZapisu," +
                "dok_DataWyst,dok_Rabat,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Na,dok_Status) VALUES(0,{0},'{0}',0,'',{1},{2},{2},{2},0,0,0,0,'',0,0)",
                nr, typ, date));
            // The identity just generated by the insert, which callers use as doe_DokId.
            return CBase.ExecuteInteger("SELECT @@IDENTITY");
        }

        [Fact]
        public void LookupsWithoutRowGiveZeroOrEmpty()
        {
            // A missing row, or a NULL from MIN or SUM over no rows, gives 0, 0m, "" or null
            // instead of an exception.
            Assert.Equal(0, CBase.ExecuteInteger("SELECT pln_Id FROM pln_Plany WHERE pln_Tydzien=3"));
            Assert.Equal(0, CBase.ExecuteInteger("SELECT MIN(CONVERT(INT, knt_Id)) FROM knt_Kontrahenci"));
            Assert.Equal(0m, CBase.ExecuteDecimal("SELECT rab_Rabat FROM rab_Rabaty WHERE rab_TwrId='1' AND rab_TraId='1'"));
            Assert.Equal(0m, CBase.ExecuteDecimal("SELECT ROUND(SUM(kas_Kwota),2) FROM kas_Kasa"));
            Assert.Equal("", CBase.ExecuteString("SELECT knt_Kod FROM knt_Kontrahenci WHERE knt_Id='1'"));
            Assert.Null(CBase.ExecuteStream("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId=1"));
        }

        [Fact]
        public void BetweenCoversWholeDays()
        {
            AddDocument(0, 1, "2024-05-07 23:59:59");
            AddDocument(0, 2, "2024-05-08 00:00:00");
            AddDocument(0, 3, "2024-05-08 23:59:59");
            AddDocument(0, 4, "2024-05-09 00:00:00");
            string sql = "SELECT COUNT(*) FROM dok_Dokumenty WHERE dok_DataWyst ";
            // The time of day is ignored, so the whole of 8 May counts and the 7th and 9th rows
            // fall outside. With 7 to 9 May all four rows count, and a reversed range matches
            // nothing.
            Assert.Equal(2, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 8, 15, 30, 0), new DateTime(2024, 5, 8))));
            Assert.Equal(4, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 7), new DateTime(2024, 5, 9))));
            Assert.Equal(0, CBase.ExecuteInteger(sql + CTools.GetSqlBetween(new DateTime(2024, 5, 9), new DateTime(2024, 5, 8))));
        }

        [Fact]
        public void TotalsApplyDiscountThenVat()
        {
            int dokId = AddDocument(0, 1, "2024-05-08 10:00:00");
            // One line: 3 units at 10.00 net with a 15% discount and 8% VAT.
            CBase.ExecuteSql("INSERT INTO doe_DokElementy(doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) " +
                "VALUES(" + dokId + ",0,'T1','M1','szt.',8,3,10.00,15,0,0)");
            string sql = "SELECT " + CTools.GetSumNetto() + "," + CTools.GetSumVat() + "," + CTools.GetSumBrutto() +
                " FROM doe_DokElementy WHERE doe_DokId=" + dokId + " GROUP BY doe_Vat";
            using (SqlCeDataReader r = CBase.GetReader(sql))
            {
                // GROUP BY doe_Vat gives one row per VAT rate. Worked: 3 × 10.00 = 30.00, less 15%
                // = 25.50 net, 8% of that = 2.04 VAT, and 27.54 gross.
                Assert.True(r.Read());
                Assert.Equal(25.50m, (decimal)r[0]);
                Assert.Equal(2.04m, (decimal)r[1]);
                Assert.Equal(27.54m, (decimal)r[2]);
            }
        }

        [Fact]
        public void AmountInWords()
        {
            // Each result starts with a space, and the noun form follows the number, as in
            // "złotych" for 21, "złote" for 1234 and "tysięcy" for 12000.
            Assert.Equal(" dwadzieścia jeden złotych pięć groszy", CTools.GetSlownie(21.05m));
            Assert.Equal(" jeden tysiąc dwieście trzydzieści cztery złote zero groszy", CTools.GetSlownie(1234.00m));
            Assert.Equal(" dwanaście tysięcy złotych zero groszy", CTools.GetSlownie(12000.00m));
            Assert.Equal(" zero złotych zero groszy", CTools.GetSlownie(0.00m));
        }
    }
}
