namespace SymeZa.TalnoLinUtils.HtmlParsing
{
	using System.Collections;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Splits HTML into tokens: open tags (and comments, declarations), close tags, entities, and
	/// the text between them as Character tokens, each with its offset in the HTML.
	/// </summary>
	internal class HtmlTokenizer
	{
		private static readonly Regex markup = new Regex(
			@"<!--.*?-->|</?[A-Za-z!?][^>]*>|&(?:#[0-9]+|#[xX][0-9A-Fa-f]+|[A-Za-z][A-Za-z0-9]*);",
			RegexOptions.Singleline);

		internal static ArrayList Tokenize(string html)
		{
			ArrayList tokens = new ArrayList();
			int last = 0;
			foreach (Match m in markup.Matches(html))
			{
				if (m.Index > last)
					tokens.Add(NewToken(TokenType.Character, last, html.Substring(last, m.Index - last)));
				TokenType type = m.Value[0] == '&' ? TokenType.HtmlEntity : m.Value.StartsWith("</") ? TokenType.CloseTag : TokenType.OpenTag;
				tokens.Add(NewToken(type, m.Index, m.Value));
				last = m.Index + m.Length;
			}
			if (last < html.Length)
				tokens.Add(NewToken(TokenType.Character, last, html.Substring(last)));
			return tokens;
		}

		private static Token NewToken(TokenType type, int offset, string contents)
		{
			Token token = new Token();
			token.Type = type;
			token.Offset = offset;
			token.Contents = contents;
			return token;
		}
	}
}
