using System;
using System.Web.UI;

namespace SymeZa.WebControls
{
	/// <summary>
	/// One entry of a SolviNex combo: added in code or declared in markup as the combo's child.
	/// </summary>
	public class SolviNexItem : Control
	{
		// The combo the item belongs to, set by SolviNexItemCollection.
		internal SolviNex _SolviNex = null;

		private string _text = String.Empty;
		private string _value = null;
		private bool _selected = false;

		public SolviNexItem()
		{
		}

		public SolviNexItem(string text)
		{
			_text = text;
		}

		public SolviNexItem(string text, string value)
		{
			_text = text;
			_value = value;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// An item given no value has its text as value.
		/// </summary>
		public string Value
		{
			get { return _value != null ? _value : _text; }
			set { _value = value; }
		}

		/// <summary>
		/// A combo has one selected item: selecting this one unselects the others of its combo.
		/// </summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (value && _SolviNex != null)
				{
					_SolviNex.ClearSelection();
				}
				_selected = value;
			}
		}

		internal string SerializeToJavascript()
		{
			return String.Format("['{0}','{1}']", EscapeJs(Text), EscapeJs(Value));
		}

		private static string EscapeJs(string s)
		{
			return s.Replace("\\", "\\\\").Replace("'", "\\'");
		}
	}
}
