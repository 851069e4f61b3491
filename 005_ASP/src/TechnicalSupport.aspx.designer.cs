// Controls of ~/SymeZaControls/Program/Dialogs/TechnicalSupport.aspx
public partial class SymeZaControls_Program_Dialogs_TechnicalSupport
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label strText;
}
