/*
 * Runs a dialog page that loads, edits, saves, shares and deletes CSS styles kept in database
 * tables, with nearly all form state carried in hidden fields that come back on each postback.
 * Page_Load does everything in a fixed order. It fills localized texts and combo lists, then loads
 * a pending style into the fields, then inserts a new style or updates or overwrites an existing
 * one, then runs deletes, and finally rebuilds the style list and the list of shared names. Saving
 * goes through InsertValuesContenuto or InsertValuesCondivisiContenuto, which turn each non-empty
 * field into one property row per link state; SelectCssValue reads those rows back. All SQL is
 * built in the shared StringBuilder sb and run through objDatabase on one connection that
 * Page_Load opens at its start and closes at its end.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.IO;


/// <summary>
/// Code-behind page class for the style dialog. Implementing IRequiresSessionState is a marker that
/// makes ASP.NET give the request read/write session state. The hidden fields below are the channel
/// between this server code and the page: the server fills them when loading a style, and reads
/// them back when saving.
/// </summary>
[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class SymeZaControls_Program_Dialogs_CSSContent : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Set on every request from objDatabase.GetSiteStyle after the connection is open. The same
    /// value is used as the Skin of every combo and as a folder name in SchemePath.
    /// </summary>
    public string GetSiteStyle;
    
    /// <summary>
    /// Relative URL of the scheme folder for the current skin. For example, a skin value "X" gives
    /// "../../Editor/Schemes/X/".
    /// </summary>
    public string SchemePath;
    
    /// <summary>
    /// The public string fields from here down are localized texts filled by the label loop in
    /// Page_Load. Some lookup keys differ from the field names: row "btnAnnulla" fills btnAnnul,
    /// and "ErrorAlfaNumerico" fills strErrorAlfaNumerico. A field whose key has no row keeps its
    /// default null.
    /// </summary>
    public string btnAggiorna;
    
    public string btnAnnul;
    
    public string btnAggiorna1;
    
    public string AddCustomColor;
    
    public string AddHexColor;
    
    public string InserisciValoreEx;
    
    public string strErrorAlfaNumerico;
    
    public string strBtnSfoglia;
    
    public string strErrorTraZeroCento;
    
    public string btnSeleziona;
    
    public string strErrorSelezinaTipo;
    
    public string strErrorModificaCampi;
    
    public string strErrorInsertCSSName;
    
    public string strErrorNomeEsisteGia;
    
    public string strStilePagina;
    
    public string strStileContenuto;
    
    public string strErrSelectElementBefore;
    
    public string strSeiSicuro;
    
    public string strErrorRegExp;
    
    public string strStileCondivisi;
    
    public string strMenuNavigazione;
    
    public string strAnteprima;
    
    public string strErrorAlfaNumerico2;
    
    public string strApportateModifiche;
    
    public string lblCollegamentoDaVisitare;
    
    public string lblCollegamentoVisitato;
    
    public string lblMouseOver;
    
    public string strAltRefresh;
    
    public string strAltNewStyle;
    
    public string strAltdeleteIcon;
    
    public string strErrorAlfaNumerico35px;
    
    public string CarattereRiservato;
    
    /// <summary>
    /// The border hidden fields (top, bottom, left, right × colour, style, width) pair with
    /// property IDs 1 to 12. Page_Load reads each ID into its field, and the Insert methods write
    /// each field back under the same ID.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderWidth;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderTopColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderTopStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderTopWidth;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderBottomColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderBottomStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderBottomWidth;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderLeftColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderLeftStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderLeftWidth;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderRightColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderRightStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderRightWidth;
    
    /// <summary>
    /// On load this field is set together with txtMargineInterno, but both Insert methods save the
    /// text box value. Editing only this hidden field therefore does not change what is stored.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnMargineInterno;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMargineEsterno;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBorderCollapse;
    
    /// <summary>
    /// hdnAlign is saved under property 23 and hdnVAlign under 28. In the save logic, table styles
    /// prefer hdnAlign over hdnAllineamentoCarattere, and only table styles store hdnVAlign.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnAlign;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVAlign;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnBackGroungColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnPosizioneImmagine;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnScorrimentoImmagine;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnColoreCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDimensioneCarattere;
    
    /// <summary>
    /// Font style and weight are kept in separate fields. On load they are merged into one
    /// selection of cboCarettereTipografico: "italic", "bold", "italic-bold" or "normal".
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnFontStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnFontWeight;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnAllineamentoCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnEffettoCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnRientroCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoRientro;
    
    /// <summary>
    /// Fields for link state 1 (the DaVisitare group). They are read and written only with
    /// FlagStatoLink 1 and only for link-type styles (FlagTipoCSS 2).
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareCursore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareColore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareDimensione;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareTipografico;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareFontStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareFontWeight;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareAllineamento;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareEffetti;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareBackgroundColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareImmagineBackground;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitarePosizioneImmagine;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDaVisitareScorrimentoImmagine;
    
    /// <summary>
    /// Fields for link state 2 (the Visitato group), handled like the state 1 group but with
    /// FlagStatoLink 2. The font style field here is spelled hdnVisitatoeFontStyle.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoCursore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoColore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoDimensione;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoTipografico;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoeFontStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoFontWeight;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoAllineamento;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoEffetti;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoBackgroundColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoImmagineBackground;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoPosizioneImmagine;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnVisitatoScorrimentoImmagine;
    
    /// <summary>
    /// Fields for link state 3 (the MouseOver group), handled like the other two link groups but
    /// with FlagStatoLink 3.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverCursore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverCarattere;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverColore;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverDimensione;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverTipografico;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverFontStyle;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverFontWeight;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverAllineamento;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverEffetti;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverBackgroundColor;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverImmagineBackground;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverPosizioneImmagine;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnMouseOverScorrimentoImmagine;
    
    /// <summary>
    /// Title of the style being edited. New site styles are inserted under this title, and it is
    /// the fallback name for a shared copy when txtStileCondividere gives no usable name.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNameCSS;
    
    /// <summary>
    /// ID of the site style in tabWRK_CSS that is currently being edited. The update, delete and
    /// creaNuovoCssCondiviso paths convert it with Convert.ToInt32, so it must hold an integer
    /// whenever those paths run.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIDCSS;
    
    /// <summary>
    /// ID of the shared copy in tabWRK_CSSCondivisi. InsertValuesCondivisiContenuto sets it so that
    /// a later save updates that same shared row instead of creating another. AzzeraCampi clears
    /// it.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIDCSSCond;
    
    /// <summary>
    /// A non-empty value asks Page_Load to save. Whether it inserts, updates or overwrites depends
    /// on hdnSecondTime and the two overwrite fields.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSaveCSS;
    
    /// <summary>
    /// Shared style titles joined with "+", built at the end of Page_Load from tabWRK_CSSCondivisi.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNomiCSSCondivisi;
    
    /// <summary>
    /// An empty value means the next save inserts a new style. "1" means the next save updates the
    /// style in hdnIDCSS. Both Insert methods set it to "1", and loading a style for editing sets
    /// it as well.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSecondTime;
    
    /// <summary>
    /// A non-empty value turns the save into an overwrite of the site style whose title matches
    /// hdnNameCSS. hdnSovrascriviCSSCondivisi does the same for the shared table. Both are cleared
    /// once the save branch has run.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSovrascriviCSSSito;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnSovrascriviCSSCondivisi;
    
    /// <summary>
    /// ID of a style to load into the fields as a starting point. Loading through this field clears
    /// hdnIDCSS and hdnSecondTime, so the next save creates a new style.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnCSSIDDaCaricare;
    
    /// <summary>
    /// ID of a site style to load for editing. Loading through this field sets hdnSecondTime to "1"
    /// and fills hdnNameCSS, so the next save updates the style.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnCSSDaModificare;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTabPressed;
    
    /// <summary>
    /// Tab markers. Page_Load always ends with holder 1 set to "Selected" and the other three
    /// empty.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder0;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder1;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder2;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnTabHolder3;
    
    /// <summary>
    /// Name of the property table to load from. Page_Load accepts only tabJOI_ProprietaCSS_CSS or
    /// tabJOI_ProprietaCSS_CSSCondivisi; any other value is turned into an empty string.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTabellaCopiaCss;
    
    /// <summary>
    /// "2" clears every field and the edit IDs at the start of Page_Load. "1" clears only the IDs.
    /// The field is then reset to empty.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnNuovoCss;
    
    /// <summary>
    /// A non-empty value deletes the site style in hdnIDCSS, its property rows and its scheme
    /// folder. It also makes AzzeraCampi reset border-collapse to "separate".
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnDeleteCss;
    
    /// <summary>
    /// Mirrors hdnIDCSS whenever Page_Load reselects a style in drpStiliDisponibili.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedCss;
    
    /// <summary>
    /// "Contenuto", "Pagina" or "Menu". It selects the FlagTipoCSS for a new style; only
    /// "Contenuto" makes a save write property rows.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnTipoStileCss;
    
    /// <summary>
    /// Site ID, copied from the IDSito query string value on every request. Page_Load converts it
    /// to int, so a non-numeric value makes Convert.ToInt32 throw.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnIdSito;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnSwitchCss;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnUltimoCSSCaricato;
    
    /// <summary>
    /// ID of the shared style to delete when hdnDeleteCssCondivisi is non-empty.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnCssCondivisoSelezionato;
    
    protected global::System.Web.UI.WebControls.HiddenField hdnDeleteCssCondivisi;
    
    /// <summary>
    /// Taken from the Modificato query string value only on the first load. A new-style save sets
    /// it to "1".
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnModificato;
    
    /// <summary>
    /// This code only ever clears it, as part of the site-style delete.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSettaValoriDefault;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStilePagina;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStileContenuto;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMenuNavigazione;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblStiliCondivisi;
    
    /// <summary>
    /// Lists the site's content-type styles. Page_Load rebuilds it on every request with a first
    /// item whose value is "empty", followed by one item per style with IDCSS as the value.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex drpStiliDisponibili;
    
    protected global::System.Web.UI.WebControls.Label lblLegendTipoDiStile;
    
    protected global::System.Web.UI.WebControls.Label lblStileTesto;
    
    /// <summary>
    /// The three radio buttons choose the content type: text 0, table 1, link 2. retriveFlagTipoCSS
    /// reads them, and loading a style sets one of them from the stored FlagTipoCSS.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton RadioStileTesto;
    
    protected global::System.Web.UI.WebControls.Label lblStileTabella;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton RadioStileTabella;
    
    protected global::System.Web.UI.WebControls.Label lblStileCollegamento;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton RadioStileCollegamento;
    
    protected global::System.Web.UI.WebControls.Label lblBordoTesto;
    
    protected global::System.Web.UI.WebControls.Label lblColore;
    
    protected global::System.Web.UI.WebControls.Label lblSpessore;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtStileSpessore;
    
    protected global::System.Web.UI.WebControls.Label Label2;
    
    protected global::System.Web.UI.WebControls.Label lblStile;
    
    /// <summary>
    /// Filled from the tabSUP_Testo rows with WebForm 'border-style' on the first load only. Its
    /// items then persist across postbacks with the control's state.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboStileBordi;
    
    protected global::System.Web.UI.WebControls.Label lblCollassamento;
    
    protected global::SymeZa.WebControls.SolviNex cboStileCollassamento;
    
    protected global::System.Web.UI.WebControls.Label lblLegendMargini;
    
    protected global::System.Web.UI.WebControls.Label lblMargineInterno;
    
    /// <summary>
    /// The inner margin text box is the value both Insert methods store under property 26.
    /// txtMargineEsterno plays the same part for property 27.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineInterno;
    
    protected global::System.Web.UI.WebControls.Label Label3;
    
    protected global::System.Web.UI.WebControls.Label lblMargineEsterno;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMargineEsterno;
    
    protected global::System.Web.UI.WebControls.Label label;
    
    protected global::System.Web.UI.WebControls.Label lblLegendAllineamento;
    
    protected global::System.Web.UI.WebControls.Label lblLegendSfondo;
    
    protected global::System.Web.UI.WebControls.Label lblColoreSfondo;
    
    protected global::System.Web.UI.WebControls.Label lblImmagineImpostazione;
    
    /// <summary>
    /// Background image path, stored under property 15. The Insert methods store it only if it
    /// names an existing file under the site root; otherwise they empty the box.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtImmagineBackground;
    
    protected global::System.Web.UI.WebControls.Label lblPosizioneSfondo;
    
    protected global::SymeZa.WebControls.SolviNex cboPosizioneSfondo;
    
    protected global::System.Web.UI.WebControls.Label lblBackgoundAttachment;
    
    protected global::SymeZa.WebControls.SolviNex cboBackgroundAttachment;
    
    protected global::System.Web.UI.WebControls.Label lblLegendCarattere;
    
    protected global::System.Web.UI.WebControls.Label lblColoreCarattere;
    
    protected global::System.Web.UI.WebControls.Label lblDisabilitaCampoAutomatico;
    
    /// <summary>
    /// When checked, the Insert methods write a property 29 row with the value "break-word".
    /// Loading checks it whenever any property 29 row exists.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkDisabilitaCampoAutomatico;
    
    protected global::System.Web.UI.WebControls.Label lblTipoCarattere;
    
    /// <summary>
    /// Statically declared combo items. No code in this class fills cboTipoCarettere or
    /// cboDimensioneCarattere, so their choices come from these declared items.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem2;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem3;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem4;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem5;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem6;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem7;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem8;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem9;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem10;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem11;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem12;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem13;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem14;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem15;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem16;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem17;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem18;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem20;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem21;
    
    /// <summary>
    /// Font family combo. Loading selects it from property 19, but only for text or table styles.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboTipoCarettere;
    
    protected global::System.Web.UI.WebControls.Label lblDimensioneCarattere;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem23;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem24;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem25;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem26;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem27;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem28;
    
    protected global::SymeZa.WebControls.SolviNexItem SolviNexItem29;
    
    protected global::SymeZa.WebControls.SolviNex cboDimensioneCarattere;
    
    protected global::System.Web.UI.WebControls.Label lblAllineamentoCarattere;
    
    protected global::SymeZa.WebControls.SolviNex cboAllineamentoCarattere;
    
    protected global::System.Web.UI.WebControls.Label lblRientro;
    
    /// <summary>
    /// Indent text box, filled on load from property 25. Saving reads hdnRientroCarattere instead.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtRientro;
    
    protected global::System.Web.UI.WebControls.Label lblpxRientro;
    
    protected global::System.Web.UI.WebControls.Label lblCarettereTipografico;
    
    protected global::SymeZa.WebControls.SolviNex cboCarettereTipografico;
    
    protected global::System.Web.UI.WebControls.Label lblEffetti;
    
    /// <summary>
    /// Text decoration combo. It is filled with a synthetic 'none' item first, followed by the
    /// 'textDecoration' rows.
    /// </summary>
    protected global::SymeZa.WebControls.SolviNex cboEffetti;
    
    protected global::System.Web.UI.WebControls.Label lblLegendCollegamento;
    
    protected global::System.Web.UI.WebControls.Label lblLegendCondivisioneStile;
    
    protected global::System.Web.UI.WebControls.Label lblRendiDisponibile;
    
    /// <summary>
    /// When checked, a save also writes a shared copy of the style.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkRendiDisponibile;
    
    protected global::System.Web.UI.WebControls.Label lblNomeStileRendereDisponibile;
    
    /// <summary>
    /// Name for the shared copy. An empty value, or a value equal to strNuovoStile or strTitoloCss,
    /// falls back to hdnNameCSS in inserisciNuovoStileCondiviso.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtStileCondividere;
    
    protected global::SymeZa.WebControls.DaldaVex DaldaVex1;
    
    protected global::SymeZa.WebControls.DaldaVex CollegamentoDaVisitare;
    
    protected global::SymeZa.WebControls.DaldaVex CollegamentoVisitato;
    
    protected global::SymeZa.WebControls.DaldaVex CollegamentoMouseOver;
    
    protected global::SymeZa.WebControls.DaldaVexManager DaldaVexManager1;
    
    protected global::System.Web.UI.HtmlControls.HtmlButton btnCrea;
    
    protected global::System.Web.UI.HtmlControls.HtmlButton btnAnnulla;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableRow StileContenuto;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Format string from the 'tabTitle' text row, consumed by GetApplicationTitle.
    /// </summary>
    private string strApplicationTitle = string.Empty;
    
    /// <summary>
    /// Created when the page object is built, with the connection string from the resource file.
    /// Page_Load sets its ApplicationPath before its connection string is copied to objDatabase.
    /// </summary>
    private global::ManageApplication objApplication = new global::ManageApplication(global::Resources.Resource.ConnectionString);
    
    /// <summary>
    /// Data access object used for every query. It gets its connection string in Page_Load, which
    /// must run OpenConnection before any helper in this class queries through it.
    /// </summary>
    private global::ManageDatabase objDatabase = new global::ManageDatabase();

    /// <summary>
    /// One builder shared by every SQL helper. Each helper clears it, builds its statement and runs
    /// it straight away, so a helper must never be called while another statement is still being
    /// built in sb.
    /// </summary>
    private global::System.Text.StringBuilder sb = new System.Text.StringBuilder();

    /// <summary>
    /// Localized text. inserisciNuovoStileCondiviso refuses it as a shared style name.
    /// </summary>
    public string strTitoloCss = string.Empty;

    /// <summary>
    /// Localized text for the "empty" first item of drpStiliDisponibili.
    /// inserisciNuovoStileCondiviso also refuses it as a shared style name.
    /// </summary>
    public string strNuovoStile = string.Empty;

    /// <summary>
    /// Localized label for the 'none' item of cboEffetti. Its single quotes are doubled before it
    /// is placed inside the SQL literal.
    /// </summary>
    private string strNovalue = string.Empty;
    
    /// <summary>
    /// Typed access to the current request's profile; the getter casts Context.Profile to
    /// DefaultProfile.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.AssemblyBuilder", "3.5.50217.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Returns the HttpApplication instance serving the current request.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.AssemblyBuilder", "3.5.50217.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    /// <summary>
    /// Runs the whole dialog on each request. The order of the steps matters: texts and lists
    /// first, then the load request, then the save, then the deletes, and last the rebuilt style
    /// list, so that the list shows the result of this request's changes.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        // Re-read on every request, so the site ID always follows the URL rather than the posted
        // hidden value.
        hdnIdSito.Value = Request.QueryString["IDSito"];
        if (!IsPostBack) {
            // Only on the first load. On postbacks the field keeps what the page posted back,
            // including the "1" a save sets.
            hdnModificato.Value = Request.QueryString["Modificato"];
        }

        // ApplicationPath must be set before the connection string is copied on the next line,
        // since objApplication is the source of it.
        this.objApplication.ApplicationPath = Server.MapPath("~");
        this.objDatabase.ConnectionString = this.objApplication.ConnectionString;

        objDatabase.OpenConnection();

        // The suffix picks the language column. For example, a suffix "2" makes the queries read
        // column "L2".
        string languageSuffix = this.objDatabase.GetLanguageValue();

        string languageField = "L" + languageSuffix;
        // sb may still hold a statement from field initialisation or a previous use, so it is
        // emptied before every new statement.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(languageField);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='ManageStileCSS.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(languageField);
        sb.Append(" IS NOT NULL");
        // Declared outside the try so that the later list queries can reuse the same variable.
        System.Data.OleDb.OleDbDataReader reader = null;

        try
        {
            // Each row maps a control key in column 0 to its text in column 1. The switch routes
            // the text either to a label's Text or to a string field, and ignores unknown keys.
            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                string campo = reader.GetString(0);
                switch (campo)
                {
                    case "lblStileTesto":
                        lblStileTesto.Text = reader.GetString(1);
                        break;
                    case "lblStileTabella":
                        lblStileTabella.Text = reader.GetString(1);
                        break;
                    case "lblStileCollegamento":
                        lblStileCollegamento.Text = reader.GetString(1);
                        break;
                    case "drpNuovoStile":
                        reader.GetString(1);
                        break;
                    case "lblBordoTesto":
                        lblBordoTesto.Text = reader.GetString(1);
                        break;
                    case "lblColore":
                        lblColore.Text = reader.GetString(1);
                        break;
                    case "lblStile":
                        lblStile.Text = reader.GetString(1);
                        break;
                    case "lblSpessore":
                        lblSpessore.Text = reader.GetString(1);
                        break;
                    case "lblCollassamento":
                        lblCollassamento.Text = reader.GetString(1);
                        break;
                    case "lblLegendMargini":
                        lblLegendMargini.Text = reader.GetString(1);
                        break;
                    case "lblMargineInterno":
                        lblMargineInterno.Text = reader.GetString(1);
                        break;
                    case "lblMargineEsterno":
                        lblMargineEsterno.Text = reader.GetString(1);
                        break;
                    case "lblLegendAllineamento":
                        lblLegendAllineamento.Text = reader.GetString(1);
                        break;
                    case "btnAggiorna":
                        btnAggiorna = reader.GetString(1);
                        break;
                    case "btnAnnulla":
                        btnAnnul = reader.GetString(1);
                        break;
                    case "AddCustomColor":
                        AddCustomColor = reader.GetString(1);
                        break;
                    case "AddHexColor":
                        AddHexColor = reader.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        InserisciValoreEx = reader.GetString(1);
                        break;
                    case "lblLegendCarattere":
                        lblLegendCarattere.Text = reader.GetString(1);
                        break;
                    case "lblColoreCarattere":
                        lblColoreCarattere.Text = reader.GetString(1);
                        break;
                    case "lblTipoCarattere":
                        lblTipoCarattere.Text = reader.GetString(1);
                        break;
                    case "lblDimensioneCarattere":
                        lblDimensioneCarattere.Text = reader.GetString(1);
                        break;
                    case "lblCarettereTipografico":
                        lblCarettereTipografico.Text = reader.GetString(1);
                        break;
                    case "lblEffetti":
                        lblEffetti.Text = reader.GetString(1);
                        break;
                    case "lblRientro":
                        lblRientro.Text = reader.GetString(1);
                        break;
                    case "lblDisabilitaCampoAutomatico":
                        lblDisabilitaCampoAutomatico.Text = reader.GetString(1);
                        break;
                    case "lblLegendCollegamento":
                        lblLegendCollegamento.Text = reader.GetString(1);
                        break;
                    case "lblCollegamentoDaVisitare":
                        lblCollegamentoDaVisitare = reader.GetString(1);
                        break;
                    case "lblCollegamentoVisitato":
                        lblCollegamentoVisitato = reader.GetString(1);
                        break;
                    case "lblMouseOver":
                        lblMouseOver = reader.GetString(1);
                        break;
                    case "ErrorAlfaNumerico":
                        strErrorAlfaNumerico = reader.GetString(1);
                        break;
                    case "btnSfoglia":
                        strBtnSfoglia = reader.GetString(1);
                        break;
                    case "lblAllineamentoCarattere":
                        lblAllineamentoCarattere.Text = reader.GetString(1);
                        break;
                    case "ErrorTraZeroCento":
                        strErrorTraZeroCento = reader.GetString(1);
                        break;
                    case "btnSeleziona":
                        btnSeleziona = reader.GetString(1);
                        break;
                    case "ErrorSelezinaTipo":
                        strErrorSelezinaTipo = reader.GetString(1);
                        break;
                    case "ErrorModificaCampi":
                        strErrorModificaCampi = reader.GetString(1);
                        break;
                    case "ErrorInsertCSSName":
                        strErrorInsertCSSName = reader.GetString(1);
                        break;
                    case "ErrorNomeEsisteGia":
                        strErrorNomeEsisteGia = reader.GetString(1);
                        break;
                    case "strStilePagina":
                        strStilePagina = reader.GetString(1);
                        break;
                    case "strStileContenuto":
                        strStileContenuto = reader.GetString(1);
                        break;
                    case "errSelectElementBefore":
                        strErrSelectElementBefore = reader.GetString(1);
                        break;
                    case "strSeiSicuro":
                        strSeiSicuro = reader.GetString(1);
                        break;
                    case "strErrorRegExp":
                        strErrorRegExp = reader.GetString(1);
                        break;
                    case "lblLegendTipoDiStile":
                        lblLegendTipoDiStile.Text = reader.GetString(1);
                        break;
                    case "strStileCondivisi":
                        strStileCondivisi = reader.GetString(1);
                        break;
                    case "strMenuNavigazione":
                        strMenuNavigazione = reader.GetString(1);
                        break;
                    // This row is the format string that GetApplicationTitle fills.
                    case "tabTitle":
                        strApplicationTitle = reader.GetString(1);
                        break;
                    case "btnAggiorna1":
                        btnAggiorna1 = reader.GetString(1);
                        break;
                    case "strErrorAlfaNumerico2":
                        strErrorAlfaNumerico2 = reader.GetString(1);
                        break;
                    case "lblRendiDisponibile":
                        lblRendiDisponibile.Text = reader.GetString(1);
                        break;
                    case "lblNomeStileRendereDisponibile":
                        lblNomeStileRendereDisponibile.Text = reader.GetString(1);
                        break;
                    case "lblLegendSfondo":
                        lblLegendSfondo.Text = reader.GetString(1);
                        break;
                    case "lblColoreSfondo":
                        lblColoreSfondo.Text = reader.GetString(1);
                        break;
                    case "lblImmagineImpostazione":
                        lblImmagineImpostazione.Text = reader.GetString(1);
                        break;
                    case "lblPosizioneSfondo":
                        lblPosizioneSfondo.Text = reader.GetString(1);
                        break;
                    case "lblBackgoundAttachment":
                        lblBackgoundAttachment.Text = reader.GetString(1);
                        break;
                    case "lblLegendCondivisioneStile":
                        lblLegendCondivisioneStile.Text = reader.GetString(1);
                        break;
                    case "strApportateModifiche":
                        strApportateModifiche = reader.GetString(1);
                        break;
                    case "strAltRefresh":
                        strAltRefresh = reader.GetString(1);
                        break;
                    case "strAltNewStyle":
                        strAltNewStyle = reader.GetString(1);
                        break;
                    case "strAltdeleteIcon":
                        strAltdeleteIcon = reader.GetString(1);
                        break;
                    // strNovalue must be loaded here, before the cboEffetti query further down,
                    // because that query embeds it as the label of the 'none' item.
                    case "strNovalue":
                        strNovalue = reader.GetString(1);
                        break;
                    case "strTitoloCss":
                        strTitoloCss = reader.GetString(1);
                        break;
                    case "strNuovoStile":
                        strNuovoStile = reader.GetString(1);
                        break;
                    case "strErrorAlfaNumerico35px":
                        strErrorAlfaNumerico35px = reader.GetString(1);
                        break;
                    case "CarattereRiservato":
                        CarattereRiservato = reader.GetString(1);
                        break;
                    case "lblpxRientro":
                        lblpxRientro.Text = reader.GetString(1);
                        break;
                    default:
                        break;
                }
            }
            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            // The error message is encoded with JavaScriptStringEncode so that quotes or line
            // breaks cannot break the alert literal. Page_Load then carries on with the next
            // steps.
            Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }

        // hdnNuovoCss "2" wipes the edited values as well as the IDs; "1" keeps the values and
        // drops only the IDs. With the IDs gone, the next save inserts a new style instead of
        // updating one.
        if (this.hdnNuovoCss.Value == "2")
        {
            AzzeraCampi();
            this.hdnIDCSS.Value = "";
            this.hdnSecondTime.Value = "";
            this.hdnSelectedCss.Value = "";
            this.hdnNuovoCss.Value = "";
        }
        else if (this.hdnNuovoCss.Value == "1")
        {
            this.hdnIDCSS.Value = "";
            this.hdnSecondTime.Value = "";
            this.hdnSelectedCss.Value = "";
            this.hdnNuovoCss.Value = "";
        }

        // The option lists are filled only on the first load; on postbacks their items persist
        // with the controls' state.
        if (!Page.IsPostBack)
        {
            this.hdnTabHolder0.Value = "";
            this.hdnTabHolder1.Value = "Selected";
            this.hdnTabHolder2.Value = "";
            this.hdnTabHolder3.Value = "";
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField + ", 1 AS ord");
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='border-style'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader=null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                // Column 1 (localized text) becomes the item's display text and column 0
                // (NomeControllo) becomes its value. Loaded CSS values are matched against that
                // value by SearchComboIndexElement.
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboStileBordi.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='border-collapse'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboStileCollassamento.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='background-repeat'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboPosizioneSfondo.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='backgroundAttachment'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboBackgroundAttachment.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='fontStyle'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboCarettereTipografico.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textAlign'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboAllineamentoCarattere.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();



            sb.Remove(0, sb.Length);
            // The first SELECT builds one synthetic row with value 'none' and ord 0, using the row
            // with IDTesto=1 only as a one-row source; if that row is missing, the 'none' item is
            // not added. ORDER BY ord puts 'none' first. UNION also removes duplicate rows.
            sb.Append("SELECT 'none' AS NomeControllo, '" + strNovalue.Replace("'", "''") + "' AS " + languageField + ", 0 AS ord");
            sb.Append(" FROM tabSUP_Testo WHERE IDTesto=1 UNION ");
            sb.Append("SELECT NomeControllo,");
            sb.Append(languageField + ", 1 AS ord");
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textDecoration'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(languageField);
            sb.Append(" IS NOT NULL ORDER BY ord");
            reader = null;

            reader = objDatabase.ExecuteQuery(sb.ToString());

            while (reader.Read())
            {
                SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(reader.GetString(1), reader.GetString(0));
                this.cboEffetti.Items.Add(item);
            }
            reader.Close();
            reader.Dispose();
        }

        // intIdSito is used by the image copy, by the insert helpers and by the style list query
        // below.
        int intIdSito = Convert.ToInt32(this.hdnIdSito.Value);
        GetSiteStyle = objDatabase.GetSiteStyle;
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        // The same skin value is pushed to the manager and to every combo so that they all render
        // with one style.
        this.DaldaVexManager1.Skin = GetSiteStyle;
        this.cboCarettereTipografico.Skin = GetSiteStyle;
        this.cboDimensioneCarattere.Skin = GetSiteStyle;
        this.cboEffetti.Skin = GetSiteStyle;
        this.cboPosizioneSfondo.Skin = GetSiteStyle;
        this.cboStileBordi.Skin = GetSiteStyle;
        this.cboStileCollassamento.Skin = GetSiteStyle;
        this.cboTipoCarettere.Skin = GetSiteStyle;
        this.cboAllineamentoCarattere.Skin = GetSiteStyle;
        this.cboBackgroundAttachment.Skin = GetSiteStyle;
        this.drpStiliDisponibili.Skin = GetSiteStyle;
        
        // A load request is pending if either load field holds an ID. The fields are cleared with
        // AzzeraCampi first, so values left from the previous style do not survive in fields the
        // new style lacks.
        if (this.hdnCSSIDDaCaricare.Value != "" || this.hdnCSSDaModificare.Value != "")
        {
            AzzeraCampi();
            // Loading a style as a template (a load ID without an edit ID) drops the edit IDs, so
            // a following save makes a new style.
            if (this.hdnCSSIDDaCaricare.Value != "" && this.hdnCSSDaModificare.Value == "")
            {
                this.hdnIDCSS.Value = "";
                this.hdnSecondTime.Value = "";
            }

            // The load ID wins over the edit ID when both are set.
            int CSSID;
            if (this.hdnCSSIDDaCaricare.Value != "")
                CSSID = Convert.ToInt32(this.hdnCSSIDDaCaricare.Value);
            else
                CSSID = Convert.ToInt32(this.hdnCSSDaModificare.Value);
            
                
            string stringDBTable = this.hdnTabellaCopiaCss.Value;
            // The table name is put straight into SQL by SelectCssValue, so only these two names
            // are let through; any other value becomes empty.
            if (stringDBTable != "tabJOI_ProprietaCSS_CSS" && stringDBTable != "tabJOI_ProprietaCSS_CSSCondivisi")
                stringDBTable = string.Empty;

            // Maps the property table to its style table, which holds FlagTipoCSS:
            // tabJOI_ProprietaCSS_CSS to tabWRK_CSS, and tabJOI_ProprietaCSS_CSSCondivisi to
            // tabWRK_CSSCondivisi.
            string CSSTable = string.Empty;
            if (stringDBTable == "tabJOI_ProprietaCSS_CSS")
                CSSTable = "tabWRK_CSS";
            else if (stringDBTable == "tabJOI_ProprietaCSS_CSSCondivisi")
                CSSTable = "tabWRK_CSSCondivisi";

            int FlagTipoCss = FlagTipoCssFromId(CSSID, CSSTable);

            string tempContenutoPaginaMenu = string.Empty;

            // Types 0, 1 and 2 count as "Contenuto". Every read below requires "Contenuto", so
            // Pagina (3) and Menu (4) styles fill no fields here.
            if (FlagTipoCss == 0 || FlagTipoCss == 1 || FlagTipoCss == 2)
                tempContenutoPaginaMenu = "Contenuto";
            else if (FlagTipoCss == 3)
                tempContenutoPaginaMenu = "Pagina";
            else if (FlagTipoCss == 4)
                tempContenutoPaginaMenu = "Menu";


            if (FlagTipoCss == 0)
                this.RadioStileTesto.Checked = true;
            else if (FlagTipoCss == 1)
                this.RadioStileTabella.Checked = true;
            else if (FlagTipoCss == 2)
                this.RadioStileCollegamento.Checked = true;


            // Each property is read once to test for the "null" marker and again to assign it, so
            // every field costs two queries. The calls without a link state match rows of any
            // FlagStatoLink.
            if (this.SelectCssValue(stringDBTable, 1, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderTopColor.Value = this.SelectCssValue(stringDBTable, 1, CSSID);

            if (this.SelectCssValue(stringDBTable, 2, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderTopStyle.Value = this.SelectCssValue(stringDBTable, 2, CSSID);

            if (this.SelectCssValue(stringDBTable, 3, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderTopWidth.Value = this.SelectCssValue(stringDBTable, 3, CSSID);

            if (this.SelectCssValue(stringDBTable, 4, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderBottomColor.Value = this.SelectCssValue(stringDBTable, 4, CSSID);

            if (this.SelectCssValue(stringDBTable, 5, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderBottomStyle.Value = this.SelectCssValue(stringDBTable, 5, CSSID);

            if (this.SelectCssValue(stringDBTable, 6, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderBottomWidth.Value = this.SelectCssValue(stringDBTable, 6, CSSID);

            if (this.SelectCssValue(stringDBTable, 7, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderLeftColor.Value = this.SelectCssValue(stringDBTable, 7, CSSID);

            if (this.SelectCssValue(stringDBTable, 8, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderLeftStyle.Value = this.SelectCssValue(stringDBTable, 8, CSSID);

            if (this.SelectCssValue(stringDBTable, 9, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderLeftWidth.Value = this.SelectCssValue(stringDBTable, 9, CSSID);

            if (this.SelectCssValue(stringDBTable, 10, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderRightColor.Value = this.SelectCssValue(stringDBTable, 10, CSSID);

            if (this.SelectCssValue(stringDBTable, 11, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderRightStyle.Value = this.SelectCssValue(stringDBTable, 11, CSSID);

            if (this.SelectCssValue(stringDBTable, 12, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBorderRightWidth.Value = this.SelectCssValue(stringDBTable, 12, CSSID);

            if (this.SelectCssValue(stringDBTable, 26, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                // The margin goes into both the hidden field and the text box, because saving
                // reads the text box.
                this.hdnMargineInterno.Value = this.SelectCssValue(stringDBTable, 26, CSSID);
                txtMargineInterno.Value = this.SelectCssValue(stringDBTable, 26, CSSID);
            }

            if (this.SelectCssValue(stringDBTable, 27, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnMargineEsterno.Value = this.SelectCssValue(stringDBTable, 27, CSSID);
                this.txtMargineEsterno.Value = this.SelectCssValue(stringDBTable, 27, CSSID);
            }

            if (this.SelectCssValue(stringDBTable, 13, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnBorderCollapse.Value = this.SelectCssValue(stringDBTable, 13, CSSID);
                // SearchComboIndexElement returns 0 when no item has the value, so an unknown
                // stored value selects the first item of the combo.
                this.cboStileCollassamento.SelectedIndex = this.SearchComboIndexElement(cboStileCollassamento, hdnBorderCollapse.Value);
            }

            // lettura degli attributi "text-align" e "vertical-align" nei css di contenuto
            if (this.SelectCssValue(stringDBTable, 28, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                // The presence of property 28 decides whether property 23 goes into hdnAlign. The
                // combo at the text-align step below takes 23 only when 28 is absent, so at most
                // one of the two paths uses it.
                this.hdnAlign.Value = this.SelectCssValue(stringDBTable, 23, CSSID);
                this.hdnVAlign.Value = this.SelectCssValue(stringDBTable, 28, CSSID);
            }

            if (this.SelectCssValue(stringDBTable, 14, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnBackGroungColor.Value = this.SelectCssValue(stringDBTable, 14, CSSID); 

            // Property 15 was already rewritten by GestionePathImmagini inside SelectCssValue to
            // point at the current site's File folder. For a shared style, the code below also
            // makes sure the image exists in that site's Media folder.
            if (this.SelectCssValue(stringDBTable, 15, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                if (stringDBTable == "tabJOI_ProprietaCSS_CSS")
                {
                    this.txtImmagineBackground.Value = this.SelectCssValue(stringDBTable, 15, CSSID); 
                }
                else if (stringDBTable == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string fromBBValue = this.SelectCssValue(stringDBTable, 15, CSSID); 

                    // For example, with intIdSito 7 the new segment is "/S7/".
                    string toBBValue = "/S" + intIdSito + "/";

                    // Extracts the "/S…/" segment that follows "/File/". With
                    // "/File/S3/Media/a.png", IndexOf("/File/") is 0, the start is 5 and the next
                    // "/" after index 6 is at 8. The length is 8 - 0 - 4 = 4, so the substring is
                    // "/S3/", which the next line replaces with toBBValue.
                    string fromBBValueSub = fromBBValue.Substring(fromBBValue.IndexOf("/File/") + 5, fromBBValue.IndexOf("/", fromBBValue.IndexOf("/File/") + 6) - fromBBValue.IndexOf("/File/") - 4);
                    
                    this.txtImmagineBackground.Value = fromBBValue.Replace(fromBBValueSub, toBBValue);

                    // The owning site and the title of the shared style together name the folder
                    // that immaginiStiliCondivisi copies shared images into.
                    string idSitoCondiviso = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + CSSID));
                    string nomeCSS = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + CSSID));

                    // The file name is the text after the last "/" of the stored path.
                    string nomeImmagine = fromBBValue.Substring(fromBBValue.LastIndexOf("/") + 1);
                    // Source of the copy: StyleImg\{owning site}_{title}\{file}. For example, site
                    // 3 and title "Blue" give StyleImg\3_Blue\a.png.
                    string bbValue = Server.MapPath("~") + "\\StyleImg\\" + idSitoCondiviso + "_" + nomeCSS + "\\" + nomeImmagine;

                    FileInfo stInfo = new FileInfo(bbValue);

                    // File\S{site} and its Media subfolder are created first, because
                    // FileInfo.CopyTo does not create missing directories.
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);
                    }

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");
                    }

                    string mediaFolder = Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\";
                    // The copy runs only if the source resolves under StyleImg, the target
                    // resolves under the Media folder, and the target does not exist yet. CopyTo
                    // is called without overwrite, so an existing file is never replaced.
                    if (IsInsideFolder(bbValue, Server.MapPath("~") + "\\StyleImg") && IsInsideFolder(mediaFolder + nomeImmagine, mediaFolder) && !System.IO.File.Exists(mediaFolder + nomeImmagine))
                    {
                        stInfo.CopyTo(mediaFolder + nomeImmagine);
                    }
                }
            }

            // Background position is stored under property 51, not 16.
            if (this.SelectCssValue(stringDBTable, 51, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnPosizioneImmagine.Value = this.SelectCssValue(stringDBTable, 51, CSSID); 
                this.cboPosizioneSfondo.SelectedIndex = this.SearchComboIndexElement(cboPosizioneSfondo, this.hdnPosizioneImmagine.Value);
            }

            if (this.SelectCssValue(stringDBTable, 17, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnScorrimentoImmagine.Value = this.SelectCssValue(stringDBTable, 17, CSSID);
                this.cboBackgroundAttachment.SelectedIndex = this.SearchComboIndexElement(cboBackgroundAttachment, hdnScorrimentoImmagine.Value);
            }

            //CONTENUTO
            if (FlagTipoCss != 2)
            {
                // Font properties 18 to 29 are read only for text and table styles; link styles
                // get their font values from the link state groups below.
                if (this.SelectCssValue(stringDBTable, 18, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                    if (FlagTipoCss == 0 || FlagTipoCss == 1)
                        this.hdnColoreCarattere.Value = this.SelectCssValue(stringDBTable, 18, CSSID); 

                if (this.SelectCssValue(stringDBTable, 19, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                {
                    if (FlagTipoCss == 0 || FlagTipoCss == 1)
                    {
                        this.hdnTipoCarattere.Value = this.SelectCssValue(stringDBTable, 19, CSSID);
                        this.cboTipoCarettere.SelectedIndex = this.SearchComboIndexElement(cboTipoCarettere, hdnTipoCarattere.Value);
                    }
                }

                // Font size is set without the 0/1 type check that colour and family have, but
                // this block already excludes type 2 and the "Contenuto" test excludes 3 and 4.
                if (this.SelectCssValue(stringDBTable, 20, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                {
                    this.hdnDimensioneCarattere.Value = this.SelectCssValue(stringDBTable, 20, CSSID);
                    this.cboDimensioneCarattere.SelectedIndex = this.SearchComboIndexElement(cboDimensioneCarattere, hdnDimensioneCarattere.Value);
                }

                // The three blocks from here on can each reselect cboCarettereTipografico, and the
                // last match wins. For style "italic" with weight "bold", the combo goes to
                // "italic", then "bold", then "italic-bold".
                if (this.SelectCssValue(stringDBTable, 21, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                {
                    this.hdnFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID);
                    this.cboCarettereTipografico.SelectedIndex = this.SearchComboIndexElement(cboCarettereTipografico, this.hdnFontStyle.Value);
                }

                // A weight of "normal" is skipped here, so a plain italic style keeps the "italic"
                // selection made above.
                if (this.SelectCssValue(stringDBTable, 22, CSSID) != "null" && this.SelectCssValue(stringDBTable, 22, CSSID) != "normal" && tempContenutoPaginaMenu == "Contenuto")
                {
                    this.hdnFontWeight.Value = this.SelectCssValue(stringDBTable, 22, CSSID);
                    this.cboCarettereTipografico.SelectedIndex = this.SearchComboIndexElement(cboCarettereTipografico, hdnFontWeight.Value);
                }

                // Fires only when both style and weight are stored and neither is "normal".
                if (this.SelectCssValue(stringDBTable, 22, CSSID) != "null" && this.SelectCssValue(stringDBTable, 21, CSSID) != "null" && this.SelectCssValue(stringDBTable, 22, CSSID) != "normal" && this.SelectCssValue(stringDBTable, 21, CSSID) != "normal" && tempContenutoPaginaMenu == "Contenuto")
                {
                    this.hdnFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID);
                    this.hdnFontWeight.Value = this.SelectCssValue(stringDBTable, 22, CSSID);
                    if (this.hdnFontStyle.Value != "normal")
                    {
                        this.cboCarettereTipografico.SelectedIndex = this.SearchComboIndexElement(cboCarettereTipografico, "italic-bold");
                    }
                    else
                    {
                        this.cboCarettereTipografico.SelectedIndex = this.SearchComboIndexElement(cboCarettereTipografico, "normal");
                    }
                }

                if (this.SelectCssValue(stringDBTable, 23, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto" && SelectCssValue(stringDBTable, 28, CSSID) == "null") // valorizza la combo "text-align" solo se non c'è valore per attributo "vertical-align"
                {
                    this.hdnAllineamentoCarattere.Value = this.SelectCssValue(stringDBTable, 23, CSSID);
                    this.cboAllineamentoCarattere.SelectedIndex = this.SearchComboIndexElement(cboAllineamentoCarattere, hdnAllineamentoCarattere.Value);
                }

                // Decoration values are matched against the cboEffetti items, whose first item is
                // the synthetic 'none'.
                if (this.SelectCssValue(stringDBTable, 24, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                {
                    this.hdnEffettoCarattere.Value = this.SelectCssValue(stringDBTable, 24, CSSID);
                    this.cboEffetti.SelectedIndex = this.SearchComboIndexElement(cboEffetti, hdnEffettoCarattere.Value);
                }

                // The indent value is copied as stored, trimmed, into the text box, whether or not
                // it contains "px".
                if (this.SelectCssValue(stringDBTable, 25, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                    {
                    this.hdnRientroCarattere.Value = this.SelectCssValue(stringDBTable, 25, CSSID);

                    string RientroCarattere = hdnRientroCarattere.Value;
                    if (RientroCarattere.Contains("px"))
                    {
                        this.txtRientro.Value = RientroCarattere.Trim();
                    }
                    else
                    {
                        this.txtRientro.Value = RientroCarattere.Trim();
                    }
                }

                // Only the presence of a property 29 row matters here; its value is not checked.
                if (this.SelectCssValue(stringDBTable, 29, CSSID) != "null" && tempContenutoPaginaMenu == "Contenuto")
                    this.chkDisabilitaCampoAutomatico.Checked = true;
            }

            //STATO DA VISITARE
            if (this.SelectCssValue(stringDBTable, 30, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareCursore.Value = this.SelectCssValue(stringDBTable, 30, CSSID, 1); 

            // Each link state read passes FlagStatoLink (1, 2 or 3), so the three groups of fields
            // are filled from separate rows of the same style.
            if (this.SelectCssValue(stringDBTable, 19, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareCarattere.Value = this.SelectCssValue(stringDBTable, 19, CSSID, 1);

            if (this.SelectCssValue(stringDBTable, 18, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareColore.Value = this.SelectCssValue(stringDBTable, 18, CSSID, 1); 

            if (this.SelectCssValue(stringDBTable, 20, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareDimensione.Value = this.SelectCssValue(stringDBTable, 20, CSSID, 1); 

            // Font style feeds both the style field and the combined typographic field; the block
            // after this one may replace the latter.
            if (this.SelectCssValue(stringDBTable, 21, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnDaVisitareFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID, 1);
                this.hdnDaVisitareTipografico.Value = this.SelectCssValue(stringDBTable, 21, CSSID, 1); 
            }

            // Style and weight are turned into one typographic value: both non-"normal" gives
            // "italic-bold", both "normal" gives "normal", "italic" with "normal" gives "italic",
            // and "normal" with "bold" gives "bold".
            if (tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnDaVisitareFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID, 1);
                this.hdnDaVisitareFontWeight.Value = this.SelectCssValue(stringDBTable, 22, CSSID, 1);

                if (this.hdnDaVisitareFontStyle.Value != "normal" && this.hdnDaVisitareFontWeight.Value != "normal")
                {
                    this.hdnDaVisitareTipografico.Value = "italic-bold";
                }
                else if (this.hdnDaVisitareFontStyle.Value == "normal" && this.hdnDaVisitareFontWeight.Value == "normal")
                {
                    this.hdnDaVisitareTipografico.Value = "normal";
                }
                else if (this.hdnDaVisitareFontStyle.Value == "italic" && this.hdnDaVisitareFontWeight.Value == "normal")
                {
                    this.hdnDaVisitareTipografico.Value = "italic";
                }
                else if (this.hdnDaVisitareFontStyle.Value == "normal" && this.hdnDaVisitareFontWeight.Value == "bold")
                {
                    this.hdnDaVisitareTipografico.Value = "bold";
                }
            }
            // Alignment and decoration for state 1 are copied only when a row exists.
            if (this.SelectCssValue(stringDBTable, 23, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareAllineamento.Value = this.SelectCssValue(stringDBTable, 23, CSSID, 1); 
            if (this.SelectCssValue(stringDBTable, 24, CSSID, 1) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnDaVisitareEffetti.Value = this.SelectCssValue(stringDBTable, 24, CSSID, 1);

            //STATO VISITATO
            if (this.SelectCssValue(stringDBTable, 30, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoCursore.Value = this.SelectCssValue(stringDBTable, 30, CSSID, 2);

            if (this.SelectCssValue(stringDBTable, 19, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoCarattere.Value = this.SelectCssValue(stringDBTable, 19, CSSID, 2);

            if (this.SelectCssValue(stringDBTable, 18, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoColore.Value = this.SelectCssValue(stringDBTable, 18, CSSID, 2);

            if (this.SelectCssValue(stringDBTable, 20, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoDimensione.Value = this.SelectCssValue(stringDBTable, 20, CSSID, 2);

            // Same merge of style and weight for the visited state (FlagStatoLink 2).
            if (tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnVisitatoeFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID, 2);
                this.hdnVisitatoFontWeight.Value = this.SelectCssValue(stringDBTable, 22, CSSID, 2);

                if (this.hdnVisitatoeFontStyle.Value != "normal" && this.hdnVisitatoFontWeight.Value != "normal")
                {
                    this.hdnVisitatoTipografico.Value = "italic-bold";
                }
                else if (this.hdnVisitatoeFontStyle.Value == "normal" && this.hdnVisitatoFontWeight.Value == "normal")
                {
                    this.hdnVisitatoTipografico.Value = "normal";
                }
                else if (this.hdnVisitatoeFontStyle.Value == "italic" && this.hdnVisitatoFontWeight.Value == "normal")
                {
                    this.hdnVisitatoTipografico.Value = "italic";
                }
                else if (this.hdnVisitatoeFontStyle.Value == "normal" && this.hdnVisitatoFontWeight.Value == "bold")
                {
                    this.hdnVisitatoTipografico.Value = "bold";
                }
            }

            if (this.SelectCssValue(stringDBTable, 23, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoAllineamento.Value = this.SelectCssValue(stringDBTable, 23, CSSID, 2);

            if (this.SelectCssValue(stringDBTable, 24, CSSID, 2) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnVisitatoEffetti.Value = this.SelectCssValue(stringDBTable, 24, CSSID, 2);

            //MOUSE OVER
            if (this.SelectCssValue(stringDBTable, 30, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverCursore.Value = this.SelectCssValue(stringDBTable, 30, CSSID, 3);

            if (this.SelectCssValue(stringDBTable, 19, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverCarattere.Value = this.SelectCssValue(stringDBTable, 19, CSSID, 3); 
            if (this.SelectCssValue(stringDBTable, 18, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverColore.Value = this.SelectCssValue(stringDBTable, 18, CSSID, 3); 
            if (this.SelectCssValue(stringDBTable, 20, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverDimensione.Value = this.SelectCssValue(stringDBTable, 20, CSSID, 3);

            // Same merge of style and weight for the mouse-over state (FlagStatoLink 3).
            if (tempContenutoPaginaMenu == "Contenuto")
            {
                this.hdnMouseOverFontStyle.Value = this.SelectCssValue(stringDBTable, 21, CSSID, 3);
                this.hdnMouseOverFontWeight.Value = this.SelectCssValue(stringDBTable, 22, CSSID, 3);

                if (this.hdnMouseOverFontStyle.Value != "normal" && this.hdnMouseOverFontWeight.Value != "normal")
                {
                    this.hdnMouseOverTipografico.Value = "italic-bold";
                }
                else if (this.hdnMouseOverFontStyle.Value == "normal" && this.hdnMouseOverFontWeight.Value == "normal")
                {
                    this.hdnMouseOverTipografico.Value = "normal";
                }
                else if (this.hdnMouseOverFontStyle.Value == "italic" && this.hdnMouseOverFontWeight.Value == "normal")
                {
                    this.hdnMouseOverTipografico.Value = "italic";
                }
                else if (this.hdnMouseOverFontStyle.Value == "normal" && this.hdnMouseOverFontWeight.Value == "bold")
                {
                    this.hdnMouseOverTipografico.Value = "bold";
                }
            }
            if (this.SelectCssValue(stringDBTable, 23, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverAllineamento.Value = this.SelectCssValue(stringDBTable, 23, CSSID, 3);
            if (this.SelectCssValue(stringDBTable, 24, CSSID, 3) != "null" && tempContenutoPaginaMenu == "Contenuto")
                this.hdnMouseOverEffetti.Value = this.SelectCssValue(stringDBTable, 24, CSSID, 3);
            // Editing mode: setting hdnSecondTime makes the next save an update, and the title is
            // taken from tabWRK_CSS for the hdnCSSDaModificare ID.
            if (this.hdnCSSDaModificare.Value != "")
            {
                this.hdnSecondTime.Value = "1";
                this.hdnNameCSS.Value = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + Convert.ToInt32(this.hdnCSSDaModificare.Value)));
            }
            // Both load fields are cleared, so the load is not repeated on the next postback.
            this.hdnCSSIDDaCaricare.Value = "";
            this.hdnCSSDaModificare.Value = "";
        }

        // New-style branch. It runs only when a save is asked for, the style has not been saved
        // yet (hdnSecondTime empty) and no overwrite is requested.
        if (this.hdnSaveCSS.Value != "" && this.hdnSecondTime.Value == "" && this.hdnSovrascriviCSSSito.Value == "" && this.hdnSovrascriviCSSCondivisi.Value == "")
        {
            // DataModifica is stored as text in the day/month/year hour:minute:second format.
            string now = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            string intTitoloCSS = this.hdnNameCSS.Value;
            int intFlagModifica = 2;
            int intFlagTipoCSS = -1;

            // Content styles take their type 0, 1 or 2 from the radio buttons; Pagina is 3 and
            // Menu is 4. Any other hdnTipoStileCss value leaves -1.
            if (hdnTipoStileCss.Value == "Contenuto")
                intFlagTipoCSS = retriveFlagTipoCSS();
            else if (hdnTipoStileCss.Value == "Pagina")
                intFlagTipoCSS = 3;
            else if (hdnTipoStileCss.Value == "Menu")
                intFlagTipoCSS = 4;

            // New IDs are the current maximum plus one. For example, a table whose largest IDCSS
            // is 41 gets 42. Both IDs are computed before anything is inserted.
            int intNewIDSito = objDatabase.GetMaxValue("tabWRK_CSS", "IDCSS") + 1;
            int intNewIDSitoCondiviso = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;

            // InsertWRK_CSS inserts nothing if a style with the same title, type and site already
            // exists.
            this.InsertWRK_CSS(intNewIDSito, intTitoloCSS, intIdSito, intFlagModifica, now, intFlagTipoCSS);
            
            // Only content styles get property rows here. InsertValuesContenuto also clears
            // hdnSaveCSS and sets hdnSecondTime, so the update branch below does not run again in
            // this request.
            if (hdnTipoStileCss.Value == "Contenuto")
                InsertValuesContenuto(intNewIDSito);

            // The shared copy takes the next shared ID and the same type as the site style.
            if (this.chkRendiDisponibile.Checked)
            {
                this.inserisciNuovoStileCondiviso(intNewIDSitoCondiviso, intIdSito, intFlagModifica, now, intFlagTipoCSS);
                this.immaginiStiliCondivisi(intIdSito, this.txtStileCondividere.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
            }

            // nuovo stile da modificare - imposto la flag che indica se l'utente deve chiudere la lightbox corrente
            hdnModificato.Value = "1";
        }

        //Caricamento Ritorno
        if ((this.hdnSaveCSS.Value != "" && this.hdnSecondTime.Value != "") ||
            (this.hdnSaveCSS.Value != "" && this.hdnSovrascriviCSSSito.Value != "") ||
            (this.hdnSaveCSS.Value != "" && this.hdnSovrascriviCSSCondivisi.Value != ""))
        {
            // Update branch. It runs for a save of an already saved style, or for an overwrite of
            // a site or shared style.
            string now = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            // Plain update of the style in hdnIDCSS, used when no overwrite was requested.
            if (this.hdnSovrascriviCSSSito.Value == "" && this.hdnSovrascriviCSSCondivisi.Value == "")
            {
                // The stored type decides whether the style is a content style. Only content
                // styles have their type refreshed from the radio buttons and their property rows
                // rewritten.
                int FlagTipoSitoCSSId = FlagTipoCssFromId(Convert.ToInt32(this.hdnIDCSS.Value), "tabWRK_CSS");

                if (FlagTipoSitoCSSId == 0 || FlagTipoSitoCSSId == 1 || FlagTipoSitoCSSId == 2) // aggiornamento solo se il css è di tipo "Contenuto"
                {
                    this.UpdateFlagTipoCss("tabWRK_CSS", Convert.ToInt32(this.hdnIDCSS.Value));
                }

                // Property rows are replaced as a whole: every row of the style is deleted, then
                // the current field values are inserted again. The delete runs for every type, but
                // the re-insert only for content types.
                this.DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(this.hdnIDCSS.Value));

                if (FlagTipoSitoCSSId == 0 || FlagTipoSitoCSSId == 1 || FlagTipoSitoCSSId == 2) // inserimento solo se il css è di tipo "Contenuto"
                {
                    this.InsertValuesContenuto(Convert.ToInt32(this.hdnIDCSS.Value));    
                }

                // A shared copy is kept in step with the site style when the share box is checked.
                if (this.chkRendiDisponibile.Checked)
                {
                    // If a shared copy was already saved in this dialog (hdnIDCSSCond set), it is
                    // reused when its title still matches the requested name. Otherwise a new
                    // shared style is created.
                    if (this.hdnIDCSSCond.Value != "")
                    {
                        FlagTipoSitoCSSId = FlagTipoCssFromId(Convert.ToInt32(this.hdnIDCSSCond.Value), "tabWRK_CSSCondivisi");
                        string NuovoCSSCondNome = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + Convert.ToInt32(this.hdnIDCSSCond.Value)));
                        // The existing shared row is reused when its title equals the share box
                        // text, or when the box is empty and its title equals the site style's
                        // title.
                        if ((this.txtStileCondividere.Text == NuovoCSSCondNome) || (this.txtStileCondividere.Text == "" && NuovoCSSCondNome ==
                            this.hdnNameCSS.Value))
                        {
                            if (FlagTipoSitoCSSId == 0 || FlagTipoSitoCSSId == 1 || FlagTipoSitoCSSId == 2) // aggiornamento solo se il css è di tipo "Contenuto"
                            {
                                this.UpdateFlagTipoCss("tabWRK_CSSCondivisi", Convert.ToInt32(this.hdnIDCSSCond.Value));
                            }

                            this.DeleteFromJOI_ProprietaCSS_CSSCondivisi(Convert.ToInt32(this.hdnIDCSSCond.Value));

                            if (FlagTipoSitoCSSId == 0 || FlagTipoSitoCSSId == 1 || FlagTipoSitoCSSId == 2) // inserimento solo se il css è di tipo "Contenuto"
                            {
                                this.InsertValuesCondivisiContenuto(Convert.ToInt32(this.hdnIDCSSCond.Value));
                            }

                            immaginiStiliCondivisi(intIdSito, NuovoCSSCondNome);
                        }
                        else
                        {
                            // The name changed, so a new shared row is created instead of renaming
                            // the old one.
                            creaNuovoCssCondiviso(FlagTipoSitoCSSId, intIdSito);
                        }
                    }
                    else
                    {
                        creaNuovoCssCondiviso(FlagTipoSitoCSSId, intIdSito);
                    }
                }
            }
            // Overwrite branch. The target is found by title and type rather than by ID.
            if (this.hdnSovrascriviCSSSito.Value != "" || this.hdnSovrascriviCSSCondivisi.Value != "")
            {
                if (this.hdnSovrascriviCSSSito.Value != "")
                {
                    // Default 0 means "any content type": the lookup then excludes types 3 and 4
                    // instead of matching one value.
                    int LocalCSSFlagTipoCSS = 0;

                    if (hdnTipoStileCss.Value == "Pagina")
                        LocalCSSFlagTipoCSS = 3;

                    if (hdnTipoStileCss.Value == "Menu")
                        LocalCSSFlagTipoCSS = 4;

                    // Only the first matching IDCSS is used, because ExecuteScalar returns the
                    // first column of the first row.
                    int anotherTempCssIdLocal;
                    if (LocalCSSFlagTipoCSS == 0)
                        anotherTempCssIdLocal = Convert.ToInt32(this.objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + this.hdnNameCSS.Value.Replace("'", "''") + "' AND FlagTipoCSS<>3 AND FlagTipoCSS<>4"));
                    else
                        anotherTempCssIdLocal = Convert.ToInt32(this.objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + this.hdnNameCSS.Value.Replace("'", "''") + "' AND FlagTipoCSS=" + LocalCSSFlagTipoCSS));

                    // The actual stored type of the target is reloaded, so that the update and
                    // re-insert below follow the content-type rule.
                    LocalCSSFlagTipoCSS = FlagTipoCssFromId(anotherTempCssIdLocal, "tabWRK_CSS");
                    sb.Remove(0, sb.Length);

                    if (LocalCSSFlagTipoCSS == 0 || LocalCSSFlagTipoCSS == 1 || LocalCSSFlagTipoCSS == 2) // aggiornamento solo se il css è di tipo "Contenuto"
                    {
                        this.UpdateFlagTipoCss("tabWRK_CSS", anotherTempCssIdLocal);
                    }
                    this.DeleteFromJOI_ProprietaCSS_CSS(anotherTempCssIdLocal);
                    if (LocalCSSFlagTipoCSS == 0 || LocalCSSFlagTipoCSS == 1 || LocalCSSFlagTipoCSS == 2) // inserimento solo se il css è di tipo "Contenuto"
                    {
                        this.InsertValuesContenuto(anotherTempCssIdLocal);
                    }

                    // A new shared copy is written only when the shared table is not itself being
                    // overwritten in this same request.
                    if (this.chkRendiDisponibile.Checked && this.hdnSovrascriviCSSCondivisi.Value == "")
                    {
                        int intNewIDSitoCondiviso = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
                        this.inserisciNuovoStileCondiviso(intNewIDSitoCondiviso, intIdSito, 2, now, LocalCSSFlagTipoCSS);
                        this.immaginiStiliCondivisi(intIdSito, this.txtStileCondividere.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
                    }
                }
                // Shared overwrite: the target title comes from the share box, or from hdnNameCSS
                // when the box is empty.
                if (this.hdnSovrascriviCSSCondivisi.Value != "")
                {
                    string tempNameCSS = string.Empty;
                    tempNameCSS = this.hdnNameCSS.Value;

                    if (this.txtStileCondividere.Text != "")
                        tempNameCSS = this.txtStileCondividere.Text;

                    int CSSFlagTipoCSS = 0;
                    
                    if (hdnTipoStileCss.Value == "Pagina")
                        CSSFlagTipoCSS = 3;

                    if (hdnTipoStileCss.Value == "Menu")
                        CSSFlagTipoCSS = 4;

                    int anotherTempCssId;
                    // As in the site lookup, type 0 matches any content type and 3 or 4 match
                    // exactly.
                    if (CSSFlagTipoCSS == 0)
                        anotherTempCssId = Convert.ToInt32(this.objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + tempNameCSS.Replace("'", "''") + "' AND FlagTipoCSS<>3 AND FlagTipoCSS<>4"));
                    else
                        anotherTempCssId = Convert.ToInt32(this.objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + tempNameCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + CSSFlagTipoCSS));

                    CSSFlagTipoCSS = FlagTipoCssFromId(anotherTempCssId, "tabWRK_CSSCondivisi");

                    if (CSSFlagTipoCSS == 0 || CSSFlagTipoCSS == 1 || CSSFlagTipoCSS == 2) // aggiornamento solo se il css è di tipo "Contenuto"
                    {
                        this.UpdateFlagTipoCss("tabWRK_CSSCondivisi", anotherTempCssId);
                    }

                    this.DeleteFromJOI_ProprietaCSS_CSSCondivisi(anotherTempCssId);

                    if (CSSFlagTipoCSS == 0 || CSSFlagTipoCSS == 1 || CSSFlagTipoCSS == 2) // inserimento solo se il css è di tipo "Contenuto"
                    {
                        this.InsertValuesCondivisiContenuto(anotherTempCssId);
                    }

                    // The image folder of the shared style is refreshed after its rows are
                    // rewritten.
                    this.immaginiStiliCondivisi(intIdSito, tempNameCSS);

                }
            }

            // Clearing both overwrite flags stops the next postback from overwriting again.
            this.hdnSovrascriviCSSSito.Value = "";
            this.hdnSovrascriviCSSCondivisi.Value = "";
        }

        // eliminazione css da tabella css del sito
        if (this.hdnDeleteCss.Value != "") 
        {
            // The title is read before the rows are deleted, because it names the scheme folder. A
            // missing row gives an empty title, since Convert.ToString(null) returns "".
            int idCssSitoEliminare = Convert.ToInt32(this.hdnIDCSS.Value);
            string titoloCssSito = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + idCssSitoEliminare));
            if (titoloCssSito != "") // cancello la cartella dell'immagine del css eliminato
            {
                // Scheme folder of the style, under SymeZaControls\Menu\Schemes\{title}\.
                string pathCartella = Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes\\" + titoloCssSito + "\\";

                if (System.IO.Directory.Exists(pathCartella) && titoloCssSito.Trim() != "" && titoloCssSito.Trim() != null && IsInsideFolder(pathCartella, Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes")) // se titoloCssSito è vuoto non si cancella Menu/Schemes
                {
                    DirectoryInfo di = new DirectoryInfo(pathCartella);
                    // The folder is deleted recursively, with all files and subfolders.
                    di.Delete(true);
                }
            }
            // The style row and all its property rows are removed.
            this.DeleteFromWRK_CSS(Convert.ToInt32(this.hdnIDCSS.Value));
            this.DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(this.hdnIDCSS.Value));

            // hdnDeleteCss is still set while AzzeraCampi runs, so border-collapse is reset to
            // "separate"; the flag is cleared only afterwards.
            this.AzzeraCampi();
            
            
            this.hdnDeleteCss.Value = "";
            this.hdnIDCSS.Value= "";
            this.hdnNameCSS.Value = "";
            this.hdnSecondTime.Value = "";
            this.hdnSelectedCss.Value = "";
            this.hdnSettaValoriDefault.Value = "";
        }

        // eliminazione css da tabella css condivisi
        if (this.hdnDeleteCssCondivisi.Value != "")
        {
            // Removes the shared style row and its property rows, then clears the selection and
            // edit fields.
            this.DeleteFromWRK_CSSCondivisi(Convert.ToInt32(this.hdnCssCondivisoSelezionato.Value));
            this.DeleteFromJOI_ProprietaCSS_CSSCondivisi(Convert.ToInt32(this.hdnCssCondivisoSelezionato.Value));

            this.hdnDeleteCssCondivisi.Value = "";
            this.hdnCssCondivisoSelezionato.Value = "";
            this.hdnIDCSS.Value = "";
            this.hdnNameCSS.Value="";
            this.hdnSecondTime.Value = "";
            this.hdnSelectedCss.Value = "";
        }

        // The list is rebuilt on every request, after the saves and deletes above, so it always
        // matches the database.
        this.drpStiliDisponibili.Items.Clear();
        // The "empty" item stands for a new style. AzzeraCombo and the fallback selection below
        // both look for this value.
        SymeZa.WebControls.SolviNexItem drpItem = new SymeZa.WebControls.SolviNexItem(strNuovoStile, "empty");
        drpStiliDisponibili.Items.Add(drpItem);
        sb.Remove(0, sb.Length);

        // Only styles of this site with FlagModifica other than -1 and a content type (0, 1 or 2)
        // are listed, ordered by title.
        sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
        sb.Append(intIdSito);
        sb.Append(" AND FlagTipoCSS IN(0,1,2) ORDER BY TitoloCSS");

        // The adapter uses the connection that is already open; Fill leaves an open connection
        // open.
        System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
        System.Data.DataTable dt = new DataTable();
        da.Fill(dt);

        foreach (System.Data.DataRow dr in dt.Rows)
        {
            SymeZa.WebControls.SolviNexItem item = new SymeZa.WebControls.SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
            this.drpStiliDisponibili.Items.Add(item);
        }

        if (this.hdnIDCSS.Value != "")
        {
            // If hdnIDCSS is not among the listed values, SearchComboIndexElement returns 0 and
            // the "empty" item is selected.
            this.drpStiliDisponibili.SelectedIndex = this.SearchComboIndexElement(drpStiliDisponibili, this.hdnIDCSS.Value);
            this.hdnSelectedCss.Value = this.hdnIDCSS.Value;
        }
        else
        {
            drpStiliDisponibili.SelectedValue = "empty";
        }

        sb.Remove(0, sb.Length);

        // Reads the titles of all shared content styles, across all sites.
        sb.Append("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS IN(0,1,2)");

        reader = objDatabase.ExecuteQuery(sb.ToString());

        while (reader.Read())
        {
            // Names are appended to the field's current value: the first name is written as it is,
            // and each later one is added after a "+". Starting from empty, the names "A" and "B"
            // give "A+B".
            if (hdnNomiCSSCondivisi.Value == "")
                hdnNomiCSSCondivisi.Value = reader.GetString(0);
            else
                hdnNomiCSSCondivisi.Value += "+" + reader.GetString(0);
        }
        reader.Close();
        reader.Dispose();

        this.hdnTabHolder0.Value = "";
        this.hdnTabHolder1.Value = "Selected";
        this.hdnTabHolder2.Value = "";
        this.hdnTabHolder3.Value = "";
        // The connection opened at the start of Page_Load is closed here, after the last query.
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Builds the window title from the localized format string.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            // The format receives an empty string as {0}, the application year as {1} and the
            // version as {2}.
            return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion);
        }
    }
    
    #region dichiarazione delle funzioni
    /// <summary>
    /// Writes all property rows of a site style from the current fields. Callers delete the old
    /// rows first when updating. The style type comes from the radio buttons, not from the
    /// database, and every row gets FlagModifica 2 and one timestamp.
    /// </summary>
    protected void InsertValuesContenuto(int IDCSS)
    {
        // 0 is text, 1 is table, 2 is link. For a link style, shared properties are written once
        // for each link state that is in use.
        int FlagTipoCSS = retriveFlagTipoCSS();

        // data per inserimento nella tabella
        string now = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

        // inserimento dei valori del Contestuale
        #region Inserimento in stato "Vuoto"
        int FlaDaVisitare = 0;
        // A link state counts as in use when its cursor, font family or colour is set. For
        // example, if only hdnMouseOverColore is set, shared properties are written only with
        // FlagStatoLink 3.
        if (hdnDaVisitareCursore.Value != "" || hdnDaVisitareCarattere.Value != "" || hdnDaVisitareColore.Value != "")
            FlaDaVisitare = 1;
        int FlaVisitato = 0;
        if (hdnVisitatoCursore.Value != "" || hdnVisitatoCarattere.Value != "" || hdnVisitatoColore.Value != "")
            FlaVisitato = 1;
        int FlaMouseOver = 0;
        if (hdnMouseOverCursore.Value != "" || hdnMouseOverCarattere.Value != "" || hdnMouseOverColore.Value != "")
            FlaMouseOver = 1;

        // Pattern for the blocks that follow: an empty field writes nothing. Text and table styles
        // write one row with state 0. Link styles write one row per link state in use, or none if
        // no state is in use.
        if (hdnBorderTopColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnBorderTopColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnBorderTopColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnBorderTopColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnBorderTopColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderTopStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnBorderTopStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnBorderTopStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnBorderTopStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnBorderTopStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderTopWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnBorderTopWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnBorderTopWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnBorderTopWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnBorderTopWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnBorderBottomColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnBorderBottomColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnBorderBottomColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnBorderBottomColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnBorderBottomStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnBorderBottomStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnBorderBottomStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnBorderBottomStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnBorderBottomWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnBorderBottomWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnBorderBottomWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnBorderBottomWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnBorderLeftColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnBorderLeftColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnBorderLeftColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnBorderLeftColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnBorderLeftStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnBorderLeftStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnBorderLeftStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnBorderLeftStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnBorderLeftWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnBorderLeftWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnBorderLeftWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnBorderLeftWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnBorderRightColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnBorderRightColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnBorderRightColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnBorderRightColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnBorderRightStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnBorderRightStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnBorderRightStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnBorderRightStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnBorderRightWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnBorderRightWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnBorderRightWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnBorderRightWidth.Value, 2, now, 3);
                }
            }
        }

        // Margins are read from the text boxes, not from the hidden margin fields.
        if (txtMargineInterno.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(26, IDCSS, txtMargineInterno.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(26, IDCSS, txtMargineInterno.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(26, IDCSS, txtMargineInterno.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(26, IDCSS, txtMargineInterno.Value, 2, now, 3);
                }
            }
            
        }

        if (txtMargineEsterno.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
                InsertJOI_ProprietaCSS_CSS(27, IDCSS, txtMargineEsterno.Value, 2, now, 0);
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(27, IDCSS, txtMargineEsterno.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(27, IDCSS, txtMargineEsterno.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(27, IDCSS, txtMargineEsterno.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderCollapse.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(13, IDCSS, hdnBorderCollapse.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(13, IDCSS, hdnBorderCollapse.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(13, IDCSS, hdnBorderCollapse.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(13, IDCSS, hdnBorderCollapse.Value, 2, now, 3);
                }
            }
        }

        // salvataggio dell'attributo "text-align" nei css di contenuto
        if (hdnAlign.Value != "" || hdnAllineamentoCarattere.Value != "")
        {
            // Text-align is stored at most once under property 23, and only for text and table
            // styles. Table styles prefer hdnAlign and text styles prefer
            // hdnAllineamentoCarattere; each falls back to the other field when its own is empty.
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                // For example, a table style with hdnAlign "center" and hdnAllineamentoCarattere
                // "left" stores "center". The same values on a text style store "left".
                if ((hdnAlign.Value != "" && FlagTipoCSS == 1) || (hdnAllineamentoCarattere.Value == "" && FlagTipoCSS == 0 && hdnAlign.Value != ""))
                    InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAlign.Value, 2, now, 0);
                else if ((hdnAllineamentoCarattere.Value != "" && FlagTipoCSS == 0) || (hdnAllineamentoCarattere.Value != "" && FlagTipoCSS == 1 && hdnAlign.Value == ""))
                    InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattere.Value, 2, now, 0);
            }
        }

        // Vertical-align (property 28) is stored only for table styles; loading uses its presence
        // to route property 23 into hdnAlign.
        if (hdnVAlign.Value != "" && FlagTipoCSS == 1)
        {
            InsertJOI_ProprietaCSS_CSS(28, IDCSS, hdnVAlign.Value, 2, now, 0);
        }

        if (hdnBackGroungColor.Value != "")
        {


            // The else branch here covers type 2 only, because retriveFlagTipoCSS returns nothing
            // but 0, 1 or 2.
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnBackGroungColor.Value, 2, now, 0);
            }
            else
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnBackGroungColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnBackGroungColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnBackGroungColor.Value, 2, now, 3);
                }
            }
        }

        if (txtImmagineBackground.Value != "")
        {
            // The stored image value is a URL path. It is mapped onto the site root path with
            // backslashes to test that the file is there.
            string serverPath = Server.MapPath("/");
            if (serverPath.EndsWith("/") || serverPath.EndsWith("\\"))
                serverPath = serverPath.Substring(0, serverPath.Length - 1);

            serverPath = serverPath.Replace("/", "\\");
            // For example, "/File/S7/Media/a.png" on a root mapped to R becomes
            // R\File\S7\Media\a.png.
            string imageName = txtImmagineBackground.Value.Replace("/", "\\");

            imageName = serverPath + imageName;

            FileInfo fiImage = new FileInfo(imageName);
            // The row is written only if the file exists and the resolved path stays under the
            // site root.
            if (fiImage.Exists && IsInsideFolder(imageName, serverPath))
            {
                if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
                {
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, txtImmagineBackground.Value, 2, now, 0);
                }
                else if (FlagTipoCSS == 2)
                {
                    if (FlaDaVisitare != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(15, IDCSS, txtImmagineBackground.Value, 2, now, 1);
                    }
                    if (FlaVisitato != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(15, IDCSS, txtImmagineBackground.Value, 2, now, 2);
                    }
                    if (FlaMouseOver != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(15, IDCSS, txtImmagineBackground.Value, 2, now, 3);
                    }
                }
            }
            else
            {
                // A value that fails the check is cleared, so the page shows that no image was
                // saved.
                txtImmagineBackground.Value = "";
            }
        }

        if (hdnPosizioneImmagine.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnPosizioneImmagine.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnPosizioneImmagine.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnPosizioneImmagine.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnPosizioneImmagine.Value, 2, now, 3);
                }
            }
        }

        if (hdnScorrimentoImmagine.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnScorrimentoImmagine.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnScorrimentoImmagine.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnScorrimentoImmagine.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnScorrimentoImmagine.Value, 2, now, 3);
                }
            }
        }


        // The font properties 18 to 22 and 24 are written for text and table styles only; link
        // styles store them per state in the blocks further down.
        if (hdnColoreCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattere.Value, 2, now, 0);
            }
        }

        if (hdnTipoCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattere.Value, 2, now, 0);
            }
        }

        if (hdnDimensioneCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattere.Value, 2, now, 0);
            }
        }

        if (hdnFontStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyle.Value, 2, now, 0);
            }
        }

        if (hdnFontWeight.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeight.Value, 2, now, 0);
            }
        }

        if (hdnEffettoCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(24, IDCSS, hdnEffettoCarattere.Value, 2, now, 0);
            }
        }

        // Indent is written for every type, including once per active link state for link styles.
        if (hdnRientroCarattere.Value != "")
        {
            {
                if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
                {
                    InsertJOI_ProprietaCSS_CSS(25, IDCSS, hdnRientroCarattere.Value, 2, now, 0);
                }
                else if (FlagTipoCSS == 2)
                {
                    if (FlaDaVisitare != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(25, IDCSS, hdnRientroCarattere.Value, 2, now, 1);
                    }
                    if (FlaVisitato != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(25, IDCSS, hdnRientroCarattere.Value, 2, now, 2);
                    }
                    if (FlaMouseOver != 0)
                    {
                        InsertJOI_ProprietaCSS_CSS(25, IDCSS, hdnRientroCarattere.Value, 2, now, 3);
                    }
                }
            }
        }

        // "break-word" se il campo è selezionato
        if (chkDisabilitaCampoAutomatico.Checked)
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSS(29, IDCSS, "break-word", 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(29, IDCSS, "break-word", 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(29, IDCSS, "break-word", 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSS(29, IDCSS, "break-word", 2, now, 3);
                }
            }
        }
        #endregion

        // tutte le proprietà silezionate sono comunque date anche in un eventuale status 1,2 e 3 (DA VISITARE, VISITATO e MOUSE OVER)
        if (hdnDaVisitareCursore.Value != "" && FlagTipoCSS == 2)
        {
            // The per-state link fields are written only for link styles. Each goes under its own
            // FlagStatoLink, whether or not other state fields are set.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, hdnDaVisitareCursore.Value, 2, now, 1);
        }

        if (hdnDaVisitareCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnDaVisitareCarattere.Value, 2, now, 1);
        }

        if (hdnDaVisitareColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnDaVisitareColore.Value, 2, now, 1);
        }

        if (hdnDaVisitareDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDaVisitareDimensione.Value, 2, now, 1);
        }

        if (hdnDaVisitareFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnDaVisitareFontStyle.Value, 2, now, 1);
        }

        if (hdnDaVisitareFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnDaVisitareFontWeight.Value, 2, now, 1);
        }

        if (hdnDaVisitareAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnDaVisitareAllineamento.Value, 2, now, 1);
        }

        if (hdnDaVisitareEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(24, IDCSS, hdnDaVisitareEffetti.Value, 2, now, 1);
        }

        // Stato Visitato

        if (hdnVisitatoCursore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, hdnVisitatoCursore.Value, 2, now, 2);
        }

        if (hdnVisitatoCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnVisitatoCarattere.Value, 2, now, 2);
        }

        if (hdnVisitatoColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnVisitatoColore.Value, 2, now, 2);
        }

        if (hdnVisitatoDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnVisitatoDimensione.Value, 2, now, 2);
        }

        if (hdnVisitatoeFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnVisitatoeFontStyle.Value, 2, now, 2);
        }

        if (hdnVisitatoFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnVisitatoFontWeight.Value, 2, now, 2);
        }

        if (hdnVisitatoAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnVisitatoAllineamento.Value, 2, now, 2);
        }

        if (hdnVisitatoEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(24, IDCSS, hdnVisitatoEffetti.Value, 2, now, 2);
        }


        // Stato Mouse Over

        if (hdnMouseOverCursore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, hdnMouseOverCursore.Value, 2, now, 3);
        }

        if (hdnMouseOverCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnMouseOverCarattere.Value, 2, now, 3);
        }

        if (hdnMouseOverColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnMouseOverColore.Value, 2, now, 3);
        }

        if (hdnMouseOverDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnMouseOverDimensione.Value, 2, now, 3);
        }

        if (hdnMouseOverFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnMouseOverFontStyle.Value, 2, now, 3);
        }

        if (hdnMouseOverFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnMouseOverFontWeight.Value, 2, now, 3);
        }

        if (hdnMouseOverAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnMouseOverAllineamento.Value, 2, now, 3);
        }

        if (hdnMouseOverEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSS(24, IDCSS, hdnMouseOverEffetti.Value, 2, now, 3);
        }

        // Marks the style as saved. hdnSecondTime "1" makes the next save an update, and the empty
        // hdnSaveCSS keeps this request from running another save branch.
        this.hdnSecondTime.Value = "1";
        this.hdnSaveCSS.Value = "";
        // The ID just written becomes the edited style, so the next save updates it and the style
        // list reselects it.
        this.hdnIDCSS.Value = Convert.ToString(IDCSS);
    }

    /// <summary>
    /// Shared-table counterpart of InsertValuesContenuto, with the same rules. One difference: the
    /// indent (property 25) is written only for text and table styles, not per link state. It ends
    /// by recording the shared ID in hdnIDCSSCond.
    /// </summary>
    protected void InsertValuesCondivisiContenuto(int IDCSSCond)
    {
        int FlagTipoCSS = retriveFlagTipoCSS();

        // data per inserimento nella tabella
        string now = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");


        #region Inserimento in stato "Vuoto"
        // inserimento dei valori del Contestuale
        int FlaDaVisitare = 0;
        // Same test for a link state in use as in the site version: cursor, font family or colour
        // set.
        if (hdnDaVisitareCursore.Value != "" || hdnDaVisitareCarattere.Value != "" || hdnDaVisitareColore.Value != "")
            FlaDaVisitare = 1;
        int FlaVisitato = 0;
        if (hdnVisitatoCursore.Value != "" || hdnVisitatoCarattere.Value != "" || hdnVisitatoColore.Value != "")
            FlaVisitato = 1;
        int FlaMouseOver = 0;
        if (hdnMouseOverCursore.Value != "" || hdnMouseOverCarattere.Value != "" || hdnMouseOverColore.Value != "")
            FlaMouseOver = 1;

        if (hdnBorderTopColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnBorderTopColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnBorderTopColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnBorderTopColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnBorderTopColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderTopStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnBorderTopStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnBorderTopStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnBorderTopStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnBorderTopStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderTopWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnBorderTopWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnBorderTopWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnBorderTopWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnBorderTopWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnBorderBottomColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnBorderBottomColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnBorderBottomColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnBorderBottomColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnBorderBottomStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnBorderBottomStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnBorderBottomStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnBorderBottomStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderBottomWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnBorderBottomWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnBorderBottomWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnBorderBottomWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnBorderBottomWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnBorderLeftColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnBorderLeftColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnBorderLeftColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnBorderLeftColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnBorderLeftStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnBorderLeftStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnBorderLeftStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnBorderLeftStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderLeftWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnBorderLeftWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnBorderLeftWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnBorderLeftWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnBorderLeftWidth.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnBorderRightColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnBorderRightColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnBorderRightColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnBorderRightColor.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnBorderRightStyle.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnBorderRightStyle.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnBorderRightStyle.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnBorderRightStyle.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderRightWidth.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnBorderRightWidth.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnBorderRightWidth.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnBorderRightWidth.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnBorderRightWidth.Value, 2, now, 3);
                }
            }
        }

        if (txtMargineInterno.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(26, IDCSSCond, txtMargineInterno.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(26, IDCSSCond, txtMargineInterno.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(26, IDCSSCond, txtMargineInterno.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(26, IDCSSCond, txtMargineInterno.Value, 2, now, 3);
                }
            }
        }

        if (txtMargineEsterno.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(27, IDCSSCond, txtMargineEsterno.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(27, IDCSSCond, txtMargineEsterno.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(27, IDCSSCond, txtMargineEsterno.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(27, IDCSSCond, txtMargineEsterno.Value, 2, now, 3);
                }
            }
        }

        if (hdnBorderCollapse.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(13, IDCSSCond, hdnBorderCollapse.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(13, IDCSSCond, hdnBorderCollapse.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(13, IDCSSCond, hdnBorderCollapse.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(13, IDCSSCond, hdnBorderCollapse.Value, 2, now, 3);
                }
            }
        }

        // salvataggio dell'attributo "text-align" nei css di contenuto
        if (hdnAlign.Value != "" || hdnAllineamentoCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                if ((hdnAlign.Value != "" && FlagTipoCSS == 1) || (hdnAllineamentoCarattere.Value == "" && FlagTipoCSS == 0 && hdnAlign.Value != ""))
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAlign.Value, 2, now, 0);
                else if ((hdnAllineamentoCarattere.Value != "" && FlagTipoCSS == 0) || (hdnAllineamentoCarattere.Value != "" && FlagTipoCSS == 1 && hdnAlign.Value == ""))
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattere.Value, 2, now, 0);
            }
        }
        

        if (hdnVAlign.Value != "" && FlagTipoCSS == 1)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(28, IDCSSCond, hdnVAlign.Value, 2, now, 0);
        }

        // Unlike the site version, the link branch here tests FlagTipoCSS == 2 explicitly; with
        // the 0, 1 or 2 that retriveFlagTipoCSS returns, the result is the same.
        if (hdnBackGroungColor.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnBackGroungColor.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnBackGroungColor.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnBackGroungColor.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnBackGroungColor.Value, 2, now, 3);
                }
            }
        }

        if (txtImmagineBackground.Value != "")
        {
            string serverPath = Server.MapPath("/");
            if (serverPath.EndsWith("/") || serverPath.EndsWith("\\"))
                serverPath = serverPath.Substring(0, serverPath.Length - 1);

            serverPath = serverPath.Replace("/", "\\");
            string imageName = txtImmagineBackground.Value.Replace("/", "\\");

            imageName = serverPath + imageName;

            FileInfo fiImage = new FileInfo(imageName);
            // Same existence and under-root check as for site styles; a failed check clears the
            // text box.
            if (fiImage.Exists && IsInsideFolder(imageName, serverPath))
            {
                if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, txtImmagineBackground.Value, 2, now, 0);
                }
                else if (FlagTipoCSS == 2)
                {
                    if (FlaDaVisitare != 0)
                    {
                        InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, txtImmagineBackground.Value, 2, now, 1);
                    }
                    if (FlaVisitato != 0)
                    {
                        InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, txtImmagineBackground.Value, 2, now, 2);
                    }
                    if (FlaMouseOver != 0)
                    {
                        InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, txtImmagineBackground.Value, 2, now, 3);
                    }
                }
            }
            else
            {
                txtImmagineBackground.Value = "";
            }
        }

        if (hdnPosizioneImmagine.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnPosizioneImmagine.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnPosizioneImmagine.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnPosizioneImmagine.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnPosizioneImmagine.Value, 2, now, 3);
                }
            }
        }

        if (hdnScorrimentoImmagine.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnScorrimentoImmagine.Value, 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnScorrimentoImmagine.Value, 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnScorrimentoImmagine.Value, 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnScorrimentoImmagine.Value, 2, now, 3);
                }
            }
        }

        if (hdnColoreCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattere.Value, 2, now, 0);
            }
        }

        if (hdnTipoCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattere.Value, 2, now, 0);
            }
        }

        if (hdnDimensioneCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattere.Value, 2, now, 0);
            }
        }

        if (hdnFontStyle.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyle.Value, 2, now, 0);
            }
        }

        if (hdnFontWeight.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeight.Value, 2, now, 0);
            }
        }

        if (hdnEffettoCarattere.Value != "")
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(24, IDCSSCond, hdnEffettoCarattere.Value, 2, now, 0);
            }
        }

        // For link styles no indent row is written to the shared table.
        if (hdnRientroCarattere.Value != "")
        {
            {
                if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(25, IDCSSCond, hdnRientroCarattere.Value, 2, now, 0);
                }
            }
        }

        // "break-word" se il campo è selezionato
        if (chkDisabilitaCampoAutomatico.Checked)
        {
            if (FlagTipoCSS == 1 || FlagTipoCSS == 0)
            {
                InsertJOI_ProprietaCSS_CSSCondivisi(29, IDCSSCond, "break-word", 2, now, 0);
            }
            else if (FlagTipoCSS == 2)
            {
                if (FlaDaVisitare != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(29, IDCSSCond, "break-word", 2, now, 1);
                }
                if (FlaVisitato != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(29, IDCSSCond, "break-word", 2, now, 2);
                }
                if (FlaMouseOver != 0)
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(29, IDCSSCond, "break-word", 2, now, 3);
                }
            }
        }
        #endregion

        // tutte le proprietà silezionate sono comunque date anche in un eventuale status 1,2 e 3 (DA VISITARE, VISITATO e MOUSE OVER)
        if (hdnDaVisitareCursore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, hdnDaVisitareCursore.Value, 2, now, 1);
        }

        if (hdnDaVisitareCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnDaVisitareCarattere.Value, 2, now, 1);
        }

        if (hdnDaVisitareColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnDaVisitareColore.Value, 2, now, 1);
        }

        if (hdnDaVisitareDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDaVisitareDimensione.Value, 2, now, 1);
        }

        if (hdnDaVisitareFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnDaVisitareFontStyle.Value, 2, now, 1);
        }

        if (hdnDaVisitareFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnDaVisitareFontWeight.Value, 2, now, 1);
        }

        if (hdnDaVisitareAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnDaVisitareAllineamento.Value, 2, now, 1);
        }

        if (hdnDaVisitareEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(24, IDCSSCond, hdnDaVisitareEffetti.Value, 2, now, 1);
        }

        // Stato Visitato

        if (hdnVisitatoCursore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, hdnVisitatoCursore.Value, 2, now, 2);
        }

        if (hdnVisitatoCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnVisitatoCarattere.Value, 2, now, 2);
        }

        if (hdnVisitatoColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnVisitatoColore.Value, 2, now, 2);
        }

        if (hdnVisitatoDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnVisitatoDimensione.Value, 2, now, 2);
        }

        if (hdnVisitatoeFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnVisitatoeFontStyle.Value, 2, now, 2);
        }

        if (hdnVisitatoFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnVisitatoFontWeight.Value, 2, now, 2);
        }

        if (hdnVisitatoAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnVisitatoAllineamento.Value, 2, now, 2);
        }

        if (hdnVisitatoEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(24, IDCSSCond, hdnVisitatoEffetti.Value, 2, now, 2);
        }


        // Stato Mouse Over

        if (hdnMouseOverCursore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, hdnMouseOverCursore.Value, 2, now, 3);
        }

        if (hdnMouseOverCarattere.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnMouseOverCarattere.Value, 2, now, 3);
        }

        if (hdnMouseOverColore.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnMouseOverColore.Value, 2, now, 3);
        }

        if (hdnMouseOverDimensione.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnMouseOverDimensione.Value, 2, now, 3);
        }

        if (hdnMouseOverFontStyle.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnMouseOverFontStyle.Value, 2, now, 3);
        }

        if (hdnMouseOverFontWeight.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnMouseOverFontWeight.Value, 2, now, 3);
        }

        if (hdnMouseOverAllineamento.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnMouseOverAllineamento.Value, 2, now, 3);
        }

        if (hdnMouseOverEffetti.Value != "" && FlagTipoCSS == 2)
        {
            InsertJOI_ProprietaCSS_CSSCondivisi(24, IDCSSCond, hdnMouseOverEffetti.Value, 2, now, 3);
        }

        // hdnSecondTime "1" makes later saves update, and clearing hdnSaveCSS keeps this request
        // from saving again.
        this.hdnSecondTime.Value = "1";
        this.hdnSaveCSS.Value = "";
        // Remembering the shared ID lets the update branch of Page_Load reuse this shared row on
        // the next save.
        this.hdnIDCSSCond.Value = Convert.ToString(IDCSSCond);
    }

    /// <summary>
    /// Inserts the header row of a site style, keyed by the given IDCSS.
    /// </summary>
    protected void InsertWRK_CSS(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        // A style counts as already present when title, type and site all match; quotes in the
        // title are doubled for the SQL literal.
        string selectAlreadyExistentRow = "SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito;
        // If a matching row exists, nothing is inserted and no error is raised.
        if (this.objDatabase.ExecuteScalar(selectAlreadyExistentRow) == null)
        {
            sb.Remove(0, sb.Length);
            sb.Append("INSERT INTO tabWRK_CSS (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS) VALUES(");
            sb.Append(IDCSS);
            sb.Append(",'");
            sb.Append(titoloCSS.Replace("'", "''"));
            sb.Append("',");
            sb.Append(intIdSito);
            sb.Append(",");
            sb.Append(FlagModifica);
            sb.Append(",'");
            // The date is put between quotes exactly as the caller formatted it.
            sb.Append(strDate);
            sb.Append("',");
            sb.Append(FlagTipoCSS);
            sb.Append(")");

            objDatabase.ExecuteNonQuery(sb.ToString());
        }
    }

    /// <summary>
    /// Shared-table counterpart of InsertWRK_CSS, with the same duplicate check on title, type and
    /// site.
    /// </summary>
    protected void InsertWRK_CSSCondivisi(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        string selectAlreadyExistentRow = "SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito;
        if (this.objDatabase.ExecuteScalar(selectAlreadyExistentRow) == null)
        {
            sb.Remove(0, sb.Length);
            sb.Append("INSERT INTO tabWRK_CSSCondivisi (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS) VALUES(");
            sb.Append(IDCSS);
            sb.Append(",'");
            sb.Append(titoloCSS.Replace("'", "''"));
            sb.Append("',");
            sb.Append(intIdSito);
            sb.Append(",");
            sb.Append(FlagModifica);
            sb.Append(",'");
            sb.Append(strDate);
            sb.Append("',");
            sb.Append(FlagTipoCSS);
            sb.Append(")");

            objDatabase.ExecuteNonQuery(sb.ToString());
        }
    }

    /// <summary>
    /// Inserts one property row: property ID, style ID, value, modification flag, date and link
    /// state (0 for no state, 1 to 3 for the link states).
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        sb.Remove(0, sb.Length);
        sb.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink) VALUES(");
        sb.Append(IDProprietaCSS);
        sb.Append(",");
        sb.Append(IDCSS);
        sb.Append(",'");
        // Single quotes in the value are doubled so that the value stays inside its SQL literal.
        sb.Append(Valore.Replace("'", "''"));
        sb.Append("',");
        sb.Append(FlagModifica);
        sb.Append(",'");
        sb.Append(strDate);
        sb.Append("',");
        sb.Append(FlagStatoLink);
        sb.Append(")");

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Same as the six-argument overload, but also fills the FlagTipoCss column of the property
    /// row.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        sb.Remove(0, sb.Length);
        sb.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink,FlagTipoCss)");
        sb.Append("VALUES(");
        sb.Append(IDProprietaCSS);
        sb.Append(",");
        sb.Append(IDCSS);
        sb.Append(",'");
        sb.Append(Valore.Replace("'", "''"));
        sb.Append("',");
        sb.Append(FlagModifica);
        sb.Append(",'");
        sb.Append(strDate);
        sb.Append("',");
        sb.Append(FlagStatoLink);
        sb.Append(",");
        sb.Append(FlagTipoCss);
        sb.Append(")");

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Shared-table counterpart of the six-argument InsertJOI_ProprietaCSS_CSS.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        sb.Remove(0, sb.Length);
        sb.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink) VALUES(");
        sb.Append(IDProprietaCSS);
        sb.Append(",");
        sb.Append(IDCSS);
        sb.Append(",'");
        sb.Append(Valore.Replace("'", "''"));
        sb.Append("',");
        sb.Append(FlagModifica);
        sb.Append(",'");
        sb.Append(strDate);
        sb.Append("',");
        sb.Append(FlagStatoLink);
        sb.Append(")");

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// INSERT in tabJOI_ProprietaCSS_CSSCondivisi con il FlagTipoCSS (Contenuto, Pagina o Menu) dello stile
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        sb.Remove(0, sb.Length);
        sb.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink, FlagTipoCss) VALUES(");
        sb.Append(IDProprietaCSS);
        sb.Append(",");
        sb.Append(IDCSS);
        sb.Append(",'");
        sb.Append(Valore.Replace("'", "''"));
        sb.Append("',");
        sb.Append(FlagModifica);
        sb.Append(",'");
        sb.Append(strDate);
        sb.Append("',");
        sb.Append(FlagStatoLink);
        sb.Append(",");
        sb.Append(FlagTipoCss);
        sb.Append(")");

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Reads one property value of a style from the given property table, matching rows of any link
    /// state.
    /// </summary>
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT Valore FROM ");
        sb.Append(table);
        sb.Append(" WHERE IDProprietaCSS=");
        sb.Append(IDProprietaCSS);
        sb.Append(" AND IDCSS=");
        sb.Append(IDCSS);

        object temp = objDatabase.ExecuteScalar(sb.ToString());
        string toReturn;

        // No row gives the text "null", which is the marker every caller tests for. A database
        // NULL instead becomes "" through Convert.ToString.
        if (temp == null)
        {
            toReturn = "null";
        }
        else
        {
            toReturn = Convert.ToString(temp);

            // The background image path (property 15) is rewritten on every read to point at the
            // current site's File folder.
            if (IDProprietaCSS == 15)
            {
                toReturn = GestionePathImmagini(toReturn, this.hdnIdSito.Value);
            }
        }

        return toReturn;
    }

    /// <summary>
    /// Like the three-argument version, but only the row with the given FlagStatoLink is
    /// considered.
    /// </summary>
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS, int FlagStatoLink)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT Valore FROM ");
        sb.Append(table);
        sb.Append(" WHERE IDProprietaCSS=");
        sb.Append(IDProprietaCSS);
        sb.Append(" AND IDCSS=");
        sb.Append(IDCSS);
        sb.Append(" AND FlagStatoLink=");
        sb.Append(FlagStatoLink);

        object temp = objDatabase.ExecuteScalar(sb.ToString());
        string toReturn;

        if (temp == null)
        {
            toReturn = "null";
        }
        else
        {
            toReturn = Convert.ToString(temp);

            if (IDProprietaCSS == 15)
            {
                toReturn = GestionePathImmagini(toReturn, this.hdnIdSito.Value);
            }
        }

        return toReturn;
    }

    /// <summary>
    /// Like SelectCssValue, but filters on the FlagTipoCss column of the property row.
    /// </summary>
    protected string SelectCssValueMenu(string table, int IDProprietaCSS, int IDCSS, int FlagTipoCss)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT Valore FROM ");
        sb.Append(table);
        sb.Append(" WHERE IDProprietaCSS=");
        sb.Append(IDProprietaCSS);
        sb.Append(" AND IDCSS=");
        sb.Append(IDCSS);
        sb.Append(" AND FlagTipoCss=");
        sb.Append(FlagTipoCss);

        object temp = objDatabase.ExecuteScalar(sb.ToString());
        string toReturn;

        if (temp == null)
        {
            toReturn = "null";
        }
        else
        {
            toReturn = Convert.ToString(temp);

            if (IDProprietaCSS == 15)
            {
                toReturn = GestionePathImmagini(toReturn, this.hdnIdSito.Value);
            }
        }

        return toReturn;
    }

    /// <summary>
    /// Sets the stored type of a style to the type currently chosen with the radio buttons.
    /// </summary>
    protected void UpdateFlagTipoCss(string table, int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("UPDATE ");
        sb.Append(table);
        sb.Append(" SET FlagTipoCSS=");
        // retriveFlagTipoCSS is called while the UPDATE is being built; it does not touch sb, so
        // the statement stays intact.
        sb.Append(retriveFlagTipoCSS());
        sb.Append(" WHERE IDCSS=");
        sb.Append(IDCSS);

        objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Removes only the style header row; property rows are deleted separately with
    /// DeleteFromJOI_ProprietaCSS_CSS.
    /// </summary>
    protected void DeleteFromWRK_CSS(int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("DELETE FROM tabWRK_CSS WHERE IDCSS=");
        sb.Append(IDCSS);

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    protected void DeleteFromWRK_CSSCondivisi(int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS=");
        sb.Append(IDCSS);

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Removes every property row of the style, for all link states, so the rows can be written
    /// again from the fields.
    /// </summary>
    protected void DeleteFromJOI_ProprietaCSS_CSS(int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
        sb.Append(IDCSS);

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    protected void DeleteFromJOI_ProprietaCSS_CSSCondivisi(int IDCSS)
    {
        sb.Remove(0, sb.Length);
        sb.Append("DELETE FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS=");
        sb.Append(IDCSS);

        this.objDatabase.ExecuteNonQuery(sb.ToString());
    }

    /// <summary>
    /// Linear search for the first item whose value equals itemValue, using ordinal string
    /// equality.
    /// </summary>
    protected int SearchComboIndexElement(SymeZa.WebControls.SolviNex cbo, string itemValue)
    {
        int tempInt = 0;
        for (int i = 0; i < cbo.Items.Count; i++)
        {
            if (cbo.Items[i].Value == itemValue)
            {
                tempInt = i;
                break;
            }
        }
        // A miss returns 0, the index of the first item, not -1. Callers therefore always get a
        // valid selection when the combo has items.
        return tempInt;
    }

    /// <summary>
    /// Selects the first item whose value is "empty". If there is no such item, the selection is
    /// left as it was.
    /// </summary>
    protected void AzzeraCombo(SymeZa.WebControls.SolviNex cbo)
    {
        for (int i = 0; i < cbo.Items.Count; i++)
        {
            if (cbo.Items[i].Value == "empty")
            {
                cbo.SelectedIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// Checks the link radio button first, then table. With none checked, or only text checked, the
    /// result is 0.
    /// </summary>
    protected int retriveFlagTipoCSS()
    {
        int iTemp;
        if (this.RadioStileCollegamento.Checked == true)
            iTemp = 2;
        else if (this.RadioStileTabella.Checked == true)
            iTemp = 1;
        else
            iTemp = 0;
        return iTemp;
    }

    /// <summary>
    /// Reads the stored type of one style from the given table; the table name is put into the SQL
    /// as it is.
    /// </summary>
    protected int FlagTipoCssFromId(int IDCSS, string table)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT FlagTipoCSS FROM ");
        sb.Append(table);
        sb.Append(" WHERE IDCSS=");
        sb.Append(IDCSS);

        // Convert.ToInt32(null) returns 0, so an IDCSS with no row reads as type 0.
        int intTemp = Convert.ToInt32(objDatabase.ExecuteScalar(sb.ToString()));

        return intTemp;
    }

    /// <summary>
    /// Clears the editor fields before a style is loaded, after a delete, and for a fresh style.
    /// </summary>
    protected void AzzeraCampi()
    {
        this.AzzeraCombo(this.drpStiliDisponibili);
        this.RadioStileTesto.Checked = false;
        this.RadioStileTabella.Checked = false;
        this.RadioStileCollegamento.Checked = false;
        this.hdnBorderBottomColor.Value = "";
        this.hdnBorderBottomStyle.Value = "";
        this.hdnBorderBottomWidth.Value = "";
        this.hdnBorderLeftColor.Value = "";
        this.hdnBorderLeftStyle.Value = "";
        this.hdnBorderLeftWidth.Value = "";
        this.hdnBorderRightColor.Value = "";
        this.hdnBorderRightStyle.Value = "";
        this.hdnBorderRightWidth.Value = "";
        this.hdnBorderTopColor.Value = "";
        this.hdnBorderTopStyle.Value = "";
        this.hdnBorderTopWidth.Value = "";
        this.txtMargineInterno.Value = "";
        this.hdnMargineInterno.Value = "";
        this.hdnMargineEsterno.Value = "";
        this.txtMargineEsterno.Value = "";
        this.AzzeraCombo(this.cboStileBordi);
        this.AzzeraCombo(this.cboStileCollassamento);
        // Border-collapse is reset only on the delete path; otherwise it keeps its current value.
        if (this.hdnDeleteCss.Value != "")
        {
            this.hdnBorderCollapse.Value = "separate";
        }
        this.hdnAlign.Value = "";
        this.hdnVAlign.Value = "";
        this.hdnBackGroungColor.Value = "";
        this.txtImmagineBackground.Value = "";
        this.AzzeraCombo(this.cboPosizioneSfondo);
        this.AzzeraCombo(this.cboBackgroundAttachment);
        this.hdnColoreCarattere.Value = "";
        this.AzzeraCombo(this.cboTipoCarettere);
        this.hdnTipoCarattere.Value = "";
        this.AzzeraCombo(this.cboDimensioneCarattere);
        this.hdnDimensioneCarattere.Value = "";
        this.AzzeraCombo(this.cboCarettereTipografico);
        this.hdnFontStyle.Value = "";
        this.hdnFontWeight.Value = "";
        this.AzzeraCombo(this.cboAllineamentoCarattere);
        this.hdnAllineamentoCarattere.Value = "";
        this.AzzeraCombo(this.cboEffetti);
        this.hdnEffettoCarattere.Value = "";
        this.txtRientro.Value = "";
        this.hdnRientroCarattere.Value = "";
        this.chkDisabilitaCampoAutomatico.Checked = false;
        this.hdnDaVisitareCarattere.Value = "";
        this.hdnDaVisitareColore.Value = "";
        this.hdnDaVisitareCursore.Value = "";
        this.hdnVisitatoCarattere.Value = "";
        this.hdnVisitatoColore.Value = "";
        this.hdnVisitatoCursore.Value = "";
        this.hdnMouseOverCarattere.Value = "";
        this.hdnMouseOverColore.Value = "";
        this.hdnMouseOverCursore.Value = "";
        // The share box and checkbox are cleared too, so a loaded style does not inherit the
        // previous style's sharing choice.
        this.chkRendiDisponibile.Checked = false;
        this.txtStileCondividere.Text = "";
        this.hdnDaVisitareDimensione.Value = "";
        this.hdnDaVisitareTipografico.Value = "";
        this.hdnDaVisitareFontStyle.Value = "";
        this.hdnDaVisitareFontWeight.Value = "";
        this.hdnDaVisitareAllineamento.Value = "";
        this.hdnDaVisitareEffetti.Value = "";
        this.hdnDaVisitareBackgroundColor.Value = "";
        this.hdnDaVisitareImmagineBackground.Value = "";
        this.hdnDaVisitarePosizioneImmagine.Value = "";
        this.hdnDaVisitareScorrimentoImmagine.Value = "";
        this.hdnVisitatoDimensione.Value = "";
        this.hdnVisitatoTipografico.Value = "";
        this.hdnVisitatoeFontStyle.Value = "";
        this.hdnVisitatoFontWeight.Value = "";
        this.hdnVisitatoAllineamento.Value = "";
        this.hdnVisitatoEffetti.Value = "";
        this.hdnVisitatoBackgroundColor.Value = "";
        this.hdnVisitatoImmagineBackground.Value = "";
        this.hdnVisitatoPosizioneImmagine.Value = "";
        this.hdnVisitatoScorrimentoImmagine.Value = "";
        this.hdnMouseOverDimensione.Value = "";
        this.hdnMouseOverTipografico.Value = "";
        this.hdnMouseOverFontStyle.Value = "";
        this.hdnMouseOverFontWeight.Value = "";
        this.hdnMouseOverAllineamento.Value = "";
        this.hdnMouseOverEffetti.Value = "";
        this.hdnMouseOverBackgroundColor.Value = "";
        this.hdnMouseOverImmagineBackground.Value = "";
        this.hdnMouseOverPosizioneImmagine.Value = "";
        this.hdnMouseOverScorrimentoImmagine.Value = "";
        this.txtStileSpessore.Value = "";
        this.hdnIDCSSCond.Value = "";
    }

    /// <summary>
    /// Writes a new shared style with the given ID and, for content styles, its property rows. It
    /// then leaves the chosen name in txtStileCondividere.
    /// </summary>
    protected void inserisciNuovoStileCondiviso(int IDCSSCond, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS)
    {
        string CSSCondivisoNome = string.Empty;
        CSSCondivisoNome = this.hdnNameCSS.Value;

        // A box value equal to one of the placeholder texts is not accepted as a name. For
        // example, if the box shows strNuovoStile, the shared copy takes hdnNameCSS instead.
        if (this.txtStileCondividere.Text != "" && this.txtStileCondividere.Text != strNuovoStile && this.txtStileCondividere.Text != strTitoloCss)
        {
            CSSCondivisoNome = this.txtStileCondividere.Text;
        }

        // If a shared style with this title, type and site already exists, no header is inserted,
        // but the property rows below are still written under IDCSSCond.
        this.InsertWRK_CSSCondivisi(IDCSSCond, CSSCondivisoNome, intIdSito, FlagModifica, strDate, FlagTipoCSS);

        if (hdnTipoStileCss.Value == "Contenuto")
            InsertValuesCondivisiContenuto(IDCSSCond);

        this.txtStileCondividere.Text = CSSCondivisoNome;
    }

    /// <summary>
    /// Creates a new shared style from the site style being edited, then refreshes its image
    /// folder.
    /// </summary>
    protected void creaNuovoCssCondiviso(int FlagTipoCssStile, int intIdSito)
    {
        string CSSCondivisoNome = string.Empty;
        // With an empty box, the name is the title of the site style in hdnIDCSS.
        if (this.txtStileCondividere.Text == "")
        {
            CSSCondivisoNome = Convert.ToString(this.objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" 
                + Convert.ToInt32(this.hdnIDCSS.Value)));
        }
        else if (this.txtStileCondividere.Text != "")
        {
            CSSCondivisoNome = this.txtStileCondividere.Text;
        }

        int intNewIDSitoCondiviso = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
        string strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        int intFlagModifica = 2;
        int intFlagCSS=-1;

        // Content types take the current radio choice; 3 and 4 are kept as they are; any other
        // type leaves -1.
        if (FlagTipoCssStile == 0 || FlagTipoCssStile == 1 || FlagTipoCssStile == 2)
            intFlagCSS= retriveFlagTipoCSS();
        else if (FlagTipoCssStile == 3)
            intFlagCSS = 3;
        else if (FlagTipoCssStile == 4)
            intFlagCSS = 4;

        this.InsertWRK_CSSCondivisi(intNewIDSitoCondiviso, CSSCondivisoNome, intIdSito, intFlagModifica, strDate, intFlagCSS);

        if (FlagTipoCssStile == 0 || FlagTipoCssStile == 1 || FlagTipoCssStile == 2)
            InsertValuesCondivisiContenuto(intNewIDSitoCondiviso);

        // The image folder is named after the same name the header row got.
        immaginiStiliCondivisi(intIdSito, CSSCondivisoNome);
    }

    /// <summary>
    /// Makes sure the folder StyleImg\{site}_{name} exists and copies the current background image
    /// into it, overwriting a file of the same name.
    /// </summary>
    protected void immaginiStiliCondivisi(int idSito, string nomeCSS)
    {
        // For example, site 7 and name "Blue" give StyleImg\7_Blue.
        string newFolder = Server.MapPath("~") + "\\StyleImg\\" + idSito + "_" + nomeCSS;
        // A name that resolves outside StyleImg, for example one holding "..\" segments, makes the
        // method return without creating or copying anything.
        if (!IsInsideFolder(newFolder, Server.MapPath("~") + "\\StyleImg"))
            return;
        if (!System.IO.Directory.Exists(newFolder))
        {
            System.IO.Directory.CreateDirectory(newFolder);
        }

        if (this.txtImmagineBackground.Value != "")
        {
            string serverPath = Server.MapPath("/");
            if (serverPath.EndsWith("/") || serverPath.EndsWith("\\"))
                serverPath = serverPath.Substring(0, serverPath.Length - 1);

            serverPath = serverPath.Replace("/", "\\");
            string imageName = txtImmagineBackground.Value.Replace("/", "\\");

            imageName = serverPath + imageName;

            FileInfo fiImage = new FileInfo(imageName);
            if (fiImage.Exists && IsInsideFolder(imageName, serverPath))
            {
                // The file name is the text after the last "/" of the URL path, so the folder
                // keeps only the bare file name.
                string nomeImmagine = this.txtImmagineBackground.Value.Substring(this.txtImmagineBackground.Value.LastIndexOf("/") + 1);
                if (IsInsideFolder(newFolder + "\\" + nomeImmagine, newFolder))
                    fiImage.CopyTo(newFolder + "\\" + nomeImmagine, true);
            }
        }
    }

    /// <summary>
    /// Rebuilds a stored image path as /{app}/File/S{idSito}/{tail}. The tail starts at the first
    /// "Media", "Link" or "Templates" found in the value, or is the whole value when none is found.
    /// </summary>
    protected string GestionePathImmagini(string valore, string idSito)
    {

        // The request URL is used to find the virtual folder in which the application runs.
        string temp = Request.ServerVariables["URL"];

        // Everything before this page's path is the application prefix. The search is done on a
        // lowercased copy, which has the same length, so idx is valid for the original string.
        int idx = temp.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/csscontent.aspx");
        if (idx > -1)
        {
            temp = temp.Substring(0, idx);
            if (temp.StartsWith("/") || temp.StartsWith("\\"))
                temp = temp.Substring(1);
            if (temp.EndsWith("/") || temp.EndsWith("\\"))
                temp = temp.Substring(0, temp.Length - 1);
        }

        string appServer = Server.MapPath("~");
        if (appServer.EndsWith("\\") || appServer.EndsWith("/"))
            appServer = appServer.Substring(0, appServer.Length - 1);
        string strTemp = valore;

        // The search is case-sensitive and takes the first match. "/File/S3/Media/x/a.png" becomes
        // "Media/x/a.png".
        if (strTemp.IndexOf("Media") > -1)
        {
            strTemp = strTemp.Substring(strTemp.IndexOf("Media"));
        }
        else if (strTemp.IndexOf("Link") > -1)
        {
            strTemp = strTemp.Substring(strTemp.IndexOf("Link"));
        }
        else if (strTemp.IndexOf("Templates") > -1)
        {
            strTemp = strTemp.Substring(strTemp.IndexOf("Templates"));
        }

        string toReturn = string.Empty;
        // An application at the site root gives an empty prefix, so the result starts directly
        // with "/File/".
        if (temp.Trim() == "")
        {
            toReturn = "";
        }
        else
        {
            toReturn = "/" + temp.Trim();
        }

        // For example, prefix "app", idSito "7" and tail "Media/a.png" give
        // "/app/File/S7/Media/a.png".
        string returnString = toReturn + "/File/S" + idSito + "/" + strTemp;

        return returnString;
    }

    /// <summary>
    /// Tells whether path, once resolved to a full path, lies strictly below baseFolder; "." and
    /// ".." segments are resolved first, and case is ignored.
    /// </summary>
    private static bool IsInsideFolder(string path, string baseFolder)
    {
        string fullBase = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar; // GetFullPath gives '/' on Mono (MONO_IOMAP), not "\\"
        string fullPath = Path.GetFullPath(path).TrimEnd('\\', '/');
        // The base gets a trailing separator, so a sibling such as StyleImgX does not match
        // StyleImg. The base folder itself does not count as inside either, since the trimmed path
        // lacks that separator.
        return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
    }

    #endregion
    
}
