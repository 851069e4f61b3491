using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SymeZa.WebControls.Code.Editors
{
	/// <summary>
	/// The property grid's editor of TalnoLin.ControlToCheck (design time only): a drop-down list of
	/// the names (IDs) of the page's other controls. The one clicked becomes the value; with none
	/// clicked, or with no host to list them, the value stays.
	/// </summary>
	internal class ControlNamesEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (editorService == null || context == null || context.Container == null)
			{
				return value;
			}
			ListBox names = new ListBox();
			foreach (IComponent component in context.Container.Components)
			{
				if (component is System.Web.UI.Control && !(component is System.Web.UI.Page) && component != context.Instance)
				{
					names.Items.Add(component.Site.Name);
				}
			}
			names.Click += delegate { editorService.CloseDropDown(); };
			editorService.DropDownControl(names);
			return names.SelectedItem ?? value;
		}
	}
}
