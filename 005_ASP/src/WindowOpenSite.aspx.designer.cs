// Controls of ~/WindowOpenSite.aspx
public partial class WindowOpenSite
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenNomeSitoValue;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedNodeClientID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedNodeName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ArraySiteList;
    protected global::System.Web.UI.HtmlControls.HtmlInputText TextBoxSiteName;
    protected global::System.Web.UI.WebControls.Label LabelSiteName;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
}
