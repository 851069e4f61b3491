// Controls of ~/SymeZaControls/Program/Dialogs/ManageHomePage.aspx
public partial class SymeZaControls_Program_Dialogs_ManageHomePage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabPressed;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabHolder0;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabHolder1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPath;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClearList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnAcquisisciClick;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnMasterHomePage;
    protected global::System.Web.UI.WebControls.Panel Pag1;
    protected global::System.Web.UI.WebControls.Panel Pag2;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
    protected global::System.Web.UI.WebControls.Label lblNome;
    protected global::System.Web.UI.WebControls.Label lblIndirizzo;
    protected global::System.Web.UI.WebControls.TextBox txtIndirizzo;
    protected global::System.Web.UI.WebControls.Label lblIn;
    protected global::System.Web.UI.WebControls.TextBox txtIn;
    protected global::System.Web.UI.WebControls.CheckBox chkSovra;
    protected global::System.Web.UI.WebControls.Label lblError;
}
