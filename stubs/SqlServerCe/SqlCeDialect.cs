/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact): what differs between SQL Compact
 * and SQLite. Translate rewrites the Compact constructs the program's SQL uses into SQLite;
 * ToStorage and FromStorage convert values on the way in and out (dates as text
 * 'yyyy-MM-dd HH:mm:ss', numeric columns stored as REAL and handed back as Decimal).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const string Now = "datetime('now','localtime')";

        public static string Translate(string sql)
        {
            if (Regex.IsMatch(sql, @"^\s*(CREATE|ALTER)\s", RegexOptions.IgnoreCase))
            {
                // An identity column becomes SQLite's rowid; numeric columns get REAL affinity
                // (NUMERIC affinity would store 10.00 as the integer 10).
                sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)([^,]*?)PRIMARY\s+KEY",
                    "INTEGER$1PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                return Regex.Replace(sql, @"\b(numeric|decimal)\s*\(", "NUMERIC_REAL(", RegexOptions.IgnoreCase);
            }
            List<string> tokens = Tokenize(sql);
            int pos = 0;
            return Expression(tokens, ref pos, false);
        }

        // Splits into string literals, [names], numbers, words, runs of spaces and single characters.
        // A number glued to a word ("0AND") comes out as two tokens.
        private static List<string> Tokenize(string sql)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (c == '\'')
                {
                    i = sql.IndexOf('\'', i + 1) + 1;
                    while (i > 0 && i < sql.Length && sql[i] == '\'')
                        i = sql.IndexOf('\'', i + 1) + 1;
                }
                else if (c == '[')
                    i = sql.IndexOf(']', i) + 1;
                else if (char.IsDigit(c))
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                        i++;
                else if (char.IsLetter(c) || c == '_' || c == '@')
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@'))
                        i++;
                else if (char.IsWhiteSpace(c))
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                        i++;
                else
                    i++;
                if (i <= start)
                    i = sql.Length;
                tokens.Add(sql.Substring(start, i - start));
            }
            return tokens;
        }

        // Translates tokens from pos up to the end or, inside a call, up to the ',' or ')' that
        // closes the argument (left unconsumed).
        private static string Expression(List<string> t, ref int pos, bool argument)
        {
            StringBuilder sb = new StringBuilder();
            int depth = 0;
            while (pos < t.Count)
            {
                string tok = t[pos];
                string word = tok.ToUpperInvariant();
                if (argument && depth == 0 && (tok == "," || tok == ")"))
                    break;
                pos++;
                if (tok == "(")
                    depth++;
                else if (tok == ")")
                    depth--;
                if (word == "@@IDENTITY")
                    sb.Append("last_insert_rowid()");
                else if (word == "GETDATE" && Peek(t, pos) == "(")
                {
                    Arguments(t, ref pos);
                    sb.Append(Now);
                }
                else if (word == "CONVERT" && Peek(t, pos) == "(")
                    sb.Append(Convert(Arguments(t, ref pos)));
                else if (word == "DATEDIFF" && Peek(t, pos) == "(")
                {
                    List<string> a = Arguments(t, ref pos);
                    sb.Append("CAST(julianday(date(" + a[2] + ")) - julianday(date(" + a[1] + ")) AS INTEGER)");
                }
                else if (word == "ISNULL" && Peek(t, pos) == "(")
                    sb.Append("(" + Arguments(t, ref pos)[0] + " IS NULL)");
                else if (word == "DELETE" && Peek(t, pos).ToUpperInvariant() != "FROM")
                    sb.Append("DELETE FROM");
                else if (tok == "+" && (Peek(t, pos).StartsWith("'") || Back(t, pos - 2).StartsWith("'")))
                    sb.Append("||");
                else
                {
                    if (pos >= 2 && char.IsLetter(tok[0]) && char.IsDigit(t[pos - 2][0]))
                        sb.Append(' ');
                    sb.Append(tok);
                }
            }
            return sb.ToString();
        }

        // The next token after pos that is not white space.
        private static string Peek(List<string> t, int pos)
        {
            while (pos < t.Count && t[pos].Trim().Length == 0)
                pos++;
            return pos < t.Count ? t[pos] : "";
        }

        // The nearest token at or before pos that is not white space.
        private static string Back(List<string> t, int pos)
        {
            while (pos >= 0 && t[pos].Trim().Length == 0)
                pos--;
            return pos >= 0 ? t[pos] : "";
        }

        // Reads "( a, b, ... )" from pos, translating each argument.
        private static List<string> Arguments(List<string> t, ref int pos)
        {
            List<string> args = new List<string>();
            while (t[pos] != "(")
                pos++;
            pos++;
            while (true)
            {
                args.Add(Expression(t, ref pos, true).Trim());
                if (pos >= t.Count || t[pos++] == ")")
                    return args;
            }
        }

        // CONVERT(type, expr[, style]) for the types and styles the program uses.
        private static string Convert(List<string> a)
        {
            string type = a[0].ToUpperInvariant().Replace(" ", "");
            if (type == "DATETIME")
                return a[1];
            if (type.StartsWith("NVARCHAR"))
            {
                string len = type.Substring(type.IndexOf('(') + 1).TrimEnd(')');
                string format = a.Count > 2 && a[2] == "112" ? "%Y%m%d" : "%Y-%m-%d %H:%M:%S";
                return "substr(strftime('" + format + "'," + a[1] + "),1," + len + ")";
            }
            // INT. A difference of two dates is a number of days, rounded to the nearest day.
            int minus = a[1].IndexOf("-" + Now, StringComparison.Ordinal);
            if (minus < 0)
                return "CAST(" + a[1] + " AS INTEGER)";
            int start = minus;
            while (start > 0 && (char.IsLetterOrDigit(a[1][start - 1]) || a[1][start - 1] == '_'))
                start--;
            string days = a[1].Substring(0, start) + "julianday(" + a[1].Substring(start, minus - start) + ")-julianday('now','localtime')"
                + a[1].Substring(minus + 1 + Now.Length);
            return "CAST(floor(" + days + " + 0.5) AS INTEGER)";
        }

        public static object ToStorage(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is decimal)
                return (double)(decimal)value;
            return value;
        }

        // The CLR type SQL Compact gives a column of this declared type; null for an expression.
        public static Type TypeOf(string declared)
        {
            if (declared.Contains("int"))
                return typeof(int);
            if (declared.Contains("real") || declared.Contains("numeric") || declared.Contains("decimal") || declared.Contains("money") || declared.Contains("float"))
                return typeof(decimal);
            if (declared.Contains("date"))
                return typeof(DateTime);
            if (declared.Contains("char") || declared.Contains("text"))
                return typeof(string);
            if (declared.Contains("image") || declared.Contains("blob") || declared.Contains("binary"))
                return typeof(byte[]);
            return null;
        }

        public static object FromStorage(object value, string declared)
        {
            if (value == DBNull.Value || value == null)
                return DBNull.Value;
            Type type = TypeOf(declared);
            if (type == null)
                type = value is long || value is int ? typeof(int) : value is double || value is float ? typeof(decimal) : value.GetType();
            if (type == typeof(int))
            {
                long n = System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
                return n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
            }
            if (type == typeof(decimal))
            {
                decimal d = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                Match scale = Regex.Match(declared, @",\s*(\d+)\s*\)");
                if (!scale.Success)
                    return d;
                byte s = byte.Parse(scale.Groups[1].Value);
                return decimal.Round(d, s) + new decimal(0, 0, 0, false, s);
            }
            if (type == typeof(DateTime) && !(value is DateTime))
                return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (type == typeof(string))
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return value;
        }
    }
}
