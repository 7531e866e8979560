/*
 * Prints one sales document from the SqlCe database on the device. Print first loads the document
 * header, the buyer and the row count into fields. It then builds SQL expressions for unit and
 * line amounts, whose form depends on whether the document is a receipt and on the discount mode.
 * Finally it dispatches on prtType to PrintTxt or PrintGfx. PrintGfx re-queries the rows with
 * those expressions and lays out pages with PrinterCE in centimetres. It splits the rows 38 per
 * page, repeats the whole run for each copy, and adds VAT-grouped totals, the amount due and
 * signature lines on the last page.
 */
using System;
using FieldSoftware.PrinterCE_NetCF;

namespace Pocket_Seller {
    internal partial class CPrintDok : CPrint {
        public CPrintDok() { }
        /// <summary>
        /// Stores the print mode that Print later switches on (0 and 1 go to text output, 2 to
        /// graphics) before handing it to Init.
        /// </summary>
        public CPrintDok(int printType){
            prtType = printType;
            Init(printType);
        }

        /// <summary>
        /// Header fields are filled by Print from dok_Dokumenty and then read by the print
        /// routines, so Print must run its data phase before any output method uses them.
        /// </summary>
        private String DokNumer = "";
        private String DokDataSprz = "";
        private String DokTermPlat = "";
        private String DokTermDni = "";
        private String DokTermReal = "";
        private String DokTyp = "";
        private String DokTypPlat = "";
        private String DokRabat = "";
        private String DokUwagi = "";
        /// <summary>
        /// These two label defaults are replaced in Print for document type 3; the leading space is
        /// removed with TrimStart wherever PrintGfx draws them.
        /// </summary>
        private String DokSprzedaz = " SPRZEDAŻ:";
        private String DocDataSprz = " Data sprzedaży: ";
        private String KntNazwa = "";
        private String KntAdres = "";
        private String KntPKod = "";
        private String KntMiasto = "";
        private String KntNip = "";
        /// <summary>
        /// SQL fragments for line net, VAT and gross value and unit net and gross price; Print
        /// builds them and PrintGfx splices them into both the row query and the VAT summary query.
        /// </summary>
        private String sqlWNetto = "";
        private String sqlWVat = "";
        private String sqlWBrutto = "";
        private String sqlCNetto = "";
        private String sqlCBrutto = "";
        /// <summary>
        /// Set only when the document type is 2, and it switches the pricing to gross-based
        /// expressions.
        /// </summary>
        private bool flagaParagon;
        /// <summary>
        /// Total row count of the document, used to compute the page count in PrintGfx.
        /// </summary>
        private int PozCount;
        /// <summary>
        /// Number of distinct VAT rates among the document's rows.
        /// </summary>
        private int PozVatCount;

