// Controls of ~/SymeZaControls/Program/Dialogs/Publication.aspx: the declarations of the older copy
// of the page (002_part/src/Publication.aspx.cs, out of the build) that this one uses, with the
// controls this copy added (cboPblType, chkPasv, lblData, lblpasv).
public partial class SymeZaControls_Program_Dialogs_Publication
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPath;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedNodeClientID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBeforeChange;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnChanges;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPasswd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnDtPrimaPubblicazione;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnDtUltimaPubblicazione;
    protected global::System.Web.UI.WebControls.Label lblLocalPath;
    protected global::System.Web.UI.WebControls.Label lblPblAll;
    protected global::System.Web.UI.WebControls.Label lblNSite;
    protected global::SymeZa.WebControls.JaltaTor IucTreeSite;
    protected global::System.Web.UI.WebControls.Label lblparam;
    protected global::System.Web.UI.WebControls.Label lblUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUser;
    protected global::System.Web.UI.WebControls.Label lblPass;
    protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPass;
    protected global::System.Web.UI.WebControls.Label lblHost;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtHost;
    protected global::System.Web.UI.WebControls.Label lblPath;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtPath;
    protected global::System.Web.UI.WebControls.Label lblDBSource;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtDBSourceOther;
    protected global::System.Web.UI.WebControls.Label lblmod;
    protected global::System.Web.UI.WebControls.Label lblPorta;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtPorta;
    protected global::System.Web.UI.WebControls.Label lblTimeOut;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTimeOut;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonSaveParameter;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
    protected global::SymeZa.WebControls.DaldaVex windowPubl;
    protected global::SymeZa.WebControls.DaldaVexManager DaldaVexManager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::SymeZa.WebControls.SolviNex cboPblType;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkPasv;
    protected global::System.Web.UI.WebControls.Label lblData;
    protected global::System.Web.UI.WebControls.Label lblpasv;
}
