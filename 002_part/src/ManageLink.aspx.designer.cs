// Controls of ~/SymeZaControls/Program/Dialogs/Collegamenti.aspx
public partial class SymeZaControls_Program_Dialogs_Collegamenti
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSave;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnErrMsg;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenNodeName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenCont;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
    protected global::System.Web.UI.WebControls.Label lblNome;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtNome;
    protected global::System.Web.UI.WebControls.Label lblUrl;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtURL;
}
