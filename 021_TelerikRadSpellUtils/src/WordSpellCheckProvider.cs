/*
 * Spell-checks text by driving a hidden Word application through COM interop. Setting Text creates
 * a fresh Word document, writes the text into it and tags it with the chosen language. GetWord and
 * WordCount then read that document's word ranges, and CheckWord and GetSuggestions ask Word
 * whether a word is misspelled and what could replace it. Words that carry their own Word range
 * are checked against that range, and any other word is checked as a bare string through the
 * application. Close quits Word and is also called from the finalizer.
 */
using System;

using Microsoft.Office.Interop.Word;

namespace Telerik.RadSpellUtils {
	public class WordSpellCheckProvider : ISpellCheckProvider {
		private ApplicationClass application;
		private Document document;
		/// <summary>
		/// Passing Missing.Value by ref leaves each optional COM parameter at Word's default.
		/// </summary>
		private object missing = System.Reflection.Missing.Value;
		private string language = "en-US";

		private bool checkForRepeatWords = false;
		private bool checkCapital = false;
		private bool checkWordsWNumbers = false;
		private bool checkAllCaps = false;

		public WordSpellCheckProvider() {
			this.application = new ApplicationClass();
			this.application.Visible = false;
			CreateDocument();
		}

		~WordSpellCheckProvider() {
			Close();
		}

		public void Close() {
			if (this.application != null) {
				this.document = null;
				object missingValue = null;
				this.application.Quit(ref missingValue, ref missingValue, ref missingValue);
				this.application = null;
			}
		}

		public string Language {
			get {
				return this.language;
			}
			set {
				this.language = value;
			}
		}

		[CLSCompliant(false)]
		public Document CurrentDocument {
			get {
				return this.document;
			}
		}

		private void CreateDocument() {
			Document newDoc = this.application.Documents.Add(ref missing, ref missing, ref missing, ref missing);
			newDoc.LanguageDetected = false;

			this.document = newDoc;
		}

		private void SetDocumentText(string text) {
			// Each assignment adds a new document, so GetWord and WordCount always see only the
			// latest text.
			CreateDocument();

			Range docRange = this.document.Content;
			docRange.Text = text;
			
			docRange.LanguageID = MicrosoftTextWord.GetLanguage(this.Language);
		}

		private string GetDocumentText() {
			// After Close clears the document, Text reads back as an empty string.
			if (this.document == null)
				return String.Empty;

			return this.document.Content.Text;
		}

		public ITextWord GetWord(int index) {
			// Word collections are 1-based, so index 0 maps to Words[1].
			Range wordRange = this.document.Words[index + 1];
			return new MicrosoftTextWord(wordRange, language);
		}

		public int WordCount {
			get { return this.document.Words.Count; }
		}

		public bool CheckForRepeatWords {
			get { return this.checkForRepeatWords; }
			set { this.checkForRepeatWords = value; }
		}

		public bool CheckCapital {
			get { return this.checkCapital; }
			set { this.checkCapital = value; }
		}

		public bool CheckAllCaps {
			get { return this.checkAllCaps; }
			set { this.checkAllCaps = value; }
		}

		public bool CheckWordsWNumbers {
			get { return this.checkWordsWNumbers; }
			set {
				this.checkWordsWNumbers = value;
				// Word's option works the other way round: checking words with numbers means not
				// ignoring mixed digits, and the setting applies to the whole application.
				this.application.Options.IgnoreMixedDigits = !this.CheckWordsWNumbers;
			}
		}

		/// <summary>
		/// The checks run in order. First, a word equal to the previous one fails even if it is
		/// spelled right, so in "the the" the second word fails. Next, with CheckCapital off, any
		/// word starting in upper case passes without reaching Word.
		/// </summary>
		public bool CheckWord(ITextWord current, ITextWord previous) {
			if (this.CheckForRepeatWords)
				if (current.Word == previous.Word)
					return false;

			if (!this.CheckCapital)
				if (current.StartsWithUpper())
					return true;

			if (current is MicrosoftTextWord) {
				Range range = ((MicrosoftTextWord) current).Container;
				// Range-backed words are judged only by the spelling errors Word marks in the
				// range, so CheckAllCaps does not affect this path.
				return range.SpellingErrors.Count == 0;
			}

			SpellingSuggestions suggestions = GetAppSuggestions(current);

			// A word with no suggestion object is treated as correct.
			return (suggestions == null) || (suggestions.SpellingErrorType == WdSpellingErrorType.wdSpellingCorrect);
		}

		private SpellingSuggestions GetAppSuggestions(ITextWord word) {
			SpellingSuggestions suggestions = null;

			if (word is MicrosoftTextWord)
				suggestions = GetSuggestionsForRange((MicrosoftTextWord) word);
			else
				suggestions = GetSuggestionsForString(word.Word);
			return suggestions;
		}

		public string[] GetSuggestions(ITextWord word) {
			SpellingSuggestions suggestions = GetAppSuggestions(word);
			if (suggestions == null || suggestions.SpellingErrorType == WdSpellingErrorType.wdSpellingCorrect)
				return new string[0];

			// Copies the 1-based Word collection into a 0-based array, so suggestions[1] lands in
			// wordArray[0].
			string[] wordArray = new string[suggestions.Count];

			for (int i = 0; i < suggestions.Count; i++) {
				SpellingSuggestion suggestion = suggestions[i + 1];
				wordArray[i] = suggestion.Name;
			}
			return wordArray;
		}

		private SpellingSuggestions GetSuggestionsForRange(MicrosoftTextWord word) {
			Range range = word.Container;
			// Word's parameter means "ignore uppercase", so the flag is inverted before it is
			// passed.
			object checkAllCaps = !this.CheckAllCaps;
			return range.GetSpellingSuggestions(ref missing, ref checkAllCaps, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
		}

		private SpellingSuggestions GetSuggestionsForString(string word) {
			object checkAllCaps = !this.CheckAllCaps;
			return this.application.GetSpellingSuggestions(word, ref missing, ref checkAllCaps, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

		}

		public string Text {
			get {
				return GetDocumentText();
			}
			set {
				SetDocumentText(value);
			}
		}

	}
}
