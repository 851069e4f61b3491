/*
 * Code-behind for the caption bar user control, whose page-load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class SymeZaControls_Program_Controls_CaptionBar : System.Web.UI.UserControl
{
  protected void Page_Load(object sender, EventArgs e)
  {

  }
}
