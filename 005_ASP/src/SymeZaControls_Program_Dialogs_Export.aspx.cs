/*
 * Runs the site export dialog. Each request loads the localized captions and messages for
 * Export.aspx, rebuilds the site tree from the open database connection, and reapplies the node
 * selection posted back in a hidden field. When the client posts hndOkClicked as "1", the site id
 * in hdnIDSito is passed to ManageImportExport.Export, and the outcome is shown in a JavaScript
 * alert escaped by EncodeJsString. Then the page makes sure an export folder exists under the
 * application root and lists its subfolders into hdnAllExported for the client. The connection is
 * closed before the export step runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.IO;

public class SymeZaControls_Program_Dialogs_Export : System.Web.UI.Page
{
    protected HtmlInputHidden hdnSelectedNodeClientID;
    protected HtmlInputHidden hdnIDSito;
    protected HtmlInputHidden hndOkClicked;
    protected HtmlInputHidden hdnmessageok;
    protected HtmlInputHidden hdnmessageko;
    protected HtmlInputHidden hdnPath;
    protected HtmlInputHidden hdnAllExported;
    protected HtmlInputHidden hdnSiteName;
    protected Label LabelImpExp;
    protected Label ExportTo;
    protected HtmlInputText TextBoxSiteName;
    protected SymeZa.WebControls.JaltaTor IucTreeSite;
    protected HtmlButton ButtonConfirms;
    protected HtmlButton ButtonCancel;
    protected HtmlForm form1;

    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    public string strSiteStyle = string.Empty;
    private string strApplicationTitle = string.Empty;

    public string strerrNoSito = string.Empty;
    public string LabelSiteList = string.Empty;
    public string strImagePath;

    public string strVerifColl = string.Empty;
    public string strMsgelaboraz = string.Empty;
    public string msgMsgelaboraz = string.Empty;
    public string strExistingName = string.Empty;
    public string strOriginCaller = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        ManageImportExport ie = new ManageImportExport(Server.MapPath("~"), Resources.Resource.ConnectionString);
        objApplication.ApplicationPath = Server.MapPath("~");

        // This keeps the part of the application's physical path that extends past the length of
        // the site root's physical path. For example, if "~" maps to C:\web\app and "/" maps to
        // C:\web\, the value is "app".
        hdnPath.Value = Server.MapPath("~").Substring(Server.MapPath("~").Length - (Server.MapPath("~").Length - Server.MapPath("/").Length));

        //CALCOLO DELL'EFFETTIVA LINGUA DI DEFAULT
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        strOriginCaller = Request.QueryString["CFrom"];
        try
        {
            objDatabase.GetPropertyValue(5);

            //RECUPERO DESCRIZIONE GENERALE DELL'APPLICATIVO (es: Laboratorio Web)
            strApplicationTitle = objDatabase.GetPropertyValue(1);

            //RECUPERO DELLO STILE GENERALE DI VISUALIZZAZIONE (es: LightBlue)
            strSiteStyle = objDatabase.GetSiteStyle;

            //RECUPERO PATH DELLE IMAGINI DELL'EDITOR
            strImagePath = objApplication.ApplicationPath + "/SymeZaControls/Editor/Schemes/";

            // When no site id has been posted, the path box is left as it is. getSiteName reads
            // through the connection opened above.
            if (hdnIDSito.Value != "" && hdnIDSito.Value != null)
            {
                // A path that is empty or already starts with "/" is used as it is; otherwise a
                // leading slash is added. For example, "app" gives "/app/Export/" followed by the
                // site's name.
                if (hdnPath.Value.IndexOf("/") == 0 || hdnPath.Value == "")
                {
                    this.TextBoxSiteName.Value = hdnPath.Value + "/Export/" + getSiteName(hdnIDSito.Value);
                }
                else
                {
                    this.TextBoxSiteName.Value = "/" + hdnPath.Value + "/Export/" + getSiteName(hdnIDSito.Value);
                }
            }

            //RECUPERO LE VOCI PARAMETRICHE VISUALIZZATE NELL'INDEX
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT NomeControllo, L");
            sb.Append(objDatabase.GetLanguageValue());
            sb.Append(" FROM tabSUP_Testo ");
            sb.Append("WHERE WebForm='Export.aspx' ");
            // The same "L" plus language column used in the SELECT must also be non-null, so each
            // GetString(1) below reads a value.
            sb.Append("AND NomeControllo IS NOT NULL AND L" + objDatabase.GetLanguageValue() + " IS NOT NULL");

            OleDbDataReader dr = objDatabase.ExecuteQuery(sb.ToString());
            while (dr.Read())
            {
                string rOgg = dr.GetString(0);

                // Control names with no case here are ignored, and controls with no matching row
                // keep their current text.
                switch (rOgg)
                {
                    case "ButtonCancel":
                        {
                            ButtonCancel.InnerText = dr.GetString(1);
                            break;
                        }
                    case "ButtonConfirms":
                        {
                            ButtonConfirms.InnerText = dr.GetString(1);
                            break;
                        }
                    case "LabelImpExp":
                        {
                            LabelImpExp.Text = dr.GetString(1);
                            break;
                        }
                    case "ExportTo":
                        {
                            ExportTo.Text = dr.GetString(1);
                            break;
                        }
                    // The success and failure texts are stored in hidden fields, and the export
                    // step below reads them from there.
                    case "MessageOk":
                        {
                            hdnmessageok.Value = dr.GetString(1);
                            break;
                        }
                    case "MessageKo":
                        {
                            hdnmessageko.Value = dr.GetString(1);
                            break;
                        }
                    case "strVerifColl":
                        {
                            strVerifColl = dr.GetString(1);
                            break;
                        }
                    case "strMsgelaboraz":
                        {
                            strMsgelaboraz = dr.GetString(1);
                            break;
                        }
                    case "strExistingName":
                        {
                            strExistingName = dr.GetString(1);
                            break;
                        }
                }
            }
            dr.Close();
            dr.Dispose();
        }
        catch (Exception ex)
        {
            // Any error while reading the texts is only shown as an alert. Loading then goes on
            // with the tree.
            Response.Write("<script type=\"text/javascript\">alert(\"" + EncodeJsString(ex.Message) + "\");</script>");
        }

        // The tree is cleared and reloaded on every request through the connection that is still
        // open, so this must come before CloseConnection.
        IucTV.TreeView = IucTreeSite;
        IucTV.ClearTree();
        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        IucTV.NoNegativePage = true;
        IucTV.LoadTreeExport();

        // With no site in the tree, the confirm button is disabled.
        if (IucTreeSite.Nodes.Count == 0)
        {
            ButtonConfirms.Disabled = true;
        }//SE NON TROVO NESSUN SITO NON ARRIVO ALLA VISUALIZZAZIONE
        else
        {
            ButtonConfirms.Disabled = false;
        } 

        if (hdnSelectedNodeClientID.Value != "")
        {
            // The client id of the chosen node is kept in a hidden field across postbacks and
            // reapplied to the freshly built tree.
            IucTV.SelectNode(hdnSelectedNodeClientID.Value);
        }

        IucTreeSite.Skin = strSiteStyle;

        objDatabase.CloseConnection();

        // The export runs only when the client has set this flag. The flag is reset to "0" at the
        // end of the block, so the next postback does not export again.
        if (hndOkClicked.Value == "1")
        {
            //trasferisco tutto in un altro oggetto
            ie.pathBase = Server.MapPath("~");
            ie.isIdSito0 = true;

            //la stringa per l'applicazione
            string appl = Request.ServerVariables["URL"];
            // The virtual prefix before the dialog path is taken from the request URL. The match
            // ignores case and backslashes. For example,
            // "/app/SymeZaControls/Program/Dialogs/Export.aspx" gives "app". If the pattern is
            // not found, the whole URL is kept.
            int iIndexUrl = appl.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/export.aspx");
            if (iIndexUrl > -1)
            {
                appl = appl.Substring(0, iIndexUrl);
                if (appl.StartsWith("/") || appl.StartsWith("\\"))
                {
                    appl = appl.Substring(1);
                }
                if (appl.EndsWith("/") || appl.EndsWith("\\"))
                {
                    appl = appl.Substring(0, appl.Length - 1);
                }
            }
            
            
            ie.subpathBase = appl;    
            //se la stringa idsito è null, allora non procedo all'esportazione.

            if (hdnIDSito.Value != null && hdnIDSito.Value != "" && hdnIDSito.Value != string.Empty)
            {
                //procedo all'esportazione.
                string fullPath = string.Empty;

                //DEVO ATTACCARE AL PERCORSO DA TXTPATH - TEXTBOX + AL PATH DELL'APPLICAZIONE
                fullPath = Server.MapPath("~");

                // fullPath is used only for the alert text. With a root of C:\web\app\ and hdnPath
                // "app", it becomes C:\web. The message then appends "/app/Export/Site" from the
                // path box, turned into \app\Export\Site.
                if (fullPath.EndsWith("\\")) fullPath = fullPath.Substring(0, fullPath.Length - 1);

                if (hdnPath.Value.Trim() != "")
                {
                    fullPath = fullPath.Replace("\\" + hdnPath.Value, "");
                }

                // e_code starts non-zero and any exception from Export is swallowed. A thrown
                // export therefore takes the failure branch and reports code 7.
                int e_code = 7;
                try
                {
                    e_code = ie.Export(hdnIDSito.Value, "");
                }
                catch { }

                // A zero code shows the success text followed by the target path. Any other code
                // fills <**1> in the failure text with that path and <**2> with a space and the
                // code.
                if (e_code == 0)
                {
                    Response.Write("<script>alert('" + EncodeJsString(hdnmessageok.Value + " "
                    + fullPath
                    + this.TextBoxSiteName.Value.Replace("/", "\\")) + "')</script>");
                }
                else
                {
                    Response.Write("<script>alert(\"" +
                        EncodeJsString(hdnmessageko.Value.Replace("<**1>",
                                    fullPath
                                    + this.TextBoxSiteName.Value.Replace("/", "\\")
                                )
                                .Replace("<**2>", " " + e_code.ToString())) + "\");</script>");
                }
                msgMsgelaboraz = "";
            }
            hndOkClicked.Value = "0";
        }

        // This is cleared on every request and rebuilt below from the folder listing.
        hdnAllExported.Value = "";
        string pathBase = Server.MapPath("~");
        if (pathBase.EndsWith("/") || pathBase.EndsWith("\\"))
        {
            try
            {
                pathBase = pathBase.Substring(0, pathBase.Length - 1);
            }
            catch { }
        }
        // The <***> placeholder is kept for the client, but it is prefixed with the export folder,
        // and every backslash becomes a slash. For example, C:\web\app gives
        // "C:/web/app/Export/<***>".
        this.strExistingName = this.strExistingName.Replace("<***>", pathBase + "\\Export\\<***>").Replace("\\", "/");
        
        // The folder is "export", as ManageImportExport names it (names keep their case off Windows).
        if (!System.IO.Directory.Exists(pathBase + "\\export"))
        {
            try
            {
                // A failure to create the folder is ignored.
                System.IO.Directory.CreateDirectory(pathBase + "\\export");
            }
            catch { }
        }

        
        //genero l'elenco delle cartelle esistenti
        DirectoryInfo myDirs = new DirectoryInfo(pathBase + "\\export");
        DirectoryInfo[] mySubDirs = myDirs.GetDirectories();
        // Subfolder names are joined with the character of code 3, with no separator after the
        // last one. Folders A and B give "A" + (char)3 + "B"; no folders give an empty value.
        for (int i = 0; i < mySubDirs.Length; i++)
        {
            if (i == mySubDirs.Length - 1)
            {
                hdnAllExported.Value += mySubDirs[i].Name;
            }
            else
            {
                hdnAllExported.Value += mySubDirs[i].Name + Convert.ToString((char)3);
            }

        }
    }

    /// <summary>
    /// Returns the Nome of the site with the given id. A non-integer id returns an empty string
    /// before any query runs, and a missing row also gives an empty string, because
    /// Convert.ToString turns a null or DBNull result into one. The id is bound as a positional
    /// OleDb parameter. The query uses the connection opened in Page_Load, so this method must be
    /// called while that connection is open.
    /// </summary>
    public string getSiteName(string idSite)
    {
        int siteId;
        if (!int.TryParse(idSite, out siteId))
        {
            return string.Empty;
        }

        string sq =
            "SELECT Nome FROM tabWRK_Sito WHERE IDSito=?";

        OleDbCommand comm = new OleDbCommand(sq, objDatabase.GetCurrentConnection);
        comm.Parameters.AddWithValue("?", siteId);
        string gn = Convert.ToString(comm.ExecuteScalar());

        return gn;
    }

    /// <summary>
    /// Fills the stored title format with an empty string as {0}, the application year as {1} and
    /// the version as {2}.
    /// </summary>
    public string GetApplicationTitle
    {
        get { return string.Format(this.strApplicationTitle, string.Empty, this.objApplication.ApplicationYear, this.objApplication.ApplicationVersion); }
    }

    private static string EncodeJsString(string value)
    {
        if (value == null) return string.Empty;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\'': sb.Append("\\'"); break;
                case '\r': sb.Append("\\r"); break;
                case '\n': sb.Append("\\n"); break;
                case '<': sb.Append("\\u003c"); break;
                case '>': sb.Append("\\u003e"); break;
                case '&': sb.Append("\\u0026"); break;
                default: sb.Append(c); break;
            }
        }
        return sb.ToString();
    }
}
