/*
 * Runs the style dialog for a single site, and Page_Load drives every step of each request while
 * helper methods build the SQL and run it on one ManageDatabase connection. Page_Load opens that
 * connection at the start and closes it at the end, so every helper must run between those two
 * points. It first loads the dialog's translated texts from tabSUP_Testo. It then reads flags the
 * client posted in hidden fields and, in a fixed order, clears the form, loads a stored style's
 * property rows into the inputs, inserts or overwrites a page style in tabWRK_CSS and
 * tabJOI_ProprietaCSS_CSS (optionally copying it into the shared tables and copying its image), or
 * deletes it. It finishes by rebuilding the style combo and the list of shared style names. The
 * hidden fields carry state between postbacks, and each branch resets the flags it consumed so
 * that an action runs once.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using SymeZa.WebControls;

/// <summary>
/// Dialog page that edits the page styles of a site and shares them with other sites.
/// </summary>
public class SymeZaControls_Program_Dialogs_ManageStileCSS : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// GetSiteStyle field.
    /// </summary>
    public string GetSiteStyle;

    /// <summary>
    /// SchemePath field.
    /// </summary>
    public string SchemePath;

    /// <summary>
    /// btnAggiorna field.
    /// </summary>
    public string btnAggiorna;

    /// <summary>
    /// btnAnnul field.
    /// </summary>
    public string btnAnnul;

    /// <summary>
    /// btnAggiorna1 field.
    /// </summary>
    public string btnAggiorna1;

    /// <summary>
    /// AddCustomColor field.
    /// </summary>
    public string AddCustomColor;

    /// <summary>
    /// AddHexColor field.
    /// </summary>
    public string AddHexColor;

    /// <summary>
    /// InserisciValoreEx field.
    /// </summary>
    public string InserisciValoreEx;

    /// <summary>
    /// strErrorAlfaNumerico field.
    /// </summary>
    public string strErrorAlfaNumerico;

    /// <summary>
    /// strBtnSfoglia field.
    /// </summary>
    public string strBtnSfoglia;

    /// <summary>
    /// strErrorTraZeroCento field.
    /// </summary>
    public string strErrorTraZeroCento;

    /// <summary>
    /// btnSeleziona field.
    /// </summary>
    public string btnSeleziona;

    /// <summary>
    /// strErrorSelezinaTipo field.
    /// </summary>
    public string strErrorSelezinaTipo;

    /// <summary>
    /// strErrorModificaCampi field.
    /// </summary>
    public string strErrorModificaCampi;

    /// <summary>
    /// strErrorInsertCSSName field.
    /// </summary>
    public string strErrorInsertCSSName;

    /// <summary>
    /// strErrorNomeEsisteGia field.
    /// </summary>
    public string strErrorNomeEsisteGia;

    /// <summary>
    /// strStilePagina field.
    /// </summary>
    public string strStilePagina;

    /// <summary>
    /// strStileContenuto field.
    /// </summary>
    public string strStileContenuto;

    /// <summary>
    /// strErrSelectElementBefore field.
    /// </summary>
    public string strErrSelectElementBefore;

    /// <summary>
    /// strSeiSicuro field.
    /// </summary>
    public string strSeiSicuro;

    /// <summary>
    /// strErrorRegExp field.
    /// </summary>
    public string strErrorRegExp;

    /// <summary>
    /// strStileCondivisi field.
    /// </summary>
    public string strStileCondivisi;

    /// <summary>
    /// strMenuNavigazione field.
    /// </summary>
    public string strMenuNavigazione;

    /// <summary>
    /// strAnteprima field.
    /// </summary>
    public string strAnteprima;

    /// <summary>
    /// strErrorAlfaNumerico2 field.
    /// </summary>
    public string strErrorAlfaNumerico2;

    /// <summary>
    /// strApportateModifiche field.
    /// </summary>
    public string strApportateModifiche;

    /// <summary>
    /// lblCollegamentoDaVisitare field.
    /// </summary>
    public string lblCollegamentoDaVisitare;

    /// <summary>
    /// lblCollegamentoVisitato field.
    /// </summary>
    public string lblCollegamentoVisitato;

    /// <summary>
    /// lblMouseOver field.
    /// </summary>
    public string lblMouseOver;

    /// <summary>
    /// strAltRefresh field.
    /// </summary>
    public string strAltRefresh;

    /// <summary>
    /// strAltNewStyle field.
    /// </summary>
    public string strAltNewStyle;

    /// <summary>
    /// strAltdeleteIcon field.
    /// </summary>
    public string strAltdeleteIcon;

    /// <summary>
    /// CarattereRiservato field.
    /// </summary>
    public string CarattereRiservato;

    /// <summary>
    /// hdnNameCSS control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNameCSS;

    /// <summary>
    /// hdnIDCSS control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIDCSS;

    /// <summary>
    /// hdnIDCSSCond control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIDCSSCond;

    /// <summary>
    /// hdnSaveCSS control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSaveCSS;

    /// <summary>
    /// hdnNomiCSSCondivisi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNomiCSSCondivisi;

    /// <summary>
    /// hdnSecondTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSecondTime;

    /// <summary>
    /// hdnSovrascriviCSSSito control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSovrascriviCSSSito;

    /// <summary>
    /// hdnSovrascriviCSSCondivisi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSovrascriviCSSCondivisi;

    /// <summary>
    /// hdnCSSIDDaCaricare control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnCSSIDDaCaricare;

    /// <summary>
    /// hdnCSSDaModificare control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnCSSDaModificare;

    /// <summary>
    /// hdnTabPressed control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabPressed;

    /// <summary>
    /// hdnTabHolder0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder0;

    /// <summary>
    /// hdnTabHolder1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder1;

    /// <summary>
    /// hdnTabHolder2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder2;

    /// <summary>
    /// hdnTabHolder3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder3;

    /// <summary>
    /// hdnTabellaCopiaCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabellaCopiaCss;

    /// <summary>
    /// hdnNuovoCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNuovoCss;

    /// <summary>
    /// hdnDeleteCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnDeleteCss;

    /// <summary>
    /// hdnSelectedCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedCss;

    /// <summary>
    /// hdnTipoStileCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoStileCss;

    /// <summary>
    /// hdnIdSito control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIdSito;

    /// <summary>
    /// hdnColoreSuperficie control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreSuperficie;

    /// <summary>
    /// hdnColoreContornoIlluminato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreContornoIlluminato;

    /// <summary>
    /// hdnColoreContornoOmbra control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreContornoOmbra;

    /// <summary>
    /// hdnColoreFiancoIlluminato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreFiancoIlluminato;

    /// <summary>
    /// hdnColoreFiancoInOmbra control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreFiancoInOmbra;

    /// <summary>
    /// hdnColoreGuida control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreGuida;

    /// <summary>
    /// hdnColoreFreccia control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreFreccia;

    /// <summary>
    /// hdnColoreSfondoStilePagina control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreSfondoStilePagina;

    /// <summary>
    /// hdnPosizioneSfondoStilePagina control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnPosizioneSfondoStilePagina;

    /// <summary>
    /// hdnScorrimentoImmagineStilePagina control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnScorrimentoImmagineStilePagina;

    /// <summary>
    /// hdnNomiCSSCondivisiStilePagina control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNomiCSSCondivisiStilePagina;

    /// <summary>
    /// hdnSwitchCss control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSwitchCss;

    /// <summary>
    /// hdnUltimoCSSCaricato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnUltimoCSSCaricato;

    /// <summary>
    /// hdnModificato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnModificato;

    /// <summary>
    /// hdnSettaValoriDefault control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSettaValoriDefault;

    /// <summary>
    /// lblStilePagina control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStilePagina;

    /// <summary>
    /// lblStileContenuto control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStileContenuto;

    /// <summary>
    /// lblMenuNavigazione control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMenuNavigazione;

    /// <summary>
    /// lblStiliCondivisi control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStiliCondivisi;

    /// <summary>
    /// cboSelezionaStilePagina control.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboSelezionaStilePagina;

    /// <summary>
    /// lblLegendBarreScorrimento control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLegendBarreScorrimento;

    /// <summary>
    /// lblSuperficie control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSuperficie;

    /// <summary>
    /// lblContornoIlluminato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblContornoIlluminato;

    /// <summary>
    /// lblContornoInOmbra control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblContornoInOmbra;

    /// <summary>
    /// lblFiancoIlluminato control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFiancoIlluminato;

    /// <summary>
    /// lblFiancoInOmbra control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFiancoInOmbra;

    /// <summary>
    /// lblGuida control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblGuida;

    /// <summary>
    /// lblFreccia control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFreccia;

    /// <summary>
    /// lblLegendSfondoStileContenuto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLegendSfondoStileContenuto;

    /// <summary>
    /// lblColoreSfondoStileContenuto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblColoreSfondoStileContenuto;

    /// <summary>
    /// lblImmagineSelezStileCont control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblImmagineSelezStileCont;

    /// <summary>
    /// txtPathImageStilePagina control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtPathImageStilePagina;

    /// <summary>
    /// lblPosizioneSfondoStileCont control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPosizioneSfondoStileCont;

    /// <summary>
    /// cboPosizioneSfondoStilePag control.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboPosizioneSfondoStilePag;

    /// <summary>
    /// lblBackgoundAttachment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBackgoundAttachment;

    /// <summary>
    /// cboBackgroundAttachmentStilePag control.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboBackgroundAttachmentStilePag;

    /// <summary>
    /// lblLegendMarginiStileContenuto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLegendMarginiStileContenuto;

    /// <summary>
    /// lblMargineSuperiore control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMargineSuperiore;

    /// <summary>
    /// txtMargineSuperiore control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineSuperiore;

    /// <summary>
    /// Label7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label7;

    /// <summary>
    /// lblMargineInferiore control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMargineInferiore;

    /// <summary>
    /// txtMargineInferiore control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineInferiore;

    /// <summary>
    /// Label8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label8;

    /// <summary>
    /// lblMargineDestro control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMargineDestro;

    /// <summary>
    /// txtMargineDestro control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineDestro;

    /// <summary>
    /// Label9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label9;

    /// <summary>
    /// lblMargineSinistro control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMargineSinistro;

    /// <summary>
    /// txtMargineSinistro control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineSinistro;

    /// <summary>
    /// Label10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label10;

    /// <summary>
    /// lblLegendRendiDisponibileAltriContenuto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLegendRendiDisponibileAltriContenuto;

    /// <summary>
    /// lblRendiDispContenuto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRendiDispContenuto;

    /// <summary>
    /// chkRendiDisponibileStilePagina control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkRendiDisponibileStilePagina;

    /// <summary>
    /// lblNomeStileCont control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblNomeStileCont;

    /// <summary>
    /// txtStileCondividereStilePagina control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtStileCondividereStilePagina;

    /// <summary>
    /// DaldaVex2 control.
    /// </summary>
    protected global::SymeZa.WebControls.DaldaVex DaldaVex2;

    /// <summary>
    /// DaldaVexManager2 control.
    /// </summary>
    protected global::SymeZa.WebControls.DaldaVexManager DaldaVexManager2;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlButton Button1;

    /// <summary>
    /// Button2 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlButton Button2;

    /// <summary>
    /// StilePagina control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow StilePagina;

    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Filled from the "tabTitle" text row and used only as the format string for
    /// GetApplicationTitle.
    /// </summary>
    private string strApplicationTitle = string.Empty;
    /// <summary>
    /// Built with the connection string from the resources; Page_Load sets its ApplicationPath and
    /// hands that connection string on to objDatabase.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// Shared by every helper below; it only gets a connection string and an open connection inside
    /// Page_Load, so the helpers are valid only during that call.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Reused for several queries in Page_Load; each use clears it first with Remove(0, Length), so
    /// no text from an earlier query leaks into the next.
    /// </summary>
    private StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Loaded from the "strTitoloCss" text row; inserisciNuovoStileCondiviso treats a name box
    /// holding exactly this text as if no name had been typed.
    /// </summary>
    public string strTitoloCss = string.Empty;
    /// <summary>
    /// Loaded from the "strNuovoStile" text row; it is the caption of the combo's first item, whose
    /// value is "empty", and like strTitoloCss it is not accepted as a shared style name.
    /// </summary>
    public string strNuovoStile = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, not only the first. Later it is converted to int at the siteId
        // line: a missing parameter gives a null string, which Convert.ToInt32 turns into 0, while
        // non-numeric text throws FormatException.
        hdnIdSito.Value = Request.QueryString["IDSito"];
        if (!IsPostBack)
        {
            // Taken from the query string only on the first load; on postbacks the field keeps its
            // posted value, and a successful insert sets it to "1".
            hdnModificato.Value = Request.QueryString["Modificato"];
        }

        // The connection opened here stays open for the whole method and is closed only on the
        // last line of Page_Load.
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        // The text column is picked per language by prefixing "L" to the stored language value, so
        // a value of 1 reads column L1.
        string language = objDatabase.GetLanguageValue();
        string languageColumn = "L" + language;

        // Selects every control-name and text pair for this dialog in the chosen language; rows
        // where either column is null are filtered out, so GetString below never meets DBNull.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(languageColumn);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='ManageStileCSS.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(languageColumn);
        sb.Append(" IS NOT NULL");

        OleDbDataReader textReader = null;
        try
        {
            textReader = objDatabase.ExecuteQuery(sb.ToString());
            while (textReader.Read())
            {
                // Maps each control name to a public string field or to a label's Text. Names not
                // listed are ignored, and if a name appears twice the last row read wins. Several
                // keys differ from their targets, for example "btnAnnulla" fills btnAnnul,
                // "tabTitle" fills strApplicationTitle and "lblRendiDisponibile" fills
                // lblRendiDispContenuto.
                switch (textReader.GetString(0))
                {
                    case "btnAggiorna":
                        btnAggiorna = textReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        btnAnnul = textReader.GetString(1);
                        break;
                    case "AddCustomColor":
                        AddCustomColor = textReader.GetString(1);
                        break;
                    case "AddHexColor":
                        AddHexColor = textReader.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        InserisciValoreEx = textReader.GetString(1);
                        break;
                    case "lblCollegamentoDaVisitare":
                        lblCollegamentoDaVisitare = textReader.GetString(1);
                        break;
                    case "lblCollegamentoVisitato":
                        lblCollegamentoVisitato = textReader.GetString(1);
                        break;
                    case "lblMouseOver":
                        lblMouseOver = textReader.GetString(1);
                        break;
                    case "ErrorAlfaNumerico":
                        strErrorAlfaNumerico = textReader.GetString(1);
                        break;
                    case "btnSfoglia":
                        strBtnSfoglia = textReader.GetString(1);
                        break;
                    case "ErrorTraZeroCento":
                        strErrorTraZeroCento = textReader.GetString(1);
                        break;
                    case "btnSeleziona":
                        btnSeleziona = textReader.GetString(1);
                        break;
                    case "ErrorSelezinaTipo":
                        strErrorSelezinaTipo = textReader.GetString(1);
                        break;
                    case "ErrorModificaCampi":
                        strErrorModificaCampi = textReader.GetString(1);
                        break;
                    case "ErrorInsertCSSName":
                        strErrorInsertCSSName = textReader.GetString(1);
                        break;
                    case "ErrorNomeEsisteGia":
                        strErrorNomeEsisteGia = textReader.GetString(1);
                        break;
                    case "strStilePagina":
                        strStilePagina = textReader.GetString(1);
                        break;
                    case "strStileContenuto":
                        strStileContenuto = textReader.GetString(1);
                        break;
                    case "lblSuperficie":
                        lblSuperficie.Text = textReader.GetString(1);
                        break;
                    case "lblContornoIlluminato":
                        lblContornoIlluminato.Text = textReader.GetString(1);
                        break;
                    case "lblContornoInOmbra":
                        lblContornoInOmbra.Text = textReader.GetString(1);
                        break;
                    case "lblFiancoIlluminato":
                        lblFiancoIlluminato.Text = textReader.GetString(1);
                        break;
                    case "lblFiancoInOmbra":
                        lblFiancoInOmbra.Text = textReader.GetString(1);
                        break;
                    case "lblGuida":
                        lblGuida.Text = textReader.GetString(1);
                        break;
                    case "lblFreccia":
                        lblFreccia.Text = textReader.GetString(1);
                        break;
                    case "lblMargineSuperiore":
                        lblMargineSuperiore.Text = textReader.GetString(1);
                        break;
                    case "lblMargineInferiore":
                        lblMargineInferiore.Text = textReader.GetString(1);
                        break;
                    case "lblMargineDestro":
                        lblMargineDestro.Text = textReader.GetString(1);
                        break;
                    case "lblMargineSinistro":
                        lblMargineSinistro.Text = textReader.GetString(1);
                        break;
                    case "lblLegendBarreScorrimento":
                        lblLegendBarreScorrimento.Text = textReader.GetString(1);
                        break;
                    case "lblLegendMarginiStileContenuto":
                        lblLegendMarginiStileContenuto.Text = textReader.GetString(1);
                        break;
                    case "errSelectElementBefore":
                        strErrSelectElementBefore = textReader.GetString(1);
                        break;
                    case "strSeiSicuro":
                        strSeiSicuro = textReader.GetString(1);
                        break;
                    case "strErrorRegExp":
                        strErrorRegExp = textReader.GetString(1);
                        break;
                    case "strStileCondivisi":
                        strStileCondivisi = textReader.GetString(1);
                        break;
                    case "strMenuNavigazione":
                        strMenuNavigazione = textReader.GetString(1);
                        break;
                    case "tabTitle":
                        strApplicationTitle = textReader.GetString(1);
                        break;
                    case "btnAggiorna1":
                        btnAggiorna1 = textReader.GetString(1);
                        break;
                    case "strErrorAlfaNumerico2":
                        strErrorAlfaNumerico2 = textReader.GetString(1);
                        break;
                    case "lblRendiDisponibile":
                        lblRendiDispContenuto.Text = textReader.GetString(1);
                        break;
                    case "lblNomeStileRendereDisponibile":
                        lblNomeStileCont.Text = textReader.GetString(1);
                        break;
                    case "lblLegendSfondoStileContenuto":
                        lblLegendSfondoStileContenuto.Text = textReader.GetString(1);
                        break;
                    case "lblPosizioneSfondoStileCont":
                        lblPosizioneSfondoStileCont.Text = textReader.GetString(1);
                        break;
                    case "lblImmagineSelezStileCont":
                        lblImmagineSelezStileCont.Text = textReader.GetString(1);
                        break;
                    case "lblColoreSfondoStileContenuto":
                        lblColoreSfondoStileContenuto.Text = textReader.GetString(1);
                        break;
                    case "lblLegendRendiDisponibileAltriContenuto":
                        lblLegendRendiDisponibileAltriContenuto.Text = textReader.GetString(1);
                        break;
                    case "strApportateModifiche":
                        strApportateModifiche = textReader.GetString(1);
                        break;
                    case "strAltRefresh":
                        strAltRefresh = textReader.GetString(1);
                        break;
                    case "strAltNewStyle":
                        strAltNewStyle = textReader.GetString(1);
                        break;
                    case "strAltdeleteIcon":
                        strAltdeleteIcon = textReader.GetString(1);
                        break;
                    case "strTitoloCss":
                        strTitoloCss = textReader.GetString(1);
                        break;
                    case "strNuovoStile":
                        strNuovoStile = textReader.GetString(1);
                        break;
                    case "CarattereRiservato":
                        CarattereRiservato = textReader.GetString(1);
                        break;
                    case "lblBackgoundAttachment":
                        lblBackgoundAttachment.Text = textReader.GetString(1);
                        break;
                }
            }
            textReader.Close();
            textReader.Dispose();
        }
        catch (Exception ex)
        {
            // A failing text query is reported to the browser as a script alert; the message is
            // JavaScript-string encoded so quotes in it cannot end the string literal. Processing
            // then continues with whatever texts were read.
            Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }

        // A value of "2" means start a blank new style: the inputs are cleared and the current
        // style is forgotten.
        if (hdnNuovoCss.Value == "2")
        {
            AzzeraCampi();
            hdnIDCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnNuovoCss.Value = "";
        }
        else if (hdnNuovoCss.Value == "1")
        {
            hdnIDCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnNuovoCss.Value = "";
        }

        // On the first request only, the first tab is selected and the two background combos are
        // filled. Their items come from tabSUP_Testo rows grouped under the pseudo-forms
        // 'background-repeat' and 'backgroundAttachment'.
        if (!IsPostBack)
        {
            hdnTabHolder0.Value = "Selected";
            hdnTabHolder1.Value = "";
            hdnTabHolder2.Value = "";
            hdnTabHolder3.Value = "";
            StilePagina.Visible = true;

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageColumn);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='background-repeat'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageColumn);
            sb.Append(" IS NOT NULL");
            OleDbDataReader positionReader = objDatabase.ExecuteQuery(sb.ToString());
            while (positionReader.Read())
            {
                // Each item gets the translated text and the NomeControllo code. The code is what
                // SearchComboIndexElement later compares with the stored property values 51 and
                // 17.
                SolviNexItem positionItem = new SolviNexItem(positionReader.GetString(1), positionReader.GetString(0));
                cboPosizioneSfondoStilePag.Items.Add(positionItem);
            }
            positionReader.Close();
            positionReader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageColumn);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='backgroundAttachment'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageColumn);
            sb.Append(" IS NOT NULL");
            OleDbDataReader attachmentReader = objDatabase.ExecuteQuery(sb.ToString());
            while (attachmentReader.Read())
            {
                SolviNexItem attachmentItem = new SolviNexItem(attachmentReader.GetString(1), attachmentReader.GetString(0));
                cboBackgroundAttachmentStilePag.Items.Add(attachmentItem);
            }
            attachmentReader.Close();
            attachmentReader.Dispose();
        }

        // Throws FormatException if IDSito is not a number; every later query and folder name for
        // this site uses this value.
        int siteId = Convert.ToInt32(hdnIdSito.Value);
        GetSiteStyle = objDatabase.GetSiteStyle;
        // Builds the relative folder of the current skin; with a skin named Blue the path is
        // "../../Editor/Schemes/Blue/".
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        DaldaVexManager2.Skin = GetSiteStyle;
        cboSelezionaStilePagina.Skin = GetSiteStyle;
        cboPosizioneSfondoStilePag.Skin = GetSiteStyle;
        cboBackgroundAttachmentStilePag.Skin = GetSiteStyle;

        // Load branch: the client sets hdnCSSIDDaCaricare to copy another style into the form, or
        // hdnCSSDaModificare to edit one of the site's styles. The inputs are cleared first so
        // that values of the previous style cannot survive where the loaded style has no row.
        if (hdnCSSIDDaCaricare.Value != "" || hdnCSSDaModificare.Value != "")
        {
            AzzeraCampi();
            // When a style is only loaded to copy it, the current ID and the second-time flag are
            // dropped. The save logic then takes the insert path and creates a new style instead
            // of overwriting the one that was open.
            if (hdnCSSIDDaCaricare.Value != "" && hdnCSSDaModificare.Value == "")
            {
                hdnIDCSS.Value = "";
                hdnSecondTime.Value = "";
            }

            // If both fields are set, the ID to copy wins over the ID to edit.
            int cssId;
            if (hdnCSSIDDaCaricare.Value != "")
            {
                cssId = Convert.ToInt32(hdnCSSIDDaCaricare.Value);
            }
            else
            {
                cssId = Convert.ToInt32(hdnCSSDaModificare.Value);
            }

            // hdnTabellaCopiaCss names the property table the values come from; the matching
            // header table is needed only to read the style's FlagTipoCSS.
            string copyTable = hdnTabellaCopiaCss.Value;
            string cssTable = string.Empty;
            if (copyTable == "tabJOI_ProprietaCSS_CSS")
            {
                cssTable = "tabWRK_CSS";
            }
            else if (copyTable == "tabJOI_ProprietaCSS_CSSCondivisi")
            {
                cssTable = "tabWRK_CSSCondivisi";
            }

            // FlagTipoCSS 0, 1 or 2 becomes "Contenuto", 3 becomes "Pagina" and 4 becomes "Menu";
            // any other value leaves styleKind empty. Only "Pagina" fills inputs below.
            // FlagTipoCssFromId returns 0 when no row is found, which lands in "Contenuto".
            int cssType = FlagTipoCssFromId(cssId, cssTable);
            string styleKind = string.Empty;
            if (cssType == 0 || cssType == 1 || cssType == 2)
            {
                styleKind = "Contenuto";
            }
            else if (cssType == 3)
            {
                styleKind = "Pagina";
            }
            else if (cssType == 4)
            {
                styleKind = "Menu";
            }

            // Each property block calls SelectCssValue once to test and once to read. The string
            // "null" means no row was found. Properties 31 to 37 go into the hidden colour fields
            // named in each block, and 14 goes into the background colour.
            if (SelectCssValue(copyTable, 31, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreSuperficie.Value = SelectCssValue(copyTable, 31, cssId);
            }
            if (SelectCssValue(copyTable, 32, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreContornoIlluminato.Value = SelectCssValue(copyTable, 32, cssId);
            }
            if (SelectCssValue(copyTable, 33, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreContornoOmbra.Value = SelectCssValue(copyTable, 33, cssId);
            }
            if (SelectCssValue(copyTable, 34, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreFiancoIlluminato.Value = SelectCssValue(copyTable, 34, cssId);
            }
            if (SelectCssValue(copyTable, 35, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreFiancoInOmbra.Value = SelectCssValue(copyTable, 35, cssId);
            }
            if (SelectCssValue(copyTable, 36, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreGuida.Value = SelectCssValue(copyTable, 36, cssId);
            }
            if (SelectCssValue(copyTable, 37, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreFreccia.Value = SelectCssValue(copyTable, 37, cssId);
            }
            if (SelectCssValue(copyTable, 14, cssId) != "null" && styleKind == "Pagina")
            {
                hdnColoreSfondoStilePagina.Value = SelectCssValue(copyTable, 14, cssId);
            }
            // Property 15 is the background image path. For a site style SelectCssValue has
            // already rebuilt it under this site's /File/S folder. For a shared style the image
            // file also has to be copied into this site's Media folder.
            if (SelectCssValue(copyTable, 15, cssId) != "null" && styleKind == "Pagina")
            {
                if (copyTable == "tabJOI_ProprietaCSS_CSS")
                {
                    txtPathImageStilePagina.Value = SelectCssValue(copyTable, 15, cssId);
                }
                else if (copyTable == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string sharedImagePath = SelectCssValue(copyTable, 15, cssId);
                    string siteFolder = "/S" + siteId + "/";
                    // Cuts the "/S<n>/" segment that follows "/File/". For "/File/S7/Media/a.png",
                    // "/File/" is at 0, the next "/" after index 6 is at 8, so the length is
                    // 8-0-4=4 and the result is "/S7/". With siteId 12 the box then shows
                    // "/File/S12/Media/a.png". Replace changes every occurrence of that segment.
                    string sourceSiteFolder = sharedImagePath.Substring(sharedImagePath.IndexOf("/File/") + 5, sharedImagePath.IndexOf("/", sharedImagePath.IndexOf("/File/") + 6) - sharedImagePath.IndexOf("/File/") - 4);
                    txtPathImageStilePagina.Value = sharedImagePath.Replace(sourceSiteFolder, siteFolder);

                    // The shared style's owner site and title name the StyleImg subfolder that
                    // immaginiStiliCondivisi fills, "<site>_<title>", and that is where the image
                    // file is taken from.
                    string sharedSiteId = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + cssId));
                    string sharedTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + cssId));
                    string imageName = sharedImagePath.Substring(sharedImagePath.LastIndexOf("/") + 1);
                    string sourceImagePath = Server.MapPath("~") + "\\StyleImg\\" + sharedSiteId + "_" + sharedTitle + "\\" + imageName;
                    FileInfo sourceImage = new FileInfo(sourceImagePath);
                    string targetImagePath = Server.MapPath("~") + "\\File\\S" + siteId + "\\Media\\" + imageName;
                    // Both the source and the target path must resolve inside their root folders;
                    // if either does not, the copy below is skipped, but the site's File and Media
                    // folders are still created.
                    bool imagePathsValid = IsInsideFolder(sourceImagePath, Server.MapPath("~") + "\\StyleImg")
                        && IsInsideFolder(targetImagePath, Server.MapPath("~") + "\\File\\S" + siteId + "\\Media");

                    if (!Directory.Exists(Server.MapPath("~") + "\\File\\S" + siteId))
                    {
                        Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + siteId);
                    }
                    if (!Directory.Exists(Server.MapPath("~") + "\\File\\S" + siteId + "\\Media\\"))
                    {
                        Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + siteId + "\\Media\\");
                    }
                    // An existing file in Media is kept, because CopyTo without the overwrite flag
                    // would throw on it. A missing source file makes CopyTo throw
                    // FileNotFoundException, and that exception is not caught in this method.
                    if (imagePathsValid && !File.Exists(targetImagePath))
                    {
                        sourceImage.CopyTo(targetImagePath);
                    }
                }
            }
            // Property 51 is the background position and 17 the background attachment; the combo
            // is set to the item whose value matches, and to index 0 if none matches.
            if (SelectCssValue(copyTable, 51, cssId) != "null" && styleKind == "Pagina")
            {
                hdnPosizioneSfondoStilePagina.Value = SelectCssValue(copyTable, 51, cssId);
                cboPosizioneSfondoStilePag.SelectedIndex = SearchComboIndexElement(cboPosizioneSfondoStilePag, hdnPosizioneSfondoStilePagina.Value);
            }
            if (SelectCssValue(copyTable, 17, cssId) != "null" && styleKind == "Pagina")
            {
                hdnScorrimentoImmagineStilePagina.Value = SelectCssValue(copyTable, 17, cssId);
                cboBackgroundAttachmentStilePag.SelectedIndex = SearchComboIndexElement(cboBackgroundAttachmentStilePag, hdnScorrimentoImmagineStilePagina.Value);
            }
            // Properties 38 to 41 are the top, bottom, right and left margins, copied to the text
            // boxes as stored, unit included.
            if (SelectCssValue(copyTable, 38, cssId) != "null" && styleKind == "Pagina")
            {
                txtMargineSuperiore.Value = SelectCssValue(copyTable, 38, cssId);
            }
            if (SelectCssValue(copyTable, 39, cssId) != "null" && styleKind == "Pagina")
            {
                txtMargineInferiore.Value = SelectCssValue(copyTable, 39, cssId);
            }
            if (SelectCssValue(copyTable, 40, cssId) != "null" && styleKind == "Pagina")
            {
                txtMargineDestro.Value = SelectCssValue(copyTable, 40, cssId);
            }
            if (SelectCssValue(copyTable, 41, cssId) != "null" && styleKind == "Pagina")
            {
                txtMargineSinistro.Value = SelectCssValue(copyTable, 41, cssId);
            }

            // When an existing site style is being edited, the second-time flag makes the next
            // save take the overwrite path, and the style's stored title becomes the current name.
            if (hdnCSSDaModificare.Value != "")
            {
                hdnSecondTime.Value = "1";
                hdnNameCSS.Value = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + Convert.ToInt32(hdnCSSDaModificare.Value)));
            }
            // Both request fields are cleared so the load happens only once and is not repeated on
            // the next postback.
            hdnCSSIDDaCaricare.Value = "";
            hdnCSSDaModificare.Value = "";
        }

        // Insert path: a save was requested for a style that has never been saved and no overwrite
        // has been confirmed.
        if (hdnSaveCSS.Value != "" && hdnSecondTime.Value == "" && hdnSovrascriviCSSSito.Value == "" && hdnSovrascriviCSSCondivisi.Value == "")
        {
            // In a custom .NET format "/" and ":" are replaced by the current culture's date and
            // time separators, so the stored text depends on the server culture.
            string insertDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            string newCssName = hdnNameCSS.Value;
            int flagModifica = 2;
            int flagTipoCss = 3;
            // Both new IDs are taken as the table maximum plus one, before any insert.
            // FlagModifica 2 and FlagTipoCSS 3 mark the new header as a page style, the type the
            // load branch maps to "Pagina".
            int newCssId = objDatabase.GetMaxValue("tabWRK_CSS", "IDCSS") + 1;
            int newSharedCssId = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
            // InsertWRK_CSS adds the header only when this site has no page style with the same
            // title.
            InsertWRK_CSS(newCssId, newCssName, siteId, flagModifica, insertDate, flagTipoCss);
            // Property rows are written only when the client marked the style kind as "Pagina".
            // InsertValuesPagina also sets hdnSecondTime, clears hdnSaveCSS and stores the new ID,
            // so the update branch below does not run again in this request.
            if (hdnTipoStileCss.Value == "Pagina")
            {
                InsertValuesPagina(newCssId);
            }
            // When sharing is ticked, a shared header and its property rows are created under the
            // second new ID, and the background image is copied to the shared image folder.
            if (chkRendiDisponibileStilePagina.Checked)
            {
                inserisciNuovoStileCondiviso(newSharedCssId, siteId, flagModifica, insertDate, flagTipoCss);
                immaginiStiliCondivisi(siteId, txtStileCondividereStilePagina.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
            }
            // Records that a change was saved.
            hdnModificato.Value = "1";
        }

        // Update path: a save was requested and either the style was already saved (second-time
        // flag) or the client confirmed overwriting a site or shared style that has the same name.
        if (hdnSaveCSS.Value != "" && (hdnSecondTime.Value != "" || hdnSovrascriviCSSSito.Value != "" || hdnSovrascriviCSSCondivisi.Value != ""))
        {
            string updateDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            // Plain overwrite of the open style: all its property rows are deleted and rebuilt
            // from the current inputs.
            if (hdnSovrascriviCSSSito.Value == "" && hdnSovrascriviCSSCondivisi.Value == "")
            {
                int editedCssType = FlagTipoCssFromId(Convert.ToInt32(hdnIDCSS.Value), "tabWRK_CSS");
                DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(hdnIDCSS.Value));
                // Rows are rebuilt only for page styles (type 3); a style of any other type is
                // left with no property rows after the delete.
                if (editedCssType == 3)
                {
                    InsertValuesPagina(Convert.ToInt32(hdnIDCSS.Value));
                }
                // Keeps the shared copy in step. Because && binds tighter than ||, the linked
                // shared style is overwritten when the name box equals its title, or when the box
                // is empty and its title equals the site style's name. Any other name creates a
                // new shared style.
                if (chkRendiDisponibileStilePagina.Checked)
                {
                    if (hdnIDCSSCond.Value != "")
                    {
                        editedCssType = FlagTipoCssFromId(Convert.ToInt32(hdnIDCSSCond.Value), "tabWRK_CSSCondivisi");
                        string sharedCssName = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + Convert.ToInt32(hdnIDCSSCond.Value)));
                        if (txtStileCondividereStilePagina.Text == sharedCssName || txtStileCondividereStilePagina.Text == "" && sharedCssName == hdnNameCSS.Value)
                        {
                            DeleteFromJOI_ProprietaCSS_CSSCondivisi(Convert.ToInt32(hdnIDCSSCond.Value));
                            if (editedCssType == 3)
                            {
                                InsertValuesCondivisiPagina(Convert.ToInt32(hdnIDCSSCond.Value));
                            }
                            immaginiStiliCondivisi(siteId, sharedCssName);
                        }
                        else
                        {
                            creaNuovoCssCondiviso(editedCssType, siteId);
                        }
                    }
                    else
                    {
                        creaNuovoCssCondiviso(editedCssType, siteId);
                    }
                }
            }

            // Overwrite after confirmation of a name clash. The flags say which existing style,
            // site or shared, is to be replaced.
            if (hdnSovrascriviCSSSito.Value != "" || hdnSovrascriviCSSCondivisi.Value != "")
            {
                if (hdnSovrascriviCSSSito.Value != "")
                {
                    int siteCssType = 3;
                    // The existing site style is found by title and type 3 only; the lookup does
                    // not filter by site.
                    int siteCssId = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + hdnNameCSS.Value.Replace("'", "''") + "' AND FlagTipoCSS=" + siteCssType));
                    DeleteFromJOI_ProprietaCSS_CSS(siteCssId);
                    InsertValuesPagina(siteCssId);
                    // A new shared copy is made only when the shared overwrite was not also
                    // confirmed, since that case is handled just below.
                    if (chkRendiDisponibileStilePagina.Checked && hdnSovrascriviCSSCondivisi.Value == "")
                    {
                        int newSharedId = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
                        inserisciNuovoStileCondiviso(newSharedId, siteId, 2, updateDate, siteCssType);
                        immaginiStiliCondivisi(siteId, txtStileCondividereStilePagina.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
                    }
                }
                if (hdnSovrascriviCSSCondivisi.Value != "")
                {
                    // The shared style to replace is named by the name box, or by the site style's
                    // name when the box is empty.
                    string overwrittenName = string.Empty;
                    overwrittenName = hdnNameCSS.Value;
                    if (txtStileCondividereStilePagina.Text != "")
                    {
                        overwrittenName = txtStileCondividereStilePagina.Text;
                    }
                    int sharedCssType = 3;
                    int sharedCssId = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + overwrittenName.Replace("'", "''") + "' AND FlagTipoCSS=" + sharedCssType));
                    DeleteFromJOI_ProprietaCSS_CSSCondivisi(sharedCssId);
                    InsertValuesCondivisiPagina(sharedCssId);
                    immaginiStiliCondivisi(siteId, overwrittenName);
                }
            }
            // Clears both confirmations so they apply only to this save.
            hdnSovrascriviCSSSito.Value = "";
            hdnSovrascriviCSSCondivisi.Value = "";
        }

        // Delete path for the open site style.
        if (hdnDeleteCss.Value != "")
        {
            int deletedCssId = Convert.ToInt32(hdnIDCSS.Value);
            string deletedCssName = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + deletedCssId));
            // Removes the menu scheme folder named after the style's title, with all its contents.
            // This happens only when the folder exists, the title is not blank and the folder
            // resolves inside the Schemes root.
            if (deletedCssName != "")
            {
                string schemeFolder = Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes\\" + deletedCssName + "\\";
                if (Directory.Exists(schemeFolder) && deletedCssName.Trim() != "" && IsInsideFolder(schemeFolder, Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes"))
                {
                    DirectoryInfo schemeDirectory = new DirectoryInfo(schemeFolder);
                    schemeDirectory.Delete(true);
                }
            }
            // Pages whose scrollbar style points at the deleted ID are reset to 0 before the
            // header and its property rows are removed.
            if (objDatabase.ExecuteScalar("SELECT IDPagina FROM tabWRK_Pagina WHERE StileCSSScrollBar=" + deletedCssId) != null)
            {
                objDatabase.ExecuteNonQuery("UPDATE tabWRK_Pagina SET StileCSSScrollBar=0 WHERE StileCSSScrollBar=" + deletedCssId);
            }
            DeleteFromWRK_CSS(Convert.ToInt32(hdnIDCSS.Value));
            DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(hdnIDCSS.Value));
            // After the delete the form is cleared and every hidden field that tracks the current
            // style is emptied, so the dialog returns to the new-style state.
            AzzeraCampi();
            hdnDeleteCss.Value = "";
            hdnIDCSS.Value = "";
            hdnNameCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnSettaValoriDefault.Value = "";
        }

        // The style combo is rebuilt on every request. The first item carries the value "empty",
        // which AzzeraCombo looks for. It is followed by this site's page styles whose
        // FlagModifica is not -1, in title order.
        cboSelezionaStilePagina.Items.Clear();
        SolviNexItem newStyleItem = new SolviNexItem(strNuovoStile, "empty");
        cboSelezionaStilePagina.Items.Add(newStyleItem);

        sb.Remove(0, sb.Length);
        sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
        sb.Append(siteId);
        sb.Append(" AND FlagTipoCSS=3 ORDER BY TitoloCSS");
        // The adapter uses the connection that is already open, so this must run before
        // CloseConnection.
        OleDbDataAdapter stylesAdapter = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
        DataTable styles = new DataTable();
        stylesAdapter.Fill(styles);
        foreach (DataRow styleRow in styles.Rows)
        {
            SolviNexItem styleItem = new SolviNexItem(styleRow["TitoloCSS"].ToString(), styleRow["IDCSS"].ToString());
            cboSelezionaStilePagina.Items.Add(styleItem);
        }

        // Reselects the current style; if its ID is not in the list, SearchComboIndexElement
        // returns 0, which is the new-style entry.
        if (hdnIDCSS.Value != "")
        {
            cboSelezionaStilePagina.SelectedIndex = SearchComboIndexElement(cboSelezionaStilePagina, hdnIDCSS.Value);
            hdnSelectedCss.Value = hdnIDCSS.Value;
        }
        else
        {
            cboSelezionaStilePagina.SelectedIndex = 0;
        }

        // Titles of the page-type shared styles of all sites are joined with "+", so the titles A
        // and B give "A+B". Joining starts from whatever value the field already holds, and a
        // separator is added only when it is not empty.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS=3");
        OleDbDataReader sharedReader = objDatabase.ExecuteQuery(sb.ToString());
        while (sharedReader.Read())
        {
            if (hdnNomiCSSCondivisiStilePagina.Value == "")
            {
                hdnNomiCSSCondivisiStilePagina.Value = sharedReader.GetString(0);
            }
            else
            {
                hdnNomiCSSCondivisiStilePagina.Value = hdnNomiCSSCondivisiStilePagina.Value + "+" + sharedReader.GetString(0);
            }
        }
        sharedReader.Close();
        sharedReader.Dispose();

        // The tab state is reset on every request, not only the first, so the first tab is always
        // shown as selected.
        hdnTabHolder0.Value = "Selected";
        hdnTabHolder1.Value = "";
        hdnTabHolder2.Value = "";
        hdnTabHolder3.Value = "";
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Fills the title format from the "tabTitle" text: {0} gets an empty string, {1} the
    /// application year and {2} its version.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion);
        }
    }

    /// <summary>
    /// Writes one tabJOI_ProprietaCSS_CSS row for each non-empty input of a page style, all with
    /// FlagModifica 2 and FlagStatoLink 0, the link state that SelectCssValue reads back. It only
    /// inserts, so callers pass a fresh ID or delete the old rows first. One timestamp is shared by
    /// all the rows.
    /// </summary>
    protected void InsertValuesPagina(int IDCSS)
    {
        string date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        if (hdnColoreSuperficie.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(31, IDCSS, hdnColoreSuperficie.Value, 2, date, 0);
        }
        if (hdnColoreContornoIlluminato.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(32, IDCSS, hdnColoreContornoIlluminato.Value, 2, date, 0);
        }
        if (hdnColoreContornoOmbra.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(33, IDCSS, hdnColoreContornoOmbra.Value, 2, date, 0);
        }
        if (hdnColoreFiancoIlluminato.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(34, IDCSS, hdnColoreFiancoIlluminato.Value, 2, date, 0);
        }
        if (hdnColoreFiancoInOmbra.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(35, IDCSS, hdnColoreFiancoInOmbra.Value, 2, date, 0);
        }
        if (hdnColoreGuida.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(36, IDCSS, hdnColoreGuida.Value, 2, date, 0);
        }
        if (hdnColoreFreccia.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(37, IDCSS, hdnColoreFreccia.Value, 2, date, 0);
        }
        if (hdnColoreSfondoStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoStilePagina.Value, 2, date, 0);
        }
        // The image path is accepted only if the file exists under the web root. The root comes
        // from MapPath("/") without its trailing separator, and slashes in the URL are turned into
        // backslashes, so "C:\web" plus "/File/S7/Media/a.png" gives "C:\web\File\S7\Media\a.png".
        // Otherwise the box is cleared and no row is written.
        if (txtPathImageStilePagina.Value != "")
        {
            string rootPath = Server.MapPath("/");
            if (rootPath.EndsWith("/") || rootPath.EndsWith("\\"))
            {
                rootPath = rootPath.Substring(0, rootPath.Length - 1);
            }
            rootPath = rootPath.Replace("/", "\\");
            string imagePath = txtPathImageStilePagina.Value.Replace("/", "\\");
            imagePath = rootPath + imagePath;
            FileInfo imageFile = new FileInfo(imagePath);
            if (imageFile.Exists && IsInsideFolder(imagePath, rootPath))
            {
                // The URL form from the box is stored, not the physical path checked above.
                InsertJOI_ProprietaCSS_CSS(15, IDCSS, txtPathImageStilePagina.Value, 2, date, 0);
            }
            else
            {
                txtPathImageStilePagina.Value = "";
            }
        }
        if (hdnPosizioneSfondoStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnPosizioneSfondoStilePagina.Value, 2, date, 0);
        }
        if (hdnScorrimentoImmagineStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnScorrimentoImmagineStilePagina.Value, 2, date, 0);
        }
        // Margins ending in "%" or "px" are stored as typed; any other value gets "px" appended,
        // so "10" is stored as "10px".
        if (txtMargineSuperiore.Value != "")
        {
            if (txtMargineSuperiore.Value.EndsWith("%") || txtMargineSuperiore.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSS(38, IDCSS, txtMargineSuperiore.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSS(38, IDCSS, txtMargineSuperiore.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineInferiore.Value != "")
        {
            if (txtMargineInferiore.Value.EndsWith("%") || txtMargineInferiore.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSS(39, IDCSS, txtMargineInferiore.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSS(39, IDCSS, txtMargineInferiore.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineDestro.Value != "")
        {
            if (txtMargineDestro.Value.EndsWith("%") || txtMargineDestro.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSS(40, IDCSS, txtMargineDestro.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSS(40, IDCSS, txtMargineDestro.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineSinistro.Value != "")
        {
            if (txtMargineSinistro.Value.EndsWith("%") || txtMargineSinistro.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSS(41, IDCSS, txtMargineSinistro.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSS(41, IDCSS, txtMargineSinistro.Value + "px", 2, date, 0);
            }
        }
        // After a save the style counts as saved, the save request is used up, and later saves of
        // this style overwrite the row with this ID.
        hdnSecondTime.Value = "1";
        hdnSaveCSS.Value = "";
        hdnIDCSS.Value = Convert.ToString(IDCSS);
    }

    /// <summary>
    /// The same per-input row writing as InsertValuesPagina, but into
    /// tabJOI_ProprietaCSS_CSSCondivisi; at the end it remembers the shared ID in hdnIDCSSCond,
    /// which the update branch uses to find the linked shared style.
    /// </summary>
    protected void InsertValuesCondivisiPagina(int IDCSSCond)
    {
        string date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        if (hdnColoreSuperficie.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(31, IDCSSCond, hdnColoreSuperficie.Value, 2, date, 0);
        }
        if (hdnColoreContornoIlluminato.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(32, IDCSSCond, hdnColoreContornoIlluminato.Value, 2, date, 0);
        }
        if (hdnColoreContornoOmbra.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(33, IDCSSCond, hdnColoreContornoOmbra.Value, 2, date, 0);
        }
        if (hdnColoreFiancoIlluminato.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(34, IDCSSCond, hdnColoreFiancoIlluminato.Value, 2, date, 0);
        }
        if (hdnColoreFiancoInOmbra.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(35, IDCSSCond, hdnColoreFiancoInOmbra.Value, 2, date, 0);
        }
        if (hdnColoreGuida.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(36, IDCSSCond, hdnColoreGuida.Value, 2, date, 0);
        }
        if (hdnColoreFreccia.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(37, IDCSSCond, hdnColoreFreccia.Value, 2, date, 0);
        }
        if (hdnColoreSfondoStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoStilePagina.Value, 2, date, 0);
        }
        if (txtPathImageStilePagina.Value != "")
        {
            string rootPath = Server.MapPath("/");
            if (rootPath.EndsWith("/") || rootPath.EndsWith("\\"))
            {
                rootPath = rootPath.Substring(0, rootPath.Length - 1);
            }
            rootPath = rootPath.Replace("/", "\\");
            string imagePath = txtPathImageStilePagina.Value.Replace("/", "\\");
            imagePath = rootPath + imagePath;
            FileInfo imageFile = new FileInfo(imagePath);
            if (imageFile.Exists && IsInsideFolder(imagePath, rootPath))
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, txtPathImageStilePagina.Value, 2, date, 0);
            }
            else
            {
                txtPathImageStilePagina.Value = "";
            }
        }
        if (hdnPosizioneSfondoStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnPosizioneSfondoStilePagina.Value, 2, date, 0);
        }
        if (hdnScorrimentoImmagineStilePagina.Value != "")
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnScorrimentoImmagineStilePagina.Value, 2, date, 0);
        }
        if (txtMargineSuperiore.Value != "")
        {
            if (txtMargineSuperiore.Value.EndsWith("%") || txtMargineSuperiore.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(38, IDCSSCond, txtMargineSuperiore.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(38, IDCSSCond, txtMargineSuperiore.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineInferiore.Value != "")
        {
            if (txtMargineInferiore.Value.EndsWith("%") || txtMargineInferiore.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(39, IDCSSCond, txtMargineInferiore.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(39, IDCSSCond, txtMargineInferiore.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineDestro.Value != "")
        {
            if (txtMargineDestro.Value.EndsWith("%") || txtMargineDestro.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(40, IDCSSCond, txtMargineDestro.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(40, IDCSSCond, txtMargineDestro.Value + "px", 2, date, 0);
            }
        }
        if (txtMargineSinistro.Value != "")
        {
            if (txtMargineSinistro.Value.EndsWith("%") || txtMargineSinistro.Value.EndsWith("px"))
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(41, IDCSSCond, txtMargineSinistro.Value, 2, date, 0);
            }
            else
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(41, IDCSSCond, txtMargineSinistro.Value + "px", 2, date, 0);
            }
        }
        hdnSecondTime.Value = "1";
        hdnSaveCSS.Value = "";
        hdnIDCSSCond.Value = Convert.ToString(IDCSSCond);
    }

    /// <summary>
    /// Inserts a site style header only if none exists with the same title, type and site. Single
    /// quotes in the title are doubled for the SQL literal, so A'B becomes 'A''B'. When a match
    /// exists nothing is written and no error is raised.
    /// </summary>
    protected void InsertWRK_CSS(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        string existsQuery = "SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito;
        if (objDatabase.ExecuteScalar(existsQuery) == null)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO tabWRK_CSS (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS) VALUES(");
            query.Append(IDCSS);
            query.Append(",'");
            query.Append(titoloCSS.Replace("'", "''"));
            query.Append("',");
            query.Append(intIdSito);
            query.Append(",");
            query.Append(FlagModifica);
            query.Append(",'");
            query.Append(strDate);
            query.Append("',");
            query.Append(FlagTipoCSS);
            query.Append(")");
            objDatabase.ExecuteNonQuery(query.ToString());
        }
    }

    /// <summary>
    /// The shared counterpart of InsertWRK_CSS, with the same duplicate check on title, type and
    /// site against tabWRK_CSSCondivisi.
    /// </summary>
    protected void InsertWRK_CSSCondivisi(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        string existsQuery = "SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito;
        if (objDatabase.ExecuteScalar(existsQuery) == null)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO tabWRK_CSSCondivisi (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS) VALUES(");
            query.Append(IDCSS);
            query.Append(",'");
            query.Append(titoloCSS.Replace("'", "''"));
            query.Append("',");
            query.Append(intIdSito);
            query.Append(",");
            query.Append(FlagModifica);
            query.Append(",'");
            query.Append(strDate);
            query.Append("',");
            query.Append(FlagTipoCSS);
            query.Append(")");
            objDatabase.ExecuteNonQuery(query.ToString());
        }
    }

    /// <summary>
    /// Inserts one property value; the value has its single quotes doubled and the date is written
    /// as quoted text in the format the callers produce.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        StringBuilder query = new StringBuilder();
        query.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink) VALUES(");
        query.Append(IDProprietaCSS);
        query.Append(",");
        query.Append(IDCSS);
        query.Append(",'");
        query.Append(Valore.Replace("'", "''"));
        query.Append("',");
        query.Append(FlagModifica);
        query.Append(",'");
        query.Append(strDate);
        query.Append("',");
        query.Append(FlagStatoLink);
        query.Append(")");
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    /// <summary>
    /// The same insert, plus a FlagTipoCss column set to the given type.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        StringBuilder query = new StringBuilder();
        query.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink,FlagTipoCss)VALUES(");
        query.Append(IDProprietaCSS);
        query.Append(",");
        query.Append(IDCSS);
        query.Append(",'");
        query.Append(Valore.Replace("'", "''"));
        query.Append("',");
        query.Append(FlagModifica);
        query.Append(",'");
        query.Append(strDate);
        query.Append("',");
        query.Append(FlagStatoLink);
        query.Append(",");
        query.Append(FlagTipoCss);
        query.Append(")");
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        StringBuilder query = new StringBuilder();
        query.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink) VALUES(");
        query.Append(IDProprietaCSS);
        query.Append(",");
        query.Append(IDCSS);
        query.Append(",'");
        query.Append(Valore.Replace("'", "''"));
        query.Append("',");
        query.Append(FlagModifica);
        query.Append(",'");
        query.Append(strDate);
        query.Append("',");
        query.Append(FlagStatoLink);
        query.Append(")");
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    /// <summary>
    /// The same insert as the overload above, into the shared property table and with the extra
    /// FlagTipoCss column.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        StringBuilder query = new StringBuilder();
        query.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink, FlagTipoCss) VALUES(");
        query.Append(IDProprietaCSS);
        query.Append(",");
        query.Append(IDCSS);
        query.Append(",'");
        query.Append(Valore.Replace("'", "''"));
        query.Append("',");
        query.Append(FlagModifica);
        query.Append(",'");
        query.Append(strDate);
        query.Append("',");
        query.Append(FlagStatoLink);
        query.Append(",");
        query.Append(FlagTipoCss);
        query.Append(")");
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    /// <summary>
    /// GetFullPath resolves ".." segments before the prefix test. A separator is appended to the
    /// folder, so "C:\web\StyleImgX" does not count as inside "C:\web\StyleImg". A path equal to
    /// the folder itself returns false. For example "C:\web\StyleImg\..\a.txt" resolves to
    /// "C:\web\a.txt" and fails. The comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(string path, string folder)
    {
        string fullFolder = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path).TrimEnd('\\', '/');
        return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Only these two names pass; the SelectCssValue variants return "null" for any other table
    /// instead of building a query, since the table name is spliced into the SQL text.
    /// </summary>
    private static bool IsCssValueTable(string table)
    {
        return table == "tabJOI_ProprietaCSS_CSS" || table == "tabJOI_ProprietaCSS_CSSCondivisi";
    }

    /// <summary>
    /// Returns the value stored for one property of one style with link state 0, or the string
    /// "null" when there is no row. If several rows match, ExecuteScalar gives the first. Image
    /// paths (property 15) are rebuilt for the current site by GestionePathImmagini.
    /// </summary>
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS)
    {
        if (!IsCssValueTable(table))
        {
            return "null";
        }
        StringBuilder query = new StringBuilder();
        query.Append("SELECT Valore FROM ");
        query.Append(table);
        query.Append(" WHERE IDProprietaCSS=");
        query.Append(IDProprietaCSS);
        query.Append(" AND IDCSS=");
        query.Append(IDCSS);
        query.Append(" AND FlagStatoLink=0");
        object result = objDatabase.ExecuteScalar(query.ToString());
        string value;
        if (result == null)
        {
            value = "null";
        }
        else
        {
            value = Convert.ToString(result);
            if (IDProprietaCSS == 15)
            {
                value = GestionePathImmagini(value, hdnIdSito.Value);
            }
        }
        return value;
    }

    /// <summary>
    /// The same lookup as above, with the link state passed in instead of fixed to 0.
    /// </summary>
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS, int FlagStatoLink)
    {
        if (!IsCssValueTable(table))
        {
            return "null";
        }
        StringBuilder query = new StringBuilder();
        query.Append("SELECT Valore FROM ");
        query.Append(table);
        query.Append(" WHERE IDProprietaCSS=");
        query.Append(IDProprietaCSS);
        query.Append(" AND IDCSS=");
        query.Append(IDCSS);
        query.Append(" AND FlagStatoLink=");
        query.Append(FlagStatoLink);
        object result = objDatabase.ExecuteScalar(query.ToString());
        string value;
        if (result == null)
        {
            value = "null";
        }
        else
        {
            value = Convert.ToString(result);
            if (IDProprietaCSS == 15)
            {
                value = GestionePathImmagini(value, hdnIdSito.Value);
            }
        }
        return value;
    }

    /// <summary>
    /// The same lookup, filtered by the FlagTipoCss column instead of the link state.
    /// </summary>
    protected string SelectCssValueMenu(string table, int IDProprietaCSS, int IDCSS, int FlagTipoCss)
    {
        if (!IsCssValueTable(table))
        {
            return "null";
        }
        StringBuilder query = new StringBuilder();
        query.Append("SELECT Valore FROM ");
        query.Append(table);
        query.Append(" WHERE IDProprietaCSS=");
        query.Append(IDProprietaCSS);
        query.Append(" AND IDCSS=");
        query.Append(IDCSS);
        query.Append(" AND FlagTipoCss=");
        query.Append(FlagTipoCss);
        object result = objDatabase.ExecuteScalar(query.ToString());
        string value;
        if (result == null)
        {
            value = "null";
        }
        else
        {
            value = Convert.ToString(result);
            if (IDProprietaCSS == 15)
            {
                value = GestionePathImmagini(value, hdnIdSito.Value);
            }
        }
        return value;
    }

    /// <summary>
    /// Deletes only the header row; the property rows have to be removed separately, as the delete
    /// path does.
    /// </summary>
    protected void DeleteFromWRK_CSS(int IDCSS)
    {
        StringBuilder query = new StringBuilder();
        query.Append("DELETE FROM tabWRK_CSS WHERE IDCSS=");
        query.Append(IDCSS);
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    protected void DeleteFromWRK_CSSCondivisi(int IDCSS)
    {
        StringBuilder query = new StringBuilder();
        query.Append("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS=");
        query.Append(IDCSS);
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    /// <summary>
    /// Removes every property row of the style, whatever its link state.
    /// </summary>
    protected void DeleteFromJOI_ProprietaCSS_CSS(int IDCSS)
    {
        StringBuilder query = new StringBuilder();
        query.Append("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
        query.Append(IDCSS);
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    protected void DeleteFromJOI_ProprietaCSS_CSSCondivisi(int IDCSS)
    {
        StringBuilder query = new StringBuilder();
        query.Append("DELETE FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS=");
        query.Append(IDCSS);
        objDatabase.ExecuteNonQuery(query.ToString());
    }

    /// <summary>
    /// Returns the index of the first item whose value equals the given one with an exact,
    /// case-sensitive match. It returns 0 when nothing matches or the combo is empty, which callers
    /// rely on to fall back to the first item.
    /// </summary>
    protected int SearchComboIndexElement(SolviNex cbo, string itemValue)
    {
        int index = 0;
        for (int i = 0; i < cbo.Items.Count; i++)
        {
            if (cbo.Items[i].Value == itemValue)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Selects the first item whose value is "empty"; if there is none, the current selection is
    /// left unchanged.
    /// </summary>
    protected void AzzeraCombo(SolviNex cbo)
    {
        for (int i = 0; i < cbo.Items.Count; i++)
        {
            if (cbo.Items[i].Value == "empty")
            {
                cbo.SelectedIndex = i;
                return;
            }
        }
    }

    /// <summary>
    /// Convert.ToInt32 turns a missing row (null) into 0, while a DBNull value would throw
    /// InvalidCastException; with 0 the load branch treats the style as "Contenuto".
    /// </summary>
    protected int FlagTipoCssFromId(int IDCSS, string table)
    {
        StringBuilder query = new StringBuilder();
        query.Remove(0, query.Length);
        query.Append("SELECT FlagTipoCSS FROM ");
        query.Append(table);
        query.Append(" WHERE IDCSS=");
        query.Append(IDCSS);
        int flagTipoCss = Convert.ToInt32(objDatabase.ExecuteScalar(query.ToString()));
        return flagTipoCss;
    }

    /// <summary>
    /// Clears every input of the page-style form and puts the combos back on their "empty" entry.
    /// It does not touch the hidden ID and flag fields, which callers reset themselves.
    /// </summary>
    protected void AzzeraCampi()
    {
        AzzeraCombo(cboSelezionaStilePagina);
        hdnColoreSuperficie.Value = "";
        hdnColoreContornoIlluminato.Value = "";
        hdnColoreContornoOmbra.Value = "";
        hdnColoreFiancoIlluminato.Value = "";
        hdnColoreFiancoInOmbra.Value = "";
        hdnColoreGuida.Value = "";
        hdnColoreFreccia.Value = "";
        hdnColoreSfondoStilePagina.Value = "";
        txtPathImageStilePagina.Value = "";
        AzzeraCombo(cboPosizioneSfondoStilePag);
        AzzeraCombo(cboBackgroundAttachmentStilePag);
        hdnPosizioneSfondoStilePagina.Value = "";
        hdnScorrimentoImmagineStilePagina.Value = "";
        txtMargineSuperiore.Value = "";
        txtMargineInferiore.Value = "";
        txtMargineDestro.Value = "";
        txtMargineSinistro.Value = "";
        chkRendiDisponibileStilePagina.Checked = false;
        txtStileCondividereStilePagina.Text = "";
    }

    /// <summary>
    /// Picks the shared name: the typed name, unless it is empty or equals the new-style caption or
    /// the title text, in which case the site style's name is used. For example an empty box with
    /// site style "Blue" gives "Blue". The chosen name is written back to the box, where the caller
    /// reads it for the image folder.
    /// </summary>
    protected void inserisciNuovoStileCondiviso(int IDCSSCond, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        string sharedName = string.Empty;
        sharedName = hdnNameCSS.Value;
        if (txtStileCondividereStilePagina.Text != "" && txtStileCondividereStilePagina.Text != strNuovoStile && txtStileCondividereStilePagina.Text != strTitoloCss)
        {
            sharedName = txtStileCondividereStilePagina.Text;
        }
        InsertWRK_CSSCondivisi(IDCSSCond, sharedName, intIdSito, FlagModifica, strDate, FlagTipoCSS);
        if (hdnTipoStileCss.Value == "Pagina")
        {
            InsertValuesCondivisiPagina(IDCSSCond);
        }
        txtStileCondividereStilePagina.Text = sharedName;
    }

    /// <summary>
    /// Creates a new shared style named by the box or, when the box is empty, by the open site
    /// style's stored title. Its header is always typed 3, and property rows are copied only when
    /// the source style is a page style. The current image is then copied into the shared folder
    /// for that name.
    /// </summary>
    protected void creaNuovoCssCondiviso(int FlagTipoCssStile, int intIdSito)
    {
        string sharedName = string.Empty;
        if (txtStileCondividereStilePagina.Text == "")
        {
            sharedName = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + Convert.ToInt32(hdnIDCSS.Value)));
        }
        else if (txtStileCondividereStilePagina.Text != "")
        {
            sharedName = txtStileCondividereStilePagina.Text;
        }
        int newSharedId = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
        string date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        int flagModifica = 2;
        int flagTipoCss = 3;
        InsertWRK_CSSCondivisi(newSharedId, sharedName, intIdSito, flagModifica, date, flagTipoCss);
        if (FlagTipoCssStile == 3)
        {
            InsertValuesCondivisiPagina(newSharedId);
        }
        immaginiStiliCondivisi(intIdSito, sharedName);
    }

    /// <summary>
    /// Copies the background image into StyleImg\&lt;site&gt;_&lt;name&gt;; site 7 and name "Blue"
    /// give StyleImg\7_Blue. A name that would lead outside StyleImg, such as one containing "..\",
    /// stops the method before any folder is made. The folder is created even when there is no
    /// image to copy.
    /// </summary>
    protected void immaginiStiliCondivisi(int idSito, string nomeCSS)
    {
        string styleImagesRoot = Server.MapPath("~") + "\\StyleImg";
        string imagesFolder = styleImagesRoot + "\\" + idSito + "_" + nomeCSS;
        if (!IsInsideFolder(imagesFolder, styleImagesRoot))
        {
            return;
        }
        if (!Directory.Exists(imagesFolder))
        {
            Directory.CreateDirectory(imagesFolder);
        }
        if (txtPathImageStilePagina.Value != "")
        {
            string rootPath = Server.MapPath("/");
            if (rootPath.EndsWith("/") || rootPath.EndsWith("\\"))
            {
                rootPath = rootPath.Substring(0, rootPath.Length - 1);
            }
            rootPath = rootPath.Replace("/", "\\");
            string imagePath = txtPathImageStilePagina.Value.Replace("/", "\\");
            imagePath = rootPath + imagePath;
            FileInfo imageFile = new FileInfo(imagePath);
            if (imageFile.Exists && IsInsideFolder(imagePath, rootPath))
            {
                // The file name is the part after the last "/" of the URL in the box; it is
                // checked again so the target stays inside the image folder, and an existing copy
                // is overwritten.
                string imageName = txtPathImageStilePagina.Value.Substring(txtPathImageStilePagina.Value.LastIndexOf("/") + 1);
                string targetPath = imagesFolder + "\\" + imageName;
                if (IsInsideFolder(targetPath, imagesFolder))
                {
                    imageFile.CopyTo(targetPath, true);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds a stored image path for the given site under the application's virtual root, taking
    /// that root from the request URL in front of this page's own path, compared in lower case. For
    /// "/cms/SymeZaControls/Program/Dialogs/ManageStileCSS.aspx" the root is "cms"; for an
    /// application at the site root it is empty.
    /// </summary>
    protected string GestionePathImmagini(string valore, string idSito)
    {
        string virtualRoot = Request.ServerVariables["URL"];
        int pageIndex = virtualRoot.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/managestilecss.aspx");
        if (pageIndex > -1)
        {
            virtualRoot = virtualRoot.Substring(0, pageIndex);
            if (virtualRoot.StartsWith("/") || virtualRoot.StartsWith("\\"))
            {
                virtualRoot = virtualRoot.Substring(1);
            }
            if (virtualRoot.EndsWith("/") || virtualRoot.EndsWith("\\"))
            {
                virtualRoot = virtualRoot.Substring(0, virtualRoot.Length - 1);
            }
        }

        string physicalRoot = Server.MapPath("~");
        if (physicalRoot.EndsWith("\\") || physicalRoot.EndsWith("/"))
        {
            physicalRoot = physicalRoot.Substring(0, physicalRoot.Length - 1);
        }

        // Keeps the part of the value from the first "Media", else "Link", else "Templates",
        // searched with case-sensitive matching; a value containing none of these is kept whole.
        string relativePath = valore;
        if (relativePath.IndexOf("Media") > -1)
        {
            relativePath = relativePath.Substring(relativePath.IndexOf("Media"));
        }
        else if (relativePath.IndexOf("Link") > -1)
        {
            relativePath = relativePath.Substring(relativePath.IndexOf("Link"));
        }
        else if (relativePath.IndexOf("Templates") > -1)
        {
            relativePath = relativePath.Substring(relativePath.IndexOf("Templates"));
        }

        // With root "cms", site 7 and "/File/S3/Media/a.png" the result is
        // "/cms/File/S7/Media/a.png"; with an empty root it is "/File/S7/Media/a.png".
        string prefix = string.Empty;
        if (virtualRoot.Trim() == "")
        {
            prefix = "";
        }
        else
        {
            prefix = "/" + virtualRoot.Trim();
        }
        return prefix + "/File/S" + idSito + "/" + relativePath;
    }
}
