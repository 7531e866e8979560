/*
 * Prints a cash receipt or cash payment document (KP or KW) for one record. Print reads the cash
 * row and its counterparty row into the private string fields. It then picks a path by prtType: a
 * text printout built from base-class helpers, or a graphic printout drawn with PrinterCE. Both
 * paths only read those fields, so Print must run before them; calling PrintTxt directly prints
 * the empty defaults. Each path repeats its layout NrPages + 1 times in one job.
 */
using System;
using System.Resources;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Web;
// PrinterCE lib
using FieldSoftware;
using FieldSoftware.PrinterCE_NetCF;
using OpenNETCF.Net;

namespace Pocket_Seller
{
    class CPrintKas : CPrint
    {
        /// <summary>
        /// This constructor never calls Init, so nothing is prepared for printing, and prtType
        /// keeps whatever value the base class gives it.
        /// </summary>
        public CPrintKas()
            : base()
        {
        }

        // Tworzy nowa instancje i otwiera port do drukowania

        public CPrintKas(int printType)
        {
            // prtType is stored so that the switch in Print later takes the same path that Init
            // was called for.
            prtType = printType;
            Init(printType);
        }

        // Drukowanie 

        public void Print(int dokId)
        {
            SqlCeDataReader oDataReader;

            // Export mode forces a single copy. Otherwise COptions.PrintTwoKP sets the count, and
            // because the loops run while i <= NrPages, a value of 1 gives two copies.
            NrPages = (flgExport) ? 0 : COptions.PrintTwoKP;

            string kntId = "";

            // If no cash row matches, the Kas fields keep their earlier values and kntId stays "",
            // so the counterparty lookup below searches for an empty id.
            oDataReader = CBase.GetReader(String.Format(@"SELECT * FROM kas_Kasa WHERE kas_Id={0}", dokId));
            if (oDataReader.Read())
            {
                KasNumer = oDataReader["kas_Numer"].ToString();
                DateTime data = (DateTime)oDataReader["kas_DataWyst"];
                KasDataWyst = data.ToString("dd-MM-yyyy");
                // Only kas_Typ 0 yields the KP heading; every other value yields KW.
                KasNazwa = ((int)oDataReader["kas_Typ"] == 0) ? "DOKUMENT KP" : "DOKUMENT KW";
                KasTytulem = oDataReader["kas_Tytulem"].ToString();
                KasKwota = oDataReader["kas_Zaplata"].ToString();
                kntId = oDataReader["kas_KntId"].ToString();
            }
            oDataReader.Close();

            SqlCeCommand cmd = CBase.GetCommand("SELECT * FROM knt_Kontrahenci WHERE knt_Id=?");
            // The id is bound as an NVarChar parameter from the string read above. If no row
            // matches, the Knt fields keep their earlier values.
            cmd.Parameters.Add(new SqlCeParameter("knt_Id", SqlDbType.NVarChar)).Value = kntId;
            oDataReader = cmd.ExecuteReader();
            if (oDataReader.Read())
            {
                KntNazwa = oDataReader["knt_Nazwa"].ToString();
                KntAdres = oDataReader["knt_Adres"].ToString();
                KntPKod = oDataReader["knt_Poczta"].ToString();
                KntMiasto = oDataReader["knt_Miasto"].ToString();
                KntNip = oDataReader["knt_Nip"].ToString();
            }
            oDataReader.Close();

            // Types 0 and 1 both use the text layout and 2 uses the graphic layout. Any other
            // value prints nothing, although the fields are still loaded.
            switch (prtType)
            {
                case 0:
                    PrintTxt(dokId);
                    break;
                case 1:
                    PrintTxt(dokId);
                    break;
                case 2:
                    PrintGfx(dokId);
                    break;
                default:
                    break;
            }
        }

        // Drukowanie tekstowe

