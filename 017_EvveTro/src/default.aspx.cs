/*
 * Renders a public page of a site stored in the database. Page_Load validates the IDSito and
 * IDPagina query values and picks a connection string by checking whether editor files exist under
 * the application root. It then loads localized texts and resolves the requested page or the home
 * page, showing an error box when that fails; otherwise it builds an automatic menu and
 * breadcrumbs into TableInserisciMenu. MarkToHtml expands placeholder img tags in the stored HTML
 * into menus, breadcrumbs, stored scripts or other pages' content, and the result, with title,
 * meta, CSS and scripts, is left in public string fields for the markup. The helpers query through
 * the one objDatabase connection that Page_Load opens first and closes last, and they share fields
 * such as stile, MenuIdCss, strIDOjbect and strLinkCSS.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

using SymeZa.WebControls;
using EvveTro;
using MenuItem = SymeZa.WebControls.MenuItem;

public class Public_Default : System.Web.UI.Page 
{
    #region " Controlli "

    /// <summary>
    /// Body element of the page; Page_Load sets its margin shorthand to zero, and CreazioneCSS
    /// swaps that shorthand for per-side zeros when the page style declares margins of its own.
    /// </summary>
    protected HtmlGenericControl bdy;
    /// <summary>
    /// Holds the automatic menu. Row 0 receives the menu, row 1 a 10px spacer and row 2 the
    /// breadcrumbs, and later code reaches them as Rows[0] and Rows[2], so the order of the
    /// Rows.Add calls matters. Its Visible flag decides whether trMenu stays visible.
    /// </summary>
    protected HtmlTable TableInserisciMenu;
    /// <summary>
    /// Outer table and content cell; when the page has a stored width both get that width and full
    /// height.
    /// </summary>
    protected HtmlTable TableContainer;
    protected HtmlTableCell TDContent;
    /// <summary>
    /// Row around TableInserisciMenu, hidden at the end of Page_Load when no automatic menu was
    /// inserted.
    /// </summary>
    protected HtmlTableRow trMenu;

    #endregion

    #region " Variabili da Sottoprogramma "

    /// <summary>
    /// Application settings object: supplies the connection strings, the year and version for the
    /// title, and receives ApplicationPath.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resource.ConnectionString);
    /// <summary>
    /// Database wrapper shared by the ExecuteQuery and ExecuteScalar calls of every method here;
    /// Page_Load opens it before any helper runs and closes and disposes it as its last step. The
    /// data adapters reuse only its connection string.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Reusable builder for the localized-text and menu-flag queries; it is emptied with Remove(0,
    /// Length) before each new statement is appended.
    /// </summary>
    protected StringBuilder sb = new StringBuilder();

    /// <summary>
    /// Site style name read from the database; ErroriPagina uses it to locate the header image of
    /// the error box.
    /// </summary>
    public string strSiteStyle = string.Empty;
    /// <summary>
    /// Composite format string read from property 1; GetApplicationTitle fills its placeholders.
    /// </summary>
    string strApplicationTitle = string.Empty;
    Table Table1 = new Table();
    /// <summary>
    /// Id text taken from the placeholder tag MarkToHtml is handling, shaped like 5|2 after
    /// trimming: site id, then an optional menu id. loadStile and loadMenuIdCss read it in
    /// non-automatic mode, so they depend on MarkToHtml having set it first.
    /// </summary>
    protected string strIDOjbect = string.Empty;
    /// <summary>
    /// Alignment given to TableContainer: center on the error paths, otherwise the page's stored
    /// Allineamento.
    /// </summary>
    protected string strAllineamento = string.Empty;
    /// <summary>
    /// Final body HTML: either the error box from ErroriPagina or the table holding the page
    /// content; getMailScript may append a hidden iframe to it.
    /// </summary>
    public string strContenuto = string.Empty;
    /// <summary>
    /// Head markup built up during one request: menu cursor rules, the site Default.css link and
    /// the style element from CreazioneCSS are appended in that order.
    /// </summary>
    public string strLinkCSS = string.Empty;
    /// <summary>
    /// Meta and transition markup returned by MetaReturn from the page row.
    /// </summary>
    public string strMeta = string.Empty;
    /// <summary>
    /// Window title: site name and page label, each cut to 40 characters, joined by a vertical bar.
    /// </summary>
    public string strTitolo = string.Empty;
    protected string strNomeSito = string.Empty;
    /// <summary>
    /// bgsound element, set only when the page row has background audio.
    /// </summary>
    public string strBGSound = string.Empty;
    protected string strLinkCssMenuFile = string.Empty;
    /// <summary>
    /// Localized messages loaded from tabSUP_Testo by control name; a missing row leaves the field
    /// empty and the error box then shows no text.
    /// </summary>
    protected string errNoHomePage = string.Empty;
    protected string errNoPageFound = string.Empty;
    /// <summary>
    /// Basket messages: errBasketPage is shown in the editor environment, errBasketPagePbl on the
    /// published site.
    /// </summary>
    protected string errBasketPage = string.Empty;
    protected string errBasketPagePbl = string.Empty;
    /// <summary>
    /// Id of the menu's CSS row, as text. loadMenuIdCss and several inline lookups overwrite it, so
    /// with several menus the last lookup wins; a non-empty value enables the alignment query and,
    /// in the editor, the menu CSS file generation.
    /// </summary>
    protected string MenuIdCss = string.Empty;
    /// <summary>
    /// Menu style name shared by Page_Load, loadStile and MarkToHtml; the value Default selects
    /// inline cursor rules instead of a scheme CSS file.
    /// </summary>
    protected string stile = string.Empty;
    /// <summary>
    /// Physical application root without a trailing separator, so paths are built by appending
    /// segments that begin with a backslash.
    /// </summary>
    protected string ServerMapPath = string.Empty;
    /// <summary>
    /// Site id from the query string; set to null when it is not an integer, which sends Page_Load
    /// to the not-found error box.
    /// </summary>
    protected string strIDSito = string.Empty;
    /// <summary>
    /// Value of the Cestino query parameter; any non-empty value lets a page flagged -1 be shown as
    /// a preview.
    /// </summary>
    protected string AnteprimaCestino = string.Empty;
    /// <summary>
    /// Banner helper functions (scroll offset, event wiring, scrolling, hiding, close box), filled
    /// only when at least one banner call was queued.
    /// </summary>
    public string strBannerScript0 = string.Empty;
    /// <summary>
    /// Banner calls, first collected as plain statements and then wrapped in one script element.
    /// </summary>
    public string strBannerScript = string.Empty;
    /// <summary>
    /// General script of the page; it may receive the iuc_getElementById helper, then the mail
    /// script and the swfFix include.
    /// </summary>
    public string strGeneralScript = string.Empty;
    /// <summary>
    /// Statistics snippet from the localized texts; used as a format string whose {0} and {1}
    /// receive a page label, and emptied when no label set applies.
    /// </summary>
    public string iuc_str_ss = string.Empty;
    /// <summary>
    /// Localized text searched for one of two host markers that pick the Italian or the English
    /// page labels.
    /// </summary>
    public string iuc_str_ss_lang = string.Empty;
    /// <summary>
    /// Defines iuc_getElementById, falling back from getElementById to document.all and then to
    /// document.layers; the banner and mail paths each test before copying it into
    /// strGeneralScript, so it is added once.
    /// </summary>
    protected string strGeneralScriptProtected = string.Empty;
    /// <summary>
    /// Login and logout script elements written by protectedPage for the markup.
    /// </summary>
    protected string jsProtectedPage_login = string.Empty;
    protected string jsProtectedPage_logout = string.Empty;
    /// <summary>
    /// Value of property 48; the string 9999 makes the content table start with a header row read
    /// from the Demo texts.
    /// </summary>
    private string strVersion = string.Empty;
    /// <summary>
    /// Title of the page's text CSS row, set by CreazioneCSS; when non-empty the page content is
    /// wrapped in a font element carrying this class.
    /// </summary>
    private string CssTextInPage = string.Empty;
    /// <summary>
    /// Script declaring iuc_global_idSite and iuc_global_idPage, which the mail form reads to build
    /// its post address; the statistics path appends a language.js include to it.
    /// </summary>
    public string strGlobalJS = string.Empty;
    /// <summary>
    /// Page width: null until assigned, 200px on the error paths, otherwise the stored Larghezza or
    /// an empty string.
    /// </summary>
    protected string strLarghezza;
    /// <summary>
    /// Number of menu item rows of the site; a count of exactly 1 suppresses the automatic menu.
    /// </summary>
    protected int menuOnlyHomePage;
    /// <summary>
    /// Set when an error box replaced the content; it stops the menu, breadcrumb and page
    /// rendering.
    /// </summary>
    protected bool saltaXerrore;
    #endregion

    #region " Proprietà "

    /// <summary>
    /// Fills strApplicationTitle with an empty {0}, ApplicationYear in {1} and ApplicationVersion
    /// in {2}. Before Page_Load reads property 1 the format is empty and so is the result; a format
    /// that uses a placeholder above {2} throws FormatException.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            return string.Format(strApplicationTitle,
                                   string.Empty,
                                   objApplication.ApplicationYear, 
                                   objApplication.ApplicationVersion                                  
                                  );
         }
    }
    #endregion

    #region " Eventi "

    /// <summary>
    /// Runs the whole render in order: logout redirect, id checks, connection setup, localized
    /// texts, page resolution with error boxes, automatic menu and breadcrumbs, page content with
    /// banners, CSS and meta, then statistics and mail scripts. Results go into fields the markup
    /// reads, and the database connection lives from its opening here to its closing at the end.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Raw page id; it is overwritten later with the id actually read from the page row, which
        // the statistics and mail steps then use.
        string strIDPagina = Request.QueryString["IDPagina"];
        strIDSito = Request.QueryString["IDSito"];

        //Logout dall'area protetta
        if (Request.QueryString["logoutP"] != null && Request.QueryString["logoutP"] != string.Empty && Request.QueryString["logoutA"] != null && Request.QueryString["logoutA"] != string.Empty)
        {
            // Reached when both logoutP, the page to land on, and logoutA, the area id, are
            // non-empty. The cleared keys are the ones protectedPage writes at login, and Redirect
            // with true ends the response so nothing below runs.
            string idAreaLogout = Request.QueryString["logoutA"];
            string keyLogoutUSR = idAreaLogout + "_getLogInUser";
            Session[keyLogoutUSR] = null;
            string keyLogoutPSW = idAreaLogout + "_getLogInPassword";
            Session[keyLogoutPSW] = null;
            // The rnd value is a random integer from 0 to 9999999 that makes each address unique;
            // for IDSito 3 and logoutP 1 the target is like
            // Default.aspx?IDSito=3&IDPagina=1&rnd=4821934.
            string queryLogout = "?IDSito=" + strIDSito + "&IDPagina=" + Request.QueryString["logoutP"] + "&rnd=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
            Response.Redirect("Default.aspx" + queryLogout, true);
        }

        //Gli identificativi entrano nelle query: solo valori numerici
        int intIDCheck;
        // A site id that is not an integer becomes null, which later selects the not-found error
        // branch instead of building queries from it.
        if (strIDSito != null && !int.TryParse(strIDSito, out intIDCheck))
            strIDSito = null;
        // A page id that is not an integer becomes -1 and goes through the normal flag lookup,
        // whose failure lands in the errNoPageFound catch; an empty id is left as it is and means
        // the home page.
        if (strIDPagina != null && strIDPagina != string.Empty && !int.TryParse(strIDPagina, out intIDCheck))
            strIDPagina = "-1";

        // Stays 0 when the site query fails or the site has no home page, which yields the
        // errNoHomePage box for a request without a page id.
        int intIDHomePage = 0;
        StringBuilder sbErrore = new StringBuilder();
        // Root path handed to the application object before its other members are used.
        objApplication.ApplicationPath = Server.MapPath("~");
        // Default zero body margin; CreazioneCSS may remove it and set per-side zeros instead.
        bdy.Style.Add(HtmlTextWriterStyle.Margin, "0 0 0 0");

        //Verifica se l'applicazione gira nell'ambiente di editing
        bool isServerWeb = false;
        // The application counts as running in the editor when the editor folder and both editor
        // pages exist under the root; a file system error is swallowed and leaves isServerWeb
        // false, the published mode.
        ServerMapPath = Server.MapPath("~");
        try
        {
            // The trailing separator is removed so that appended segments starting with a
            // backslash do not double it.
            if (ServerMapPath.EndsWith(@"\") || ServerMapPath.EndsWith(@"/"))
                ServerMapPath = ServerMapPath.Substring(0, ServerMapPath.Length - 1);

            if (Directory.Exists(ServerMapPath + @"\SymeZaControls\Editor") && File.Exists(ServerMapPath + @"\Page\Editor.aspx") && File.Exists(ServerMapPath + @"\Page\DBwindowSave.aspx"))
                isServerWeb = true;
        }
        catch
        { }

        // The editor uses the application's main connection string, the published site the one
        // returned by strWWWConnectionString.
        if (isServerWeb)
            objDatabase.ConnectionString = objApplication.ConnectionString;
        else
            objDatabase.ConnectionString = objApplication.strWWWConnectionString();

        // Opens the shared connection that the later ExecuteQuery and ExecuteScalar calls,
        // including those inside helper methods, rely on.
        objDatabase.OpenConnection();
        objApplication.ApplicationDoEvents();
        // Property 1 is the title format for GetApplicationTitle, property 48 the version compared
        // with 9999 further down.
        strApplicationTitle = objDatabase.GetPropertyValue(1);
        strSiteStyle = objDatabase.GetSiteStyle;
        strVersion = objDatabase.GetPropertyValue(48);
        // Kept apart from strGeneralScript and copied into it only when banner or mail code needs
        // the helper.
        strGeneralScriptProtected = "<script type=\"text/javascript\"> function iuc_getElementById(d){if(document.getElementById){return document.getElementById(d);}else if(document.all){return document.all[d];}else{for(j=1;j<document.layers.length;j++){if(document.layers[j].id==d)return document.layers[j];}}return null;};</script>";

        //Testi in lingua
        string strLingua = objDatabase.GetLanguageValue();
        // Text column named L followed by the language value, for example L2 when GetLanguageValue
        // returns 2; rows with a null control name or a null text in that column are left out.
        string strColonnaLingua = "L" + strLingua;
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strColonnaLingua);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='PublicDefault.aspx'");
        sb.Append("AND NomeControllo IS NOT NULL AND ");
        sb.Append(strColonnaLingua);
        sb.Append(" IS NOT NULL");

        OleDbDataReader objOleDbDataReaderTesto = null;
        try
        {
            // Names not listed in the switch are ignored; a text missing for this language keeps
            // its field empty.
            objOleDbDataReaderTesto = objDatabase.ExecuteQuery(sb.ToString());
            while (objOleDbDataReaderTesto.Read())
            {
                switch (objOleDbDataReaderTesto.GetString(0))
                {
                    case "errNoHomePage":
                        errNoHomePage = objOleDbDataReaderTesto.GetString(1);
                        break;
                    case "errNoPageFound":
                        errNoPageFound = objOleDbDataReaderTesto.GetString(1);
                        break;
                    case "errBasketPage":
                        errBasketPage = objOleDbDataReaderTesto.GetString(1);
                        break;
                    case "errBasketPagePbl":
                        errBasketPagePbl = objOleDbDataReaderTesto.GetString(1);
                        break;
                    case "iuc_str_ss":
                        iuc_str_ss = objOleDbDataReaderTesto.GetString(1);
                        break;
                    case "iuc_str_ss_lang":
                        iuc_str_ss_lang = objOleDbDataReaderTesto.GetString(1);
                        break;
                }
            }
            objOleDbDataReaderTesto.Close();
            objOleDbDataReaderTesto.Dispose();
        }
        catch (Exception ex)
        {
            // A failed text query is reported through a browser alert; the message is encoded for
            // a JavaScript string, so quotes and line breaks in it cannot end the literal.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }

        //SQL della pagina
        StringBuilder sqlPagina = new StringBuilder();
        // Column order matters: the page reader further down reads by ordinal, from 0 IDSito to 22
        // Generatore, so inserting a column shifts every later index. The page id is appended
        // after the trailing IDPagina= only once the basket check passes.
        sqlPagina.Append("SELECT ");
        sqlPagina.Append("SITO.IDSito,");
        sqlPagina.Append("PAGINA.IDPagina,");
        sqlPagina.Append("SITO.Nome AS NomeSito,");
        sqlPagina.Append("PAGINA.TitoloPagina,");
        sqlPagina.Append("SITO.Descrizione,");
        sqlPagina.Append("SITO.SetCaratteri,");
        sqlPagina.Append("SITO.ParoleChiave,");
        sqlPagina.Append("SITO.Mail,");
        sqlPagina.Append("SITO.Autore,");
        sqlPagina.Append("PAGINA.Contenuto,");
        sqlPagina.Append("PAGINA.Larghezza,");
        sqlPagina.Append("PAGINA.Allineamento,");
        sqlPagina.Append("PAGINA.TextFont,");
        sqlPagina.Append("PAGINA.BackgroundAudio,");
        sqlPagina.Append("PAGINA.AudioLoop,");
        sqlPagina.Append("PAGINA.StileCSSLink,");
        sqlPagina.Append("PAGINA.StileCSSScrollBar,");
        sqlPagina.Append("PAGINA.StileTabelle,");
        sqlPagina.Append("PAGINA.IDtrnsIn,");
        sqlPagina.Append("PAGINA.TimetrnsEnter,");
        sqlPagina.Append("PAGINA.IDtrnsOut,");
        sqlPagina.Append("PAGINA.TimetrnsExit,");
        sqlPagina.Append("SITO.Generatore ");
        sqlPagina.Append("FROM tabWRK_Pagina PAGINA, tabWRK_Sito SITO ");
        sqlPagina.Append("WHERE SITO.IDSito = PAGINA.IDSito ");
        // With a null site id the statement stays incomplete, but that path sets saltaXerrore and
        // the page query never runs.
        sqlPagina.Append(" AND SITO.IDSito = ");
        sqlPagina.Append(strIDSito);
        sqlPagina.Append(" AND IDPagina=");

        string strPaginaCorrente = string.Empty;

        //Nome del sito e home page
        StringBuilder sqlSito = new StringBuilder();
        // Site name and home page id; with a null site id the statement is incomplete and the
        // empty catch leaves strNomeSito empty and the home id 0.
        sqlSito.Append("SELECT Nome, IDHomePage FROM tabWRK_Sito WHERE IDSito=");
        sqlSito.Append(strIDSito);

        try
        {
            OleDbDataReader objOleDbDataReaderSito = objDatabase.ExecuteQuery(sqlSito.ToString());
            while (objOleDbDataReaderSito.Read())
            {
                // Null columns keep their defaults; if several rows came back the last one would
                // win.
                if (!objOleDbDataReaderSito.IsDBNull(0))
                    strNomeSito = objOleDbDataReaderSito.GetString(0);
                if (!objOleDbDataReaderSito.IsDBNull(1))
                    intIDHomePage = objOleDbDataReaderSito.GetInt32(1);
            }
            objOleDbDataReaderSito.Close();
            objOleDbDataReaderSito.Dispose();
        }
        catch
        { }

        // Every branch below either fixes strPaginaCorrente or produces an error box with
        // saltaXerrore set.
        if (strIDSito != null)
        {
            bool isErroreHome = false;

            // An empty, missing or 0 page id asks for the home page; a home id of 0 or less shows
            // errNoHomePage in a centered 200px box and sets saltaXerrore.
            if (strIDPagina == "" || strIDPagina == null || strIDPagina == "0")
            {
                if (intIDHomePage <= 0)
                {
                    strAllineamento = "center";
                    strLarghezza = "200px";
                    strContenuto = ErroriPagina(errNoHomePage, isServerWeb);
                    isErroreHome = true;
                    saltaXerrore = true;
                }
                else
                {
                    // The home page becomes the current page, e.g. IDHomePage 4 gives
                    // strPaginaCorrente 4.
                    strPaginaCorrente = intIDHomePage.ToString();
                }
            }
            else
            {
                strPaginaCorrente = strIDPagina;
            }

            if (!isErroreHome)
            {
                // The error buffer is emptied so each check starts from a blank message.
                sbErrore.Remove(0, sbErrore.Length);
                bool isErrorePagina = false;

                if (strPaginaCorrente != string.Empty)
                {
                    // FlagModifica -1 marks a page in the basket. The (int) cast throws when the
                    // lookup returns no integer, for example when no such page exists, and the
                    // catch turns that into errNoPageFound.
                    string sqlFlagModifica = "SELECT FlagModifica FROM tabWRK_Pagina WHERE IDSito=" + strIDSito + " AND IDPagina=" + strPaginaCorrente;
                    try
                    {
                        int intFlagModifica = (int)objDatabase.ExecuteScalar(sqlFlagModifica);
                        // Any non-empty Cestino parameter lets a basket page be rendered as a
                        // preview.
                        AnteprimaCestino = Request.QueryString["Cestino"];

                        //Pagina nel cestino: visibile solo in anteprima
                        if (intFlagModifica == -1 && (AnteprimaCestino == null || AnteprimaCestino == ""))
                        {
                            // The basket message differs between the editor and the published
                            // site.
                            if (isServerWeb)
                                sbErrore.Append(errBasketPage);
                            else
                                sbErrore.Append(errBasketPagePbl);
                            isErrorePagina = true;
                        }
                        else
                        {
                            // Completes the page query only on the success path; error paths leave
                            // it unfinished, and saltaXerrore keeps it from being executed.
                            sqlPagina.Append(strPaginaCorrente);
                        }
                    }
                    catch
                    {
                        sbErrore.Append(errNoPageFound);
                        isErrorePagina = true;
                    }

                    // Error box for a missing or basket page, in the same 200px centered layout as
                    // the home page error.
                    if (isErrorePagina)
                    {
                        strAllineamento = "center";
                        strLarghezza = "200px";
                        strContenuto = ErroriPagina(sbErrore.ToString(), isServerWeb);
                        sbErrore.Remove(0, sbErrore.Length);
                        saltaXerrore = true;
                    }
                }
            }

            // Counts the menu item rows of the site; it runs even after a page error, and its
            // result feeds the automatic-menu condition below.
            string sqlMenuOnlyHomePage = "SELECT count(1) FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_Menu.IDSito=" + strIDSito;
            menuOnlyHomePage = (int)objDatabase.ExecuteScalar(sqlMenuOnlyHomePage);
        }
        else
        {
            // A missing or non-numeric site id ends in the not-found box.
            strAllineamento = "center";
            strLarghezza = "200px";
            strContenuto = ErroriPagina(errNoPageFound, isServerWeb);
            saltaXerrore = true;
        }

        // Menus, breadcrumbs and page content are built only when no error box was produced.
        if (!saltaXerrore)
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT FlagInserisciAutomaticamente FROM tabWRK_Menu WHERE IDSito=");
            sb.Append(strIDSito);
            // Convert.ToString of a missing row gives an empty string, so a site without a menu
            // row gets no automatic menu.
            string strFlagInserisciAutomaticamente = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));

            sb.Remove(0, sb.Length);
            sb.Append("SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=");
            sb.Append(strIDSito);
            // Menu id as text, used by the contextual-menu branch to read style and orientation.
            string strIDMenuSito = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));

            //Inserimento automatico del menu
            if (strFlagInserisciAutomaticamente == "1" && menuOnlyHomePage != 1)
            {
                // Automatic insertion needs flag 1 and a menu item count other than 1. The tooltip
                // flag is applied to the dropdown items and to the breadcrumbs.
                int intFlagTooltip = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT FlagTooltip FROM tabWRK_Menu WHERE IDSito=" + strIDSito));
                // Making the table visible also keeps trMenu visible at the end of Page_Load.
                TableInserisciMenu.Visible = true;

                // Row 0 with one left-aligned cell is created first; the menu goes into
                // Rows[0].Cells[0] and the breadcrumb rows follow as rows 1 and 2.
                HtmlTableRow trMenuAuto = new HtmlTableRow();
                trMenuAuto.Style.Add(HtmlTextWriterStyle.TextAlign, "left");
                TableInserisciMenu.Rows.Add(trMenuAuto);
                HtmlTableCell tdMenuAuto = new HtmlTableCell();
                TableInserisciMenu.Rows[0].Cells.Add(tdMenuAuto);

                // With no menu row nothing is placed in the cell, but the breadcrumbs below are
                // still built.
                object objIDMenu = objDatabase.ExecuteScalar("SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSito);

                if (objIDMenu != null)
                {
                    int IDMenu = Convert.ToInt32(objIDMenu);
                    // FlagTendina 1 renders the whole tree as dropdown menus; any other value
                    // shows only the entries around the current page.
                    int intFlagTendina = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT FlagTendina FROM tabWRK_Menu WHERE IDMenu=" + IDMenu));

                    if (intFlagTendina == 1)
                    {
                        // Ordered by IDNode, so items appear in node order; loading the rows into
                        // a DataSet lets RecursivelyPopulate walk children in memory.
                        string sqlStringMenu = "SELECT tabWRK_VoceMenu.IDNode, tabWRK_VoceMenu.IDMenu, tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.IDNodePadre, tabWRK_VoceMenu.IDPagina,  tabWRK_VoceMenu.URL, tabWRK_VoceMenu.Target, tabWRK_Menu.IDSito FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_VoceMenu.IDMenu=" + IDMenu + " ORDER BY tabWRK_VoceMenu.IDNode";

                        // The adapter opens and closes its own connection from the connection
                        // string, apart from objDatabase's open connection.
                        OleDbDataAdapter objOleDbDataAdapterMenu = new OleDbDataAdapter(sqlStringMenu, objDatabase.ConnectionString);
                        DataSet objDataSetMenu = new DataSet();
                        objOleDbDataAdapterMenu.Fill(objDataSetMenu);

                        // Links parent IDNode to child IDNodePadre. Adding the relation also
                        // creates a constraint, so an IDNodePadre value absent from IDNode makes
                        // Add throw; null parents are accepted.
                        objDataSetMenu.Relations.Add("NodeRelation", objDataSetMenu.Tables[0].Columns["IDNode"], objDataSetMenu.Tables[0].Columns["IDNodePadre"]);

                        NormeLor objNormeLor = new NormeLor();
                        // The root group receives the top-level items; their submenus hang from
                        // each item's ChildGroup.
                        MenuGroup groupMenu = new MenuGroup();
                        objNormeLor.RootGroup = groupMenu;

                        foreach (DataRow row in objDataSetMenu.Tables[0].Rows)
                        {
                            // The root is the node whose IDNodePadre is null; only its direct
                            // children become top-level items, the root itself is skipped, and
                            // RecursivelyPopulate adds the deeper levels.
                            string strIDNodeRadice = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDNode FROM tabWRK_VoceMenu WHERE IDNodePadre IS NULL AND IDMenu=" + IDMenu));
                            if (row["IDNode"].ToString() != strIDNodeRadice && row["IDNodePadre"].ToString() == strIDNodeRadice)
                            {
                                MenuItem objItemMenu = new MenuItem();

                                objItemMenu.Text = row["VoceNode"].ToString();
                                // Top-level items use the Main CSS classes; submenu items get the
                                // Menu classes in RecursivelyPopulate.
                                objItemMenu.CssClass = "MainItem";
                                objItemMenu.CssClassOver = "MainItemOver";
                                objItemMenu.CssClassClicked = "MainItemClicked";

                                if (row["IDNode"].ToString() != strIDNodeRadice)
                                {
                                    // The stored URL is a script call with the address in
                                    // parentheses. With location('p.aspx') as an example, _blank
                                    // gives open('p.aspx'), _search gives
                                    // open('p.aspx','_search'), and any other target gives
                                    // location='p.aspx'.
                                    if (row["Target"].ToString() == "_blank")
                                    {
                                        objItemMenu.OnClientClick = row["URL"].ToString().Replace("location", "open");
                                    }
                                    else if (row["Target"].ToString() == "_search")
                                    {
                                        string action = row["URL"].ToString().Replace("location", "open");
                                        // The window name is inserted before the first closing
                                        // parenthesis; a URL with no ')' gives IndexOf -1 and
                                        // Insert throws.
                                        int str = action.IndexOf(')');
                                        action = action.Insert(str, ",'_search'");
                                        objItemMenu.OnClientClick = action;
                                    }
                                    else
                                    {
                                        objItemMenu.OnClientClick = row["URL"].ToString().Replace("(", "=").Replace(")", "");
                                    }
                                }

                                //ToolTip
                                if (intFlagTooltip == 1)
                                    objItemMenu.ToolTip = row["VoceNode"].ToString();

                                // The item joins the root group before its children are attached
                                // from the relation.
                                groupMenu.AddItem(objItemMenu);
                                RecursivelyPopulate(row, objItemMenu, intFlagTooltip);
                            }
                        }

                        // Style name cast straight to string: a null result leaves stile null,
                        // while a DBNull value would make the cast throw.
                        stile = (string)objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=" + IDMenu);
                        int intOrientamento = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT Orientamento FROM tabWRK_Menu WHERE IDMenu=" + IDMenu));

                        #region " Orizzontale - Verticale "
                        // Orientamento 1 stacks the top-level items vertically; 0 or any other
                        // value lays them out horizontally.
                        if (intOrientamento == 1)           //Verticale
                        {
                            objNormeLor.RootGroup.Flow = PresentationDirection.Vertical;
                        }
                        else                                //Orizzontale
                        {
                            objNormeLor.RootGroup.Flow = PresentationDirection.Horizontal;
                        }
                        #endregion

                        #region " Imposta file CSS "
                        // A style other than Default links a menu.css: in the editor the generated
                        // file of the IUC_Menu scheme, on the published site the file of the
                        // scheme folder named after the style. The random RND value keeps browsers
                        // from reusing a cached copy.
                        if (stile != "Default")
                        {
                            if (isServerWeb)
                            {
                                objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/IUC_Menu/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                            }
                            else
                            {
                                objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/" + stile + "/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                            }
                        }
                        else
                        {
                            // The Default style has no scheme file, so only hand-cursor rules for
                            // the three group classes are added inline.
                            strLinkCSS += "\n<style type=\"text/css\">.MenuGroup{cursor:hand;}.MainGroup{cursor:hand;}.MenuGroupDown{cursor:hand;}</style>\n";
                        }
                        #endregion

                        // Looks up the type 4 CSS row titled with this style and stores its id in
                        // MenuIdCss for the alignment query and the editor CSS generation.
                        if (stile != string.Empty && stile != "" && stile != null)
                            loadMenuIdCss(stile, true);

                        // The menu control is rendered into a string so it can become the inner
                        // HTML of the wrapper cell.
                        StringWriter stringWriterMenu = new StringWriter();
                        HtmlTextWriter htmlTextWriterMenu = new HtmlTextWriter(stringWriterMenu);
                        objNormeLor.RenderBeginTag(htmlTextWriterMenu); // Needs to be a TextWriter to render to
                        objNormeLor.RenderControl(htmlTextWriterMenu);

                        // A StringWriter keeps its text after Close and Dispose, so ToString
                        // further down still returns the rendered menu.
                        stringWriterMenu.Flush(); // Cleanup the things used to generate the MenuDisplay
                        htmlTextWriterMenu.Flush();
                        stringWriterMenu.Close();
                        htmlTextWriterMenu.Close();
                        stringWriterMenu.Dispose();
                        htmlTextWriterMenu.Dispose();

                        // Full-width wrapper table of 1px height, without padding or spacing, that
                        // shrinks to the menu's height.
                        HtmlTable tableMenu = new HtmlTable();
                        tableMenu.Style.Add(HtmlTextWriterStyle.Width, "100%");
                        tableMenu.Height = "1px";
                        tableMenu.CellPadding = 0;
                        tableMenu.CellSpacing = 0;

                        //Controllo tabella per impostazioni di Stile
                        string strStyle = string.Empty;
                        string strVoceMenuAlign = string.Empty;

                        // Alignment comes from the menu's CSS row only when MenuIdCss was found.
                        if (MenuIdCss != null && MenuIdCss != string.Empty && MenuIdCss != "")
                        {
                            // Property 23 of CSS type 12 on the menu's CSS row gives the cell
                            // alignment; the last non-null row wins, and no row leaves it empty.
                            string sqlStringMenuIdCss = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=" + MenuIdCss + " AND FlagTipoCss=12 AND IDProprietaCSS=23";
                            OleDbDataReader objOleDbDataReaderMenuIdCss = objDatabase.ExecuteQuery(sqlStringMenuIdCss);

                            while (objOleDbDataReaderMenuIdCss.Read())
                            {
                                if (!objOleDbDataReaderMenuIdCss.IsDBNull(0))
                                    strStyle = objOleDbDataReaderMenuIdCss.GetString(0);
                            }

                            objOleDbDataReaderMenuIdCss.Close();
                            objOleDbDataReaderMenuIdCss.Dispose();
                        }

                        HtmlTableRow trTableMenu = new HtmlTableRow();
                        tableMenu.Rows.Add(trTableMenu);
                        HtmlTableCell tdTableMenu = new HtmlTableCell();
                        tdTableMenu.Style.Add(HtmlTextWriterStyle.Width, "100%");
                        // The same alignment is used for the cell and, as an Align attribute, for
                        // the div around the menu.
                        strVoceMenuAlign = strStyle;

                        if (strStyle != string.Empty && strStyle != "" && strStyle != null)
                            tdTableMenu.Align = strStyle;

                        tdTableMenu.InnerHtml = stringWriterMenu.ToString();
                        tableMenu.Rows[0].Cells.Add(tdTableMenu);

                        // The rendered menu is wrapped in a div with class §TabellaMenu and hidden
                        // overflow, repeating the alignment as an attribute when one was found.
                        tableMenu.Rows[0].Cells[0].InnerHtml = "<div class=\"§TabellaMenu\" style=\"overflow:hidden;\" " + (strVoceMenuAlign != string.Empty ? "Align=\"" + strVoceMenuAlign + "\"" : "") + ">" + tableMenu.Rows[0].Cells[0].InnerHtml + "</div>";
                        TableInserisciMenu.Rows[0].Cells[0].Controls.Add(tableMenu);
                    }
                    else
                    {
                        // Node of the current page in the site's menu; Convert.ToInt32 turns a
                        // missing row into 0, which skips the contextual menu.
                        int intIDNodePagina = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDNode FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + strPaginaCorrente + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu"));

                        if (intIDNodePagina != 0)
                        {
                            // Contextual menu: the items are the children of the current page's
                            // node, or its siblings when it has none.
                            NormeLor objNormeLor = new NormeLor();
                            string sqlStringVoci = string.Empty;
                            OleDbDataReader objOleDbDataReaderVoci = null;

                            // Children of the current page's node, in node order.
                            sqlStringVoci = "SELECT tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.URL, tabWRK_VoceMenu.IDPagina, tabWRK_VoceMenu.Target, tabWRK_Menu.IDSito FROM tabWRK_VoceMenu,tabWRK_Menu WHERE tabWRK_VoceMenu.IDNodePadre=" + intIDNodePagina + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY tabWRK_VoceMenu.IDNode";
                            objOleDbDataReaderVoci = objDatabase.ExecuteQuery(sqlStringVoci);

                            // A leaf node has no children, so the children of its parent, its
                            // siblings, are listed instead. strIDNodePadre starts as the word
                            // null, so for a node without a parent the comparison IDNodePadre=null
                            // matches no rows and the menu stays empty.
                            if (!objOleDbDataReaderVoci.HasRows) // se è l'ultima voce di menu
                            {
                                string sqlStringPadre = "SELECT tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + strPaginaCorrente + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY tabWRK_VoceMenu.IDNode";
                                string strIDNodePadre = "null";
                                OleDbDataReader objOleDbDataReaderPadre = objDatabase.ExecuteQuery(sqlStringPadre);

                                while (objOleDbDataReaderPadre.Read())
                                {
                                    if (!objOleDbDataReaderPadre.IsDBNull(0))
                                        strIDNodePadre = Convert.ToString(objOleDbDataReaderPadre.GetInt32(0));
                                }

                                objOleDbDataReaderPadre.Close();
                                objOleDbDataReaderPadre.Dispose();

                                sqlStringVoci = "SELECT VOCEMENU.VoceNode, VOCEMENU.URL, VOCEMENU.IDPagina, VOCEMENU.Target, MENU.IDSito FROM tabWRK_VoceMenu VOCEMENU, tabWRK_Menu MENU WHERE VOCEMENU.IDNodePadre=" + strIDNodePadre + " AND VOCEMENU.IDMenu = MENU.IDMenu AND MENU.IDSito = " + strIDSito + " ORDER BY VOCEMENU.IDNode";
                                objOleDbDataReaderVoci = objDatabase.ExecuteQuery(sqlStringVoci);
                            }

                            // Flat menu: one root group of items and no child groups.
                            MenuGroup groupMenu = new MenuGroup();
                            objNormeLor.RootGroup = groupMenu;

                            while (objOleDbDataReaderVoci.Read())
                            {
                                MenuItem objItemMenu = new MenuItem();

                                objItemMenu.Text = objOleDbDataReaderVoci.GetString(0);
                                objItemMenu.CssClass = "MainItem";
                                objItemMenu.CssClassOver = "MainItemOver";
                                objItemMenu.CssClassClicked = "MainItemClicked";

                                // Same URL rewriting as the dropdown branch: _blank and _search
                                // become open calls, other targets an assignment to location.
                                if (objOleDbDataReaderVoci.GetString(3) == "_blank")
                                {
                                    objItemMenu.OnClientClick = objOleDbDataReaderVoci.GetString(1).Replace("location", "open");
                                }
                                else if (objOleDbDataReaderVoci.GetString(3) == "_search")
                                {
                                    string action = objOleDbDataReaderVoci.GetString(1).Replace("location", "open");
                                    int str = action.IndexOf(')');
                                    action = action.Insert(str, ",'_search'");
                                    objItemMenu.OnClientClick = action;
                                }
                                else
                                {
                                    objItemMenu.OnClientClick = objOleDbDataReaderVoci.GetString(1).Replace("(", "=").Replace(")", "");
                                }

                                // Here the tooltip is set from the label whatever the menu's
                                // FlagTooltip value is.
                                objItemMenu.ToolTip = objOleDbDataReaderVoci.GetString(0);

                                groupMenu.AddItem(objItemMenu);
                            }

                            objOleDbDataReaderVoci.Close();
                            objOleDbDataReaderVoci.Dispose();

                            // Style and orientation come from the site's menu id read before the
                            // automatic-menu test.
                            stile = (string)objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=" + strIDMenuSito);
                            int intOrientamento = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT Orientamento FROM tabWRK_Menu WHERE IDMenu=" + strIDMenuSito));

                            #region " Orizzontale - Verticale "
                            if (intOrientamento == 1)           //Verticale
                            {
                                objNormeLor.RootGroup.Flow = PresentationDirection.Vertical;
                            }
                            else                                //Orizzontale
                            {
                                objNormeLor.RootGroup.Flow = PresentationDirection.Horizontal;
                            }
                            #endregion

                            #region " Imposta file CSS "
                            // Same choice of CSS file or inline cursor rules as in the dropdown
                            // branch.
                            if (stile != "Default")
                            {
                                if (isServerWeb)
                                {
                                    objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/IUC_Menu/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                }
                                else
                                {
                                    objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/" + stile + "/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                }
                            }
                            else
                            {
                                strLinkCSS += "\n<style type=\"text/css\">.MenuGroup{cursor:hand;}.MainGroup{cursor:hand;}.MenuGroupDown{cursor:hand;}</style>\n";
                            }
                            #endregion

                            if (stile != string.Empty && stile != "" && stile != null)
                            {
                                // Same lookup as loadMenuIdCss in automatic mode, done inline; the
                                // last non-null IDCSS wins.
                                string sqlStringMenuStile = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + strIDSito + " AND TitoloCSS='" + stile + "' AND FlagTipoCSS=4";
                                OleDbDataReader objOleDbDataReaderMenuStile = objDatabase.ExecuteQuery(sqlStringMenuStile);

                                while (objOleDbDataReaderMenuStile.Read())
                                {
                                    if (!objOleDbDataReaderMenuStile.IsDBNull(0))
                                        MenuIdCss = Convert.ToString(objOleDbDataReaderMenuStile.GetInt32(0));
                                }

                                objOleDbDataReaderMenuStile.Close();
                                objOleDbDataReaderMenuStile.Dispose();
                            }

                            // The rendered text stays readable after the writers are closed and is
                            // used as the cell content below.
                            StringWriter stringWriterMenu = new StringWriter();
                            HtmlTextWriter htmlTextWriterMenu = new HtmlTextWriter(stringWriterMenu);
                            objNormeLor.RenderBeginTag(htmlTextWriterMenu); // Needs to be a TextWriter to render to
                            objNormeLor.RenderControl(htmlTextWriterMenu);

                            stringWriterMenu.Flush(); // Cleanup the things used to generate the MenuDisplay
                            htmlTextWriterMenu.Flush();
                            stringWriterMenu.Close();
                            htmlTextWriterMenu.Close();
                            stringWriterMenu.Dispose();
                            htmlTextWriterMenu.Dispose();

                            HtmlTable tableMenu = new HtmlTable();
                            tableMenu.Style.Add(HtmlTextWriterStyle.Width, "100%");
                            tableMenu.Height = "1px";
                            tableMenu.CellPadding = 0;
                            tableMenu.CellSpacing = 0;

                            //Controllo tabella per impostazioni di Stile
                            string strStyle = string.Empty;
                            string strVoceMenuAlign = string.Empty;

                            // Alignment is read from the menu's CSS row when one was found, as in
                            // the dropdown branch.
                            if (MenuIdCss != null && MenuIdCss != string.Empty && MenuIdCss != "")
                            {
                                string sqlStringMenuIdCss = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=" + MenuIdCss + " AND FlagTipoCss=12 AND IDProprietaCSS=23";
                                OleDbDataReader objOleDbDataReaderMenuIdCss = objDatabase.ExecuteQuery(sqlStringMenuIdCss);

                                while (objOleDbDataReaderMenuIdCss.Read())
                                {
                                    if (!objOleDbDataReaderMenuIdCss.IsDBNull(0))
                                        strStyle = objOleDbDataReaderMenuIdCss.GetString(0);
                                }

                                objOleDbDataReaderMenuIdCss.Close();
                                objOleDbDataReaderMenuIdCss.Dispose();
                            }

                            HtmlTableRow trTableMenu = new HtmlTableRow();
                            tableMenu.Rows.Add(trTableMenu);
                            HtmlTableCell tdTableMenu = new HtmlTableCell();
                            tdTableMenu.Style.Add(HtmlTextWriterStyle.Width, "100%");
                            strVoceMenuAlign = strStyle;

                            if (strStyle != string.Empty && strStyle != "" && strStyle != null)
                                tdTableMenu.Align = strStyle;

                            // The rendered menu becomes the cell content and is then wrapped in
                            // the §TabellaMenu div with the alignment attribute.
                            tdTableMenu.InnerHtml = stringWriterMenu.ToString();
                            tableMenu.Rows[0].Cells.Add(tdTableMenu);

                            tableMenu.Rows[0].Cells[0].InnerHtml = "<div class=\"§TabellaMenu\" style=\"overflow:hidden;\" " + (strVoceMenuAlign != string.Empty ? "Align=\"" + strVoceMenuAlign + "\"" : "") + ">" + tableMenu.Rows[0].Cells[0].InnerHtml + "</div>";
                            TableInserisciMenu.Rows[0].Cells[0].Controls.Add(tableMenu);
                        }
                    }
                }

                //BreadCrumbs
                ArrayList arrIDPageCrumb = new ArrayList();
                // Breadcrumbs collect page ids from the current page up through its ancestors,
                // current page first, and are shown in reverse.
                int intIDHomePageCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=" + strIDSito));

                // The current page is left out when it is the home page. Example: current page 7,
                // its node's parent belongs to page 3, whose node's parent belongs to page 1 with
                // no parent above: the list is 7, 3, 1 and the links show 1, 3, 7.
                if (intIDHomePageCrumb != Convert.ToInt32(strPaginaCorrente))
                    arrIDPageCrumb.Add(strPaginaCorrente);

                // Parent node of the current page's menu node; null or DBNull, when the page is
                // not in a menu or is a top node, adds no ancestors.
                object objIDNodePadreCrumb = objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + strPaginaCorrente + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu");

                if (objIDNodePadreCrumb != null && objIDNodePadreCrumb != DBNull.Value)
                {
                    // The parent node's page id is added and BreadCrumb continues upward from it.
                    int intIDPaginaPadreCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDPagina FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDNode=" + objIDNodePadreCrumb + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu"));
                    arrIDPageCrumb.Add(intIDPaginaPadreCrumb);
                    BreadCrumb(intIDPaginaPadreCrumb, arrIDPageCrumb, strIDSito);
                }

                HtmlTableRow trSpazioCrumb = new HtmlTableRow();
                // Row 1 is a 10px spacer and row 2 the breadcrumb row; tdCrumb is attached through
                // Rows[2] at the end.
                trSpazioCrumb.Height = "10px";
                HtmlTableCell tdSpazioCrumb = new HtmlTableCell();
                trSpazioCrumb.Cells.Add(tdSpazioCrumb);
                TableInserisciMenu.Rows.Add(trSpazioCrumb);

                HtmlTableRow trCrumb = new HtmlTableRow();
                TableInserisciMenu.Rows.Add(trCrumb);
                HtmlTableCell tdCrumb = new HtmlTableCell();

                HtmlTable tableCrumb = new HtmlTable();
                tableCrumb.CellPadding = 0;
                tableCrumb.CellSpacing = 0;
                HtmlTableRow trLinkCrumb = new HtmlTableRow();
                tableCrumb.Rows.Add(trLinkCrumb);

                // One link cell and one spacer cell 15 wide per crumb; the index Count - i - 1
                // walks the list from the topmost ancestor down to the current page.
                for (int indexCrumb = 0; indexCrumb < arrIDPageCrumb.Count; indexCrumb++)
                {
                    HtmlTableCell tdLinkCrumb = new HtmlTableCell();
                    HyperLink hlCrumb = new HyperLink();
                    hlCrumb.Style.Add(HtmlTextWriterStyle.TextDecoration, "none");

                    // When the site has a menu style, font family and size come from properties 19
                    // and 20 of CSS type 3 on the style's type 4 CSS row; without a family Times
                    // New Roman is used, and the colour is black.
                    if (objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSito) != null)
                    {
                        string strStileCrumb = Convert.ToString(objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSito));
                        int intIDCSSCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE FlagTipoCss=4 AND IDSito=" + strIDSito + " AND TitoloCSS='" + strStileCrumb + "'"));

                        string sqlFontCrumb = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE FlagTipoCss=3 AND IDCSS=" + intIDCSSCrumb + " AND IDProprietaCSS=19";
                        if (objDatabase.ExecuteScalar(sqlFontCrumb) != null)
                            hlCrumb.Style.Add(HtmlTextWriterStyle.FontFamily, Convert.ToString(objDatabase.ExecuteScalar(sqlFontCrumb)));
                        else
                            hlCrumb.Style.Add(HtmlTextWriterStyle.FontFamily, "Times New Roman");

                        string sqlSizeCrumb = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE FlagTipoCss=3 AND IDCSS=" + intIDCSSCrumb + " AND IDProprietaCSS=20";
                        if (objDatabase.ExecuteScalar(sqlSizeCrumb) != null)
                            hlCrumb.Style.Add(HtmlTextWriterStyle.FontSize, Convert.ToString(objDatabase.ExecuteScalar(sqlSizeCrumb)));

                        hlCrumb.Style.Add(HtmlTextWriterStyle.Color, "black");
                    }

                    string strVoceCrumb = string.Empty;
                    string strURLCrumb = string.Empty;
                    // The list holds a string for the current page and integers for the ancestors;
                    // both concatenate into the SQL text the same way.
                    OleDbDataReader objOleDbDataReaderCrumb = objDatabase.ExecuteQuery("SELECT tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.URL FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + arrIDPageCrumb[arrIDPageCrumb.Count - indexCrumb - 1] + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY tabWRK_VoceMenu.IDNode");

                    while (objOleDbDataReaderCrumb.Read())
                    {
                        if (!objOleDbDataReaderCrumb.IsDBNull(0))
                        {
                            strVoceCrumb = objOleDbDataReaderCrumb.GetString(0);
                            hlCrumb.Text = strVoceCrumb;
                            if (intFlagTooltip == 1)
                                hlCrumb.ToolTip = strVoceCrumb;
                        }

                        // The current page's crumb gets a label but no link. The address is cut
                        // from the stored call: in location('p.aspx') '(' sits at 8 and ')' at 17,
                        // so Substring(10, 6) gives p.aspx without the quotes.
                        if (!objOleDbDataReaderCrumb.IsDBNull(1) && Convert.ToString(arrIDPageCrumb[arrIDPageCrumb.Count - indexCrumb - 1]) != strPaginaCorrente)
                        {
                            strURLCrumb = objOleDbDataReaderCrumb.GetString(1);
                            strURLCrumb = strURLCrumb.Substring(strURLCrumb.IndexOf('(') + 2, strURLCrumb.IndexOf(')') - strURLCrumb.IndexOf('(') - 3);
                            hlCrumb.NavigateUrl = strURLCrumb;
                        }
                    }

                    objOleDbDataReaderCrumb.Close();
                    objOleDbDataReaderCrumb.Dispose();

                    // Each link sits in its own cell, followed by a fixed spacer cell.
                    hlCrumb.Style.Add("width", "100%");
                    tdLinkCrumb.Controls.Add(hlCrumb);
                    tableCrumb.Rows[0].Cells.Add(tdLinkCrumb);
                    HtmlTableCell tdSpazioLinkCrumb = new HtmlTableCell();
                    tdSpazioLinkCrumb.Width = "15";
                    tableCrumb.Rows[0].Cells.Add(tdSpazioLinkCrumb);
                }

                // Rows[2] is the crumb row added above, after the menu row and the spacer row.
                TableInserisciMenu.Rows[2].Cells.Add(tdCrumb);
                TableInserisciMenu.Rows[2].Cells[0].Controls.Add(tableCrumb);
            }

            TableRow trTable1 = new TableRow();
            TableCell tdTable1 = new TableCell();
            Table1.Rows.Add(trTable1);
            Table1.Rows[0].Cells.Add(tdTable1);

            // Page query and assembly; an exception is swallowed and leaves strContenuto and the
            // other outputs as they were at that point.
            try
            {
                string strNomeSitoMeta = string.Empty;
                string strTitoloPagina = string.Empty;
                string strDescrizione = string.Empty;
                string strParoleChiave = string.Empty;
                string strMail = string.Empty;
                string strAutore = string.Empty;
                int intCSSText = 0;
                int intCSSLink = 0;
                int intCSSPage = 0;
                int intCSSTabelle = 0;
                string strBackgroundAudio = string.Empty;
                string strSetCaratteri = string.Empty;
                int intAudioLoop = 0;
                string strIDtrnsIn = string.Empty;
                string strTimetrnsEnter = string.Empty;
                string strIDtrnsOut = string.Empty;
                string strTimetrnsExit = string.Empty;
                string strGeneratore = string.Empty;

                // The completed page query; its row drives the content, banners, CSS, meta and
                // title.
                OleDbDataReader objOleDbDataReaderPagina = objDatabase.ExecuteQuery(sqlPagina.ToString());

                while (objOleDbDataReaderPagina.Read())
                {
                    // strIDPagina becomes the id read from the row, so later steps use the
                    // resolved page, which is the home page when none was requested.
                    strIDPagina = Convert.ToString(objOleDbDataReaderPagina.GetInt32(1));

                    // A null Larghezza gives an empty width, which leaves the container widths
                    // unchanged.
                    if (!objOleDbDataReaderPagina.IsDBNull(10))
                        strLarghezza = objOleDbDataReaderPagina.GetString(10);
                    else
                        strLarghezza = "";

                    // GetValue(9).ToString() gives an empty string for DBNull content. MarkToHtml
                    // expands the placeholder tags, with the current page passed both as the page
                    // to append and as the running page.
                    string strContenutoPagina = objOleDbDataReaderPagina.GetValue(9).ToString();
                    strContenutoPagina = MarkToHtml(strContenutoPagina, isServerWeb, strIDSito, strIDPagina, strPaginaCorrente, strPaginaCorrente);

                    //Banner
                    ManageTAG objManageTAG = new ManageTAG();
                    ArrayList arrFiltriTAG = new ArrayList();
                    // Banners: DIV tags named iuc_banner get a numbered id inserted after the tag
                    // name and lose the iuc_classRotator class. Example: the DIV at index 2 of the
                    // tag list becomes a tag starting DIV id="iuc_banner_2". Replace acts on the
                    // whole content, so identical tag texts change together.
                    arrFiltriTAG.Add("DIV");
                    objManageTAG.FiltriTAG = arrFiltriTAG;
                    ArrayList arrTAG = objManageTAG.TAGList(strContenutoPagina);

                    for (int indexTAG = 0; indexTAG < arrTAG.Count; indexTAG++)
                    {
                        string strTagName = ((ManageTAG.TAGStruct)arrTAG[indexTAG]).TagName;
                        string strTagValue = ((ManageTAG.TAGStruct)arrTAG[indexTAG]).value;

                        if (objManageTAG.getAttribute(strTagValue, "name") == "iuc_banner")
                            strContenutoPagina = strContenutoPagina.Replace(strTagValue, strTagValue.Replace(strTagName, strTagName + " id=\"iuc_banner_" + indexTAG + "\"").Replace("class=iuc_classRotator", ""));
                    }

                    // The tag list is rebuilt because the first pass changed the tag texts; the
                    // second pass reads the attributes from the updated tags.
                    arrTAG = objManageTAG.TAGList(strContenutoPagina);

                    for (int indexBanner = 0; indexBanner < arrTAG.Count; indexBanner++)
                    {
                        string strBannerTag = ((ManageTAG.TAGStruct)arrTAG[indexBanner]).value;

                        if (objManageTAG.getAttribute(strBannerTag, "name") == "iuc_banner")
                        {
                            // Banner options come from the custom attributes iucScroll and
                            // iucClose and from the top, left and position parts of the inline
                            // style.
                            string strScroll = objManageTAG.getAttribute(strBannerTag, "iucScroll");
                            string strClose = objManageTAG.getAttribute(strBannerTag, "iucClose");
                            string strIDBanner = objManageTAG.getAttribute(strBannerTag, "id");
                            string strStyleBanner = objManageTAG.getAttribute(strBannerTag, "style");
                            string strTop = objManageTAG.getStyleAttribute(strStyleBanner, "top");
                            string strLeft = objManageTAG.getStyleAttribute(strStyleBanner, "left");
                            string strPosition = objManageTAG.getStyleAttribute(strStyleBanner, "position");

                            // iucClose 1 queues an addCloseButton call for this banner id.
                            if (strClose == "1")
                                strBannerScript = strBannerScript + "addCloseButton(\"" + strIDBanner + "\"); ";

                            // iucScroll 1 makes the banner follow scrolling. Missing top, left and
                            // position are appended to the inline style as 0px, 0px and absolute,
                            // and the top value becomes the offset scrollingDiv adds to the scroll
                            // position: with top 20px the banner sits at scroll offset plus 20
                            // after each scroll event.
                            if (strScroll == "1")
                            {
                                string strStyleAdd = "";
                                bool isStyleAdd = false;

                                if (strTop == "")
                                {
                                    strStyleAdd += "top:0px;";
                                    strTop = "0px";
                                    isStyleAdd = true;
                                }
                                if (strLeft == "")
                                {
                                    strStyleAdd += "left:0px;";
                                    strLeft = "0px";
                                    isStyleAdd = true;
                                }
                                if (strPosition == "")
                                {
                                    strStyleAdd += "position:absolute;";
                                    isStyleAdd = true;
                                }

                                // The missing declarations are appended right after the existing
                                // style text inside the tag.
                                if (isStyleAdd)
                                    strContenutoPagina = strContenutoPagina.Replace(strBannerTag, strBannerTag.Replace(strStyleBanner, strStyleBanner + strStyleAdd));

                                // Each handler embeds its banner id and top offset as literals and
                                // is registered right after being assigned, so reusing the name
                                // func still gives one handler per banner; the event name is
                                // scroll with addEventListener and onscroll otherwise.
                                strBannerScript = strBannerScript + " func = function (e) { scrollingDiv( \"" + strIDBanner + "\", \"" + strTop + "\"); }; var evName = (document.addEventListener) ? \"scroll\" : \"onscroll\";  iuc_addEvent(window, evName, func); ";
                            }
                        }
                    }

                    // When a banner call was queued, the helper functions are defined, the calls
                    // are wrapped in a script element, and iuc_getElementById is copied into
                    // strGeneralScript if that is still empty.
                    if (strBannerScript != "" && strBannerScript != null && strBannerScript != string.Empty)
                    {
                        // t returns the vertical scroll offset through whichever property the
                        // browser offers, iuc_addEvent attaches a handler with addEventListener,
                        // attachEvent or by chaining an existing property handler, scrollingDiv
                        // moves a div to the offset plus its top, and hideDiv hides it.
                        strBannerScript0 = "<script type=\"text/javascript\"> function t(){var r;if(window.innerHeight){r=window.pageYOffset;}else if(document.documentElement&&document.documentElement.scrollTop){r=document.documentElement.scrollTop;}else if(document.body){r=document.body.scrollTop;}if(r<0)r=0;return r;};function iuc_addEvent(l,f,g){if(l.addEventListener){l.addEventListener(f,g,false);}else if(l.attachEvent){l.attachEvent(f,g);}else{if(l[f]!=null&&l[f]!=\"\"&&l[f]!=\"undefined\"){var m=l[f];l[f]=function(e){m(e);l[g]();};}else{l[f]=g;}}};function scrollingDiv(k,o){var n=iuc_getElementById(k).style;n.top=t();if(o){n.top=parseInt(n.top)+parseInt(o);}};function hideDiv(k){var c=iuc_getElementById(k);if(c.style){c.style.display=\"none\";}} </script>";
                        // addCloseButton wraps the banner content in a table whose top row holds a
                        // small x calling hideDiv. A pixel height grows by 10 for that row while
                        // percent heights stay, and an existing class and width or height move to
                        // an inner div around the old content.
                        strBannerScript0 += " <script type=\"text/javascript\">function addCloseButton(idN)  {var eDiv = iuc_getElementById(idN);var oldWidthHeight = \"style=\\\" overflow: hidden;\";var pass = \"0\";  if (eDiv.style){if (eDiv.style.width){oldWidthHeight += \"width:\" + eDiv.style.width + \";\";pass = \"1\";}if (eDiv.style.height){oldWidthHeight += \"height:\" + eDiv.style.height + \";\";pass = \"1\";}}  if (pass == \"1\"){oldWidthHeight += \"\\\"\";}else{oldWidthHeight = \"\";}  if (eDiv.style){if (eDiv.style.height){if (eDiv.style.height.indexOf(\"%\") < 0){eDiv.style.height = parseInt(eDiv.style.height) + 10 + \"px\";}} else{eDiv.style.height = \"10px\";}}  oldDivValue = eDiv.innerHTML;  if (eDiv.className){oldDivValue = \"<div class=\\\"\" + eDiv.className + \"\\\" \" + oldWidthHeight + \">\" + oldDivValue + \"</div>\"; eDiv.removeAttribute(\"className\");}  eDiv.innerHTML = \"<table style=\\\"width: 100%\\\" cellspacing=0 cellpadding=0><tr><td style=\\\"width: 100%; height: 10px\\\"><div style=\\\"vertical-align: top; overflow: hidden; height: 10px;\\\" ><table style=\\\"width: 100%\\\" cellspacing=0 cellpadding=0><tr><td align=right style=\\\"vertical-align: top; width: 100%; height: 10px; background-color: #c0c0c0\\\"><font face=arial size=1 style=\\\"cursor: pointer; vertical-align: top; height: 10px;\\\" onclick=\\\"hideDiv('\" + idN + \"');\\\">x&nbsp;</font></td></tr></table></div></td></tr><tr><td style=\\\"width: 100%; height: 100%\\\">\" + oldDivValue + \"</td></tr></table>\";}</script> ";
                        strBannerScript = "<script type=\"text/javascript\">" + strBannerScript + "</script>";

                        if (strGeneralScript == "" || strGeneralScript == null || strGeneralScript == string.Empty)
                            strGeneralScript = strGeneralScriptProtected;
                    }

                    // Width attribute of the content table, set only when a width is stored.
                    string strWidthTable = "";
                    if (strLarghezza != "" && strLarghezza != string.Empty && strLarghezza != null)
                        strWidthTable = "width=\"" + strLarghezza + "\"";

                    // Null columns keep the empty or 0 defaults declared before the loop.
                    if (!objOleDbDataReaderPagina.IsDBNull(2))
                        strNomeSitoMeta = objOleDbDataReaderPagina.GetString(2);
                    if (!objOleDbDataReaderPagina.IsDBNull(3))
                        strTitoloPagina = objOleDbDataReaderPagina.GetString(3);
                    if (!objOleDbDataReaderPagina.IsDBNull(4))
                        strDescrizione = objOleDbDataReaderPagina.GetString(4);
                    if (!objOleDbDataReaderPagina.IsDBNull(5))
                        strSetCaratteri = objOleDbDataReaderPagina.GetString(5);
                    if (!objOleDbDataReaderPagina.IsDBNull(6))
                        strParoleChiave = objOleDbDataReaderPagina.GetString(6);
                    if (!objOleDbDataReaderPagina.IsDBNull(7))
                        strMail = objOleDbDataReaderPagina.GetString(7);
                    if (!objOleDbDataReaderPagina.IsDBNull(8))
                        strAutore = objOleDbDataReaderPagina.GetString(8);
                    if (!objOleDbDataReaderPagina.IsDBNull(11))
                        strAllineamento = objOleDbDataReaderPagina.GetString(11);
                    if (!objOleDbDataReaderPagina.IsDBNull(13))
                        strBackgroundAudio = objOleDbDataReaderPagina.GetString(13);
                    if (!objOleDbDataReaderPagina.IsDBNull(14))
                        intAudioLoop = objOleDbDataReaderPagina.GetInt32(14);

                    // AudioLoop 1 becomes -1, the bgsound value for endless repetition; other
                    // values are written as they are.
                    if (intAudioLoop == 1)
                        intAudioLoop = -1;

                    if (strBackgroundAudio != "" && strBackgroundAudio != string.Empty && strBackgroundAudio != null)
                        strBGSound = "<bgsound src=\"" + strBackgroundAudio + "\" loop=\"" + intAudioLoop + "\">";

                    // Style ids: TextFont (12) for text, StileCSSLink (15) for links,
                    // StileCSSScrollBar (16) passed as the page style and StileTabelle (17) for
                    // tables.
                    if (!objOleDbDataReaderPagina.IsDBNull(12))
                        intCSSText = objOleDbDataReaderPagina.GetInt32(12);
                    if (!objOleDbDataReaderPagina.IsDBNull(15))
                        intCSSLink = objOleDbDataReaderPagina.GetInt32(15);
                    if (!objOleDbDataReaderPagina.IsDBNull(16))
                        intCSSPage = objOleDbDataReaderPagina.GetInt32(16);
                    if (!objOleDbDataReaderPagina.IsDBNull(17))
                        intCSSTabelle = objOleDbDataReaderPagina.GetInt32(17);
                    // Transition ids and times are turned into strings for MetaReturn; null
                    // columns leave them empty.
                    if (!objOleDbDataReaderPagina.IsDBNull(18))
                        strIDtrnsIn = Convert.ToString(objOleDbDataReaderPagina.GetInt32(18));
                    if (!objOleDbDataReaderPagina.IsDBNull(19))
                        strTimetrnsEnter = Convert.ToString(objOleDbDataReaderPagina.GetInt32(19));
                    if (!objOleDbDataReaderPagina.IsDBNull(20))
                        strIDtrnsOut = Convert.ToString(objOleDbDataReaderPagina.GetInt32(20));
                    if (!objOleDbDataReaderPagina.IsDBNull(21))
                        strTimetrnsExit = Convert.ToString(objOleDbDataReaderPagina.GetInt32(21));
                    if (!objOleDbDataReaderPagina.IsDBNull(22))
                        strGeneratore = objOleDbDataReaderPagina.GetString(22);

                    //Titolo della finestra
                    if (strNomeSito.Length > 40)
                        strNomeSito = strNomeSito.Substring(0, 40);

                    string strVoceMenuPagina = string.Empty;
                    try
                    {
                        string sqlVoceMenuPagina = "SELECT tabWRK_VoceMenu.VoceNode FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_Menu.IDSito=" + strIDSito + " AND IDPagina=" + strIDPagina;
                        // A failed lookup or a missing row leaves the label empty, and the stored
                        // TitoloPagina is used instead.
                        strVoceMenuPagina = (string)objDatabase.ExecuteScalar(sqlVoceMenuPagina);
                    }
                    catch
                    { }

                    // The page's menu label, when found, takes precedence over the stored page
                    // title.
                    strTitoloPagina = strVoceMenuPagina != null && strVoceMenuPagina != "" && strVoceMenuPagina != string.Empty ? strVoceMenuPagina : strTitoloPagina;

                    if (strTitoloPagina.Length > 40)
                        strTitoloPagina = strTitoloPagina.Substring(0, 40);

                    // Example: site name Alpha and menu label Contacts give the title Alpha |
                    // Contacts.
                    strTitolo = strNomeSito + " | " + strTitoloPagina;

                    // Editor only: make sure the IUC_Menu scheme folders and an empty menu.css
                    // exist, refresh the temporary CSS copy, then regenerate menu.css from the
                    // menu's CSS row. Each step has its own empty catch, so one failure does not
                    // stop the others.
                    if (isServerWeb)
                    {
                        try
                        {
                            // The folders are created one level at a time, with an empty menu.css
                            // written at the deepest level.
                            string dirIUCMenu = Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu";

                            if (!Directory.Exists(dirIUCMenu))
                            {
                                Directory.CreateDirectory(dirIUCMenu);
                                objApplication.ApplicationDoEvents();
                                Directory.CreateDirectory(dirIUCMenu + @"\NormeLor");
                                objApplication.ApplicationDoEvents();
                                Directory.CreateDirectory(dirIUCMenu + @"\NormeLor\styles");
                                objApplication.ApplicationDoEvents();
                                StreamWriter objStreamWriterMenuCss = File.CreateText(dirIUCMenu + @"\NormeLor\styles\menu.css");
                                objStreamWriterMenuCss.Close();
                                objStreamWriterMenuCss.Dispose();
                                objApplication.ApplicationDoEvents();
                            }
                        }
                        catch
                        { }

                        try
                        {
                            // Refreshes the site's temporary CSS copy under the root for the
                            // current site.
                            ManageFileCss objManageFileCssClone = new ManageFileCss(Resource.ConnectionString);
                            objManageFileCssClone.CloneCssTemp(ServerMapPath, strIDSito);
                        }
                        catch
                        { }

                        try
                        {
                            if (MenuIdCss != null && MenuIdCss != "" && MenuIdCss != string.Empty)
                            {
                                // createMenuPath(stile) also creates the folder chain of the
                                // style's own scheme; the generated file is written under
                                // IUC_Menu, which is the CssFile the editor uses.
                                createMenuPath(stile);
                                string strMenuCssFile = ServerMapPath + @"\SymeZaControls\Menu\Schemes\IUC_Menu\NormeLor\styles\menu.css";
                                ManageFileCss objManageFileCssMenu = new ManageFileCss(Resource.ConnectionString);
                                objManageFileCssMenu.CreateMenuCssFile(strMenuCssFile.Replace("/", @"\"), MenuIdCss, objDatabase, "-1", "");
                            }
                        }
                        catch
                        { }
                    }

                    // Site stylesheet ../File/S{site}/Default.css with a random RND value,
                    // appended after any menu style rules already in strLinkCSS.
                    strLinkCSS = strLinkCSS + "<link href=\"../File/S" + strIDSito + "/Default.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000) + "\" rel=\"stylesheet\" type=\"text/css\" />";

                    // Reset before CreazioneCSS, which may set it to the text style's title.
                    CssTextInPage = "";
                    CreazioneCSS(strIDSito, intCSSText, intCSSLink, intCSSPage, intCSSTabelle);

                    // The content is wrapped in a font element whose class is that title.
                    if (CssTextInPage != "" && CssTextInPage != string.Empty && CssTextInPage != null)
                        strContenutoPagina = "<font class=\"" + CssTextInPage + "\">" + strContenutoPagina + "</font>";

                    string strHeaderDemo = string.Empty;

                    // For version 9999 a header row from the Demo texts, Header in the editor and
                    // HeaderWeb when published, tops the content table; a failed lookup leaves no
                    // header row.
                    if (strVersion == "9999")
                    {
                        try
                        {
                            string strNomeControlloDemo = string.Empty;
                            if (isServerWeb)
                                strNomeControlloDemo = "Header";
                            else
                                strNomeControlloDemo = "HeaderWeb";

                            // Reads the current language column for the Demo control chosen by the
                            // environment.
                            string sqlHeaderDemo = "SELECT " + strColonnaLingua + " FROM tabSUP_Testo WHERE WebForm='Demo' AND NomeControllo = '" + strNomeControlloDemo + "' AND " + strColonnaLingua + " IS NOT NULL";
                            strHeaderDemo = "<tr><td align=\"center\" width=\"100%\" height=\"30\" style=\"border-bottom:solid #1373D2; border-bottom-width:2px;border-top:solid #1373D2; border-top-width:2px;\">" + (string)objDatabase.ExecuteScalar(sqlHeaderDemo) + "</td></tr>";
                        }
                        catch
                        { }

                        // The content table fills the height of its container and uses the stored
                        // width when there is one.
                        strContenuto = "<table " + strWidthTable + " style=\"border-collapse:collapse; height:100%;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">" + strHeaderDemo + "<tr><td valign=\"top\">" + strContenutoPagina + "</td></tr></table>";
                    }
                    else
                    {
                        strContenuto = "<table " + strWidthTable + " style=\"border-collapse:collapse; height:100%;\" cellpadding=\"0\" cellspacing=\"0\"><tr><td valign=\"top\">" + strContenutoPagina + "</td></tr></table>";
                    }

                    // Meta tags and transition markup built from the page row's site fields.
                    strMeta = MetaReturn(strNomeSitoMeta, strDescrizione, strSetCaratteri, strParoleChiave, strMail, strAutore, strIDtrnsIn, strTimetrnsEnter, strIDtrnsOut, strTimetrnsExit, strGeneratore);
                    // Declares the site and page ids for client scripts; the mail form reads them
                    // when it builds its post address.
                    strGlobalJS = "<script type=\"text/javascript\">var iuc_global_idSite; var iuc_global_idPage; try { iuc_global_idSite=" + strIDSito + "; } catch(e) {} try { iuc_global_idPage=" + strIDPagina + "; } catch(e) {} </script>";
                }

                objOleDbDataReaderPagina.Close();
                objOleDbDataReaderPagina.Dispose();
            }
            catch
            { }
        }

        // A non-empty width is applied to the outer table and the content cell, which also get
        // full height; the error boxes use 200px.
        if (strLarghezza != "" && strLarghezza != string.Empty && strLarghezza != null)
        {
            TableContainer.Width = strLarghezza;
            TDContent.Width = strLarghezza;
            TableContainer.Style.Add(HtmlTextWriterStyle.Height, "100%");
            TDContent.Style.Add(HtmlTextWriterStyle.Height, "100%");
        }

        TableContainer.Align = strAllineamento;

        // The menu row is hidden when no automatic menu made TableInserisciMenu visible.
        if (!TableInserisciMenu.Visible)
            trMenu.Visible = false;

        //Statistiche
        try
        {
            // Statistics apply only when the snippet text names a specific provider; the title is
            // then replaced by a fixed string and the site's Link/language.js is included.
            if (iuc_str_ss != string.Empty && iuc_str_ss != null && iuc_str_ss != "" && iuc_str_ss.ToLower().IndexOf("shinystat") > -1)
            {
                strTitolo = "symeza";
                strGlobalJS = strGlobalJS + "<script language=JavaScript src=\"../File/S" + strIDSito + "/Link/language.js\" type=text/javascript></script>";
                string strPaginaSS = string.Empty;

                // The language text picks the label set: one host marker selects Italian labels,
                // the other English ones, by page id; a page id not listed gets an empty label.
                if (iuc_str_ss_lang.ToLower().IndexOf("portal.sitepages.example:10080") > -1)
                {
                    switch (strIDPagina)
                    {
                        case "1":
                            strPaginaSS = "Homepage_IT";
                            break;
                        case "2":
                            strPaginaSS = "Prodotto";
                            break;
                        case "3":
                            strPaginaSS = "Acquista";
                            break;
                        case "4":
                            strPaginaSS = "Assistenza";
                            break;
                        case "6":
                            strPaginaSS = "ChiSiamo";
                            break;
                        case "7":
                            strPaginaSS = "FAQ_IT";
                            break;
                        case "13":
                            strPaginaSS = "Download_IT";
                            break;
                        case "19":
                            strPaginaSS = "Prova";
                            break;
                        case "20":
                            strPaginaSS = "Utilizzo";
                            break;
                        case "21":
                            strPaginaSS = "Contatti";
                            break;
                        case "32":
                            strPaginaSS = "AreaClienti";
                            break;
                        case "40":
                            strPaginaSS = "Messaggio";
                            break;
                    }
                }
                else if (iuc_str_ss_lang.ToLower().IndexOf("portal.sitepages.example:10081") > -1)
                {
                    switch (strIDPagina)
                    {
                        case "1":
                            strPaginaSS = "Homepage_EN";
                            break;
                        case "2":
                            strPaginaSS = "Product";
                            break;
                        case "3":
                            strPaginaSS = "Purchase";
                            break;
                        case "4":
                            strPaginaSS = "Support";
                            break;
                        case "6":
                            strPaginaSS = "AboutUs";
                            break;
                        case "7":
                            strPaginaSS = "FAQ_EN";
                            break;
                        case "13":
                            strPaginaSS = "Download_EN";
                            break;
                        case "19":
                            strPaginaSS = "Trial";
                            break;
                        case "20":
                            strPaginaSS = "Use";
                            break;
                        case "21":
                            strPaginaSS = "Contact";
                            break;
                        case "32":
                            strPaginaSS = "Customer";
                            break;
                        case "40":
                            strPaginaSS = "Message";
                            break;
                    }
                }
                else
                {
                    // Without either host marker the snippet is dropped.
                    iuc_str_ss = string.Empty;
                }

                // The label fills {0} and {1}, e.g. page 2 with the first marker gives Prodotto in
                // both; a malformed format string throws and the catch clears the snippet.
                iuc_str_ss = string.Format(iuc_str_ss, strPaginaSS, strPaginaSS);
            }
        }
        catch
        {
            iuc_str_ss = string.Empty;
        }

        //Script del modulo di invio mail
        string strMailScript = getMailScript(strIDSito, strIDPagina);

        // The iuc_getElementById helper is added when mail code is present and the banner path has
        // not already included it.
        if (strMailScript != string.Empty && strGeneralScript.ToLower().IndexOf("iuc_getelementbyid") < 0)
            strGeneralScript += strGeneralScriptProtected;

        // The mail script and the swfFix include always come after the helper function they may
        // call.
        strGeneralScript += strMailScript;
        strGeneralScript += "<script type=\"text/javascript\" src=\"../Javascripts/swfFix.js\"></script>";

        // The connection is closed last; no database helper runs after this step.
        objDatabase.CloseConnection();
        objDatabase.Dispose();
    }
    #endregion

    #region " Metodi "

    /// <summary>
    /// Returns the text from the first startString found at or after start up to and including the
    /// first character of the next stopString, or an empty string when startString is absent.
    /// Example: Mid("a&lt;img x&gt;b", "&lt;img", "&gt;", 0) gives &lt;img x&gt;.
    /// </summary>
    public static string Mid(String param, String startString, String stopString, int start)
    {
        int startIndex;
        int endIndex;
        string result = "";

        startIndex = param.IndexOf(startString, start);

        if (startIndex != -1)
        {

            endIndex = param.IndexOf(stopString, startIndex);
            // With a longer stopString only its first character is kept: stop _IUCWEBMENU on
            // NAME=5|2_IUCWEBMENU> gives NAME=5|2_. A missing stopString leaves endIndex at -1 and
            // Substring throws.
            result = param.Substring(startIndex, endIndex - startIndex + 1);
        }

        return result;
    }

    private void RecursivelyPopulate(System.Data.DataRow dbRow,
                                   MenuItem item, int FlagTolltip)
    {
        MenuGroup group = new MenuGroup();
        // Builds the submenu of one item: the children of dbRow through NodeRelation, with the
        // submenu CSS classes, the same URL rewriting as top-level items and, with FlagTolltip 1,
        // a tooltip, recursing into each child.
        group.CssClass = "MenuGroupDown";

        foreach (DataRow row in dbRow.GetChildRows("NodeRelation"))
        {           
            MenuItem subItem = new MenuItem();
            subItem.Text = row["VoceNode"].ToString();
            subItem.CssClass = "MenuItem";
            subItem.CssClassOver = "MenuItemOver";
            subItem.CssClassDisabled = "MenuItemDisabled";
            subItem.CssClassClicked = "MenuItemClicked";

            if (row["Target"].ToString() == "_blank")
            {                
                // Same rewriting as the top level: location('p.aspx') becomes open('p.aspx') for
                // _blank, open('p.aspx','_search') for _search, and location='p.aspx' otherwise.
                subItem.OnClientClick = row["URL"].ToString().Replace("location", "open");
            }
            else if (row["Target"].ToString() == "_search")
            {
                string action = row["URL"].ToString().Replace("location", "open");
                int str = action.IndexOf(')');
                action = action.Insert(str, ",'_search'");
                subItem.OnClientClick = action;
            }
            else
            {
                subItem.OnClientClick = row["URL"].ToString().Replace("(", "=").Replace(")", "");
            }

            //ToolTip
            if (FlagTolltip == 1)
                subItem.ToolTip = row["VoceNode"].ToString();

            group.AddItem(subItem);
            // Recursion depth follows the depth of the node tree below dbRow.
            RecursivelyPopulate(row, subItem, FlagTolltip); // to coll children
        }

        // The group becomes item.ChildGroup only when it has items, so leaf items get no empty
        // submenu.
        if (group.Items.Count > 0)
        {
            item.ChildGroup = group;
        }
    }

    //Metodo MetaReturn
    private string MetaReturn(string NomeSito, string Descrizione, string SetCaratteri, string ParoleChiave, string Mail, string Autore,
                            string IDtrnsIn, string TimetrnsEnter, string IDtrnsOut, string TimetrnsExit,
                            string Generatore)
    {
        // Builds head markup in a fixed order: decoded character-set text, transition effects,
        // Keywords, generator, Reply-to, Description and Abstract from the same text, then Owner
        // and Author from the same text; empty inputs are skipped. In the character-set text **1,
        // **2 and **3 stand for <, " and >, so **1meta charset=**2utf-8**2**3 decodes to a meta
        // charset element.
        string strDefaultMetaReturn = string.Empty;

        //Set Caratteri delle parole riservate
        if (SetCaratteri != "")
            strDefaultMetaReturn = '\n' + SetCaratteri.Replace("**1", "<").Replace("**2", "\"").Replace("**3", ">");

        //Effetti di transizione
        if (IDtrnsIn != "0" || IDtrnsOut != "0")
        {
            // Both transition ids go into one IN list. Each returned Effetto template gets <^^^>
            // replaced by Enter or Exit and <***> by the matching time, e.g. template
            // X-<^^^>:<***> with entry time 2 gives X-Enter:2; an id used for both entry and exit
            // yields two strings from one row.
            string sqlStringTrns;
            sqlStringTrns = "SELECT IDtrns, Effetto FROM tabSUP_EffettiTransizione where IDtrns in (" + IDtrnsIn + "," + IDtrnsOut + ")";
            OleDbDataReader objOleDbDataReader = objDatabase.ExecuteQuery(sqlStringTrns);
            while (objOleDbDataReader.Read())
            {
                // Rows with an id of 0 or less contribute nothing.
                if (objOleDbDataReader.GetInt32(0) > 0 && Convert.ToInt32(IDtrnsIn) == objOleDbDataReader.GetInt32(0))
                    strDefaultMetaReturn += objOleDbDataReader.GetString(1).Replace("<^^^>", "Enter").Replace("<***>", TimetrnsEnter);
                if (objOleDbDataReader.GetInt32(0) > 0 && Convert.ToInt32(IDtrnsOut) == objOleDbDataReader.GetInt32(0))
                    strDefaultMetaReturn += objOleDbDataReader.GetString(1).Replace("<^^^>", "Exit").Replace("<***>", TimetrnsExit);
            }
            objOleDbDataReader.Close();
            objOleDbDataReader.Dispose();
        }

        //Keywords
        if (ParoleChiave != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Keywords\" content=\"" + ParoleChiave + "\">";

        //Programma Autore
        if (Generatore != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"generator\" content=\"" + Generatore + "\">";

        //E-Mail Contatto
        if (Mail != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Reply-to\" content=\"" + Mail + "\">";

        //Descrizione
        if (Descrizione != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Description\" content=\"" + Descrizione + "\">";
        if (Descrizione != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Abstract\" content=\"" + Descrizione + "\">";

        //Autore
        if (Autore != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Owner\" content=\"" + Autore + "\">";
        if (Autore != "")
            strDefaultMetaReturn = strDefaultMetaReturn + '\n' + "<meta name=\"Author\" content=\"" + Autore + "\">";

        return strDefaultMetaReturn;
    }

    //Metodo loadStile
    protected void loadStile(bool automaticMenu)
    {
        // Sets stile to the StileMenu of one menu. In automatic mode the site is strIDSito and the
        // menu is the site's menu; otherwise both come from strIDOjbect split on |. Any failure
        // leaves stile unchanged.
        try
        {
            string sql = string.Empty;
            string IDMenu = string.Empty;
            string IDSito = string.Empty;

            if (automaticMenu)
            {
                IDSito = strIDSito;
                sql = "SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + IDSito;
                // Convert.ToInt32 gives 0 for a missing menu row.
                int idMenu = Convert.ToInt32(objDatabase.ExecuteScalar(sql));
                IDMenu = idMenu.ToString();
            }
            else
            {
                try
                {
                    // Part 0 of the site|menu id names the site.
                    IDSito = strIDOjbect.Split('|')[0];
                }
                catch
                { }

                try
                {
                    // Without a menu part the index throws and the catch looks the menu up by the
                    // page's site id, strIDSito.
                    IDMenu = strIDOjbect.Split('|')[1];
                }
                catch
                {
                    sql = "SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSito;
                    IDMenu = Convert.ToInt32(objDatabase.ExecuteScalar(sql)).ToString();
                }
            }

            // The style is read for the chosen site and menu together.
            string sqlStileMenu = "SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + IDSito + " AND IDMenu=" + IDMenu;
            stile = (string)objDatabase.ExecuteScalar(sqlStileMenu);
        }
        catch
        {
        }
    }

    protected void loadMenuIdCss(string stileCss, bool automatic)
    {
        // Stores in MenuIdCss the IDCSS of the type 4 CSS row titled stileCss. The last non-null
        // row wins; no row or an error leaves MenuIdCss as it was.
        try
        {
            string sqlCss = string.Empty;

            if (automatic)
            {
                // Automatic mode searches the page's site.
                sqlCss = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + strIDSito + " AND TitoloCSS='" + stileCss + "' AND FlagTipoCSS=4";
            }
            else
            {
                // Otherwise the site and optional menu come from strIDOjbect, and the CSS row must
                // also be the style of that menu.
                sqlCss = "SELECT tabWRK_CSS.IDCSS FROM tabWRK_CSS, tabWRK_Menu WHERE tabWRK_CSS.IDSito=" + strIDOjbect.Split('|')[0] + " AND tabWRK_CSS.IDSito = tabWRK_Menu.IDSito" + (strIDOjbect.Split('|').Length > 1 ? " AND tabWRK_Menu.IDMenu=" + strIDOjbect.Split('|')[1] : "") + " AND tabWRK_CSS.TitoloCSS = tabWRK_Menu.StileMenu AND tabWRK_CSS.TitoloCSS='" + stileCss + "' AND FlagTipoCSS=4";
            }

            OleDbDataReader objOleDbDataReaderLoadMenuIdCss = objDatabase.ExecuteQuery(sqlCss);

            while (objOleDbDataReaderLoadMenuIdCss.Read())
            {
                if (!objOleDbDataReaderLoadMenuIdCss.IsDBNull(0))
                    MenuIdCss = Convert.ToString(objOleDbDataReaderLoadMenuIdCss.GetInt32(0));
            }

            objOleDbDataReaderLoadMenuIdCss.Close();
            objOleDbDataReaderLoadMenuIdCss.Dispose();
        }
        catch
        {
        }
    }

    //Metodo CreazioneCSS
    protected void CreazioneCSS(string strIDSito, int intCSS_Text, int intCSS_Link, int intCSS_Page, int intCSS_Tabelle)
    {
        // Turns the page's style ids into head CSS: a BODY block for the page style, A, A:visited
        // and A:hover blocks for the link style, and CssTextInPage for the text style. Nothing
        // happens for a null site id, when all four ids are 0, or when the site has no CSS rows.
        if (strIDSito != null)
        {
            //Verifica i parametri in ingresso
            if (intCSS_Text != 0 | intCSS_Link != 0 | intCSS_Page != 0 | intCSS_Tabelle != 0)
            {

                //SQL per Eventuale verifica Numero di scripts nel Sito
                StringBuilder sqlVerificaCSS_NumeroStyle = new StringBuilder();
                sqlVerificaCSS_NumeroStyle.Append("SELECT COUNT(1) ");
                sqlVerificaCSS_NumeroStyle.Append("FROM tabWRK_CSS ");
                sqlVerificaCSS_NumeroStyle.Append("WHERE IDSito=");
                sqlVerificaCSS_NumeroStyle.Append(strIDSito);

                int intNumeroCSS;
                // Number of CSS rows of the site; 0 skips the generation.
                intNumeroCSS = (int)objDatabase.ExecuteScalar(sqlVerificaCSS_NumeroStyle.ToString());

                if (intNumeroCSS > 0)
                {
                    //SQL per Apertura Tab con Style
                    string sqlStringLoadCSS = "SELECT tabWRK_CSS.IDCSS,tabSUP_ProprietaCSS.ProprietaCSS&':'&tabJOI_ProprietaCSS_CSS.Valore&';' AS Valore, tabWRK_CSS.TitoloCSS, tabJOI_ProprietaCSS_CSS.FlagStatoLink FROM tabWRK_CSS INNER JOIN (tabSUP_ProprietaCSS INNER JOIN tabJOI_ProprietaCSS_CSS ON tabSUP_ProprietaCSS.IDProprietaCSS = tabJOI_ProprietaCSS_CSS.IDProprietaCSS) ON tabWRK_CSS.IDCSS = tabJOI_ProprietaCSS_CSS.IDCSS WHERE tabWRK_CSS.IDSito=" + strIDSito + " AND tabWRK_CSS.IDCSS IN (" + intCSS_Text.ToString() + "," + intCSS_Link.ToString() + "," + intCSS_Page.ToString() + "," + intCSS_Tabelle.ToString() + ")  ORDER BY tabWRK_CSS.IDSito, tabWRK_CSS.TitoloCSS, tabJOI_ProprietaCSS_CSS.FlagStatoLink";

                    //AssegnA allo Stile
                    ArrayList arrPageStyle = new ArrayList();
                    ArrayList arrLinkStyle = new ArrayList();
                    ArrayList arrTextStyle = new ArrayList();
                    ArrayList arrPageAppend = new ArrayList();

                    OleDbDataReader objOleDbDataReaderLoadCSS = objDatabase.ExecuteQuery(sqlStringLoadCSS);
                    // FlagStatoLink of the open link block; 0 means none is open yet.
                    string intNumLink = "0";

                    while (objOleDbDataReaderLoadCSS.Read())
                    {
                        // Rows are sorted into lists by which of the requested style ids they
                        // belong to; a row can match more than one list when ids repeat.
                        if (objOleDbDataReaderLoadCSS.GetInt32(0) == intCSS_Text)
                            arrTextStyle.Add(objOleDbDataReaderLoadCSS.GetString(1));

                        if (objOleDbDataReaderLoadCSS.GetInt32(0) == intCSS_Link)
                        {
                            // A new state 1, 2 or 3 closes the open block, if any, and opens A,
                            // A:visited or A:hover. Example rows 1 color:blue;, 1
                            // font-weight:bold;, 3 color:red; give A { color:blue;
                            // font-weight:bold; } then A:hover { color:red; }, the final brace
                            // being added after the loop.
                            if (intNumLink != Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)))
                            {
                                if (Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "1" || Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "2" || Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "3")
                                {
                                    if (Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) != "0" && Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) != intNumLink && intNumLink != "0")
                                        arrLinkStyle.Add("}");
                                    string strFlagLink = string.Empty;

                                    if (Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "1")
                                        strFlagLink = "";
                                    else if (Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "2")
                                        strFlagLink = ":visited";
                                    else if (Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3)) == "3")
                                        strFlagLink = ":hover";

                                    // State 1 gives plain A, 2 adds :visited and 3 adds :hover.
                                    arrLinkStyle.Add("A" + strFlagLink);
                                    arrLinkStyle.Add("{");
                                    intNumLink = Convert.ToString(objOleDbDataReaderLoadCSS.GetInt32(3));
                                }
                            }
                            arrLinkStyle.Add(objOleDbDataReaderLoadCSS.GetString(1));
                        }
                        // Declarations of the page style are kept for the BODY block.
                        if (objOleDbDataReaderLoadCSS.GetInt32(0) == intCSS_Page)
                            arrPageStyle.Add(objOleDbDataReaderLoadCSS.GetString(1));
                    }

                    objOleDbDataReaderLoadCSS.Close();
                    objOleDbDataReaderLoadCSS.Dispose();
                    // Closes the last link block; it is added even when no link row was read, so
                    // arrayCSS is never empty below.
                    arrLinkStyle.Add("}");
                    //AssegnA allo Stile

                    //Tabella margini
                    bool[] marginArr = new bool[4];
                    // One flag per side, top, right, bottom and left, recording which margins the
                    // page style declares.
                    marginArr[0] = false;
                    marginArr[1] = false;
                    marginArr[2] = false;
                    marginArr[3] = false;
                    bool anyMargin = false;

                    if (intCSS_Page != 0)
                    {
                        // BODY block with the page declarations, opened before them and closed
                        // after them.
                        arrPageAppend.Add("BODY");
                        arrPageAppend.Add("{");

                        for (int IndiceArray = 0; IndiceArray < arrPageStyle.Count; IndiceArray++)
                        {
                            arrPageAppend.Add(arrPageStyle[IndiceArray]);

                            // background-repeat:no-repeat is followed by
                            // background-position:center center.
                            if (Convert.ToString(arrPageStyle[IndiceArray]).ToLower().Trim() == "background-repeat:no-repeat;".ToLower().Trim())
                            {
                                arrPageAppend.Add("background-position:center center;");
                            }

                            //Tabella margini
                            if (Convert.ToString(arrPageStyle[IndiceArray]).ToLower().Trim().IndexOf("margin") > -1)
                            {
                                string isMargin = string.Empty;
                                try
                                {
                                    // Property name before the colon, e.g. margin-left from
                                    // margin-left:5px; a declaration without a colon throws and
                                    // the catch leaves the name empty, matching no case.
                                    isMargin = Convert.ToString(arrPageStyle[IndiceArray]).ToLower().Trim().Substring(0, Convert.ToString(arrPageStyle[IndiceArray]).ToLower().Trim().IndexOf(":"));
                                }
                                catch
                                { }

                                switch (isMargin)
                                {
                                    case "margin-top":
                                        marginArr[0] = true;
                                        anyMargin = true;
                                        break;
                                    case "margin-right":
                                        marginArr[1] = true;
                                        anyMargin = true;
                                        break;
                                    case "margin-bottom":
                                        marginArr[2] = true;
                                        anyMargin = true;
                                        break;
                                    case "margin-left":
                                        marginArr[3] = true;
                                        anyMargin = true;
                                        break;
                                }
                            }
                        }

                        arrPageAppend.Add("}");
                    }

                    if (intCSS_Text != 0)
                    {
                        try
                        {
                            // The text style's title becomes CssTextInPage, which Page_Load uses
                            // as the class of a font element around the content.
                            string sqlCSSTextInPage = "SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + intCSS_Text;
                            CssTextInPage = (string)objDatabase.ExecuteScalar(sqlCSSTextInPage);
                        }
                        catch
                        { }
                    }

                    // When a side is declared, the margin shorthand set by Page_Load is removed
                    // and the undeclared sides get 0, so the declared ones come from the CSS.
                    // Example: only margin-left declared gives inline top, right and bottom of 0.
                    if (anyMargin)
                    {
                        try
                        {
                            bdy.Style.Remove(HtmlTextWriterStyle.Margin);
                        }
                        catch
                        { }

                        for (int i = 0; i < marginArr.Length; i++)
                        {
                            if (!marginArr[i])
                            {
                                switch (i)
                                {
                                    case 0:
                                        bdy.Style.Add(HtmlTextWriterStyle.MarginTop, "0");
                                        break;
                                    case 1:
                                        bdy.Style.Add(HtmlTextWriterStyle.MarginRight, "0");
                                        break;
                                    case 2:
                                        bdy.Style.Add(HtmlTextWriterStyle.MarginBottom, "0");
                                        break;
                                    case 3:
                                        bdy.Style.Add(HtmlTextWriterStyle.MarginLeft, "0");
                                        break;
                                }
                            }
                        }
                    }

                    // Sized for page and link entries; slots stay null when the page or link id is
                    // 0, and a null slot adds only a newline to the output.
                    string[] arrayCSS = new string[arrPageAppend.Count + arrLinkStyle.Count];
                    int indexArray = 0;

                    if (intCSS_Page != 0)
                    {
                        for (int i = 0; i < arrPageAppend.Count; i++)
                        {
                            string newString = arrPageAppend[i].ToString();

                            // Background images are rebased to the site's file folder: the value
                            // is cut to start at Media, Link or Templates, checked in that order
                            // and case-sensitively; without any of them the whole declaration is
                            // kept. Example: application / and site 5 turn
                            // background-image:x\Media\bg.gif; into
                            // background-image:url(/File/S5/Media/bg.gif);.
                            if (newString.ToLower().IndexOf("background-image:".ToLower()) > -1)
                            {
                                if (newString.IndexOf("Media") > -1)
                                    newString = newString.Substring(newString.IndexOf("Media"));
                                else if (newString.IndexOf("Link") > -1)
                                    newString = newString.Substring(newString.IndexOf("Link"));
                                else if (newString.IndexOf("Templates") > -1)
                                    newString = newString.Substring(newString.IndexOf("Templates"));

                                newString = newString.Replace(";", "").Trim();

                                // A trailing backslash is dropped before the path is joined.
                                if (newString.EndsWith(@"\"))
                                    newString = newString.Substring(0, newString.Length - 1);

                                string strDirAppForCss = string.Empty;
                                // The application path loses its trailing slash, so the root
                                // application / becomes empty and the joined path starts at \File.
                                strDirAppForCss = Request.ApplicationPath;
                                if (strDirAppForCss.EndsWith(@"\") || strDirAppForCss.EndsWith(@"/"))
                                    strDirAppForCss = strDirAppForCss.Substring(0, strDirAppForCss.Length - 1);
                                
                                newString = strDirAppForCss + @"\File\S" + strIDSito + @"\" + newString;

                                // Backslashes become forward slashes for use in the url() value.
                                arrayCSS[indexArray] = "background-image:url(" + newString.Replace(@"\", "/") + ");";
                                indexArray++;
                            }
                            else
                            {
                                arrayCSS[indexArray] = newString;
                                indexArray++;
                            }
                        }
                    }

                    if (intCSS_Link != 0)
                    {
                        for (int i = 0; i < arrLinkStyle.Count; i++)
                        {
                            string newString = arrLinkStyle[i].ToString();

                            // Same rebasing for background images inside the link blocks.
                            if (newString.ToLower().IndexOf("background-image:".ToLower()) > -1)
                            {
                                if (newString.IndexOf("Media") > -1)
                                    newString = newString.Substring(newString.IndexOf("Media"));
                                else if (newString.IndexOf("Link") > -1)
                                    newString = newString.Substring(newString.IndexOf("Link"));
                                else if (newString.IndexOf("Templates") > -1)
                                    newString = newString.Substring(newString.IndexOf("Templates"));

                                newString = newString.Replace(";", "").Trim();

                                if (newString.EndsWith(@"\"))
                                    newString = newString.Substring(0, newString.Length - 1);

                                string strDirAppForCss = string.Empty;
                                strDirAppForCss = Request.ApplicationPath;
                                if (strDirAppForCss.EndsWith(@"\") || strDirAppForCss.EndsWith(@"/"))
                                    strDirAppForCss = strDirAppForCss.Substring(0, strDirAppForCss.Length - 1);

                                newString = strDirAppForCss + @"\File\S" + strIDSito + @"\" + newString;

                                arrayCSS[indexArray] = "background-image:url(" + newString.Replace(@"\", "/") + ");";
                                indexArray++;
                            }
                            else
                            {
                                arrayCSS[indexArray] = newString;
                                indexArray++;
                            }
                        }
                    }

                    // Every entry goes on its own line inside one style element appended to
                    // strLinkCSS.
                    if (arrayCSS.Length != 0)
                    {
                        strLinkCSS = strLinkCSS + "\n<style type=\"text/css\">\n";
                        for (int i = 0; i < arrayCSS.Length; i++)
                            strLinkCSS = strLinkCSS + arrayCSS[i] + "\n";
                        strLinkCSS = strLinkCSS + "</style>\n";
                    }
                }
            }
        }
    }

    //Metodo BreadCrumb
    protected void BreadCrumb(int PaginaPadre, ArrayList objIDPageCrumb, string strIDSito)
    {
        // Walks up the menu tree: finds the parent node of PaginaPadre's node, adds that node's
        // page id to objIDPageCrumb and recurses from it, stopping when the parent is null or
        // DBNull. The list grows from the nearest to the farthest ancestor.
        object IDNode_1;

        IDNode_1 = objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + PaginaPadre + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu");

        if (IDNode_1 != null && IDNode_1 != DBNull.Value)
        {
            int PaginaPadreInt = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDPagina FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDNode=" + IDNode_1 + " AND tabWRK_Menu.IDSito = " + strIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu"));
            objIDPageCrumb.Add(PaginaPadreInt);

            BreadCrumb(PaginaPadreInt, objIDPageCrumb, strIDSito);
        }
    }

    //Metodo ErroriPagina
    private string ErroriPagina(string errorMessage, bool IsServerWeb)
    {
        // Wraps the message in a centered bordered table with red bold text: in the editor a top
        // row shows the site style's FirstPageHeader.gif, on the published site a fixed 650 by 200
        // box is used. The message is placed into the HTML as it is.
        string safetyPage = string.Empty;
        string imageUrl = string.Empty;

        if (IsServerWeb)
        {
            // Header image path built from the site style name read in Page_Load.
            imageUrl = "../SymeZaControls/Program/Schemes/" + strSiteStyle + "/FirstPageHeader.gif";
            safetyPage = "<br><br><br><table align='center' table border='1' style='border-color:#979797;border-collapse:collapse;border-style:solid;padding:0 0 0 0;' cellpadding='0' cellspacing='0'>" + 
                         "<tr>" + 
                              "<td style='border-color:#b9c7eb;border:1px;border-style:solid;border-collapse:collapse;padding:0 0 0 0;' height='1px' valign='top' align='center'>" + 
                                   "<img src='" + imageUrl + "' />" +
                              "</td>" +
                         "</tr><tr>" + 
                              "<td valign='middle' align='center' style='height:200px;'>" + 
                                   "<strong><font color=#ff0000 size='5'>" + errorMessage + "</font></strong>" + 
                              "</td>" + 
                         "</tr>" + 
                         "</table>";
        }
        else
        {
            // The published box has no image row, only the message cell.
            safetyPage = "<br><br><br><table align='center' table border='1' style='width:650px;height:200px;border-color:#979797;border-collapse:collapse;border-style:solid;padding:0 0 0 0;' cellpadding='0' cellspacing='0'>" + 
                         "<tr>" + 
                         "<td valign='middle' align='center' style='height:200px;'>" + 
                         "<strong><font color=#ff0000 size='5'>" + errorMessage + "</font></strong>" + 
                         "</td>" + 
                         "</tr>" + 
                         "</table>";
        }

        return safetyPage;
    }

    //Metodo crezione dell'albero delle cratella per il css
    private void createMenuPath(string CssName)
    {
        // Creates, when missing, the Schemes folder named after the style with its NormeLor and
        // NormeLor\styles subfolders under the application root. It resets the shared
        // ServerMapPath field to the mapped root without a trailing separator.
        ServerMapPath = Server.MapPath("~");
        
        // A null name makes Trim throw; the caller's catch absorbs it.
        CssName = CssName.Trim();

        try
        {
            if (ServerMapPath.EndsWith(@"\") || ServerMapPath.EndsWith(@"/"))
                ServerMapPath = ServerMapPath.Substring(0, ServerMapPath.Length - 1);
        }
        catch
        { }

        //verifica le cartelle e nel caso le crea
        string dirIndex = @"\SymeZaControls\Menu\Schemes\";

        // Each level is checked and created in turn, parent before child.
        string dirPath1 = ServerMapPath + dirIndex + CssName + @"\";

        if (!Directory.Exists(dirPath1))
            Directory.CreateDirectory(dirPath1);

        string dirPath2 = ServerMapPath + dirIndex + CssName + @"\NormeLor";

        if (!Directory.Exists(dirPath2))
            Directory.CreateDirectory(dirPath2);

        string dirPath3 = ServerMapPath + dirIndex + CssName + @"\NormeLor\styles";

        if (!Directory.Exists(dirPath3))
            Directory.CreateDirectory(dirPath3);
    }


    //Metodo MarkToHtml
    protected string MarkToHtml(string strContenutoPreReplace, bool IsServerWeb, string strIDSiteIn, string strIDPage, string PaginaToAppend, string runningPage)
    {
        //Mark
        int NumTag = 0;
        // Expands placeholder img tags whose name holds _IucWeb: _IucWebMenu renders a menu,
        // _IucWebBread breadcrumbs, _IucWebJavascript a stored script and _IucWebPage another
        // page's content, expanded recursively. NumTag is the scan position, NumTagsafari numbers
        // the menu markers as they are written and NumMenu counts menu tags met by the scan; the
        // two counts stay in step so the render step finds the marker it numbered. bLoadStile lets
        // the marker pass run once per call.
        int NumTagsafari = 0;
        int NumMenu = 0;
        bool bLoadStile = true;

        // The length check keeps IndexOf from being called with a start past the end, which would
        // throw. The content is edited while it is scanned, so positions after a replacement refer
        // to the new text.
        while ((strContenutoPreReplace.Length > NumTag) && (strContenutoPreReplace.IndexOf("<img", NumTag) != -1))
        {
            // Whole tag from <img to the next >. The scan also meets the img2 markers written
            // below, because they start with <img too; that is how each numbered menu marker comes
            // back to the menu case.
            string strSubStringMark = Mid(strContenutoPreReplace, "<img", ">", NumTag);
            NumTag = strContenutoPreReplace.IndexOf("<img", NumTag) + 1;

            // Only tags with a name attribute and the _IucWeb text are placeholders; other images
            // are left untouched.
            if (strSubStringMark.Contains("name=") || strSubStringMark.Contains("Name="))
            {
                if (strSubStringMark.Contains("_IucWeb"))
                {
                    string strMark = "name=";
                    // From the name= attribute to the end of the tag, e.g. name=5|2_IucWebMenu>;
                    // strIDOjbect then holds name=5|2_, the attribute up to its first underscore.
                    string strValue = Mid(strSubStringMark, strMark, ">", 0);
                    if (strValue == null || strValue == "" || strValue == string.Empty)
                    {
                        // The capitalised Name= is tried when the lowercase form is absent.
                        strMark = "Name=";
                        strValue = Mid(strSubStringMark, strMark, ">", 0);
                        strIDOjbect = Mid(strValue, strMark, "_", 0);

                        if (strValue == null || strValue == "" || strValue == string.Empty)
                        {
                            strMark = "name=";
                        }
                    }
                    else
                    {
                        strIDOjbect = Mid(strValue, strMark, "_", 0);
                    }

                    // Control word from the first underscore to the end of the tag, e.g.
                    // _IucWebMenu>; a value containing _iucwebpage in any case is normalised to
                    // _IucWebPage without the bracket.
                    string strControllo = Mid(strValue, "_", ">", 0);
                    strControllo = strControllo.ToLower().IndexOf("_iucwebpage") > -1 ? "_IucWebPage" : strControllo;

                    //Verifica del carattere di Controllo
                    switch (strControllo)
                    {
                        case "_IucWebMenu>":
                            //Carica Menu

                            NumMenu++;
                            // Drops name= and the trailing underscore: name=5|2_ becomes 5|2.
                            strIDOjbect = strIDOjbect.Substring(strMark.Length, strIDOjbect.Length - (strMark.Length + 1));

                            if (bLoadStile)
                            {
                                #region " Load Menu "

                                string strNewMarkSafari = string.Empty;
                                int strPositionMarkSafari = 0;
                                bool strSafariWarning = true;

                                // Marker pass: placeholders are replaced from first to last by
                                // numbered markers such as "<img2 1name=5|2_IucWebMenu>". The img2
                                // prefix keeps a marker from matching the "<img " searches of this
                                // pass, while the outer scan, which searches for <img, still finds
                                // it.
                                while (strContenutoPreReplace.IndexOf(strSubStringMark) != -1)
                                {
                                    NumTagsafari++;
                                    // Position just after the first occurrence of the current
                                    // placeholder; the replacement is made in the text before that
                                    // point and the rest is joined back unchanged.
                                    strPositionMarkSafari = strContenutoPreReplace.IndexOf(strSubStringMark) + strSubStringMark.Length;
                                    strNewMarkSafari = strContenutoPreReplace.Substring(0, strPositionMarkSafari);

                                    string strNameMarkSafari = strIDOjbect;
                                    try
                                    {
                                        // Site and optional menu from the upper-cased tag: Mid
                                        // gives NAME=5|2_ and removing NAME= and underscores
                                        // leaves 5|2. On failure the id from strIDOjbect is kept.
                                        strNameMarkSafari = Mid(strSubStringMark.ToUpper(), "NAME=", "_IUCWEBMENU", 0).Replace("NAME=", "").Replace("_", "");
                                    }
                                    catch
                                    { }

                                    int isSingleMenuSafari = 0;
                                    // Counts the menu items of that site and menu; a count of 1
                                    // removes the marker below instead of wrapping it, and the
                                    // render step skips such menus as well.
                                    string isSingleMenuQuerySafari = "SELECT count(1) FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_Menu.IDSito=" + strNameMarkSafari.Split('|')[0] + (strNameMarkSafari.Split('|').Length > 1 ? (" AND tabWRK_Menu.IdMenu=" + strNameMarkSafari.Split('|')[1]) : "");
                                    isSingleMenuSafari = (int)objDatabase.ExecuteScalar(isSingleMenuQuerySafari);

                                    //Sostituisce il segnaposto con un marcatore numerato
                                    strNewMarkSafari = strNewMarkSafari.Replace(strSubStringMark, "<img2 " + NumTagsafari + "name=" + strNameMarkSafari + "_IucWebMenu>");
                                    strContenutoPreReplace = strNewMarkSafari + strContenutoPreReplace.Substring(strPositionMarkSafari);

                                    //Cerca il segnaposto del menu successivo
                                    strSafariWarning = true;
                                    int iTagSafari = 0;

                                    // Looks for the next "<img " tag that is a menu placeholder;
                                    // it becomes strSubStringMark for the next round, and the
                                    // outer loop goes on while the current mark still occurs in
                                    // the content.
                                    while (strContenutoPreReplace.IndexOf("<img ", iTagSafari) != -1 && strSafariWarning != false)
                                    {
                                        string strSubStringMarkSafari = Mid(strContenutoPreReplace, "<img ", ">", iTagSafari);
                                        iTagSafari = strContenutoPreReplace.IndexOf("<img", iTagSafari) + 1;

                                        if (strSubStringMarkSafari.Contains("name=") && strSubStringMarkSafari.Contains("_IucWeb"))
                                        {
                                            string strMarkSafari = Mid(strSubStringMarkSafari, "name=", ">", 0);
                                            string strValueSafari = Mid(strMarkSafari, "_", ">", 0);
                                            if (strValueSafari == "_IucWebMenu>")
                                            {
                                                strSubStringMark = strSubStringMarkSafari;
                                                strSafariWarning = false;
                                            }
                                        }
                                    }

                                    if (isSingleMenuSafari == 1)
                                    {
                                        // Single-item menus vanish from the content.
                                        strContenutoPreReplace = strContenutoPreReplace.Replace("<img2 " + NumTagsafari + "name=" + strNameMarkSafari + "_IucWebMenu>", "");
                                    }
                                    else
                                    {
                                        //Controllo tabella per impostazioni di Stile

                                        string strStyle = "";
                                        string strVoceMenuAlign = "";

                                        // The style is loaded from the placeholder's site and menu
                                        // when none is known yet or the placeholder names a
                                        // specific menu; its CSS row then supplies the alignment.
                                        if (stile == string.Empty || stile == "" || stile == null || strIDOjbect.Split('|').Length > 1)
                                            loadStile(false);

                                        if (stile != string.Empty && stile != "" && stile != null)
                                        {
                                            loadMenuIdCss(stile, false);
                                        }

                                        if (MenuIdCss != null && MenuIdCss != string.Empty && MenuIdCss != "")
                                        {
                                            string sqlStringMenuIdCss = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=" + MenuIdCss + " AND FlagTipoCss=12 AND IDProprietaCSS=23";
                                            OleDbDataReader objOleDbDataReaderMenuIdCss = objDatabase.ExecuteQuery(sqlStringMenuIdCss);

                                            while (objOleDbDataReaderMenuIdCss.Read())
                                            {
                                                if (!objOleDbDataReaderMenuIdCss.IsDBNull(0))
                                                    strStyle = objOleDbDataReaderMenuIdCss.GetString(0);
                                            }

                                            objOleDbDataReaderMenuIdCss.Close();
                                            objOleDbDataReaderMenuIdCss.Dispose();

                                            if (strStyle != string.Empty && strStyle != "" && strStyle != null)
                                            {
                                                // The alignment becomes an align attribute and a
                                                // text-align declaration. The marker is then wrapped
                                                // in a full-width one-row table and a §TabellaMenu
                                                // div with hidden overflow, keeping the marker
                                                // inside for the render step.
                                                strVoceMenuAlign = "align=\"" + strStyle + "\"";
                                                strStyle = "text-align:" + strStyle + ";";
                                            }
                                        }
                                        //Controllo tabella per impostazioni di Stile

                                        strContenutoPreReplace = strContenutoPreReplace.Replace("<img2 " + NumTagsafari + "name=" + strIDOjbect + "_IucWebMenu>", "<table style=\"width:100%\" height=\"1px\" cellpadding=\"0\" cellspacing=\"0\"><tr><td style=\"width:100%\" " + strVoceMenuAlign + "><div class=\"§TabellaMenu\" style=\"overflow:hidden;\" " + (strVoceMenuAlign != "" ? strVoceMenuAlign : "") + "><img2 " + NumTagsafari + "name=" + strIDOjbect + "_IucWebMenu></div></td></tr></table>");
                                    }
                                }

                                // Later menu tags in this call skip the marker pass and go
                                // straight to rendering.
                                bLoadStile = false;

                                #endregion
                            }

                            #region " Render Menu "

                            // Render step for the marker numbered NumMenu; single-item menus were
                            // removed in the marker pass and are skipped here.
                            int isSingleMenu = 0;
                            string isSingleMenuQuery = "SELECT count(1) FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_Menu.IDSito=" + strIDOjbect.Split('|')[0] + (strIDOjbect.Split('|').Length > 1 ? (" AND tabWRK_Menu.IdMenu=" + strIDOjbect.Split('|')[1]) : "");
                            isSingleMenu = (int)objDatabase.ExecuteScalar(isSingleMenuQuery);

                            if (isSingleMenu == 1)
                                continue;

                            NormeLor objNormeLor = new NormeLor();
                            // Hover menu settings: ClickToOpen off, GroupHideDelay 200 and no
                            // overlay.
                            objNormeLor.ClickToOpen = false;
                            objNormeLor.GroupHideDelay = 200;
                            objNormeLor.Overlay = false;

                            // Menu id of the placeholder's site, restricted to the given menu when
                            // the id has a second part; no row leads to the fallback at the end,
                            // which replaces the marker with &nbsp;.
                            string textOtherMenu = "SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + strIDOjbect.Split('|')[0];
                            if (strIDOjbect.Split('|').Length > 1)
                                textOtherMenu = textOtherMenu + " AND IdMenu=" + strIDOjbect.Split('|')[1];

                            object sqlStringFlagInserisciAutomaticamentOtherMenu = objDatabase.ExecuteScalar(textOtherMenu);

                            if (sqlStringFlagInserisciAutomaticamentOtherMenu != null)
                            {
                                int IDMenu = Convert.ToInt32(sqlStringFlagInserisciAutomaticamentOtherMenu);
                                // Dropdown and tooltip flags are read for this menu, not for the
                                // page's site.
                                int intFlagTendinaOtherMenu = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT FlagTendina FROM tabWRK_Menu WHERE IDMenu=" + IDMenu));
                                int intFlagTooltipOtherMenu = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT FlagTooltip FROM tabWRK_Menu WHERE IDMenu=" + IDMenu));

                                string sqlStringOtherMenu = string.Empty;

                                if (intFlagTendinaOtherMenu == 1)
                                {
                                    // Dropdown menus are built from the whole tree as in
                                    // Page_Load, rendered and put in place of the marker, and the
                                    // scan continues.
                                    sqlStringOtherMenu = "SELECT tabWRK_VoceMenu.IDNode, tabWRK_VoceMenu.IDMenu, tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.IDNodePadre, tabWRK_VoceMenu.IDPagina,  tabWRK_VoceMenu.URL, tabWRK_VoceMenu.Target, tabWRK_Menu.IDSito FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu  AND tabWRK_VoceMenu.IDMenu=" + IDMenu + " ORDER BY tabWRK_VoceMenu.IDNode";

                                    OleDbDataAdapter objOleDbDataAdapterOtherMenu = new OleDbDataAdapter(sqlStringOtherMenu, objDatabase.ConnectionString);
                                    DataSet objDataSetOtherMenuFancy = new DataSet();
                                    objOleDbDataAdapterOtherMenu.Fill(objDataSetOtherMenuFancy);

                                    objDataSetOtherMenuFancy.Relations.Add("NodeRelation", objDataSetOtherMenuFancy.Tables[0].Columns["IDNode"], objDataSetOtherMenuFancy.Tables[0].Columns["IDNodePadre"]);

                                    MenuGroup groupFancy = new MenuGroup();
                                    objNormeLor.RootGroup = groupFancy;

                                    foreach (DataRow row in objDataSetOtherMenuFancy.Tables[0].Rows)
                                    {
                                        // The root node is the one with a null parent; its direct
                                        // children are the top-level items.
                                        string sqlString = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDNode FROM tabWRK_VoceMenu WHERE IDNodePadre IS NULL AND IDMenu=" + IDMenu));
                                        if (row["IDNode"].ToString() != sqlString && row["IDNodePadre"].ToString() == sqlString)
                                        {
                                            MenuItem objItemMenuFancy = new MenuItem();

                                            objItemMenuFancy.Text = row["VoceNode"].ToString();
                                            objItemMenuFancy.CssClass = "MainItem";
                                            objItemMenuFancy.CssClassOver = "MainItemOver";
                                            objItemMenuFancy.CssClassClicked = "MainItemClicked";

                                            if (row["IDNode"].ToString() != sqlString)
                                            {
                                                if (row["Target"].ToString() == "_blank")
                                                {
                                                    objItemMenuFancy.OnClientClick = row["URL"].ToString().Replace("location", "open");
                                                }
                                                else if (row["Target"].ToString() == "_search")
                                                {
                                                    string action = row["URL"].ToString().Replace("location", "open");
                                                    int str = action.IndexOf(')');
                                                    action = action.Insert(str, ",'_search'");
                                                    objItemMenuFancy.OnClientClick = action;
                                                }
                                                else
                                                {
                                                    objItemMenuFancy.OnClientClick = row["URL"].ToString().Replace("(", "=").Replace(")", "");
                                                }
                                            }

                                            /* Start ToolTip */
                                            if (intFlagTooltipOtherMenu == 1)
                                                objItemMenuFancy.ToolTip = row["VoceNode"].ToString();
                                            /* End ToolTip */

                                            groupFancy.AddItem(objItemMenuFancy);
                                            RecursivelyPopulate(row, objItemMenuFancy, intFlagTooltipOtherMenu);
                                        }
                                    }

                                    string sqlStringStileMenuOtherMenuFancy = "SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=" + IDMenu;

                                    // This branch keeps its style in a local variable, so the
                                    // shared stile field is not changed, but MenuIdCss is
                                    // overwritten by the lookup below.
                                    string strStileMenuOtherMenuFancy = (string)objDatabase.ExecuteScalar(sqlStringStileMenuOtherMenuFancy);

                                    string strOrientamentoOtherMenu = "SELECT Orientamento FROM tabWRK_Menu WHERE IDMenu=" + IDMenu;
                                    int strOrientamentoRigaColonnaOtherMenuFancy = Convert.ToInt32(objDatabase.ExecuteScalar(strOrientamentoOtherMenu));

                                    #region " Orizzontale - Verticale "
                                    if (strOrientamentoRigaColonnaOtherMenuFancy == 1)          //Verticale
                                    {
                                        objNormeLor.RootGroup.Flow = PresentationDirection.Vertical;
                                    }
                                    else                                                        //Orizzontale
                                    {
                                        objNormeLor.RootGroup.Flow = PresentationDirection.Horizontal;
                                    }
                                    #endregion

                                    #region " Imposta file CSS "
                                    if (strStileMenuOtherMenuFancy != "Default")
                                    {
                                        if (IsServerWeb)
                                        {
                                            // CSS file choice as in Page_Load: the IUC_Menu file
                                            // in the editor, the scheme folder of the style when
                                            // published.
                                            objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/IUC_Menu/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                        }
                                        else
                                        {
                                            objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/" + strStileMenuOtherMenuFancy + "/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                        }
                                    }
                                    else
                                    {
                                        strLinkCSS += "\n<style type=\"text/css\">.MenuGroup{cursor:hand;}.MainGroup{cursor:hand;}.MenuGroupDown{cursor:hand;}</style>\n";
                                    }
                                    #endregion

                                    if (strStileMenuOtherMenuFancy != string.Empty && strStileMenuOtherMenuFancy != "" && strStileMenuOtherMenuFancy != null)
                                    {
                                        string sqlStringOtherMenuStyleFancy = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + strIDSiteIn + " AND TitoloCSS='" + strStileMenuOtherMenuFancy + "' AND FlagTipoCSS=4";
                                        OleDbDataReader objOleDbDataReaderOtherMenuStileFancy = objDatabase.ExecuteQuery(sqlStringOtherMenuStyleFancy);

                                        while (objOleDbDataReaderOtherMenuStileFancy.Read())
                                        {
                                            if (!objOleDbDataReaderOtherMenuStileFancy.IsDBNull(0))
                                                MenuIdCss = Convert.ToString(objOleDbDataReaderOtherMenuStileFancy.GetInt32(0));
                                        }

                                        objOleDbDataReaderOtherMenuStileFancy.Close();
                                        objOleDbDataReaderOtherMenuStileFancy.Dispose();
                                    }

                                    StringWriter stringWriterOtherMenu = new StringWriter();
                                    HtmlTextWriter htmlTextWriterOtherMenu = new HtmlTextWriter(stringWriterOtherMenu);
                                    objNormeLor.RenderBeginTag(htmlTextWriterOtherMenu); // Needs to be a TextWriter to render to
                                    objNormeLor.RenderControl(htmlTextWriterOtherMenu);

                                    // The marker for this menu is replaced by the rendered HTML;
                                    // for id 5|2 as the first menu the marker text is "<img2
                                    // 1name=5|2_IucWebMenu>".
                                    string newString = "<img2 " + NumMenu + "name=" + strIDOjbect + "_IucWebMenu>";
                                    strContenutoPreReplace = strContenutoPreReplace.Replace(newString, stringWriterOtherMenu.ToString());

                                    stringWriterOtherMenu.Flush(); // Cleanup the things used to generate the MenuDisplay
                                    htmlTextWriterOtherMenu.Flush();
                                    stringWriterOtherMenu.Close(); // Cleanup the things used to generate the MenuDisplay
                                    htmlTextWriterOtherMenu.Close();
                                    stringWriterOtherMenu.Dispose(); // Cleanup the things used to generate the MenuDisplay
                                    htmlTextWriterOtherMenu.Dispose();

                                    // Skips the contextual-menu code below and resumes the scan.
                                    continue;
                                }

                                /*Stile vecchio menu*/
                                /*Inizio verifica menu su pagina corrente*/
                                OleDbDataReader objOleDbDataReaderPagina = null;

                                // Contextual menus: intCheckPage is the running page's node in
                                // this menu, 0 when absent. The menu is rendered only when that
                                // node appears among the menu's node ids or parent ids; otherwise
                                // the scan moves to the next tag.
                                string sqlStringPagina = "SELECT tabWRK_VoceMenu.IDNode FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + runningPage + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu AND tabWRK_Menu.IDSito = " + strIDOjbect.Split('|')[0] + (strIDOjbect.Split('|').Length > 1 ? " AND tabWRK_Menu.IdMenu=" + strIDOjbect.Split('|')[1] : "");
                                int intCheckPage = Convert.ToInt32(objDatabase.ExecuteScalar(sqlStringPagina));

                                string sqlStringIDNODE = "SELECT tabWRK_VoceMenu.IDNode, tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_Menu.IDSito = " + strIDOjbect.Split('|')[0] + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu" + (strIDOjbect.Split('|').Length > 1 ? " AND tabWRK_Menu.IdMenu=" + strIDOjbect.Split('|')[1] : "");

                                bool isInMenu = false;
                                bool isAlredyPresent = false;
                                OleDbDataReader objOleDbDataReaderIDNODE = objDatabase.ExecuteQuery(sqlStringIDNODE);

                                while (objOleDbDataReaderIDNODE.Read())
                                {
                                    // A match on either the node id or the parent id counts as the
                                    // page being in the menu.
                                    if (!objOleDbDataReaderIDNODE.IsDBNull(0) && objOleDbDataReaderIDNODE.GetInt32(0) == intCheckPage)
                                        isInMenu = true;
                                    if (!objOleDbDataReaderIDNODE.IsDBNull(1) && objOleDbDataReaderIDNODE.GetInt32(1) == intCheckPage)
                                        isInMenu = true;
                                }

                                objOleDbDataReaderIDNODE.Close();
                                objOleDbDataReaderIDNODE.Dispose();
                                if (isAlredyPresent || !isInMenu)
                                    if (!isAlredyPresent)
                                        continue;//esci e vai al prossimo o usci dal while se non ci sono altre tabelle

                                /*Fine verifica menu su pagina corrente*/

                                if (intCheckPage != 0)
                                {
                                    // Children of the page's node; a leaf falls back to the
                                    // children of its parent, its siblings.
                                    sqlStringOtherMenu = "SELECT tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.URL, tabWRK_VoceMenu.IDPagina, tabWRK_VoceMenu.Target, tabWRK_Menu.IDSito FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDNodePadre=" + intCheckPage + " AND tabWRK_Menu.IDSito = " + strIDOjbect.Split('|')[0] + (strIDOjbect.Split('|').Length > 1 ? " AND tabWRK_Menu.IdMenu=" + strIDOjbect.Split('|')[1] : "") + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY tabWRK_VoceMenu.IDNode";
                                    objOleDbDataReaderPagina = objDatabase.ExecuteQuery(sqlStringOtherMenu);

                                    if (!objOleDbDataReaderPagina.HasRows) // se è l'ultima voce di menu
                                    {
                                        int intIDNodePadre = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDNode=" + intCheckPage + " AND tabWRK_Menu.IDSito = " + strIDOjbect.Split('|')[0] + (strIDOjbect.Split('|').Length > 1 ? " AND tabWRK_Menu.IdMenu=" + strIDOjbect.Split('|')[1] : "") + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu"));
                                        sqlStringOtherMenu = "SELECT VOCEMENU.VoceNode, VOCEMENU.URL, VOCEMENU.IDPagina, VOCEMENU.Target, MENU.IDSito FROM tabWRK_VoceMenu VOCEMENU, tabWRK_Menu MENU WHERE IDNodePadre=" + intIDNodePadre + " AND MENU.IDSito = " + strIDOjbect.Split('|')[0] + (strIDOjbect.Split('|').Length > 1 ? " AND MENU.IdMenu=" + strIDOjbect.Split('|')[1] : "") + " AND VOCEMENU.IDMenu = MENU.IDMenu ORDER BY VOCEMENU.IDNode";
                                        objOleDbDataReaderPagina = objDatabase.ExecuteQuery(sqlStringOtherMenu);
                                    }

                                    // Flat items in one root group; tooltips follow the menu's
                                    // FlagTooltip here, unlike the contextual branch of Page_Load.
                                    MenuGroup groupFancy = new MenuGroup();
                                    objNormeLor.RootGroup = groupFancy;

                                    while (objOleDbDataReaderPagina.Read())
                                    {
                                        MenuItem objItemMenuFancy = new MenuItem();

                                        objItemMenuFancy.Text = objOleDbDataReaderPagina.GetString(0);
                                        objItemMenuFancy.CssClass = "MainItem";
                                        objItemMenuFancy.CssClassOver = "MainItemOver";
                                        objItemMenuFancy.CssClassClicked = "MainItemClicked";

                                        if (objOleDbDataReaderPagina.GetString(3) == "_blank")
                                        {
                                            objItemMenuFancy.OnClientClick = objOleDbDataReaderPagina.GetString(1).Replace("location", "open");
                                        }
                                        else if (objOleDbDataReaderPagina.GetString(3) == "_search")
                                        {
                                            string action = objOleDbDataReaderPagina.GetString(1).Replace("location", "open");
                                            int str = action.IndexOf(')');
                                            action = action.Insert(str, ",'_search'");
                                            objItemMenuFancy.OnClientClick = action;
                                        }
                                        else
                                        {
                                            objItemMenuFancy.OnClientClick = objOleDbDataReaderPagina.GetString(1).Replace("(", "=").Replace(")", "");
                                        }


                                        /* Start ToolTip */
                                        if (intFlagTooltipOtherMenu == 1)
                                            objItemMenuFancy.ToolTip = objOleDbDataReaderPagina.GetString(0);
                                        /* End ToolTip */

                                        groupFancy.AddItem(objItemMenuFancy);
                                    }

                                    objOleDbDataReaderPagina.Close();
                                    objOleDbDataReaderPagina.Dispose();
                                }

                                // This branch writes the shared stile field and MenuIdCss, which
                                // later steps such as the editor menu CSS generation in Page_Load
                                // read.
                                string sqlStringOtherMenuStyle = "SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=" + Convert.ToInt32(sqlStringFlagInserisciAutomaticamentOtherMenu);
                                stile = (string)objDatabase.ExecuteScalar(sqlStringOtherMenuStyle);

                                string strOrientamentoMenu = "SELECT Orientamento FROM tabWRK_Menu WHERE IDMenu=" + Convert.ToInt32(sqlStringFlagInserisciAutomaticamentOtherMenu);
                                int strOrientamentoRigaColonnaOtherMenu = Convert.ToInt32(objDatabase.ExecuteScalar(strOrientamentoMenu));

                                #region " Orizzontale - Verticale "
                                if (strOrientamentoRigaColonnaOtherMenu == 1)           //Verticale
                                {
                                    objNormeLor.RootGroup.Flow = PresentationDirection.Vertical;
                                }
                                else                                                    //Orizzontale
                                {
                                    objNormeLor.RootGroup.Flow = PresentationDirection.Horizontal;
                                }
                                #endregion

                                #region " Imposta file CSS "
                                if (stile != "Default")
                                {
                                    // Same CSS file choice as the other menu branches.
                                    if (IsServerWeb)
                                    {
                                        objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/IUC_Menu/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                    }
                                    else
                                    {
                                        objNormeLor.CssFile = "~/SymeZaControls/Menu/Schemes/" + stile + "/NormeLor/styles/menu.css?RND=" + Math.Floor((new System.Random()).NextDouble() * 10000000);
                                    }
                                }
                                else
                                {
                                    strLinkCSS += "\n<style type=\"text/css\">.MenuGroup{cursor:hand;}.MainGroup{cursor:hand;}.MenuGroupDown{cursor:hand;}</style>\n";
                                }
                                #endregion

                                if (stile != string.Empty && stile != "" && stile != null)
                                {
                                    sqlStringOtherMenu = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + strIDSiteIn + " AND TitoloCSS='" + stile + "' AND FlagTipoCSS=4";
                                    OleDbDataReader objOleDbDataReaderOtherMenuStile = objDatabase.ExecuteQuery(sqlStringOtherMenu);

                                    while (objOleDbDataReaderOtherMenuStile.Read())
                                    {
                                        if (!objOleDbDataReaderOtherMenuStile.IsDBNull(0))
                                            MenuIdCss = Convert.ToString(objOleDbDataReaderOtherMenuStile.GetInt32(0));
                                    }

                                    objOleDbDataReaderOtherMenuStile.Close();
                                    objOleDbDataReaderOtherMenuStile.Dispose();
                                }

                                StringWriter stringWriterMenu = new StringWriter();
                                HtmlTextWriter htmlTextWriterMenu = new HtmlTextWriter(stringWriterMenu);
                                objNormeLor.RenderBeginTag(htmlTextWriterMenu); // Needs to be a TextWriter to render to
                                objNormeLor.RenderControl(htmlTextWriterMenu);

                                // Without a page node the marker becomes &nbsp; instead of the
                                // menu.
                                if (intCheckPage != 0)
                                {
                                    string newString = "<img2 " + NumMenu + "name=" + strIDOjbect + "_IucWebMenu>";
                                    strContenutoPreReplace = strContenutoPreReplace.Replace(newString, stringWriterMenu.ToString());
                                }
                                else
                                {
                                    string newString = "<img2 " + NumMenu + "name=" + strIDOjbect + "_IucWebMenu>";
                                    strContenutoPreReplace = strContenutoPreReplace.Replace(newString, "&nbsp;");
                                }

                                stringWriterMenu.Flush(); // Cleanup the things used to generate the MenuDisplay
                                htmlTextWriterMenu.Flush();

                                stringWriterMenu.Close(); // Cleanup the things used to generate the MenuDisplay
                                htmlTextWriterMenu.Close();
                                stringWriterMenu.Dispose(); // Cleanup the things used to generate the MenuDisplay
                                htmlTextWriterMenu.Dispose();

                                continue;
                            }

                            //Stile default nel caso non ci sia inserimento automatico
                            StringWriter stringWriter = new StringWriter();
                            HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
                            objNormeLor.RenderBeginTag(htmlTextWriter); // Needs to be a TextWriter to render to
                            objNormeLor.RenderControl(htmlTextWriter);

                            string newStringImg = "<img2 " + NumMenu + "name=" + strIDOjbect + "_IucWebMenu>";

                            strContenutoPreReplace = strContenutoPreReplace.Replace(newStringImg, "&nbsp;");

                            stringWriter.Flush(); // Cleanup the things used to generate the MenuDisplay
                            htmlTextWriter.Flush();
                            stringWriter.Close(); // Cleanup the things used to generate the MenuDisplay
                            htmlTextWriter.Close();
                            stringWriter.Dispose(); // Cleanup the things used to generate the MenuDisplay
                            htmlTextWriter.Dispose();
                            continue;

                        #endregion

                        #region " Load BreadCrumbs "
                        // Breadcrumb placeholder: the tag text is swapped for §crumbReplace§, the
                        // crumbs are built as in Page_Load from runningPage, rendered to HTML and
                        // put in place of the token; identical tags in the content share the same
                        // result.
                        case "_IucWebBread>":
                            int intFlagTooltipCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT FlagTooltip FROM tabWRK_Menu WHERE IDSito=" + strIDSiteIn));
                            strContenutoPreReplace = strContenutoPreReplace.Replace(strSubStringMark, "§crumbReplace§");

                            ArrayList arrIDPageCrumb = new ArrayList();
                            // The running page is left out of the crumbs when it is the home page.
                            int intIDHomePageCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=" + strIDSiteIn));

                            if (intIDHomePageCrumb != Convert.ToInt32(runningPage))
                                arrIDPageCrumb.Add(runningPage);

                            // Parent of the running page's node; null or DBNull means no
                            // ancestors.
                            object objIDNodePadreCrumb = objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDNodePadre FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + runningPage + " AND tabWRK_Menu.IDSito = " + strIDSiteIn + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu");

                            if (objIDNodePadreCrumb != null && objIDNodePadreCrumb != DBNull.Value)
                            {
                                int intIDPaginaPadreCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT tabWRK_VoceMenu.IDPagina FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDNode=" + objIDNodePadreCrumb + " AND tabWRK_Menu.IDSito = " + strIDSiteIn + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu"));
                                arrIDPageCrumb.Add(intIDPaginaPadreCrumb);
                                BreadCrumb(intIDPaginaPadreCrumb, arrIDPageCrumb, strIDSiteIn);
                            }

                            // Also adds an empty 10px row and an empty row to TableInserisciMenu;
                            // they are separate from the crumb table rendered into the content.
                            HtmlTableRow trSpazioCrumb = new HtmlTableRow();
                            trSpazioCrumb.Height = "10px";
                            HtmlTableCell tdSpazioCrumb = new HtmlTableCell();
                            trSpazioCrumb.Cells.Add(tdSpazioCrumb);
                            TableInserisciMenu.Rows.Add(trSpazioCrumb);

                            HtmlTableRow trCrumb = new HtmlTableRow();
                            TableInserisciMenu.Rows.Add(trCrumb);

                            HtmlTable tableCrumb = new HtmlTable();
                            tableCrumb.CellPadding = 0;
                            tableCrumb.CellSpacing = 0;
                            HtmlTableRow trLinkCrumb = new HtmlTableRow();
                            tableCrumb.Rows.Add(trLinkCrumb);

                            StringWriter stringWriterCrumb = new StringWriter();
                            HtmlTextWriter htmlTextWriterCrumb = new HtmlTextWriter(stringWriterCrumb);

                            // Crumbs are shown from the topmost ancestor down to the running page,
                            // each with a spacer cell 15 wide.
                            for (int indexCrumb = 0; indexCrumb < arrIDPageCrumb.Count; indexCrumb++)
                            {
                                HtmlTableCell tdLinkCrumb = new HtmlTableCell();
                                HyperLink hlCrumb = new HyperLink();
                                hlCrumb.Style.Add(HtmlTextWriterStyle.TextDecoration, "none");

                                if (objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSiteIn) != null)
                                {
                                    string strStileCrumb = Convert.ToString(objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + strIDSiteIn));
                                    int intIDCSSCrumb = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE FlagTipoCss=4 AND IDSito=" + strIDSiteIn + " AND TitoloCSS='" + strStileCrumb + "'"));

                                    string sqlFontCrumb = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE FlagTipoCss=3 AND IDCSS=" + intIDCSSCrumb + " AND IDProprietaCSS=19";
                                    if (objDatabase.ExecuteScalar(sqlFontCrumb) != null)
                                        hlCrumb.Style.Add(HtmlTextWriterStyle.FontFamily, Convert.ToString(objDatabase.ExecuteScalar(sqlFontCrumb)));
                                    else
                                        hlCrumb.Style.Add(HtmlTextWriterStyle.FontFamily, "Times New Roman");

                                    string sqlSizeCrumb = "SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE FlagTipoCss=3 AND IDCSS=" + intIDCSSCrumb + " AND IDProprietaCSS=20";
                                    if (objDatabase.ExecuteScalar(sqlSizeCrumb) != null)
                                        hlCrumb.Style.Add(HtmlTextWriterStyle.FontSize, Convert.ToString(objDatabase.ExecuteScalar(sqlSizeCrumb)));

                                    hlCrumb.Style.Add(HtmlTextWriterStyle.Color, "black");
                                }

                                string strVoceCrumb = string.Empty;
                                string strURLCrumb = string.Empty;
                                // Label and address of the crumb's page in the site's menu.
                                OleDbDataReader objOleDbDataReaderCrumb = objDatabase.ExecuteQuery("SELECT tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.URL FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDPagina=" + arrIDPageCrumb[arrIDPageCrumb.Count - indexCrumb - 1] + " AND tabWRK_Menu.IDSito = " + strIDSiteIn + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY tabWRK_VoceMenu.IDNode");

                                while (objOleDbDataReaderCrumb.Read())
                                {
                                    if (!objOleDbDataReaderCrumb.IsDBNull(0))
                                    {
                                        strVoceCrumb = objOleDbDataReaderCrumb.GetString(0);
                                        hlCrumb.Text = strVoceCrumb;
                                        if (intFlagTooltipCrumb == 1)
                                            hlCrumb.ToolTip = strVoceCrumb;
                                    }

                                    // The running page's crumb has no link; the address is taken
                                    // from between the quotes of the stored call, as in Page_Load.
                                    if (!objOleDbDataReaderCrumb.IsDBNull(1) && Convert.ToString(arrIDPageCrumb[arrIDPageCrumb.Count - indexCrumb - 1]) != runningPage)
                                    {
                                        strURLCrumb = objOleDbDataReaderCrumb.GetString(1);
                                        strURLCrumb = strURLCrumb.Substring(strURLCrumb.IndexOf('(') + 2, strURLCrumb.IndexOf(')') - strURLCrumb.IndexOf('(') - 3);
                                        hlCrumb.NavigateUrl = strURLCrumb;
                                    }
                                }

                                objOleDbDataReaderCrumb.Close();
                                objOleDbDataReaderCrumb.Dispose();

                                hlCrumb.Style.Add("width", "100%");
                                tdLinkCrumb.Controls.Add(hlCrumb);
                                tableCrumb.Rows[0].Cells.Add(tdLinkCrumb);
                                HtmlTableCell tdSpazioLinkCrumb = new HtmlTableCell();
                                tdSpazioLinkCrumb.Width = "15";
                                tableCrumb.Rows[0].Cells.Add(tdSpazioLinkCrumb);
                            }

                            // The crumb table is rendered straight to text, so its controls never
                            // join the page's control tree.
                            tableCrumb.RenderControl(htmlTextWriterCrumb);
                            strContenutoPreReplace = strContenutoPreReplace.Replace("§crumbReplace§", stringWriterCrumb.ToString());

                            stringWriterCrumb.Flush();
                            htmlTextWriterCrumb.Flush();
                            stringWriterCrumb.Close();
                            htmlTextWriterCrumb.Close();
                            stringWriterCrumb.Dispose();
                            htmlTextWriterCrumb.Dispose();
                            continue;
                        #endregion

                        #region " Load JavaScript "
                        //Gestione Javascript - inizio                        
                        case "_IucWebJavascript>":
                            // Script placeholder: name=Name_ becomes Name, and the tag is replaced
                            // by §javascriptReplace followed by the name and § before the lookup;
                            // quotes in the name are doubled for the SQL literal.
                            strIDOjbect = strIDOjbect.Substring(strMark.Length, strIDOjbect.Length - (strMark.Length + 1));
                            strContenutoPreReplace = strContenutoPreReplace.Replace(strSubStringMark, "§javascriptReplace" + strIDOjbect + "§");

                            string sqlStringJava = "SELECT Campo, Script FROM tabSUP_Javascript WHERE NomeJavascript='" + strIDOjbect.Replace("'", "''") + "'";
                            OleDbDataReader objOleDbDataReaderJava = objDatabase.ExecuteQuery(sqlStringJava);

                            while (objOleDbDataReaderJava.Read())
                            {
                                // Campo text is placed before Script when present; the first row's
                                // replacement consumes the token, so later rows change nothing.
                                if (!objOleDbDataReaderJava.IsDBNull(0))
                                    strContenutoPreReplace = strContenutoPreReplace.Replace("§javascriptReplace" + strIDOjbect + "§", objOleDbDataReaderJava.GetString(0) + objOleDbDataReaderJava.GetString(1));
                                else
                                    strContenutoPreReplace = strContenutoPreReplace.Replace("§javascriptReplace" + strIDOjbect + "§", objOleDbDataReaderJava.GetString(1));
                            }

                            objOleDbDataReaderJava.Close();
                            objOleDbDataReaderJava.Dispose();

                            continue;
                        //Gestione Javascript - fine
                        #endregion

                        #region " Load Page "
                        case "_IucWebPage":
                            // Page placeholder: name=5|12_ becomes 5|12 after lower-casing and
                            // stripping name=, the trailing underscore and quotes; part 0 is the
                            // site, part 1 the page.
                            string strIDRef = strIDOjbect.ToLower();
                            try
                            {
                                strIDRef = strIDRef.EndsWith("_") ? strIDRef.Substring(0, strIDRef.Length - 1) : strIDRef;
                                strIDRef = strIDRef.StartsWith("name=") ? strIDRef.Substring(5) : strIDRef;
                                strIDRef = strIDRef.Replace("'", "").Replace("\"", "");
                            }
                            catch
                            { }

                            string[] strSplit = strIDRef.Split('|');
                            string strContenutoNew = string.Empty;

                            // Both parts must be non-empty for a page to be loaded.
                            if (strSplit[0] != "" && strSplit[0] != null && strSplit[0] != string.Empty && strSplit[1] != "" && strSplit[1] != null && strSplit[1] != string.Empty)
                            {
                                // A page is not included into itself: the same page id is skipped
                                // unless it belongs to another site.
                                if (strSplit[1] != strIDPage || (strSplit[1] == strIDPage && strSplit[0] != strIDSiteIn))
                                {
                                    string PreSqlStringPage = strSplit[1];
                                    string sqlStringPage = "SELECT Contenuto FROM tabWRK_Pagina WHERE IDSito = " + strSplit[0] + " AND IDPagina=" + PreSqlStringPage;

                                    OleDbDataReader objOleDbDataReaderPage = null;

                                    try
                                    {
                                        // A failed query leaves the reader null and the included
                                        // content empty.
                                        objOleDbDataReaderPage = objDatabase.ExecuteQuery(sqlStringPage);
                                    }
                                    catch
                                    {
                                    }

                                    if (objOleDbDataReaderPage != null)
                                    {
                                        while (objOleDbDataReaderPage.Read())
                                        {
                                            if (!objOleDbDataReaderPage.IsDBNull(0))
                                            {
                                                strContenutoNew = objOleDbDataReaderPage.GetString(0);
                                            }
                                        }

                                        objOleDbDataReaderPage.Close();
                                        objOleDbDataReaderPage.Dispose();
                                    }

                                    if (strContenutoNew != string.Empty && strContenutoNew != "" && strContenutoNew != null)
                                    {
                                        // Nested content is expanded with its own site and page
                                        // ids, while PaginaToAppend is passed on as the running
                                        // page, so menus and breadcrumbs inside follow the outer
                                        // page.
                                        strContenutoNew = MarkToHtml(strContenutoNew, IsServerWeb, strSplit[0], PreSqlStringPage, PreSqlStringPage, PaginaToAppend);
                                    }
                                }
                            }

                            // The tag is replaced by the included content, or removed when nothing
                            // was loaded.
                            strContenutoPreReplace = strContenutoPreReplace.Replace(strSubStringMark, strContenutoNew);
                            break;
                        #endregion

                    } // end switch per accedere al carattere di controllo subito dopo name=
                    // Resumes the scan after a handled placeholder.
                    continue;
                }
            }
        }
        //End Mark

        return strContenutoPreReplace;
    }

    //Metodo getMailScript
    protected string getMailScript(string idSite, string idPage)
    {
        // Builds the client script of a mail form when
        // File\S{site}\PlugIn\SendMail\SendMail_{page}.xml exists under the root; otherwise, or on
        // any error, returns an empty string. It reads strContenuto and ServerMapPath, so it
        // belongs after Page_Load has set both.
        try
        {
            string strCheckProtect = ServerMapPath + @"\File\S" + idSite + @"\PlugIn\SendMail\SendMail_" + idPage + ".xml";
            string strParseMetod = string.Empty;

            if (File.Exists(strCheckProtect))
            {
                if (strContenuto.IndexOf("iucIframeGeneric") < 0)
                {
                    // Adds, once, the hidden iframe the form posts into.
                    strContenuto += "<iframe id=\"iucIframeGeneric\" name=\"iucIframeGeneric\" style=\"DISPLAY: none;\"></iframe>";
                }

                ManageXml objManageXml = new ManageXml();
                // First entry of the loaded SendMail list, as a name to value dictionary; absent
                // keys leave the matching button or message empty.
                Dictionary<string, string> nameXmlFile = (Dictionary<string, string>)objManageXml.loadXmlAL(strCheckProtect, "SendMail", true)[0];

                string strButtonSubmit = string.Empty;
                string strButtonReset = string.Empty;
                string strButtonClose = string.Empty;
                string strControlName = string.Empty;
                string strControlControl = string.Empty;

                if (nameXmlFile.ContainsKey("Btn_Submit_Name"))
                    strButtonSubmit = nameXmlFile["Btn_Submit_Name"];
                if (nameXmlFile.ContainsKey("Btn_Reset_Name"))
                    strButtonReset = nameXmlFile["Btn_Reset_Name"];
                if (nameXmlFile.ContainsKey("Btn_Close_Name"))
                    strButtonClose = nameXmlFile["Btn_Close_Name"];
                // Required field ids arrive joined by |||; that separator becomes character 1,
                // which the script splits with String.fromCharCode(1), so name|||mail gives the
                // list name, mail.
                if (nameXmlFile.ContainsKey("Alert_Obbl_Name"))
                    strControlName = nameXmlFile["Alert_Obbl_Name"].Replace("|||", '\x1'.ToString()); //non trova il carrattere nullo quindi uso \x1
                if (nameXmlFile.ContainsKey("Alert_Obbl_Inner"))
                    strControlControl = nameXmlFile["Alert_Obbl_Inner"];

                // cntrl alerts with Alert_Obbl_Inner, backslashes and apostrophes escaped, when a
                // required field is blank or a required checkbox unchecked. sendForm cancels the
                // click when cntrl fails, else posts form1 to ../PlugIns/SendMail/SendMail.aspx
                // with iuc_global_idSite and iuc_global_idPage into the hidden iframe. The reset
                // button is turned into type reset, the close button closes the window, and the
                // submit button gets sendForm; optional buttons are wired only when named.
                strParseMetod = strParseMetod +
                                                "function closeWin(){window.close();}; " +
                                                "function iuc_getElem(NameId){var obj=null;try{obj=((document.all[NameId])?document.all[NameId]:iuc_getElementById(NameId));}catch(e){} return obj;}; " +
                                                "function addEventListener(d,c,f){var g=f;if(d.addEventListener){d.addEventListener(c,g,false);}else if(d.attachEvent){g=function(){f(window.event);};d.attachEvent(\"on\"+c,g);}else{throw new Error(\"Event registration not supported\");}return{d:d,name:c,f:g};}; " +
                                                "function cancelEvent(e){if(!e)e=window.event;if(e.preventDefault){e.preventDefault();}else{e.returnValue=false;}} " +
                                                "function sendForm(e){if (!cntrl()) {cancelEvent(e); return false;}try{if (form1){form1.target = \"iucIframeGeneric\";form1.action = \"../PlugIns/SendMail/SendMail.aspx?ids=\" + iuc_global_idSite + \"&idp=\" + iuc_global_idPage;form1.method=\"post\";form1.submit(); return true;}}catch(e){}} " +
                                                "function trim(j){while(j.substring(0,1)==' '){j=j.substring(1,j.length);}while(j.substring(j.length-1,j.length)==' '){j=j.substring(0,j.length-1);}return j;} " +
                                                "function cntrl(){var listObj = '" + strControlName + "'; listC = listObj.split(String.fromCharCode(1)); try{for (var r in listC){if(listC==null || listC==''){return true;} if(trim(iuc_getElem(listC[r]).value) == null || trim(iuc_getElem(listC[r]).value) ==\"\" || (iuc_getElem(listC[r]).type.toString().toLowerCase() == 'checkbox' && iuc_getElem(listC[r]).checked==false)){alert('" + strControlControl.Replace("\\", "\\\\").Replace("'", "\\'") + "'); return false;}}}catch(e){ return false; } return true;} " +
                                                (strButtonReset != string.Empty ? "try{var obj = iuc_getElem('" + strButtonReset + "');  try{obj.type = \"reset\";}catch(e){} if(obj.outerHTML){obj.outerHTML=obj.outerHTML.toString().replace(/type=button/,'type=reset');}}catch(e){} " : "") +
                                                (strButtonClose != string.Empty ? "try{addEventListener(iuc_getElem('" + strButtonClose + "'), \"click\", closeWin);}catch(e){} " : "") +
                                                "try{if (form1 && iuc_getElem('" + strButtonSubmit + "')){addEventListener(iuc_getElem('" + strButtonSubmit + "'),\"click\", sendForm);}}catch(e){} ";
                
                // The functions call iuc_getElementById, which Page_Load adds to strGeneralScript
                // when this script is non-empty.
                return "<script type=\"text/javascript\">" + strParseMetod + "</script>";
            }
            else
            {
                return string.Empty;
            }
        }
        catch
        {
            return string.Empty;
        }
    }

    //Metodo protectedPage --- inizio - rifacimento pagine protette login
    protected string protectedPage(string runningPage, string validPage, bool isIncludePage)
    {
        // Checks the running page against the site's protected areas and prepares login and logout
        // scripts. Returns F1|{login page}|{target} when the page belongs to an area and no row
        // matches the session credentials, F2|{target}|{running page} after a posted login
        // matches, and an empty string otherwise. Session keys are {idArea}_getLogInUser and
        // {idArea}_getLogInPassword, the ones the logout branch of Page_Load clears.
        bool autenticateUser = true;
        // A non-include page without validPage takes itself as the target after login.
        validPage = !isIncludePage && (validPage == null || validPage == string.Empty) ? runningPage : validPage;
        string argSrcPage = string.Empty;
        string userLoggin = string.Empty;
        string passwLoggin = string.Empty;
        string idArea = string.Empty;
        int autenticateUserFirstPage = -1;
        string loggSessionUser = string.Empty;
        string loggSessionPassw = string.Empty;
        string loginJS = string.Empty;
        string logoutJS = string.Empty;
        string idLogOutAnchor = string.Empty;
        string idLogInAnchor = string.Empty;
        string loginUserCtrl = string.Empty;
        string loginPasswCtrl = string.Empty;

        //preparo evento logout e eventuali controlli per login
        try
        {
            // Control ids of the user field, password field, login anchor and logout anchor of an
            // area whose login or logout page is this page; the last row wins and a failure leaves
            // them empty.
            string sqlString = "SELECT [LinNameUser], [LinNamePasswr], [LinNameButton], [LoutNameButton]  FROM tabWRK_UserSiteArea WHERE [idSite]=" + strIDSito + " AND ( [LogInPage]=" + runningPage + " OR [LogOutPage]=" + runningPage + ")";
            OleDbDataReader objOleDbDataReaderPageLogOut = objDatabase.ExecuteQuery(sqlString);

            while (objOleDbDataReaderPageLogOut.Read())
            {
                // Null columns give empty ids.
                loginUserCtrl = objOleDbDataReaderPageLogOut.IsDBNull(0) ? string.Empty : objOleDbDataReaderPageLogOut.GetString(0);
                loginPasswCtrl = objOleDbDataReaderPageLogOut.IsDBNull(1) ? string.Empty : objOleDbDataReaderPageLogOut.GetString(1);

                //LogIn
                idLogInAnchor = objOleDbDataReaderPageLogOut.IsDBNull(2) ? string.Empty : objOleDbDataReaderPageLogOut.GetString(2);

                //LogOut
                idLogOutAnchor = objOleDbDataReaderPageLogOut.IsDBNull(3) ? string.Empty : objOleDbDataReaderPageLogOut.GetString(3);

            }

            objOleDbDataReaderPageLogOut.Close();
            objOleDbDataReaderPageLogOut.Dispose();
        }
        catch
        { }

        //preparo evento logout
        try
        {
            string sqlStringLogin = "SELECT idArea, firstPage FROM tabWRK_UserSiteArea WHERE idSite=" + strIDSito + " AND [LogOutPage]=" + runningPage;
            OleDbDataReader objOleDbDataReaderPageLogOut = objDatabase.ExecuteQuery(sqlStringLogin);

            while (objOleDbDataReaderPageLogOut.Read())
            {
                // For a logout page, iuc_logout posts form1 back to Default.aspx with logoutP set
                // to the area's firstPage and logoutA to its idArea, which Page_Load turns into
                // clearing the session and a redirect.
                logoutJS = string.Empty;

                logoutJS += "function iuc_getElem(NameId){var obj=null;try{obj=((document.all[NameId])?document.all[NameId]:iuc_getElementById(NameId));}catch(e){} return obj;}; ";
                logoutJS += "function addEventListener(d,c,f){var g=f;if(d.addEventListener){d.addEventListener(c,g,false);}else if(d.attachEvent){g=function(){f(window.event);};d.attachEvent(\"on\"+c,g);}else{throw new Error(\"Event registration not supported\");}return{d:d,name:c,f:g};}; ";
                logoutJS += "function iuc_logout(e){try{if (form1){form1.action = \"Default.aspx?IDSito=" + strIDSito + "&IDPagina=" + runningPage + "&logoutP=" + (objOleDbDataReaderPageLogOut.IsDBNull(1) ? "" : Convert.ToString(objOleDbDataReaderPageLogOut.GetInt32(1))) + "&logoutA=" + (objOleDbDataReaderPageLogOut.IsDBNull(0) ? "" : Convert.ToString(objOleDbDataReaderPageLogOut.GetInt32(0))) + "&rnd=" + Math.Floor((new System.Random()).NextDouble() * 10000000) + "\"; form1.method=\"post\";form1.submit();}}catch(e){}} ";
                // The handler is attached to the logout anchor found above.
                logoutJS += "try{if (form1 && iuc_getElem('" + idLogOutAnchor + "')){addEventListener(iuc_getElem('" + idLogOutAnchor + "'),\"click\", iuc_logout);}}catch(e){} ";
            }

            objOleDbDataReaderPageLogOut.Close();
            objOleDbDataReaderPageLogOut.Dispose();
        }
        catch
        { }

        //Verifica la pagina di protezione
        try
        {
            // Areas whose Pages text contains |{page}|, e.g. |3|7|9| matches page 7. Each row's
            // stored user and password are compared with the session values of its area; the first
            // match authenticates and stops the loop.
            string sqlString = "SELECT tabWRK_UserSite.[User], tabWRK_UserSite.[Password], tabWRK_UserSiteArea.[LogInPage], tabWRK_UserSiteArea.[Pages], tabWRK_UserSiteArea.[firstPage], tabWRK_UserSiteArea.[idArea] FROM tabWRK_UserSite, tabWRK_UserSiteArea WHERE tabWRK_UserSiteArea.[idArea] = tabWRK_UserSiteArea.[idArea] AND idSite=" + strIDSito + " AND tabWRK_UserSiteArea.[Pages] like '%|" + runningPage + "|%'";
            OleDbDataReader objOleDbDataReaderPageStart = objDatabase.ExecuteQuery(sqlString);

            while (objOleDbDataReaderPageStart.Read())
            {
                // The area id builds the session keys read below.
                if (!objOleDbDataReaderPageStart.IsDBNull(5))
                    idArea = Convert.ToString(objOleDbDataReaderPageStart.GetInt32(5));

                //Tenta di leggere le Session del login - attenzione alla sessioni abilitate o no per il sito 
                try
                {
                    string keyLoginUSR = idArea + "_getLogInUser";
                    // A missing session value gives null, which differs from a stored user.
                    loggSessionUser = (string)Session[keyLoginUSR];
                }
                catch
                { }

                try
                {
                    string keyLoginPSW = idArea + "_getLogInPassword";
                    loggSessionPassw = (string)Session[keyLoginPSW];
                }
                catch
                { }

                if (!objOleDbDataReaderPageStart.IsDBNull(0))
                    userLoggin = objOleDbDataReaderPageStart.GetString(0);
                if (!objOleDbDataReaderPageStart.IsDBNull(1))
                    passwLoggin = objOleDbDataReaderPageStart.GetString(1);
                if (!objOleDbDataReaderPageStart.IsDBNull(2))
                    argSrcPage = (objOleDbDataReaderPageStart.GetInt32(2)).ToString();
                if (!objOleDbDataReaderPageStart.IsDBNull(4))
                {
                    autenticateUserFirstPage = objOleDbDataReaderPageStart.GetInt32(4);
                    // An empty target falls back to the area's firstPage.
                    validPage = validPage == null || validPage == string.Empty ? autenticateUserFirstPage.ToString() : validPage;
                }

                // A mismatch marks the user as not authenticated until a later row matches.
                if (userLoggin != loggSessionUser || passwLoggin != loggSessionPassw)
                {
                    autenticateUser = false;
                }
                else
                {
                    autenticateUser = true;
                    break;
                }
            }

            objOleDbDataReaderPageStart.Close();
            objOleDbDataReaderPageStart.Dispose();

            if (!autenticateUser)
            {
                // Rows exist and none matched: F1 carries the area's login page and the target
                // page; with no rows autenticateUser stays true and the page stays open.
                return "F1|" + argSrcPage + "|" + validPage;
            }
        }
        catch
        { }

        //Verifica se la pagina chiamante è di LOGIN
        try
        {
            // Login-page branch: the area whose LogInPage is this page; with none, no login script
            // is built.
            string sqlString = "SELECT [idArea], [firstPage]  FROM tabWRK_UserSiteArea WHERE [idSite]=" + strIDSito + " AND [LogInPage]=" + runningPage;

            idArea = string.Empty;
            OleDbDataReader objOleDbDataReaderPageStart = objDatabase.ExecuteQuery(sqlString);
            // The last row gives the area and its first page.
            while (objOleDbDataReaderPageStart.Read())
            {
                //recupero l'area
                idArea = Convert.ToString(objOleDbDataReaderPageStart.GetInt32(0));
                //recupero la home page nel caso di non inserimento utenza corretta
                autenticateUserFirstPage = objOleDbDataReaderPageStart.GetInt32(1);
            }

            objOleDbDataReaderPageStart.Close();
            objOleDbDataReaderPageStart.Dispose();

            if (idArea != string.Empty)
            {
                // Include pages declare LogInInclude so the login script can add logInInclude=1 to
                // the post.
                if (isIncludePage)
                    strGeneralScript += "<script type=\"text/javascript\">function LogInInclude(){return 1;}</script>";

                //controller di eventuale session sul login
                string userFormSession = string.Empty;
                try
                {
                    // Posted user and password, looked up by the control ids read from the area
                    // row.
                    userFormSession = this.Request[loginUserCtrl];
                }
                catch
                { }

                string passwFormSession = string.Empty;
                try
                {
                    passwFormSession = this.Request[loginPasswCtrl];
                }
                catch
                { }

                // A credential check runs only when both posted values are non-empty.
                if (userFormSession != null && userFormSession != string.Empty && passwFormSession != null && passwFormSession != string.Empty)
                {
                    string sqlStringLogInSession = "SELECT tabWRK_UserSiteArea.[firstPage] FROM tabWRK_UserSite, tabWRK_UserSiteArea WHERE tabWRK_UserSiteArea.[idSite]=" + strIDSito + " AND tabWRK_UserSite.[User]='" + userFormSession.Replace("'", "''") + "' AND tabWRK_UserSite.[Password]='" + passwFormSession.Replace("'", "''") + "' AND tabWRK_UserSiteArea.[LogInPage]=" + runningPage + " AND tabWRK_UserSiteArea.[idArea] = tabWRK_UserSiteArea.[idArea]";

                    // Reset to -1 so a failing query leaves -1 and the login is not accepted;
                    // apostrophes in the posted values are doubled inside the quoted literals.
                    autenticateUserFirstPage = -1;
                    try
                    {
                        autenticateUserFirstPage = Convert.ToInt32(objDatabase.ExecuteScalar(sqlStringLogInSession));
                    }
                    catch
                    { }

                    if (autenticateUserFirstPage != -1)
                    {
                        string keyLoginUSR = idArea + "_getLogInUser";
                        // A result other than -1 stores the credentials in the session under the
                        // area's keys.
                        Session[keyLoginUSR] = userFormSession;
                        string keyLoginPSW = idArea + "_getLogInPassword";
                        Session[keyLoginPSW] = passwFormSession;
                        jsProtectedPage_login = string.Empty;

                        // After login, include pages, logInInclude=1 requests and pages that are
                        // their own target go to the area's firstPage; the others go to validPage.
                        if (isIncludePage || this.Request.QueryString["logInInclude"] == "1" || (!isIncludePage && runningPage == validPage))
                        {
                            return "F2|" + autenticateUserFirstPage.ToString() + "|" + runningPage;
                        }
                        else
                        {
                            return "F2|" + validPage + "|" + runningPage;
                        }
                    }
                }

                loginJS = string.Empty;

                // The helper functions are defined here only when the logout script has not
                // already defined them.
                if (logoutJS == string.Empty)
                {
                    loginJS += "function iuc_getElem(NameId){var obj=null;try{obj=((document.all[NameId])?document.all[NameId]:iuc_getElementById(NameId));}catch(e){} return obj;}; ";
                    loginJS += "function addEventListener(d,c,f){var g=f;if(d.addEventListener){d.addEventListener(c,g,false);}else if(d.attachEvent){g=function(){f(window.event);};d.attachEvent(\"on\"+c,g);}else{throw new Error(\"Event registration not supported\");}return{d:d,name:c,f:g};}; ";
                }

                // iuc_login posts form1 back to this page with IDSito, IDPagina, a URL-encoded
                // Cestino when present, validpage (the area's firstPage for include pages), the
                // optional logInInclude value and a random rnd.
                loginJS += "function iuc_login(e){try{if (form1){var iuc_logInInclude=null; try{if(LogInInclude){iuc_logInInclude = LogInInclude();}}catch(e){} form1.action = \"Default.aspx?IDSito=" + strIDSito + "&IDPagina=" + runningPage + (this.Request.QueryString["Cestino"] != null ? "&Cestino=" + HttpUtility.UrlEncode(this.Request.QueryString["Cestino"]) : "") + "&validpage=" + (isIncludePage ? autenticateUserFirstPage.ToString() : validPage) + "\" + ((iuc_logInInclude!=null)?\"&logInInclude=\"+iuc_logInInclude:\"\")+\"&rnd=" + Math.Floor((new System.Random()).NextDouble() * 10000000) + "\"; form1.method=\"post\";form1.submit();}}catch(e){}} ";
                loginJS += "try{if (form1 && iuc_getElem('" + idLogInAnchor + "')){addEventListener(iuc_getElem('" + idLogInAnchor + "'),\"click\", iuc_login);}}catch(e){} ";

                // The login script element is left in a field for the markup.
                if (loginJS != string.Empty)
                    jsProtectedPage_login = "<script type=\"text/javascript\">" + loginJS + "</script>";
            }
        }
        catch
        { }

        // The logout script is wrapped the same way; the method returns empty when no F1 or F2
        // code applies.
        if (logoutJS != string.Empty)
            jsProtectedPage_logout = "<script type=\"text/javascript\">" + logoutJS + "</script>";

        return string.Empty;
    }
    //Metodo protectedPage --- fine - rifacimento pagine protette login
    #endregion


}
