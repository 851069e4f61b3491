namespace Telerik.RadSpellUtils
{
    /// <summary>
    /// A spell checker over one text: its words by index, whether a word is right (given the word
    /// before it, for repeated words) and the suggestions for a wrong one.
    /// </summary>
    public interface ISpellCheckProvider
    {
        string Text { get; set; }
        string Language { get; set; }
        int WordCount { get; }
        ITextWord GetWord(int index);
        bool CheckForRepeatWords { get; set; }
        bool CheckCapital { get; set; }
        bool CheckAllCaps { get; set; }
        bool CheckWordsWNumbers { get; set; }
        bool CheckWord(ITextWord current, ITextWord previous);
        string[] GetSuggestions(ITextWord word);
        void Close();
    }
}
