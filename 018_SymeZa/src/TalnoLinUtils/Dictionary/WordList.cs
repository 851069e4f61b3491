namespace SymeZa.TalnoLinUtils.Dictionary
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	/// <summary>
	/// A dictionary file (.tdf): one word a line, UTF-8. It tells whether a word is listed and
	/// finds the listed words near a wrong one, by edit distance or by sound.
	/// </summary>
	internal class WordList
	{
		private HashSet<string> words = new HashSet<string>();
		private Dictionary<string, List<string>> bySound;

		internal WordList(string file)
		{
			if (!File.Exists(file))
				throw new FileNotFoundException("There is no dictionary " + Path.GetFileName(file) + ".", Path.GetFileName(file));
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
				if (line.Trim() != string.Empty)
					words.Add(line.Trim());
		}

		/// <summary>
		/// A word is right as listed, or capitalized or in capitals when listed so or in small
		/// letters; a word with an apostrophe also when its part after the apostrophe is ("l'albero").
		/// </summary>
		internal bool Contains(string word)
		{
			if (Listed(word))
				return true;
			int apostrophe = word.LastIndexOfAny(new char[] { '\'', '’' });
			return apostrophe > 0 && Listed(word.Substring(apostrophe + 1));
		}

		private bool Listed(string word)
		{
			if (words.Contains(word))
				return true;
			string lower = word.ToLower();
			string capitalized = Capitalize(lower);
			return (word == capitalized || word == word.ToUpper()) && (words.Contains(lower) || words.Contains(capitalized));
		}

		private static string Capitalize(string word)
		{
			return word.Length == 0 ? word : char.ToUpper(word[0]) + word.Substring(1);
		}

		/// <summary>
		/// The listed words within editDistance edits (byDistance) and those that sound the same
		/// (bySoundToo), at most ten, capitalized or in capitals as the word is.
		/// </summary>
		internal string[] Suggest(string word, int editDistance, bool byDistance, bool bySoundToo)
		{
			string lower = word.ToLower();
			List<string> found = new List<string>();
			if (byDistance)
				foreach (string entry in words)
					if (Math.Abs(entry.Length - lower.Length) <= editDistance && Distance(entry.ToLower(), lower) <= editDistance)
						found.Add(entry);
			if (bySoundToo)
			{
				List<string> same;
				if (SoundIndex().TryGetValue(Sound(lower), out same))
					foreach (string entry in same)
						if (!found.Contains(entry))
							found.Add(entry);
			}
			// Nearest first; among as near ones, those that sound the same first.
			string sound = Sound(lower);
			found.Sort(delegate(string a, string b)
			{
				int byEdits = Distance(a.ToLower(), lower) - Distance(b.ToLower(), lower);
				int bySoundFirst = (Sound(a.ToLower()) == sound ? 0 : 1) - (Sound(b.ToLower()) == sound ? 0 : 1);
				return byEdits != 0 ? byEdits : bySoundFirst != 0 ? bySoundFirst : string.CompareOrdinal(a, b);
			});
			if (found.Count > 10)
				found.RemoveRange(10, found.Count - 10);
			for (int i = 0; i < found.Count; i++)
			{
				if (word.Length > 1 && word == word.ToUpper())
					found[i] = found[i].ToUpper();
				else if (word == Capitalize(lower))
					found[i] = Capitalize(found[i]);
			}
			return found.ToArray();
		}

		/// <summary>Letters inserted, deleted, changed or two neighbours swapped.</summary>
		internal static int Distance(string a, string b)
		{
			int[,] d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
			for (int j = 0; j <= b.Length; j++) d[0, j] = j;
			for (int i = 1; i <= a.Length; i++)
				for (int j = 1; j <= b.Length; j++)
				{
					int cost = a[i - 1] == b[j - 1] ? 0 : 1;
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
					if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
						d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
				}
			return d[a.Length, b.Length];
		}

		private Dictionary<string, List<string>> SoundIndex()
		{
			if (bySound == null)
			{
				bySound = new Dictionary<string, List<string>>();
				foreach (string entry in words)
				{
					string key = Sound(entry.ToLower());
					if (!bySound.ContainsKey(key))
						bySound[key] = new List<string>();
					bySound[key].Add(entry);
				}
			}
			return bySound;
		}

		/// <summary>
		/// The sound of a word (Soundex): its first letter, then up to three digits of the consonant
		/// groups that follow, accents dropped: "casa" and "caza" give "c200".
		/// </summary>
		internal static string Sound(string word)
		{
			StringBuilder plain = new StringBuilder();
			foreach (char c in word.Normalize(NormalizationForm.FormD))
				if (char.IsLetter(c))
					plain.Append(c);
			if (plain.Length == 0)
				return word;
			const string groups = "01230120022455012623010202";
			StringBuilder key = new StringBuilder().Append(plain[0]);
			char last = plain[0] >= 'a' && plain[0] <= 'z' ? groups[plain[0] - 'a'] : '0';
			for (int i = 1; i < plain.Length && key.Length < 4; i++)
			{
				char c = plain[i];
				char group = c >= 'a' && c <= 'z' ? groups[c - 'a'] : '0';
				if (group != '0' && group != last)
					key.Append(group);
				if (c != 'h' && c != 'w')
					last = group;
			}
			return key.ToString().PadRight(4, '0');
		}
	}
}
