// Controls of ~/SymeZaControls/Program/Dialogs/ManageSkinLanguage.aspx
public partial class SymeZaControls_Program_Dialogs_ManageSkinLanguage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnVersion;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden blUpdateSkin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden errVersioning;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLingua;
    protected global::System.Web.UI.WebControls.Label LabelSkinLanguageSettings;
    protected global::System.Web.UI.WebControls.Label LabelLanguage;
    protected global::System.Web.UI.WebControls.Label LabelSkin;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::SymeZa.WebControls.SolviNex DDLLanguage;
    protected global::SymeZa.WebControls.SolviNex DDLSkin;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
