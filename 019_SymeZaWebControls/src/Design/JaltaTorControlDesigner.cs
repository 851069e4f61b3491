using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Design
{
	/// <summary>
	/// The designer the tree's Designer attribute names: the tree is shown as it renders, and its
	/// verb opens the node editor (JaltaTorEditor).
	/// </summary>
	public class JaltaTorControlDesigner : ControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Edit Nodes...", new EventHandler(OnEditNodes)) }); }
		}

		private void OnEditNodes(object sender, EventArgs e)
		{
			new JaltaTorEditor().EditComponent(Component);
		}
	}
}
