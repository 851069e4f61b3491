/*
 * Runs the dialog for choosing a site to open. Each request writes the highest site ID into a
 * hidden input. Localized texts load only on the first request, and three of them are kept in
 * ViewState for postbacks. The site tree is then rebuilt from the database and the node the client
 * last chose is reselected. IucTV is given the page's tree control and the database connection
 * before LoadTree. Errors in the setup part are shown in the browser as an alert, with the message
 * escaped by EncodeScriptString.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using SymeZa.WebControls;


public partial class WindowOpenSite : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    // strSiteStyle :: Skin dei componenti del portale Iucunde
    public string strSiteStyle = string.Empty;
    
    // strImagePath :: Path delle immagini dello skin
    public string strImagePath;

    // Titolo della finestra
    private string strApplicationTitle = string.Empty;

    // strerrNoSito :: Avviso per nessun sito selezionato
    public string strerrNoSito = string.Empty;
    // Testo che comparirà nell'etichetta della cella della tabella che conterrà il path del sito
    public string LabelSiteList = string.Empty;

    // Testo che contiene la voce aggiorna nel nodo contestuale
    protected string strAggiorna = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Initialize objApplication
        objApplication.ApplicationPath = Server.MapPath("~");

        // Initialize objDatabase
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        try
        {

            string strNomeSito = HiddenNomeSitoValue.Value;
            int intID = objDatabase.GetMaxValue("tabWRK_Sito", "IDSito");

            // The hidden input is written straight into the response ahead of the page markup, so
            // the client can read the maximum IDSito by the id HiddenRowCount.
            Response.Write("<input type=hidden id=\"HiddenRowCount\" value=\"" + intID + "\" />");

            strSiteStyle = objDatabase.GetSiteStyle;
            // ApplicationPath comes from Server.MapPath, so this is a physical path joined with
            // the scheme folder.
            strImagePath = objApplication.ApplicationPath + "/SymeZaControls/Editor/Schemes/";

            TextBoxSiteName.Value = strNomeSito;

            if (!IsPostBack)
            {
                hdnSelectedNodeClientID.Value = "";
                objDatabase.GetIDFromName("tabWRK_Sito", "IDSito", "Nome", strNomeSito);

                StringBuilder sbQuery = new StringBuilder();
                // The language value is fetched twice so that column L plus that value is named in
                // both the select list and the null filter.
                sbQuery.Append("SELECT NomeControllo, L");
                sbQuery.Append(objDatabase.GetLanguageValue());
                sbQuery.Append(" FROM tabSUP_Testo ");
                sbQuery.Append("WHERE WebForm='WindowOpenSite.aspx' ");
                sbQuery.Append("AND NomeControllo IS NOT NULL AND L");
                sbQuery.Append(objDatabase.GetLanguageValue());
                sbQuery.Append(" IS NOT NULL");

                using (OleDbDataReader objDataReader = objDatabase.ExecuteQuery(sbQuery.ToString()))
                {
                    // loop a tutti gli elementi 
                    while (objDataReader.Read())
                    {	// controllo del nome del controllo
                        switch (objDataReader.GetString(0))
                        {
                            case "ButtonCancel":
                                ButtonCancel.InnerText = objDataReader.GetString(1);
                                break;
                            case "ButtonConfirms":
                                ButtonConfirms.InnerText = objDataReader.GetString(1);
                                break;
                            case "LabelSiteList":
                                LabelSiteList = objDataReader.GetString(1);
                                // Three texts go to ViewState because this block is skipped on
                                // postback and these fields would otherwise stay empty;
                                // strAggiorna is not saved, so it is empty on postbacks.
                                ViewState["LabelSiteList"] = LabelSiteList;
                                break;
                            case "LabelSiteName":
                                LabelSiteName.Text = objDataReader.GetString(1);
                                break;
                            case "tabTitle":
                                strApplicationTitle = objDataReader.GetString(1);
                                ViewState["strApplicationTitle"] = strApplicationTitle;
                                break;
                            case "errNoSito":
                                strerrNoSito = objDataReader.GetString(1);
                                ViewState["strerrNoSito"] = strerrNoSito;
                                break;
                            case "strAggiorna":
                                strAggiorna = objDataReader.GetString(1);
                                break;
                        }
                    }
                }
            }
            // Restores the saved texts on every request; on a first request this rereads the
            // values just set, and nvl turns a missing entry into an empty string.
            LabelSiteList = nvl((string)ViewState["LabelSiteList"], "");
            strApplicationTitle = nvl((string)ViewState["strApplicationTitle"], "");
            strerrNoSito = nvl((string)ViewState["strerrNoSito"], "");

        }
        catch (System.Exception exc)
        {
            Response.Write("<script type=\"text/javascript\">alert(\"" + EncodeScriptString(exc.Message) + "\");</script>");
            objDatabase.CloseConnection();
        }

        IucTV.TreeView = IucTreeSite;
        // The tree is cleared and fully reloaded on every request, postbacks included.
        IucTV.ClearTree();
        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        IucTV.FlgLoadLatestPage = true;
        IucTV.NoNegativePage = true;
        IucTV.LoadTree();
        // An empty tree leaves nothing to confirm, so the confirm button is disabled.
        if (IucTreeSite.Nodes.Count == 0)
        {
            ButtonConfirms.Disabled = true;
        }
        ArraySiteList.Value = IucTV.SiteNameListLoaded;

        // A node chosen by name takes precedence over one chosen by client ID; with neither set,
        // no node is selected here.
        if (hdnSelectedNodeName.Value != "")
        {
            IucTV.SelectNodeSite(hdnSelectedNodeName.Value);
        }
        else if (hdnSelectedNodeClientID.Value != "")
        {
            IucTV.SelectNode(hdnSelectedNodeClientID.Value);
        }
        IucTreeSite.Skin = strSiteStyle;
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Returns val unless it is null, in which case it returns val2; an empty string is kept as it
    /// is.
    /// </summary>
    public string nvl(string val, string val2)
    {
        return val == null ? val2 : val;
    }

    private static string EncodeScriptString(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in nvlStatic(value))
        {
            if (char.IsLetterOrDigit(c) || c == ' ' || c == '.' || c == ',')
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }

    private static string nvlStatic(string val)
    {
        return val == null ? string.Empty : val;
    }

    /// <summary>
    /// Fills any {0}, {1} and {2} placeholders in the localized title with an empty string, the
    /// application year and the version. On postbacks the format string comes from ViewState, and a
    /// stray brace in the stored text makes string.Format throw FormatException.
    /// </summary>
    public string GetApplicationTitle
    {
        get { return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion); }
    }
}
