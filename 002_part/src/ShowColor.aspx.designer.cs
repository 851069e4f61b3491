// Controls of ~/SymeZaControls/Program/Dialogs/VisualizzaColore.aspx
public partial class SymeZaControls_Program_Dialogs_VisualizzaColore
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblColorRGB;
    protected global::System.Web.UI.WebControls.Label lblRosso;
    protected global::System.Web.UI.WebControls.Label lblVerde;
    protected global::System.Web.UI.WebControls.Label lblBlu;
    protected global::System.Web.UI.WebControls.Label lblColore;
    protected global::System.Web.UI.WebControls.Label lblCodice;
    protected global::System.Web.UI.WebControls.Label lblCopia;
    protected global::System.Web.UI.WebControls.Label lblIncolla;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCapture;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
