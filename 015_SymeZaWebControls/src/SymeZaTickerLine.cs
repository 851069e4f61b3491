/*
 * Holds one line of ticker text, which can be set through either constructor, the Text property or
 * the ASP.NET page parser when the line is declared in markup.
 */
using System.Web.UI;

namespace SymeZa.WebControls
{
    public class SymeZaTickerLine : IParserAccessor
    {
        private string _text;

        public SymeZaTickerLine() : this("")
        {
        }

        public SymeZaTickerLine(string _text)
        {
            this._text = _text;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        #region IParserAccessor Members

        void IParserAccessor.AddParsedSubObject(object obj)
        {
            // Child objects that are not literal markup are ignored, and each literal replaces any
            // earlier text instead of appending to it.
            if (obj is LiteralControl)
            {
                _text = ((LiteralControl)obj).Text;
            }
        }

        #endregion
    }
}
