/*
 * Renders the base editor control, then emits a script that creates a client-side MediaPreviewer
 * object in a global variable named after the control's ID.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.EditorControls
{
	public abstract class MediaPreviewer : BaseEditorControl
	{
		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			// Runs after base.Render, so the script follows the control's markup in the page.
			writer.Write("<script>var "+this.ID+" = new MediaPreviewer();</script>");
		}
	}
}
