/*
 * Edits a NormeLor component at design time. When the component is sited, the editor fetches the
 * change service and announces a pending change before any editing starts. The dialog form is
 * shown only when ContentFile is empty. An OK result sets result to true, and the finally block
 * then reports the completed change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace SymeZa.WebControls.Design
{
	internal class NormeLorEditor : WindowsFormsComponentEditor
	{
		public NormeLorEditor()
		{
		}

		public override bool EditComponent(ITypeDescriptorContext context, object component, IWin32Window owner)
		{
			SymeZa.WebControls.NormeLor editorObj = (SymeZa.WebControls.NormeLor)component;
		
			System.IServiceProvider provider = editorObj.Site;
			IComponentChangeService changeService = null;
			// Stays false unless the dialog returns OK, so the finally block reports a change only
			// after a successful edit.
			bool result = false;
				
			if (provider != null) 
			{
				System.ComponentModel.Design.IDesignerHost host =(System.ComponentModel.Design.IDesignerHost)provider.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			
				changeService = (System.ComponentModel.Design.IComponentChangeService)provider.GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
			
				if (changeService != null) 
				{
					try {
						changeService.OnComponentChanging(component, null);
					}
					catch (CheckoutException ce) 
					{
						// A canceled checkout ends the edit with false before any form opens; any
						// other checkout error is rethrown to the caller.
						if (ce == CheckoutException.Canceled) 
						{
							return false;
						}
						throw;
					}
				}
			}
			try 
			{ 
				if  (editorObj.ContentFile !="") 
				{
					NormeLorEditorForm editorForm = new NormeLorEditorForm(editorObj);
					return false;
				}
				else 
				{
					NormeLorEditorForm editorForm = new NormeLorEditorForm(editorObj);
					if (editorForm.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK) 
					{
						result=true;
					}
				}
				return result;
			}
			// this is necessary for error handling when the user triggers an
			// error whilst editing in the PropertyEditor
			finally 
			{
				if (result && changeService != null) {
					//
					// We only want to right this out on success!
					//
					changeService.OnComponentChanged(editorObj, null, null, null);
				}
			}
		}
	}
}
