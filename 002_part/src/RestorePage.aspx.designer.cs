// Controls of ~/SymeZaControls/Program/Dialogs/RestorePage.aspx
public partial class SymeZaControls_Program_Dialogs_RestorePage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label LabelRestore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedNodeClientID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSiteID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPageID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSiteFlag;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnNameSiteToRestore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnNamePageToRestore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedSiteToCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedPageToCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedSiteToRestore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedPageToRestore;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCancellAll;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
}
