namespace SymeZa.WebControls.TalnoLinUtils
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;
	using SymeZa.TalnoLinUtils.Configuration;
	using SymeZa.TalnoLinUtils.Dictionary;
	using SymeZa.TalnoLinUtils.HtmlParsing;
	using Telerik.RadSpellUtils;

	/// <summary>
	/// Checks the words of an HTML text: against the dictionary DictionaryPath/DictionaryLanguage.tdf
	/// (one word a line) through the provider chosen, and against the user's custom words. Tags are
	/// not checked, entities count as the letters they stand for, and URLs, e-mail addresses and file
	/// names are left alone as IgnoreFragments says. The wrong words go to the dialog as JavaScript:
	/// BadWordsJScript, [{word, html, suggestions}], and WordOffsetsJScript, the offset of each in
	/// the HTML ("html" is the word as it stands there).
	/// </summary>
	public class SpellChecker
	{
		private static readonly Regex letter = new Regex(@"\p{L}");
		private static readonly Regex url = new Regex(@"\b(?:https?|ftp)://\S+|\bwww\.\S+", RegexOptions.IgnoreCase);
		private static readonly Regex email = new Regex(@"[\w.+-]+@[\w-]+(?:\.[\w-]+)+");
		private static readonly Regex fileName = new Regex(@"(?:[A-Za-z]:)?[\w\\/-]+\.[A-Za-z0-9]{1,4}\b");

		private string text = string.Empty;
		private WordList wordList;
		private ICustomDictionarySource customSource;
		private HashSet<string> customWords;
		private ISpellCheckProvider provider;
		private StringBuilder badWords, offsets;

		public SpellChecker()
		{
			EditDistance = 1;
			CheckCapital = true;
			CustomAppendix = "-Custom";
			CustomDictionarySourceType = string.Empty;
			DictionaryLanguage = "en-US";
			DictionaryPath = string.Empty;
			IgnoreFragments = new FragmentIgnoreSettings();
		}

		public int EditDistance { get; set; }
		public bool CheckAllCaps { get; set; }
		public bool CheckCapital { get; set; }
		public bool CheckForRepeatWords { get; set; }
		public bool CheckWordsWNumbers { get; set; }
		public string CustomDictionarySourceType { get; set; }
		public string CustomAppendix { get; set; }
		public string DictionaryLanguage { get; set; }
		public string DictionaryPath { get; set; }
		public SpellCheckProvider SpellCheckProvider { get; set; }
		public FragmentIgnoreSettings IgnoreFragments { get; set; }

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				badWords = null;
			}
		}

		/// <summary>
		/// Loads the dictionary of DictionaryLanguage (a missing one throws) and the custom words
		/// from the source CustomDictionarySourceType names: a type implementing
		/// ICustomDictionarySource, or when empty the file DictionaryLanguage + CustomAppendix + ".txt".
		/// </summary>
		public void LoadDictionary()
		{
			wordList = new WordList(Path.Combine(DictionaryPath, DictionaryLanguage + ".tdf"));
			if (CustomDictionarySourceType == null || CustomDictionarySourceType == string.Empty)
			{
				customSource = new CustomDictionaryFile();
			}
			else
			{
				Type sourceType = Type.GetType(CustomDictionarySourceType);
				if (sourceType == null || !typeof(ICustomDictionarySource).IsAssignableFrom(sourceType))
					throw new InvalidCustomDictionarySourceException(CustomDictionarySourceType + " is not a custom dictionary source.");
				customSource = (ICustomDictionarySource)Activator.CreateInstance(sourceType);
			}
			customSource.DictionaryPath = DictionaryPath;
			customSource.Language = DictionaryLanguage;
			customSource.CustomAppendix = CustomAppendix;
			customWords = new HashSet<string>(customSource.ReadWords());
		}

		public void AddToCustom(string word)
		{
			customSource.AddWord(word);
			customWords.Add(word);
		}

		public string BadWordsJScript()
		{
			Check();
			return badWords.ToString();
		}

		public string WordOffsetsJScript()
		{
			Check();
			return offsets.ToString();
		}

		public void Close()
		{
			if (provider != null)
				provider.Close();
			provider = null;
		}

		private ISpellCheckProvider CreateProvider()
		{
			switch (SpellCheckProvider)
			{
				case SpellCheckProvider.MicrosoftWordProvider:
					return new WordSpellCheckProvider();
				case SpellCheckProvider.EditDistanceProvider:
					return new DictionaryProvider(wordList, EditDistance, true, false);
				case SpellCheckProvider.PhoneticProvider:
					return new DictionaryProvider(wordList, EditDistance, false, true);
				default:
					return new DictionaryProvider(wordList, EditDistance, true, true);
			}
		}

		private void Check()
		{
			if (badWords != null)
				return;
			// The text the provider checks: tags as one space each (script and style content as
			// spaces), entities as their letters; from[i]..to[i] is where its character i stands in
			// the HTML.
			StringBuilder plain = new StringBuilder();
			List<int> from = new List<int>(), to = new List<int>();
			bool hidden = false;
			foreach (Token token in HtmlTokenizer.Tokenize(text))
			{
				string chars = token.Contents;
				if (token.Type == TokenType.HtmlEntity)
					chars = HttpUtility.HtmlDecode(token.Contents);
				else if (token.Type != TokenType.Character)
				{
					chars = " ";
					hidden = token.Type == TokenType.OpenTag && Regex.IsMatch(token.Contents, @"^<(script|style)\b", RegexOptions.IgnoreCase);
				}
				else if (hidden)
					chars = new string(' ', chars.Length);
				for (int i = 0; i < chars.Length; i++)
				{
					plain.Append(chars[i]);
					bool single = token.Type == TokenType.Character;
					from.Add(single ? token.Offset + i : token.Offset);
					to.Add(single ? token.Offset + i + 1 : token.Offset + token.Contents.Length);
				}
			}

			if (provider == null)
				provider = CreateProvider();
			provider.Language = DictionaryLanguage;
			provider.CheckAllCaps = CheckAllCaps;
			provider.CheckCapital = CheckCapital;
			provider.CheckForRepeatWords = CheckForRepeatWords;
			provider.CheckWordsWNumbers = CheckWordsWNumbers;
			provider.Text = plain.ToString();

			bool[] ignored = new bool[plain.Length];
			MarkFragments(plain.ToString(), ignored);

			badWords = new StringBuilder("[");
			offsets = new StringBuilder("[");
			// The Word provider reads previous.Word when repeated words are checked, so the first
			// word has an empty one before it.
			ITextWord previous = new TextWord(string.Empty, 0);
			for (int i = 0; i < provider.WordCount; i++)
			{
				ITextWord current = provider.GetWord(i);
				string word = current.Word;
				if (!letter.IsMatch(word) || ignored[current.Offset])
					continue;
				bool right = provider.CheckWord(current, previous)
					|| (customWords.Contains(word) && !(CheckForRepeatWords && word == previous.Word));
				if (!right)
				{
					int start = from[current.Offset], end = to[current.Offset + word.Length - 1];
					if (offsets.Length > 1)
					{
						offsets.Append(',');
						badWords.Append(',');
					}
					offsets.Append(start);
					badWords.Append("{word:").Append(JsString(word));
					badWords.Append(",html:").Append(JsString(text.Substring(start, end - start)));
					badWords.Append(",suggestions:[");
					string[] suggestions = provider.GetSuggestions(current);
					for (int j = 0; j < suggestions.Length; j++)
						badWords.Append(j > 0 ? "," : "").Append(JsString(suggestions[j]));
					badWords.Append("]}");
				}
				previous = current;
			}
			badWords.Append(']');
			offsets.Append(']');
		}

		private void MarkFragments(string plain, bool[] ignored)
		{
			List<Regex> fragments = new List<Regex>();
			if (IgnoreFragments.Urls)
				fragments.Add(url);
			if (IgnoreFragments.EmailAddresses)
				fragments.Add(email);
			if (IgnoreFragments.FileNames)
				fragments.Add(fileName);
			foreach (Regex fragment in fragments)
				foreach (Match m in fragment.Matches(plain))
					for (int i = m.Index; i < m.Index + m.Length; i++)
						ignored[i] = true;
		}

		private static string JsString(string value)
		{
			return "'" + value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3c") + "'";
		}
	}
}
