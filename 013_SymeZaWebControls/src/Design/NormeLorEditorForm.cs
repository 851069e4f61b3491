using System.Windows.Forms;

namespace SymeZa.WebControls.Design
{
	/// <summary>
	/// The dialog NormeLorEditor opens to edit a menu's items.
	/// </summary>
	internal class NormeLorEditorForm : Form
	{
		private SymeZa.WebControls.NormeLor _menu;

		public NormeLorEditorForm(SymeZa.WebControls.NormeLor menu)
		{
			_menu = menu;
		}
	}
}
