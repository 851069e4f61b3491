// Controls of ~/SymeZaControls/Program/Dialogs/ManageMailElement.aspx
public partial class SymeZaControls_Program_Dialogs_ManageMailElement
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnElements;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFirstTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cboSelect;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_From;
    protected global::SymeZa.WebControls.SolviNex m_cbo_From;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_From;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_To;
    protected global::SymeZa.WebControls.SolviNex m_cbo_To;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_To;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Cc;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Cc;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_Cc;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Bcc;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Bcc;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_Bcc;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Subject;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Subject;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_Subject;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Submit;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Submit;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Reset;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Reset;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Close;
    protected global::SymeZa.WebControls.SolviNex m_cbo_Close;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Smtp;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_Smtp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Port;
    protected global::System.Web.UI.HtmlControls.HtmlInputText m_txt_Port;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Body;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea m_txt_Body;
    protected global::System.Web.UI.HtmlControls.HtmlTable m_list_Body;
    protected global::System.Web.UI.HtmlControls.HtmlTable m_list_Obbl;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_MessageOk;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea m_txt_MessageOk;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_MessageKo;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea m_txt_MessageKo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_MessageObbl;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea m_txt_MessageObbl;
    protected global::System.Web.UI.HtmlControls.HtmlInputSubmit ButtonConfirms;
    protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCancel;
}
