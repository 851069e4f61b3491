// Controls of ~/SymeZaControls/Program/Dialogs/CreateNewStile.aspx
public partial class SymeZaControls_Program_Dialogs_CreateNewStile
{
    protected global::System.Web.UI.WebControls.Label lblNome;
    protected global::System.Web.UI.WebControls.Label lblCopiaCSSSito;
    protected global::System.Web.UI.WebControls.Label lblCopiaCssCondivisi;
    protected global::System.Web.UI.WebControls.Label lblResetCampi;
    protected global::System.Web.UI.WebControls.HiddenField hdnCssToExclude;
    protected global::System.Web.UI.WebControls.HiddenField hdnExistedName;
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoStile;
    protected global::SymeZa.WebControls.SolviNex drpStiliCssSito;
    protected global::SymeZa.WebControls.SolviNex drpCssCondivisi;
}
