using System.Web.UI;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>The tab strip a browser dialog may sit in (BaseBrowserControl.TabHolder).</summary>
	public class RadTab : Control
	{
	}
}
