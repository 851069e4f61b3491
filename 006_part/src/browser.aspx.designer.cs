// Controls of ~/Page/browser.aspx
public partial class Page_browser
{
    protected global::System.Web.UI.HtmlControls.HtmlImage img1;
    protected global::System.Web.UI.HtmlControls.HtmlImage img2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl txt;
    protected global::System.Web.UI.HtmlControls.HtmlImage img3;
    protected global::System.Web.UI.HtmlControls.HtmlImage img4;
}
