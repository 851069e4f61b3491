using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using SymeZa;
using SymeZa.WebControls;
using System.Text.RegularExpressions;

/** 
* @class	SymeZaControls_Program_Dialogs_CSSMenu
* @brief	Classe per la gestione dei CSS Menu
*/ 
public partial class SymeZaControls_Program_Dialogs_CSSMenu : Page
{
	public string SchemePath;
	private string NuovoCss, DefaultValueNuovoCSS;
	private string CopiaCss, DefaultValueCopiaCss;
	private string OpenCss, DefaultValueOpenCss;
    private string SaveCss, DefaultValueSaveCss;
	private string CancelCss, DefaultValueCancelCss;
    private string PreviewCss, DefaultValuePreviewCss;
    private string HelpCss, DefaultValueHelpCss;
    
    private string DataDefineType;
#if CSSMENU_OLD_PAGELOAD
	private iTabStrip tab;
	private iUserMessage userMessage;
#endif
	
	// Variabile booleana per il controllo di modifica di un css senza prima averlo salvato
	// oppure di apertura di uno già salvato
	private bool OpenCSSOrModifyNotSaved;
		
	// Variabile booleana per la creazione del css
	private bool Insert = false;

	private System.Xml.XmlNode om;

	// Valori di Default del tab General
	public string GetSiteStyle;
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
	
	// Stringhe per la lista appare in basso a destra
	public string strStilePagina;
	public string strStileContenuto;
	public string strErrSelectElementBefore;
	public string strSeiSicuro;
	public string strErrorRegExp;
    
    public string strStileCondivisi;
    
    // Nuovo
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
    
    private string AltezzaUguale;
    public string strErrorAlfaNumerico35px;
    public string CarattereRiservato;
    
#if CSSMENU_OLD_PAGELOAD
	private iDatabase oDatabase;
#endif

    protected HiddenField hdnNameCSS;
    protected HiddenField hdnIDCSS;
    protected HiddenField hdnIDCSSCond;
    protected HiddenField hdnSaveCSS;
    protected HiddenField hdnSecondTime;
    protected HiddenField hdnSovrascriviCSSSito;
    protected HiddenField hdnSovrascriviCSSCondivisi;
    protected HiddenField hdnCSSIDDaCaricare;
    protected HiddenField hdnCSSDaModificare;
    protected HiddenField hdnTabPressed;
    protected HiddenField hdnTabHolder0;
    protected HiddenField hdnTabHolder1;
    protected HiddenField hdnTabHolder2;
    protected HiddenField hdnTabHolder3;
    protected HiddenField hdnTabellaCopiaCss;
    protected HiddenField hdnNuovoCss;
    protected HiddenField hdnDeleteCss;
    protected HiddenField hdnSelectedCss;
    protected HiddenField hdnTipoStileCss;
    protected HiddenField hdnIdSito;
    // Nuovo
    protected HiddenField hdnColoreSfondoMenuNavigazione;
    protected HiddenField hdnColoreBordiMenuNavigazione;
    protected HiddenField hdnChkComposizioneSemplificata;
    protected HiddenField hdnRadioCheckato;
    protected HiddenField hdnRipetizioneImmagineMenu;
    protected HiddenField hdnAllineamentoImmagineMenu;
    protected HiddenField hdnNomiCSSCondivisiStileMenu;
    protected HiddenField hdnPrimaVoltaCambioCheck;
    protected HiddenField hdnTipoLineaBordiMenu;
    protected HiddenField hdnSpessoreBordiMenu;
    protected HiddenField hdnBorderTopColorMenu;
    protected HiddenField hdnBorderTopStyleMenu;
    protected HiddenField hdnBorderTopWidthMenu;
    protected HiddenField hdnBorderBottomColorMenu;
    protected HiddenField hdnBorderBottomStyleMenu;
    protected HiddenField hdnBorderBottomWidthMenu;
    protected HiddenField hdnBorderLeftColorMenu;
    protected HiddenField hdnBorderLeftStyleMenu;
    protected HiddenField hdnBorderLeftWidthMenu;
    protected HiddenField hdnBorderRightColorMenu;
    protected HiddenField hdnBorderRightStyleMenu;
    protected HiddenField hdnBorderRightWidthMenu;
    protected HiddenField hdnColoreBarraMenuNavigazione;
    protected HiddenField hdnAltezzaBarraMenuNavigazione;
    protected HiddenField hdnLarghezzaBarraMenuNavigazione;
    protected HiddenField hdnAllineamentoMenuNavigazione;
    protected HiddenField hdnColoreTendineMenuNavigazione;
    protected HiddenField hdnStileLineaTendinaMenu;
    protected HiddenField hdnSpessoreStileLineaMenu;    
    //Condizioni Normali
    protected HiddenField hdnColoreCarattereMenuNavigazione;
    protected HiddenField hdnTipoCarattereMenu;
    protected HiddenField hdnDimensioneCarattereMenu;
    protected HiddenField hdnFontWeightMenu;
    protected HiddenField hdnFontStyleMenu;
    protected HiddenField hdnAllineamentoCarattereMenu;
    
