// Controls of ~/SymeZaControls/Program/Dialogs/FormatoCarattere.aspx
public partial class SymeZaControls_Program_Dialogs_FormatoCarattere
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblCarattere;
    protected global::SymeZa.WebControls.JaltaTor IucTreeCarattere;
    protected global::System.Web.UI.WebControls.Label lblDimensione;
    protected global::SymeZa.WebControls.JaltaTor IucTreeDimensione;
    protected global::System.Web.UI.WebControls.Label lblCarattereTipografico;
    protected global::System.Web.UI.WebControls.Label lblNormale;
    protected global::System.Web.UI.WebControls.Label lblCorsivo;
    protected global::System.Web.UI.WebControls.Label lblGrassetto;
    protected global::System.Web.UI.WebControls.Label lblEffetti;
    protected global::System.Web.UI.WebControls.Label lblApice;
    protected global::System.Web.UI.WebControls.Label lblPedice;
    protected global::System.Web.UI.WebControls.Label lblBarrato;
    protected global::System.Web.UI.WebControls.Label lblSottolineato;
    protected global::System.Web.UI.WebControls.Label lblColore;
    protected global::System.Web.UI.WebControls.Label lblColoreTesto;
    protected global::System.Web.UI.WebControls.Label lblColoreSfondo;
}
