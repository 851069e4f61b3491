// Controls of ~/Page/Script/ContentSave.aspx
public partial class Page_Script_ContentSave
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIDSito;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIDPagina;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnContenuto;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRetToCaller;
}