        /// <summary>
        /// Runs in two phases. Any exception while loading data shows an error and returns before
        /// anything is printed, and the finally closes whichever reader is still open. Only after
        /// the data phase succeeds does it dispatch on prtType; a value outside 0–2 prints nothing.
        /// </summary>
        public void Print(int dokId) {
            System.Data.SqlServerCe.SqlCeDataReader dr = null;
            try {
                String KntID = "";
                String sql = "SELECT * FROM dok_Dokumenty WHERE dok_Id=" + dokId;
                dr = CBase.GetReader(sql);
                if (dr.Read()) {
                    DokNumer = dr["dok_Numer"].ToString();
                    String dateFormat = "dd-MM-yyyy";
                    DateTime dataWyst = (DateTime)dr["dok_DataWyst"];
                    DokDataSprz = dataWyst.ToString(dateFormat);
                    DokTermDni = dr["dok_TermPlat"].ToString();
                    // dok_TermPlat holds a day count: with 14, DokTermPlat becomes the issue date
                    // plus 14 days, and DokTermDni keeps "14" for the "(14 dni)" text printed
                    // later.
                    DokTermPlat = dataWyst.AddDays(double.Parse(DokTermDni)).ToString(dateFormat);
                    DokTermReal = dataWyst.AddDays(double.Parse(dr["dok_TermReal"].ToString())).ToString(dateFormat);
                    DokRabat = dr["dok_Rabat"].ToString();
                    DokUwagi = dr["dok_Uwagi"].ToString();
                    int typ = int.Parse(dr["dok_Typ"].ToString());
                    int platnosc = int.Parse(dr["dok_TypPlat"].ToString());
                    KntID = dr["dok_KntId"].ToString();
                    // For type 3, the sale caption shows which document the order is for, chosen
                    // by dok_Na (0 gives Faktura, anything else Paragon), and the date label
                    // changes to the order date.
                    if (typ == 3) {
                        DokSprzedaz = String.Format("ZAMÓWIENIE: ({0})", (int.Parse(dr["dok_Na"].ToString()) == 0 ? "Faktura" : "Paragon"));
                        DocDataSprz = " Data zamówienia: ";
                    }
                    switch (typ) {
                        case 0:
                            DokTyp = "ZAMÓWIENIE KLIENTA";
                            break;
                        case 1:
                            DokTyp = "FAKTURA VAT";
                            break;
                        case 2:
                            DokTyp = "SPRZEDAŻ PARAGONOWA";
                            flagaParagon = true;
                            break;
                        case 3:
                            // COptions.PrintWZ chooses between the two titles for type 3; a type
                            // outside 0–3 leaves DokTyp at its previous value.
                            DokTyp = (COptions.PrintWZ == 0 ? "WYDANIE ZEWNĘTRZNE" : "DOWÓD DOSTAWY");
                            break;
                    }
                    switch (platnosc) {
                        case 0:
                            DokTypPlat = "Gotówka";
                            break;
                        case 1:
                            DokTypPlat = "Przelew";
                            break;
                        case 2:
                            DokTypPlat = "Kredyt";
                            break;
                        case 3:
                            DokTypPlat = "Odroczony";
                            break;
                    }
                }
                // Each reader is closed before the next is opened so that only one is live at a
                // time; the variable is reused so the finally can close the last one.
                dr.Close();

                // The contractor id read from the document row is passed through
                // CTools.GetSqlString before it is put into the quoted literal.
                sql = "SELECT * FROM knt_Kontrahenci WHERE knt_Id='" + CTools.GetSqlString(KntID) + "'";
                dr = CBase.GetReader(sql);
                if (dr.Read()) {
                    KntNazwa = dr["knt_Nazwa"].ToString();
                    KntAdres = dr["knt_Adres"].ToString();
                    KntPKod = dr["knt_Poczta"].ToString();
                    KntMiasto = dr["knt_Miasto"].ToString();
                    KntNip = dr["knt_Nip"].ToString();
                }
                dr.Close();

                // The count drives only the page calculation in PrintGfx; the rows themselves are
                // re-read there.
                PozCount = CBase.ExecuteInteger("SELECT COUNT(*) FROM doe_DokElementy WHERE doe_DokId=" + dokId);

                PozVatCount = CBase.GetRecordCount("SELECT DISTINCT doe_Vat FROM doe_DokElementy WHERE doe_DokId=" + dokId);

                // In receipt mode, prices are made gross first and net is derived back from gross.
                // Example with doe_Netto 10.00, doe_Rabat 10, doe_Ilosc 3 and a VAT expression
                // giving 23: the unit gross is ROUND(ROUND(10*1.23,2)*0.9,2) = ROUND(12.30*0.9,2)
                // = 11.07, the line gross is 11.07*3 = 33.21, the line net is ROUND(33.21/1.23,2)
                // = 27.00, and the VAT is 6.21.
                if (flagaParagon) {
                    // RabatWartosc 0 applies the discount to the unit price before multiplying by
                    // quantity; otherwise the discount is applied once to the line value, so the
                    // rounding happens at a different step and totals can differ by a grosz.
                    if (COptions.RabatWartosc == 0) {
                        sqlCBrutto = "ROUND(ROUND(doe_Netto*(100.0+" + CTools.GetVat() + ")/100.0,2)*(1-(doe_Rabat+0)/100.0),2)";
                        sqlCNetto = "ROUND(" + sqlCBrutto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
                        sqlWBrutto = sqlCBrutto + "*doe_Ilosc";
                    } else {
                        // Here the unit price is shown without discount, and the discount is taken
                        // only on the line: with 10.00, 23%, 3 pieces and 10% off, that is
                        // ROUND(12.30*3*0.9,2) = 33.21.
                        sqlCBrutto = "ROUND(doe_Netto*(100.0+" + CTools.GetVat() + ")/100.0,2)";
                        sqlCNetto = "ROUND(" + sqlCBrutto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
                        sqlWBrutto = "ROUND(" + sqlCBrutto + "*doe_Ilosc*(1-(doe_Rabat+0)/100.0),2)";
                    }
                    sqlWNetto = "ROUND(" + sqlWBrutto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
                    // VAT is the difference between gross and net, so net plus VAT always equals
                    // gross on each receipt line.
                    sqlWVat = sqlWBrutto + "-" + sqlWNetto;
                } else {
                    // Invoice-style documents start from net. With 10.00, 10% off and 3 pieces:
                    // the unit net is ROUND(10*0.9,2) = 9.00, the line net is 27.00, the VAT is
                    // ROUND(27*23/100,2) = 6.21, and the gross is 27.00 + 6.21 = 33.21.
                    if (COptions.RabatWartosc == 0) {
                        sqlCNetto = "ROUND(doe_Netto*(1-(doe_Rabat+0)/100.0),2)";
                        sqlWNetto = sqlCNetto + "*doe_Ilosc";
                    } else {
                        sqlCNetto = "doe_Netto";
                        sqlWNetto = "ROUND(" + sqlCNetto + "*doe_Ilosc*(1-(doe_Rabat+0)/100.0),2)";
                    }
                    // VAT is computed from the line net and gross is their sum, the reverse of the
                    // receipt branch.
                    sqlWVat = "ROUND(" + sqlWNetto + "*" + CTools.GetVat() + "/100.0,2)";
                    sqlWBrutto = sqlWNetto + "+" + sqlWVat;
                }
            } catch {
                CMessages.MessageError("Błąd podczas przygotowania danych do wydruku!");
                return;
            } finally {
                if (dr != null) dr.Close();
            }
            switch (prtType) {
                case 0:
                    this.PrintTxt(dokId);
                    break;
                case 1:
                    this.PrintTxt(dokId);
                    break;
                case 2:
                    this.PrintGfx(dokId);
                    break;
            }
        }

