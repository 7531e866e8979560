/*
 * Keeps the program's settings in public static fields that the rest of the program reads and
 * writes directly. It stores them under a per-user registry key named by
 * CAssembly.AssemblyConfiguration. Load copies each registry value it knows into its field and
 * uses the field's current value as the fallback, so it belongs after static initialization and
 * before code relies on stored settings. Save writes most fields back in one pass, while
 * SaveLicense, SaveValidEnd, SaveNumbers and SaveOnExit each write one small group, so a caller
 * can store a change without rewriting everything. Some fields are never stored and last only for
 * the running process, and GetVersion formats the executing assembly's version.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Reflection;

namespace Pocket_Seller
{
    /// <summary>
    /// Everything here is static, so every part of the program sees one shared copy of each
    /// setting. A change made anywhere is visible at once, but it reaches the registry only when
    /// one of the Save methods runs. The string literal passed to GetValue and SetValue links a
    /// field to its stored value, not the field name, so renaming a field is harmless but changing
    /// a literal in only one method breaks that link.
    /// </summary>
    public class COptions
    {
        /// <summary>
        /// No method in this class reads or writes AppScale or AppVer in the registry, so they
        /// start at 1 and 0 on every run.
        /// </summary>
        public static int AppScale = 1;
        public static int AppVer = 0;
        /// <summary>
        /// AppTitle, AppName, AppPath and AppFile are computed during static initialization of
        /// COptions and are never loaded from or saved to the registry.
        /// </summary>
        public static string AppTitle = CAssembly.AssemblyTitle;
        public static string AppName = CAssembly.AssemblyName;
        /// <summary>
        /// Converts the executing assembly's CodeBase, a file URI, into a local path with
        /// Uri.LocalPath and keeps only the directory part. The result is the folder holding the
        /// assembly that contains this class, without a trailing separator.
        /// </summary>
        public static string AppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        /// <summary>
        /// Static initializers run in textual order, so AppPath must stay declared above this line.
        /// If it were moved below, AppPath would still be null here and AppFile would be just
        /// \db.sdf. With AppPath equal to \Folder, AppFile is \Folder\db.sdf.
        /// </summary>
        public static string AppFile = AppPath + "\\db.sdf";
        /// <summary>
        /// Default export folder, written with a leading and a trailing backslash. Load replaces it
        /// with the stored ExpPath and Save writes it back.
        /// </summary>
        public static string ExpPath = "\\My Documents\\";

        /// <summary>
        /// Zip is not persisted by any method in this class.
        /// </summary>
        public static int Zip = 0;

        /// <summary>
        /// Defaults for the two license strings. Load overwrites them only when the registry holds
        /// values, and both Save and SaveLicense write them back.
        /// </summary>
        public static string NrLicencji = "DEMO-DEMO-DEMO-DEMO";
        public static string KodProduktu = "DEMO-DEMO-DEMO-DEMO";
        /// <summary>
        /// Valid is neither read from nor written to the registry here, so it starts from its
        /// initializer on every run.
        /// </summary>
        public static string Valid = "805";

        /// <summary>
        /// ValidEnd is read by Load but written only by SaveValidEnd, never by Save, so a full Save
        /// leaves the stored ValidEnd as it was.
        /// </summary>
        public static int ValidEnd = 0;

        /// <summary>
        /// Praca and UsrId are not persisted by this class and start as false and 0 on each run,
        /// unlike UsrKod and UsrName below, which Load and Save both handle.
        /// </summary>
        public static bool Praca = false;

        public static int UsrId = 0;
        public static string UsrKod = "";
        public static string UsrName = "";
        /// <summary>
        /// MagKod and NrKasy are stored under registry names equal to their field names.
        /// </summary>
        public static string MagKod = "";
        public static int NrKasy = 0;
        /// <summary>
        /// Each integer from here to KntSearch has a registry value of the same name that Load
        /// reads and Save writes. The initializer is used only when the registry has no entry for
        /// it.
        /// </summary>
        public static int TwrZero = 1;
        public static int TwrZeroRed = 1;
        public static int TwrKontrola = 0;
        public static int TwrKontrolaCeny = 1;
        public static int TwrStanyZmiana = 1;
        public static int TwrCzyscIlosc = 1;
        public static int TwrCzyscListe = 0;
        public static int KntCzyscListe = 0;
        public static int RozTermRed = 1;
        public static int SearchInside = 1;
        public static int TimeSync = 0;
        /// <summary>
        /// KomOdebraneDelete, KomWyslaneDelete and WizytyDelete default to 30, 30 and 90 and are
        /// persisted like the other integers.
        /// </summary>
        public static int KomOdebraneDelete = 30;
        public static int KomWyslaneDelete = 30;
        public static int KomunikatyDays = 1;
        public static int WizytyDelete = 90;
        public static int WizytyDays = 0;
        public static int RabatUpdate = 0;
        public static int RabatWartosc = 1;
        /// <summary>
        /// SaveVisible is not persisted by any method in this class.
        /// </summary>
        public static int SaveVisible = 0;

        /// <summary>
        /// ZstXml is loaded and saved under its own name.
        /// </summary>
        public static int ZstXml = 0;

        public static int TwrSearch = 0;
        public static int KntSearch = 0;

        /// <summary>
        /// DocType is loaded and saved under its own name.
        /// </summary>
        public static int DocType = 0;

        /// <summary>
        /// TypPlat and TermPlat are not read from or written to the registry here, so they start at
        /// 1 and 7 each run.
        /// </summary>
        public static int TypPlat = 1;
        public static int TermPlat = 7;

        /// <summary>
        /// Compact and CompactPath are not persisted by any method in this class.
        /// </summary>
        public static int Compact = 0;
        public static string CompactPath = "";

        /// <summary>
        /// Printer settings. PrintOn through PrintTwoKP are integers that Save writes as DWORD
        /// values and Load reads back through Convert.ToInt32, while PrintUser is a string.
        /// </summary>
        public static int PrintOn = 0;
        public static int PrintPage = 0;
        public static int PrintType = 0;
        /// <summary>
        /// PrintPort is 8 whenever no stored value exists.
        /// </summary>
        public static int PrintPort = 8;
        public static int PrintChar = 0;
        public static int PrintCopy = 0;
        public static int PrintInit = 0;
        public static int PrintFF = 0;
        public static int PrintWZ = 0;
        public static int PrintOrgKop = 0;
        public static int PrintOrgOff = 0;
        public static int PrintTime = 0;
        public static int PrintLayout = 0;
        public static int PrintTwoKP = 1;
        public static string PrintUser = "";

        /// <summary>
        /// The PrintNum settings are strings that default to "0". Load does no parsing of them, so
        /// a stored value that is not a number comes back unchanged.
        /// </summary>
        public static string PrintNumNazwa = "0";
        public static string PrintNumAdres = "0";
        public static string PrintNumAdresCd = "0";
        public static string PrintNumNip = "0";
        public static string PrintNumInfo1 = "0";
        public static string PrintNumInfo2 = "0";
        public static string PrintNumInfo3 = "0";

        /// <summary>
        /// Each integer Print*Box flag is paired by name with a PrintNum string further down, and
        /// the goods-column pairs also have a PrintTextBox integer. Every one of them is persisted
        /// separately under its own field name.
        /// </summary>
        public static int PrintcheckBoxNabNabywca = 0;
        public static int PrintcheckBoxNabNazwa = 0;
        public static int PrintcheckBoxNabAdres = 0;
        public static int PrintcheckBoxNabNip = 0;
        
        public static int PrintcheckBoxSpSprzedaz = 0;
        public static int PrintcheckBoxSpDataSprzedazy = 0;
        public static int PrintcheckBoxSpSposobZaplaty = 0;
        public static int PrintcheckBoxSpTerminPlatnosci = 0;

        public static string PrintNumNabNabywca = "0";
        public static string PrintNumNabNazwa = "0";
        public static string PrintNumNabAdres = "0";
        public static string PrintNumNabNip = "0";
        
        public static string PrintNumSpSprzedaz = "0";
        /// <summary>
        /// Load and Save both use the literal PrintNumSpDataSprzedzy for this value, so a rename
        /// has to change both places or the stored value is no longer found.
        /// </summary>
        public static string PrintNumSpDataSprzedzy = "0";
        public static string PrintNumSpSposobZaplaty = "0";
        public static string PrintNumSpTerminPlatnosci = "0";

        /// <summary>
        /// The PrintchcecBox names are spelled the same in the fields and in the registry literals,
        /// and those literals must stay as they are for existing stored values to be found.
        /// </summary>
        public static int PrintchcecBoxKodTow = 0;
        public static int PrintchcecBoxNazwaTow = 0;
        public static int PrintchcecBoxPkwiuTow = 0;
        public static int PrintchcecBoxJdmTow = 0;
        public static int PrintchcecBoxIloscTow = 0;
        public static int PrintcheckBoxRabatTow = 0;
        public static int PrintcheckBoxCenaNettoTow = 0;
        public static int PrintcheckBoxWrNettoTow = 0;
        public static int PrintcheckBoxVatTow = 0;
        public static int PrintcheckBoxWrBruttoTow = 0;
        public static int PrintcheckBoxWrBruttoBezRabatuTow = 0;

        public static string PrintNumKodTow = "0";
        public static string PrintNumNazwaTow = "0";
        public static string PrintNumPkwiuTow = "0";
        public static string PrintNumJdmTow = "0";
        public static string PrintNumIloscTow = "0";
        public static string PrintNumRabatTow = "0";
        public static string PrintNumCenaNettoTow = "0";
        public static string PrintNumWrNettoTow = "0";
        public static string PrintNumVatTow = "0";
        public static string PrintNumWrBruttoTow = "0";
        public static string PrintNumWrBruttoBezRabatuTow = "0";

        /// <summary>
        /// Integers for the goods columns, stored under their own names. Save writes NazwaTow
        /// before KodTow, which does not matter because each value is written independently.
        /// </summary>
        public static int PrintTextBoxKodTow = 0;
        public static int PrintTextBoxNazwaTow = 0;
        public static int PrintTextBoxPkwiuTow = 0;
        public static int PrintTextBoxJdmTow = 0;
        public static int PrintTextBoxIloscTow = 0;
        public static int PrintTextBoxRabatTow = 0;
        public static int PrintTextBoxCenaNettoTow = 0;
        public static int PrintTextBoxWrNettoTow = 0;
        public static int PrintTextBoxVatTow = 0;
        public static int PrintTextBoxWrBruttoTow = 0;
        public static int PrintTextBoxWrBruttoBezRabatuTow = 0;

        /// <summary>
        /// Summary print flags. Save writes three of them as PrintcheckboxNetto,
        /// PrintcheckboxBrutto and PrintcheckboxVat, while Load reads PrintcheckBoxNetto and the
        /// others. Registry value names are not case-sensitive, so both refer to the same values.
        /// </summary>
        public static int PrintcheckBoxNetto = 0;
        public static int PrintcheckBoxBrutto = 0;
        public static int PrintcheckBoxVat = 0;
        public static int PrintcheckBoxVatKwota = 0;

        public static string PrintNumNetto = "0";
        public static string PrintNumBrutto = "0";
        public static string PrintNumVat = "0";
        public static string PrintNumVatKwota = "0";

        /// <summary>
        /// Company header defaults. Load replaces them once stored values exist, so these literals
        /// appear only until the first Save.
        /// </summary>
        public static string FrmNazwa = "Nazwa firmy";
        public static string FrmAdres1 = "Adres firmy";
        public static string FrmAdres2 = "Adres c.d.";
        public static string FrmNip = "Nip:";
        public static string FrmInfo1 = "";
        public static string FrmInfo2 = "";
        public static string FrmInfo3 = "";
 
        /// <summary>
        /// Numbering masks per document kind. In both Load and Save, MaskaSP is stored under the
        /// registry name MaskaPA, not MaskaSP.
        /// </summary>
        public static string MaskaFV = "";
        public static string MaskaSP = "";
        public static string MaskaWZ = "";
        public static string MaskaZK = "";
        public static string MaskaKP = "";
        public static string MaskaKW = "";

        /// <summary>
        /// Document counters, each starting at 1, with NrSP stored under NrPA. Save and SaveNumbers
        /// both write them. For example, if Load reads NrPA = 12, NrSP becomes 12, and a later
        /// SaveNumbers writes back whatever NrSP holds at that moment.
        /// </summary>
        public static int NrFV = 1;
        public static int NrSP = 1;
        public static int NrWZ = 1;
        public static int NrZK = 1;
        public static int NrKP = 1;
        public static int NrKW = 1;

        /// <summary>
        /// FTP settings. FtpPort defaults to 21, the standard FTP control port, and the four
        /// strings are stored as registry string values.
        /// </summary>
        public static string FtpServer = "";
        public static string FtpUser = "";
        public static string FtpPassword = "";
        public static string FtpFolder = "";
        public static int FtpPort = 21;

        /// <summary>
        /// Mail settings. MailPort defaults to 25, the standard SMTP port.
        /// </summary>
        public static string MailTo = "";
        public static string MailAdres = "";
        public static string MailPOP3 = "";
        public static string MailSMTP = "";
        public static string MailUser = "";
        public static string MailPassword = "";
        public static int MailPort = 25;

        /// <summary>
        /// SynReceive and SynSend are loaded and saved under their own names.
        /// </summary>
        public static int SynReceive = 0;
        public static int SynSend = 0;

        /// <summary>
        /// Load reads this group, but only SaveOnExit writes it, not Save. A full Save therefore
        /// leaves their stored values as they were.
        /// </summary>
        public static int KntInside = 0;
        public static int TwrInside = 0;
        public static int TwrInZero = 0;
        public static int TwrSelect = 0;
        public static int TwrNumeric = 0;
        public static int TwrBrutto = 0;

        /// <summary>
        /// Load and Save both use the literal BarcodeScaner for this value.
        /// </summary>
        public static int BarcodeScaner = 0;
        
        /// <summary>
        /// Opens the per-user key and copies each stored value into its field. Every GetValue
        /// passes the field's current value as the default, so a missing entry leaves the field
        /// unchanged, and on a first run every field keeps its initializer. Integers go through
        /// Convert.ToInt32, which accepts a stored DWORD or a numeric string. A non-numeric string
        /// throws FormatException: Load stops there, and the fields after it keep their previous
        /// values. A second call reads the same values again.
        /// </summary>
        public static void Load()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);

            // ToString turns whatever type is stored into text. When the entry is missing, the
            // default is the field itself, so the assignment changes nothing.
            KodProduktu = key.GetValue("KodProduktu", KodProduktu).ToString();
            NrLicencji = key.GetValue("NrLicencji", NrLicencji).ToString();
            // Read here even though Save never writes ValidEnd; in this class, only SaveValidEnd
            // stores it.
            ValidEnd = Convert.ToInt32(key.GetValue("ValidEnd", ValidEnd));
            ExpPath = key.GetValue("ExpPath", ExpPath).ToString();

            UsrKod = key.GetValue("UsrKod", UsrKod).ToString();
            UsrName = key.GetValue("UsrName", UsrName).ToString();

            MagKod = key.GetValue("MagKod", MagKod).ToString();
            NrKasy = Convert.ToInt32(key.GetValue("NrKasy", NrKasy));

            TwrZero = Convert.ToInt32(key.GetValue("TwrZero", TwrZero));
            TwrZeroRed = Convert.ToInt32(key.GetValue("TwrZeroRed", TwrZeroRed));

            TwrKontrola = Convert.ToInt32(key.GetValue("TwrKontrola", TwrKontrola));
            TwrKontrolaCeny = Convert.ToInt32(key.GetValue("TwrKontrolaCeny", TwrKontrolaCeny));
            TwrStanyZmiana = Convert.ToInt32(key.GetValue("TwrStanyZmiana", TwrStanyZmiana));
            TwrCzyscIlosc = Convert.ToInt32(key.GetValue("TwrCzyscIlosc", TwrCzyscIlosc));
            TwrCzyscListe = Convert.ToInt32(key.GetValue("TwrCzyscListe", TwrCzyscListe));
            KntCzyscListe = Convert.ToInt32(key.GetValue("KntCzyscListe", KntCzyscListe));

            RozTermRed = Convert.ToInt32(key.GetValue("RozTermRed", RozTermRed));

            SearchInside = Convert.ToInt32(key.GetValue("SearchInside", SearchInside));
            TimeSync = Convert.ToInt32(key.GetValue("TimeSync", TimeSync));
            KomOdebraneDelete = Convert.ToInt32(key.GetValue("KomOdebraneDelete", KomOdebraneDelete));
            KomWyslaneDelete = Convert.ToInt32(key.GetValue("KomWyslaneDelete", KomWyslaneDelete));
            KomunikatyDays = Convert.ToInt32(key.GetValue("KomunikatyDays", KomunikatyDays));
            WizytyDelete = Convert.ToInt32(key.GetValue("WizytyDelete", WizytyDelete));
            WizytyDays = Convert.ToInt32(key.GetValue("WizytyDays", WizytyDays));

            RabatUpdate = Convert.ToInt32(key.GetValue("RabatUpdate", RabatUpdate));
            RabatWartosc = Convert.ToInt32(key.GetValue("RabatWartosc", RabatWartosc));

            ZstXml = Convert.ToInt32(key.GetValue("ZstXml", ZstXml));

            TwrSearch = Convert.ToInt32(key.GetValue("TwrSearch", TwrSearch));
            KntSearch = Convert.ToInt32(key.GetValue("KntSearch", KntSearch));

            PrintOn = Convert.ToInt32(key.GetValue("PrintOn", PrintOn));
            PrintType = Convert.ToInt32(key.GetValue("PrintType", PrintType));
            PrintPort = Convert.ToInt32(key.GetValue("PrintPort", PrintPort));
            PrintChar = Convert.ToInt32(key.GetValue("PrintChar", PrintChar));
            PrintCopy = Convert.ToInt32(key.GetValue("PrintCopy", PrintCopy));
            PrintPage = Convert.ToInt32(key.GetValue("PrintPage", PrintPage));
            PrintFF = Convert.ToInt32(key.GetValue("PrintFF", PrintFF));
            PrintInit = Convert.ToInt32(key.GetValue("PrintInit", PrintInit));
            PrintWZ = Convert.ToInt32(key.GetValue("PrintWZ", PrintWZ));
            PrintOrgKop = Convert.ToInt32(key.GetValue("PrintOrgKop", PrintOrgKop));
            PrintOrgOff = Convert.ToInt32(key.GetValue("PrintOrgOff", PrintOrgOff));
            PrintTime = Convert.ToInt32(key.GetValue("PrintTime", PrintTime));
            PrintLayout = Convert.ToInt32(key.GetValue("PrintLayout", PrintLayout));
            // PrintTwoKP falls back to 1, unlike most print flags, which fall back to 0.
            PrintTwoKP = Convert.ToInt32(key.GetValue("PrintTwoKP", PrintTwoKP));
            PrintUser = key.GetValue("PrintUser", PrintUser).ToString();

            PrintNumNazwa = key.GetValue("PrintNumNazwa", PrintNumNazwa).ToString();
            PrintNumAdres = key.GetValue("PrintNumAdres", PrintNumAdres).ToString();
            PrintNumAdresCd = key.GetValue("PrintNumAdresCd", PrintNumAdresCd).ToString();
            PrintNumNip = key.GetValue("PrintNumNip", PrintNumNip).ToString();
            PrintNumInfo1 = key.GetValue("PrintNumInfo1", PrintNumInfo1).ToString();
            PrintNumInfo2 = key.GetValue("PrintNumInfo2", PrintNumInfo2).ToString();
            PrintNumInfo3 = key.GetValue("PrintNumInfo3", PrintNumInfo3).ToString();

            PrintcheckBoxNabNabywca = Convert.ToInt32(key.GetValue("PrintcheckBoxNabNabywca", PrintcheckBoxNabNabywca));
            PrintcheckBoxNabNazwa = Convert.ToInt32(key.GetValue("PrintcheckBoxNabNazwa", PrintcheckBoxNabNazwa));
            PrintcheckBoxNabAdres = Convert.ToInt32(key.GetValue("PrintcheckBoxNabAdres", PrintcheckBoxNabAdres));
            PrintcheckBoxNabNip = Convert.ToInt32(key.GetValue("PrintcheckBoxNabNip", PrintcheckBoxNabNip));

            PrintcheckBoxSpSprzedaz = Convert.ToInt32(key.GetValue("PrintcheckBoxSpSprzedaz", PrintcheckBoxSpSprzedaz));
            PrintcheckBoxSpDataSprzedazy = Convert.ToInt32(key.GetValue("PrintcheckBoxSpDataSprzedazy", PrintcheckBoxSpDataSprzedazy));
            PrintcheckBoxSpSposobZaplaty = Convert.ToInt32(key.GetValue("PrintcheckBoxSpSposobZaplaty", PrintcheckBoxSpSposobZaplaty));
            PrintcheckBoxSpTerminPlatnosci = Convert.ToInt32(key.GetValue("PrintcheckBoxSpTerminPlatnosci", PrintcheckBoxSpTerminPlatnosci));

            PrintNumNabNabywca = key.GetValue("PrintNumNabNabywca", PrintNumNabNabywca).ToString();
            PrintNumNabNazwa = key.GetValue("PrintNumNabNazwa", PrintNumNabNazwa).ToString();
            PrintNumNabAdres = key.GetValue("PrintNumNabAdres", PrintNumNabAdres).ToString();
            PrintNumNabNip = key.GetValue("PrintNumNabNip", PrintNumNabNip).ToString();

            PrintNumSpSprzedaz = key.GetValue("PrintNumSpSprzedaz", PrintNumSpSprzedaz).ToString();
            PrintNumSpDataSprzedzy = key.GetValue("PrintNumSpDataSprzedzy", PrintNumSpDataSprzedzy).ToString();
            PrintNumSpSposobZaplaty = key.GetValue("PrintNumSpSposobZaplaty", PrintNumSpSposobZaplaty).ToString();
            PrintNumSpTerminPlatnosci = key.GetValue("PrintNumSpTerminPlatnosci", PrintNumSpTerminPlatnosci).ToString();

            PrintchcecBoxKodTow = Convert.ToInt32(key.GetValue("PrintchcecBoxKodTow", PrintchcecBoxKodTow));
            PrintchcecBoxNazwaTow = Convert.ToInt32(key.GetValue("PrintchcecBoxNazwaTow", PrintchcecBoxNazwaTow));
            PrintchcecBoxPkwiuTow = Convert.ToInt32(key.GetValue("PrintchcecBoxPkwiuTow", PrintchcecBoxPkwiuTow));
            PrintchcecBoxJdmTow = Convert.ToInt32(key.GetValue("PrintchcecBoxJdmTow", PrintchcecBoxJdmTow));
            PrintchcecBoxIloscTow = Convert.ToInt32(key.GetValue("PrintchcecBoxIloscTow", PrintchcecBoxIloscTow));
            PrintcheckBoxRabatTow = Convert.ToInt32(key.GetValue("PrintcheckBoxRabatTow", PrintcheckBoxRabatTow));
            PrintcheckBoxCenaNettoTow = Convert.ToInt32(key.GetValue("PrintcheckBoxCenaNettoTow", PrintcheckBoxCenaNettoTow));
            PrintcheckBoxWrNettoTow = Convert.ToInt32(key.GetValue("PrintcheckBoxWrNettoTow", PrintcheckBoxWrNettoTow));
            PrintcheckBoxVatTow = Convert.ToInt32(key.GetValue("PrintcheckBoxVatTow", PrintcheckBoxVatTow));
            PrintcheckBoxWrBruttoTow = Convert.ToInt32(key.GetValue("PrintcheckBoxWrBruttoTow", PrintcheckBoxWrBruttoTow));
            PrintcheckBoxWrBruttoBezRabatuTow = Convert.ToInt32(key.GetValue("PrintcheckBoxWrBruttoBezRabatuTow", PrintcheckBoxWrBruttoBezRabatuTow));

            PrintNumKodTow = key.GetValue("PrintNumKodTow", PrintNumKodTow).ToString();
            PrintNumNazwaTow = key.GetValue("PrintNumNazwaTow", PrintNumNazwaTow).ToString();
            PrintNumPkwiuTow = key.GetValue("PrintNumPkwiuTow", PrintNumPkwiuTow).ToString();
            PrintNumJdmTow = key.GetValue("PrintNumJdmTow", PrintNumJdmTow).ToString();
            PrintNumIloscTow = key.GetValue("PrintNumIloscTow", PrintNumIloscTow).ToString();
            PrintNumRabatTow = key.GetValue("PrintNumRabatTow", PrintNumRabatTow).ToString();
            PrintNumCenaNettoTow = key.GetValue("PrintNumCenaNettoTow", PrintNumCenaNettoTow).ToString();
            PrintNumWrNettoTow = key.GetValue("PrintNumWrNettoTow", PrintNumWrNettoTow).ToString();
            PrintNumVatTow = key.GetValue("PrintNumVatTow", PrintNumVatTow).ToString();
            PrintNumWrBruttoTow = key.GetValue("PrintNumWrBruttoTow", PrintNumWrBruttoTow).ToString();
            PrintNumWrBruttoBezRabatuTow = key.GetValue("PrintNumWrBruttoBezRabatuTow", PrintNumWrBruttoBezRabatuTow).ToString();

            PrintTextBoxKodTow = Convert.ToInt32(key.GetValue("PrintTextBoxKodTow", PrintTextBoxKodTow));
            PrintTextBoxNazwaTow = Convert.ToInt32(key.GetValue("PrintTextBoxNazwaTow", PrintTextBoxNazwaTow));
            PrintTextBoxPkwiuTow = Convert.ToInt32(key.GetValue("PrintTextBoxPkwiuTow", PrintTextBoxPkwiuTow));
            PrintTextBoxJdmTow = Convert.ToInt32(key.GetValue("PrintTextBoxJdmTow", PrintTextBoxJdmTow));
            PrintTextBoxIloscTow = Convert.ToInt32(key.GetValue("PrintTextBoxIloscTow", PrintTextBoxIloscTow));
            PrintTextBoxRabatTow = Convert.ToInt32(key.GetValue("PrintTextBoxRabatTow", PrintTextBoxRabatTow));
            PrintTextBoxCenaNettoTow = Convert.ToInt32(key.GetValue("PrintTextBoxCenaNettoTow", PrintTextBoxCenaNettoTow));
            PrintTextBoxWrNettoTow = Convert.ToInt32(key.GetValue("PrintTextBoxWrNettoTow", PrintTextBoxWrNettoTow));
            PrintTextBoxVatTow = Convert.ToInt32(key.GetValue("PrintTextBoxVatTow", PrintTextBoxVatTow));
            PrintTextBoxWrBruttoTow = Convert.ToInt32(key.GetValue("PrintTextBoxWrBruttoTow", PrintTextBoxWrBruttoTow));
            PrintTextBoxWrBruttoBezRabatuTow = Convert.ToInt32(key.GetValue("PrintTextBoxWrBruttoBezRabatuTow", PrintTextBoxWrBruttoBezRabatuTow));

            PrintNumNetto = key.GetValue("PrintNumNetto", PrintNumNetto).ToString();
            PrintNumBrutto = key.GetValue("PrintNumBrutto", PrintNumBrutto).ToString();
            PrintNumVat = key.GetValue("PrintNumVat", PrintNumVat).ToString();
            PrintNumVatKwota = key.GetValue("PrintNumVatKwota", PrintNumVatKwota).ToString();

            PrintcheckBoxNetto = Convert.ToInt32(key.GetValue("PrintcheckBoxNetto", PrintcheckBoxNetto));
            PrintcheckBoxBrutto = Convert.ToInt32(key.GetValue("PrintcheckBoxBrutto", PrintcheckBoxBrutto));
            PrintcheckBoxVat = Convert.ToInt32(key.GetValue("PrintcheckBoxVat", PrintcheckBoxVat));
            PrintcheckBoxVatKwota = Convert.ToInt32(key.GetValue("PrintcheckBoxVatKwota", PrintcheckBoxVatKwota));

            // Only a missing entry falls back to the default text. A stored empty string is read
            // as empty and replaces it.
            FrmNazwa = key.GetValue("FrmNazwa", FrmNazwa).ToString();
            FrmAdres1 = key.GetValue("FrmAdres1", FrmAdres1).ToString();
            FrmAdres2 = key.GetValue("FrmAdres2", FrmAdres2).ToString();
            FrmNip = key.GetValue("FrmNip", FrmNip).ToString();
            FrmInfo1 = key.GetValue("FrmInfo1", FrmInfo1).ToString();
            FrmInfo2 = key.GetValue("FrmInfo2", FrmInfo2).ToString();
            FrmInfo3 = key.GetValue("FrmInfo3", FrmInfo3).ToString();

            DocType = Convert.ToInt32(key.GetValue("DocType", DocType));

            MaskaFV = key.GetValue("MaskaFV", MaskaFV).ToString();
            // The mask kept in MaskaSP is read from MaskaPA, and this literal must match the one
            // Save uses.
            MaskaSP = key.GetValue("MaskaPA", MaskaSP).ToString();
            MaskaZK = key.GetValue("MaskaZK", MaskaZK).ToString();
            MaskaWZ = key.GetValue("MaskaWZ", MaskaWZ).ToString();
            MaskaKP = key.GetValue("MaskaKP", MaskaKP).ToString();
            MaskaKW = key.GetValue("MaskaKW", MaskaKW).ToString();

            NrFV = Convert.ToInt32(key.GetValue("NrFV", NrFV));
            // NrSP is read from NrPA, the same name Save and SaveNumbers write.
            NrSP = Convert.ToInt32(key.GetValue("NrPA", NrSP));
            NrWZ = Convert.ToInt32(key.GetValue("NrWZ", NrWZ));
            NrZK = Convert.ToInt32(key.GetValue("NrZK", NrZK));
            NrKP = Convert.ToInt32(key.GetValue("NrKP", NrKP));
            NrKW = Convert.ToInt32(key.GetValue("NrKW", NrKW));

            FtpServer = key.GetValue("FtpServer", FtpServer).ToString();
            FtpUser = key.GetValue("FtpUser", FtpUser).ToString();
            FtpPassword = key.GetValue("FtpPassword", FtpPassword).ToString();
            FtpFolder = key.GetValue("FtpFolder", FtpFolder).ToString();
            // A stored string that holds a number outside the Int32 range makes Convert.ToInt32
            // throw OverflowException.
            FtpPort = Convert.ToInt32(key.GetValue("FtpPort", FtpPort));

            MailTo = key.GetValue("MailTo", MailTo).ToString();
            MailAdres = key.GetValue("MailAdres", MailAdres).ToString();
            MailPOP3 = key.GetValue("MailPOP3", MailPOP3).ToString();
            MailSMTP = key.GetValue("MailSMTP", MailSMTP).ToString();
            MailUser = key.GetValue("MailUser", MailUser).ToString();
            MailPassword = key.GetValue("MailPassword", MailPassword).ToString();
            MailPort = Convert.ToInt32(key.GetValue("MailPort", MailPort));

            SynReceive = Convert.ToInt32(key.GetValue("SynReceive", SynReceive));
            SynSend = Convert.ToInt32(key.GetValue("SynSend", SynSend));

            // KntInside through TwrBrutto are loaded here but written back only by SaveOnExit.
            KntInside = Convert.ToInt32(key.GetValue("KntInside", KntInside));
            TwrInside = Convert.ToInt32(key.GetValue("TwrInside", TwrInside));
            TwrInZero = Convert.ToInt32(key.GetValue("TwrInZero", TwrInZero));
            TwrSelect = Convert.ToInt32(key.GetValue("TwrSelect", TwrSelect));
            TwrNumeric = Convert.ToInt32(key.GetValue("TwrNumeric", TwrNumeric));
            TwrBrutto = Convert.ToInt32(key.GetValue("TwrBrutto", TwrBrutto));

            BarcodeScaner = Convert.ToInt32(key.GetValue("BarcodeScaner", BarcodeScaner));

            // Releases the registry handle. An exception in any read above means this line is not
            // reached.
            key.Close();
        }

        /// <summary>
        /// Writes almost every persisted field to the same key, with integers as DWORD values and
        /// strings as string values. It skips ValidEnd and the KntInside to TwrBrutto group, which
        /// SaveValidEnd and SaveOnExit handle, so those keep whatever was stored before. Each
        /// SetValue touches only its own value, so the order of the calls has no effect.
        /// </summary>
        public static void Save()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);

            // The license strings are written here as well as by SaveLicense.
            key.SetValue("KodProduktu", KodProduktu);
            key.SetValue("NrLicencji", NrLicencji);
            key.SetValue("ExpPath", ExpPath);

            key.SetValue("UsrKod", UsrKod);
            key.SetValue("UsrName", UsrName);

            key.SetValue("MagKod", MagKod);
            key.SetValue("NrKasy", NrKasy);

            key.SetValue("TwrZero", TwrZero);
            key.SetValue("TwrZeroRed", TwrZeroRed);

            key.SetValue("TwrKontrola", TwrKontrola);
            key.SetValue("TwrKontrolaCeny", TwrKontrolaCeny);
            key.SetValue("TwrStanyZmiana", TwrStanyZmiana);
            key.SetValue("TwrCzyscIlosc", TwrCzyscIlosc);
            key.SetValue("TwrCzyscListe", TwrCzyscListe);
            key.SetValue("KntCzyscListe", KntCzyscListe);

            key.SetValue("RozTermRed", RozTermRed);

            key.SetValue("SearchInside", SearchInside);
            key.SetValue("TimeSync", TimeSync);
            key.SetValue("KomOdebraneDelete", KomOdebraneDelete);
            key.SetValue("KomWyslaneDelete", KomWyslaneDelete);
            key.SetValue("KomunikatyDays", KomunikatyDays);
            key.SetValue("WizytyDelete", WizytyDelete);
            key.SetValue("WizytyDays", WizytyDays);

            key.SetValue("RabatUpdate", RabatUpdate);
            key.SetValue("RabatWartosc", RabatWartosc);

            key.SetValue("ZstXml", ZstXml);

            key.SetValue("TwrSearch", TwrSearch);
            key.SetValue("KntSearch", KntSearch);

            key.SetValue("PrintOn", PrintOn);
            key.SetValue("PrintType", PrintType);
            key.SetValue("PrintPort", PrintPort);
            key.SetValue("PrintChar", PrintChar);
            key.SetValue("PrintCopy", PrintCopy);
            key.SetValue("PrintPage", PrintPage);
            key.SetValue("PrintFF", PrintFF);
            key.SetValue("PrintInit", PrintInit);
            key.SetValue("PrintWZ", PrintWZ);
            key.SetValue("PrintOrgKop", PrintOrgKop);
            key.SetValue("PrintOrgOff", PrintOrgOff);
            key.SetValue("PrintTime", PrintTime);
            key.SetValue("PrintLayout", PrintLayout);
            key.SetValue("PrintTwoKP", PrintTwoKP);
            key.SetValue("PrintUser", PrintUser);

            key.SetValue("PrintNumNazwa", PrintNumNazwa);
            key.SetValue("PrintNumAdres", PrintNumAdres);
            key.SetValue("PrintNumAdresCd", PrintNumAdresCd);
            key.SetValue("PrintNumNip", PrintNumNip);
            key.SetValue("PrintNumInfo1", PrintNumInfo1);
            key.SetValue("PrintNumInfo2", PrintNumInfo2);
            key.SetValue("PrintNumInfo3", PrintNumInfo3);

            key.SetValue("PrintcheckBoxNabNabywca", PrintcheckBoxNabNabywca);
            key.SetValue("PrintcheckBoxNabNazwa", PrintcheckBoxNabNazwa);
            key.SetValue("PrintcheckBoxNabAdres", PrintcheckBoxNabAdres);
            key.SetValue("PrintcheckBoxNabNip", PrintcheckBoxNabNip);

            key.SetValue("PrintcheckBoxSpSprzedaz", PrintcheckBoxSpSprzedaz);
            key.SetValue("PrintcheckBoxSpDataSprzedazy", PrintcheckBoxSpDataSprzedazy);
            key.SetValue("PrintcheckBoxSpSposobZaplaty", PrintcheckBoxSpSposobZaplaty);
            key.SetValue("PrintcheckBoxSpTerminPlatnosci", PrintcheckBoxSpTerminPlatnosci);

            key.SetValue("PrintNumNabNabywca", PrintNumNabNabywca);
            key.SetValue("PrintNumNabNazwa", PrintNumNabNazwa);
            key.SetValue("PrintNumNabAdres", PrintNumNabAdres);
            key.SetValue("PrintNumNabNip", PrintNumNabNip);

            key.SetValue("PrintNumSpSprzedaz", PrintNumSpSprzedaz);
            key.SetValue("PrintNumSpDataSprzedzy", PrintNumSpDataSprzedzy);
            key.SetValue("PrintNumSpSposobZaplaty", PrintNumSpSposobZaplaty);
            key.SetValue("PrintNumSpTerminPlatnosci", PrintNumSpTerminPlatnosci);

            key.SetValue("PrintchcecBoxKodTow", PrintchcecBoxKodTow);
            key.SetValue("PrintchcecBoxNazwaTow", PrintchcecBoxNazwaTow);
            key.SetValue("PrintchcecBoxPkwiuTow", PrintchcecBoxPkwiuTow);
            key.SetValue("PrintchcecBoxJdmTow", PrintchcecBoxJdmTow);
            key.SetValue("PrintchcecBoxIloscTow", PrintchcecBoxIloscTow);
            key.SetValue("PrintcheckBoxRabatTow", PrintcheckBoxRabatTow);
            key.SetValue("PrintcheckBoxCenaNettoTow", PrintcheckBoxCenaNettoTow);
            key.SetValue("PrintcheckBoxWrNettoTow", PrintcheckBoxWrNettoTow);
            key.SetValue("PrintcheckBoxVatTow", PrintcheckBoxVatTow);
            key.SetValue("PrintcheckBoxWrBruttoTow", PrintcheckBoxWrBruttoTow);
            key.SetValue("PrintcheckBoxWrBruttoBezRabatuTow", PrintcheckBoxWrBruttoBezRabatuTow);

            key.SetValue("PrintNumKodTow", PrintNumKodTow);
            key.SetValue("PrintNumNazwaTow", PrintNumNazwaTow);
            key.SetValue("PrintNumPkwiuTow", PrintNumPkwiuTow);
            key.SetValue("PrintNumJdmTow", PrintNumJdmTow);
            key.SetValue("PrintNumIloscTow", PrintNumIloscTow);
            key.SetValue("PrintNumRabatTow", PrintNumRabatTow);
            key.SetValue("PrintNumCenaNettoTow", PrintNumCenaNettoTow);
            key.SetValue("PrintNumWrNettoTow", PrintNumWrNettoTow);
            key.SetValue("PrintNumVatTow", PrintNumVatTow);
            key.SetValue("PrintNumWrBruttoTow", PrintNumWrBruttoTow);
            key.SetValue("PrintNumWrBruttoBezRabatuTow", PrintNumWrBruttoBezRabatuTow);

            key.SetValue("PrintTextBoxNazwaTow", PrintTextBoxNazwaTow);
            key.SetValue("PrintTextBoxKodTow", PrintTextBoxKodTow);
            key.SetValue("PrintTextBoxPkwiuTow", PrintTextBoxPkwiuTow);
            key.SetValue("PrintTextBoxJdmTow", PrintTextBoxJdmTow);
            key.SetValue("PrintTextBoxIloscTow", PrintTextBoxIloscTow);
            key.SetValue("PrintTextBoxRabatTow", PrintTextBoxRabatTow);
            key.SetValue("PrintTextBoxCenaNettoTow", PrintTextBoxCenaNettoTow);
            key.SetValue("PrintTextBoxWrNettoTow", PrintTextBoxWrNettoTow);
            key.SetValue("PrintTextBoxVatTow", PrintTextBoxVatTow);
            key.SetValue("PrintTextBoxWrBruttoTow", PrintTextBoxWrBruttoTow);
            key.SetValue("PrintTextBoxWrBruttoBezRabatuTow", PrintTextBoxWrBruttoBezRabatuTow);

            key.SetValue("PrintNumNetto", PrintNumNetto);
            key.SetValue("PrintNumBrutto", PrintNumBrutto);
            key.SetValue("PrintNumVat", PrintNumVat);
            key.SetValue("PrintNumVatKwota", PrintNumVatKwota);

            // These names differ from Load's only in the case of one letter. Registry value names
            // are not case-sensitive, so these calls overwrite the values that Load reads.
            key.SetValue("PrintcheckboxNetto", PrintcheckBoxNetto);
            key.SetValue("PrintcheckboxBrutto", PrintcheckBoxBrutto);
            key.SetValue("PrintcheckboxVat", PrintcheckBoxVat);
            key.SetValue("PrintcheckBoxVatKwota", PrintcheckBoxVatKwota);

            key.SetValue("FrmNazwa", FrmNazwa);
            key.SetValue("FrmAdres1", FrmAdres1);
            key.SetValue("FrmAdres2", FrmAdres2);
            key.SetValue("FrmNip", FrmNip);
            key.SetValue("FrmInfo1", FrmInfo1);
            key.SetValue("FrmInfo2", FrmInfo2);
            key.SetValue("FrmInfo3", FrmInfo3);

            key.SetValue("DocType", DocType);

            key.SetValue("MaskaFV", MaskaFV);
            // Uses the same MaskaPA and NrPA names as Load. They must stay identical, or saved
            // masks and counters are not found on the next Load.
            key.SetValue("MaskaPA", MaskaSP);
            key.SetValue("MaskaWZ", MaskaWZ);
            key.SetValue("MaskaZK", MaskaZK);
            key.SetValue("MaskaKP", MaskaKP);
            key.SetValue("MaskaKW", MaskaKW);

            key.SetValue("NrFV", NrFV);
            key.SetValue("NrPA", NrSP);
            key.SetValue("NrWZ", NrWZ);
            key.SetValue("NrZK", NrZK);
            key.SetValue("NrKP", NrKP);
            key.SetValue("NrKW", NrKW);

            key.SetValue("FtpServer", FtpServer);
            key.SetValue("FtpUser", FtpUser);
            key.SetValue("FtpPassword", FtpPassword);
            key.SetValue("FtpFolder", FtpFolder);
            key.SetValue("FtpPort", FtpPort);

            key.SetValue("MailTo", MailTo);
            key.SetValue("MailAdres", MailAdres);
            key.SetValue("MailPOP3", MailPOP3);
            key.SetValue("MailSMTP", MailSMTP);
            key.SetValue("MailUser", MailUser);
            key.SetValue("MailPassword", MailPassword);
            key.SetValue("MailPort", MailPort);

            key.SetValue("SynReceive", SynReceive);
            key.SetValue("SynSend", SynSend);
            
            // BarcodeScaner is the last setting Save writes. The group that Load reads just before
            // it is stored by SaveOnExit instead.
            key.SetValue("BarcodeScaner",BarcodeScaner);

            // Releases the handle. If an earlier SetValue throws, this line is not reached.
            key.Close();
        }

        /// <summary>
        /// Writes only the two license strings, so a license change is stored without rewriting the
        /// other settings. Save writes the same two names.
        /// </summary>
        public static void SaveLicense()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);
            key.SetValue("KodProduktu", KodProduktu);
            key.SetValue("NrLicencji", NrLicencji);
            key.Close();
        }

        /// <summary>
        /// Writes only ValidEnd, the one place in this class that stores it. Load reads it back
        /// under the same name.
        /// </summary>
        public static void SaveValidEnd()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);
            key.SetValue("ValidEnd", ValidEnd);
            key.Close();
        }

        /// <summary>
        /// Writes only the six document counters, with NrSP under NrPA as in Save, so a changed
        /// counter can be stored without writing every other setting.
        /// </summary>
        public static void SaveNumbers()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);
            key.SetValue("NrFV", NrFV);
            key.SetValue("NrPA", NrSP);
            key.SetValue("NrZK", NrZK);
            key.SetValue("NrWZ", NrWZ);
            key.SetValue("NrKP", NrKP);
            key.SetValue("NrKW", NrKW);
            key.Close();
        }

        /// <summary>
        /// Writes the KntInside to TwrBrutto group, which Save skips. Until this runs, changes to
        /// these fields exist only in memory, and the next Load restores the values stored earlier.
        /// </summary>
        public static void SaveOnExit()
        {
            //***	Registry
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CAssembly.AssemblyConfiguration);
            key.SetValue("KntInside", KntInside);
            key.SetValue("TwrInside", TwrInside);
            key.SetValue("TwrInZero", TwrInZero);
            key.SetValue("TwrSelect", TwrSelect);
            key.SetValue("TwrNumeric", TwrNumeric);
            key.SetValue("TwrBrutto", TwrBrutto);
            key.Close();
        }

       public static string GetVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = assembly.GetName();
            return String.Format("{0}.{1}.{2}", assemblyName.Version.Major, assemblyName.Version.Minor, assemblyName.Version.Build);
        }
    }
}