    protected HiddenField hdnColoreSfondoCondizioniNormaliMenu;
    protected HiddenField hdnAltezzaCondizioniNormaliMenu;
    protected HiddenField hdnLarghezzaCondizioniNormaliMenu;
    protected HiddenField hdnBordoSuperioreCondizioniNormaliMenu;
    protected HiddenField hdnBordoInferioreCondizioniNormaliMenu;
    protected HiddenField hdnBordoSinistroCondizioniNormaliMenu;
    protected HiddenField hdnBordoDestroCondizioniNormaliMenu;
    protected HiddenField hdnImmagineCondizioniNormaliMenu;
    protected HiddenField hdnRipetizioneImmagineCondizioniNormaliMenu;
    protected HiddenField hdnAllineamentoImmagineCondizioniNormaliMenu;
    protected HiddenField hdnBordoSinistroImmagineCondizioniNormaliMenu;
    protected HiddenField hdnColoreCarattereCondizioniNormaliMenu;
    protected HiddenField hdnTipoCarattereCondizioniNormaliMenu;
    protected HiddenField hdnDimensioneCarattereCondizioniNormaliMenu;
    protected HiddenField hdnFontWeightCondizioniNormaliMenu;
    protected HiddenField hdnFontStyleCondizioniNormaliMenu;
    protected HiddenField hdnAllineamentoCarattereCondizioniNormaliMenu;
    protected HiddenField hdnColoreBorderTopCondizioniNormaliMenu;
    protected HiddenField hdnTipoBorderTopCondizioniNormaliMenu;
    protected HiddenField hdnSpessoreBorderTopCondizioniNormaliMenu;
    protected HiddenField hdnColoreBorderBottomCondizioniNormaliMenu;
    protected HiddenField hdnTipoBorderBottomCondizioniNormaliMenu;
    protected HiddenField hdnSpessoreBorderBottomCondizioniNormaliMenu;
    protected HiddenField hdnColoreBorderLeftCondizioniNormaliMenu;
    protected HiddenField hdnTipoBorderLeftCondizioniNormaliMenu;
    protected HiddenField hdnSpessoreBorderLeftCondizioniNormaliMenu;
    protected HiddenField hdnColoreBorderRightCondizioniNormaliMenu;
    protected HiddenField hdnTipoBorderRightCondizioniNormaliMenu;
    protected HiddenField hdnSpessoreBorderRightCondizioniNormaliMenu;
    //Passaggio Mouse
    protected HiddenField hdnColoreSfondoPassaggioMouseMenu;
    protected HiddenField hdnAltezzaPassaggioMouseMenu;
    protected HiddenField hdnLarghezzaPassaggioMouseMenu;
    protected HiddenField hdnBordoSuperiorePassaggioMouseMenu;
    protected HiddenField hdnBordoInferiorePassaggioMouseMenu;
    protected HiddenField hdnBordoSinistroPassaggioMouseMenu;
    protected HiddenField hdnBordoDestroPassaggioMouseMenu;
    protected HiddenField hdnImmaginePassaggioMouseMenu;
    protected HiddenField hdnRipetizioneImmaginePassaggioMouseMenu;
    protected HiddenField hdnAllineamentoImmaginePassaggioMouseMenu;
    protected HiddenField hdnBordoSinistroImmaginePassaggioMouseMenu;
    protected HiddenField hdnColoreCaratterePassaggioMouseMenu;
    protected HiddenField hdnTipoCaratterePassaggioMouseMenu;
    protected HiddenField hdnDimensioneCaratterePassaggioMouseMenu;
    protected HiddenField hdnFontWeightPassaggioMouseMenu;
    protected HiddenField hdnFontStylePassaggioMouseMenu;
    protected HiddenField hdnAllineamentoCaratterePassaggioMouseMenu;
    protected HiddenField hdnColoreBorderTopPassaggioMouseMenu;
    protected HiddenField hdnTipoBorderTopPassaggioMouseMenu;
    protected HiddenField hdnSpessoreBorderTopPassaggioMouseMenu;
    protected HiddenField hdnColoreBorderBottomPassaggioMouseMenu;
    protected HiddenField hdnTipoBorderBottomPassaggioMouseMenu;
    protected HiddenField hdnSpessoreBorderBottomPassaggioMouseMenu;
    protected HiddenField hdnColoreBorderLeftPassaggioMouseMenu;
    protected HiddenField hdnTipoBorderLeftPassaggioMouseMenu;
    protected HiddenField hdnSpessoreBorderLeftPassaggioMouseMenu;
    protected HiddenField hdnColoreBorderRightPassaggioMouseMenu;
    protected HiddenField hdnTipoBorderRightPassaggioMouseMenu;
    protected HiddenField hdnSpessoreBorderRightPassaggioMouseMenu;
    //Click Mouse
    protected HiddenField hdnColoreSfondoClickMouseMenu;
    protected HiddenField hdnAltezzaClickMouseMenu;
    protected HiddenField hdnLarghezzaClickMouseMenu;
    protected HiddenField hdnBordoSuperioreClickMouseMenu;
    protected HiddenField hdnBordoInferioreClickMouseMenu;
    protected HiddenField hdnBordoSinistroClickMouseMenu;
    protected HiddenField hdnBordoDestroClickMouseMenu;
    protected HiddenField hdnImmagineClickMouseMenu;
    protected HiddenField hdnRipetizioneImmagineClickMouseMenu;
    protected HiddenField hdnAllineamentoImmagineClickMouseMenu;
    protected HiddenField hdnBordoSinistroImmagineClickMouseMenu;
    protected HiddenField hdnColoreCarattereClickMouseMenu;
    protected HiddenField hdnTipoCarattereClickMouseMenu;
    protected HiddenField hdnDimensioneCarattereClickMouseMenu;
    protected HiddenField hdnFontWeightClickMouseMenu;
    protected HiddenField hdnFontStyleClickMouseMenu;
    protected HiddenField hdnAllineamentoCarattereClickMouseMenu;
    protected HiddenField hdnColoreBorderTopClickMouseMenu;
    protected HiddenField hdnTipoBorderTopClickMouseMenu;
    protected HiddenField hdnSpessoreBorderTopClickMouseMenu;
    protected HiddenField hdnColoreBorderBottomClickMouseMenu;
    protected HiddenField hdnTipoBorderBottomClickMouseMenu;
    protected HiddenField hdnSpessoreBorderBottomClickMouseMenu;
    protected HiddenField hdnColoreBorderLeftClickMouseMenu;
    protected HiddenField hdnTipoBorderLeftClickMouseMenu;
    protected HiddenField hdnSpessoreBorderLeftClickMouseMenu;
    protected HiddenField hdnColoreBorderRightClickMouseMenu;
    protected HiddenField hdnTipoBorderRightClickMouseMenu;
    protected HiddenField hdnSpessoreBorderRightClickMouseMenu;

