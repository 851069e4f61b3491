// Stand-in for the Jet OLE DB provider (System.Data.OleDb): takes the SQL as the Jet engine does
// and gives it to SQLite, with the Jet functions that the SQL calls.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string DateFormat = "dd/MM/yyyy HH:mm:ss";

        public static string Translate(string sql)
        {
            // The literals stay as they are; only the text between them is rewritten.
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                int q = sql.IndexOf('\'', i);
                if (q < 0) q = sql.Length;
                sb.Append(TranslateCode(sql.Substring(i, q - i), sb.Length > 0 && sb[sb.Length - 1] == '\'', q < sql.Length));
                if (q == sql.Length) break;
                int end = q + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\'')))
                    end += sql[end] == '\'' ? 2 : 1;
                sb.Append(sql, q, Math.Min(end + 1, sql.Length) - q);
                i = end + 1;
            }
            string s = sb.ToString();

            // DELETE * FROM t / DELETE t.* FROM t INNER JOIN ... WHERE ...
            s = Regex.Replace(s, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            Match m = Regex.Match(s, @"^\s*DELETE\s+(\[?\w+\]?)\.\*\s+FROM\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                s = "DELETE FROM " + m.Groups[1].Value + " WHERE rowid IN (SELECT " + m.Groups[1].Value + ".rowid FROM " + m.Groups[2].Value + ")";

            // SELECT TOP n ... → ... LIMIT n
            m = Regex.Match(s, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (m.Success)
                s = m.Groups[1].Value + s.Substring(m.Length).TrimEnd().TrimEnd(';') + " LIMIT " + m.Groups[2].Value;
            return s;
        }

        private static string TranslateCode(string code, bool afterLiteral, bool beforeLiteral)
        {
            // & joins strings; + next to a text literal joins it too.
            code = code.Replace("&", "||");
            if (afterLiteral)
                code = Regex.Replace(code, @"^(\s*)\+", "$1||");
            if (beforeLiteral)
                code = Regex.Replace(code, @"\+(\s*)$", "||$1");
            // A number glued to a keyword (IDCSS=5AND) is two tokens for Jet.
            return Regex.Replace(code, @"(?<![\w.])(\d+)(AND|OR|ORDER|GROUP)\b", "$1 $2", RegexOptions.IgnoreCase);
        }

        /// <summary>Integers come back as Jet's Long (Int32).</summary>
        public static object ToJet(object value)
        {
            if (value is long)
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
            }
            return value;
        }

        /// <summary>Dates are stored as the 'dd/MM/yyyy HH:mm:ss' text that the code writes itself.</summary>
        public static object ToStored(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            return value;
        }

        public static DateTime ParseDate(string text)
        {
            DateTime d;
            if (DateTime.TryParseExact(text.Trim(), new[] { DateFormat, "dd/MM/yyyy H:mm:ss", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.Parse(text, CultureInfo.GetCultureInfo("it-IT"));
        }
    }

    internal static class JetFunctions
    {
        public static void Register()
        {
            SqliteFunction.RegisterFunction(typeof(Mid2));
            SqliteFunction.RegisterFunction(typeof(Mid3));
            SqliteFunction.RegisterFunction(typeof(Len));
            SqliteFunction.RegisterFunction(typeof(UCase));
            SqliteFunction.RegisterFunction(typeof(Format));
        }

        private static string Text(object value)
        {
            return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object Mid(object[] args)
        {
            string s = Text(args[0]);
            if (s == null) return null;
            int start = Math.Max(Convert.ToInt32(args[1]) - 1, 0);
            if (start >= s.Length) return string.Empty;
            int length = args.Length > 2 ? Math.Min(Convert.ToInt32(args[2]), s.Length - start) : s.Length - start;
            return s.Substring(start, length);
        }

        [SqliteFunction(Name = "mid", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Mid2 : SqliteFunction
        {
            public override object Invoke(object[] args) { return Mid(args); }
        }

        [SqliteFunction(Name = "mid", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class Mid3 : SqliteFunction
        {
            public override object Invoke(object[] args) { return Mid(args); }
        }

        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Len : SqliteFunction
        {
            public override object Invoke(object[] args) { string s = Text(args[0]); return s == null ? (object)null : s.Length; }
        }

        [SqliteFunction(Name = "ucase", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class UCase : SqliteFunction
        {
            public override object Invoke(object[] args) { string s = Text(args[0]); return s == null ? null : s.ToUpperInvariant(); }
        }

        /// <summary>Jet's Format(value, 'format'): a date (stored as its text) or a number in that format.</summary>
        [SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Format : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string s = Text(args[0]);
                string fmt = Text(args[1]);
                if (s == null || fmt == null) return s;
                DateTime d;
                if (DateTime.TryParseExact(s.Trim(), new[] { JetSql.DateFormat, "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return d.ToString(fmt, CultureInfo.InvariantCulture);
                double n;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                    return n.ToString(fmt, CultureInfo.InvariantCulture);
                return s;
            }
        }
    }
}
