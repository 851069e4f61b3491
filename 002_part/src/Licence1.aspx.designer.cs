// Controls of ~/SymeZaControls/Program/Dialogs/Licence1.aspx
public partial class SymeZaControls_Program_Dialogs_Licence1
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenAcquisisci;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenError1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenError2;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tableContainer_1;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tableContainer_2;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tableContainer_3;
    protected global::System.Web.UI.HtmlControls.HtmlImage tableContainer_4;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tableContainer_5;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblMail;
    protected global::System.Web.UI.WebControls.TextBox txtMail;
    protected global::System.Web.UI.WebControls.Label lblRequired1;
    protected global::System.Web.UI.WebControls.Label lblOrder;
    protected global::System.Web.UI.WebControls.TextBox txtOrder;
    protected global::System.Web.UI.WebControls.Label lblRequired2;
    protected global::System.Web.UI.WebControls.Label lblErrorMessage;
    protected global::System.Web.UI.WebControls.Label lblDeLSuccess;
    protected global::System.Web.UI.HtmlControls.HtmlButton cmdAuthorize;
    protected global::System.Web.UI.HtmlControls.HtmlButton cmdClose;
}
