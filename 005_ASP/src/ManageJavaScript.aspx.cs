/*
 * Shows a dialog listing the stored script names from tabSUP_Javascript in a tree, with two tabs
 * switched through hidden fields. Each request reads the localized texts, rebuilds the tree and
 * applies the selected tab. It then checks whether the client asked to insert a script. If so, it
 * writes an image-tag marker, named after the selected node, into hdnScript for the client to use.
 * The localized "inserted" error message is passed to the client through hdnError.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.OleDb;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_ManageJavaScript : System.Web.UI.Page
{
    ArrayList ObjContextVoci = new ArrayList();

    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase=new ManageDatabase();
    /// <summary>
    /// Public strings that receive the localized texts for this dialog.
    /// </summary>
    public string GetSiteStyle = string.Empty;
    public string strOKButton = string.Empty;
    public string strAnnullaButton = string.Empty;
    public string strTab1 = string.Empty;
    public string strTab2 = string.Empty;
    public string strErrMessage = string.Empty;
    public string strErrMessage1 = string.Empty;
    public string strUploadButton = string.Empty;
    public string strTitle = string.Empty;
    /// <summary>
    /// Copied into hdnError at the end of every request.
    /// </summary>
    private string strErrMessageInserted = string.Empty;
    protected string strAggiorna = string.Empty;
    public string PathIcon;
    public string PathIconMan;

    /// <summary>
    /// The texts and the tree are loaded before the tab and insert handling, and all queries share
    /// the connection that is closed at the end.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        int Siteid = Convert.ToInt32(Request.QueryString["IDSito"]);
        StringBuilder strSQL= new StringBuilder();
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        string Language = objDatabase.GetLanguageValue();
        string strLanguage = "L" + Language;
        
        strSQL.Append("SELECT NomeControllo,");
        strSQL.Append(strLanguage);
        strSQL.Append(" FROM tabSUP_Testo WHERE WebForm='ManageJavaScript.aspx'");
        strSQL.Append("AND NomeControllo IS NOT NULL AND "); 
        strSQL.Append(strLanguage);
        strSQL.Append(" IS NOT NULL");

        OleDbDataReader objReader = null;
        ArrayList objResultsArray = new ArrayList();

        // Any exception while reading the texts or filling the tree is caught and discarded. The
        // tab and insert steps still run, with whatever was loaded.
        try
        {
            objReader = objDatabase.ExecuteQuery(strSQL.ToString());
            while (objReader.Read())
            {
                string name = objReader.GetString(0);
                switch (name)
                {
                    case "btnOK":
                        strOKButton = objReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        strAnnullaButton = objReader.GetString(1);
                        break;
                    case "lblError":
                        strErrMessage = objReader.GetString(1);
                        break;
                    case "chkSovra":
                        chkSovra.Text = objReader.GetString(1);
                        break;
                    case "Tab1":
                        strTab1 = objReader.GetString(1);
                        break;
                    case "lblIn":
                        lblIn.Text = objReader.GetString(1);
                        break;
                    case "errNoItemSelected":
                        // The "no item selected" message is handed to the client through a hidden
                        // field.
                        hdnNoItemSelected.Value = objReader.GetString(1);
                        break;
                    case "hdnErrorExistingFile":
                        strErrMessage1 = objReader.GetString(1);
                        break;
                    case "lblTitle":
                        strTitle = objReader.GetString(1);
                        break;
                    case "hdnErrorInserted":
                        strErrMessageInserted = objReader.GetString(1);
                        break;
                    case "strAggiorna":
                        strAggiorna = objReader.GetString(1);
                        break;
                }
            }
            objReader.Close();
            objReader.Dispose();
            
            GetSiteStyle = objDatabase.GetSiteStyle;

            //Carico l'albero con i nomi dei Javascript già caricati
            IucTreeSite.Skin = GetSiteStyle;
            // The tree is emptied before refilling, so it lists exactly the rows read on this
            // request.
            IucTreeSite.Nodes.Clear();
            PopulateTreeView();
        }
        catch (System.Exception ex)
        { 
            ex.ToString();
        }
        // The first tab is the default on the first load; postbacks keep the value the client
        // posted.
        if(!IsPostBack)
        {
            HiddenTabPressed.Value = "TabHolder0";
        }
        //Gestisco la scelta dei tab    
        TabSelection();
        //Controllo se devo inserire il javascript nella pagina
        InsertJavaScript();

        hdnError.Value = strErrMessageInserted;
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Adds one root node per row of tabSUP_Javascript, labeled with the script name, in the order
    /// the reader returns them. It needs the connection opened in Page_Load.
    /// </summary>
    protected void PopulateTreeView()
    {
        string strSQL = "SELECT NomeJavascript FROM tabSUP_Javascript";
        OleDbDataReader objReader = objDatabase.ExecuteQuery(strSQL);
        while (objReader.Read())
        {
            RadTreeNode NodeChiave = new RadTreeNode(objReader.GetString(0));
            IucTreeSite.Nodes.Add(NodeChiave);
        }
        objReader.Close();
        objReader.Dispose();
    }
    /// <summary>
    /// Marks the chosen tab's hidden field "Selected" and shows only its panel; switching to the
    /// second tab also hides lblError. Any other value leaves the fields and panels unchanged.
    /// </summary>
    protected void TabSelection()
    {  
        switch (HiddenTabPressed.Value)
        {
            case "TabHolder0":
                {
                    HiddenTabHolder0.Value = "Selected";
                    HiddenTabHolder1.Value = "";
                    Pag1.Visible = true;
                    Pag2.Visible = false;
                    break;
                }
            case "TabHolder1":
                {
                    HiddenTabHolder0.Value = "";
                    HiddenTabHolder1.Value = "Selected";
                    Pag1.Visible = false;
                    Pag2.Visible = true;
                    lblError.Visible = false;
                    break;
                }
        }
    }

    /// <summary>
    /// Acts only when both hdnInsertJS and hdnHtml are "1". For a selected node "Clock", it writes
    /// an img tag whose name is Clock_IucWebJavascript. hdnInsertJS and the node name are reset on
    /// every call, so the marker is written only in a request that sets them; hdnHtml and hdnScript
    /// are left unchanged.
    /// </summary>
    protected void InsertJavaScript()
    {
        if (hdnInsertJS.Value == "1" && hdnHtml.Value == "1")
        {
            hdnScript.Value = "<img src=../SymeZaControls/Program/Img/ReadytoUseJavaScripts.gif name=" + hdnNodoSelezionato.Value + "_IucWebJavascript>";
        }
        hdnInsertJS.Value = "0";
        hdnNodoSelezionato.Value = "";
    }
}
