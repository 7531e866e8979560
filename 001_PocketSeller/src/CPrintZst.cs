/*
 * Produces sales, trip and cash summary printouts in two ways. The text path prints fixed-width
 * character tables through the CPrint base: PrintZstHeader writes the title and PrintTxtZst writes
 * the table. The graphic path is reached through Print with prtType 1 and draws on a PrinterCE
 * page in PrintGfx. The text path receives an already filled DataTable and a numeric summary code,
 * maps the code to one of three table layouts, pads each row to the column widths and finally
 * closes the port. The graphic path runs its own SQL through CBase.GetReader into the shared
 * CBase.rdr and places each record with a vertical cursor that drives page breaks and the closing
 * signature block.
 */
using System;
using System.Data.SqlServerCe;
using FieldSoftware.PrinterCE_NetCF;
using System.Data;

namespace Pocket_Seller
{
    /// <summary>
    /// Summary printer built on CPrint; it declares no fields of its own and works through the
    /// base's font switches, WriteLine helpers, prtType and printer port.
    /// </summary>
    class CPrintZst: CPrint
    {
        #region KONSTRUKTORY KLASY
        /// <summary>
        /// Leaves prtType as the CPrint default constructor sets it, so the path Print takes
        /// depends on that inherited value.
        /// </summary>
        public CPrintZst(): base()
        {
        }
        /// <param name="printType">Typ wydruku</param>
        public CPrintZst(int printType): base(printType)
        {
            // prtType selects the path in Print: 0 for the text routine and 1 for PrintGfx; with
            // any other value Print outputs nothing.
            base.prtType = printType;
        }
        #endregion KONSTRUKTORY KLASY

        #region WYDRUKI DLA WSZYSTKICH PRZYPADKÓW
        /// <summary>Ogólny wydruk wszystkich typów</summary>
        public void Print(DateTime DateStart, DateTime DateEnd, int idx)
        {
            // W zalezności od typu wydruku wywoływana odpowiednia funkxja
            switch (base.prtType)
            {
                case 0:     // TEXT
                    PrintTxt(DateStart, DateEnd, idx);
                    break;

                // The graphic path does not use the CPrint text port; PrintGfx opens its own
                // PrinterCE session and queries the database itself for the chosen index.
                case 1:     // GRAPHIC
                    PrintGfx(DateStart, DateEnd, idx);
                    break;
            }
        }
        /// <summary>Wydruk wszystkich zestawien na drukarce tekstowej</summary>
        private void PrintTxt(DateTime DateStart, DateTime DateEnd, int idx)
        {
        }
        #endregion WYDRUKI DLA WSZYSTKICH PRZYPADKÓW

        #region WYDRUK TYTULU ZESTAWIENIA
        /// <summary>Wydruk oglnyego naglowka zestawienia</summary>
        public void PrintZstHeader(int idx)
        {
            // Pobranie aktualnego czasu
            string data = DateTime.Now.ToShortDateString();
            // Sprawdzenie czy jest włączona drukarka
            if (!CheckPrt())
                return;

            // Only the title is bold; bold is switched off again before the date line, which then
            // prints condensed at normal weight.
            base.FontBold(true);

            // The numbering here differs from PrintTxtZst: here 3 is the period report and 4 is
            // per client, while there 3 is per client. An idx outside 0–7 prints no title, but the
            // date line below is still written.
            switch (idx)
            {
                // Sprzedaż dzienna
                case 0:
                    // Every title is centred with the same argument 80 passed to WriteLineCenter.
                    base.WriteLineCenter("SPRZEDAŻ DZIENNA", 80);
                    break;

                // Sprzedaż miesięczna
                case 1:
                    base.WriteLineCenter("SPRZEDAŻ MIESIĘCZNA", 80);
                    break;

                // Sprzedaż roczna
                case 2:
                    base.WriteLineCenter("SPRZEDAŻ ROCZNA", 80);
                    break;

                // Sprzedaż w okresie
                case 3:
                    base.WriteLineCenter("SPRZEDAŻ W OKRESIE", 80);
                    break;

                // Sprzedaż wg kontrahentów
                case 4:
                    base.WriteLineCenter("SPRZEDAŻ WG KLIENTÓW", 80);
                    break;

                // Sprzedaż wg towarów
                case 5:
                    base.WriteLineCenter("SPRZEDAŻ WG ARTYKUŁÓW", 80);
                    break;

                // Raport kasowy w okresie
                case 6:
                    base.WriteLineCenter("RAPORT KASOWY W OKRESIE", 80);
                    break;

                // Stan magazynowy
                case 7:
                    base.WriteLineCenter("STAN MAGAZYNOWY", 80);
                    break;
            }

            base.FontBold(false);
            base.FontCondensed(true);
            // data is the device's current date in short date format, taken when the header
            // prints, not the report's date range.
            base.WriteLine("Wydruk z dnia: " + data);
            base.FontCondensed(false);
        }
        #endregion WYDRUK TYTULU ZESTAWIENIA

