// Controls of ~/SymeZaControls/Program/Dialogs/ManageIframe.aspx
public partial class SymeZaControls_Program_Dialogs_ManageIframe
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblLarg;
    protected global::System.Web.UI.WebControls.Label lblpx1;
    protected global::System.Web.UI.WebControls.Label lblAlt;
    protected global::System.Web.UI.WebControls.Label lblpx2;
    protected global::System.Web.UI.WebControls.Label lblStile;
    protected global::SymeZa.WebControls.SolviNex cboStile;
    protected global::System.Web.UI.WebControls.Label lblScroll;
    protected global::SymeZa.WebControls.SolviNex cboScroll;
    protected global::System.Web.UI.WebControls.Label lblName;
    protected global::System.Web.UI.WebControls.Label lblUrl1;
    protected global::SymeZa.WebControls.SolviNex cboPgName;
    protected global::System.Web.UI.WebControls.Label lblUrl2;
    protected global::System.Web.UI.WebControls.Label lblUrl3;
    protected global::SymeZa.WebControls.SolviNex cboPlugIn;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
