// Controls of ~/SymeZaControls/Program/Dialogs/DeletePage.aspx
public partial class SymeZaControls_Program_Dialogs_DeletePage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedNodeClientID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedPageToCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSelectedSiteToCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSiteID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPageID;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
}
