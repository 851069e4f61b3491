using System.Windows.Forms;

namespace SymeZa.WebControls.Design.NormeLor
{
	/// <summary>
	/// The dialog the designer's "Edit Templates" opens for a menu.
	/// </summary>
	internal class NormeLorTemplatesEditorDialog : Form
	{
		private SymeZa.WebControls.NormeLor _menu;
		private NormeLorDesigner _designer;

		public NormeLorTemplatesEditorDialog(SymeZa.WebControls.NormeLor menu, NormeLorDesigner designer)
		{
			_menu = menu;
			_designer = designer;
		}
	}
}
