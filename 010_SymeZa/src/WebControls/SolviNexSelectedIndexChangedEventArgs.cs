using System;

namespace SymeZa.WebControls
{
	public delegate void SolviNexSelectedIndexChangedEventHandler(object o, SolviNexSelectedIndexChangedEventArgs e);

	/// <summary>
	/// Event data of SolviNex.SelectedIndexChanged: the text of the newly selected item.
	/// </summary>
	public class SolviNexSelectedIndexChangedEventArgs : EventArgs
	{
		private string _text;

		public SolviNexSelectedIndexChangedEventArgs(string text)
		{
			_text = text;
		}

		public string Text
		{
			get { return _text; }
		}
	}
}
