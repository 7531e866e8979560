/*
 * Static helpers shared across the app. They build SQL Server Compact text fragments: escaped
 * literals, whole-day BETWEEN ranges, CONVERT date literals, and SUM expressions for net, VAT and
 * gross totals over the doe_ item columns. They also convert numbers between the device culture
 * and the dot-separated form SQL expects, and spell an amount out in Polish words with the right
 * złoty and grosz endings. The SQL helpers only return text that callers splice into their own
 * queries. The word helpers split an amount into whole and hundredth parts and spell each part
 * separately.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Pocket_Seller
{
    class CTools
    {
        /// <summary>
        /// Windows CE input-panel function from coredll, declared for callers that show or hide the
        /// on-screen keyboard; the flag is passed through unchanged.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern void SipShowIM(uint dwFlag);

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        public static String GetSqlString(String str)
        {
            return str.Replace("'", "''");
        }

        /// <summary>
        /// Whole-day range for today, from 00:00:00 to 23:59:59, written as style-120 (yyyy-mm-dd
        /// hh:mi:ss) literals so the device culture never changes the text.
        /// </summary>
        public static string GetSqlBetween()
        {
            DateTime Now = DateTime.Today;
            return "BETWEEN CONVERT(DATETIME, '" + String.Format("{0:yyyy-MM-dd} 00:00:00", Now) + "',120)" + 
                " AND CONVERT(DATETIME,'" + String.Format("{0:yyyy-MM-dd} 23:59:59", Now) + "',120)";
        }
         
        /// <summary>
        /// Inclusive range from the start of d1's day to the last second of d2's day; the time
        /// parts of both arguments are ignored, and if d1 falls after d2, BETWEEN matches nothing.
        /// </summary>
        public static string GetSqlBetween(DateTime d1, DateTime d2)
        {
            return "BETWEEN CONVERT(DATETIME, '" + String.Format("{0:yyyy-MM-dd} 00:00:00", d1) + "',120)" + 
                " AND CONVERT(DATETIME,'" + String.Format("{0:yyyy-MM-dd} 23:59:59", d2) + "',120)";
        }
        
        /// <summary>
        /// Covers the given number of days back plus d1 itself, e.g. days 7 with d1 on the 10th
        /// gives the 3rd 00:00:00 to the 10th 23:59:59, eight calendar days.
        /// </summary>
        public static string GetSqlBetween(DateTime d1, int days)
        {
            return GetSqlBetween(d1.AddDays(-1 * days), d1);
        }
        
        /// <summary>
        /// Same as the overload above with today as the end day; days 0 gives just today.
        /// </summary>
        public static string GetSqlBetween(int days)
        {
            return GetSqlBetween(DateTime.Today.AddDays(-1 * days), DateTime.Today);
        }

        /// <summary>
        /// Starts the given days before today and ends the given number of years after today, so a
        /// positive years value reaches into the future.
        /// </summary>
        public static string GetSqlBetween(int days, int years)
        {
            DateTime Now = DateTime.Today;
            return GetSqlBetween(Now.AddDays(-1 * days), DateTime.Today.AddYears(years));
        }

        /// <summary>
        /// VAT percentage of an item line; a stored rate of -1 counts as 0 and adds no tax.
        /// </summary>
        public static string GetVat()
        {
            return "(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)";
        }
        
        /// <summary>
        /// Each line's price is cut by doe_Rabat percent and rounded to 2 places, then multiplied
        /// by doe_Ilosc and rounded again before summing, e.g. 10.00 at 15% off is 8.50, times 3 is
        /// 25.50.
        /// </summary>
        public static string GetSumNetto()
        {
            return "SUM(ROUND((ROUND((doe_Netto*(1-doe_Rabat/100.0)),2)*doe_Ilosc),2))";
        }
        
        /// <summary>
        /// VAT is taken once from the rounded net sum rather than per line, then rounded, e.g.
        /// 25.50 at 8% gives 2.04. doe_Vat stands outside the SUM, so the enclosing query must
        /// group by doe_Vat, one total per rate.
        /// </summary>
        public static string GetSumVat()
        {
            return "ROUND(SUM(ROUND((ROUND((doe_Netto*(1-doe_Rabat/100.0)),2)*doe_Ilosc),2)) * ((CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0) ,2)";
        }

        /// <summary>
        /// Net sum plus the VAT sum built with the same rounding as GetSumNetto and GetSumVat, so
        /// the gross matches their total, e.g. 25.50 + 2.04 = 27.54.
        /// </summary>
        public static string GetSumBrutto()
        {
            string sumNetto = "SUM(ROUND((ROUND(doe_Netto*(1-(doe_Rabat)/100.0),2)*doe_Ilosc),2))";
            string sumVat = "ROUND(SUM(ROUND(ROUND(doe_Netto*(1-(doe_Rabat)/100.0),2)*doe_Ilosc,2))*(" + CTools.GetVat() + "/100.0),2)";
            return sumNetto + "+" + sumVat;
        }

        /// <summary>
        /// Same net-plus-VAT shape with doe_Rabat left out, so each line is just price times
        /// quantity rounded to 2 places.
        /// </summary>
        public static string GetSumBruttoBezRabatu()
        {
            return "SUM(ROUND(doe_Netto*doe_Ilosc,2)) + ROUND(SUM(ROUND(doe_Netto*doe_Ilosc,2)) * ((CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0) ,2)"; 
        }
        
        /// <summary>
        /// Midnight literal from the first 10 characters of d, which must already read yyyy-MM-dd;
        /// a shorter string makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDateTime(String d)
        {
            return "CONVERT(DATETIME, '" + String.Format("{0} 00:00:00", d.Substring(0,10)) + "',120)"; 
        }

        /// <summary>
        /// Built from the numeric date parts with fixed zero padding, e.g. month 3 and day 2 become
        /// 03 and 02, so the culture never affects the text.
        /// </summary>
        public static string GetDateTime(DateTime d)
        {
            return "CONVERT(DATETIME, '" + String.Format("{0:0000}-{1:00}-{2:00} 00:00:00", d.Year, d.Month, d.Day) + "',120)";
        }

       private static string getHourOffset(Match m)
        {
            DateTime local = DateTime.Parse(m.Result("${date}"));
            DateTime UTC = local.ToUniversalTime();
            int offset = UTC.Hour - local.Hour;

            int currHour = int.Parse(m.Result("${hour}"));
            int newHour = currHour + (offset - currHour);
            string hourText = newHour.ToString("0#");
  
            return  m.Result("${date}${time}"+hourText+"${last}");
        }

        /// <summary>
        /// Turns both ',' and '.' into the culture's currency decimal separator so either may be
        /// typed; text with a thousands separator ends up with two separators and will not parse.
        /// </summary>
        public static String GetDecimalSeparator(String s)
        {
            String oddz = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
            
            return s.Replace(",", oddz).Replace(".", oddz); 
        }

        /// <summary>
        /// Default formatting may use a comma in the device culture; it is swapped for the dot SQL
        /// expects.
        /// </summary>
        public static String GetDecimal(double d)
        {
            return d.ToString().Replace(',', '.');
        }
        
        /// <summary>
        /// Always two places with a dot, e.g. 3.5 gives 3.50.
        /// </summary>
        public static String GetDecimal(Decimal d)
        {
            return d.ToString("0.00").Replace(',', '.');
        }

        /// <summary>
        /// Any exception, from null, empty or non-numeric text, is swallowed and 0 is returned, so
        /// a bad entry looks the same as a real zero.
        /// </summary>
        public static Decimal GetDecimal(String s)
        {
            Decimal d = 0;
            try
            {
                d = Convert.ToDecimal(GetDecimalSeparator( s));
            }
            catch
            {
            }
            return d;
        }

        /// <summary>
        /// Only swaps commas for dots; the text is not checked to be a number.
        /// </summary>
        public static String GetDecimalSql(String s)
        {
            return s.Replace(',','.');
        }
        /// <summary>
        /// Normalises to two decimals in the current culture, e.g. 2.5 gives 2.50 or 2,50;
        /// unparsable text shows as zero.
        /// </summary>
        public static String GetDecimalFormatted(String s)
        {
            return String.Format("{0:0.00}", GetDecimal(s));
        }

        /// <summary>
        /// Math.Round on decimal sends halves to the even digit, so the tiny addition pushes exact
        /// halves up: 2.345 becomes 2.345001 and rounds to 2.35, not 2.34.
        /// </summary>
        public static decimal Round(decimal d)
        {
            return Math.Round(d + 0.000001m, 2);
        }

        /// <summary>
        /// Empty text gives 1 and "41" gives 42; text that is not an integer throws
        /// FormatException.
        /// </summary>
        public static int GetNextNr(String s)
        {
            int n = 1;
            if (s.Length > 0)
                n += Convert.ToInt32(s);

            return n;
        }
        
        /// <summary>
        /// The sign is dropped, and both parts are truncated, not rounded, e.g. 21.059 gives 21 and
        /// 5, spelled dwadzieścia jeden złotych pięć groszy; the result starts with a space because
        /// every word carries one.
        /// </summary>
        public static String GetSlownie(decimal cena)
        {
            if (cena < 0)
                cena = -cena;

            int zlotych = (int)cena;
            int groszy = (int)((cena - zlotych) * 100);
            return GetSlownie(zlotych) + GetZlotych(zlotych) + GetSlownie(groszy) + GetGroszy(groszy);
        }

        /// <summary>
        /// Exactly 1 takes złoty. A last digit of 2 to 4 takes złote unless the tens digit is 1, so
        /// 22 and 3 do but 12 and 13 don't. Everything else, including 0 and 21, takes złotych. The
        /// digits are reversed, so index 0 is the units.
        /// </summary>
        private static String GetZlotych(int cena)
        {
            char[] chCena = cena.ToString().ToCharArray();
            Array.Reverse(chCena, 0, chCena.Length);
            
            if (cena == 1)
                return " złoty";
            else if (int.Parse(chCena[0].ToString()) > 1 && int.Parse(chCena[0].ToString()) < 5)
            {
                int p = 0;
                if (chCena.Length > 1)
                    p = int.Parse(chCena[1].ToString());
                if (p != 1)
                    return " złote";
            }

            return " złotych";
        }

        /// <summary>
        /// Same ending rule as GetZlotych applied to grosze: 1 grosz, 2 to 4 outside the teens
        /// grosze, otherwise groszy.
        /// </summary>
        private static String GetGroszy(int cena)
        {
            char[] chCena = cena.ToString().ToCharArray();
            Array.Reverse(chCena, 0, chCena.Length);

            if (cena == 1)
                return " grosz";
            else if (int.Parse(chCena[0].ToString()) > 1 && int.Parse(chCena[0].ToString()) < 5)
            {
                int p = 0;
                if (chCena.Length > 1)
                    p = int.Parse(chCena[1].ToString());
                if (p != 1)
                    return " grosze";
            }

            return " groszy";
        }

        /// <summary>
        /// Walks the digits from the units upward, putting each word in front of the text built so
        /// far. Row 0 holds units, row 1 teens, row 2 tens and row 3 hundreds. Unset cells are
        /// null, and concatenating null adds nothing, so a zero tens or hundreds digit contributes
        /// no word. Only six digit positions have a case, so values up to 999,999 are spelled.
        /// Example: 1234 gives cztery, then trzydzieści, then dwieście, then tysiąc and jeden in
        /// front.
        /// </summary>
        private static String GetSlownie(int cena)
        {
            String[,] tabJednosci = new String[4,10];
            tabJednosci[0, 0] = " zero";
            tabJednosci[0, 1] = " jeden";
            tabJednosci[0, 2] = " dwa";
            tabJednosci[0, 3] = " trzy";
            tabJednosci[0, 4] = " cztery";
            tabJednosci[0, 5] = " pięć";
            tabJednosci[0, 6] = " sześć";
            tabJednosci[0, 7] = " siedem";
            tabJednosci[0, 8] = " osiem";
            tabJednosci[0, 9] = " dziewięć";
            
            tabJednosci[1, 0] = " dziesięć";
            tabJednosci[1, 1] = " jedenaście";
            tabJednosci[1, 2] = " dwanaście";
            tabJednosci[1, 3] = " trzynaście";
            tabJednosci[1, 4] = " czternaście";
            tabJednosci[1, 5] = " piętnaście";
            tabJednosci[1, 6] = " szesnaście";
            tabJednosci[1, 7] = " siedemnaście";
            tabJednosci[1, 8] = " osiemnaście";
            tabJednosci[1, 9] = " dziewiętnaście";
            
            tabJednosci[2, 2] = " dwadzieścia";
            tabJednosci[2, 3] = " trzydzieści";
            tabJednosci[2, 4] = " czterdzieści";
            tabJednosci[2, 5] = " pięćdziesiąt";
            tabJednosci[2, 6] = " sześćdziesiąt";
            tabJednosci[2, 7] = " siedemdziesiąt";
            tabJednosci[2, 8] = " osiemdziesiąt";
            tabJednosci[2, 9] = " dziewięćdziesiąt";
            
            tabJednosci[3, 1] = " sto";
            tabJednosci[3, 2] = " dwieście";
            tabJednosci[3, 3] = " trzysta";
            tabJednosci[3, 4] = " czterysta";
            tabJednosci[3, 5] = " pięćset";
            tabJednosci[3, 6] = " sześćset";
            tabJednosci[3, 7] = " siedemset";
            tabJednosci[3, 8] = " osiemset";
            tabJednosci[3, 9] = " dziewięćset";
            
            String str = "";
            char[] chCena = cena.ToString().ToCharArray();
            Array.Reverse(chCena, 0, chCena.Length);
            // Only positive values are walked, and 0 spells as zero; the decimal overload relies
            // on this for amounts with no grosze, e.g. 5.00 ends in zero groszy.
            if (cena > 0)
            {
                for (int i = 0; i < chCena.Length; i++)
                {
                    switch (i)
                    {
                        case 0: // jednostki
                            {
                                // The units word is written here only when the tens digit is not
                                // 1; for 12 the teens word is picked in the tens step instead.
                                if (int.Parse(chCena[0].ToString()) > 0)
                                {
                                    int n = 0;
                                    if (chCena.Length > 1)
                                        n = int.Parse(chCena[1].ToString());
                                    if (n != 1)
                                        str = tabJednosci[0, int.Parse(chCena[i].ToString())];
                                }
                                break;
                            }
                        case 1: //dziesiatki
                            {
                                // A tens digit of 1 replaces the text so far with the teens word
                                // chosen by the units digit, e.g. 12 gives dwanaście.
                                if (int.Parse(chCena[1].ToString()) == 1) //byla jedynka
                                    str = tabJednosci[1, int.Parse(chCena[0].ToString())];
                                else
                                    str = tabJednosci[i + 1, int.Parse(chCena[i].ToString())] + str;
                                break;
                            }
                        case 2: //setki
                            {
                                    str = tabJednosci[i + 1, int.Parse(chCena[i].ToString())] + str;
                                break;
                            }
                        case 3: //tysiace
                            {
                                // dziesiatkiTysiecy and setkiTysiecy are the tens and hundreds digits of the thousands
                                // group, 0 when absent. A last digit of 2 to 4 outside the teens
                                // takes tysiące, a bare 1 (1,000 to 1,999) takes tysiąc, and the
                                // rest take tysięcy, e.g. 21,000. The count word is then added in
                                // front unless the thousands tens digit is 1, where the next case
                                // writes a teens word.
                                int dziesiatkiTysiecy = 0; int setkiTysiecy = 0;
                                if (chCena.Length > 4)
                                    dziesiatkiTysiecy = int.Parse(chCena[4].ToString());
                                if (chCena.Length > 5)
                                    setkiTysiecy = int.Parse(chCena[5].ToString());
                                
                                if (dziesiatkiTysiecy != 1 && int.Parse(chCena[3].ToString()) > 1 && int.Parse(chCena[3].ToString()) < 5)
                                    str = " tysiące" + str;
                                else if (dziesiatkiTysiecy == 0 && setkiTysiecy == 0 && int.Parse(chCena[3].ToString()) == 1)
                                    str = " tysiąc" + str;
                                else
                                    str = " tysięcy" + str;

                                if (int.Parse(chCena[3].ToString()) > 0 && dziesiatkiTysiecy != 1)
                                    str = tabJednosci[0, int.Parse(chCena[3].ToString())] + str;
                                break;
                            }
                        case 4: //dziesiatki
                            {
                                // Teens of thousands take their word from the thousands units
                                // digit, e.g. 12,000 gives dwanaście tysięcy; a zero tens digit
                                // adds nothing.
                                if (int.Parse(chCena[4].ToString()) == 1) //byla jedynka
                                    str = tabJednosci[1, int.Parse(chCena[3].ToString())] + str;
                                else
                                    str = tabJednosci[2, int.Parse(chCena[4].ToString())] + str;
                                break;
                            }
                        case 5: //setki
                            {
                                str = tabJednosci[3, int.Parse(chCena[5].ToString())] + str;
                                break;
                            }
                    }
                }
            }
            else
                str = tabJednosci[0, 0];

            return str;
        }

        /// <summary>
        /// Turns every occurrence of the first character into 0 and leaves the other characters,
        /// e.g. ##-### gives 00-000; empty input returns empty.
        /// </summary>
        public static string GetStringFormat(string s)
        {
            if (s == "")
                return "";

            string k = s.Substring(0, 1);
            string v = s;
            if (v.IndexOf(k) > -1)
                v = v.Replace(k, "0");

            return v;
        }

        /// <summary>
        /// Folder of the running assembly, taken from the path of its first module.
        /// </summary>
        public static string GetCurrentDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); 
        }

        /// <summary>
        /// CAB file in the program folder, named after CAssembly.AssemblyTitle.
        /// </summary>
        public static string GetCabPath()
        {
            return GetCurrentDirectory() + @"\" + CAssembly.AssemblyTitle + ".CAB";
        }

    }
}
