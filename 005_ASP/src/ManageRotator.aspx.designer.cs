// Controls of ~/SymeZaControls/Program/Dialogs/ManageBanner.aspx
public partial class SymeZaControls_Program_Dialogs_ManageBanner
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblStruttura;
    protected global::System.Web.UI.WebControls.Label lblLarg;
    protected global::System.Web.UI.WebControls.Label lblpxperc1;
    protected global::System.Web.UI.WebControls.Label lblAlt;
    protected global::System.Web.UI.WebControls.Label lblpxperc2;
    protected global::System.Web.UI.WebControls.Label lblSfondo;
    protected global::System.Web.UI.WebControls.Label lblPosition;
    protected global::System.Web.UI.WebControls.Label lblLeft;
    protected global::System.Web.UI.WebControls.Label lblpx1;
    protected global::System.Web.UI.WebControls.Label lblTop;
    protected global::System.Web.UI.WebControls.Label lblpx2;
    protected global::System.Web.UI.WebControls.Label lblModalita;
    protected global::System.Web.UI.WebControls.Label lblScroll;
    protected global::System.Web.UI.WebControls.Label lblPulsante;
    protected global::System.Web.UI.WebControls.Label lblbtnChiudi;
    protected global::System.Web.UI.WebControls.Label lblStileB;
    protected global::System.Web.UI.WebControls.Label lblStile;
    protected global::SymeZa.WebControls.SolviNex cboStile;
    protected global::System.Web.UI.WebControls.Label lblOFtit;
    protected global::System.Web.UI.WebControls.Label lblOverflow;
    protected global::SymeZa.WebControls.SolviNex cboOverflow;
    protected global::System.Web.UI.WebControls.Label lblOverflowx;
    protected global::SymeZa.WebControls.SolviNex cboOverflowX;
    protected global::System.Web.UI.WebControls.Label lblOverflowy;
    protected global::SymeZa.WebControls.SolviNex cboOverflowY;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
