/*
 * Builds a link-check report for one site. It first loads its own interface labels from a
 * multilingual table. It then reads every page of the site given by the IDSite query string whose
 * FlagModifica is not -1, pulls the src, href or background attribute from a fixed set of HTML
 * tags, and tests whether internal targets exist on disk under the application root. Internal
 * links whose file cannot be found, or that are flagged as belonging to another site's folders or
 * menu, become rows of one grid. Plain http links whose extension is a known image, audio or video
 * type become rows of a second grid. Everything runs in Page_Load on one database connection,
 * which is opened before the label query and closed as the last step.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

/// <summary>
/// Page code-behind; implementing IRequiresSessionState tells ASP.NET to give this handler read and
/// write session access. All work happens in Page_Load, and the fields below are the controls it
/// fills plus the label texts it reads from the database.
/// </summary>
public class SymeZaControls_Program_Dialogs_ReportPage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblSite;
    protected Label lbltitle;
    protected Label lblMess;
    /// <summary>
    /// Grid for internal link problems, bound to dtLink with the columns Page, Space1, Link, Space2
    /// and Alert.
    /// </summary>
    protected GridView RepGreed;
    /// <summary>
    /// Spacer cell made visible only when at least one row was added to dtLink.
    /// </summary>
    protected HtmlTableCell heigthSpace;
    protected Label lblTXT;
    /// <summary>
    /// Row holding lblTXT; made visible when an external media link is added to RepGreedExFile.
    /// </summary>
    protected HtmlTableRow tdTXT;
    /// <summary>
    /// Grid for external http links to media files, bound to dtExFile, which has the same five
    /// columns as dtLink.
    /// </summary>
    protected GridView RepGreedExFile;
    protected HtmlForm form1;

    /// <summary>
    /// Built at field initialisation from the resource connection string; Page_Load passes its
    /// ConnectionString on to objDatabase before any query runs.
    /// </summary>
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// Receives its connection string in Page_Load; every query on this page goes through it, so
    /// OpenConnection must come before the first ExecuteQuery.
    /// </summary>
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Raw IDSite query-string text. It stays a string because it is matched as text against folder
    /// segments such as /S5/ and against the IDSITO value found in menu links.
    /// </summary>
    protected string IDSite = string.Empty;
    /// <summary>
    /// Label texts loaded from tabSUP_Testo; each stays empty when no row with its NomeControllo
    /// exists for the current language. strTitoloLink and strSito later get the date and the site
    /// name appended.
    /// </summary>
    public string strTitolo = string.Empty;
    public string strNomePagina = string.Empty;
    public string strLink = string.Empty;
    public string strFile = string.Empty;
    public string strMessOk = string.Empty;
    public string strMessKo = string.Empty;
    public string strTitoloLink = string.Empty;
    public string strSito = string.Empty;
    /// <summary>
    /// Filled from the row whose NomeControllo is lblExternalFile and shown in lblTXT above the
    /// external-file grid.
    /// </summary>
    public string strExternalFile = string.Empty;

    //PAGE METHODS
    protected DefaultProfile Profile
    {
        // Casts the request profile, so a configured profile of another type makes this getter
        // throw InvalidCastException.
        get { return (DefaultProfile)Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    //************

    protected void Page_Load(object sender, EventArgs e)
    {
        //INIT APPLICATION
        objApplication.ApplicationPath = Server.MapPath("~");
        // Must come before OpenConnection, which uses this string.
        objDatabase.ConnectionString = objApplication.ConnectionString;

        //OPEN DATABASE CONNECTION
        objDatabase.OpenConnection();

        // Taken once per request and appended to strTitoloLink, so the report shows when the check
        // ran, as day/month/year with 24-hour time.
        DateTime date = DateTime.Now;
        string strDate = date.ToString("dd/MM/yyyy HH:mm:ss");

        //DICHIARAZIONI DI VARIABILI E OGGETTI
        string strQuery = string.Empty;

        //ESTRAZIONE ETICHETTE DALL'ARCHIVIO MULTILINGUA
        strQuery = "SELECT NomeControllo, L" + objDatabase.GetLanguageValue() + " FROM tabSUP_Testo ";
        // The language column is L followed by GetLanguageValue(), so a value of 2 selects column
        // L2; only rows for this web form are read.
        strQuery = strQuery + " WHERE WebForm='ReportPage.aspx' ";
        // Rows with a null name or a null text are excluded, so the GetString calls below never
        // meet DBNull.
        strQuery = strQuery + " AND NomeControllo IS NOT NULL AND L" + objDatabase.GetLanguageValue() + " IS NOT NULL";
        OleDbDataReader objReader = objDatabase.ExecuteQuery(strQuery);
        while (objReader.Read())
        {
            string strNomeControllo = objReader.GetString(0);
            // Unknown control names are ignored; if a name appears twice, the last row read wins.
            switch (strNomeControllo)
            {
                case "strTitolo":
                    this.strTitolo = objReader.GetString(1);
                    break;
                case "strNomePagina":
                    this.strNomePagina = objReader.GetString(1);
                    break;
                case "strLink":
                    this.strLink = objReader.GetString(1);
                    break;
                case "strFile":
                    this.strFile = objReader.GetString(1);
                    break;
                case "strMessOk":
                    this.strMessOk = objReader.GetString(1);
                    break;
                case "strTitoloLink":
                    this.strTitoloLink = objReader.GetString(1);
                    break;
                case "strSito":
                    this.strSito = objReader.GetString(1);
                    break;
                case "strMessKo":
                    this.strMessKo = objReader.GetString(1);
                    break;
                case "lblExternalFile":
                    this.strExternalFile = objReader.GetString(1);
                    break;
            }
        }
        // The label reader is closed before the page query opens the next reader on the same
        // connection.
        objReader.Close();
        objReader.Dispose();

        //FINE ESTRAZIONE ETICHETTE

        IDSite = Request.QueryString["IDSite"];
        int intIDSite;
        // Proceeds only for a non-empty IDSite that parses as an integer; otherwise the else
        // branch at the end blanks the title, the site label and the message, and no grid is
        // bound.
        if (IDSite != "" & IDSite != null && int.TryParse(IDSite, out intIDSite))
        {
            // Lower-case extensions of image, audio and video files. An external http link is
            // listed in RepGreedExFile only when the text after its last dot equals one of these,
            // ignoring case.
            string[] extension = { 
                "bmp", 
                "gif", 
                "jpe", 
                "jpeg", 
                "jpg", 
                "png", 
                "tif",
                "tiff",
                "swf",
                "aif",
                "aifc",
                "aiff",
                "asf",
                "asx",
                "au",
                "avi",
                "m1v",
                "mid",
                "midi",
                "mov",
                "mp2",
                "mp2v",
                "mp3",
                "mpa",
                "mpe",
                "mpeg",
                "mpg",
                "mpv2",
                "rm",
                "rma",
                "rmi",
                "rmv",
                "snd",
                "wav",
                "wm",
                "wma",
                "wmv"

            };

            //Creo la tabella con le colonne
            DataTable dtLink = new DataTable();
            //aggiungo le colonns nella tabella
            dtLink.Columns.Add(new DataColumn("Page"));
            // Space1 and Space2 are only ever filled with empty strings and pad the five grid
            // columns. Page holds the page title, Link the decoded file name and Alert the decoded
            // source attribute.
            dtLink.Columns.Add(new DataColumn("Space1"));
            dtLink.Columns.Add(new DataColumn("Link"));
            dtLink.Columns.Add(new DataColumn("Space2"));
            dtLink.Columns.Add(new DataColumn("Alert"));

            //Creo la tabella con le colonne
            DataTable dtExFile = new DataTable();
            //aggiungo le colonne nella tabella
            dtExFile.Columns.Add(new DataColumn("Page"));
            // Same layout as dtLink, but rows come only from external http media links.
            dtExFile.Columns.Add(new DataColumn("Space1"));
            dtExFile.Columns.Add(new DataColumn("Link"));
            dtExFile.Columns.Add(new DataColumn("Space2"));
            dtExFile.Columns.Add(new DataColumn("Alert"));

            // Column 0 is the page title and column 1 its HTML content. Pages with FlagModifica -1
            // are skipped, and sorting by title sets the row order in both grids.
            strQuery = "SELECT tabWRK_Pagina.TitoloPagina, tabWRK_Pagina.Contenuto ";
            strQuery = strQuery + " FROM tabWRK_Sito, tabWRK_Pagina ";
            // intIDSite is the parsed integer, so only a number is spliced into this SQL text.
            strQuery = strQuery + " WHERE tabWRK_Pagina.IDSito = tabWRK_Sito.IDSito AND tabWRK_Sito.IDSito = " + intIDSite + " AND tabWRK_Pagina.FlagModifica <> -1 ORDER BY tabWRK_Pagina.TitoloPagina";
            OleDbDataReader objPageReader = objDatabase.ExecuteQuery(strQuery);
            // Set whenever a row is added to dtLink. External media rows do not set it, so the
            // green OK message can appear alongside a filled external-file grid.
            bool findBroken = false;
            while (objPageReader.Read())
            {

                /*RICERCA TAG HTML NEL FILE*/
                ManageTAG objTAG = new ManageTAG(); //istanzio la classe
                // A fresh ManageTAG and filter list are built for each page; the filter names the
                // tags TAGList should return from the content.
                System.Collections.ArrayList filterList = new ArrayList(); //inizializzo un arraylist
                filterList.Add("BODY");
                filterList.Add("A"); // aggiungo un elemento nel caso del tag ancora <a></a>
                filterList.Add("IFRAME"); // aggiungo un elemento nel caso del tag iframe <iframe></iframe>
                filterList.Add("EMBED"); // aggiungo un elemento nel caso del tag emebed <embed></embed>
                filterList.Add("IMG"); // aggiungo un elemento nel caso del tag immagine <img></img>
                filterList.Add("TABLE"); // aggiungo un elemento nel caso del tag table <table></table>
                filterList.Add("TD"); // aggiungo un elemento nel caso del tag td <td></td>
                objTAG.FiltriTAG = filterList; // gli assegno all'oggetto
                // TAGList receives the HTML of the current page and returns TAGStruct items whose
                // TagName and value are read below.
                ArrayList tagList = objTAG.TAGList(objPageReader.GetString(1)); //passo la stantiga da ricercare alla funzione e l'arrylist restituito lo attributiso ad un'altro arryListService


                for (int i = 0; i < tagList.Count; i++) //scorro il tagList
                {
                    //viene passato il valore della key del tag html, ovvero la stringa.
                    string tag = ((ManageTAG.TAGStruct)tagList[i]).TagName; //viene passato il valore della key del tag html, ovvero la stringa.

                    string strValue = ((ManageTAG.TAGStruct)tagList[i]).value;

                    string strSource = string.Empty;

                    string strType = string.Empty;

                    // Holds the iframe src, taken before query and quote stripping, when a menu
                    // iframe names a different IDSITO, so the row can show that src.
                    string strIFLink = string.Empty;
                    // Set when a link targets another site's folder or menu. Such links skip the
                    // physical existence test and are reported through the else branch further
                    // down.
                    bool ifUnchange = false;
                    string path = string.Empty;

                    // Each tag contributes one attribute: background for BODY, TABLE and TD, href
                    // for A, src for IFRAME, EMBED and IMG.
                    switch (tag.ToUpper())
                    {
                        case "BODY":
                            strSource = objTAG.getAttribute(strValue, "background");
                            break;
                        case "A":
                            strSource = objTAG.getAttribute(strValue, "href");
                            break;
                        case "IFRAME":
                            strSource = objTAG.getAttribute(strValue, "src");
                            // The src is kept only when iucType is 2 and the src, with slashes
                            // turned to backslashes, either is a public\default.aspx link
                            // containing IDSITO or has \link\, \media\, \templates\ or \plugin\
                            // after its first \file\; any other iframe is rewritten below.
                            strType = objTAG.getAttribute(strValue, "iucType");

                            //se il tipo di iFrame non è un menu o una pagina interna allora viene scartato
                            if (!(strType == "2" && ((strSource.Replace("/", "\\").ToLower().IndexOf("\\public\\default.aspx") > -1 && strSource.Replace("/", "\\").ToUpper().IndexOf("IDSITO") > -1) || (strSource.Replace("/", "\\").ToLower().LastIndexOf("\\link\\") > -1 && strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\") > -1 && strSource.Replace("/", "\\").ToLower().LastIndexOf("\\link\\") > strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\")) || (strSource.Replace("/", "\\").ToLower().LastIndexOf("\\media\\") > -1 && strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\") > -1 && strSource.Replace("/", "\\").ToLower().LastIndexOf("\\media\\") > strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\")) || (strSource.Replace("/", "\\").ToLower().LastIndexOf("\\templates\\") > -1 && strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\") > -1 && strSource.Replace("/", "\\").ToLower().LastIndexOf("\\templates\\") > strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\")) || (strSource.Replace("/", "\\").ToLower().LastIndexOf("\\plugin\\") > -1 && strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\") > -1 && strSource.Replace("/", "\\").ToLower().LastIndexOf("\\plugin\\") > strSource.Replace("/", "\\").ToLower().IndexOf("\\file\\")))))
                            {
                                strSource = "://"; // lo marca come riferimento esterno, così non viene controllato
                            }
                            break;
                        case "EMBED":
                            strSource = objTAG.getAttribute(strValue, "src");
                            break;
                        case "IMG":
                            strSource = objTAG.getAttribute(strValue, "src");
                            break;
                        case "TABLE":
                            strSource = objTAG.getAttribute(strValue, "background");
                            break;
                        case "TD":
                            strSource = objTAG.getAttribute(strValue, "background");
                            break;
                        // Other tag names leave strSource empty. An empty source passes the
                        // internal test below but never sets checkPath, so it produces no row.
                        default:
                            break;
                    }

                    //controllo se il tag ha comunque un riferimento esterno, solo http protocol e lo scarto
                    if (strSource.ToUpper().IndexOf("://".ToUpper()) < 0 | strSource.ToUpper().StartsWith("http://localhost".ToUpper()) | strSource.ToUpper().StartsWith("http://127.0.0.1".ToUpper()))
                    {
                        //tolgo la parte localhost dal link
                        int index;
                        index = strSource.ToUpper().IndexOf("http://localhost".ToUpper());
                        if (index > -1)
                        {
                            strSource = strSource.Substring(index + ("http://localhost").Length);
                        }
                        index = strSource.ToUpper().IndexOf("http://127.0.0.1".ToUpper());
                        if (index > -1)
                        {
                            strSource = strSource.Substring(index + ("http://127.0.0.1").Length);
                        }

                        string stringToCheck;
                        // path keeps the slash form for the first existence tests, while
                        // checkPath2 uses backslashes for the folder pattern tests.
                        path = strSource;
                        // Stays empty unless one of the patterns below matches, and an empty
                        // checkPath means this link is not examined any further.
                        string checkPath = string.Empty;
                        string checkPath2 = strSource.Replace("/", "\\");

                        //riarrangio il path, eliminando tutto il precedente
                        if (checkPath2.ToLower().LastIndexOf("\\link\\") > -1 && checkPath2.ToLower().IndexOf("\\file\\") > -1 && (checkPath2.ToLower().LastIndexOf("\\link\\") > checkPath2.ToLower().IndexOf("\\file\\")))
                        {
                            // The path is cut at the first \file, dropping any prefix. With IDSite
                            // 5, \File\S5\Link\a.pdf has \link\ after \file\ and its slash form
                            // contains /S5/, so ifUnchange stays false; \File\S7\Link\a.pdf sets
                            // it to true.
                            checkPath = checkPath2.Substring(checkPath2.ToLower().IndexOf("\\file"));
                            if (checkPath.Replace("\\", "/").ToUpper().IndexOf("/S" + IDSite + "/") < 0)
                            {
                                ifUnchange = true;
                            }
                        }
                        // The media, templates and plugin folders get the same test. Since
                        // checkPath is always cut at the first \file, a second match yields the
                        // same value.
                        if (checkPath2.ToLower().LastIndexOf("\\media\\") > -1 && checkPath2.ToLower().IndexOf("\\file\\") > -1 && (checkPath2.ToLower().LastIndexOf("\\media\\") > checkPath2.ToLower().IndexOf("\\file\\")))
                        {
                            checkPath = checkPath2.Substring(checkPath2.ToLower().IndexOf("\\file"));
                            if (checkPath.Replace("\\", "/").ToUpper().IndexOf("/S" + IDSite + "/") < 0)
                            {
                                ifUnchange = true;
                            }
                        }
                        if (checkPath2.ToLower().LastIndexOf("\\templates\\") > -1 && checkPath2.ToLower().IndexOf("\\file\\") > -1 && (checkPath2.ToLower().LastIndexOf("\\templates\\") > checkPath2.ToLower().IndexOf("\\file\\")))
                        {
                            checkPath = checkPath2.Substring(checkPath2.ToLower().IndexOf("\\file"));
                            if (checkPath.Replace("\\", "/").ToUpper().IndexOf("/S" + IDSite + "/") < 0)
                            {
                                ifUnchange = true;
                            }
                        }
                        if (checkPath2.ToLower().LastIndexOf("\\plugin\\") > -1 && checkPath2.ToLower().IndexOf("\\file\\") > -1 && (checkPath2.ToLower().LastIndexOf("\\plugin\\") > checkPath2.ToLower().IndexOf("\\file\\")))
                        {
                            checkPath = checkPath2.Substring(checkPath2.ToLower().IndexOf("\\file"));
                            if (checkPath.Replace("\\", "/").ToUpper().IndexOf("/S" + IDSite + "/") < 0)
                            {
                                ifUnchange = true;
                            }
                        }
                        bool menu = false;
                        // A public\default.aspx link carrying IDSITO counts as a menu link, and
                        // checkPath starts at \public. For a type 2 iframe whose IDSITO number
                        // differs from IDSite, the link is flagged and its src is kept in
                        // strIFLink.
                        if (checkPath2.ToLower().IndexOf("\\public\\default.aspx") > -1 && checkPath2.ToUpper().IndexOf("IDSITO") > -1)
                        {
                            checkPath = checkPath2.Substring(checkPath2.ToLower().IndexOf("\\public"));
                            menu = true;
                            if (tag.ToUpper() == "IFRAME" && strType == "2")
                            {
                                // The result of SearchNumber is compared as text with the raw
                                // IDSite string.
                                if (objTAG.SearchNumber(checkPath2, "IDSITO", "=") != IDSite)
                                {
                                    strIFLink = strSource;
                                    ifUnchange = true;
                                }
                            }
                        }


                        // Only links that matched a folder or menu pattern reach the existence
                        // checks.
                        if (checkPath != string.Empty)
                        {
                            stringToCheck = string.Empty;
                            //se il link non è esterno lo attraverso per ricostruire il path fisico in base alla directory di pubblicazione del sito
                            string strPath = Server.MapPath("~");
                            if (strPath.EndsWith("\\") | strPath.EndsWith("/"))
                            {
                                strPath = strPath.Substring(0, strPath.Length - 1);
                            }
                            stringToCheck = strPath + checkPath;

                            // The query string is removed from the last ? onward. One layer of
                            // double quotes and then single quotes is stripped from each end. A
                            // failure here is swallowed and leaves the strings as they were at
                            // that point.
                            try
                            {
                                if (stringToCheck.LastIndexOf("?") > -1)
                                {
                                    stringToCheck = stringToCheck.Substring(0, stringToCheck.LastIndexOf("?"));
                                }
                                if (strSource.LastIndexOf("?") > -1)
                                {
                                    // path is reset to the query-free source, which already lacks
                                    // any localhost prefix.
                                    path = strSource.Substring(0, strSource.LastIndexOf("?"));
                                    strSource = strSource.Substring(0, strSource.LastIndexOf("?"));
                                }
                                else
                                {
                                    path = strSource;
                                }

                                //elimino eventuali virgolette iniziali e finali in tutte le stringhe
                                if (strSource.StartsWith("\""))
                                {
                                    strSource = strSource.Substring(1);
                                }
                                if (strSource.EndsWith("\""))
                                {
                                    strSource = strSource.Substring(0, strSource.Length - 1);
                                }
                                if (strSource.StartsWith("'"))
                                {
                                    strSource = strSource.Substring(1);
                                }
                                if (strSource.EndsWith("'"))
                                {
                                    strSource = strSource.Substring(0, strSource.Length - 1);
                                }

                                // stringToCheck and path get the same quote stripping as
                                // strSource. Double quotes go before single ones, so "'a.pdf'"
                                // ends as a.pdf.
                                if (stringToCheck.StartsWith("\""))
                                {
                                    stringToCheck = stringToCheck.Substring(1);
                                }
                                if (path.StartsWith("\""))
                                {
                                    path = path.Substring(1);
                                }

                                if (stringToCheck.EndsWith("\""))
                                {
                                    stringToCheck = stringToCheck.Substring(0, stringToCheck.Length - 1);
                                }
                                if (path.EndsWith("\""))
                                {
                                    path = path.Substring(0, path.Length - 1);
                                }

                                if (stringToCheck.StartsWith("'"))
                                {
                                    stringToCheck = stringToCheck.Substring(1);
                                }
                                if (path.StartsWith("'"))
                                {
                                    path = path.Substring(1);
                                }

                                if (stringToCheck.EndsWith("'"))
                                {
                                    stringToCheck = stringToCheck.Substring(0, stringToCheck.Length - 1);
                                }
                                if (path.EndsWith("'"))
                                {
                                    path = path.Substring(0, path.Length - 1);
                                }
                            }
                            catch { }

                            // Each flag turns true only when the file is confirmed missing in that
                            // form: as written, URL-decoded, HTML-decoded, and HTML-decoded then
                            // URL-decoded. An exception from FileInfo, for example for illegal
                            // characters, leaves its flag false.
                            bool norma = false;
                            bool checkp = false;
                            bool checks = false;
                            bool checkd = false;

                            //controllo se il link è stato impostato come normale
                            try
                            {
                                // The slash-form path is resolved by FileInfo against the
                                // process's current drive or directory, not against MapPath; the
                                // path under the application root is tested afterwards.
                                System.IO.FileInfo objFileInfoNorma = new System.IO.FileInfo(path);
                                if (!objFileInfoNorma.Exists)
                                {
                                    norma = true;
                                }
                            }
                            catch { }

                            //controllo se il link è stato impostato come caratteri speciali decodificati con UrlDecode
                            try
                            {
                                System.IO.FileInfo objFileInfoDecoded = new System.IO.FileInfo(HttpUtility.UrlDecode(path));
                                if (!objFileInfoDecoded.Exists)
                                {
                                    checkp = true;
                                }
                            }
                            catch { }

                            //controllo se il link è stato impostato come caratteri speciali decodificati con HtmlDecode
                            try
                            {
                                // Links may also be saved with HTML entities such as "&amp;", so
                                // the HTML-decoded form is tried.
                                System.IO.FileInfo objFileInfoDecodedHtml = new System.IO.FileInfo(HttpUtility.HtmlDecode(path));
                                if (!objFileInfoDecodedHtml.Exists)
                                {
                                    checks = true;
                                }
                            }
                            catch { }

                            //controllo se il link è stato impostato come caratteri speciali decodificati con HtmlDecode e UrlDecode
                            try
                            {
                                // HtmlDecode runs first, so an entity such as &amp; becomes &
                                // before the percent escapes are decoded.
                                string tempPathString = HttpUtility.UrlDecode(HttpUtility.HtmlDecode(path));
                                System.IO.FileInfo objFileInfoDecodedHtmlAndUrl = new System.IO.FileInfo(tempPathString);
                                if (!objFileInfoDecodedHtmlAndUrl.Exists)
                                {
                                    checkd = true;
                                }
                            }
                            catch { }


                            //se nessuna delle condizioni è stata confermata controllo il percorso fisico
                            if (norma & checkp != false & checks != false & checkd != false & ifUnchange == false)
                            {
                                // Reached only when all four forms of path were confirmed missing
                                // and ifUnchange is false, since != binds tighter than &. The same
                                // four forms are then tried on stringToCheck, the path under the
                                // application root.
                                bool normaFisica = false;
                                bool checkpFisica = false;
                                bool checksFisica = false;
                                bool checkdFisica = false;

                                //controllo il percorso fisico così com'è
                                try
                                {
                                    System.IO.FileInfo objFileInfoFisico = new System.IO.FileInfo(stringToCheck);
                                    if (!objFileInfoFisico.Exists)
                                    {
                                        normaFisica = true;
                                    }
                                }
                                catch { }

                                //controllo il percorso fisico decodificato con UrlDecode
                                try
                                {
                                    System.IO.FileInfo objFileInfoFisicoDecoded = new System.IO.FileInfo(HttpUtility.UrlDecode(stringToCheck));
                                    if (!objFileInfoFisicoDecoded.Exists)
                                    {
                                        checkpFisica = true;
                                    }
                                }
                                catch { }

                                //controllo il percorso fisico decodificato con HtmlDecode
                                try
                                {
                                    System.IO.FileInfo objFileInfoFisicoDecodedHtml = new System.IO.FileInfo(HttpUtility.HtmlDecode(stringToCheck));
                                    if (!objFileInfoFisicoDecodedHtml.Exists)
                                    {
                                        checksFisica = true;
                                    }
                                }
                                catch { }

                                //controllo il percorso fisico decodificato con HtmlDecode e UrlDecode
                                try
                                {
                                    string tempPhysicalString = HttpUtility.UrlDecode(HttpUtility.HtmlDecode(stringToCheck));
                                    System.IO.FileInfo objFileInfoFisicoDecodedHtmlAndUrl = new System.IO.FileInfo(tempPhysicalString);
                                    if (!objFileInfoFisicoDecodedHtmlAndUrl.Exists)
                                    {
                                        checkdFisica = true;
                                    }
                                }
                                catch { }

                                //se il file non esiste in nessuna forma allora il link risulta rotto
                                if (normaFisica && checkpFisica && checksFisica && checkdFisica && ifUnchange == false)
                                {
                                    //ricerco la directory in cui si trova il file rotto
                                    string strPathName = string.Empty;
                                    // Reached only when the file under the application root is
                                    // missing in all four forms. The report shows just the name
                                    // after the last backslash, such as a.pdf.
                                    try
                                    {
                                        strPathName = stringToCheck.Substring(stringToCheck.LastIndexOf("\\") + 1);
                                    }
                                    catch { }

                                    if (ifUnchange == true && strIFLink != string.Empty && tag.ToUpper() == "IFRAME" && strType == "2")
                                    {
                                        strSource = strIFLink;
                                    }

                                    // Link gets the decoded file name and Alert the HTML-decoded
                                    // source without its query string, so the grid shows both the
                                    // missing file and how the page referred to it.
                                    DataRow rLink = dtLink.NewRow();
                                    rLink["Page"] = objPageReader.GetString(0);
                                    rLink["Space1"] = "";
                                    rLink["Link"] = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(strPathName));
                                    rLink["Space2"] = "";
                                    rLink["Alert"] = HttpUtility.HtmlDecode(strSource);

                                    dtLink.Rows.Add(rLink);

                                    // Switches the summary to the red failure message.
                                    findBroken = true;
                                }
                            }
                            else
                            {
                                //il link punta ad un altro sito, quindi viene segnalato
                                string strPathNameUnchange = string.Empty;
                                // Runs when the condition above fails, that is when ifUnchange is
                                // set or one of the four forms of path exists or could not be
                                // tested. In each of these cases a row is added here without
                                // testing the path under the application root.
                                try
                                {
                                    strPathNameUnchange = stringToCheck.Substring(stringToCheck.LastIndexOf("\\") + 1);
                                }
                                catch { }

                                // Menu links keep their query string, which carries IDSITO; other
                                // links are cut at the first ?.
                                if (menu == false)
                                {
                                    try
                                    {
                                        if (strPathNameUnchange.IndexOf("?") > -1)
                                        {
                                            strPathNameUnchange = strPathNameUnchange.Substring(0, strPathNameUnchange.IndexOf("?"));
                                        }
                                    }
                                    catch { }
                                    try
                                    {
                                        if (strSource.IndexOf("?") > -1)
                                        {
                                            strSource = strSource.Substring(0, strSource.IndexOf("?"));
                                        }
                                    }
                                    catch { }
                                }

                                // For a flagged menu iframe, Alert shows strIFLink, the src as it
                                // was before query and quote stripping.
                                if (ifUnchange == true && strIFLink != string.Empty && tag.ToUpper() == "IFRAME" && strType == "2")
                                {
                                    strSource = strIFLink;
                                }

                                // Same row layout as for a missing file, and findBroken is set, so
                                // these links also count as failures.
                                DataRow rLink = dtLink.NewRow();
                                rLink["Page"] = objPageReader.GetString(0);
                                rLink["Space1"] = "";
                                rLink["Link"] = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(strPathNameUnchange));
                                rLink["Space2"] = "";
                                rLink["Alert"] = HttpUtility.HtmlDecode(strSource);

                                dtLink.Rows.Add(rLink);

                                findBroken = true;
                            }
                        }
                    }
                    else if (strSource.ToUpper().StartsWith("http://localhost".ToUpper()))
                    {
                        // Builds a dtLink row from the URL-decoded source, using the name after
                        // the last / without its query, and the source cut at the first ?.
                        string pathNameLocalhost = string.Empty;
                        //creo  riga relativa al link 
                        DataRow rLink = dtLink.NewRow();

                        string strLocalSource = HttpUtility.UrlDecode(strSource);

                        try
                        {
                            pathNameLocalhost = strLocalSource.Substring(strLocalSource.LastIndexOf("/") + 1);
                        }
                        catch { }

                        try
                        {
                            if (pathNameLocalhost.IndexOf("?") > -1)
                            {
                                pathNameLocalhost = pathNameLocalhost.Substring(0, pathNameLocalhost.IndexOf("?"));
                            }
                        }
                        catch { }
                        try
                        {
                            if (strSource.IndexOf("?") > -1)
                            {
                                strSource = strSource.Substring(0, strSource.IndexOf("?"));
                            }
                        }
                        catch { }

                        if (ifUnchange == true && strIFLink != string.Empty && tag.ToUpper() == "IFRAME" && strType == "2")
                        {
                            strSource = strIFLink;
                        }

                        //preparo riga
                        rLink["Page"] = objPageReader.GetString(0);
                        rLink["Space1"] = "";
                        rLink["Link"] = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(pathNameLocalhost));
                        rLink["Space2"] = "";
                        rLink["Alert"] = HttpUtility.HtmlDecode(strSource);

                        //aggiungo riga nella tabella
                        dtLink.Rows.Add(rLink);

                        //setto variabile per visibilità righe tabella
                        findBroken = true;


                    }
                    else if (strSource.ToUpper().StartsWith("http://".ToUpper()))
                    {
                        string checkSource = strSource;

                        if (checkSource.IndexOf("?") > -1)
                        {
                            checkSource = checkSource.Substring(0, checkSource.IndexOf("?"));
                        }

                        // With no dot the whole string is compared, and it matches no entry.
                        if (checkSource.LastIndexOf(".") > -1)
                        {
                            checkSource = checkSource.Substring(checkSource.LastIndexOf(".") + 1);
                        }

                        // The entries are distinct, so at most one matches and each media link
                        // adds at most one row.
                        for (int ext = 0; ext < extension.Length; ext++)
                        {
                            if (checkSource.ToLower() == extension[ext].ToLower())
                            {
                                // The label text is set again on every match; findBroken is not
                                // touched here.
                                tdTXT.Visible = true;
                                lblTXT.Text = strExternalFile;

                                string pathNameEx = string.Empty;
                                //creo  riga relativa al link 
                                DataRow rLink = dtExFile.NewRow();

                                string strEx = HttpUtility.UrlDecode(strSource);

                                try
                                {
                                    // Name after the last / of the URL-decoded source, then cut at
                                    // the first ?.
                                    pathNameEx = strEx.Substring(strEx.LastIndexOf("/") + 1);
                                }
                                catch { }
                                try
                                {
                                    if (pathNameEx.IndexOf("?") > -1)
                                    {
                                        pathNameEx = pathNameEx.Substring(0, pathNameEx.IndexOf("?"));
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (strSource.IndexOf("?") > -1)
                                    {
                                        strSource = strSource.Substring(0, strSource.IndexOf("?"));
                                    }
                                }
                                catch { }

                                if (ifUnchange == true && strIFLink != string.Empty && tag.ToUpper() == "IFRAME" && strType == "2")
                                {
                                    strSource = strIFLink;
                                }

                                //preparo riga
                                rLink["Page"] = objPageReader.GetString(0);
                                rLink["Space1"] = "";
                                rLink["Link"] = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(pathNameEx));
                                rLink["Space2"] = "";
                                rLink["Alert"] = HttpUtility.HtmlDecode(strSource);

                                //aggiungo riga nella tabella
                                dtExFile.Rows.Add(rLink);
                            }
                        }
                    }
                }
            }

            // All pages have been read; closing this reader frees the connection for ExecuteScalar
            // below.
            objPageReader.Close();
            objPageReader.Dispose();

            strQuery = "SELECT Nome FROM tabWRK_Sito WHERE IDSito=" + intIDSite;
            // Convert.ToString turns a null result into an empty string, so a missing site leaves
            // only a space appended to strSito.
            string strNomeSito = System.Convert.ToString(objDatabase.ExecuteScalar(strQuery));

            // The title gets the timestamp taken at the start of the request.
            strTitoloLink = strTitoloLink + " " + strDate;
            strSito = strSito + " " + strNomeSito;

            // Only dtLink rows decide the outcome: red strMessKo plus the spacer cell when any
            // exists, green strMessOk otherwise.
            if (findBroken == true)
            {
                lblMess.Text = strMessKo;
                lblMess.ForeColor = System.Drawing.Color.Red;
                heigthSpace.Visible = true;
            }
            else
            {
                lblMess.Text = strMessOk;
                lblMess.ForeColor = System.Drawing.Color.Green;
            }

            // Headers come from the loaded labels. The grid must declare at least five columns or
            // Columns[4] throws. Indexes 1 and 3 are the padding columns and get no header.
            RepGreed.Columns[0].HeaderText = strNomePagina;
            RepGreed.Columns[1].HeaderText = "";
            RepGreed.Columns[2].HeaderText = strFile;
            RepGreed.Columns[3].HeaderText = "";
            RepGreed.Columns[4].HeaderText = strLink;

            // Both grids are bound even when their tables have no rows.
            RepGreed.DataSource = dtLink;
            RepGreed.DataBind();


            // Same headers as RepGreed, since both tables share one column layout.
            RepGreedExFile.Columns[0].HeaderText = strNomePagina;
            RepGreedExFile.Columns[1].HeaderText = "";
            RepGreedExFile.Columns[2].HeaderText = strFile;
            RepGreedExFile.Columns[3].HeaderText = "";
            RepGreedExFile.Columns[4].HeaderText = strLink;

            RepGreedExFile.DataSource = dtExFile;
            RepGreedExFile.DataBind();
        }
        else
        {
            // Without a valid IDSite the labels and message are blanked and neither grid is bound.
            strTitoloLink = string.Empty;
            strSito = string.Empty;
            lblMess.Text = string.Empty;
        }

        //CLOSE DATABASE CONNECTION
        objDatabase.CloseConnection();
    }
}
