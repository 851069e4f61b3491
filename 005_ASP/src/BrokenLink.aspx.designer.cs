// Controls of ~/SymeZaControls/Program/BrokenLink.aspx
public partial class SymeZaControls_Program_BrokenLink
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIDSite;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cbo;
    protected global::SymeZa.WebControls.SolviNex cboSite;
    protected global::System.Web.UI.HtmlControls.HtmlButton btnGo;
    protected global::System.Web.UI.HtmlControls.HtmlButton btnStop;
}
