// Controls of ~/SymeZaControls/Program/Dialogs/PopupLinkStyle.aspx
public partial class SymeZaControls_Program_Dialogs_PopupLinkStyle
{
    protected global::System.Web.UI.WebControls.Label lblTipoCursore;
    protected global::System.Web.UI.WebControls.Label lblTipoCarattereCollegamento;
    protected global::System.Web.UI.WebControls.Label lblColore;
    protected global::System.Web.UI.WebControls.Label lblDimensioneCarattereCollegamento;
    protected global::System.Web.UI.WebControls.Label lblCarattereTipograficoCarattereCollegamento;
    protected global::System.Web.UI.WebControls.Label lblAllineamentoCarattereCollegamento;
    protected global::System.Web.UI.WebControls.Label lblEffettiCarattereCollegamento;
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoLink;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaCursore;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaColore;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaCarattere;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaDimensione;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaTipografico;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaAllineamento;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaricaEffetti;
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoCursore;
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoCarattereCollegamento;
    protected global::System.Web.UI.WebControls.HiddenField hdnDimensioneCarattere;
    protected global::System.Web.UI.WebControls.HiddenField hdnCarattereTipografico;
    protected global::System.Web.UI.WebControls.HiddenField hdnAllineamentoCarattere;
    protected global::System.Web.UI.WebControls.HiddenField hdnEffettiCarattere;
    protected global::SymeZa.WebControls.SolviNex cboTipoCursore;
    protected global::SymeZa.WebControls.SolviNex cboCarattereCollegamento;
    protected global::SymeZa.WebControls.SolviNex cboDimensioneCarattere;
    protected global::SymeZa.WebControls.SolviNex cboCarettereTipografico;
    protected global::SymeZa.WebControls.SolviNex cboAllineamentoCarattere;
    protected global::SymeZa.WebControls.SolviNex cboEffetti;
}
