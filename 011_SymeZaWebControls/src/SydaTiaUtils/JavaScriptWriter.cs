using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Writes script literals. Every string argument of the formatted Write sits inside '...' in
	/// the format, so its quote, backslash, line breaks and '&lt;' (a closing script tag) are escaped.
	/// </summary>
	public class JavaScriptWriter
	{
		private TextWriter _writer;

		public JavaScriptWriter(TextWriter writer)
		{
			_writer = writer;
		}

		public void Write(string text)
		{
			_writer.Write(text);
		}

		public void Write(string format, params object[] args)
		{
			object[] escaped = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				escaped[i] = (args[i] is string) ? Escape((string)args[i]) : args[i];
			}
			_writer.Write(string.Format(CultureInfo.InvariantCulture, format, escaped));
		}

		internal static string Escape(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in "" + text)
			{
				switch (c)
				{
					case '\'': sb.Append("\\'"); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\x3c"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
	}
}
