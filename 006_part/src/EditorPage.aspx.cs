/*
 * Drives a single-page site editor on every request. It checks the browser and the version of the
 * system HTML library, opens the shared database connection, and sets up the rich editor control
 * with the site's CSS, folders and labels. It then handles the pipe-separated return value of the
 * save, properties or open pop-up, loads page and site layout values into hidden fields, builds
 * the list of the site's pages, and runs the licence and trial checks that may redirect. Last, it
 * builds the application menu from a self-related table through RecursivelyPopulate and closes the
 * connection. Hidden fields carry the site id, page id and pop-up state between postbacks, and
 * ToSqlId turns every id into an integer before it is joined into SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls;
using SymeZaSecurity;

/// <summary>
/// Code-behind for the editor page. The public string fields are filled during Page_Load so they
/// hold localized texts, icon paths and arrow image names once loading ends.
/// </summary>
public class Page_Editor : System.Web.UI.Page
{
    #region Controls
    protected HtmlInputHidden hdnSelectBefore;
    protected HtmlInputHidden hdnVersion;
    protected HtmlInputHidden errVersioning;
    protected HtmlInputHidden hdnFlgReplaceContent;
    protected HtmlInputHidden hdnLatestContent;
    protected HtmlInputHidden hdnLangHelp;
    protected HtmlInputHidden hdnAlignVAlignCell;
    protected HtmlInputHidden hiddenPageWidthFromSite;
    protected HtmlInputHidden hiddenCSSTableFromSite;
    protected HtmlInputHidden hiddenCSSLinkFromSite;
    protected HtmlInputHidden hdnAlignVAlignCellFromSite;
    protected HtmlInputHidden hdnSitoPagina;
    /// <summary>
    /// Application menu; its items are built from tabSUP_MenuApplicativo at the end of Page_Load.
    /// </summary>
    protected NormeLor NormeLor1;
    protected System.Web.UI.WebControls.Label lblDirectory;
    /// <summary>
    /// Rotator that shows the site's page list; its width follows the editor width and its row
    /// count sets the arrow images.
    /// </summary>
    protected TorveNo TorveNoElencoPagineSito;
    protected HtmlTableRow trElencoPagineSito;
    protected System.Web.UI.WebControls.HiddenField hiddenPageWidth;
    protected System.Web.UI.WebControls.HiddenField hiddenCSSTable;
    protected System.Web.UI.WebControls.HiddenField hiddenCSSLink;
    protected System.Web.UI.WebControls.HiddenField hiddenLinguaDict;
    protected System.Web.UI.WebControls.HiddenField hiddenLinguaDictString;
    protected System.Web.UI.WebControls.HiddenField hiddenEditorWidth;
    /// <summary>
    /// Current page id; it stays across postbacks and, whenever it is set, makes Page_Load reload
    /// the page content and title from tabWRK_Pagina.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnPageID;
    /// <summary>
    /// Current site id, taken from the IDSito query value through ToSqlId or from the
    /// SavePage/PageProperties return value, with "1" as the default.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnSiteID;
    protected System.Web.UI.WebControls.HiddenField hdnSecondTime;
    protected System.Web.UI.WebControls.HiddenField hdnIsSaved;
    protected System.Web.UI.WebControls.HiddenField hdnPageName;
    protected System.Web.UI.WebControls.HiddenField hdnPageNameEditor;
    protected System.Web.UI.WebControls.HiddenField hdnChiusuraSito;
    protected System.Web.UI.WebControls.HiddenField hdnApriPagina;
    protected System.Web.UI.WebControls.HiddenField RetQryPProp;
    /// <summary>
    /// Name of the pop-up that posted back ("SavePage", "PageProperties" or "OpenPage"); each
    /// branch clears it after handling it.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnWindowName;
    /// <summary>
    /// Pop-up return value split on '|': part 0 is the action, parts 1 and 2 are site and page ids,
    /// part 3 a status or error text.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnWindowNameRetValue;
    protected System.Web.UI.WebControls.HiddenField hdnIsNewPage;
    /// <summary>
    /// Set to "1" to ask Page_Load to toggle parameter 14, which shows or hides the page list.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnPageListSelected;
    /// <summary>
    /// Empty until the last-opened date has been written once; it is then "1" and keeps the UPDATE
    /// from running on each postback.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnSalvaDataUltimaApertura;
    protected System.Web.UI.WebControls.HiddenField hdnStartRotator;
    /// <summary>
    /// Holds the on-page tools flag; it is read from property 24 on the first load and written back
    /// to it when it changes.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnToolsOnPage;
    protected System.Web.UI.WebControls.HiddenField hdnToolsOnPageTitle;
    protected System.Web.UI.WebControls.HiddenField hdnConfirmMessage;
    protected HtmlInputHidden hdnContenuto;
    protected HtmlInputHidden hdnInnerHTML;
    protected HtmlInputHidden hdnInnerHTMLflgMode;
    /// <summary>
    /// Rich editor control whose language, CSS, folders, size limits, scheme and HTML content are
    /// set in Page_Load.
    /// </summary>
    protected SydaTia SydaTia1;
    protected DaldaVex SavePage;
    protected DaldaVex OpenPage;
    protected DaldaVex PageProperties;
    protected DaldaVex GenerateHomePage;
    protected DaldaVex iuc_ManageGallery;
    protected DaldaVex GetFilePath;
    protected DaldaVex InsertMenu;
    protected DaldaVex ModifyMenu;
    protected DaldaVex ManageMenuDump;
    protected DaldaVex ManageMenu;
    protected DaldaVex LanguageDictionary;
    protected DaldaVex ManageLink;
    protected DaldaVex ManageStileCSS;
    protected DaldaVex DaldaVexSkinLanguageSettings;
    protected DaldaVex WindowInsertJavaScript;
    protected DaldaVex SpecialCharacter;
    protected DaldaVex FormatoCarattere;
    protected DaldaVex ShowColor;
    protected DaldaVex WindowRotator;
    protected DaldaVex ManageBanner;
    protected DaldaVex AboutDialog;
    protected DaldaVex TechnicalSupport;
    protected DaldaVex Help;
    protected DaldaVex DBwindowSave;
    protected DaldaVex WriteCSS;
    protected DaldaVex DaldaVexHelpGuide;
    protected DaldaVex DaldaVexTraining;
    protected DaldaVex Emoticon;
    protected DaldaVex Iframe;
    protected DaldaVex InsertIucPage;
    protected DaldaVex ManageMailElement;
    /// <summary>
    /// Window manager; Windows[1] is hidden on every load and shown only when hdnApriPagina is "1".
    /// </summary>
    protected DaldaVexManager DaldaVexManager1;
    protected HtmlForm form1;
    #endregion

    public string strPathIconMenu;
    public string strSelezionareMenu;
    public string strSelezionareRotator;
    /// <summary>
    /// Physical application root with every backslash turned into a forward slash.
    /// </summary>
    public string strPathIconBread;

    /// <summary>
    /// Built from the resource connection string; objDatabase takes its connection string from
    /// here.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// Single connection shared by Page_Load and the helper methods; it is open from the start of
    /// Page_Load until CloseConnection.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    private ManageSecurity objSecurity = new ManageSecurity();
    private System.Text.StringBuilder sb = new System.Text.StringBuilder();
    private String strSQL = String.Empty;

    /// <summary>
    /// Raw value of property 4, later parsed as an integer pixel width.
    /// </summary>
    private String strEditorWidth = String.Empty;
    /// <summary>
    /// Localized title format string with placeholders {0} to {4}, used by GetApplicationTitle; {3}
    /// gets the site name and {4} the page name.
    /// </summary>
    private String strApplicationTitle = String.Empty;
    /// <summary>
    /// Name column of the current row in tabWRK_Sito.
    /// </summary>
    private String strApplicationSiteName = String.Empty;
    /// <summary>
    /// Title of the page loaded into the editor, or empty when no page is open.
    /// </summary>
    public String strApplicationPageName = String.Empty;
    public String strSiteStyle = String.Empty;
    public string AlertAnteprimaPgModifica = String.Empty;
    public string AlertAnteprima = String.Empty;
    public string AlertChiudiSito = String.Empty;
    public string strSalvaPrimaProprieta = String.Empty;
    public string strErrorPageBack = String.Empty;
    public String strElencoPagine = String.Empty;
    /// <summary>
    /// Value of parameter 14; "1" means the page list is visible.
    /// </summary>
    private String strValore = String.Empty;
    public String strIntestazioneElencoPagine = String.Empty;
    private String strSitoVuoto = String.Empty;
    public string strElenco = String.Empty;
    public string strPagDaVisualizzare = string.Empty;
    /// <summary>
    /// Image names for the rotator arrows: active ones when the list has more rows than
    /// FramesToShow, otherwise the D- ones.
    /// </summary>
    public String strImgActivePrec = String.Empty;
    public String strImgActiveSucc = String.Empty;

    public string btnDemoClose = String.Empty;

    protected String strContenutoDemo = string.Empty;

    #region Page_Load

    /// <summary>
    /// Runs the whole editor set-up in a fixed order on every request. Each
    /// Response.Redirect(string) ends the response, so the code after a redirect does not run.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A browser whose upper-case name contains no "IE" is sent to browser.aspx.
        if (Request.Browser.Browser.ToUpper().IndexOf("IE") <= -1)
        {
            Response.Redirect("browser.aspx");
        }

        //inizio - mhtml.dll request
        StringBuilder sb = new StringBuilder(256);
        // The local sb declared just above hides the field of the same name for the rest of
        // Page_Load. It first receives the system folder path (up to 256 characters) and is later
        // reused for SQL, which is why each reuse starts with Remove(0, Length).
        GetSystemDirectory(sb, 256);
        FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(sb.ToString() + "\\mshtml.dll");
        //fine - mhtml.dll request

        //come la pagina iniziale: solo la versione indicata va alla pagina di licenza
        if (fileInfo.ProductVersion.Equals("6.00.2900.2963"))
        {
            // The comparison above is exact, so every other ProductVersion string takes the else
            // branch. RND joins hour, minute and second as text, then a random double seeded with
            // their sum plus milliseconds. At 9:05:07 it begins "957" followed by "0." digits, so
            // the URL differs between requests.
            String strLic = "../SymeZaControls/Program/Dialogs/Licence.aspx?CF=13&PG=0&RND="
                + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
            Response.Redirect(strLic);
            return;
        }
        else
        {
            ((DaldaVexBase)DaldaVexManager1.Windows[1]).VisibleOnPageLoad = false;
            // The fixed ID is set before any other property of the editor control.
            this.SydaTia1.ID = "SydaTia1";

            //vengono definiti gli oggetti utilizzati per la gestione del database e della versione
            objApplication.ApplicationPath = Server.MapPath("~");
            // The connection must be open before the first query below; the security object gets
            // the same connection string and the licence folder under the application root.
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
            objSecurity.ServerMapPath = Server.MapPath("~");
            objSecurity.ConnectionString = objDatabase.ConnectionString;
            objSecurity.PreLicenceFilePath = @"c:\";
            objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
            //recupero il valore del parametro che indica il linguaggio selezionato per la costruzione del sito e lo uso
            //per caricare il linguaggio dell'editor
            String strIDLingua = objDatabase.GetLanguageValue();
            // The language id becomes part of the SQL text as-is. If there is no matching row, the
            // editor and help language stay unchanged.
            String sqlStr = "SELECT CodLocale FROM tabSUP_Lingua WHERE IDLingua=" + strIDLingua;
            OleDbDataReader dbreader = objDatabase.ExecuteQuery(sqlStr);
            if (dbreader.Read())
            {
                SydaTia1.Language = dbreader.GetString(0);
                hdnLangHelp.Value = dbreader.GetString(0);
            }
            dbreader.Close();
            dbreader.Dispose();
            // Column name for localized text. For example, language id 2 selects column L2 of
            // tabSUP_Testo and of the menu table.
            String colonnaLinguaValue = "L" + strIDLingua;

            if (Request.QueryString["IDSito"] != null)
            {
                // ToSqlId maps a non-numeric IDSito to "0", so a value such as "12abc" selects
                // site 0.
                hdnSiteID.Value = ToSqlId(Request.QueryString["IDSito"]);
            }
            else {
                hdnSiteID.Value = "1";
            }

            // Stays empty if decoding property 28 fails; it is decoded again, this time without a
            // catch, before the licence check.
            string strVersion = string.Empty;
            try
            {
                strVersion = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
                hdnVersion.Value = strVersion;
            }
            catch { }

            // Property 45 chooses between the timed and the immediate trial window later on.
            String strNragDemo = objDatabase.GetPropertyValue(45);

            //Inizio- inserito per gestione css
            String pathFileCss = Server.MapPath("~") + "\\SymeZaControls\\Program\\Temp\\S" + hdnSiteID.Value + ".css";
            // An empty S{site}.css is created first if it is missing, with write errors ignored,
            // and CreateCssFile then builds its content.
            if (!System.IO.File.Exists(pathFileCss)) {
                try
                {
                    System.IO.File.WriteAllText(pathFileCss, "");
                }
                catch { }
            }
            ManageFileCss mCss = new ManageFileCss(Resources.Resource.ConnectionString);
            mCss.CreateCssFile(Server.MapPath("~"), hdnSiteID.Value, objDatabase);
            //Fine- inserito per gestione css

            String[] arrayCssFiles = new String[1];
            System.Random random = new Random();
            // The random RND query value changes the stylesheet URL on every load.
            arrayCssFiles[0] = "~/SymeZaControls/Program/Temp/S" + hdnSiteID.Value + ".css?RND=" + random.NextDouble().ToString();
            this.SydaTia1.CssFiles = arrayCssFiles;

            // Runs only when the page is opened with an IDSito and the date has not yet been saved
            // in this page's lifetime; the hidden flag set just after the update keeps it from
            // repeating.
            if (hdnSalvaDataUltimaApertura.Value == "" && Request.QueryString["IDSito"] != null)
            {

                // In a custom format the '/' is replaced by the current culture's date separator.
                String strDataAttuale = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                sb.Remove(0, sb.Length);
                sb.Append("UPDATE tabWRK_Sito SET DataUltimaApertura='");
                sb.Append(strDataAttuale);
                sb.Append("' WHERE IDSito=");
                sb.Append(ToSqlId(Request.QueryString["IDSito"]));
                objDatabase.ExecuteNonQuery(sb.ToString());
                hdnSalvaDataUltimaApertura.Value = "1";
            }
            sb.Remove(0, sb.Length);
            sb.Append("SELECT Nome FROM tabWRK_Sito WHERE IDSito=");
            sb.Append(ToSqlId(hdnSiteID.Value));
            strApplicationSiteName = (String)objDatabase.ExecuteScalar(sb.ToString());
            string strIDPagina = string.Empty;

            // Only the first request copies IDPagina, which makes the OpenPage branch below load
            // it, and reads the on-page tools flag and the confirm text.
            if (!IsPostBack)
            {
                if (Request.QueryString["IDPagina"] != null)
                {
                    // Copied as given; every later SQL use goes through ToSqlId.
                    hdnPageID.Value = Request.QueryString["IDPagina"];
                    strIDPagina = hdnPageID.Value;
                }
                hdnToolsOnPage.Value = objDatabase.GetPropertyValue(24);
                try
                {
                    // Any failure leaves the confirm message with its previous value.
                    hdnConfirmMessage.Value = (String)objDatabase.ExecuteScalar("SELECT " + colonnaLinguaValue + " FROM tabSUP_Testo WHERE WebForm='SkinLanguageSettings.aspx' AND NomeControllo = 'confirmModify' AND " + colonnaLinguaValue + " IS NOT NULL");
                }
                catch { }
            }

            SydaTia1.dbstring = objDatabase.ConnectionString;
            SydaTia1.appFolder = Server.MapPath("~");

            // Property 5 names a dictionary; when it is set, the localized text of row
            // "dizionario_" plus that name is loaded, or "" on error.
            hiddenLinguaDict.Value = objDatabase.GetPropertyValue(5);
            if ((hiddenLinguaDict.Value != null) && (hiddenLinguaDict.Value != ""))
            {
                //questo codice prende il contenuto relativo al dizionario che contiene il testo del link
                String dictQuery = "SELECT " + colonnaLinguaValue + " FROM tabSUP_Testo" +
                    " WHERE NomeControllo='dizionario_" + hiddenLinguaDict.Value + "' AND WebForm='LanguageDictionary.aspx'";
                try
                {
                    hiddenLinguaDictString.Value = (String)objDatabase.ExecuteScalar(dictQuery);
                }
                catch
                {
                    hiddenLinguaDictString.Value = "";
                }
            }

            // Folders are per site: images, Flash and media all share File/S{site}/Media,
            // documents use Link and templates use Templates. Browse, delete and upload use the
            // same folder.
            SydaTia1.idsito = hdnSiteID.Value.ToString();
            string[] arrayDoc = new string[1];
            string[] arrayImg = new string[1];
            string[] arrayTpl = new string[1];


            arrayDoc[0] = "~/File/S" + hdnSiteID.Value + "/Link";
            arrayImg[0] = "~/File/S" + hdnSiteID.Value + "/Media";
            arrayTpl[0] = "~/File/S" + hdnSiteID.Value + "/Templates";

            SydaTia1.ImagesPaths = arrayImg;
            SydaTia1.DeleteImagesPaths = arrayImg;
            SydaTia1.UploadImagesPaths = arrayImg;
            // Every kind of file gets the same 20000000 limit, in the control's own units.
            SydaTia1.MaxImageSize = 20000000;
            SydaTia1.AllowThumbGeneration = true;

            SydaTia1.FlashPaths = arrayImg;
            SydaTia1.DeleteFlashPaths = arrayImg;
            SydaTia1.UploadFlashPaths = arrayImg;
            SydaTia1.MaxFlashSize = 20000000;

            SydaTia1.MediaPaths = arrayImg;
            SydaTia1.DeleteMediaPaths = arrayImg;
            SydaTia1.UploadMediaPaths = arrayImg;
            SydaTia1.MaxMediaSize = 20000000;

            SydaTia1.DocumentsPaths = arrayDoc;
            SydaTia1.DeleteDocumentsPaths = arrayDoc;
            SydaTia1.UploadDocumentsPaths = arrayDoc;
            SydaTia1.MaxDocumentSize = 20000000;

            SydaTia1.TemplatePaths = arrayTpl;
            SydaTia1.DeleteTemplatePaths = arrayTpl;
            SydaTia1.UploadTemplatePaths = arrayTpl;
            SydaTia1.MaxTemplateSize = 20000000;

            strSiteStyle = objDatabase.GetSiteStyle;
            DaldaVexManager1.Skin = strSiteStyle;

            // A site style whose name contains "iuc_it", ignoring case, gives Italian windows; any
            // other style gives en-US.
            if (strSiteStyle.ToLower().IndexOf("iuc_it") > -1)
            {
                DaldaVexManager1.Language = "it-IT";
            }
            else
            {
                DaldaVexManager1.Language = "en-US";
            }

            strEditorWidth = objDatabase.GetPropertyValue(4);
            // Convert.ToInt32 throws on a non-numeric property 4. A width of 1000 gives a
            // 800-pixel rotator.
            TorveNoElencoPagineSito.Width = System.Web.UI.WebControls.Unit.Pixel(Convert.ToInt32(strEditorWidth) - 200);
            hiddenEditorWidth.Value = strEditorWidth;

            //questa query estrae i valori contenuti nella tabella che vanno a caricare le varie properties
            //dei vari controlli
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(colonnaLinguaValue);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='EditorPage.aspx'");
            sb.Append("AND NomeControllo IS NOT NULL AND ");
            sb.Append(colonnaLinguaValue);
            sb.Append(" IS NOT NULL");

            OleDbDataReader dbLabelreader = null;
            dbLabelreader = objDatabase.ExecuteQuery(sb.ToString());

            // Each row pairs a control name with its localized text. Known names fill a field or
            // control and unknown names are skipped; rows with null name or text are excluded by
            // the query.
            while (dbLabelreader.Read())
            {
                String NomeCampo = dbLabelreader.GetString(0);
                switch (NomeCampo)
                {
                        case "AlertAnteprima":
                            AlertAnteprima = dbLabelreader.GetString(1);
                            continue;
                        case "AlertAnteprimaPgModifica":
                            AlertAnteprimaPgModifica = dbLabelreader.GetString(1);
                            continue;
                        case "AlertChiudiSito":
                            AlertChiudiSito = dbLabelreader.GetString(1);
                            continue;
                        case "SelezionareMenu":
                            strSelezionareMenu = dbLabelreader.GetString(1);
                            continue;
                        case "ErrorBackPage":
                            strErrorPageBack = dbLabelreader.GetString(1);
                            continue;
                        case "Intestazione":
                            strIntestazioneElencoPagine = dbLabelreader.GetString(1);
                            continue;
                        case "SitoVuoto":
                            strSitoVuoto = dbLabelreader.GetString(1);
                            continue;
                        case "ToolsOnPageTitle":
                            hdnToolsOnPageTitle.Value = dbLabelreader.GetString(1);
                            continue;
                        case "lblDirectory":
                            lblDirectory.Text = dbLabelreader.GetString(1);
                            continue;
                        case "hndSelectBefore":
                            hdnSelectBefore.Value = dbLabelreader.GetString(1);
                            continue;
                        case "errVersioning":
                            errVersioning.Value = dbLabelreader.GetString(1);
                            continue;
                        case "strApplicationTitle":
                            strApplicationTitle = dbLabelreader.GetString(1);
                            if (strApplicationTitle.LastIndexOf("-") > -1)
                            {
                                // Keeps the text two characters after the last "-" and removes
                                // "{4}". For example, "Editor - Page {4}" gives "Page ".
                                hdnPageName.Value = strApplicationTitle.Substring(strApplicationTitle.LastIndexOf("-") + 2).Replace("{4}", "");
                            }
                            continue;
                        case "btnDemoClose":
                            btnDemoClose = dbLabelreader.GetString(1);
                            continue;
                        case "strContenutoDemo":
                            strContenutoDemo = dbLabelreader.GetString(1);
                            continue;
                        default:
                            continue;
                    }
                }

            dbLabelreader.Close();
            dbLabelreader.Dispose();
            //il contenuto del pop-up che gestisce il salvataggio viene valorizzato
            if (hdnWindowName.Value == "SavePage")
            {
                // The editor HTML is read here, before the reload further down replaces
                // SydaTia1.Html, so an inserted page keeps the posted content in hdnContenuto. The
                // return value must have at least four parts.
                String strContenutoIframe = SydaTia1.Html;
                String[] arrReturnValue = hdnWindowNameRetValue.Value.Split('|');
                // Status "1" adopts the site and page ids returned by the pop-up, "0" does
                // nothing, and any other text is shown as an alert.
                if (arrReturnValue[3] == "1")
                {
                    //la prima volta setto i campi che saranno poi utilizzati nel salvataggio successivo
                    try
                    {
                        hdnSiteID.Value = arrReturnValue[1];
                        hdnPageID.Value = arrReturnValue[2];
                    }
                    catch (Exception ex)
                    {
                        Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
                    }
                }
                else if (arrReturnValue[3] != "0")
                {
                    //faccio vedere il messaggio di errore
                    Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(arrReturnValue[3]) + "\")</script>");
                }
                // An insert marks the page as saved and as already opened; an update only marks it
                // as opened.
                if (arrReturnValue[0] == "INS")
                {
                    hdnSecondTime.Value = "1";
                    hdnIsSaved.Value = "1";
                    hdnContenuto.Value = strContenutoIframe;
                }
                if (arrReturnValue[0] == "UPD")
                {
                    hdnSecondTime.Value = "1";
                }
                // Cleared so the next postback does not run this branch again.
                hdnWindowName.Value = String.Empty;

                // A pending site close closes the connection before leaving for the start page.
                if (hdnChiusuraSito.Value != "")
                {
                    objDatabase.CloseConnection();
                    Response.Redirect("../Default.aspx");
                }
            }
            else if (hdnWindowName.Value == "PageProperties")
            {
                // Same status handling as SavePage, with no INS/UPD marking.
                String[] arrReturnValue = hdnWindowNameRetValue.Value.Split('|');
                if (arrReturnValue[3] == "1")
                {
                    //la prima volta setto i campi che saranno poi utilizzati nel salvataggio successivo
                    try
                    {
                        hdnSiteID.Value = arrReturnValue[1];
                        hdnPageID.Value = arrReturnValue[2];
                    }
                    catch (Exception ex)
                    {
                        Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
                    }
                }
                else if (arrReturnValue[3] != "0")
                {
                    //faccio vedere il messaggio di errore
                    Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(arrReturnValue[3]) + "\")</script>");
                }
                hdnWindowName.Value = String.Empty;
            }
            else if (hdnChiusuraSito.Value != "")
            {
                // Closing the site without a pop-up return still closes the connection first.
                objDatabase.CloseConnection();
                Response.Redirect("../Default.aspx");
            }
            else if (hdnWindowName.Value == "OpenPage" || strIDPagina != string.Empty)
            {
                // Runs after the open pop-up or on a first load with IDPagina. The editor is
                // cleared first, so a missing row leaves it empty.
                sb.Remove(0, sb.Length);
                SydaTia1.Html = "";
                //faccio gi la query per ottenere il testo da caricare nell'editor
                sb.Append("SELECT Contenuto, TitoloPagina, AlignVAlignCell FROM tabWRK_Pagina WHERE IDPagina=");
                sb.Append(ToSqlId(hdnPageID.Value));
                sb.Append(" AND IDSito=");
                sb.Append(ToSqlId(hdnSiteID.Value));
                OleDbDataReader dbPaginaApertura = objDatabase.ExecuteQuery(sb.ToString());
                if (dbPaginaApertura.Read())
                {
                    if (!dbPaginaApertura.IsDBNull(0))
                    {
                        SydaTia1.Html = dbPaginaApertura.GetString(0);
                    }
                    if (!dbPaginaApertura.IsDBNull(1))
                    {
                        strApplicationPageName = dbPaginaApertura.GetString(1);
                        hdnPageNameEditor.Value = strApplicationPageName;
                    }
                    // Set only when the row exists; it mirrors the loaded HTML.
                    hdnContenuto.Value = SydaTia1.Html;
                }
                dbPaginaApertura.Close();
                dbPaginaApertura.Dispose();
                hdnSecondTime.Value = "1";
                hdnWindowName.Value = String.Empty;
            }
            // Example: "C:\Sites\App" becomes "C:/Sites/App", and a trailing backslash gives a
            // trailing slash.
            strPathIconMenu = "../";
            strPathIconBread = Server.MapPath("~");
            string[] folder = strPathIconBread.Split('\\');
            strPathIconBread = "";
            for (int i = 0; i < folder.Length; i++)
            {
                if (i == (folder.Length - 1))
                {
                    strPathIconBread += folder[i];
                }
                else {
                    strPathIconBread += folder[i] + "/";
                }
            }

            //Inizio - Gestione Larghezza della Tabella o della Pagina e della Tabella Omonima
            //Procedura eseguita nuovamente nella pagina EditorPage in quanto se viene modificato il css della tabella
            //dal gestore dei css quest'ultimo si occupa di riscrivere il css solo sull'oggetto documentcss non all'interno
            //del controllo POST
            bool flgUsaDefault = false;
            String sqlStr2 = string.Empty;
            // With a page id, width, styles and alignment come from the page row joined to its
            // site; without one they come from the site row and flgUsaDefault is set.
            if ((hdnPageID.Value != null) && (hdnPageID.Value != "") && (hdnPageID.Value != String.Empty))
            {
                sqlStr2 = "SELECT PAGINA.Larghezza, PAGINA.StileCSSLink,PAGINA.StileTabelle,PAGINA.AlignVAlignCell " +
                    " FROM tabWRK_Pagina PAGINA, tabWRK_Sito SITO WHERE PAGINA.IDSito=" + ToSqlId(hdnSiteID.Value) + " " +
                    " AND PAGINA.IDPagina=" + ToSqlId(hdnPageID.Value) + " AND SITO.IDSito = PAGINA.IDSito";
            }
            else
            {
                flgUsaDefault = true;
                sqlStr2 = "SELECT Larghezza, StileCSSLink,StileTabelle,AlignVAlignCell FROM tabWRK_Sito WHERE IDSito=" + ToSqlId(hdnSiteID.Value);
            }
            String sqlStrAll = "IDCSS IN (";
            String csst = String.Empty;
            String cssl = String.Empty;
            // No row leaves sqlStrAll at "IDCSS IN (", which the test below uses to skip the title
            // lookup.
            OleDbDataReader dbreader2 = objDatabase.ExecuteQuery(sqlStr2);
            if (dbreader2.Read())
            {
                hiddenPageWidth.Value = dbreader2.GetString(0);
                // Column 1 (StileCSSLink) goes into csst and column 2 (StileTabelle) into cssl;
                // the title lookup maps each back to the link and table fields.
                csst = Convert.ToString(dbreader2.GetInt32(1));
                cssl = Convert.ToString(dbreader2.GetInt32(2));
                // For ids 3 and 7 the condition becomes "IDCSS IN (3,7)".
                sqlStrAll += Convert.ToString(dbreader2.GetInt32(1)) + "," + Convert.ToString(dbreader2.GetInt32(2)) + ")";

                if (!dbreader2.IsDBNull(3))
                {
                    hdnAlignVAlignCell.Value = dbreader2.GetString(3);
                }
                else
                {
                    hdnAlignVAlignCell.Value = "";
                }
            }
            dbreader2.Close();
            dbreader2.Dispose();

            //carico le due stringhe con i valori richiesti
            if (sqlStrAll != "IDCSS IN (")
            {
                // Both title fields are reset before reading, so a missing CSS row leaves its
                // field empty.
                sqlStrAll = "SELECT IDCSS, TitoloCSS FROM tabWRK_CSS WHERE " + sqlStrAll + " AND IDSito=" + ToSqlId(hdnSiteID.Value);
                dbreader2 = objDatabase.ExecuteQuery(sqlStrAll);
                hiddenCSSTable.Value = "";
                hiddenCSSLink.Value = "";
                while (dbreader2.Read())
                {
                    // Rows with IDCSS 0 are skipped. When both ids are equal only hiddenCSSTable
                    // is set, because of the else-if.
                    if (dbreader2.GetInt32(0) != 0)
                    {
                        if (Convert.ToString(dbreader2.GetInt32(0)) == cssl)
                        {
                            hiddenCSSTable.Value = dbreader2.GetString(1);
                        }
                        else if (Convert.ToString(dbreader2.GetInt32(0)) == csst)
                        {
                            hiddenCSSLink.Value = dbreader2.GetString(1);
                        }
                    }
                }
                dbreader2.Close();
                dbreader2.Dispose();
            }
            else
            {
                hiddenCSSTable.Value = "";
                hiddenCSSLink.Value = "";
            }
            //Fine - Gestione Larghezza Tabella o Pagina


            if (flgUsaDefault)
            {
                // The values just read already come from the site, so they are copied as the site
                // defaults.
                hiddenPageWidthFromSite.Value = hiddenPageWidth.Value;
                hiddenCSSTableFromSite.Value = hiddenCSSTable.Value;
                hiddenCSSLinkFromSite.Value = hiddenCSSLink.Value;
                hdnAlignVAlignCellFromSite.Value = hdnAlignVAlignCell.Value;
            }
            else
            {
                //PER USARE I VALORI DI DEFAULT
                sqlStr2 = "SELECT Larghezza, StileCSSLink,StileTabelle,AlignVAlignCell FROM tabWRK_Sito WHERE IDSito=" + ToSqlId(hdnSiteID.Value);
                // A page-specific layout was loaded, so the site defaults are read into the
                // FromSite fields with the same steps.
                sqlStrAll = "IDCSS IN (";
                csst = String.Empty;
                cssl = String.Empty;
                dbreader2 = objDatabase.ExecuteQuery(sqlStr2);
                if (dbreader2.Read())
                {
                    hiddenPageWidthFromSite.Value = dbreader2.GetString(0);
                    csst = Convert.ToString(dbreader2.GetInt32(1));
                    cssl = Convert.ToString(dbreader2.GetInt32(2));
                    sqlStrAll += Convert.ToString(dbreader2.GetInt32(1)) + "," + Convert.ToString(dbreader2.GetInt32(2)) + ")";
                    if (!dbreader2.IsDBNull(3))
                    {
                        hdnAlignVAlignCellFromSite.Value = dbreader2.GetString(3);
                    }
                    else
                    {
                        hdnAlignVAlignCellFromSite.Value = "";
                    }
                }
                dbreader2.Close();
                dbreader2.Dispose();

                //carico le due stringhe con i valori richiesti
                if (sqlStrAll != "IDCSS IN (")
                {
                    sqlStrAll = "SELECT IDCSS, TitoloCSS FROM tabWRK_CSS WHERE " + sqlStrAll + " AND IDSito=" + ToSqlId(hdnSiteID.Value);
                    dbreader2 = objDatabase.ExecuteQuery(sqlStrAll);
                    hiddenCSSTableFromSite.Value = "";
                    hiddenCSSLinkFromSite.Value = "";
                    while (dbreader2.Read())
                    {
                        if (dbreader2.GetInt32(0) != 0)
                        {
                            if (Convert.ToString(dbreader2.GetInt32(0)) == cssl)
                            {
                                hiddenCSSTableFromSite.Value = dbreader2.GetString(1);
                            }
                            else if (Convert.ToString(dbreader2.GetInt32(0)) == csst)
                            {
                                hiddenCSSLinkFromSite.Value = dbreader2.GetString(1);
                            }
                        }
                    }
                    dbreader2.Close();
                    dbreader2.Dispose();
                }
                else
                {
                    hiddenCSSTableFromSite.Value = "";
                    hiddenCSSLinkFromSite.Value = "";
                }
            }
            //FINE PER USARE I VALORI DI DEFAULT

            if (hdnPageID.Value != "")
            {
                // Runs on every request that has a page id, postbacks included, and replaces the
                // editor HTML with the stored content; the SavePage branch above captured the
                // posted HTML earlier.
                sb.Remove(0, sb.Length);
                sb.Append("SELECT TitoloPagina, Contenuto, AlignVAlignCell FROM tabWRK_Pagina WHERE IDPagina=");
                sb.Append(ToSqlId(hdnPageID.Value));
                sb.Append(" AND IDSito=");
                sb.Append(ToSqlId(hdnSiteID.Value));
                OleDbDataReader dbPaginaApertura = objDatabase.ExecuteQuery(sb.ToString());
                SydaTia1.Html = "";
                if (dbPaginaApertura.Read())
                {
                    if (!dbPaginaApertura.IsDBNull(1))
                    {
                        SydaTia1.Html = dbPaginaApertura.GetString(1);
                    }
                    if (!dbPaginaApertura.IsDBNull(0))
                    {
                        strApplicationPageName = dbPaginaApertura.GetString(0);
                        hdnPageNameEditor.Value = strApplicationPageName;
                    }
                }
                dbPaginaApertura.Close();
                dbPaginaApertura.Dispose();
            }
            // Shows window 1 for this response only and clears the request flag.
            if (hdnApriPagina.Value == "1")
            {
                ((DaldaVexBase)DaldaVexManager1.Windows[1]).VisibleOnPageLoad = true;
                hdnApriPagina.Value = "";
            }

            SydaTia1.Scheme = strSiteStyle;

            /**************Costruisco l'elenco delle pagine presenti nel sito */
            StringBuilder sqlstr = new StringBuilder();
            // The page list needs IDSito. Without it the connection is closed and the redirect
            // ends the request, so the empty query is never run.
            if (Request.QueryString["IDSito"] != null && Request.QueryString["IDSito"] != "")
            {
                // Titles longer than 20 characters are cut to their first 20 plus "..." for
                // display, and rows with FlagModifica -1 are left out.
                sqlstr.Append("SELECT iif(len(TitoloPagina)>20,Mid([TitoloPagina],1,20)&'...',TitoloPagina) as TitoloPagina1, IDPagina, TitoloPagina ");
                sqlstr.Append("FROM tabWRK_Pagina WHERE IDSito=");
                sqlstr.Append(ToSqlId(Request.QueryString["IDSito"]));
                sqlstr.Append(" AND FlagModifica <>-1 ORDER BY TitoloPagina ASC");
            }
            else
            {
                objDatabase.CloseConnection();
                // Mono distingue maiuscole e minuscole: la pagina iniziale è Default.aspx
                Response.Redirect("~/Default.aspx");
            }

            // The single column holds ready-made HTML for the rotator.
            System.Data.DataTable dtblPagine = new System.Data.DataTable();
            dtblPagine.Columns.Add("TitoloPagina1");

            OleDbDataReader dbPage = objDatabase.ExecuteQuery(sqlstr.ToString());
            // A site with no pages gets one row holding a space, so the rotator is never bound to
            // an empty table.
            if (!dbPage.HasRows)
            {
                dtblPagine.Rows.Add(new object[] { " " });
            }

            while (dbPage.Read())
            {
                // Each entry calls the client function PaginaRotore with the site id and page id,
                // and shows the shortened title.
                strElencoPagine = "<P onclick='PaginaRotore(" + Request.QueryString["IDSito"] + "," + dbPage.GetInt32(1) + ")' class='Iuc_rotator' width:50px'>" + dbPage.GetString(0) + "&nbsp;&nbsp;</P>";
                dtblPagine.Rows.Add(new Object[] { strElencoPagine });
            }

            dbPage.Close();
            dbPage.Dispose();

            this.TorveNoElencoPagineSito.DataSource = dtblPagine;
            TorveNoElencoPagineSito.DataBind();

            // An empty site counts as one row here because of the placeholder row.
            if (dtblPagine.Rows.Count > TorveNoElencoPagineSito.FramesToShow)
            {
                strImgActivePrec = "prec.gif";
                strImgActiveSucc = "succ.gif";
            }
            else
            {
                strImgActivePrec = "D-prec.gif";
                strImgActiveSucc = "D-succ.gif";
            }

            this.strElenco = dtblPagine.Rows.Count.ToString();
            this.strPagDaVisualizzare = TorveNoElencoPagineSito.FramesToShow.ToString();

            dbPage.Close();
            dbPage.Dispose();

            // The toggle runs before parameter 14 is read below, so visibility follows the new
            // value in this same response.
            if (hdnPageListSelected.Value.Equals("1"))
            {
                //effettuo il cambio del valore del campo Valore
                AggiornaValoreVisibleElencoPagineSito();
            }

            //questa Selezione Filtra l'elenco delle pagine solo se il valore di visualizzazione è settato , quindi vedo se visualizzo
            //questa componente grafica a seconda del valore specifico
            dbreader2 = objDatabase.ExecuteQuery("SELECT Valore FROM tabSUP_Parametro WHERE IDParametro=14");
            // "1" shows the list and any other value hides it; with no row, visibility stays as
            // set in the markup.
            if (dbreader2.Read())
            {
                strValore = dbreader2.GetString(0);
                if (strValore == "1")
                {
                    trElencoPagineSito.Visible = true;
                    TorveNoElencoPagineSito.Visible = true;
                }
                else
                {
                    trElencoPagineSito.Visible = false;
                    TorveNoElencoPagineSito.Visible = false;
                }
            }
            dbreader2.Close();
            dbreader2.Dispose();

            //devo mettere stò if perchè nel momento che viene fatto il postback in quanto l'hdnToolsOnPage.Value è impostato sul LOAD
            //con quel valore e nonostante venga modificato appena com scatta il POST ma a seguire si inghippa con il codice del Load, ciè
            //e impossibile ogni volta azzerarlo a 0 quindi gestirò il postback per forza 
            if (hdnToolsOnPage.Value == "0")
            {
                // The flag from the hidden field is applied on every request.
                SydaTia1.ToolsOnPage = false;
            }
            else
            {
                SydaTia1.ToolsOnPage = true;
            }

            String toolsOnPageValue = objDatabase.GetPropertyValue(24);
            // Property 24 is written only when the hidden value differs from it and is exactly "1"
            // or "0".
            if (toolsOnPageValue != hdnToolsOnPage.Value)
            {
                if (hdnToolsOnPage.Value == "1" || hdnToolsOnPage.Value == "0")
                {
                    objDatabase.SetPropertyValue(24, hdnToolsOnPage.Value);
                }
            }

            //Insert the window or the script to close it if the version is a trial one
            if (strVersion == "9999")
            {
                // Response.Write during load sends this markup ahead of the rendered page. The box
                // starts hidden, and iuc_openDemo/iuc_closeDemo only switch its display.
                Response.Write("<div id=\"iuc_demoImg\" valign=\"middle\" style=\"width:" + 400 + "px; height:" + 280 + "px; position:absolute; overflow:hidden; display:none; left:0; top:0; z-index:" + 10000 + "; \">");
                Response.Write(" <iframe id=\"Trial\" width=\"" + 400 + "\" height=\"" + 280 + "\" frameborder=\"" + 0 + "\" src=\"alertWindow.aspx\"></iframe> ");
                Response.Write("</div>");
                Response.Write("<script type=\"text/javascript\">");
                Response.Write(" function iuc_getElementById(elem_id) { if(document.all) { return document.all[elem_id]; } else if(document.getElementById) ");
                Response.Write(" { return document.getElementById(elem_id); } else { for (iLayer = 1; iLayer < document.layers.length; iLayer++) ");
                Response.Write(" { if(document.layers[iLayer].id == elem_id) return document.layers[iLayer]; } } return null; } ");
                Response.Write(" function iuc_closeDemo()");
                Response.Write(" { try { var iuc_demoImg = iuc_getElementById(\"iuc_demoImg\"); if (iuc_demoImg && iuc_demoImg != null) { iuc_demoImg.style.display = \"none\"; } } catch (e) { } }");
                Response.Write(" function iuc_openDemo()");
                Response.Write(" { try { var iuc_demoImg = iuc_getElementById(\"iuc_demoImg\"); if (iuc_demoImg && iuc_demoImg != null) { iuc_demoImg.style.display = \"inline\"; } } catch (e) { } }");
                Response.Write("</script>");

                // With property 45 set to "1", property 42 holds the ticks of the last showing and
                // property 43 the minutes to wait. If 42 is empty it only records the current
                // time. Once 45 is "0", every later load in this branch takes the else path and
                // shows the window.
                if (strNragDemo == "1"){
                    String strNag = objDatabase.GetPropertyValue(42);
                    if (strNag != "" && strNag != null && strNag != String.Empty)
                    {
                        //Converting the saved ticks into the right structure
                        TimeSpan ts1 = new TimeSpan(System.Int64.Parse(strNag));

                        //current timeDate
                        TimeSpan ts2 = new TimeSpan(DateTime.Now.Ticks);

                        // Example: 42 holds a time 45 minutes ago and 43 is "30", so 45 ≥ 30 and
                        // the window opens and the timer restarts. Int64.Parse throws on
                        // non-numeric ticks.
                        double strTempoDemo = Convert.ToDouble(objDatabase.GetPropertyValue(43));

                        if (ts2.Subtract(ts1).TotalMinutes >= strTempoDemo)
                        {
                            Response.Write("<script type=\"text/javascript\">");
                            Response.Write(" iuc_openDemo();");
                            Response.Write("</script>");

                            objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
                            objDatabase.SetPropertyValue(45,"0");
                        }
                    }
                    else {
                        objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
                    }
                }
                else {
                        Response.Write("<script type=\"text/javascript\">");
                        Response.Write(" iuc_openDemo();");
                        Response.Write("</script>");

                        objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
                        objDatabase.SetPropertyValue(45, "0");
                    }
                
            }

            //devo inserire questa parte per il corretto controllo
            objSecurity.LicenceFilePath = "";
            // The path is cleared and set again before each call on objSecurity.
            objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
            // "0" means no licence message; any other code is passed on as CF.
            String strResponse = objSecurity.CheckLicence();
            // Retries the version decode that may have failed silently above; here an exception is
            // not caught.
            if (strVersion == "" || strVersion == String.Empty || strVersion == null)
            {
                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                strVersion = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
                hdnVersion.Value = strVersion;
            }
            if (!strResponse.Equals("0"))
            {

                // ToString on a missing query value throws and is caught, leaving an empty string.
                String swfupdatechildren = String.Empty;
                try
                {
                    swfupdatechildren = Request.QueryString["IDSito"].ToString();

                }
                catch { }

                String swfPagina = String.Empty;
                try
                {
                    swfPagina = Request.QueryString["IDPagina"].ToString();
                }
                catch { }
                // Without a page id the licence URL has no IDP. The trial version uses
                // Licence.aspx and skips the redirect for codes 2, 3, 4, 8, 9, 10 and 12; other
                // versions use Licence1.aspx and always redirect.
                if (swfPagina.Equals(String.Empty))
                {
                    if (strVersion == "9999")
                    {
                        String strLicParam = "../SymeZaControls/Program/Dialogs/Licence.aspx?CF=" + strResponse + "&PG=1&IDS=" + swfupdatechildren + "&RND="
                        + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                        + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        if (!strResponse.Equals("2") && !strResponse.Equals("3") && !strResponse.Equals("4") &&
                            !strResponse.Equals("8") && !strResponse.Equals("9") && !strResponse.Equals("10") &&
                             !strResponse.Equals("12"))
                        {
                            Response.Redirect(strLicParam);
                        }
                    }
                    else
                    {
                        //Esegue il reindirizzamento in caso di messaggio di licenza
                        String strLicParam = "../SymeZaControls/Program/Dialogs/Licence1.aspx?CF=" + strResponse + "&PG=1&IDS=" + swfupdatechildren + "&RND="
                        + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                        + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        Response.Redirect(strLicParam);
                    }
                }
                else
                {
                    if (strVersion == "9999")
                    {
                        //Esegue il reindirizzamento in caso di messagi di scadenza
                        String strLicParam = "../SymeZaControls/Program/Dialogs/Licence.aspx?CF=" + strResponse +
                            "&PG=1&IDS=" + swfupdatechildren + "&IDP=" + swfPagina + "&RND="
                        + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                        + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        if (!strResponse.Equals("2") && !strResponse.Equals("3") && !strResponse.Equals("4") &&
                            !strResponse.Equals("8") && !strResponse.Equals("9") && !strResponse.Equals("10") &&
                            !strResponse.Equals("12"))
                        {
                            Response.Redirect(strLicParam);
                        }
                    }
                    else
                    {
                        //Esegue il reindirizzamento in caso di messaggi di scadenza
                        String strLicParam = "../SymeZaControls/Program/Dialogs/Licence1.aspx?CF=" + strResponse +
                            "&PG=1&IDS=" + swfupdatechildren + "&IDP=" + swfPagina + "&RND="
                        + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                        + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        Response.Redirect(strLicParam);
                    }

                }

            }

            // Trial expiry check based on three licence parameters; the dictionary indexer throws
            // if any key is missing.
            if (strVersion == "9999")
            {
                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                Dictionary<string, string> dic = objSecurity.GetParameter();

                String dataMorte = dic["DataMorte"];
                String durataTrial = dic["DurataTrial"];
                String dataPrimoAvvio = dic["DataPrimoAvvio"];

                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                dataMorte = objSecurity.DecodeString2(dataMorte);

                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                durataTrial = objSecurity.DecodeString2(durataTrial);

                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                dataPrimoAvvio = objSecurity.DecodeString2(dataPrimoAvvio);

                DateTime d2 = DateTime.MinValue;
                try
                {
                    // The decoded text is read by position, as yyyy-MM-dd HH:mm:ss with any
                    // single-character separators (offsets 0, 5, 8, 11, 14, 17). If that fails,
                    // date only is tried, and if both fail the value stays DateTime.MinValue.
                    d2 = new DateTime(Convert.ToInt32(dataMorte.Substring(0, 4)),
                                     Convert.ToInt32(dataMorte.Substring(5, 2)),
                                     Convert.ToInt32(dataMorte.Substring(8, 2)),
                                     Convert.ToInt32(dataMorte.Substring(11, 2)),
                                     Convert.ToInt32(dataMorte.Substring(14, 2)),
                                     Convert.ToInt32(dataMorte.Substring(17, 2)));
                }
                catch
                {
                    try
                    {
                        d2 = new DateTime(Convert.ToInt32(dataMorte.Substring(0, 4)),
                                         Convert.ToInt32(dataMorte.Substring(5, 2)),
                                         Convert.ToInt32(dataMorte.Substring(8, 2)));
                    }
                    catch { }
                }

                DateTime d3 = DateTime.MinValue;
                try
                {
                    d3 = new DateTime(Convert.ToInt32(dataPrimoAvvio.Substring(0, 4)),
                                    Convert.ToInt32(dataPrimoAvvio.Substring(5, 2)),
                                    Convert.ToInt32(dataPrimoAvvio.Substring(8, 2)),
                                    Convert.ToInt32(dataPrimoAvvio.Substring(11, 2)),
                                    Convert.ToInt32(dataPrimoAvvio.Substring(14, 2)),
                                    Convert.ToInt32(dataPrimoAvvio.Substring(17, 2)));
                }
                catch
                {
                    try
                    {
                        d3 = new DateTime(Convert.ToInt32(dataPrimoAvvio.Substring(0, 4)),
                                        Convert.ToInt32(dataPrimoAvvio.Substring(5, 2)),
                                        Convert.ToInt32(dataPrimoAvvio.Substring(8, 2)));
                    }
                    catch { }
                }

                // Redirects when the end date minus the trial length in days falls before the
                // first start. For example, with end 100 days after first start: length 30 gives
                // 70 and no redirect, length 120 gives −20 and a redirect. An end date left at
                // MinValue always redirects when the first start parsed.
                TimeSpan ts1 = new TimeSpan(d2.Ticks);
                TimeSpan ts2 = new TimeSpan(d3.Ticks);
                //ho fatto partire la scadenza dal primo avvio e non dalla data di installazione che è quando viene installato il prodotto
                if ((ts1.TotalDays - Convert.ToDouble(durataTrial) - ts2.TotalDays) < 0)
                {
                    // messo in questo punto (prima del completamento del postback) perchè se no non scatta
                    // Esegue il reindirizzamento dopo lo scadere del trial
                    String strLicParam = "../SymeZaControls/Program/Dialogs/Licence.aspx?CF=14"
                            + "&RND=" + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second
                            + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                    Response.Redirect(strLicParam);
                }


            }

            #region MenuApplicativo

            // The local alias below points to the same menu control as the field.
            this.NormeLor1.Style.Add(HtmlTextWriterStyle.Display, "false");

            NormeLor NormeLor1 = this.NormeLor1;

            // Crea la query che costruisce la tabella delle impostazioni delle voci di menu 

            System.Text.StringBuilder strSQLMenu = new System.Text.StringBuilder();
            // Reads every menu row with its text in the current language column.
            strSQLMenu.Append("SELECT IDNode,IDNodePadre,L");
            strSQLMenu.Append(objDatabase.GetLanguageValue());
            strSQLMenu.Append(",FlagSeparatore,ValoreShortCut,URL,ImgMenu,ShortCutImage,");
            strSQLMenu.Append("LeftLogoDisabled,RightLogoDisabled,PageDefault,PageEditor, CSS, CSSOver, CSSDisabled, CSSClicked ");
            strSQLMenu.Append("FROM tabSUP_MenuApplicativo ORDER BY IDNode");
            // Uses the connection that is already open; it is closed only at the end of Page_Load.
            OleDbDataAdapter myadapter = new OleDbDataAdapter(strSQLMenu.ToString(), objDatabase.GetCurrentConnection);

            DataSet myDataSet = new DataSet();
            // The relation added next links IDNode (parent) to IDNodePadre (child). Its default
            // constraints make Add throw when IDNode repeats or an IDNodePadre has no matching
            // IDNode.
            myadapter.Fill(myDataSet);

            // gestisce la relazione tra le voci di menu e le rispettive impostazioni

            myDataSet.Relations.Add("NodeRelation", myDataSet.Tables[0].Columns["IDNode"],
            myDataSet.Tables[0].Columns["IDNodePadre"]);

            // Horizontal top bar that opens on click and hides submenus after a 200 delay.
            MenuGroup rootGroup = new MenuGroup();
            rootGroup.Flow = PresentationDirection.Horizontal;
            rootGroup.CssClass = "MainGroup";

            NormeLor1.RootGroup = rootGroup;
            NormeLor1.ClickToOpen = true;
            NormeLor1.GroupHideDelay = 200;
            NormeLor1.Overlay = false;

            strSiteStyle = objDatabase.GetSiteStyle;
            String strScheme = strSiteStyle;

            // Only rows without a parent become top items; their subtrees come from
            // RecursivelyPopulate. DataRow resolves "IdNodePadre" against IDNodePadre without
            // regard to case.
            foreach (DataRow dbRow in myDataSet.Tables[0].Rows)
            {

                /* Permette di mostrare solo le macro-voci del menù principale e legarle a tutte le micro-voci
                 * addizionali */

                if (dbRow.IsNull("IdNodePadre"))
                {


                    // Top items get only text and CSS classes, with no URL, images or enabled
                    // state.
                    MenuItem item = new MenuItem();

                    item.Text = dbRow["L" + objDatabase.GetLanguageValue()].ToString();

                    item.CssClass = dbRow["CSS"].ToString();
                    item.CssClassOver = dbRow["CSSOver"].ToString();
                    item.CssClassDisabled = dbRow["CSSDisabled"].ToString();
                    item.CssClassClicked = dbRow["CSSClicked"].ToString();

                    rootGroup.AddItem(item);

                    // itera il metodo ricorsivo poichè lo stesso oggetto MenuItem diventa in questo caso 
                    // un MenuParent e un' altro oggetto DataRow ne diventa il parametro

                    RecursivelyPopulate(dbRow, item, strScheme, objDatabase);

                }

            }

            // The stylesheet and button images come from the scheme folder named by the site
            // style.
            NormeLor1.RootGroup.Flow = PresentationDirection.Horizontal;
            NormeLor1.CssFile = "~/SymeZaControls/Menu/Schemes/" + strScheme + "/NormeLor/styles/menu.css";
            NormeLor1.ImagesBaseDir = "~/SymeZaControls/Editor/Schemes/" + strScheme + "/Buttons/";

            #endregion

            // Closes the shared connection; the helper methods that query objDatabase must not run
            // after this.
            objDatabase.CloseConnection();
        }
    }

    /// <summary>
    /// Builds the submenu of item depth-first from the child rows of dbRow through NodeRelation.
    /// Each child is added, then given its own subtree, then hidden when its text is "-". For
    /// example, A with children B (separator) and C, where C has child D, gives A the group [B, C]
    /// and C the group [D].
    /// </summary>
    private void RecursivelyPopulate(DataRow dbRow, MenuItem item, string stile, ManageDatabase objDatabaseMenu)
    {

        // imposta le proprietà della voce di menu prima di costruirne i sotto-menu 

        MenuGroup grpchild = new MenuGroup();
        // A new group per parent; it is attached only if it gets items.
        grpchild.CssClass = "MenuGroupDown";
        foreach (DataRow row in dbRow.GetChildRows("NodeRelation"))
        {
            MenuItem child = new MenuItem();
            // setta le proprietà del menù di una singola cella
            if (row["FlagSeparatore"].ToString().Equals("1"))
            {
                // A FlagSeparatore value of "1" makes an empty, separator-styled item with the
                // scheme's horizontal separator image.
                child.Text = String.Empty;
                child.CssClass = row["CSS"].ToString();
                child.CssClassOver = row["CSSOver"].ToString();
                child.CssClassDisabled = row["CSSDisabled"].ToString();
                child.CssClassClicked = row["CSSClicked"].ToString();
                child.IsSeparator = true;
                child.Image = "~/SymeZaControls/Menu/Schemes/" + stile + "/NormeLor/Img/SeparatorHorizontal.gif";
            }
            else
            {
                //setto a True o False sulla base del numero del documento in cui mi trovo
                //inserita gestione per le pagine
                bool flgPageDefault = false;
                // Without an IDSito query the PageDefault column governs, with one the PageEditor
                // column does; "0" disables the item. This page redirects before here when IDSito
                // is missing, so PageEditor is the one used.
                if (Request.QueryString["IDSito"] == null)
                {
                    if (row["PageDefault"].ToString().Equals("0"))
                    {
                        flgPageDefault = true;
                    }
                }
                else
                {
                    if (row["PageEditor"].ToString().Equals("0"))
                    {
                        flgPageDefault = true;
                    }
                }

                child.Text = row["L" + objDatabaseMenu.GetLanguageValue()].ToString();
                child.LeftLogo = row["ImgMenu"].ToString();
                child.LeftLogoOver = row["ImgMenu"].ToString();
                child.RightLogo = row["ShortCutImage"].ToString();
                child.RightLogoOver = row["ShortCutImage"].ToString();
                child.LeftLogoDisabled = row["LeftLogoDisabled"].ToString();
                child.RightLogoDisabled = row["RightLogoDisabled"].ToString();
                // The URL column becomes the client-side handler run when the item is selected.
                child.OnClientItemSelect = row["URL"].ToString();
                child.CssClass = row["CSS"].ToString();
                child.CssClassOver = row["CSSOver"].ToString();
                child.CssClassDisabled = row["CSSDisabled"].ToString();
                child.CssClassClicked = row["CSSClicked"].ToString();
                if (flgPageDefault)
                {
                    child.Enabled = false;
                }
            }
            grpchild.AddItem(child);
            // itera ricorsivamente il metodo RecursivelyPopulate creando ad ogni iterazione
            // un oggetto MenuGroup utilizzato come gruppo su cui si costruiscono le righe
            // per ogni singolo gruppo di cui il metodo fa il parsing
            RecursivelyPopulate(row, child, stile, objDatabaseMenu);
            // definisce se la voce di menù è visibile o meno in funzione del suo valore riportato delle release.
            // se è definito il valore "-" allora l'elemento non è visibile altrimenti si
            if (row["L" + objDatabaseMenu.GetLanguageValue()].ToString().Equals("-"))
            {
                // A "-" text hides the item, but it and its subtree are still built.
                child.Visible = false;
            }
        }
        // termina l'iterazione del metodo ricorsivo unendo il gruppo costruito via via
        // alla proprietà Childgroup di ogni singola voce di menù.
        if (grpchild.Items.Count > 0)
        {
            // Leaves get no ChildGroup, so only items with at least one child row show a submenu.
            item.ChildGroup = grpchild;
        }

    }

    /// <summary>
    /// Restituisce il valore numerico dell'identificativo da inserire nella query, "0" se non è numerico
    /// </summary>
    private static string ToSqlId(string value)
    {
        // Integer parsing allows surrounding spaces and a sign. For example, " 42 " gives "42",
        // "007" gives "7", and "-3" gives "-3". Null, text, decimals or values beyond Int32 give
        // "0".
        int id;
        if (Int32.TryParse(value, out id))
        {
            return id.ToString();
        }
        return "0";
    }
    #endregion

    #region AggiornaValoreVisibleElencoPagineSito - Metodo per la selezione e il refresh dell'elenco delle pagine del sito

    /// <summary>
    /// Flips parameter 14 between "0" and "1" on the open shared connection. Any value other than
    /// "0", including an absent row when strValore is still empty, is written as "0". The request
    /// flag is then cleared.
    /// </summary>
    public void AggiornaValoreVisibleElencoPagineSito()
    {
        OleDbDataReader dbreader2 = objDatabase.ExecuteQuery("SELECT Valore FROM tabSUP_Parametro WHERE IDParametro=14");
        if (dbreader2.Read())
        {
            strValore = dbreader2.GetString(0);
        }
        dbreader2.Close();
        dbreader2.Dispose();
        System.Text.StringBuilder sql3 = new System.Text.StringBuilder();
        if (strValore == "0")
        {
            sql3.Append("UPDATE tabSUP_Parametro SET Valore='1' WHERE IDParametro=14");
            objDatabase.ExecuteNonQuery(sql3.ToString());

        }
        else {
            sql3.Append("UPDATE tabSUP_Parametro SET Valore='0' WHERE IDParametro=14");
            objDatabase.ExecuteNonQuery(sql3.ToString());
        }
        hdnPageListSelected.Value = "";
    }
    #endregion

    #region GetApplicationTitle
    /// <summary>
    /// Propriety
    /// </summary>
    public String GetApplicationTitle
    {
        // Shortens site and page names to fit the title, then fills placeholders {3} and {4} of
        // strApplicationTitle, with {0} to {2} empty.
        get
        {
            String strSiteNameEdited;
            String strPageNameEdited;

            int strApplicationTitleLength = 6;
            try
            {
                // Integer division truncates toward zero. A 45-character title gives 10 and a
                // limit of 20; a 10-character one gives −7 and a limit of 37.
                strApplicationTitleLength = (strApplicationTitle.Length - 25) / 2;
            }
            catch { }
            int maxDimension = 30 - strApplicationTitleLength;
            // With a limit of 20, a 30-character site name becomes its first 17 characters plus
            // "...". A limit below 3 disables shortening.
            if (strApplicationSiteName.Length > maxDimension && (maxDimension - 3) >= 0)
            {
                strSiteNameEdited = strApplicationSiteName.Substring(0, maxDimension - 3) + "...";
            }
            else {
                strSiteNameEdited = strApplicationSiteName;
            }
            if (strApplicationPageName.Length > maxDimension && (maxDimension - 3) >= 0)
            {
                strPageNameEdited = strApplicationPageName.Substring(0, maxDimension - 3) + "...";
            }
            else {
                strPageNameEdited = strApplicationPageName;
            }

            // string.Format throws if the title uses a placeholder above {4} or has unbalanced
            // braces.
            return string.Format(strApplicationTitle, String.Empty, String.Empty, String.Empty, strSiteNameEdited, strPageNameEdited);
        }
    }
    #endregion

    /// <summary>
    /// Windows API call that writes the system folder path into the buffer, up to uSize characters.
    /// </summary>
    [DllImport("kernel32.dll")] static extern uint GetSystemDirectory([Out] StringBuilder lpBuffer, uint uSize);
    #region CreaCssCollegamenti
    /// <summary>
    /// Metodo per la costruzione del file css
    /// </summary>
    /// <param name="IDCSS">
    /// A <see cref="System.Int32"/>
    /// </param>
    /// <param name="FlagStatoLink">
    /// A <see cref="System.Int32"/>
    /// </param>
    /// <param name="TitoloCSS">
    /// A <see cref="System.String"/>
    /// </param>
    /// <param name="CssFile">
    /// A <see cref="System.IO.StreamWriter"/>
    /// </param>
    protected void CreaCssCollegamenti(Int32 IDCSS, Int32 FlagStatoLink, String TitoloCSS, System.IO.StreamWriter CssFile)
    {
        //creazione del file per il css
        System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
        // Writes one anchor rule for a style and link state. Column 0 of each row is a property
        // id, turned into its name with a separate query, and column 2 is its value. If no row
        // matches, nothing is written.
        sqlstr.Append("SELECT * FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
        sqlstr.Append(IDCSS);
        sqlstr.Append(" AND FlagStatoLink=");
        sqlstr.Append(FlagStatoLink);
        OleDbDataReader dbreader2 = objDatabase.ExecuteQuery(sqlstr.ToString());
        if (dbreader2.HasRows)
        {
            String strStatoLink = String.Empty;

            // 1 gives :link, 2 gives :visited, and any other value :hover.
            if (FlagStatoLink == 1)
            {
                strStatoLink = ":link";
            }
            else if (FlagStatoLink == 2)
            {
                strStatoLink = ":visited";
            }
            else
            {
                strStatoLink = ":hover";
            }

            // For example, IDCSS 5, state 2 and title "Menu" with one row mapping to color and red
            // write "A.Menu:visited", "{", "color:red;", "}".
            CssFile.WriteLine("A." + TitoloCSS + strStatoLink);
            CssFile.WriteLine("{");
            while (dbreader2.Read())
            {
                sqlstr.Remove(0, sqlstr.Length);
                sqlstr.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                sqlstr.Append(dbreader2.GetInt32(0));
                String strTitoloProvvisorioCSS = Convert.ToString(objDatabase.ExecuteScalar(sqlstr.ToString()));
                CssFile.WriteLine(strTitoloProvvisorioCSS + ":" + dbreader2.GetString(2) + ";");
            }
            dbreader2.Close();
            dbreader2.Dispose();
            CssFile.WriteLine("}");
        }
    }
    #endregion
}