    // Tendina
    protected HiddenField hdnColoreSfondoCondizioniNormaliTendina;
    protected HiddenField hdnAltezzaCondizioniNormaliTendina;
    protected HiddenField hdnLarghezzaCondizioniNormaliTendina;
    protected HiddenField hdnBordoSuperioreCondizioniNormaliTendina;
    protected HiddenField hdnBordoInferioreCondizioniNormaliTendina;
    protected HiddenField hdnBordoSinistroCondizioniNormaliTendina;
    protected HiddenField hdnBordoDestroCondizioniNormaliTendina;
    protected HiddenField hdnImmagineCondizioniNormaliTendina;
    protected HiddenField hdnRipetizioneImmagineCondizioniNormaliTendina;
    protected HiddenField hdnAllineamentoImmagineCondizioniNormaliTendina;
    protected HiddenField hdnBordoSinistroImmagineCondizioniNormaliTendina;
    protected HiddenField hdnColoreCarattereCondizioniNormaliTendina;
    protected HiddenField hdnTipoCarattereCondizioniNormaliTendina;
    protected HiddenField hdnDimensioneCarattereCondizioniNormaliTendina;
    protected HiddenField hdnFontWeightCondizioniNormaliTendina;
    protected HiddenField hdnFontStyleCondizioniNormaliTendina;
    protected HiddenField hdnAllineamentoCarattereCondizioniNormaliTendina;
    protected HiddenField hdnColoreBorderTopCondizioniNormaliTendina;
    protected HiddenField hdnTipoBorderTopCondizioniNormaliTendina;
    protected HiddenField hdnSpessoreBorderTopCondizioniNormaliTendina;
    protected HiddenField hdnColoreBorderBottomCondizioniNormaliTendina;
    protected HiddenField hdnTipoBorderBottomCondizioniNormaliTendina;
    protected HiddenField hdnSpessoreBorderBottomCondizioniNormaliTendina;
    protected HiddenField hdnColoreBorderLeftCondizioniNormaliTendina;
    protected HiddenField hdnTipoBorderLeftCondizioniNormaliTendina;
    protected HiddenField hdnSpessoreBorderLeftCondizioniNormaliTendina;
    protected HiddenField hdnColoreBorderRightCondizioniNormaliTendina;
    protected HiddenField hdnTipoBorderRightCondizioniNormaliTendina;
    protected HiddenField hdnSpessoreBorderRightCondizioniNormaliTendina;
    //Passaggio Mouse
    protected HiddenField hdnColoreSfondoPassaggioMouseTendina;
    protected HiddenField hdnAltezzaPassaggioMouseTendina;
    protected HiddenField hdnLarghezzaPassaggioMouseTendina;
    protected HiddenField hdnBordoSuperiorePassaggioMouseTendina;
    protected HiddenField hdnBordoInferiorePassaggioMouseTendina;
    protected HiddenField hdnBordoSinistroPassaggioMouseTendina;
    protected HiddenField hdnBordoDestroPassaggioMouseTendina;
    protected HiddenField hdnImmaginePassaggioMouseTendina;
    protected HiddenField hdnRipetizioneImmaginePassaggioMouseTendina;
    protected HiddenField hdnAllineamentoImmaginePassaggioMouseTendina;
    protected HiddenField hdnBordoSinistroImmaginePassaggioMouseTendina;
    protected HiddenField hdnColoreCaratterePassaggioMouseTendina;
    protected HiddenField hdnTipoCaratterePassaggioMouseTendina;
    protected HiddenField hdnDimensioneCaratterePassaggioMouseTendina;
    protected HiddenField hdnFontWeightPassaggioMouseTendina;
    protected HiddenField hdnFontStylePassaggioMouseTendina;
    protected HiddenField hdnAllineamentoCaratterePassaggioMouseTendina;
    protected HiddenField hdnColoreBorderTopPassaggioMouseTendina;
    protected HiddenField hdnTipoBorderTopPassaggioMouseTendina;
    protected HiddenField hdnSpessoreBorderTopPassaggioMouseTendina;
    protected HiddenField hdnColoreBorderBottomPassaggioMouseTendina;
    protected HiddenField hdnTipoBorderBottomPassaggioMouseTendina;
    protected HiddenField hdnSpessoreBorderBottomPassaggioMouseTendina;
    protected HiddenField hdnColoreBorderLeftPassaggioMouseTendina;
    protected HiddenField hdnTipoBorderLeftPassaggioMouseTendina;
    protected HiddenField hdnSpessoreBorderLeftPassaggioMouseTendina;
    protected HiddenField hdnColoreBorderRightPassaggioMouseTendina;
    protected HiddenField hdnTipoBorderRightPassaggioMouseTendina;
    protected HiddenField hdnSpessoreBorderRightPassaggioMouseTendina;
    //Click Mouse
    protected HiddenField hdnColoreSfondoClickMouseTendina;
    protected HiddenField hdnAltezzaClickMouseTendina;
    protected HiddenField hdnLarghezzaClickMouseTendina;
    protected HiddenField hdnBordoSuperioreClickMouseTendina;
    protected HiddenField hdnBordoInferioreClickMouseTendina;
    protected HiddenField hdnBordoSinistroClickMouseTendina;
    protected HiddenField hdnBordoDestroClickMouseTendina;
    protected HiddenField hdnImmagineClickMouseTendina;
    protected HiddenField hdnRipetizioneImmagineClickMouseTendina;
    protected HiddenField hdnAllineamentoImmagineClickMouseTendina;
    protected HiddenField hdnBordoSinistroImmagineClickMouseTendina;
    protected HiddenField hdnColoreCarattereClickMouseTendina;
    protected HiddenField hdnTipoCarattereClickMouseTendina;
    protected HiddenField hdnDimensioneCarattereClickMouseTendina;
    protected HiddenField hdnFontWeightClickMouseTendina;
    protected HiddenField hdnFontStyleClickMouseTendina;
    protected HiddenField hdnAllineamentoCarattereClickMouseTendina;
    protected HiddenField hdnColoreBorderTopClickMouseTendina;
    protected HiddenField hdnTipoBorderTopClickMouseTendina;
    protected HiddenField hdnSpessoreBorderTopClickMouseTendina;
    protected HiddenField hdnColoreBorderBottomClickMouseTendina;
    protected HiddenField hdnTipoBorderBottomClickMouseTendina;
    protected HiddenField hdnSpessoreBorderBottomClickMouseTendina;
    protected HiddenField hdnColoreBorderLeftClickMouseTendina;
    protected HiddenField hdnTipoBorderLeftClickMouseTendina;
    protected HiddenField hdnSpessoreBorderLeftClickMouseTendina;
    protected HiddenField hdnColoreBorderRightClickMouseTendina;
    protected HiddenField hdnTipoBorderRightClickMouseTendina;
    protected HiddenField hdnSpessoreBorderRightClickMouseTendina;
    protected HiddenField hdnSwitchCss;
    protected HiddenField hdnUltimoCSSCaricato;
    // Condivisi
    protected HiddenField hdnCssCondivisoSelezionato;
    protected HiddenField hdnDeleteCssCondivisi;
    protected HiddenField hdnModificato;
    protected HiddenField hdnSettaValoriDefault;
    protected HtmlGenericControl lblStilePagina;
	protected HtmlGenericControl lblStileContenuto;
	protected HtmlGenericControl lblMenuNavigazione;
	protected HtmlGenericControl lblStiliCondivisi;
    protected SolviNex cboMenuNavigazioneDisponibili;
    protected Label lblComposizioneStileSemplificata;
    // Nuovo
    protected HtmlInputCheckBox chkComposizioneStileSemplificata;
    protected HtmlButton Button5;
    protected HtmlButton Button6;
    protected Label lblAnteprimaMenu;
    protected HtmlGenericControl Iframe1;
    protected Label lblLegendBarraMenu;
    protected Label lblColoreBarraMenu;
    protected Label lblAllineamentoStileBarra;
    protected SolviNex cboAllineamentoStileBarra;
    protected Label lblAltezzaBarraMenu;
    protected HtmlInputText txtAltezzaBarraMenu;
    protected Label Label11;
    protected Label lblLarghezzaBarraMenu;
    protected HtmlInputText txtLarghezzaBarraMenu;
    protected Label Label12;
    protected Label lblLegendTendine;
    protected Label lblColoreTendine;
    protected Label lblSpessoreTendine;
    protected HtmlInputText txtSpessoreLineaTendine;
    protected Label Label14;
    protected Label lblStileLineaTendine;
    protected SolviNex cboStileLineaTendine;
    protected Label lblLegendDefinizioneStile;
    //Condizioni Normali Barra
    protected HtmlInputRadioButton rdoCondizioniNormaliBarra;
    protected Label lblCondizioniNormaliBarraMenu;
    protected HtmlInputRadioButton rdoPassaggioMouseBarra;
    protected Label lblPassaggioMouseBarraMenu;
    protected HtmlInputRadioButton rdoClickMouseBarra;
    protected Label lblClickMouseBarraMenu;
    protected HtmlInputRadioButton rdoCondizioniNormaliTendina;
    protected Label lblCondizioniNormaliTendineMenu;
    protected HtmlInputRadioButton rdoPassaggioMouseTendina;
    protected Label lblPassaggioMouseTendineMenu;
    protected HtmlInputRadioButton rdoClickMouseTendina;
    protected Label lblClickMouseTendineMenu;
    protected Label lblColoreSfondoMenu;
    protected Label lblAltezzaMenu;
    protected HtmlInputText txtAltezzaMenu;
    protected Label Label18;
    protected Label lblLarghezzaMenu;
    protected HtmlInputText txtLarghezzaMenu;
    protected Label Label19;
    protected Label lblLegendBordiMenu;
    protected Label lblColoreBordiMenu;
    protected Label lblSpessoreBordiMenu;
    protected HtmlInputText cboSpessoreBordiMenu;
    protected Label Label53;
    protected Label lblTipoLineaBordiMenu;
    protected SolviNex cboTipoLineaBordiMenu;
    protected Label lblLegendCarattereMenu;
    protected Label lblColoreCarattereMenu;
    protected Label lblTipoCarattereMenu;
    protected SolviNexItem SolviNexItem2;
    protected SolviNexItem SolviNexItem3;
    protected SolviNexItem SolviNexItem4;
    protected SolviNexItem SolviNexItem5;
    protected SolviNexItem SolviNexItem6;
    protected SolviNexItem SolviNexItem7;
    protected SolviNexItem SolviNexItem8;
    protected SolviNexItem SolviNexItem20;
    protected SolviNexItem SolviNexItem21;
    protected SolviNexItem SolviNexItem22;
    protected SolviNexItem SolviNexItem23;
    protected SolviNexItem SolviNexItem24;
    protected SolviNexItem SolviNexItem25;
    protected SolviNexItem SolviNexItem26;
    protected SolviNexItem SolviNexItem27;
    protected SolviNexItem SolviNexItem28;
    protected SolviNexItem SolviNexItem29;
    protected SolviNexItem SolviNexItem31;
    protected SolviNexItem SolviNexItem32;
    protected SolviNex cobTipoCarattereMenu;
    protected Label lblAllineamentoMenu;
    protected SolviNex cboAllineamentoCarattereMenu;
    protected Label lblCarattereTipograficoMenu;
    protected SolviNex cboCarattereTipograficoMenu;
    protected Label lblDimensioneCarattereMenu;
    protected SolviNexItem SolviNexItem34;
    protected SolviNexItem SolviNexItem35;
    protected SolviNexItem SolviNexItem36;
    protected SolviNexItem SolviNexItem37;
    protected SolviNexItem SolviNexItem38;
    protected SolviNexItem SolviNexItem39;
    protected SolviNexItem SolviNexItem40;
    protected SolviNex cboDimensioneCarattereMenu;
    protected Label lblLegendMarginiMenu;
    protected Label lblBordoInferioreMenu;
    protected HtmlInputText txtBordoInferioreMenu;
    protected Label Label33;
    protected Label lblBordoSuperioreMenu;
    protected HtmlInputText txtBordoSuperioreMenu;
    protected Label Label32;
    protected Label lblBordoDestroMenu;
    protected HtmlInputText txtBordoDestroMenu;
    protected Label Label36;
    protected Label lblBordoSinistroMenu;
    protected HtmlInputText txtBordoSinistroMenu;
    protected Label Label34;
    protected Label lblLegendImgMenu;
    protected HtmlInputText txtImmagineSottofondoMenuNavigaz;
    protected Label lblRipetizioneImgMenu;
    protected SolviNex cboRipetizioneImmagineMenu;
    protected Label lblAllineamentoImgMenu;
    protected SolviNex cboAllineamentoImmagineMenu;
    protected Label lblDistanzaBordoSinistroMenu;
    protected HtmlInputText txtBordoSinistroImmagineMenu;
    protected Label Label42;
    protected Label lblLegendCondivisioneStileMenu;
    protected Label lblCondividiMenu;
    protected HtmlInputCheckBox chkCondivisiStileMenu;
    protected Label lblNomeMenuCondiviso;
    protected TextBox txtStileCondivisoStileMenu;
    protected DaldaVex DaldaVex3;
    protected DaldaVexManager DaldaVexManager3;
    protected HtmlForm form1;
	
