using System.Web.UI;

namespace SymeZa.WebControls.EditorDialogControls
{
	/// <summary>Base of the editor's dialog controls (Editor/Dialogs/*.ascx).</summary>
	public class BaseDialogControl : UserControl
	{
		/// <summary>The application's path with a trailing "/": "/" for a site at the root.</summary>
		protected string ApplicationPath
		{
			get
			{
				string path = Request.ApplicationPath;
				return path.EndsWith("/") ? path : path + "/";
			}
		}
	}
}