        #region WYDRUK ZESTAWINIA TYPU TEXT
        /// <summary>Wydruk tekstowy zestawienia</summary>
        public void PrintTxtZst(DataTable table, int ZstType, DateTime begin, DateTime end)
        {
            // ZstType chooses both the caption and the layout code passed to PrintZst. Layout 0
            // has one key column plus quantity, net and gross. Layout 1 has two key columns joined
            // with a slash. Layout 2 has a label and one amount. Values outside 0–10 print
            // nothing, and because PrintZst is never reached the port is not closed.
            switch (ZstType)
            {
                // Sprzedaż dzienna
                case 0:     
                    PrintZst(0, table, begin, end, "Sprzedaż dzienna", "Dzień");
                    break;
                
                // Sprzedaż miesięczna
                case 1:
                    PrintZst(0, table, begin, end, "Sprzedaż miesięczna", "Miesiąc");
                    break;
 
                // Sprzedaż roczna
                case 2:
                    PrintZst(0, table, begin, end, "Sprzedaż roczna", "Rok");
                    break;
 
                // Sprzedaż wg kontrahentówv
                case 3:
                    PrintZst(0, table, begin, end, "Sprzedaż wg klientów", "Klient");
                    break;

                // Sprzedaż wg towarów
                case 4:
                    PrintZst(0, table, begin, end, "Sprzedaż wg towarów", "Towar");
                    break;

                // Sprzedaż wg dokumentów
                case 5:
                    PrintZst(0, table, begin, end, "Sprzedaż wg dokumentów", "Dokument");
                    break;
            
                // Sprzedaż wg płatności
                case 6:
                    PrintZst(0, table, begin, end, "Sprzedaż wg płatności", "Płatność");
                    break;
 
                // Sprzedaz wg dok/plat
                case 7:
                    // Layout 1 reads five columns: two key columns first, then quantity, net and
                    // gross.
                    PrintZst(1, table, begin, end, "Sprzedaż wg dokument/płatność", "Dokument/Płatność");
                    break;

                // Sprzedaz wg kart/plat
                case 8:
                    PrintZst(1, table, begin, end, "Sprzedaż wg klientów/płatności", "Klient/Płatność");
                    break;

                // Sprzedaz w okresie
                case 9:
                    // Layout 2 reads two columns, a label and an amount, so the period and cash
                    // tables must be shaped that way.
                    PrintZst(2, table, begin, end, "Sprzedaż w okresie", "Sprzedaż");
                    break;
                // Raport kasowy
                case 10:
                    PrintZst(2, table, begin, end, "Raport kasowy", "Płatność");
                    break;
            }
        }
        /// <summary>
        /// Ogólny wydruk zestawienia
        /// </summary>
        private void PrintZst(int typ, DataTable table, DateTime begin, DateTime end, string wg, string wgCaption)
        {
            // st holds the closing border line; it is filled only after a row is printed, so an
            // empty table ends with the header's lower border and no extra line.
            string st = "";
            string wr = "";
            string liczba = "";
            int i = 0;
            int page = 0;
            // pageCnt is overwritten with 44 rows per block below; page counts how many such
            // blocks have been passed while rows are written.
            int pageCnt = 99999;

            // Ustawienie ilości wierszy na stronie
            pageCnt = 44;

            base.FontCondensed(false);
            // Forces text mode in the shared prtType, so a later Print call on this object takes
            // the text path.
            base.prtType = 0;
 
            base.FontBig(true);
            // The report name goes out in large font, followed by the date range in normal size,
            // before condensed mode is set for the table header.
            base.WriteLine(wg);
            base.FontBig(false);
            // begin and end are formatted with the fixed pattern dd-MM-yyyy rather than the
            // culture's short date.
            base.WriteLine("W okresie od  " + begin.ToString("dd-MM-yyyy") + " do " + end.ToString("dd-MM-yyyy"));
            base.prtType = 0;
            base.FontCondensed(true);

            // Layouts 0 and 1 share one wide table: a 3-character row number, a 64-character key
            // and right-aligned columns of 12, 14 and 14 characters, with '|' between the cells.
            if (typ < 2)
            {
                // Wyrównanie wielkości wiersza
                if (wgCaption.Length > 64)
                    wgCaption = wgCaption.Substring(0, 64);
                // Cutting to 64 before padding makes the caption exactly 64 characters, so the
                // header cell lines up with the 64 dashes of the border.
                wgCaption = wgCaption.PadRight(64);

                base.WriteLine("+---+----------------------------------------------------------------+------------+--------------+--------------+");
                base.WriteLine(string.Format("|Lp.|{0}|    Ilość   |  Cena netto  |  Cena brutto |", wgCaption));
                base.WriteLine("+---+----------------------------------------------------------------+------------+--------------+--------------+");
                // Condensed mode is dropped after the header and turned back on for each row, so
                // every row line is written condensed.
                base.FontCondensed(false);

                // Pprzejście po wierszach
                foreach (DataRow row in table.Rows)
                {
                    // i and page move together. With pageCnt 44, when i reaches 44 page becomes 1,
                    // and the test below then checks 44 ≤ i < 88, so the row still prints. Rows
                    // therefore flow on without a break, and page only tracks which block of 44 is
                    // current.
                    if (i >= ((page + 1) * pageCnt)) page++;
                    if (i >= (page * pageCnt) && i < ((page + 1) * pageCnt))
                    {
                        // i is incremented before use, so numbering starts at 1 and the printed
                        // number is the row's 1-based position in the table.
                        i++;
                        base.FontCondensed(true);

                        liczba = i.ToString();
                        // The row number is right-aligned in 3 characters; PadLeft does not cut,
                        // so 1000 would widen that line by one character.
                        wr = "|" + liczba.PadLeft(3);

                        // typ 0 reads columns 0–3 as key, quantity, net and gross; typ 1 shifts
                        // the numbers one column to the right because columns 0 and 1 together
                        // form the key.
                        if (typ == 0)
                        {
                            // Nazwa dnia, miesiąca lub roku
                            liczba = row[0].ToString();
                            // Longer keys are cut to 64 characters so the row keeps the border's
                            // width.
                            if (liczba.Length > 64) liczba = liczba.Substring(0, 64);
                            wr = wr + "|" + liczba.PadRight(64);

                            // Ilość
                            liczba = CTools.GetDecimalFormatted(row[1].ToString());
                            // Numbers are formatted by CTools.GetDecimalFormatted and
                            // right-aligned with PadLeft; a formatted value longer than its column
                            // is kept whole and pushes the later separators right.
                            wr = wr + "|" + liczba.PadLeft(12);

                            // Cena Netto
                            liczba = CTools.GetDecimalFormatted(row[2].ToString());
                            wr = wr + "|" + liczba.PadLeft(14);

                            // Cena Brutto
                            liczba = CTools.GetDecimalFormatted(row[3].ToString());
                            wr = wr + "|" + liczba.PadLeft(14);
                        }
                        else
                        {
                            // Nazwa dnia, miesiąca lub roku
                            liczba = row[0].ToString() + "/" + row[1].ToString();
                            // Both key parts are joined first and the result is cut as a whole, so
                            // "A" and "B" give "A/B", and a long first part can push the second
                            // part off entirely.
                            if (liczba.Length > 64) liczba = liczba.Substring(0, 64);
                            wr = wr + "|" + liczba.PadRight(64);

                            // Ilość
                            liczba = CTools.GetDecimalFormatted(row[2].ToString());
                            wr = wr + "|" + liczba.PadLeft(12);

                            // Cena Netto
                            liczba = CTools.GetDecimalFormatted(row[3].ToString());
                            wr = wr + "|" + liczba.PadLeft(14);

                            // Cena Brutto
                            liczba = CTools.GetDecimalFormatted(row[4].ToString());
                            wr = wr + "|" + liczba.PadLeft(14);
                        }
                        // The closing bar completes six separators around 3, 64, 12, 14 and 14
                        // content characters, matching the '+' positions of the border line.
                        wr = wr + "|";

                        base.WriteLine(wr);
                        // Setting the border here records that at least one row was written, which
                        // the closing step checks.
                        st = "+---+----------------------------------------------------------------+------------+--------------+--------------+";
                    }
                    else
                        i++;
                }
            }
            else
            {
                // Wyrównanie wielkości wiersza
                if (wgCaption.Length > 20)
                    wgCaption = wgCaption.Substring(0, 20);
                // The narrow layout has a 3-character number, a 20-character label and a
                // 20-character amount; captions and labels over 20 characters are cut.
                wgCaption = wgCaption.PadRight(20);

                WriteLine("+---+--------------------+--------------------+");
                // The caption cell is padded to 20 characters so it sits between the same '|'
                // positions as the label cells below.
                WriteLine(string.Format("|Lp.|{0}| Kwota (zł)         |", wgCaption));
                WriteLine("+---+--------------------+--------------------+");
                base.FontCondensed(false);

                // Pprzejście po wierszach
                foreach (DataRow row in table.Rows)
                {
                    if (i >= ((page + 1) * pageCnt)) page++;
                    if (i >= (page * pageCnt) && i < ((page + 1) * pageCnt))
                    {
                        i++;

                        liczba = i.ToString();

                        base.FontCondensed(true);

                        wr = "|" + liczba.PadLeft(3);

                        // Nazwa sprzedaży lub płatności
                        liczba = row[0].ToString();
                        // Labels longer than 20 characters are cut, so long payment or sale names
                        // lose their ending.
                        if (liczba.Length > 20) liczba = liczba.Substring(0, 20);
                        wr = wr + "|" + liczba.PadRight(20);

                        // Kwota
                        liczba = CTools.GetDecimalFormatted(row[1].ToString());
                        // The amount is right-aligned in 20 characters, under the " Kwota (zł)"
                        // header cell.
                        wr = wr + "|" + liczba.PadLeft(20);

                        wr = wr + "|";

                        base.WriteLine(wr);
                        st = "+---+--------------------+--------------------+";
                    }
                    else
                        i++;
                }
            }
            // The closing border is written only when st was set by at least one printed row.
            if (st.Length > 0)
                base.WriteLine(st);

            base.FontCondensed(false);
            // The end sequence feeds a line and a page, resets and shuts down the printer and
            // closes the port, so the table must be the last output of this print job;
            // PrintZstHeader output has to come before it.
            base.LineFeed();
            base.FormFeed();
            base.Reset();
            base.ShutDown();
            base.prt.ClosePort();
        }
        #endregion WYDRUK ZESTAWINIA TYPU TEXT

