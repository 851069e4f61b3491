// Controls of ~/Page/WindowLanguageDictionary.aspx
public partial class Page_WindowLanguageDictionary
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenNomeDict;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenSalva;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenValore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenAlertNoDict;
    protected global::System.Web.UI.WebControls.Label LabelDictList;
    protected global::System.Web.UI.WebControls.Label LabelDictName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText TextBoxDictName;
    protected global::SymeZa.WebControls.LanreVan LanreVan1;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
