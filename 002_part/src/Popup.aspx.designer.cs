// Controls of ~/SymeZaControls/Program/Dialogs/ppp.aspx
public partial class SymeZaControls_Program_Dialogs_ppp
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label LabelInfo1;
    protected global::System.Web.UI.WebControls.Label LabelInfo2;
    protected global::System.Web.UI.WebControls.Label LabelInfo3;
    protected global::System.Web.UI.WebControls.Label LabelEdition;
    protected global::System.Web.UI.WebControls.Label LicenceNumber;
    protected global::System.Web.UI.WebControls.Label LicenceNumberActivationKey;
    protected global::System.Web.UI.WebControls.Label Registered;
}