        public void PrintTxt(int dokId)
        {
            try
            {
                string data;

                PrintInit(COptions.PrintChar);

                for (int i = 0; i <= NrPages; i++)
                {
                    FontCondensed(true);
                    data = "Data wystawienia: " + KasDataWyst;
                    // Padding to 120 characters right-aligns the date within a condensed line as
                    // wide as the 120-dash separator used below.
                    WriteLine(data.PadLeft(120));
                    LineFeed();
                    FontCondensed(false);

                    // Each company line is printed only when it is set, so blank settings leave no
                    // empty lines.
                    if (COptions.FrmNazwa.Length > 0)
                    {
                        WriteLine(COptions.FrmNazwa);
                    }
                    if (COptions.FrmAdres1.Length > 0)
                    {
                        WriteLine(COptions.FrmAdres1);
                    }
                    if (COptions.FrmAdres2.Length > 0)
                    {
                        WriteLine(COptions.FrmAdres2);
                    }
                    if (COptions.FrmNip.Length > 0)
                    {
                        WriteLine(COptions.FrmNip);
                    }
                    if (COptions.FrmInfo1.Length > 0)
                    {
                        WriteLine(COptions.FrmInfo1);
                    }
                    if (COptions.FrmInfo2.Length > 0)
                    {
                        WriteLine(COptions.FrmInfo2);
                    }
                    if (COptions.FrmInfo3.Length > 0)
                    {
                        WriteLine(COptions.FrmInfo3);
                    }

                    LineFeed();
                    FontBig(true);
                    string naglowek = KasNazwa + " nr " + KasNumer;
                    WriteLineCenter(naglowek, 40);
                    FontBig(false);
                    LineFeed();

                    WriteLine("DLA:");
                    FontCondensed(true);
                    string linia = "------------------------------------------------------------------------------------------------------------------------";
                    WriteLine(linia);
                    FontCondensed(false);

                    if (KntNazwa.Length > 0)
                    {
                        WriteLine(" " + KntNazwa);
                    }
                    string poczta = " " + KntPKod + ", " + KntMiasto;
                    // The string always has at least three characters (" , "), so a length under 4
                    // means both postal code and city are empty; then only the address is kept.
                    // Example: code "00-001" and city "Ka" give " 00-001, Ka", and the address is
                    // appended after it.
                    if (poczta.Length < 4)
                    {
                        poczta = " " + KntAdres;
                    }
                    else
                    {
                        poczta = poczta + " " + KntAdres;
                    }

                    if (poczta.Length > 0)
                    {
                        WriteLine(poczta);
                    }
                   
                    FontCondensed(true);
                    WriteLine(linia);
                    FontCondensed(false);
                    LineFeed();
                    
                    WriteLine("Tytułem: " + KasTytulem);
                    LineFeed();
                    // The amount is stored as text, so it is parsed back into a decimal to format
                    // it and to spell it out in words.
                    decimal zaplata = CTools.GetDecimal(KasKwota);
                    WriteLine("Kwota: " + CTools.GetDecimalFormatted(zaplata.ToString()) + " zł");
                    FontCondensed(true);
                    WriteLine("Słownie:" + CTools.GetSlownie(zaplata));
                    LineFeed();
                    LineFeed();
                    LineFeed();
                    // The two dashed runs are signature lines; the caption row below places its
                    // labels roughly under each one in condensed font.
                    WriteLine(" --------------------------------------------                                -------------------------------------------");
                    WriteLine("                 wystawił                                                          Potwierdzam przyjęcie w/w kwoty");
                    FontCondensed(false);
                    LineFeed();
                    LineFeed();
                    LineFeed();
                    LineFeed();
                }

                // One form feed follows all copies, so the copies run on one after another before
                // the page is ejected, the printer is reset and the port is closed.
                FormFeed();
                Reset();
                prt.ClosePort();
            }
            catch (PrinterCEException)
            {
                // Only PrinterCE errors are reported here; other exceptions propagate, but the
                // finally block still runs.
                CMessages.MessageError("Błąd podczas wydruku!");
            }
            finally
            {
                // ShutDown runs on success and on failure alike, after the port has already been
                // closed on success.
                ShutDown();                
            } 
        }

