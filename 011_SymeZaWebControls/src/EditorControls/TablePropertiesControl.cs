/*
 * Declares TablePropertiesControl as a subclass of BaseEditorControl with an empty constructor, so
 * all of its behavior is inherited.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>
	/// Summary description for TablePropertiesControl.
	/// </summary>
	public class TablePropertiesControl : SymeZa.WebControls.EditorControls.BaseEditorControl
	{
		public TablePropertiesControl()
		{
		}
	}
}
