using System.Drawing.Design;

namespace SymeZa.WebControls.Code.Editors
{
	/// <summary>
	/// The property grid's editor of TalnoLin.ControlToCheck (design time only): the text is edited
	/// as it stands.
	/// </summary>
	internal class ControlNamesEditor : UITypeEditor
	{
	}
}
