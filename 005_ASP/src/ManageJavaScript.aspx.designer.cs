// Controls of ~/SymeZaControls/Program/Dialogs/ManageJavaScript.aspx
public partial class SymeZaControls_Program_Dialogs_ManageJavaScript
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabPressed;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabHolder0;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenTabHolder1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnNoItemSelected;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnError;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnInsertJS;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnHtml;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnNodoSelezionato;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnScript;
    protected global::System.Web.UI.WebControls.Panel Pag1;
    protected global::System.Web.UI.WebControls.Panel Pag2;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
    protected global::System.Web.UI.WebControls.Label lblIn;
    protected global::System.Web.UI.WebControls.CheckBox chkSovra;
    protected global::System.Web.UI.WebControls.Label lblError;
}
