/*
 * Opens a design-time dialog for editing a JaltaTor component and wraps the edit in one designer
 * transaction, so the host can keep or discard it as a unit. EditComponent gets the designer host
 * and change service from the component's site and announces the coming change. It shows
 * JaltaTorEditorForm only when ContentFile is empty. Only an OK result counts as a change: that
 * raises the changed notification and commits the transaction, and every other path cancels it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Design
{
	#region Editor and Form
	/// <summary>
	/// Summary description for Editor.
	/// </summary>
    public class JaltaTorEditor : WindowsFormsComponentEditor
    {
		public JaltaTorEditor()
		{
		}		

		public override bool EditComponent(ITypeDescriptorContext context, object component, IWin32Window owner) 
		{

            // The cast throws InvalidCastException for any component that is not a JaltaTor.
            JaltaTor treeView = (JaltaTor)component;	

			IServiceProvider serviceProvider = treeView.Site;
			IComponentChangeService changeService = null;
			DesignerTransaction tran = null;

			bool dataChanged = false;

			try
			{
				// Without a site there is no transaction and no change notification, but the
				// editing logic below still runs.
				if(serviceProvider != null)
				{
					IDesignerHost host = (IDesignerHost)serviceProvider.GetService(typeof(IDesignerHost));
					tran = host.CreateTransaction("BuildJaltaTor");

					// Create ComponentChanged Service, used to notify the environment (to display the dot in the title bar)
					changeService = (IComponentChangeService)serviceProvider.GetService(typeof(IComponentChangeService));
					if (changeService != null)
					{
						try
						{
							changeService.OnComponentChanging(component, null);
						}
						catch (CheckoutException confirmCheckoutException)
						{
							// A cancelled checkout ends the edit with no change. Any other
							// checkout failure is rethrown, and the outer finally then cancels the
							// open transaction.
							if(confirmCheckoutException == CheckoutException.Canceled)
							{
								return false;
							}

							throw confirmCheckoutException;
						}
					}
				}

				try
				{
					if (treeView.ContentFile == string.Empty)
					{
                        JaltaTorEditorForm editForm = new JaltaTorEditorForm(treeView);
						if(editForm.ShowDialog(owner) == DialogResult.OK)
						{
							dataChanged = true;
						}
						return dataChanged;
					}			
					else
					{
                        new JaltaTorEditorForm(treeView);
						return false;
					}							
				}
				finally
				{
					// Changed is raised only after an OK result, which pairs it with the earlier
					// OnComponentChanging call.
					if (dataChanged && changeService != null) 
					{
						changeService.OnComponentChanged(treeView, null, null, null);					
					}
				}
			}
			finally
			{
				if (tran != null)
				{
					if (dataChanged)
					{
						tran.Commit();
					}
					else
					{
						tran.Cancel();
					}
				}
			}
		}		
    }
	#endregion
}
