// Controls of ~/SymeZaControls/Program/Dialogs/Emoticon.aspx
public partial class SymeZaControls_Program_Dialogs_Emoticon
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSiteID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HdnErrorSel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HdnEmoticonSel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HdnEmoticonOk;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HdnPath;
    protected global::System.Web.UI.WebControls.Literal literalEmoticon;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
