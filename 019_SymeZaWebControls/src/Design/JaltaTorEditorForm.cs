using System;
using System.Windows.Forms;

namespace SymeZa.WebControls.Design
{
	/// <summary>
	/// The design-time node editor's form that JaltaTorEditor opens for a tree.
	/// </summary>
	public class JaltaTorEditorForm : Form
	{
		private JaltaTor treeView;

		public JaltaTorEditorForm(JaltaTor treeView)
		{
			this.treeView = treeView;
		}
	}
}
