using System;

namespace SymeZa.WebControls
{
	/// <summary>Tells whether the editor is becoming editable (true) or not (false).</summary>
	public class EditableChangedEventArgs : EventArgs
	{
		private bool _editable;

		public EditableChangedEventArgs(bool editable)
		{
			_editable = editable;
		}

		public bool Editable
		{
			get { return _editable; }
		}
	}
}
