// Stand-in for the Jet OLE DB provider (System.Data.OleDb): takes the SQL as the Jet engine does
// and gives it to SQLite, with the Jet functions that the SQL calls written as SQLite's own
// (functions registered with SQLite would not outlive an ASP.NET application restart under Mono).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string DateFormat = "dd/MM/yyyy HH:mm:ss";
        // Dates are stored as 'yyyy-MM-dd HH:mm:ss' text, which compares and sorts in the order of time
        // as Jet's dates do, and come back as the 'dd/MM/yyyy HH:mm:ss' text that the code writes.
        internal const string StoredFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Regex CodeDate = new Regex(@"^'(\d{2})/(\d{2})/(\d{4})( \d{2}:\d{2}:\d{2})'$");
        private static readonly Regex StoredDate = new Regex(@"^(\d{4})-(\d{2})-(\d{2})( \d{2}:\d{2}:\d{2})$");

        public static string Translate(string sql)
        {
            // The literals stay as they are, but for dates; only the text between them is rewritten.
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
                sb.Append(CodeDate.Replace(sql.Substring(q, Math.Min(end + 1, sql.Length) - q), "'$3-$2-$1$4'"));
                i = end + 1;
            }
            string s = sb.ToString();

            // Format(date, 'yyyy/MM/dd HH:mm:ss') of a date stored as its 'yyyy-MM-dd HH:mm:ss' text
            s = Regex.Replace(s, @"\bformat\(\s*([\w.\[\]]+)\s*,\s*'yyyy/MM/dd HH:mm:ss'\s*\)", "(CASE WHEN ifnull($1,'') = '' THEN '' ELSE replace(substr($1,1,10),'-','/')||substr($1,11) END)", RegexOptions.IgnoreCase);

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
            // Mid, Len and UCase are SQLite's substr, length and upper.
            code = Regex.Replace(code, @"\bmid\s*\(", "substr(", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\blen\s*\(", "length(", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bucase\s*\(", "upper(", RegexOptions.IgnoreCase);
            if (afterLiteral)
                code = Regex.Replace(code, @"^(\s*)\+", "$1||");
            if (beforeLiteral)
                code = Regex.Replace(code, @"\+(\s*)$", "||$1");
            // A number glued to a keyword (IDCSS=5AND) is two tokens for Jet.
            return Regex.Replace(code, @"(?<![\w.])(\d+)(AND|OR|ORDER|GROUP)\b", "$1 $2", RegexOptions.IgnoreCase);
        }

        /// <summary>Integers come back as Jet's Long (Int32), dates as their 'dd/MM/yyyy HH:mm:ss' text.</summary>
        public static object ToJet(object value)
        {
            if (value is string)
                return StoredDate.Replace((string)value, "$3/$2/$1$4");
            if (value is long)
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
            }
            return value;
        }

        /// <summary>Dates are stored as their 'yyyy-MM-dd HH:mm:ss' text.</summary>
        public static object ToStored(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(StoredFormat, CultureInfo.InvariantCulture);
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
}
