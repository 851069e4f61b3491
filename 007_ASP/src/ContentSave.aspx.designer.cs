public partial class Page_Script_WindowFTP
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIDSite;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtPass;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtHost;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtPorta;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtTimeOut;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtPasv;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtPath;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdntxtDBSourceOther;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnPblType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnDtPrimaPubblicazione;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnDtUltimaPubblicazione;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnDtUltimaPubblicazioneManuale;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnStartStop;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnNoFirstConn;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnErrorMessage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