        #region WYDRUK ZESTAWIENIA NA DRUKARCE GFX
        /// <summary>Wydruk danych na drukarce</summary>
        private void PrintGfx(DateTime DateStart, DateTime DateEnd, int idx)
        {
            // The issue date is built from the local time as day-month-year without zero padding,
            // so day 5 and month 3 give "5-3-" followed by the year. datas and datae use
            // year-month-day order with the same unpadded numbers.
            DateTime czas = System.DateTime.Now;
            DateTime intTime = czas.ToLocalTime();
            string data = intTime.Day + "-" + intTime.Month + "-" + intTime.Year;
            string datas = DateStart.Year + "-" + DateStart.Month + "-" + DateStart.Day;
            string datae = DateEnd.Year + "-" + DateEnd.Month + "-" + DateEnd.Day;

            // A new PrinterCE is created for each printout and also assigned to prce; the finally
            // block at the end shuts it down.
            FieldSoftware.PrinterCE_NetCF.PrinterCE prt = prce = new PrinterCE();

            // Pobranie i ustawienie drukarki
            prt.SelectPrinter(true);
            prt.PrOrientation = PrinterCE_Base.ORIENTATION.PORTRAIT;
            // All coordinates and sizes below are in centimetres because ScaleMode is set to
            // CENTIMETERS.
            prt.ScaleMode = PrinterCE_Base.MEASUREMENT_UNITS.CENTIMETERS;
            prt.PrLeftMargin = 1.27;
            prt.PrTopMargin = 1.778;
            prt.PrRightMargin = 1.27;
            prt.PrBottomMargin = 1.778;
            prt.DrawWidth = 0.02032;
            // Right and bottom justification make the x and y given to DrawText the right-hand and
            // bottom anchor of the text. Several reports switch horizontal justification per
            // column, and the signature block resets it to left.
            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_RIGHT;
            prt.JustifyVert = PrinterCE_Base.JUSTIFY_VERT.JUSTIFY_BOTTOM;

            // Wydruk stopki
            prt.DrawLine(0, 25.908, 19.304, 25.908);
            prt.FontSize = 6;
            // The footer text is small and right-justified, ending at x 18.034 just below the
            // footer rule.
            prt.DrawText("BELLAZA Software", 18.034, 26.035);

            // Wydruk nagłowka
            prt.FontSize = 10;
            // The label is always "Strona 1" on the first page; later page numbers come from
            // NewPage, which receives the counter and returns the new value.
            prt.DrawText("Strona 1", 0.762, 0.3175);
            prt.DrawText("Data wystawienia " + data, 17.526, 0.3175);

            // Wydruk tematu i pozycji
            prt.FontSize = 20;
            // pos is the vertical cursor shared by every report and by the signature block. It
            // starts at 5.334, the baseline of the column header row, and each record moves it
            // down by 0.508.
            double pos = 5.334;
            string st = "";
            // p numbers the records from 1 within the chosen report.
            int p = 0;
            double xx = 10.668;
            double y1 = 5.08;
            string wi = "";
            int page = 1;
            try
            {
                // idx selects one of eight reports (0–7). Each report runs its own query into the
                // shared CBase.rdr, draws its rows and closes the reader. Any other value only
                // shows a message.
                switch (idx)
                {
                    // Sprzedaż miesięczna
                    case 1:
                        prt.DrawText("Sprzedaż miesięczna", 9.144, 1.778);

                        // Monthly totals: CONVERT style 120 renders the date as yyyy-mm-dd
                        // hh:mi:ss, so NVARCHAR(7) keeps "yyyy-mm" and the rows group per month.
                        // S1 is the net after the percentage discount, rounded to 2 places, times
                        // quantity. S2 also applies VAT, counting -1 as 0. Example without
                        // discount: net 10.00, VAT 23, quantity 2 gives S1 20.00 and S2 24.60;
                        // with VAT -1, S2 is 20.00. Only lines whose status is not -1, on
                        // documents with type below 4, inside the date range, are counted.
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "CONVERT(NVARCHAR(7),dok_DataWyst,120) AS D1, " +
                                "SUM(ROUND(doe_Netto*(1-doe_Rabat/100),2)*doe_Ilosc) AS S1," +
                                "SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100),2)*(1+(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*doe_Ilosc) AS S2," +
                                "SUM(doe_Ilosc) AS S3 " +
                            "FROM " +
                                "doe_DokElementy INNER JOIN dok_Dokumenty " +
                                "ON doe_DokId = dok_Id " +
                            "WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                            "GROUP BY CONVERT(NVARCHAR(7),dok_DataWyst,120)");
 
                        st = "";
                        wi = "";
                        p = 0;
                        y1 = 5.08;
                        prt.DrawText("\n\n");

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            prt.FontSize = 11;
                            // xx is reset to 0, so the column offsets below are absolute x
                            // positions.
                            xx = 0;
                            p++;
                            // y1 is the top of the row's cell, half a step above the previous
                            // baseline. For the first record y1 = 5.334 − 0.254 = 5.08 and pos =
                            // 5.842, so the cell runs from 5.08 down to 6.1214.
                            y1 = pos - 0.254;
                            pos = pos + 0.508;
                            // Ilosc wierszy na stronie wydruku
                            if (pos >= 20.828)
                            {
                                // The page breaks when the cursor reaches 20.828. Starting at
                                // 5.334 and stepping by 0.508, the 31st record gives 21.082, so 30
                                // records fit on the first page. NewPage returns the new page
                                // number, and the cursor restarts at 1.524 with a rule drawn just
                                // below it.
                                page = NewPage(page);
                                pos = 1.524;
                                prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                            }
                            wi = p.ToString();
                            // With right justification, the number ends at x 0.381 inside the
                            // first column, and every value below ends at its own offset.
                            prt.DrawText(wi, xx + 0.381, pos);
                            
                            // Nazwa miesiąca
                            wi = CBase.rdr["D1"].ToString();
                            // Keys longer than 32 characters are cut so they stay inside their
                            // column.
                            if (wi.Length > 32) wi = wi.Substring(0, 32);
                            prt.DrawText(wi, xx + 2.9972, pos);
                            
                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            prt.DrawText(wi, (xx + 8.128), pos);
                            
                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            prt.DrawText(wi, (xx + 12.446), pos);
                            
                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            prt.DrawText(wi, (xx + 17.018), pos);

                            // Six vertical lines mark the column borders from the cell top y1 to
                            // 0.2794 below the baseline, and the horizontal line closes the bottom
                            // of the cell.
                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            prt.DrawLine(1.524, y1, 1.524, pos + 0.2794);
                            prt.DrawLine(5.842, y1, 5.842, pos + 0.2794);
                            prt.DrawLine(9.906, y1, 9.906, pos + 0.2794);
                            prt.DrawLine(14.986, y1, 14.986, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();

                        prt.FontSize = 11;
                        // The header box and captions are drawn after the loop at the fixed band
                        // 5.08–5.6642, the space the starting cursor value leaves above the first
                        // record's baseline at 5.842.
                        prt.DrawRect(0, 5.08, 19.304, 5.6642);

                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Miesiąc", 2.9972, 5.334);
                        prt.DrawText("Ilość", 8.128, 5.334);
                        prt.DrawText("Cena netto", 12.446, 5.334);
                        prt.DrawText("Cena brutto", 17.0688, 5.334);
                        break;

                    // Sprzedaż dzienna
                    case 0:
                        // Daily totals use the same sums and filter as the monthly report, grouped
                        // on CONVERT(NVARCHAR(10),…,120), which keeps "yyyy-mm-dd".
                        prt.DrawText("Sprzedaż dzienna", 9.144, 1.778);

                        // Wydruk rekordów
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "CONVERT(NVARCHAR(10),dok_DataWyst,120) AS D1, " +
                                "SUM(ROUND(doe_Netto*(1-doe_Rabat/100),2)*doe_Ilosc) AS S1," +
                                "SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100),2)*(1+(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*doe_Ilosc) AS S2," +
                                "SUM(doe_Ilosc) AS S3 " +
                            "FROM " +
                                "doe_DokElementy INNER JOIN dok_Dokumenty " +
                                "ON doe_DokId = dok_Id " +
                            "WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                            "GROUP BY CONVERT(NVARCHAR(10),dok_DataWyst,120)");

                        wi = "";
                        st = "";
                        p = 0;
                        // xx 10.668 is the right anchor for the whole row, which this report
                        // builds as one padded string instead of separately placed values.
                        xx = 10.668;
                        y1 = 5.08;

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            prt.FontSize = 11;

                            p++;
                            y1 = pos - 0.254;
                            pos = pos + 0.508;
                            
                            // Ilosc wierszy na stronie wydruku
                            if (pos >= 20.828)
                            {
                                // The page break follows the same rule as the monthly report: it
                                // is tested after the cursor moves, with 30 records on the first
                                // page.
                                page = NewPage(page);
                                pos = 1.524;
                                prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                            }

                            // Lengths are taken from the raw values, before truncation and number
                            // formatting, and are subtracted from fixed widths so that shorter
                            // values get more trailing spaces.
                            int lln1 = CBase.rdr["D1"].ToString().Length;

                            int lln2 = CBase.rdr["S3"].ToString().Length;

                            int lln3 = CBase.rdr["S1"].ToString().Length;

                            int lln = p.ToString().Length;

                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            // For p = 1, "1" is padded to 22 characters; for p = 10, "10" is
                            // padded to 21.
                            st = wi.PadRight(23 - lln);
                            
                            // Nazwa dnia, miesiąca lub roku
                            wi = CBase.rdr["D1"].ToString();
                            if (wi.Length > 17) wi = wi.Substring(0, 17);
                            // A 10-character day key gets width 33 − 10 = 23, that is 13 trailing
                            // spaces after it.
                            st = st + wi.PadRight(33 - lln1);

                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            st = st + wi.PadRight(33 - lln2);

                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            st = st + wi.PadRight(73 - lln3);

                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            // The gross value is padded to 50 characters, so trailing spaces are
                            // part of the right-justified string that ends at xx.
                            st = st + wi.PadRight(50);
                            
                            // Wydruk wiersza
                            prt.DrawText(st, xx, pos);
                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            // The daily layout's borders sit at 2.032, 5.08, 7.874 and 13.716,
                            // between the outer edges 0 and 19.304.
                            prt.DrawLine(2.032, y1, 2.032, pos + 0.2794);
                            prt.DrawLine(5.08, y1, 5.08, pos + 0.2794);
                            prt.DrawLine(7.874, y1, 7.874, pos + 0.2794);
                            prt.DrawLine(13.716, y1, 13.716, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();

                        // Wydruk tytułu
                        prt.FontSize = 11;

                        // The header row gets its own vertical separators at the same x values as
                        // the row cells, so the captions sit in the matching columns.
                        prt.DrawRect(0, 5.08, 19.304, 5.6642);
                        prt.DrawLine(2.032, 5.08, 2.032, 5.6642);
                        prt.DrawLine(5.08, 5.08, 5.08, 5.6642);
                        prt.DrawLine(7.874, 5.08, 7.874, 5.6642);
                        prt.DrawLine(13.716, 5.08, 13.716, 5.6642);

                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Dzień", 3.302, 5.334);
                        prt.DrawText("Ilość", 6.35, 5.334);
                        prt.DrawText("Cena netto", 9.906, 5.334);
                        prt.DrawText("Cena brutto", 16.002, 5.334);
                        break;

                    // Sprzedaż roczna
                    case 2:
                        // Yearly totals: NVARCHAR(4) of the style-120 date keeps only "yyyy";
                        // otherwise the sums and filter are the same as in the monthly report.
                        prt.DrawText("Sprzedaż roczna", 9.144, 1.778);

                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "CONVERT(NVARCHAR(4),dok_DataWyst,120) AS D1, " +
                                "SUM(ROUND(doe_Netto*(1-doe_Rabat/100),2)*doe_Ilosc) AS S1," +
                                "SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100),2)*(1+(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*doe_Ilosc) AS S2," +
                                "SUM(doe_Ilosc) AS S3 " +
                            "FROM " +
                                "doe_DokElementy INNER JOIN dok_Dokumenty " +
                                "ON doe_DokId = dok_Id " +
                            "WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                            "GROUP BY CONVERT(NVARCHAR(4),dok_DataWyst,120)");
                        st = "";
                        wi = "";
                        p = 0;
                        xx = 10.668;
                        y1 = 5.08;

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            prt.FontSize = 11;

                            p++;
                            // Cell geometry matches the daily report: the top sits half a step
                            // above the previous baseline and the row advances by 0.508.
                            y1 = pos - 0.254;
                            pos = pos + 0.508;

                            int lln1 = CBase.rdr["D1"].ToString().Length;

                            int lln2 = CBase.rdr["S3"].ToString().Length;

                            int lln3 = CBase.rdr["S1"].ToString().Length;

                            int lln = p.ToString().Length;

                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            // The pad widths 26, 30, 36 and 70 shift the columns for the yearly
                            // layout; a 4-character year gets width 30 − 4 = 26.
                            st = wi.PadRight(26 - lln);
                            
                            // Nazwa dnia, miesiąca lub roku
                            wi = CBase.rdr["D1"].ToString();
                            if (wi.Length > 17) wi = wi.Substring(0, 17);
                            st = st + wi.PadRight(30 - lln1);

                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            st = st + wi.PadRight(36 - lln2);

                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            st = st + wi.PadRight(70 - lln3);

                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            st = st + wi.PadRight(50);
 
                            // Wydruk wiersza
                            prt.DrawText(st, xx, pos);
                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            prt.DrawLine(2.032, y1, 2.032, pos + 0.2794);
                            prt.DrawLine(5.08, y1, 5.08, pos + 0.2794);
                            prt.DrawLine(7.874, y1, 7.874, pos + 0.2794);
                            prt.DrawLine(13.716, y1, 13.716, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();

                        // Wydruk tytułu
                        prt.FontSize = 11;

                        prt.DrawRect(0, 5.08, 19.304, 5.6642);
                        prt.DrawLine(2.032, 5.08, 2.032, 5.6642);
                        prt.DrawLine(5.08, 5.08, 5.08, 5.6642);
                        prt.DrawLine(7.874, 5.08, 7.874, 5.6642);
                        prt.DrawLine(13.716, 5.08, 13.716, 5.6642);

                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Rok", 3.302, 5.334);
                        prt.DrawText("Ilość", 6.35, 5.334);
                        prt.DrawText("Cena netto", 9.906, 5.334);
                        prt.DrawText("Cena brutto", 16.002, 5.334);
                        break;

                    // Sprzedaż w okresie
                    case 3:
                        // Period total: with no GROUP BY, the aggregate query yields a single row
                        // covering the whole date range.
                        prt.DrawText("Sprzedaż w okresie", 9.144, 1.778);

                        // Wydruk rekordów
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "SUM(ROUND(doe_Netto*(1-doe_Rabat/100),2)*doe_Ilosc) AS S1," +
                                "SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100),2)*(1+(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*doe_Ilosc) AS S2," +
                                "SUM(doe_Ilosc) AS S3 " +
                            "FROM " +
                                "doe_DokElementy INNER JOIN dok_Dokumenty " +
                                "ON doe_DokId = dok_Id " +
                            "WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd));

                        st = "";
                        wi = "";
                        p = 0;
                        xx = 10.668;
                        y1 = 5.08;

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            prt.FontSize = 11;

                            p++;
                            // With one result row, the cell spans from 5.08 to 6.1214 and the
                            // values sit on the baseline 5.842.
                            y1 = pos - 0.254;
                            pos = pos + 0.508;

                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            prt.DrawText(wi, 0.381, pos);

                            // Okres
                            wi = datas + " do " + datae;
                            // The period column shows datas and datae, the unpadded year-month-day
                            // strings built at the start of the method.
                            prt.DrawText(wi, 3.0988, pos);

                            // Centre justification applies to the three numbers at x 7.6, 13.5 and
                            // 19. It stays in force after this report until the signature block
                            // sets left justification.
                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_CENTRE;

                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            prt.DrawText(wi, 7.6, pos);

                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            prt.DrawText(wi, 13.5, pos);

                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            prt.DrawText(wi, 19, pos);
                            
                            // Wydruk wiersza
                            prt.DrawText(st, xx, pos);
                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            prt.DrawLine(1.27, y1, 1.27, pos + 0.2794);
                            prt.DrawLine(5.08, y1, 5.08, pos + 0.2794);
                            prt.DrawLine(7.874, y1, 7.874, pos + 0.2794);
                            prt.DrawLine(13.716, y1, 13.716, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();

                        // Wydruk tytułu
                        prt.FontSize = 11;

                        prt.DrawRect(0, 5.08, 19.304, 5.6642);
                        prt.DrawLine(1.27, 5.08, 1.27, 5.6642);
                        prt.DrawLine(5.08, 5.08, 5.08, 5.6642);
                        prt.DrawLine(7.874, 5.08, 7.874, 5.6642);
                        prt.DrawLine(13.716, 5.08, 13.716, 5.6642);

                        prt.DrawText("Lp.", 0.7, 5.334);
                        prt.DrawText("Okres", 3.5, 5.334);
                        prt.DrawText("Ilość", 6.8, 5.334);
                        prt.DrawText("Cena netto", 11.5, 5.334);
                        prt.DrawText("Cena brutto", 17.0, 5.334);
                        break;

                    // Sprzedaż wg kontrahentów
                    case 4:
                        // Per-customer totals: lines are joined to their document and the
                        // document's customer and grouped by customer name, so customers sharing a
                        // name are summed together.
                        prt.DrawText("Sprzedaż wg kontrahentów", 9.144, 1.778);

                        // Wydruk rekordów
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "knt_Nazwa AS D1, " +
                                "SUM(ROUND(e.doe_Netto*(1-e.doe_Rabat/100),2)*e.doe_Ilosc) AS S1," +
                                "SUM(ROUND(ROUND(e.doe_Netto*(1-e.doe_Rabat/100),2)*" +
                                "(1 + (CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*e.doe_Ilosc) AS S2," +
                                "SUM(e.doe_Ilosc) AS S3 " +
                            "FROM " +
                                "doe_DokElementy e INNER JOIN dok_Dokumenty d " +
                                "ON e.doe_DokId = d.dok_Id INNER JOIN knt_Kontrahenci k " +
                                "ON d.dok_Knt = k.knt_Id " +
                            "WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                            "GROUP BY knt_Nazwa");

                        wi = "";
                        p = 0;
                        y1 = 5.08;

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            prt.FontSize = 11;
                            xx = 0;
                            p++;
                            y1 = pos - 0.254;
                            pos = pos + 0.508;
                            
                            // Ilosc wierszy na stronie wydruku
                            if (pos >= 20.828)
                            {
                                // The page break follows the same rule as the monthly report: it
                                // is tested after the cursor moves, with 30 records on the first
                                // page.
                                page = NewPage(page);
                                pos = 1.524;
                                prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                            }

                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            prt.DrawText(wi, xx + 0.381, pos);

                            // Kontrahent
                            wi = CBase.rdr["D1"].ToString();
                            // Przycięcie nazwy do 32 znaków - bez tego na wydruku wychodzi poza lini
                            if (wi.Length > 32) wi = wi.Substring(0, 32);
                            // The name is right-justified, ending at 4.5212, inside the column
                            // bounded by 1.016 and 8.382.
                            prt.DrawText(wi, xx + 4.5212, pos);

                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            prt.DrawText(wi, (xx+9.652), pos);

                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            prt.DrawText(wi, (xx + 13.208), pos);

                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            prt.DrawText(wi, (xx + 17.018), pos);

                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            prt.DrawLine(1.016, y1, 1.016, pos + 0.2794);
                            prt.DrawLine(8.382, y1, 8.382, pos + 0.2794);
                            prt.DrawLine(11.176, y1, 11.176, pos + 0.2794);
                            prt.DrawLine(14.986, y1, 14.986, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();

                        // Wydruk tytułu
                        prt.FontSize = 11;

                        // As in the monthly report, the header box is drawn after the rows, at the
                        // fixed band 5.08–5.6642.
                        prt.DrawRect(0, 5.08, 19.304, 5.6642);

                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Kontrahent", 3.5052, 5.334);
                        prt.DrawText("Ilość", 9.652, 5.334);
                        prt.DrawText("Cena netto", 13.208, 5.334);
                        prt.DrawText("Cena brutto", 17.0688, 5.334);

                        break;

                    // Sprzedaż wg towarów
                    case 5:
                        // The per-product report switches to left justification so the row number
                        // and product name start at their x offsets; the numbers are switched to
                        // right justification one row at a time.
                        prt.DrawText("Sprzedaż wg Towarów", 10.16, 1.778);
                        prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                        // Warunek where wylicznay indywidualnie w zależności od parametru
                        string st1 = "" +
                            "  WHERE doe_Status <> -1 AND dok_Typ<4 AND dok_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                            "GROUP BY twr_Nazwa";

                        // Wydruk rekordów
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT twr_Nazwa AS D1, " +
                            "SUM(ROUND(e.doe_Netto*(1-e.doe_Rabat/100),2)*e.doe_Ilosc) AS S1, " +
                            "SUM(ROUND(ROUND(e.doe_Netto*(1-e.doe_Rabat/100),2)* " +
                            "(1 + " + CTools.GetVat() + "/100.0),2)*e.doe_Ilosc) AS S2, " +
                            "SUM(e.doe_Ilosc) AS S3 " +
                            "FROM " +
                            "doe_DokElementy e INNER JOIN dok_Dokumenty d " +
                            "ON e.doe_DokId = d.dok_Id INNER JOIN twr_Towary t " +
                            "ON e.doe_TwrId = t.twr_Id " + st1);

                        // The query groups by product name. The gross column uses the value from
                        // CTools.GetVat(), spliced into the SQL text, for every line in place of
                        // each line's doe_Vat, so that call must return text that is valid inside
                        // the expression.
                        wi = "";
                        p = 0;
                        y1 = 5.08;

                        // Unlike reports 0–4, the column header is drawn before the loop, at
                        // 5.08–5.6642.
                        prt.FontSize = 11;
                        prt.DrawRect(0, 5.08, 19.304, 5.6642);
                        prt.DrawLine(1.016, 5.08, 1.016, 5.6642);
                        prt.DrawLine(8.382, 5.08, 8.382, 5.6642);
                        prt.DrawLine(11.176, 5.08, 11.176, 5.6642);
                        prt.DrawLine(14.986, 5.08, 14.986, 5.6642);

                        // Left justification is active here, so the captions start at their x
                        // positions instead of ending there.
                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Towar", 3.5052, 5.334);
                        prt.DrawText("Ilość", 9.271, 5.334);
                        prt.DrawText("Cena netto", 12.446, 5.334);
                        prt.DrawText("Cena brutto", 16.3068, 5.334);

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            // Rows use font size 9 while the header used 11, so more text fits in
                            // each cell.
                            prt.FontSize = 9;
                            xx = 0;
                            p++;

                            // Ilosc wierszy na stronie wydruku
                            if (pos >= 20.828)
                            {
                                // Here the break is tested before the cursor moves, so after a
                                // break the cell starts from the reset cursor: y1 = 1.524 + 0.2032
                                // = 1.7272 and the text goes at 2.032. Records 1–31 fit on the
                                // first page, because the 31st starts from 20.574, below the
                                // 20.828 limit.
                                page = NewPage(page);
                                pos = 1.524;
                                prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                            }

                            // The cell top sits 0.2032 below the previous baseline; for the first
                            // record y1 = 5.5372 and pos = 5.842.
                            y1 = pos + 0.2032;
                            pos = pos + 0.508;
 
                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            prt.DrawText(wi, xx + 0.381, pos);

                            // Towar
                            wi = CBase.rdr["D1"].ToString();
                            // Przycięcie towaru dla wydruku
                            if (wi.Length > 32) wi = wi.Substring(0, 32);
                            prt.DrawText(wi, xx + 1.2192, pos);

                            // The numbers are drawn right-justified, and then left justification
                            // is restored for the next row's number and name.
                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_RIGHT;

                            // Ilość
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S3"].ToString());
                            prt.DrawText(wi, (xx + 9.652), pos);

                            // Cena Netto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S1"].ToString());
                            prt.DrawText(wi, (xx + 13.208), pos);

                            // Cena Brutto
                            wi = CTools.GetDecimalFormatted(CBase.rdr["S2"].ToString());
                            prt.DrawText(wi, (xx + 17.018), pos);

                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                            prt.DrawLine(0, y1, 0, pos + 0.2794);
                            prt.DrawLine(1.016, y1, 1.016, pos + 0.2794);
                            prt.DrawLine(8.382, y1, 8.382, pos + 0.2794);
                            prt.DrawLine(11.176, y1, 11.176, pos + 0.2794);
                            prt.DrawLine(14.986, y1, 14.986, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();
                        break;

                    // Przejechane kilometry
                    case 6:
                        // Trip log report: one row per pra_Praca record whose start date falls in
                        // the range, ordered by start date, showing start and end times and start
                        // and end odometer values without any aggregation.
                        prt.DrawText("Przejechane kilometry", 10.414, 1.778);
                        prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                        // Wydruk rekordów
                        CBase.rdr = CBase.GetReader("" +
                            "SELECT " +
                                "pra_DataRozp AS Rozpoczeto," +
                                "pra_DataZak AS Zakonczono," +
                                "pra_KmRozp AS Start," +
                                "pra_KmZak AS Stop " +
                                "FROM pra_Praca WHERE " +
                                "pra_DataRozp " + CTools.GetSqlBetween(DateStart, DateEnd) + " " +
                                "ORDER BY pra_DataRozp");

                        wi = "";
                        p = 0;
                        y1 = 5.08;
                        prt.FontSize = 11;
                        prt.DrawRect(0, 5.08, 19.304, 5.6642);
                        prt.DrawLine(1.016, 5.08, 1.016, 5.6642);
                        prt.DrawLine(5.842, 5.08, 5.842, 5.6642);
                        prt.DrawLine(11.176, 5.08, 11.176, 5.6642);
                        prt.DrawLine(14.986, 5.08, 14.986, 5.6642);

                        prt.DrawText("Lp.", 0.508, 5.334);
                        prt.DrawText("Rozpoczęto", 2.286, 5.334);
                        prt.DrawText("Zakończono", 7.747, 5.334);
                        prt.DrawText("Statr", 12.7, 5.334);
                        prt.DrawText("Stop", 16.5608, 5.334);

                        // Przechodzenie po rekordach
                        while (CBase.rdr.Read())
                        {
                            // Rows use font size 9 and the same before-move page-break test as the
                            // per-product report.
                            prt.FontSize = 9;
                            xx = 0;
                            p++;

                            // Ilosc wierszy na stronie wydruku
                            if (pos >= 20.828)
                            {
                                page = NewPage(page);
                                pos = 1.524;
                                prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                            }

                            y1 = pos + 0.2032;
                            pos = pos + 0.508;

                            // Liczba porządkowa wiersza
                            wi = p.ToString();
                            prt.DrawText(wi, xx + 0.381, pos);

                            // From here the values are right-justified to end at their x offsets;
                            // left justification returns before the borders are drawn.
                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_RIGHT;

                            // Rozpoczęto
                            wi = CBase.rdr["Rozpoczeto"].ToString();
                            // The start value is drawn in the reader's own text form, without
                            // number formatting.
                            prt.DrawText(wi, xx + 2.921, pos);

                            // Zakończono
                            wi = CTools.GetDecimalFormatted(CBase.rdr["Zakonczono"].ToString());
                            prt.DrawText(wi, (xx + 8.382), pos);

                            // Km rozp
                            wi = CTools.GetDecimalFormatted(CBase.rdr["Start"].ToString());
                            prt.DrawText(wi, (xx + 13.081), pos);

                            // Kn zakońca
                            wi = CTools.GetDecimalFormatted(CBase.rdr["Stop"].ToString());
                            prt.DrawText(wi, (xx + 17.018), pos);

                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                            prt.DrawLine(0, y1, 0, pos + 0.11);
                            prt.DrawLine(1.016, y1, 1.016, pos + 0.2794);
                            prt.DrawLine(5.842, y1, 5.842, pos + 0.2794);
                            prt.DrawLine(11.176, y1, 11.176, pos + 0.2794);
                            prt.DrawLine(14.986, y1, 14.986, pos + 0.2794);
                            prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                            prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                        }
                        // Zamknięcie readera
                        CBase.rdr.Close();
                        break;

                    // Raport kasowy
                    case 7:
                        {
                            // Cash report, built from three rows joined with UNION ALL. "Pobrano"
                            // sums kas_Kwota where kas_Typ is 0. "Wydano" sums it where kas_Typ is
                            // 1. "Saldo" sums every kas_Kasa row in the range regardless of type.
                            // Each amount is rounded to 2 places before summing.
                            prt.DrawText("Raport kasowy", 9.906, 1.778);
                            prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                            // Wydruk rekordów
                            CBase.rdr = CBase.GetReader("" +
                                "SELECT 'Pobrano' AS [Płatność],SUM(ROUND(kas_Kwota,2)) AS [Kwota zł] " +
                                "FROM kas_Kasa WHERE kas_Typ=0 AND kas_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) +
                                " UNION ALL " +
                                "SELECT 'Wydano' AS [Płatność],SUM(ROUND(kas_Kwota,2)) AS [Kwota zł] " +
                                "FROM kas_Kasa WHERE kas_Typ=1 AND kas_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd) +
                                " UNION ALL " +
                                "SELECT 'Saldo' AS [Płatność],SUM(ROUND(kas_Kwota,2)) AS [Kwota zł] " +
                                "FROM kas_Kasa WHERE kas_DataWyst " + CTools.GetSqlBetween(DateStart, DateEnd));

                            wi = "";
                            p = 0;
                            y1 = 5.08;
                            prt.FontSize = 11;
                            prt.DrawRect(0, 5.08, 19.304, 5.6642);
                            prt.DrawLine(1.016, 5.08, 1.016, 5.6642);
                            // This report has only three columns: number, payment label and
                            // amount.
                            prt.DrawLine(5.842, 5.08, 5.842, 5.6642);

                            prt.DrawText("Lp.", 0.508, 5.334);
                            prt.DrawText("Płatność", 2.286, 5.334);
                            prt.DrawText("Kwota zł", 7.747, 5.334);

                            // Przechodzenie po rekordach
                            while (CBase.rdr.Read())
                            {
                                prt.FontSize = 9;
                                xx = 0;
                                p++;

                                // Ilosc wierszy na stronie wydruku
                                if (pos >= 20.828)
                                {
                                    page = NewPage(page);
                                    pos = 1.524;
                                    // After a break this report also prints the new page number at
                                    // the top left; left justification is active at this point, so
                                    // the text starts at x 0.
                                    prt.DrawText("Strona " + page, 0, 0.3175);
                                    prt.DrawLine(0, pos + 0.2413, 19.304, pos + 0.2413);
                                }

                                y1 = pos + 0.2032;
                                pos = pos + 0.508;

                                // Liczba porządkowa wiersza
                                wi = p.ToString();
                                prt.DrawText(wi, xx + 0.381, pos);

                                prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_RIGHT;

                                // Płatność
                                wi = CBase.rdr["Płatność"].ToString();
                                // Reader columns are looked up by the bracketed aliases from the
                                // query, Polish characters included, so the names must match the
                                // SQL exactly.
                                prt.DrawText(wi, xx + 2.921, pos);

                                // Kwota
                                wi = CTools.GetDecimalFormatted(CBase.rdr["Kwota zł"].ToString());
                                prt.DrawText(wi, (xx + 8.382), pos);

                                prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                                prt.DrawLine(0, y1, 0, pos + 0.2794);
                                prt.DrawLine(1.016, y1, 1.016, pos + 0.2794);
                                prt.DrawLine(5.842, y1, 5.842, pos + 0.2794);
                                prt.DrawLine(19.304, y1, 19.304, pos + 0.2794);
                                prt.DrawLine(0, pos + 0.2794, 19.304, pos + 0.2794);
                            }
                            // Zamknięcie readera
                            CBase.rdr.Close();
                            break;
                        }
                   // Nieznaleziono zestawienia
                   default:
                        // An unknown idx only shows a message; execution still continues to the
                        // signature block and EndDoc below.
                        CMessages.MessageOk("Wybierz zestawienie z listy.");
                        break;
                }

                // Shared by every report: font 9 and left justification for the signature block,
                // placed 3.048 below the last cursor position so it follows the final row.
                prt.FontSize = 9;
                prt.JustifyHoriz = PrinterCE_Base.JUSTIFY_HORIZ.JUSTIFY_LEFT;

                // Wydruk stopki
                prt.DrawLine(0, pos + 3.048, 7.366, pos + 3.048);
                prt.DrawLine(11.9126, pos + 3.048, 19.177, pos + 3.048);
                prt.DrawText("Podpis osoby uprawnionej do wystawienia dokumentu", 0, pos + 3.302);
                prt.DrawText("Podpis osoby uprawnionej do otrzymania dokumentu", 12.0142, pos + 3.302);
                // EndDoc finishes the document and is reached only when nothing above threw.
                prt.EndDoc();
            }
            catch (PrinterCEException)
            {
                // Only PrinterCE failures are caught and reported; other exceptions, such as query
                // errors, reach the caller after the finally block runs.
                CMessages.MessageError("Błąd podczas drukowania!");
            }
            finally
            {
                // CBase.rdr is shared, so whatever reader it holds is closed here, which covers a
                // loop interrupted by an exception. ShutDown ends the PrinterCE session whether or
                // not printing succeeded.
                if (CBase.rdr != null) CBase.rdr.Close();
                prt.ShutDown();
            }
        }

        #endregion WYDRUK ZESTAWIENIA NA DRUKARCE GFX
    }
}
