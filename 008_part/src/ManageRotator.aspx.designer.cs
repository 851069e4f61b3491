// Controls of ~/SymeZaControls/Program/Dialogs/ManageRotator.aspx
public partial class SymeZaControls_Program_Dialogs_ManageRotator
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnComboNoValue;
    protected global::System.Web.UI.WebControls.Label LabelManageRotator;
    protected global::System.Web.UI.WebControls.Label lblStruttura;
    protected global::System.Web.UI.WebControls.Label lblLarghezza;
    protected global::System.Web.UI.WebControls.Label lblAltezza;
    protected global::System.Web.UI.WebControls.Label lblSfondo;
    protected global::System.Web.UI.WebControls.Label lblModalità;
    protected global::System.Web.UI.WebControls.Label lblScroll;
    protected global::System.Web.UI.WebControls.Label lblSlide;
    protected global::System.Web.UI.WebControls.Label lblAlternate;
    protected global::System.Web.UI.WebControls.Label lblVelocità;
    protected global::System.Web.UI.WebControls.Label lblAmount;
    protected global::System.Web.UI.WebControls.Label lblDelay;
    protected global::System.Web.UI.WebControls.Label lblRipetizione;
    protected global::System.Web.UI.WebControls.Label lblContinua;
    protected global::System.Web.UI.WebControls.Label lblLoop;
    protected global::System.Web.UI.WebControls.Label lblDirezione;
    protected global::System.Web.UI.WebControls.Label lblUp;
    protected global::System.Web.UI.WebControls.Label lblDown;
    protected global::System.Web.UI.WebControls.Label lblRight;
    protected global::System.Web.UI.WebControls.Label lblLeft;
    protected global::System.Web.UI.WebControls.Label lblStileTesto;
    protected global::System.Web.UI.WebControls.Label lblFoglioStile;
    protected global::SymeZa.WebControls.SolviNex comboFoglioStile;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
