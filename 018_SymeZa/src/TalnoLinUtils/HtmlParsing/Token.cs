/*
 * Plain data holder for one parsed token: its type, its offset and its text, which starts as an
 * empty string.
 */
namespace SymeZa.TalnoLinUtils.HtmlParsing
{
	using System;

	internal class Token
	{
		public Token()
		{
		}

		internal TokenType Type;
		internal int Offset;
		internal string Contents = string.Empty;
	}
}
