/*
 * A dialog control that adds nothing to BaseDialogControl; all its behaviour comes from the base
 * class.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls.SydaTiaUtils;
using SymeZa.WebControls.EditorControls;

namespace SymeZa.WebControls.EditorDialogControls
{
	public class MozillaPasteHelperDlg : BaseDialogControl
	{
		public MozillaPasteHelperDlg() : base()
		{
		}
	}
}