        private void PrintGfx(int dokId)
        {
            try
            {
                // A new PrinterCE object is created on every call and released in finally. Units
                // are centimetres, so all the coordinates below are in cm inside 1 cm margins.
                prce = new PrinterCE(CPrint.License);
                prce.PrDialogBoxText("Trwa drukowanie", "Drukowanie...", "Anuluj");
                prce.SelectPrinter(true);
                prce.PrOrientation = PrinterCE.ORIENTATION.PRORIENT_PORTRAIT;
                prce.ScaleMode = PrinterCE.MEASUREMENT_UNITS.CENTIMETERS;
                prce.PrLeftMargin = 1.0;
                prce.PrTopMargin = 1.0;
                prce.PrRightMargin = 1.0;
                prce.PrBottomMargin = 1.0;
                prce.DrawWidth = 0.02;

                // strona
                for (int i = 0; i <= NrPages; i++)
                {
                    double linia;
                    // Each copy occupies half the page height plus 1 cm. For example, with
                    // PrPgHeight 27.0, copy 0 starts at 0 and copy 1 at 14.5; linia then moves
                    // down from that start.
                    double wysokosc = prce.PrPgHeight / 2;
                    linia = i * (wysokosc + 1);

                    double srodek = prce.PrPgWidth / 2;
                    prce.FontSize = 10;

                    prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.HORIZ_RIGHT;
                    // data
                    prce.DrawText("Data wystawienia: " + KasDataWyst, 19.0, linia);
                    linia += 0.3;

                    // tytuł
                    prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.HORIZ_MIDDLE;
                    prce.FontSize = 20;
                    string naglowek = KasNazwa + " nr " + KasNumer;
                    prce.DrawText(naglowek, srodek, linia);
                    prce.FontSize = 12;
                    linia += 0.8;
                    prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.HORIZ_LEFT;
                    prce.FontSize = 12;
                    // Unlike the text layout, the company name and first address line are drawn
                    // even when empty; only Adres2 and Nip are conditional.
                    prce.DrawText(COptions.FrmNazwa, 0.2, linia);
                    linia += 0.4;
                    prce.DrawText(COptions.FrmAdres1, 0.2, linia);
                    linia += 0.4;
                    if (COptions.FrmAdres2.Length > 0)
                    {
                        prce.DrawText(COptions.FrmAdres2, 0.2, linia);
                        linia += 0.4;
                    }
                    if (COptions.FrmNip.Length > 0)
                    {
                        prce.DrawText(COptions.FrmNip, 0.2, linia);
                        linia += 0.4;
                    }
                
                    linia += 0.4;
                    prce.FontBold = true;
                    prce.DrawText("DLA:", 0.0, linia);
                    prce.FontBold = false;
                    linia += 0.6;
                    // A rule is drawn across the full 0–19 cm width above and below the
                    // counterparty block.
                    prce.DrawLine(0.0, linia, 19, linia);
                    linia += 0.2;
                    prce.DrawText(KntNazwa, 0.2, linia);
                    linia += 0.4;
                    // This layout always prints the postal code, city, address and a "Nip:" line,
                    // with no empty-field checks.
                    prce.DrawText(KntPKod + " " + KntMiasto + ", " + KntAdres, 0.2, linia);
                    linia += 0.4;
                    prce.DrawText("Nip: " + KntNip, 0.2, linia);
                    linia += 0.6;
                    prce.DrawLine(0.0, linia, 19, linia);
                    
                    linia += 0.4;
                    prce.DrawText(String.Format("Tytułem: {0}", KasTytulem), 0.0, linia);
        
                    linia += 0.6;
                    prce.FontSize = 16;
                    // The raw stored string is passed to GetDecimalFormatted here, whereas the
                    // text layout passes the parsed decimal's ToString().
                    prce.DrawText(String.Format("Kwota: {0} zł", CTools.GetDecimalFormatted(KasKwota)), 0.0, linia);
                    linia += 0.6;
                    prce.FontSize = 11;
                    prce.DrawText(String.Format("Słownie: {0}", CTools.GetSlownie(CTools.GetDecimal(KasKwota))), 0.0, linia);

                    linia += 1.8;
                    prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.HORIZ_MIDDLE;
                    prce.FontSize = 12;
                    linia += 0.5;
                    // The signature lines span 0–7 and 12–19 cm. The captions, centred by
                    // HORIZ_MIDDLE, sit at their midpoints, 3.5 and 15.5.
                    prce.DrawLine(0.0, linia, 7, linia);
                    prce.DrawLine(12, linia, 19, linia); 
                    prce.FontSize = 9;
                    prce.DrawText("Wystawił", 3.5, linia);
                    prce.DrawText("Potwierdzam przyjęcie w/w kwoty", 15.5, linia);
                    linia += 1.0;
                }
            }
            catch (PrinterCEException)
            {
                CMessages.MessageError("Błąd podczas wydruku!");
            }
            finally
            {
                // prce is set to null so that a later call cannot reuse an object that has been
                // shut down.
                if (prce != null) prce.ShutDown();
                prce = null;
            }
        }

        /// <summary>
        /// Set in Print; PrintTxt and PrintGfx use it as the last loop index, giving NrPages + 1
        /// copies.
        /// </summary>
        private int NrPages;
        /// <summary>
        /// These values are filled by Print from the kas_Kasa row and stay empty strings until a
        /// row is read.
        /// </summary>
        private string KasNumer = "";
        private string KasDataWyst = "";
        private string KasNazwa = "";
        private string KasTytulem = "";
        private string KasKwota = "";
        /// <summary>
        /// Counterparty details, filled by Print from knt_Kontrahenci; KntNip appears only in the
        /// graphic layout.
        /// </summary>
        private string KntNazwa = "";
        private string KntAdres = "";
        private string KntPKod = "";
        private string KntMiasto = "";
        private string KntNip = "";
    }
}
