/*
 * Builds the page-selection dialog for one site. Page_Load opens a database connection and reads
 * the site name for the IdSito query parameter. It loads the localized captions for OpenPage.aspx
 * and fills the page tree filtered to that site, restoring any selection carried in hidden fields.
 * It then sets the tree skin and icon path from the site style and closes the connection, so every
 * query and the tree load must run before that last step.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.OleDb;
using System.Web.SessionState;

using Resources;

public partial class SymeZaControls_Program_Dialogs_OpenPage : System.Web.UI.Page
{
	private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
	private ManageDatabase objDatabase = new ManageDatabase();
	private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();
	public  string PathIcon;
	public  string IDSitoCorrente;

	public  string GetSiteStyle = String.Empty;
	public  string strOKButtonOpen = String.Empty;
	public  string strAnnullaButtonOpen = String.Empty;
	public  string strTabApri = String.Empty;
	public  string SelectPageJs = String.Empty;
	public  string strerrNoPage = String.Empty;

	protected  HtmlInputHidden hdnSelectedNodeName;
	protected  HtmlInputHidden hdnSelectedNodeClientID;
	protected  HtmlInputHidden ArrayPageList;
	protected  HtmlInputHidden hdnPageID;
	protected  Label lblSiteName;
	protected  HtmlInputText txtSiteName;
	protected  Label lblPageName;
	protected  HtmlInputText txtPageName;
	protected  SymeZa.WebControls.JaltaTor IucTreePagine;
	protected  HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
		
		// The parsed number goes into the SQL text, while the raw string is kept for the tree
		// filter; a missing parameter converts to 0, which the IDSito>0 condition then matches to
		// no row.
		int IdSito = Convert.ToInt32(Request.QueryString["IdSito"]);
		IDSitoCorrente = Request.QueryString["IdSito"];

		StringBuilder strQuery = new StringBuilder();
		strQuery.Append("SELECT Nome FROM tabWRK_Sito WHERE IDSito>0 AND IDSito=");
		strQuery.Append(IdSito);

		try
		{
			//Load Site's Page
			txtSiteName.Value = (string)objDatabase.ExecuteScalar(strQuery.ToString());
		}
		catch (Exception err)
		{
			// JavaScriptStringEncode keeps quotes or line breaks in the message from ending the
			// script string literal early.
			Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(err.Message) + "\")</script>");
		}

		//APERTURA IN MULTI-LINGUA
		string SelectLanguageValue = objDatabase.GetLanguageValue();
		// The caption column is picked by language, for example a language value of 2 selects
		// column L2; rows where that column or NomeControllo is null are left out.
		string lingua = "L" + SelectLanguageValue;
		// Empties the builder so the caption query does not get appended to the site-name query.
		strQuery.Remove(0, strQuery.Length);
		strQuery.Append("SELECT NomeControllo,");
		strQuery.Append(lingua);
		strQuery.Append(" FROM tabSUP_Testo WHERE WebForm='OpenPage.aspx'");
		strQuery.Append(" AND NomeControllo IS NOT NULL AND ");
		strQuery.Append(lingua);
		strQuery.Append(" IS NOT NULL");

		OleDbDataReader objDataReader = null;
		try
		{
			objDataReader = objDatabase.ExecuteQuery(strQuery.ToString());
			while(objDataReader.Read())
			{
				String controlName = objDataReader.GetString(0);
				// Only the control names listed below are used and any other row is skipped; if a
				// name appears twice, the later row's text replaces the earlier one.
				switch (controlName)
				{
					case "lblSiteName":
						lblSiteName.Text = objDataReader.GetString(1);
						break;		
			
					case "lblPageName":
						lblPageName.Text = objDataReader.GetString(1);
						break;
			
					case "btnOK":
					    strOKButtonOpen = objDataReader.GetString(1);
						break;
			
					case "btnAnnulla":
					    strAnnullaButtonOpen = objDataReader.GetString(1);
						break;
						
					case "Tab":
						strTabApri = objDataReader.GetString(1);
						break;
			
					case "SelectPageJs":
						SelectPageJs = objDataReader.GetString(1);
						break;
			
					case "errNoPage":
						strerrNoPage = objDataReader.GetString(1);
						break;
				
				}//switch			
				
			}//while

			objDataReader.Close();
			objDataReader.Dispose();
		}
		catch (Exception err)
		{
			Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(err.Message) + "\")</script>");
		}
		//FINE SCRIPT OPZIONE MULTI-LINGUA

		//Set Hiden SelectedNodeClientID
		if ( !IsPostBack )
		{
			// On first load no node is carried over, so the checks below fall through to expanding
			// the whole tree.
			hdnSelectedNodeClientID.Value = "";
		}

		//Fill IucTV Variabile
		IucTV.TreeView			= IucTreePagine;
		IucTV.ClearTree();
		IucTV.DBConnection		= objDatabase.GetCurrentConnection;
		IucTV.FilterSite		= IDSitoCorrente;
		IucTV.NoNegativePage	= true;
		// The tree control, connection and site filter must all be set before LoadTree, and
		// PageNameListLoaded is read only after it.
		IucTV.LoadTree();

		//Get PageNameList Loaded
		ArrayPageList.Value = IucTV.PageNameListLoaded;

		//Set JaltaTor Property
		if (hdnSelectedNodeName.Value != "")
		{
			//Select JaltaTor item by PageName
			IucTV.SelectNodePage(hdnSelectedNodeName.Value);
			//Get NodeClientID founded
			hdnSelectedNodeClientID.Value = IucTV.SitePageSelected;
		}
		else
		{
			// The selection is restored in priority order: by page name first, then by the stored
			// client ID, and otherwise every node is expanded.
			if (hdnSelectedNodeClientID.Value != "")
			{
				IucTV.SelectNode(hdnSelectedNodeClientID.Value);
			}
			else
			{
				//Expanded JaltaTor Node
				IucTreePagine.ExpandAllNodes();
			}//Fine hdnSelectedNodeClientID.Value
		}//Fine hdnSelectedNodeName.Value

		GetSiteStyle = objDatabase.GetSiteStyle;
		
		// This is a physical server path, for example <app
		// root>\SymeZaControls\Editor\Schemes\<style>\Dialogs\TabIcons\MediaTab1.gif.
		PathIcon				= Server.MapPath("~") + "\\SymeZaControls\\Editor\\Schemes\\" + GetSiteStyle + "\\Dialogs\\TabIcons\\MediaTab1.gif";
		IucTreePagine.Skin		= GetSiteStyle;
		
		// chiudo la connessione per la gestione dei dati
		objDatabase.CloseConnection();

	} //Page_Load


}//OpenPage
