namespace SymeZa.TalnoLinUtils.Dictionary
{
	using System.IO;
	using System.Text;

	/// <summary>
	/// Where the words a user adds are kept. TalnoLin's CustomDictionarySourceType names a type that
	/// implements it; empty means the file beside the dictionaries.
	/// </summary>
	public interface ICustomDictionarySource
	{
		string DictionaryPath { get; set; }
		string Language { get; set; }
		string CustomAppendix { get; set; }
		string[] ReadWords();
		void AddWord(string word);
	}

	/// <summary>
	/// The custom dictionary file: DictionaryPath + Language + CustomAppendix + ".txt", one word a
	/// line (UTF-8), made when the first word is added.
	/// </summary>
	internal class CustomDictionaryFile : ICustomDictionarySource
	{
		private string dictionaryPath, language, customAppendix;

		public string DictionaryPath
		{
			get { return dictionaryPath; }
			set { dictionaryPath = value; }
		}

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

		public string CustomAppendix
		{
			get { return customAppendix; }
			set { customAppendix = value; }
		}

		private string FileName
		{
			get { return Path.Combine(dictionaryPath, language + customAppendix + ".txt"); }
		}

		public string[] ReadWords()
		{
			return File.Exists(FileName) ? File.ReadAllLines(FileName, Encoding.UTF8) : new string[0];
		}

		public void AddWord(string word)
		{
			File.AppendAllText(FileName, word + "\n", new UTF8Encoding(false));
		}
	}
}
