using System.Web.UI;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>Base of the editor's own user controls (MediaPreviewer, TablePropertiesControl).</summary>
	public class BaseEditorControl : UserControl
	{
	}
}
