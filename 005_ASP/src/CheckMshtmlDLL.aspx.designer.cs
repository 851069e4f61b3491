// Controls of ~/SymeZaControls/Program/Dialogs/CheckMshtmlDLL.aspx
public partial class SymeZaControls_Program_Dialogs_CheckMshtmlDLL
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenField1;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.WebControls.CheckBox checkShow;
    protected global::System.Web.UI.HtmlControls.HtmlButton cmdContinue;
    protected global::System.Web.UI.HtmlControls.HtmlButton cmdClose;
}
