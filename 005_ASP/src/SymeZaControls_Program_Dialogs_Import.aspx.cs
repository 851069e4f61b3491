/*
 * Runs the site import dialog. It first makes sure an import folder exists under the application
 * root. It then loads the localized captions and messages for Import.aspx, rebuilds the site tree
 * and reapplies the posted node selection. When the client posts hndOkClicked as "1", the site id
 * in hdnIDSito is passed to ManageImportExport.Import. Its result is split on the character of
 * code 1, and the status field and flag field pick which alerts are written. The database
 * connection is closed before the import runs.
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
using System.Text;
using System.IO;

public class SymeZaControls_Program_Dialogs_Import : System.Web.UI.Page
{
    protected HtmlInputHidden HiddenNomeSitoValue;
    protected HtmlInputHidden hdnSelectedNodeClientID;
    protected HtmlInputHidden hdnIDSito;
    protected HtmlInputHidden hndOkClicked;
    protected HtmlInputHidden hdnmessageok;
    protected HtmlInputHidden hdnmessageko;
    protected HtmlInputHidden hdnPath;
    protected Label LabelImpExp;
    protected Label ImportFrom;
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
    private string strImagePath;
    public string strMsgelaboraz = string.Empty;
    public string msgMsgelaboraz = string.Empty;

    private string strNOImport = string.Empty;
    private string strNONCompatibile = string.Empty;
    private string strAlertVersion = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        ManageImportExport ie = new ManageImportExport(Server.MapPath("~"), Resources.Resource.ConnectionString);
        objApplication.ApplicationPath = Server.MapPath("~");

        // This keeps the characters of the application's physical path beyond the length of the
        // site root's path. For example, C:\web\app under C:\web\ gives "app".
        hdnPath.Value = Server.MapPath("~").Substring(Server.MapPath("~").Length - (Server.MapPath("~").Length - Server.MapPath("/").Length));

        //CALCOLO DELL'EFFETTIVA LINGUA DI DEFAULT
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        // Slashes are turned into backslashes and one trailing backslash is removed before the
        // import folder is checked. Any error while creating it is ignored.
        string pathBase = Server.MapPath("~").Replace("/", "\\");
        try
        {
            pathBase = pathBase.EndsWith("\\") ? pathBase.Substring(0, pathBase.Length - 1) : pathBase;
            if (!System.IO.Directory.Exists(pathBase + "\\import"))
            {
                System.IO.Directory.CreateDirectory(pathBase + "\\import");
            }
        }
        catch { }


        try
        {
            // The site name comes from a hidden field posted by the client. When present, the path
            // box shows it under the Import folder, for example "/app/Import/Site" for hdnPath
            // "app".
            string siteName = HiddenNomeSitoValue.Value;
            objDatabase.GetPropertyValue(5);

            //RECUPERO DESCRIZIONE GENERALE DELL'APPLICATIVO (es: Laboratorio Web)
            strApplicationTitle = objDatabase.GetPropertyValue(1);

            //RECUPERO DELLO STILE GENERALE DI VISUALIZZAZIONE (es: LightBlue)
            strSiteStyle = objDatabase.GetSiteStyle;

            //RECUPERO PATH DELLE IMAGINI DELL'EDITOR
            strImagePath = objApplication.ApplicationPath + "/SymeZaControls/Editor/Schemes/";

            if (siteName != "" && siteName != null)
            {
                // A path that is empty or already starts with "/" is used as it is; otherwise a
                // leading slash is added.
                if (hdnPath.Value.IndexOf("/") == 0 || hdnPath.Value == "")
                {
                    this.TextBoxSiteName.Value = hdnPath.Value + "/Import/" + siteName;
                }
                else
                {
                    this.TextBoxSiteName.Value = "/" + hdnPath.Value + "/Import/" + siteName;
                }
            }

            //RECUPERO LE VOCI PARAMETRICHE VISUALIZZATE NELL'INDEX
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT NomeControllo, L");
            sb.Append(objDatabase.GetLanguageValue());
            sb.Append(" FROM tabSUP_Testo ");
            sb.Append("WHERE WebForm='Import.aspx' ");
            // Rows with a null control name or a null text in the language column are excluded, so
            // GetString(1) below always reads a value.
            sb.Append("AND NomeControllo IS NOT NULL AND L" + objDatabase.GetLanguageValue() + " IS NOT NULL");

            System.Data.OleDb.OleDbDataReader dr = objDatabase.ExecuteQuery(sb.ToString());
            while (dr.Read())
            {
                string rOgg = dr.GetString(0);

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
                    case "ImportFrom":
                        {
                            ImportFrom.Text = dr.GetString(1);
                            break;
                        }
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
                    // These texts stay in private fields and are picked later from the flag in the
                    // import result. Names with no case are ignored.
                    case "MessageNOimport":
                        {
                            strNOImport = dr.GetString(1);
                            break;
                        }
                    case "AlertVersionMessage":
                        {
                            strAlertVersion = dr.GetString(1);
                            break;
                        }
                    case "strMsgelaboraz":
                        {
                            strMsgelaboraz = dr.GetString(1);
                            break;
                        }
                    case "strNONCompatibile":
                        {
                            strNONCompatibile = dr.GetString(1);
                            break;
                        }
                }
            }
            dr.Close();
            dr.Dispose();
        }
        catch (Exception ex)
        {
            // Any error while reading the texts is only shown as an alert, and the tree is still
            // built.
            Response.Write("<script type=\"text/javascript\">alert(\"" + EncodeJsString(ex.Message) + "\");</script>");
        }

        IucTV.TreeView = IucTreeSite;
        IucTV.ClearTree();
        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        // The import tree is given the physical application path as well as the open connection
        // before loading.
        IucTV.DBpathBase = Server.MapPath("~");
        IucTV.NoNegativePage = true;
        IucTV.LoadTreeImport();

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
            // The client id of the chosen node is kept in a hidden field and reapplied to the
            // rebuilt tree.
            IucTV.SelectNode(hdnSelectedNodeClientID.Value);
        }

        IucTreeSite.Skin = strSiteStyle;

        objDatabase.CloseConnection();

        // The import runs only when the client has set this flag. It is reset to "0" afterwards,
        // so a later postback does not repeat the import.
        if (hndOkClicked.Value == "1")
        {
            //trasferisco tutto in un altro oggetto
            ie.pathBase = Server.MapPath("~");

            //la stringa per l'applicazione
            string appl = Request.ServerVariables["URL"];
            // The application's virtual prefix is taken from the URL without case or slash
            // sensitivity. For example, "/app/symezacontrols/program/dialogs/import.aspx"
            // gives "app".
            int iIndexUrl = appl.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/import.aspx");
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

            // With no site id posted, nothing is imported and only the flag is reset.
            if (hdnIDSito.Value != null && hdnIDSito.Value != "" && hdnIDSito.Value != string.Empty)
            {
                //procedo all'importazione
                string final_message = string.Empty;
                string[] arr_status;


                try
                {
                    // If Import throws, the result becomes status "6" with two empty fields. That
                    // leads to the failure message with code 6.
                    final_message = ie.Import(hdnIDSito.Value);
                }
                catch
                {
                    final_message = "6" + (char)1 + "" + (char)1 + "";
                }

                // Field 2 is read directly, so the result must contain at least three fields. For
                // example, "6" + (char)1 + "" + (char)1 + "" splits into ["6", "", ""], which
                // reaches the status check.
                arr_status = final_message.Split((char)1);
                // Err2 and Err3 show only their own message, and no success or failure text.
                if (arr_status[2] == "Err2" || arr_status[2] == "Err3"){
                    string VerMsg = arr_status[2] == "Err2" ? strNOImport : "";
                    VerMsg = arr_status[2] == "Err3" ? strNONCompatibile : VerMsg;
                    Response.Write("<script>alert(\"" + EncodeJsString(VerMsg) + "\")</script>");
                }
                else
                {
                    
                    // Any status other than "0" fills <***> in the failure text with a space and
                    // the status. For example, "6" gives " 6".
                    if (arr_status[0] != "0")
                    {
                        Response.Write("<script>alert(\"" +
                            EncodeJsString(hdnmessageko.Value.Replace("<***>", " " + arr_status[0])) + "\")</script>");
                    }
                    else
                    {

                        // On success, the second field is appended to the success text.
                        Response.Write("<script>alert(\"" + EncodeJsString(hdnmessageok.Value + " "
                            + arr_status[1]) + "\")</script>");
                        // Err1 does not stop a success. A second alert with the version message
                        // follows the success alert.
                        if (arr_status[2] == "Err1")
                        {
                            Response.Write("<script>alert(\"" + EncodeJsString(strAlertVersion) + "\")</script>");
                        }
                    }
                }
                msgMsgelaboraz = "";
            }
            hndOkClicked.Value = "0";
        }
    }

    public string GetApplicationTitle
    {
        // The stored title is used as a format string: {0} gets an empty string, {1} the
        // application year and {2} the version.
        get { return string.Format(this.strApplicationTitle, string.Empty, this.objApplication.ApplicationYear, this.objApplication.ApplicationVersion); }
    }

    private static string EncodeJsString(string value)
    {
        if (value == null) return string.Empty;
        StringBuilder sb = new StringBuilder(value.Length);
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
