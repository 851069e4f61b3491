namespace Telerik.RadSpellUtils
{
    /// <summary>
    /// One word of the text a provider checks: its text, HTML-encoded text and character offset in
    /// that text.
    /// </summary>
    public interface ITextWord
    {
        string Word { get; }
        string HtmlWord { get; }
        int Offset { get; }
        bool StartsWithUpper();
        bool AllUpper();
        void MakeUpper();
    }
}
