// Controls of ~/SymeZaControls/Program/Dialogs/ManageMenu.aspx
public partial class SymeZaControls_Program_Dialogs_ManageMenu
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIdSito;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIDMenu;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsSaved;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsChecked;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsCheckedToolTip;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsCheckedInserisciAutomatic;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedCSS;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCaricaStileCorrente;
    protected global::System.Web.UI.WebControls.Label LabelManageMenu;
    protected global::System.Web.UI.WebControls.Label lblElencoPag;
    protected global::System.Web.UI.WebControls.Label lblStrutturaSito;
    protected global::System.Web.UI.WebControls.Label lblAntemprima;
    protected global::System.Web.UI.WebControls.Label lblStileTesto;
    protected global::System.Web.UI.WebControls.Label lblFoglioStile;
    protected global::System.Web.UI.WebControls.Label lblVisualizzaTool;
    protected global::System.Web.UI.WebControls.Label lblInserisciAutomaticamente;
    protected global::SymeZa.WebControls.JaltaTor IucTreePagine;
    protected global::SymeZa.WebControls.JaltaTor IucTreeMenu;
    protected global::SymeZa.WebControls.SolviNex drpTendina;
    protected global::SymeZa.WebControls.SolviNex drpStileTabelle;
    protected global::System.Web.UI.WebControls.Button btnSalva;
}