	/**
	* @brief Inizializzazione della pagina
	*
	*/
	protected void Page_Init()
	{
		// Recupero dei valori della querystring o campi nascosti, se sono uno di ritorno da un'altra pagina
		if (!IsPostBack || (Request.Form["__EVENTTARGET"].Length < 1 && Request.Form["__src"].Length < 1))
		{
			// Query-string actions are copied into hidden fields only on the first request, or on
			// a postback that carries neither an event target nor a "__src" value. A postback
			// raised by a control keeps whatever the hidden fields already hold, so a stale
			// "Action" in the URL cannot overwrite the state the client sent back.
			switch (Request.QueryString["Action"])
			{
				case "open":
					// Only the id is stored here. Loading the stylesheet happens later, driven by
					// the value in this hidden field.
					hdnCSSIDDaCaricare.Value = Request.QueryString["Id"];
					break;
				case "remove":
					hdnDeleteCss.Value = Request.QueryString["Id"];
					hdnIDCSS.Value = Request.QueryString["Id"]; // Page_Load (CSSMenu.PageLoad) deletes the style hdnIDCSS names
					break;
				case "removeCond":		// elimina uno stile condiviso
					hdnDeleteCssCondivisi.Value = Request.QueryString["Id"];
					hdnCssCondivisoSelezionato.Value = Request.QueryString["Id"]; // Page_Load (CSSMenu.PageLoad) deletes the shared style hdnCssCondivisoSelezionato names
					break;
				case "new":
					// "1" marks the new-stylesheet mode. Id "0" means there is no saved stylesheet
					// to load yet.
					hdnNuovoCss.Value = "1";
					hdnCSSIDDaCaricare.Value = "0";
					break;
                case "copy":// imposto i valori che mi occorrono per il controllo e la copia (per ulteriori controlli vedi il metodo OpenCss())
					// The source table and id are kept so the copy step can tell where the
					// original comes from.
					hdnTabellaCopiaCss.Value = Request.QueryString["Table"];
                    hdnIDCSS.Value = Request.QueryString["ID"]; // devo agire sempre su un id di css, anche se sto copiando uno stile condiviso
                    // The list of shared menu-style names is held in application state, so every
                    // user and session sees the same value. It may be null if nothing has stored
                    // it yet.
                    string nomicsscondivisi = (string)Application["LISTA_NOMI_CSS_condivisi_stile_menu"];
                    if (nomicsscondivisi != null)
                    {
                        // This is a substring test on the whole list, not an exact match. An ID
                        // that appears anywhere inside the stored text counts as shared, and the
                        // shared id is then left untouched.
                        if (!nomicsscondivisi.Contains(Request.QueryString["ID"]))
                        {
                            // The ID is not in the shared list, so the shared-style id is cleared
                            // and the copy works on the normal stylesheet id only.
                            hdnIDCSSCond.Value = "";
                        }
                    }
                    else
                    {
                        // With no shared list in application state, no ID can be shared, so the
                        // shared-style id is cleared in this case too.
                        hdnIDCSSCond.Value = "";
                    }
					hdnSelectedCss.Value = "0";
					 // imposto il tipo di lista da visualizzare: in css_style_list() se vale 1 chiamo css_style_list_utente(),
					// se vale 2 chiamo css_style_list_repository_iucunde. Il valore 2 è impostato dalla pagina chiamante in eVolution.js
					// con la funzione onclickAssociatedCss, il valore 1 lo imposto col case open del javascript a linea 920
					hdnNuovoCss.Value = "" + Request.QueryString["cssOrigin"];
					break;
				default:
					break;
			}
		}
	}
	
#if CSSMENU_OLD_PAGELOAD // the old Page_Load, its verify* checks and GetStringValues use a framework no file holds (iTabStrip, iUserMessage, iDatabase, iFunzioni): CSSMenu.PageLoad's Page_Load is built
	/**
	* @brief Caricamento della pagina
	*
	*/
	protected void Page_Load(object sender, EventArgs e)
	{
		// The markup is built in this variable and written out in the finally block. Every exit
		// from the try, including the early return for a user who is not logged in, writes its
		// current value.
		string strHTML = "";
		// Oggetti per la gestione dei TAB
		tab = new iTabStrip();
		userMessage = new iUserMessage();
		oDatabase = new iDatabase();
		try
		{
			// Controllo se l'utente è autenticato
			// Controllo inserito per verificare che la pagina sia aperta solo da pagina di eVolution
			if (!iFunzioni.CheckLoggedUser())
			{
				// This message is written directly to the response. When the return runs, strHTML
				// is still empty, so the finally block adds nothing more.
				Response.Write("<span class=\"TESTO_PICCOLO\">" + iFunzioni.LoginMessage() + "</span>");
				return;
			}

			// These are the localized tooltip texts for the toolbar buttons. They are read before
			// the markup is built because they are inserted into the title and alt attributes
			// below.
			NuovoCss = iFunzioni.getValoreAmbiente("NuovoCss.aspx", this, "NuovoCss");
			CopiaCss = iFunzioni.getValoreAmbiente("CopiaCss.aspx", this, "CopiaCss");
			OpenCss = iFunzioni.getValoreAmbiente("OpenCss.aspx", this, "OpenCss");
			SaveCss = iFunzioni.getValoreAmbiente("SaveCss.aspx", this, "SaveCss");
			PreviewCss = iFunzioni.getValoreAmbiente("PreviewCss.aspx", this, "PreviewCss");
			CancelCss = iFunzioni.getValoreAmbiente("EsciDaCSS.aspx", this, "EsciDaCSS");
			HelpCss = iFunzioni.getValoreAmbiente("HelpCSS.aspx", this, "helpCSS");

			// Setto il codice in caso di NON default
			DefaultValueNuovoCSS = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "NuovoCss"));
			DefaultValueCopiaCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "CopiaCss"));
			DefaultValueOpenCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "OpenCss"));
			DefaultValueSaveCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "SaveCss"));
			DefaultValuePreviewCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "PreviewCss"));
			DefaultValueCancelCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "EsciDaCSS"));
			DefaultValueHelpCss = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "helpCSS"));

			// Creazione della maschera
			strHTML = "<table border='0' cellpadding='0' cellspacing='0' width='100%'>"
				+ "<tr>"
				+
				"<td align='left' width='20%' nowrap='true'>"
				+ (Request.QueryString["MenuBarHidden"] == "true" ? "" : "<table border='0' cellpadding='0' cellspacing='0'>"
				//Espongo barra per il salvataggio
				   + "<tr><td><span class='BARRA_VUOTA' id='SaveCss' onclick=\"javascript: onclickSaveCss( '');\"><img src='images/ico_conferma.gif' title='" + SaveCss + "' align='baseline' border='0'></span></td></tr>"
				   + "<tr><td><span class='BARRA_VUOTA' id='PreviewCss' onclick=\"javascript: onclickPreviewCss();\"><img src='images/ico_preview.gif' title='" + PreviewCss + "' align='baseline' border='0'></span></td></tr>"
				   + "<tr><td class='BARRA_SEPARATOR'></td></tr>"
				   //Espongo barra delle operazioni su css
				   // OpenCSS
				   + "<tr><td>" + (om != null ? om.InnerText : "") + "</td></tr>"
				   + "<tr><td><span class='BARRA_VUOTA' onclick=\"javascript: onclickNuovoCss();\"><img src='images/ico_css_nuovo.gif' alt='" + NuovoCss + "' title='" + NuovoCss + "'  border='0'></span></td></tr>"
				   + "<tr><td><span class='BARRA_VUOTA' onclick=\"javascript: onclickCopiaCss();\"><img src='images/ico_css_copia.gif' alt='" + CopiaCss + "' title='" + CopiaCss + "'  border='0'></span></td></tr>"
				   + "<tr><td><span class='BARRA_VUOTA' onclick=\"javascript: onclickIncorpora();\" id='HelpCss'><img src='images/ico_css_Incorpora.gif' alt='" + HelpCss + "' title='" + HelpCss + "'  border='0'></span></td></tr>"
				   + "<tr><td><span class='BARRA_VUOTA' onclick=\"javascript: onclickCaricaStiliInEditWeb();\" id='HelpCss'><img src='images/ico_css_LoadStili.gif' alt='Carica stili in edit web' title='Carica stili in edit web' border='0'></span></td></tr>"
				   +
				   // Modificato il 26/11/2010: l'openCss non può essere sostituito dal graphOut per questioni di cache, poiché, il css, una volta caricato, non si può più modificare
				    "<tr><td><span class='BARRA_VUOTA' onclick=\"javascript: onclickOpenCssDialog('" // NON metto par "NomiCSS" poiché "NomiCSS" fa vedere la finestra con tutti i css sempre a tutti gli utenti
				+ "');\" alt='" + OpenCss + "'><img src='images/ico_css_apri.gif' alt='" + OpenCss + "' title='" + OpenCss + "'  border='0'></span></td></tr>"
				+ "<tr><td class='BARRA_SEPARATOR'></td></tr>"
				// Espongo della barra per la cancellazione
				+ "<tr><td class='BARRA_VUOTA' id='deleteIcon' style='display:none;'><img onmouseover=\"javascript: SetCursor('hand')\" onmouseout=\"javascript: SetCursor('default')\" onclick=\"javascript: onclickDeleteCss()\" src='Images/delete.gif' title='" + iFunzioni.getDefault("Program_Dialogs_HTMLStyle.aspx", "DELETEICONTITLE") + "'>&nbsp;</td></tr>"
				+  "<tr><td class='BARRA_VUOTA' onclick=\"javascript: onclickEscidaCss();\"><img src='images/ico_css_esci.gif' alt='" + CancelCss + "' title='" + CancelCss + "' border='0' /></td></tr>"
				+ "<tr><td class='BARRA_SEPARATOR'></td></tr>"
				+ "</table>")
			+ "<table cellpadding='0' cellspacing = '0' width='100%'>"
			+ "<tr>"
			+ "<td valign='top' width='97%' id='stileEditor'>"
			+ "<div align='left'>";

			// Creo la maschera
			// Lo stile della prima pagina (Stili CSS)
			strHTML += tab.GetSectionTitleStyle();
			// The tab header and footer both receive the same selected tab id, so the open tab is
			// rendered as the active one at both ends.
			strHTML += tab.GetTabHeaderStyle(tab.SelectedTabId);
			strHTML += tab.GetTabStyle0();
			strHTML += tab.GetTabStyle1();
			strHTML += tab.GetTabStyle2();
			strHTML += tab.GetTabStyle3();
			strHTML += tab.GetTabFooterStyle(tab.SelectedTabId);

			// The tab part goes into the page literal. The rest goes out through Response.Write,
			// which emits it ahead of the page's normal rendered output. That is why strHTML is
			// reset right after this point: the tab markup must not be written twice.
			Literal111.Text = strHTML;
			strHTML = "";
			strHTML += "</td></tr>"
			//Barra di stato per la visualizzazione della lista nella parte destra
			+ "<tr id='BarraDiStato'>"
			+ "<td valign='top' id='ContenutiElencoStili'>"
			+ viewStyleManagement()
			+ "</td></tr>"
			+ "</table>"
			+ "</td>"
			//Indicazione della parte destra: se si visualizzano i dettagli di uno stile o dell'elenco degli stili
			+ "<td width='3%' valign='top'>"
			+ "<img name='btnSwitchCss' src='images/chiudi.gif' onclick=\"onclickSwitchCss();\" />"
			+ "</td>"
			+ "</tr></table>"
			+
			"<script>"
		   //Se si aspetta il caricamento della lista, poi scompare tutto, quindi si deve prima caricare la lista, cosi non si vede niente di questo problema
		   + "document.getElementById('slideElencoStili').style.width = '300px';"
			+ "</script>";
		}
		catch (Exception ex)
		{
			// The error text replaces everything built so far, including a toolbar that was
			// already complete. The user sees only the exception message.
			strHTML = "<span class=\"TESTO_PICCOLO\">" + ex.Message + "</span>";
		}
		finally
		{
			Response.Write(strHTML);
		}
	}

	/**
	* @brief Metodo per verificare che i campi obbligatori non siano vuoti e contengano solo lettere e numeri
	*
	* @param CampoDaVerificare	 Campo da verificare
	* @param NomeDelCampo	Nome del campo che si sta verificando
	*
	* @return Booleano di verifica
	*/
	private bool verifyAlfaNumericField(string CampoDaVerificare, string NomeDelCampo)
	{
		// Verifica se nel campo ci sono caratteri non permessi
		if (!Regex.IsMatch(CampoDaVerificare, @"^[\-_A-Za-z0-9]*$"))
		{ // il primo trattino \- serve per by passare il segno - dopo colore
			// Visualizza un messaggio di errore
			GetStringValues();
			visualizzaUserMessage(strErrorAlfaNumerico + " (" + NomeDelCampo + ")", strErrorRegExp);
			return false;
		}
		else // Se il campo è vuoto --> solo in caso di primo cattura: baypassato in caso di passaggio mouse e click mouse (per avere un valore di default anche se non modificato)
		{
			// An empty or blank value is rejected only when the page is not in new-stylesheet mode
			// and the simplified-composition flag is empty. In all other cases an empty value is
			// accepted, so states that were never edited can keep a default.
			if (CampoDaVerificare.Trim().Equals("") && hdnNuovoCss.Value.Equals("") && hdnChkComposizioneSemplificata.Value.Equals(""))
			{
				// Visualizza un messaggio di errore
				GetStringValues();
				visualizzaUserMessage(strErrorAlfaNumerico + " (" + NomeDelCampo + ")", strErrorRegExp);
				return false;
			}
		}
		return true;
	}

	/**
	* @brief Metodo per verificare che i campi obbligatori non siano vuoti e contengano solo lettere, numeri
	* e il punto --> usato per i numeri che possono essere decimali (es. border)
	* @param CampoDaVerificare	 Campo da verificare
	* @param NomeDelCampo	Nome del campo che si sta verificando
	*
	* @return Booleano di verifica
	*/
	private bool verifyAlfaNumericDotField(string CampoDaVerificare, string NomeDelCampo)
	{
		// Verifica se nel campo ci sono caratteri non permessi
		if (!Regex.IsMatch(CampoDaVerificare, @"^[\.\-_A-Za-z0-9]*$"))
		{ // il primo trattino \- serve per by passare il segno - dopo colore
			// Visualizza un messaggio di errore
			GetStringValues();
			visualizzaUserMessage(strErrorAlfaNumerico + " (" + NomeDelCampo + ")", strErrorRegExp);
			return false;
		}
		else // Se il campo è vuoto
		{
			// Unlike verifyAlfaNumericField, an empty or blank value is always rejected here,
			// whatever mode the page is in.
			if (CampoDaVerificare.Trim().Equals(""))
			{
				// Visualizza un messaggio di errore
				GetStringValues();
				visualizzaUserMessage(strErrorAlfaNumerico + " (" + NomeDelCampo + ")", strErrorRegExp);
				return false;
			}
		}
		return true;
	}

	/**
	* @brief Metodo per verificare che i campi obbligatori non siano vuoti e contengano solo: numeri, punto o pixel px
	* @param CampoDaVerificare	 Campo da verificare
	* @param NomeDelCampo	Nome del campo che si sta verificando
	*
	* @return Booleano di verifica
	*/
	private bool verifyAlfaNumericDotSpaceField(string CampoDaVerificare, string NomeDelCampo)
	{
		// Verifica se nel campo ci sono caratteri non permessi
		if (!Regex.IsMatch(CampoDaVerificare, @"^[\.0-9]+(px)?$"))
		{
			// Visualizza un messaggio di errore
			GetStringValues();
			// This message comes from the style-editor page's defaults, not from this page's own
			// strings.
			visualizzaUserMessage(iFunzioni.getDefault("Program_Dialogs_CSSStyleEditor.aspx", "errorFloatTypeVerification") + " (" + NomeDelCampo + ")", strErrorRegExp);
			return false;
		}
		else
		{ // Se è un campo obbligatorio (altezza, larghezza, ecc...)
			// An empty value already fails the pattern, because of the '+'. Both paths show the
			// same message.
			if (CampoDaVerificare.Trim().Equals(""))
			{
				// Visualizza un messaggio di errore
				GetStringValues();
				visualizzaUserMessage(iFunzioni.getDefault("Program_Dialogs_CSSStyleEditor.aspx", "errorFloatTypeVerification") + " (" + NomeDelCampo + ")", strErrorRegExp);
				return false;
			}
		}
		return true;
	}

	/**
	* @brief Metodo per verificare che i campi obbligatori non siano vuoti e contengano solo: numeri, punto o pixel px
	* @param CampoDaVerificare	 Campo da verificare
	* @param NomeDelCampo	Nome del campo che si sta verificando
	* @param IsNotMandatory	Indica se il campo è obbligatorio o no
	* @return Booleano di verifica
	*/
	private bool verifyAlfaNumericDotSpaceField(string CampoDaVerificare, string NomeDelCampo, bool IsNotMandatory)
	{
		// Verifica se nel campo ci sono caratteri non permessi
		if (!Regex.IsMatch(CampoDaVerificare, @"^[\.0-9]+(px)?$"))
		{
			// Visualizza un messaggio di errore
			GetStringValues();
			visualizzaUserMessage(iFunzioni.getDefault("Program_Dialogs_CSSStyleEditor.aspx", "errorFloatTypeVerification") + " (" + NomeDelCampo + ")", strErrorRegExp);
			return false;
		}
		return true;
	}

	/**
	* @brief Metodo per caricare le stringhe relative ai valori di default
	*
	*/
	private void GetStringValues()
	{
		// Parte per la definizione dei propri stili
		// Valori di Default del tab General
		GetSiteStyle = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "GetSiteStyle"));
		btnAggiorna = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "btnAggiorna"));
		btnAnnul = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "btnAnnul"));
		// This field is filled from the same key as btnAggiorna, so both always hold the same
		// text.
		btnAggiorna1 = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "btnAggiorna"));
		AddCustomColor = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "AddCustomColor"));
		AddHexColor = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "AddHexColor"));
		InserisciValoreEx = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "InserisciValoreEx"));
		strErrorAlfaNumerico = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorAlfaNumerico"));
		strBtnSfoglia = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strBtnSfoglia"));
		strErrorTraZeroCento = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorTraZeroCento"));
		btnSeleziona = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "btnSeleziona"));
		strErrorSelezinaTipo = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorSelezinaTipo"));
		strErrorModificaCampi = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorModificaCampi"));
		strErrorInsertCSSName = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorInsertCSSName"));
		strErrorNomeEsisteGia = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorNomeEsisteGia"));
		strStilePagina = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strStile_Pagina"));
		strStileContenuto = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strStileContenuto"));
		strErrSelectElementBefore = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrSelectElementBefore"));
		strSeiSicuro = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strSeiSicuro"));
		strErrorRegExp = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorRegExp"));

		
		strStileCondivisi = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strStileCondivisi"));

        strMenuNavigazione = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strMenuNavigazione"));
        strAnteprima = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strAnteprimaMenu"));
        strErrorAlfaNumerico2 = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorAlfaNumerico2"));
        strApportateModifiche = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strApportateModifiche"));
        lblCollegamentoDaVisitare = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "lblCollegamentoDaVisitare"));
        lblCollegamentoVisitato = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "lblCollegamentoVisitato"));
        lblMouseOver = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "lblMouseOver"));

        strAltRefresh = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strAltRefresh"));
        strAltNewStyle = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strAltNewStyle"));
        strAltdeleteIcon = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strAltdeleteIcon"));

        // This is the second assignment of strErrorRegExp and strStileCondivisi in this method.
        // Both read the same key, so the value does not change.
        strErrorRegExp = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorRegExp"));
        AltezzaUguale = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "AltezzaUguale"));
        strErrorAlfaNumerico35px = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strErrorAlfaNumerico35px"));
        strStileCondivisi = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "strStileCondivisi"));
        CarattereRiservato = HttpUtility.HtmlDecode(iFunzioni.getDefault("Program_Dialogs_CSSMenu.aspx", "CarattereRiservato"));
	}
#endif

	//---------------------------------------------------Gestione dei parametri condivisi-----------------
	protected string GetParameters()
	{
		// "<REFRESH>" is returned only when no copy source table is set and the switch field is
		// empty. Any value in either field produces "<OPEN/>".
		if ((hdnTabellaCopiaCss.Value.Equals("")) && (hdnSwitchCss.Value.Equals("")))
			return "<REFRESH>";
		else
			return "<OPEN/>";
	}
}
