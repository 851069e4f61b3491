// Controls of ~/SymeZaControls/Program/Dialogs/GetFilePath.aspx
public partial class SymeZaControls_Program_Dialogs_GetFilePath
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WinCal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ClosePage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden SalvaPg;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ReturnPathFile;
    protected global::System.Web.UI.WebControls.Label lblpath;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtpath;
    protected global::System.Web.UI.WebControls.Label lblFile;
    protected global::System.Web.UI.HtmlControls.HtmlInputFile txtFile;
    protected global::System.Web.UI.WebControls.Label lblEstensioni;
    protected global::System.Web.UI.WebControls.Label lblEstensioniC;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
