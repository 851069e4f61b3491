using System.Web.UI.Design;

namespace SymeZa.SydaTiaDesigners
{
	/// <summary>Design-time designer of SydaTia (named by its Designer attribute).</summary>
	public class EditorDesigner : ControlDesigner
	{
	}
}
