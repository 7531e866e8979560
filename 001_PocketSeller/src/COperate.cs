/*
 * Creates a new, empty database: the old file is removed and every table the program uses is
 * created. The ten tables filled by the sync import keep the column order that the import writes
 * by position. The connection is left open, because the program goes on without reopening it.
 */
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Pocket_Seller
{
    /// <summary>
    /// Static holder of the database schema and of the one routine that builds a fresh database
    /// file from it; it keeps no state between calls and works only through CBase's shared
    /// connection.
    /// </summary>
    public static class COperate
    {
        /// <summary>
        /// DBCreate runs these statements one by one in array order, so each CREATE INDEX must stay
        /// after the CREATE TABLE it refers to, or it fails on a missing table. The tables with an
        /// IDENTITY(1,1) key number their rows from 1 again in every new file. The composite
        /// primary keys (twc_TwrCeny, stn_Stany, rab_Rabaty, kom_Odebrane) refuse a second row with
        /// the same pair of values. A statement that throws stops the loop, and the exception goes
        /// to the caller; the new file then already exists and holds only the tables created before
        /// that statement.
        /// </summary>
        private static readonly string[] Tables =
        {
            // Filled by the import (column order fixed).
            "CREATE TABLE twr_Towary (twr_Img int, twr_Id nvarchar(40) NOT NULL PRIMARY KEY, twr_Kod nvarchar(40), twr_Nazwa nvarchar(250), " +
                "twr_Jdm nvarchar(10), twr_Grupa nvarchar(64), twr_Vat int, twr_Pkwiu nvarchar(20), twr_Ean nvarchar(20), twr_Kgo numeric(18,2), " +
                "twr_Uwagi nvarchar(255), twr_Typ int)",
            "CREATE TABLE twc_TwrCeny (twc_TwrId nvarchar(40) NOT NULL, twc_CnyId nvarchar(40) NOT NULL, twc_Cena1 numeric(18,2), " +
                "twc_Cena2 numeric(18,2), twc_Cena3 numeric(18,2), twc_Cena4 numeric(18,2), twc_Cena5 numeric(18,2), twc_Cena6 numeric(18,2), " +
                "twc_Cena numeric(18,2), twc_Knt nvarchar(40), twc_Przelicznik numeric(18,2), twc_Rabat numeric(18,2), " +
                "PRIMARY KEY (twc_TwrId, twc_CnyId))",
            "CREATE TABLE stn_Stany (stn_TwrId nvarchar(40) NOT NULL, stn_MagId nvarchar(40) NOT NULL, stn_Stan numeric(18,2), " +
                "PRIMARY KEY (stn_TwrId, stn_MagId))",
            "CREATE TABLE cny_Ceny (cny_Id nvarchar(40) NOT NULL PRIMARY KEY, cny_Nazwa nvarchar(64))",
            "CREATE TABLE mag_Magazyny (mag_Id nvarchar(40) NOT NULL PRIMARY KEY, mag_Nazwa nvarchar(64))",
            "CREATE TABLE fpl_FormyPlatnosci (fpl_Id nvarchar(40) NOT NULL PRIMARY KEY, fpl_Nazwa nvarchar(64), fpl_Termin int)",
            "CREATE TABLE knt_Kontrahenci (knt_Id nvarchar(40) NOT NULL PRIMARY KEY, knt_Kod nvarchar(40), knt_Nazwa nvarchar(250), " +
                "knt_Poczta nvarchar(20), knt_Miasto nvarchar(64), knt_Adres nvarchar(128), knt_Wojewodztwo nvarchar(40), knt_Nip nvarchar(20), " +
                "knt_Regon nvarchar(20), knt_Kredyt numeric(18,2), knt_Saldo numeric(18,2), knt_RabId nvarchar(40), knt_CnyId nvarchar(40), " +
                "knt_Cena numeric(18,2), knt_TypPlat int, knt_TermPlat int, knt_MaxPlat int, knt_Tel1 nvarchar(35), knt_Tel2 nvarchar(35), " +
                "knt_Email nvarchar(64), knt_Uwagi nvarchar(255), knt_Winien int, knt_Typ int)",
            "CREATE TABLE roz_Rozliczenia (roz_Id int NOT NULL PRIMARY KEY, roz_KntId nvarchar(40), roz_NrId nvarchar(40), roz_NrDok nvarchar(40), " +
                "roz_DataWyst datetime, roz_DataTerm datetime, roz_Kwota numeric(18,2), roz_Zaplata numeric(18,2), roz_Typ int)",
            "CREATE TABLE rab_Rabaty (rab_TwrId nvarchar(40) NOT NULL, rab_TraId nvarchar(40) NOT NULL, rab_Rabat numeric(18,2), rab_Typ int, " +
                "PRIMARY KEY (rab_TwrId, rab_TraId))",
            "CREATE TABLE tra_Rabaty (tra_Id nvarchar(40) NOT NULL PRIMARY KEY, tra_Nazwa nvarchar(64))",
            // Written by the program.
            "CREATE TABLE dok_Dokumenty (dok_Id int IDENTITY(1,1) PRIMARY KEY, dok_Kto int, dok_Nr int, dok_Numer nvarchar(40), dok_Elementy int, " +
                "dok_Mag nvarchar(64), dok_Typ int, dok_DataSprz datetime, dok_DataZapisu datetime, dok_DataWyst datetime, dok_Rabat numeric(18,2), " +
                "dok_TermReal int, dok_TermPlat int, dok_TypPlat int, dok_Uwagi nvarchar(250), dok_Na int, dok_Status int, dok_KntId nvarchar(40), " +
                "dok_Knt nvarchar(40), dok_Medium int)",
            "CREATE TABLE doe_DokElementy (doe_Id int IDENTITY(1,1) PRIMARY KEY, doe_DokId int, doe_DokKto int, doe_TwrId nvarchar(40), " +
                "doe_MagId nvarchar(40), doe_Jdm nvarchar(10), doe_Vat int, doe_Ilosc numeric(18,2), doe_Netto numeric(18,2), doe_Rabat numeric(18,2), " +
                "doe_Kgo numeric(18,2), doe_Status int)",
            "CREATE TABLE dop_DokPodpisy (dop_Id int IDENTITY(1,1) PRIMARY KEY, dop_DokKto int, dop_DokId int, dop_Podpis image)",
            "CREATE TABLE kas_Kasa (kas_Id int IDENTITY(1,1) PRIMARY KEY, kas_Kto int, kas_Nr int, kas_Numer nvarchar(40), kas_NrId nvarchar(40), " +
                "kas_NrFV nvarchar(40), kas_KntId nvarchar(40), kas_Typ int, kas_DataWyst datetime, kas_Tytulem nvarchar(255), " +
                "kas_Kwota numeric(18,2), kas_Zaplata numeric(18,2), kas_Status int)",
            "CREATE TABLE knk_KntKomentarze (knk_Id int IDENTITY(1,1) PRIMARY KEY, knk_Kto int, knk_KntId nvarchar(40), knk_KntKto int, " +
                "knk_Data datetime, knk_Sync int, knk_Status int, knk_Komentarz nvarchar(4000))",
            "CREATE TABLE pln_Plany (pln_Id int IDENTITY(1,1) PRIMARY KEY, pln_Kto int, pln_Tydzien int)",
            "CREATE TABLE ple_PlnElementy (ple_Id int IDENTITY(1,1) PRIMARY KEY, ple_PlnId int, ple_PlnKto int, ple_Dzien int, ple_Godzina int, " +
                "ple_Minuta int, ple_KntId nvarchar(40), ple_Uwagi nvarchar(255))",
            "CREATE TABLE kor_Korekty (kor_Id int IDENTITY(1,1) PRIMARY KEY)",
            "CREATE TABLE kre_KorElementy (kre_Id int IDENTITY(1,1) PRIMARY KEY)",
            "CREATE TABLE pra_Praca (pra_Id int IDENTITY(1,1) PRIMARY KEY, pra_Status int, pra_DataRozp datetime, pra_DataZak datetime, " +
                "pra_KmRozp numeric(18,2), pra_KmZak numeric(18,2))",
            "CREATE TABLE uzy_Uzytkownicy (uzy_Id int NOT NULL PRIMARY KEY, uzy_Kod nvarchar(40))",
            "CREATE TABLE kom_Odebrane (kom_Id int NOT NULL, kom_Kto int NOT NULL, PRIMARY KEY (kom_Id, kom_Kto))",
            "CREATE TABLE kos_KomStatusy (kos_Id int IDENTITY(1,1) PRIMARY KEY, kos_KomId int, kos_KomKto int)",
            "CREATE INDEX IX_doe_DokId ON doe_DokElementy (doe_DokId)",
            "CREATE INDEX IX_dok_DataWyst ON dok_Dokumenty (dok_DataWyst)",
            "CREATE INDEX IX_roz_KntId ON roz_Rozliczenia (roz_KntId)",
            "CREATE INDEX IX_ple_PlnId ON ple_PlnElementy (ple_PlnId, ple_Dzien)",
            "CREATE INDEX IX_knk_KntId ON knk_KntKomentarze (knk_KntId)"
        };

        // auto: the user has already been told that a new database is made (change of the
        // sales-rep code); otherwise the repair option asks first and reports the end.
        public static void DBCreate(bool auto)
        {
            // With auto false, the user must answer Yes. Any other answer returns before the
            // connection or the file is touched, so the old database stays as it was. With auto
            // true, there is no question and no closing message.
            if (!auto && CMessages.MessageYesNo("Utworzyć nową bazę danych? \nWszystkie dane zostaną usunięte.") != DialogResult.Yes)
                return;
            // The shared connection has to be closed before its file can be deleted. CBase.Close
            // does nothing while no connection has been opened yet, so this also works on a first
            // run with no database.
            CBase.Close();
            // DBExists and DBFile turn the backslashes of COptions.AppFile into the platform's
            // separator. The engine below gets the unconverted path through ConnectionString, so
            // both forms must name the same file.
            if (CBase.DBExists())
                File.Delete(CBase.DBFile);
            // CreateDatabase refuses to overwrite a database that is already there, which is why
            // any old file is deleted first. It leaves a database with no tables, and the engine
            // is disposed as soon as the file is made.
            using (SqlCeEngine engine = new SqlCeEngine(CBase.ConnectionString))
                engine.CreateDatabase();
            // This opens a new CBase.cnn on the new file. Every ExecuteSql below builds its
            // command on that connection, so Open must come before the loop. The connection stays
            // open when the method ends.
            CBase.Open();
            // The same loop builds every table and index, so adding a string to Tables is enough
            // to have it in each new database.
            foreach (string sql in Tables)
                CBase.ExecuteSql(sql);
            // This message is shown only after every statement has run, because a failing
            // statement throws out of the loop above.
            if (!auto)
                CMessages.MessageOk("Tworzenie bazy zakończone.");
        }
    }
}
