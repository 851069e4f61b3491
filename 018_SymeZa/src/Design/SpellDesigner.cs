using System.Web.UI.Design;

namespace SymeZa.TalnoLinDesign
{
	/// <summary>
	/// The designer TalnoLin names (design time only): the control is shown as it renders.
	/// </summary>
	public class SpellDesigner : ControlDesigner
	{
	}
}