        /// <summary>
        /// Renders the document through PrinterCE: one pass per copy and, inside it, one pass per
        /// page. Each page redraws the full header and table head. Rows are re-read for every page
        /// and only those in the page's range are drawn. The printer is always shut down in the
        /// finally, and only PrinterCEException is caught here.
        /// </summary>
        private void PrintGfx(int dokId) {
            System.Data.SqlServerCe.SqlCeDataReader dr = null;
            try {
                // Create a PrinterCE instance
                prce = new PrinterCE(CPrint.License);

                // Specify the text to display and that there is a Cancel button
                prce.PrDialogBoxText("Trwa drukowanie", "Drukowanie...", "Anuluj");

                // Invoke the standard Windows CE "Select Printer" dialog
                prce.SelectPrinter(true);

                // set this to the page orientation of your document
                prce.PrOrientation = PrinterCE.ORIENTATION.PRN_PORTRAIT;
                // With ScaleMode in centimetres and 1 cm margins, every x/y below is in
                // centimetres inside the margins; the layout assumes a 19 cm printable width (x
                // from 0 to 19).
                prce.ScaleMode = PrinterCE.MEASUREMENT_UNITS.PRN_CENTIMETRE;
                prce.PrLeftMargin = 1.0;
                prce.PrTopMargin = 1.0;
                prce.PrRightMargin = 1.0;
                prce.PrBottomMargin = 1.0;
                prce.DrawWidth = 0.02;

                int poz;
                // The page count reserves room for the summary block on the last page: with 24
                // rows, (24+14)/38+1 = 2 pages, so the second page carries only the totals; with
                // 23 rows, 37/38+1 = 1 page.
                int pozOnPage = 38;
                int ilStron = ((PozCount + 14) / pozOnPage) + 1;

                // An export produces a single pass; otherwise COptions.PrintCopy extra copies are
                // printed after the first.
                int TileDoDrukowania = flgExport ? 1 : COptions.PrintCopy + 1;
                for (int tile = 0; tile < TileDoDrukowania; tile++) {
                    for (int strona = 0; strona < ilStron; strona++) {
                        prce.FontSize = 10;
                        double DY = 0;
                        // DX is the middle of the printable width; centred titles and the buyer
                        // column are placed from it.
                        double DX = prce.PrPgWidth / 2;

                        prce.DrawText(String.Format("Strona {0} z {1}", strona + 1, ilStron), 0, DY);
                        prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                        prce.DrawText("Data wystawienia: " + DokDataSprz, 19, DY);
                        DY += 0.3;
                        prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                        prce.FontSize = 20;
                        prce.DrawText(DokTyp + " nr " + DokNumer, DX, DY);
                        prce.FontSize = 12;
                        DY += 0.8;
                        // When PrintOrgOff is 0, the first pass is labelled ORYGINAŁ and later
                        // ones KOPIA, unless PrintOrgKop asks for the combined label on every
                        // pass.
                        if (COptions.PrintOrgOff == 0) {
                            if (COptions.PrintOrgKop == 0) {
                                prce.DrawText((tile == 0 ? "ORYGINAŁ" : "KOPIA"), DX, DY);
                            } else {
                                prce.DrawText("ORYGINAŁ / KOPIA ", DX, DY);
                            }
                        }
                        prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_LEFT;
                        prce.FontSize = 10;
                        prce.FontBold = true;
                        DY += 0.8;
                        prce.DrawText("SPRZEDAWCA:", 0, DY);
                        prce.DrawText("NABYWCA:", DX, DY);
                        prce.FontBold = false;
                        DY += 0.4;
                        prce.DrawText(COptions.FrmNazwa, 0.2, DY);
                        // The seller column tracks its own y in tmpDY while the buyer column uses
                        // DY, so a multi-line buyer name pushes down only the buyer lines.
                        double tmpDY = DY;
                        char[] chars = new char[] { '\n' };
                        String[] tmpArr = KntNazwa.Split(chars);
                        prce.DrawText(KntNazwa, DX + 0.2, DY);
                        // The buyer name may hold line breaks: with two lines, DY moves 0.8 so the
                        // next buyer line clears the drawn text.
                        DY += 0.4 * tmpArr.Length;
                        tmpDY += 0.4;
                        prce.DrawText(COptions.FrmAdres1, 0.2, tmpDY);
                        prce.DrawText(KntPKod + " " + KntMiasto + ", " + KntAdres, DX + 0.2, DY);
                        DY += 0.4;
                        tmpDY += 0.4;
                        // When FrmAdres2 is empty, each later seller line moves up one slot (NIP,
                        // then Info1 to Info3), so the block has no blank gap.
                        prce.DrawText((COptions.FrmAdres2.Length > 0 ? COptions.FrmAdres2 : COptions.FrmNip), 0.2, tmpDY);
                        prce.DrawText("Nip: " + KntNip, DX + 0.2, DY);
                        DY += 0.4;
                        tmpDY += 0.4;
                        prce.DrawText((COptions.FrmAdres2.Length > 0 ? COptions.FrmNip : COptions.FrmInfo1), 0.2, tmpDY);
                        prce.FontBold = true;
                        prce.DrawText(DokSprzedaz.TrimStart(), DX, DY);
                        prce.FontBold = false;
                        DY += 0.4;
                        tmpDY += 0.4;
                        prce.DrawText((COptions.FrmAdres2.Length > 0 ? COptions.FrmInfo1 : COptions.FrmInfo2), 0.2, tmpDY);
                        prce.DrawText(DocDataSprz.TrimStart() + DokDataSprz, DX + 0.2, DY);
                        DY += 0.4;
                        tmpDY += 0.4;
                        prce.DrawText((COptions.FrmAdres2.Length > 0 ? COptions.FrmInfo2 : COptions.FrmInfo3), 0.2, tmpDY);
                        prce.DrawText("Sposób zapłaty: " + DokTypPlat, DX + 0.2, DY);
                        DY += 0.4;
                        tmpDY += 0.4;
                        prce.DrawText((COptions.FrmAdres2.Length > 0 ? COptions.FrmInfo3 : ""), 0.2, tmpDY);
                        prce.DrawText(String.Format("Termin płatności: {0} ({1} {2})", DokTermPlat, DokTermDni, (DokTermDni == "1" ? "dzień" : "dni")), DX + 0.2, DY);
                        DY += 0.4;
                        prce.DrawText("Uwagi: " + DokUwagi, 0, DY);
                        DY += 0.6;

                        // The header box is 0.7 high; its vertical dividers use the same x
                        // positions as the row borders below, so a column change must be made in
                        // both places.
                        tmpDY = DY + 0.7;
                        prce.DrawRect(0, DY, 19.0, tmpDY);
                        prce.DrawLine(0.8, DY, 0.8, tmpDY);
                        prce.DrawLine(6.3, DY, 6.3, tmpDY);
                        prce.DrawLine(8.4, DY, 8.4, tmpDY);
                        prce.DrawLine(9.2, DY, 9.2, tmpDY);
                        prce.DrawLine(10.2, DY, 10.2, tmpDY);
                        prce.DrawLine(11.5, DY, 11.5, tmpDY);
                        prce.DrawLine(13, DY, 13, tmpDY);
                        prce.DrawLine(14.8, DY, 14.8, tmpDY);
                        prce.DrawLine(15.5, DY, 15.5, tmpDY);
                        prce.DrawLine(17, DY, 17, tmpDY);

                        prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                        prce.FontSize = 9;
                        prce.FontBold = true;
                        // Two-line column headings: the first line is drawn at DY and the second
                        // 0.2 lower, with some words offset a further 0.1.
                        prce.DrawText("%", 9.7, DY);
                        prce.DrawText("Cena", 12.25, DY);
                        prce.DrawText("Wartość", 13.95, DY);
                        prce.DrawText("Kwota", 16.3, DY);
                        prce.DrawText("Wartość", 18.0, DY);
                        DY += 0.2;
                        prce.DrawText("Lp.", 0.4, DY);
                        prce.DrawText("Nazwa towaru lub usługi", 3.6, DY);
                        prce.DrawText("PKWiU", 7.4, DY);
                        prce.DrawText("J.m.", 8.8, DY);
                        prce.DrawText("Rabat", 9.7, DY + 0.1);
                        prce.DrawText("Ilość", 10.9, DY);
                        prce.DrawText("netto", 12.25, DY + 0.1);
                        prce.DrawText("netto", 13.95, DY + 0.1);
                        prce.DrawText("VAT", 15.15, DY);
                        prce.DrawText("VAT", 16.3, DY + 0.1);
                        prce.DrawText("brutto", 18.0, DY + 0.1);
                        prce.FontBold = false;

                        double yPoint;
                        // Custom format with a literal space as the thousands separator, e.g.
                        // 1234.5 prints as "1 234.50" (the decimal separator follows the current
                        // culture).
                        String sformat = "{0:### ##0.00}";
                        poz = 0;
                        // The row query is re-run for every page; rows are ordered by doe_Id so
                        // the numbering stays stable across pages.
                        String sql = String.Format("SELECT twr_Kod,twr_Nazwa,twr_Pkwiu,twr_Jdm,doe_Rabat,doe_Ilosc,doe_Vat,{1} AS CNetto,{2} AS WNetto,{3} AS WVat,{4} AS WBrutto FROM doe_DokElementy INNER JOIN twr_Towary ON doe_TwrId=twr_Id WHERE doe_DokId={0} ORDER BY doe_Id", dokId, sqlCNetto, sqlWNetto, sqlWVat, sqlWBrutto);
                        dr = CBase.GetReader(sql);
                        while (dr.Read()) {
                            poz++;
                            // poz counts every row, but only rows in this page's range are drawn:
                            // page 0 takes rows 1–38, page 1 takes 39–76. After the loop, poz
                            // equals the document's total row count.
                            if ((poz > strona * pozOnPage) && (poz <= (strona + 1) * pozOnPage)) {
                                DY += 0.5;
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                                // Each row is 0.5 high with text drawn 0.1 below its top; the
                                // casts below expect doe_Rabat, doe_Ilosc and the computed columns
                                // as decimal and doe_Vat as int.
                                prce.DrawText(poz.ToString(), 0.7, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_LEFT;
                                prce.DrawText(dr["twr_Nazwa"].ToString(), 0.9, DY + 0.1);
                                prce.DrawText(dr["twr_Pkwiu"].ToString(), 6.4, DY + 0.1);
                                prce.DrawText(dr["twr_Jdm"].ToString(), 8.5, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                                prce.DrawText(String.Format(sformat, (decimal)dr["doe_Rabat"]), 10.1, DY + 0.1);
                                prce.DrawText(String.Format(sformat, (decimal)dr["doe_Ilosc"]), 11.4, DY + 0.1);
                                prce.DrawText(String.Format(sformat, (decimal)dr["CNetto"]), 12.9, DY + 0.1);
                                prce.DrawText(String.Format(sformat, (decimal)dr["WNetto"]), 14.7, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                                // A VAT rate of -1 is printed as "zw." instead of a percentage.
                                prce.DrawText((((int)dr["doe_Vat"] == -1) ? "zw." : dr["doe_Vat"].ToString() + "%"), 15.15, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                                prce.DrawText(String.Format(sformat, (decimal)dr["WVat"]), 16.9, DY + 0.1);
                                prce.DrawText(String.Format(sformat, (decimal)dr["WBrutto"]), 18.9, DY + 0.1);

                                yPoint = DY + 0.5;
                                prce.DrawLine(0, DY, 0, yPoint);
                                prce.DrawLine(0.8, DY, 0.8, yPoint);
                                prce.DrawLine(6.3, DY, 6.3, yPoint);
                                prce.DrawLine(8.4, DY, 8.4, yPoint);
                                prce.DrawLine(9.2, DY, 9.2, yPoint);
                                prce.DrawLine(10.2, DY, 10.2, yPoint);
                                prce.DrawLine(11.5, DY, 11.5, yPoint);
                                prce.DrawLine(13, DY, 13, yPoint);
                                prce.DrawLine(14.8, DY, 14.8, yPoint);
                                prce.DrawLine(15.5, DY, 15.5, yPoint);
                                prce.DrawLine(17, DY, 17, yPoint);
                                prce.DrawLine(19, DY, 19, yPoint);
                                prce.DrawLine(0, yPoint, 19, yPoint);
                            }
                        }
                        dr.Close();
                        prce.FontSize = 6;
                        prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_LEFT;
                        // The footer sits at a fixed position near the bottom of the page,
                        // independent of how far the rows went.
                        prce.DrawText("www.bellaza.pl", 0.0, 26.1);
                        prce.DrawLine(0, 26.35, 19, 26.35);

                        // Every page except the last ends with NewPage; only the last page gets
                        // the summary, VAT table and signatures.
                        if (strona < ilStron - 1) {
                            prce.NewPage();
                        } else {
                            DY += 0.8;
                            prce.FontSize = 9;
                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_LEFT;
                            prce.DrawText(String.Format("Pozycji towarowych: {0}", poz), 0, DY);
                            tmpDY = DY + 0.5;
                            prce.DrawRect(13, DY, 19.0, tmpDY);
                            prce.DrawLine(14.8, DY, 14.8, tmpDY);
                            prce.DrawLine(15.5, DY, 15.5, tmpDY);
                            prce.DrawLine(17, DY, 17, tmpDY);

                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                            prce.FontBold = true;
                            prce.DrawText("NETTO", 13.85, DY + 0.1);
                            prce.DrawText("%", 15.25, DY + 0.1);
                            prce.DrawText("VAT", 16.25, DY + 0.1);
                            prce.DrawText("BRUTTO", 18.0, DY + 0.1);
                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                            prce.FontBold = false;

                            decimal sumNetA = (decimal)0.0;
                            decimal sumVatA = (decimal)0.0;
                            decimal sumBrtA = (decimal)0.0;
                            // Totals per VAT rate, highest rate first, so a -1 rate comes last;
                            // each group's sums are also added into the grand totals.
                            sql = String.Format("SELECT SUM({1}) AS WNetto,doe_Vat,SUM({2}) AS WVat,SUM({3}) AS WBrutto FROM doe_DokElementy WHERE doe_DokId={0} GROUP BY doe_Vat ORDER BY doe_Vat DESC", dokId, sqlWNetto, sqlWVat, sqlWBrutto);
                            dr = CBase.GetReader(sql);
                            while (dr.Read()) {
                                // Each group value is turned into text, formatted by
                                // CTools.GetDecimalFormatted and converted back to decimal before
                                // being added.
                                sumNetA += System.Convert.ToDecimal(CTools.GetDecimalFormatted(dr["WNetto"].ToString()));
                                sumVatA += System.Convert.ToDecimal(CTools.GetDecimalFormatted(dr["WVat"].ToString()));
                                sumBrtA += System.Convert.ToDecimal(CTools.GetDecimalFormatted(dr["WBrutto"].ToString()));

                                DY += 0.5;
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                                prce.DrawText(String.Format(sformat, (decimal)dr["WNetto"]), 14.7, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                                prce.DrawText((((int)dr["doe_Vat"] == -1) ? "zw." : dr["doe_Vat"].ToString() + "%"), 15.15, DY + 0.1);
                                prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                                prce.DrawText(String.Format(sformat, (decimal)dr["WVat"]), 16.9, DY + 0.1);
                                prce.DrawText(String.Format(sformat, (decimal)dr["WBrutto"]), 18.9, DY + 0.1);
                                yPoint = DY + 0.5;
                                prce.DrawLine(13, DY, 13, yPoint);
                                prce.DrawLine(14.8, DY, 14.8, yPoint);
                                prce.DrawLine(15.5, DY, 15.5, yPoint);
                                prce.DrawLine(17, DY, 17, yPoint);
                                prce.DrawLine(19, DY, 19, yPoint);
                                prce.DrawLine(13, yPoint, 19, yPoint);
                            }
                            dr.Close();

                            DY += 0.5;
                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                            prce.DrawText(String.Format(sformat, sumNetA), 14.7, DY + 0.1);
                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                            // The grand total row has "*" in place of a VAT rate, since it spans
                            // all rates.
                            prce.DrawText("*", 15.15, DY + 0.1);
                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_RIGHT;
                            prce.DrawText(String.Format(sformat, sumVatA), 16.9, DY + 0.1);
                            prce.DrawText(String.Format(sformat, sumBrtA), 18.9, DY + 0.1);
                            prce.DrawText("Razem:", 12.9, DY + 0.1);
                            yPoint = DY + 0.5;
                            prce.DrawLine(13, DY, 13, yPoint);
                            prce.DrawLine(14.8, DY, 14.8, yPoint);
                            prce.DrawLine(15.5, DY, 15.5, yPoint);
                            prce.DrawLine(17, DY, 17, yPoint);
                            prce.DrawLine(19, DY, 19, yPoint);
                            prce.DrawLine(13, yPoint, 19, yPoint);

                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_LEFT;
                            prce.FontSize = 15;
                            prce.DrawText(String.Format("Do zapłaty: {0} zł", CTools.GetDecimalFormatted(sumBrtA.ToString())), 0, DY);
                            DY += 0.6;
                            prce.FontSize = 10;
                            // The amount due is spelled out in words from the same sumBrtA shown
                            // as the numeric total.
                            prce.DrawText(String.Format("Słownie: {0}", CTools.GetSlownie(sumBrtA)), 0, DY);
                            DY += 1.8;

                            prce.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PRN_CENTRE;
                            prce.FontSize = 12;
                            prce.DrawText(COptions.UsrName, 3.5, DY);
                            DY += 0.5;
                            // The two signature lines span x 0–7 and 12–19; their captions are
                            // centred at the midpoints 3.5 and 15.5.
                            prce.DrawLine(0, DY, 7, DY);
                            prce.DrawLine(12, DY, 19, DY);
                            prce.FontSize = 9;
                            prce.DrawText("Podpis osoby uprawnionej do wystawienia dokumentu", 3.5, DY);
                            prce.DrawText("Podpis osoby uprawnionej do otrzymania dokumentu", 15.5, DY);
                        }
                    }
                    // Starts each further copy on a fresh page; no page break is added after the
                    // last copy.
                    if (tile < TileDoDrukowania - 1) prce.NewPage();
                }
            } catch (PrinterCEException) {
                CMessages.MessageError("Błąd podczas wydruku!");
            } finally {
                if (dr != null) dr.Close();
                // ShutDown runs even after an error so the printer is released, and prce is
                // cleared for the next print.
                if (prce != null) prce.ShutDown();
                prce = null;
            }
        }
    }
}
