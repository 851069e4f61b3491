namespace SymeZa.WebControls.TalnoLinUtils
{
	using System.Collections;
	using System.Text.RegularExpressions;
	using System.Web;
	using SymeZa.TalnoLinUtils.Dictionary;
	using Telerik.RadSpellUtils;

	/// <summary>
	/// The spell control's own provider: the words of the text (letters and digits, joined by
	/// apostrophes) checked against the dictionary's word list; the suggestions by edit distance, by
	/// sound, or both (SymeZaProvider).
	/// </summary>
	internal class DictionaryProvider : ISpellCheckProvider
	{
		private static readonly Regex wordPattern = new Regex(@"[\p{L}\p{M}\p{N}]+(?:['’][\p{L}\p{M}\p{N}]+)*");
		private static readonly Regex digit = new Regex(@"\p{N}");

		private WordList list;
		private int editDistance;
		private bool byDistance, bySound;
		private string text = string.Empty, language = string.Empty;
		private ArrayList words = new ArrayList();
		private bool checkForRepeatWords, checkCapital, checkAllCaps, checkWordsWNumbers;

		internal DictionaryProvider(WordList list, int editDistance, bool byDistance, bool bySound)
		{
			this.list = list;
			this.editDistance = editDistance;
			this.byDistance = byDistance;
			this.bySound = bySound;
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				words.Clear();
				foreach (Match m in wordPattern.Matches(text))
					words.Add(new TextWord(m.Value, m.Index));
			}
		}

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

		public int WordCount
		{
			get { return words.Count; }
		}

		public ITextWord GetWord(int index)
		{
			return (ITextWord)words[index];
		}

		public bool CheckForRepeatWords
		{
			get { return checkForRepeatWords; }
			set { checkForRepeatWords = value; }
		}

		public bool CheckCapital
		{
			get { return checkCapital; }
			set { checkCapital = value; }
		}

		public bool CheckAllCaps
		{
			get { return checkAllCaps; }
			set { checkAllCaps = value; }
		}

		public bool CheckWordsWNumbers
		{
			get { return checkWordsWNumbers; }
			set { checkWordsWNumbers = value; }
		}

		/// <summary>
		/// In the order of the Word provider: a repeated word is wrong; words with digits, in
		/// capitals or capitalized pass unless they are to be checked; else the list decides.
		/// </summary>
		public bool CheckWord(ITextWord current, ITextWord previous)
		{
			if (checkForRepeatWords && previous != null && current.Word == previous.Word)
				return false;
			if (!checkWordsWNumbers && digit.IsMatch(current.Word))
				return true;
			if (!checkAllCaps && current.AllUpper())
				return true;
			if (!checkCapital && current.StartsWithUpper())
				return true;
			return list.Contains(current.Word);
		}

		public string[] GetSuggestions(ITextWord word)
		{
			if (list.Contains(word.Word))
				return new string[0];
			return list.Suggest(word.Word, editDistance, byDistance, bySound);
		}

		public void Close()
		{
		}
	}

	/// <summary>A word of the text with its offset.</summary>
	internal class TextWord : ITextWord
	{
		private string word;
		private int offset;

		internal TextWord(string word, int offset)
		{
			this.word = word;
			this.offset = offset;
		}

		public string Word
		{
			get { return word; }
		}

		public string HtmlWord
		{
			get { return HttpUtility.HtmlEncode(word); }
		}

		public int Offset
		{
			get { return offset; }
		}

		public bool StartsWithUpper()
		{
			return word.Length > 0 && char.IsUpper(word[0]);
		}

		public bool AllUpper()
		{
			return word.ToUpper() == word;
		}

		public void MakeUpper()
		{
			word = word.ToUpper();
		}
	}
}
