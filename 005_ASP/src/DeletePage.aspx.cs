/*
 * Shows a dialog that soft-deletes either a single page or a whole site, chosen from hidden fields
 * the client sets before posting back. On the first request it reads the dialog's texts for the
 * current language from tabSUP_Testo and stores them in ViewState. Every request then reads them
 * back from ViewState. If a delete was requested, it sets FlagModifica=-1 and a new DataModifica
 * on the matching tabWRK_Pagina and/or tabWRK_Sito rows, and sets strChange to "1". It then
 * rebuilds the site tree from the database. The one connection opened at the start is used by
 * every query and by the tree loader, and is closed at the end.
 */
using System;
using System.Text;
using System.Data.OleDb;
using SymeZa.WebControls;
using System.Collections;

public partial class SymeZaControls_Program_Dialogs_DeletePage : System.Web.UI.Page 
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Wrapper for the IucTreeSite control; Page_Load gives it the tree, the open connection and
    /// the NoNegativePage setting before calling LoadTree.
    /// </summary>
    ManageElnevoTreeView IucTV = new ManageElnevoTreeView();
    private string strSiteName = string.Empty;
    /// <summary>
    /// These public strings hold the localized texts and script messages; Page_Load refills most of
    /// them from ViewState on every request, so their values survive postbacks.
    /// </summary>
    public string GetSiteStyle = string.Empty;
    public string strChiudiButton = string.Empty;
    public string strCancellaButton = string.Empty;
    public string strTab = string.Empty;
    public string strTitoloFinestra = string.Empty;
    public string SelectPageJs = string.Empty;
    public string AreYouSureCancelSiteJs = string.Empty;
    public string AreYouSureCancelPageJs = string.Empty;
    /// <summary>
    /// "0" after the first load, "1" when this request issued a delete update, and otherwise empty
    /// on a postback.
    /// </summary>
    public string strChange = string.Empty;
    //variabili protette
    protected string strElimina = string.Empty;
    /// <summary>
    /// strElimina and strAggiorna are read only on the first request and are not stored in
    /// ViewState, so they are empty on every postback.
    /// </summary>
    protected string strAggiorna = string.Empty;
    //variabili pubbliche
    public string PathIcon;
    public string PathIconCan;
    public string strHomePageCheck = string.Empty;
    /// <summary>
    /// Runs in this order: open the connection, read the texts (first request only), restore the
    /// texts from ViewState, carry out any pending delete, rebuild and reselect the tree, then
    /// close the connection.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        StringBuilder strSQL = new StringBuilder();
        string Language = objDatabase.GetLanguageValue();
        // The text table has one column per language, so a language value of 2 selects column L2
        // in the query below.
        string strLanguage = "L" + Language;

        if (!IsPostBack)
        {
            strChange = "0";
            hdnSelectedNodeClientID.Value = "";

            strSQL.Append("SELECT NomeControllo,");
            strSQL.Append(strLanguage);
            strSQL.Append(" FROM tabSUP_Testo WHERE WebForm='DeletePage.aspx'");
            strSQL.Append("AND NomeControllo IS NOT NULL AND ");
            strSQL.Append(strLanguage);
            strSQL.Append(" IS NOT NULL");
            OleDbDataReader objReader = null;
            ArrayList objResultsArray = new ArrayList();
            objReader = objDatabase.ExecuteQuery(strSQL.ToString());

            // Each row pairs a control name with its text. Names not listed in the switch are
            // ignored, and a repeated name overwrites the earlier text in both the field and
            // ViewState.
            while (objReader.Read())
            {
                string name = objReader.GetString(0);
                switch (name)
                { 
                    case "TitoloPagina":
                        strTitoloFinestra = objReader.GetString(1);
                        this.ViewState["strTitoloFinestra"] = strTitoloFinestra;
                        break;
                    case "btnChiudi":
                        strChiudiButton = objReader.GetString(1);
                        this.ViewState["strChiudiButton"] = strChiudiButton;
                        break;
                    case "btnCancella":
                        strCancellaButton = objReader.GetString(1);
                        this.ViewState["strCancellaButton"] = strCancellaButton;
                        break;
                    case "Tab":
                        strTab = objReader.GetString(1);
                        this.ViewState["strTab"] = strTab;
                        break;
                    case "SelectPageJs":
                        SelectPageJs = objReader.GetString(1);
                        this.ViewState["SelectPageJs"] = SelectPageJs;
                        break;
                    case "AreYouSureCancelSiteJs":
                        AreYouSureCancelSiteJs = objReader.GetString(1);
                        this.ViewState["AreYouSureCancelSiteJs"] = AreYouSureCancelSiteJs;
                        break;
                    case "AreYouSureCancelPageJs":
                        AreYouSureCancelPageJs = objReader.GetString(1);
                        this.ViewState["AreYouSureCancelPageJs"] = AreYouSureCancelPageJs;
                        break;
                    case "strElimina":
                        strElimina = objReader.GetString(1);
                        break;
                    case "strAggiorna":
                        strAggiorna = objReader.GetString(1);
                        break;
                    case "strHomePageCheck":
                        strHomePageCheck = objReader.GetString(1);
                        this.ViewState["strHomePageCheck"] = strHomePageCheck;
                        break;
                     
                }
            }
            objReader.Close();
            objReader.Dispose();
        }

        // These are restored on every request, including the first, which simply reads back what
        // the loop just stored. nvl turns a missing entry into an empty string.
        strTitoloFinestra = nvl((String)this.ViewState["strTitoloFinestra"], "");
        strChiudiButton = nvl((String)this.ViewState["strChiudiButton"], "");
        strCancellaButton = nvl((String)this.ViewState["strCancellaButton"], "");
        strTab = nvl((String)this.ViewState["strTab"], "");
        SelectPageJs = nvl((String)this.ViewState["SelectPageJs"], "");
        AreYouSureCancelSiteJs = nvl((String)this.ViewState["AreYouSureCancelSiteJs"], "");
        AreYouSureCancelPageJs = nvl((String)this.ViewState["AreYouSureCancelPageJs"], "");
        strHomePageCheck = nvl((String)this.ViewState["strHomePageCheck"], "");
        GetSiteStyle = objDatabase.GetSiteStyle;
        // PathIcon is a URL relative to this dialog, while PathIconCan is a physical file path
        // under the application folder; both depend on the site style.
        PathIcon = "../../Editor/Schemes/" + GetSiteStyle + "/Dialogs/TabIcons/WebsiteDeleteIcon.gif";
        PathIconCan = Server.MapPath("~") + @"\SymeZaControls\Editor\Schemes\" + GetSiteStyle + @"\Dialogs\TabIcons\deleteIcon.gif";

        // A pending page deletion is checked first, so the site branch runs only when no page was
        // selected.
        if (hdnIsSelectedPageToCancel.Value != "")
        {        
            // An empty or non-numeric hdnSiteID or hdnPageID makes Convert.ToInt32 throw.
            int intSiteID = Convert.ToInt32(hdnSiteID.Value);
            int IDHomePage = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=" + intSiteID));

            // The site's home page is never flagged. Instead, the localized strHomePageCheck text
            // is written out as an alert, and strChange stays unchanged.
            if (IDHomePage == Convert.ToInt32(hdnPageID.Value))
            {
                Response.Write("<script type=\"text/javascript\"> alert(\" " + this.ViewState["strHomePageCheck"] + " \"); </script>");
            }
            else
            {
                // This is a soft delete: the row stays, is marked FlagModifica=-1, and gets the
                // current time as dd/MM/yyyy HH:mm:ss text.
                string strActualDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                int intPageID = System.Convert.ToInt32(hdnPageID.Value);

                strSQL.Remove(0, strSQL.Length);
                strSQL.Append("UPDATE tabWRK_Pagina SET DataModifica='");
                strSQL.Append(strActualDate);
                strSQL.Append("'");
                strSQL.Append(", FlagModifica=-1");
                strSQL.Append(" WHERE IDPagina=");
                strSQL.Append(intPageID);
                strSQL.Append(" AND IDSito=");
                strSQL.Append(intSiteID);

                objDatabase.ExecuteNonQuery(strSQL.ToString());

                strChange = "1";
            }
            // The request fields are cleared so that a later postback does not act on this page
            // again; hdnSiteID is kept.
            hdnIsSelectedPageToCancel.Value = "";
            hdnPageID.Value = "";
        }
        else if (hdnIsSelectedSiteToCancel.Value != "")
        {
            string strActualDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            int intSiteID = Convert.ToInt32(hdnSiteID.Value);

            strSQL.Remove(0, strSQL.Length);
            strSQL.Append("UPDATE tabWRK_Sito SET DataModifica='");
            strSQL.Append(strActualDate);
            strSQL.Append("'");
            strSQL.Append(", FlagModifica=-1");
            strSQL.Append(" WHERE IDSito=");
            strSQL.Append(intSiteID);

            objDatabase.ExecuteNonQuery(strSQL.ToString());

            strChange = "1";

            strSQL.Remove(0, strSQL.Length);
            strSQL.Append("UPDATE tabWRK_Pagina SET DataModifica='");
            strSQL.Append(strActualDate);
            strSQL.Append("'");
            strSQL.Append(", FlagModifica=-1");
            strSQL.Append(" WHERE IDSito=");
            strSQL.Append(intSiteID);

            objDatabase.ExecuteNonQuery(strSQL.ToString());

            strChange = "1";

            hdnIsSelectedSiteToCancel.Value = "";
            hdnSiteID.Value = "";
        }
  
        // The tree is rebuilt after the updates, so it is loaded from the data as this request
        // left it.
        IucTreeSite.Skin = GetSiteStyle;
        IucTV.TreeView = IucTreeSite;
        IucTV.ClearTree();
        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        IucTV.NoNegativePage = true;
        IucTV.LoadTree();


        // This is emptied on the first request, so a node is reselected only on postbacks where
        // the client supplied one.
        if (hdnSelectedNodeClientID.Value != "")
        {
           IucTV.SelectNode(hdnSelectedNodeClientID.Value);
        }

        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Returns val2 only when val is null; an empty string is returned unchanged.
    /// </summary>
    public string nvl(String val, String val2)
    { 
        if(val == null) return val2;
        return val;
    }
}
