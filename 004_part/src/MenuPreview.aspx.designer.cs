// Controls of ~/Public/MenuPreview.aspx
public partial class Public_MenuPreview
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::SymeZa.WebControls.NormeLor menu;
}
