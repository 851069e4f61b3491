// Controls of ~/SymeZaControls/Program/Dialogs/InsertIucPage.aspx
public partial class SymeZaControls_Program_Dialogs_InsertIucPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblPage;
    protected global::SymeZa.WebControls.SolviNex cboPgName;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
