/*
 * Text half of CPrintDok: prints the sales document that Print() has read, on a text printer
 * (ESC/P through AsciiCE, or the file port) or into the RTF export, with CPrint's text helpers.
 * Each copy (COptions.PrintCopy + 1, one when exporting) holds the issue date, the title and
 * number, ORYGINAŁ/KOPIA, seller and buyer, the sale data, the lines as a condensed table in the
 * column layout chosen in the options (COptions.PrintLayout), the VAT summary, the amount due in
 * figures and words and the signature lines, and ends with a form feed.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using FieldSoftware.PrinterCE_NetCF;

namespace Pocket_Seller {
    internal partial class CPrintDok {
        // characters in a condensed line
        private const int TxtWidth = 120;

        // columns of the line table; width 0 is the name, which takes what the others leave
        private static readonly string[] ColHead = { "Lp.", "Nazwa towaru lub usługi", "PKWiU", "J.m.", "Rabat%", "Ilość", "Cena netto", "Wart.netto", "VAT", "Kwota VAT", "Wart.brutto", "Br.bez rab." };
        /// <summary>
        /// These widths sit at the same index as the headers in ColHead. The 0 at index 1 (the
        /// product name) is replaced in PrintTxt by whatever width the chosen layout leaves over.
        /// </summary>
        private static readonly int[] ColWidth = { 3, 0, 10, 4, 6, 9, 10, 11, 4, 10, 11, 11 };

        // columns of each COptions.PrintLayout: standard, rearranged (quantity and price before the discount),
        // without discount, with the gross value before discount, with the VAT amount
        private static readonly int[][] Layouts = {
            new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10 },
            new int[] { 0, 1, 2, 5, 3, 6, 4, 7, 8, 10 },
            new int[] { 0, 1, 2, 3, 5, 6, 7, 8, 10 },
            new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 11 },
            new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 } };

        /// <summary>
        /// These are the widths of the NETTO, %, VAT and BRUTTO columns of the VAT summary.
        /// Rule(VatWidth) is 1 + (11+4+10+11) + 4 = 41 characters wide.
        /// </summary>
        private static readonly int[] VatWidth = { 11, 4, 10, 11 };

        /// <summary>
        /// The column widths, rules and the seller and buyer blocks are worked out once, before the
        /// copy loop. Each copy then rereads the document's lines and the VAT groups from the
        /// database.
        /// </summary>
        private void PrintTxt(int dokId) {
            try {
                SqlCeDataReader dr;
                string data = "Data wystawienia: " + DokDataSprz;
                // When PrintTime is 1, the time of dok_DataWyst is added, for example "12:05". If
                // the document row is not found, only the date is printed.
                if (COptions.PrintTime == 1) {
                    dr = GetReader("SELECT dok_DataWyst FROM dok_Dokumenty WHERE dok_Id=?", dokId);
                    if (dr.Read())
                        data += " " + ((DateTime)dr["dok_DataWyst"]).ToString("HH:mm");
                    dr.Close();
                }

                // Blank option fields are dropped, so the seller block has no empty lines.
                string[] seller = NonEmpty(COptions.FrmNazwa, COptions.FrmAdres1, COptions.FrmAdres2, COptions.FrmNip, COptions.FrmInfo1, COptions.FrmInfo2, COptions.FrmInfo3);
                // Only lines that are blank after trimming are dropped. With an empty city and
                // address, the middle line is " , ", which trims to ",", so it is kept. "Nip: " is
                // kept as well when the NIP is empty.
                string[] buyer = NonEmpty((KntNazwa + "\n" + KntPKod + " " + KntMiasto + ", " + KntAdres + "\nNip: " + KntNip).Split('\n'));

                // PrintLayout indexes Layouts directly, so it must be 0 to 4. Any other value
                // throws IndexOutOfRangeException, which the catch below does not handle; ShutDown
                // still runs in finally.
                int[] cols = Layouts[COptions.PrintLayout];
                int[] widths = new int[cols.Length];
                bool[] left = new bool[cols.Length];
                // Each column needs one '|' after it, plus one '|' at the start, and the fixed
                // widths are subtracted in the loop. For layout 0 this gives 120 - 11 - 68 = 41
                // for the name, so every row is exactly 120 characters.
                int nameWidth = TxtWidth - cols.Length - 1;
                for (int i = 0; i < cols.Length; i++) {
                    widths[i] = ColWidth[cols[i]];
                    // Only the name, PKWiU and unit columns are left-aligned; the number columns
                    // line up on the right.
                    left[i] = cols[i] >= 1 && cols[i] <= 3;
                    nameWidth -= widths[i];
                }
                // Every entry of Layouts contains column 1, so IndexOf always finds the name
                // column.
                widths[Array.IndexOf(cols, 1)] = nameWidth;
                string rule = Rule(widths);
                string vatRule = Rule(VatWidth);
                // These 79 spaces (120 - 41) push the VAT summary against the right edge of the
                // line.
                string vatPad = "".PadLeft(TxtWidth - vatRule.Length);
                // This is the gross value before the document discount: net price times quantity
                // rounded to 2 places, plus the VAT on that rounded amount. The text that
                // CTools.GetVat() returns is placed into the SQL as the rate.
                string sqlBezRabatu = "ROUND(doe_Netto*doe_Ilosc,2)+ROUND(ROUND(doe_Netto*doe_Ilosc,2)*" + CTools.GetVat() + "/100.0,2)";

                PrintInit(COptions.PrintChar);

                // An export always gets one copy. For printing, PrintCopy 1 gives two copies: the
                // first is marked ORYGINAŁ and the second KOPIA.
                int copies = flgExport ? 1 : COptions.PrintCopy + 1;
                for (int copy = 0; copy < copies; copy++) {
                    FontCondensed(true);
                    WriteLine(data.PadLeft(TxtWidth));
                    FontCondensed(false);
                    LineFeed();
                    FontBig(true);
                    WriteLineCenter(DokTyp + " nr " + DokNumer, 40);
                    FontBig(false);
                    // PrintOrgKop 0 labels each copy by its position; any other value prints
                    // "ORYGINAŁ / KOPIA" on every copy.
                    if (COptions.PrintOrgOff == 0) {
                        WriteLineCenter((COptions.PrintOrgKop == 0 ? (copy == 0 ? "ORYGINAŁ" : "KOPIA") : "ORYGINAŁ / KOPIA"), 80);
                    }
                    LineFeed();

                    FontBold(true);
                    WriteLine("SPRZEDAWCA:".PadRight(40) + "NABYWCA:");
                    FontBold(false);
                    // The seller column is cut at 38 characters and padded to 39, so at least one
                    // space always separates it from the buyer text. Buyer lines are not cut.
                    for (int i = 0; i < Math.Max(seller.Length, buyer.Length); i++) {
                        string s = (i < seller.Length ? seller[i] : "");
                        WriteLine(" " + (s.Length > 38 ? s.Substring(0, 38) : s).PadRight(39) + (i < buyer.Length ? buyer[i] : ""));
                    }
                    LineFeed();

                    FontBold(true);
                    WriteLine(DokSprzedaz);
                    FontBold(false);
                    WriteLine(DocDataSprz + DokDataSprz);
                    WriteLine(" Sposób zapłaty: " + DokTypPlat);
                    // The singular "dzień" is used only when DokTermDni is exactly "1".
                    WriteLine(String.Format(" Termin płatności: {0} ({1} {2})", DokTermPlat, DokTermDni, (DokTermDni == "1" ? "dzień" : "dni")));
                    WriteLine(" Termin realizacji: " + DokTermReal);
                    WriteLine(" Rabat: " + DokRabat + "%");
                    WriteLine("Uwagi: " + DokUwagi);
                    LineFeed();

                    FontCondensed(true);
                    WriteLine(rule);
                    WriteLine(Line(widths, left, Pick(cols, ColHead)));
                    WriteLine(rule);
                    int poz = 0;
                    // Ordering by doe_Id numbers the lines in the order they were entered. The
                    // INNER JOIN leaves out any element whose product is missing from twr_Towary,
                    // and poz counts only the lines printed.
                    dr = GetReader(String.Format("SELECT twr_Nazwa,twr_Pkwiu,twr_Jdm,doe_Rabat,doe_Ilosc,doe_Vat,{0} AS CNetto,{1} AS WNetto,{2} AS WVat,{3} AS WBrutto,{4} AS WBezRabatu FROM doe_DokElementy INNER JOIN twr_Towary ON doe_TwrId=twr_Id WHERE doe_DokId=? ORDER BY doe_Id", sqlCNetto, sqlWNetto, sqlWVat, sqlWBrutto, sqlBezRabatu), dokId);
                    while (dr.Read()) {
                        poz++;
                        // The cells are in ColHead order; Pick takes only those of the chosen
                        // layout, in the layout's order.
                        string[] cells = { poz.ToString(), dr["twr_Nazwa"].ToString(), dr["twr_Pkwiu"].ToString(), dr["twr_Jdm"].ToString(), Num(dr["doe_Rabat"]), Num(dr["doe_Ilosc"]), Num(dr["CNetto"]), Num(dr["WNetto"]), Vat(dr["doe_Vat"]), Num(dr["WVat"]), Num(dr["WBrutto"]), Num(dr["WBezRabatu"]) };
                        WriteLine(Line(widths, left, Pick(cols, cells)));
                    }
                    dr.Close();
                    WriteLine(rule);

                    // VAT summary, one row per rate, at the right edge
                    LineFeed();
                    // The line count is padded to 79 characters, so the summary's rule starts in
                    // the same column as the rows below it.
                    WriteLine(String.Format("Pozycji towarowych: {0}", poz).PadRight(vatPad.Length) + vatRule);
                    WriteLine(vatPad + Line(VatWidth, null, new string[] { "NETTO", "%", "VAT", "BRUTTO" }));
                    WriteLine(vatPad + vatRule);
                    decimal sumNet = 0;
                    decimal sumVat = 0;
                    decimal sumBrt = 0;
                    // There is one row per VAT rate, highest rate first.
                    dr = GetReader(String.Format("SELECT SUM({0}) AS WNetto,doe_Vat,SUM({1}) AS WVat,SUM({2}) AS WBrutto FROM doe_DokElementy WHERE doe_DokId=? GROUP BY doe_Vat ORDER BY doe_Vat DESC", sqlWNetto, sqlWVat, sqlWBrutto), dokId);
                    while (dr.Read()) {
                        // The totals are added from the figures as Num formats them, so "Razem"
                        // adds up the values printed in the rows above.
                        sumNet += Convert.ToDecimal(Num(dr["WNetto"]));
                        sumVat += Convert.ToDecimal(Num(dr["WVat"]));
                        sumBrt += Convert.ToDecimal(Num(dr["WBrutto"]));
                        WriteLine(vatPad + Line(VatWidth, null, new string[] { Num(dr["WNetto"]), Vat(dr["doe_Vat"]), Num(dr["WVat"]), Num(dr["WBrutto"]) }));
                    }
                    dr.Close();
                    WriteLine(vatPad + vatRule);
                    // The label is right-aligned to 79 characters, so it ends where the table
                    // begins. "*" stands in the rate column.
                    WriteLine("Razem: ".PadLeft(vatPad.Length) + Line(VatWidth, null, new string[] { Num(sumNet), "*", Num(sumVat), Num(sumBrt) }));
                    WriteLine(vatPad + vatRule);
                    FontCondensed(false);
                    LineFeed();

                    FontBold(true);
                    WriteLine("Do zapłaty: " + Num(sumBrt) + " zł");
                    FontBold(false);
                    FontCondensed(true);
                    WriteLine("Słownie:" + CTools.GetSlownie(sumBrt));
                    LineFeed();
                    LineFeed();
                    LineFeed();
                    // Two 60-character halves fill the 120-character line: the issuer's side is on
                    // the left, the receiver's on the right.
                    WriteLine(Center(COptions.UsrName, 60));
                    WriteLine(Center(new string('-', 52), 60) + Center(new string('-', 52), 60));
                    WriteLine(Center("Podpis osoby uprawnionej do wystawienia dokumentu", 60) + Center("Podpis osoby uprawnionej do otrzymania dokumentu", 60));
                    FontCondensed(false);
                    // The form feed ends each copy, so every copy starts on a new sheet.
                    FormFeed();
                }

                // The printer is reset and the port closed once, after the last copy. A
                // PrinterCEException thrown at any step skips this and shows the error instead.
                Reset();
                prt.ClosePort();
            } catch (PrinterCEException) {
                CMessages.MessageError("Błąd podczas wydruku!");
            } finally {
                ShutDown();
            }
        }

        // a reader of the query whose one '?' takes the document's id
        private static SqlCeDataReader GetReader(string sql, int dokId) {
            // The one parameter fills the '?' of the query. The caller reads the reader and closes
            // it before running the next query.
            SqlCeCommand cmd = CBase.GetCommand(sql);
            cmd.Parameters.Add(new SqlCeParameter("dok_Id", System.Data.SqlDbType.Int)).Value = dokId;
            return cmd.ExecuteReader();
        }

        private static string[] NonEmpty(params string[] lines) {
            // A line made only of spaces counts as empty.
            return Array.FindAll(lines, delegate(string s) { return s.Trim().Length > 0; });
        }

        private static string[] Pick(int[] cols, string[] cells) {
            return Array.ConvertAll(cols, delegate(int c) { return cells[c]; });
        }

        // one table row: each cell cut or padded to its width (left-aligned where left[i]) between '|'
        private static string Line(int[] widths, bool[] left, string[] cells) {
            StringBuilder sb = new StringBuilder("|");
            for (int i = 0; i < widths.Length; i++) {
                // A text longer than its column is cut on the right; with the 41-character name
                // column, a longer product name loses its end.
                string s = (cells[i].Length > widths[i] ? cells[i].Substring(0, widths[i]) : cells[i]);
                sb.Append(left != null && left[i] ? s.PadRight(widths[i]) : s.PadLeft(widths[i])).Append('|');
            }
            return sb.ToString();
        }

        private static string Rule(int[] widths) {
            StringBuilder sb = new StringBuilder("+");
            foreach (int w in widths)
                sb.Append('-', w).Append('+');
            return sb.ToString();
        }

        private static string Center(string s, int width) {
            // For example, "abcd" at width 10: PadLeft(7) adds 3 spaces in front, and PadRight(10)
            // adds 3 after. A string longer than the width comes back unchanged.
            return s.PadLeft((width + s.Length) / 2).PadRight(width);
        }

        private static string Num(object value) {
            // The value is passed to CTools.GetDecimalFormatted as text, so the printed form of
            // every amount depends on that function alone.
            return CTools.GetDecimalFormatted(value.ToString());
        }

        private static string Vat(object value) {
            // A rate of -1 prints as "zw."; any other rate prints as its number with "%", for
            // example 23 as "23%".
            return (Convert.ToInt32(value) == -1 ? "zw." : value.ToString() + "%");
        }
    }
}
