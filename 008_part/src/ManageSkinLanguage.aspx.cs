/*
 * Lets the user pick an interface language and a matching skin, and saves both as stored
 * properties. Page_Load opens one database connection and reads a decoded version flag into
 * hdnVersion. On the first request it fills the language list and then the skin list; it loads the
 * localized captions on every request. Skins come from subfolders of Editor\Schemes whose names
 * carry the selected language code, so PopulateDDLSkin must run after the language list has a
 * selection. When blUpdateSkin is "1", UpdateLanguage and then UpdateSkin write the choices back;
 * changing the language reopens the connection and rebuilds the skin list.
 */
using SymeZaSecurity;

public partial class SymeZaControls_Program_Dialogs_ManageSkinLanguage : System.Web.UI.Page
{	private ManageApplication objApplication= new ManageApplication(Resources.Resource.ConnectionString);
	private ManageDatabase objDatabase= new ManageDatabase();
	private ManageSecurity objSecurity= new ManageSecurity();
	private int intIDLingua;
	public string strSiteStyle=string.Empty;	
	private string strApplicationTitle=string.Empty;
	public string strImagePath="../../Editor/Schemes/";
	public string strErrorSkin=string.Empty;
	public string strConfirmModify=string.Empty;
	public string strParentPage=string.Empty;

	protected void Page_Load(object sender, System.EventArgs e)
	{	
		objApplication.ApplicationPath=Server.MapPath("~");
		objDatabase.ConnectionString=objApplication.ConnectionString;
		objDatabase.OpenConnection();
		objSecurity.ServerMapPath = Server.MapPath("~");
		objSecurity.ConnectionString = objDatabase.ConnectionString;
		objSecurity.PreLicenceFilePath ="c:\\";
		objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
		
		strSiteStyle=objDatabase.GetSiteStyle;
		
		DDLLanguage.Skin=strSiteStyle;
		DDLSkin.Skin=strSiteStyle;
		
		try
		{
			string hdnVer=string.Empty;
			
			try
			{
			// Any failure while reading or decoding property 28 is swallowed and leaves hdnVer
			// empty. The page treats an empty value like any value other than "1".
			hdnVer=objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
			}
			catch
			{
			}
			
			hdnVersion.Value = hdnVer;
			if (! IsPostBack)
			{	
				// Reset only on the first request; on postbacks the posted value decides whether
				// the saves near the end run.
				blUpdateSkin.Value="0";
				string strQuery;
				// With the flag "1" the list holds only the current language (IDLingua equal to
				// GetLanguageValue); otherwise it holds every language, sorted by its name in the
				// current language column L<n>.
				if (hdnVersion.Value!="1")
				{
				strQuery = "SELECT L" + objDatabase.GetLanguageValue() +
					",CodiceLingua FROM tabSUP_Lingua ORDER BY L" + objDatabase.GetLanguageValue();
				}else
				{
					strQuery = "SELECT L" + objDatabase.GetLanguageValue() +
					",CodiceLingua FROM tabSUP_Lingua WHERE IDLingua = " + objDatabase.GetLanguageValue();
				}
				
				// Each row becomes an item with the language name as text and CodiceLingua as
				// value; UpdateLanguage later looks up that value.
				System.Data.OleDb.OleDbDataReader objReader=objDatabase.ExecuteQuery(strQuery);				 
				while (objReader.Read())
				{	SymeZa.WebControls.SolviNexItem objItem=new SymeZa.WebControls.SolviNexItem(objReader.GetString(0),
						objReader.GetString(1));			
					DDLLanguage.Items.Add(objItem);
					objItem.Dispose();	
				}  
				objReader.Close();
				objReader.Dispose();
				
				// Fetches the current language's name so the matching item can be preselected; the
				// join with tabSUP_Parametro only filters rows and adds no columns.
				System.Text.StringBuilder objSQLStatement= new System.Text.StringBuilder();
				objSQLStatement.Append("SELECT LING.L");
				objSQLStatement.Append(objDatabase.GetLanguageValue());
				objSQLStatement.Append(" FROM tabSUP_Parametro PARAM, tabSUP_Lingua LING ");
				objSQLStatement.Append("WHERE PARAM.IDParametro=3 AND LING.IDLingua=");
				objSQLStatement.Append(objDatabase.GetLanguageValue());
				
				System.Data.OleDb.OleDbDataReader objReader1=objDatabase.ExecuteQuery(objSQLStatement.ToString());
			 
				if (objReader1.Read())
				{	
				SymeZa.WebControls.SolviNexItem objItem=DDLLanguage.FindItemByText(objReader1.GetString(0));
				objItem.Selected=true;
					objItem.Dispose();	
				}  
				
				objReader1.Close();
				objReader1.Dispose();
				objSQLStatement.Remove(0,objSQLStatement.Length);	
				
				// Runs after the language is preselected, because the skin folders are filtered by
				// DDLLanguage.SelectedValue.
				PopulateDDLSkin();
				
			}
			
			
			// Captions load on every request. Each row maps a control name to its text in column
			// L<n>, and names without a matching case are ignored.
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			strSQL.Append("SELECT NomeControllo, L");
			strSQL.Append(objDatabase.GetLanguageValue());
			strSQL.Append(" FROM tabSUP_Testo ");
			strSQL.Append("WHERE WebForm='SkinLanguageSettings.aspx' ");
			strSQL.Append("AND NomeControllo IS NOT NULL AND L");
			strSQL.Append(objDatabase.GetLanguageValue());
			strSQL.Append(" IS NOT NULL");
				
			System.Data.OleDb.OleDbDataReader objReader2=objDatabase.ExecuteQuery(strSQL.ToString());
		 
			while (objReader2.Read())
			{	switch (objReader2.GetString(0))
				{	case "LabelLanguage":
						LabelLanguage.Text=objReader2.GetString(1);				
						break;
					case "LabelSkin":
						LabelSkin.Text=objReader2.GetString(1);				
						break;
					case "LabelSkinLanguageSettings":
						LabelSkinLanguageSettings.Text=objReader2.GetString(1);				
						break;
					case "ButtonConfirms":
						ButtonConfirms.InnerText=objReader2.GetString(1);				
						break;
					case "ButtonCancel":
						ButtonCancel.InnerText=objReader2.GetString(1);				
						break;
					case "ErrorSkin":
						strErrorSkin=objReader2.GetString(1);				
						break;
					case "tabTitle":
						strApplicationTitle=objReader2.GetString(1);				
						break;							
					case "confirmModify":
						strConfirmModify=objReader2.GetString(1);				
						break;							
					case "errVersioning":
						
						errVersioning.Value = objReader2.GetString(1);	
						break;							
						
				}
					
			}  
			objReader2.Close();
			objReader2.Dispose();
			
			// This branch uses errVersioning, so it must come after the caption loop that fills
			// it.
			if(hdnVersion.Value=="1")
			{
				DDLLanguage.Enabled = false;
				lblError.Text = errVersioning.Value;
				lblError.Visible = true;
			}
			
			// The language is saved before the skin; both writes go through SetPropertyValue on
			// the connection that is still open.
			if (blUpdateSkin.Value=="1")
			{
			
				UpdateLanguage();
				UpdateSkin();
				
			}
		
		}catch(System.Exception objEx) 
		{	Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(objEx.Message) +"\");</script>"); 
		}

		// Also reached after the catch, so the connection is closed even when a step above throws.
		objDatabase.CloseConnection();	
	}
	
	/// <summary>
	/// Rebuilds the skin list from the subfolders of SymeZaControls\Editor\Schemes whose names
	/// start with IUC_ plus the selected language code; the item text is the part after the last
	/// '-'. For example, IUC_IT-Blue with language IT yields Blue, and a name without '-' is used
	/// whole because LastIndexOf returns -1. The item equal to the saved skin (IDParametro 2) is
	/// then selected, and the list is disabled when no folder matched.
	/// </summary>
	protected void PopulateDDLSkin()
	{	DDLSkin.Enabled=true;
		DDLSkin.Items.Clear();
		System.Collections.ArrayList AList = new System.Collections.ArrayList();
	    string thePath = Server.MapPath("~") + "\\SymeZaControls\\Editor\\Schemes\\";
		string Descrizione=string.Empty;
		// Create a new DirectoryInfo object.
		System.IO.DirectoryInfo theFolder = new System.IO.DirectoryInfo(thePath);
		System.Text.StringBuilder objSQLStatement= new System.Text.StringBuilder();
		
		objSQLStatement.Append("SELECT Valore FROM tabSUP_Parametro WHERE IDParametro=2");
		
		System.Data.OleDb.OleDbDataReader objReader=objDatabase.ExecuteQuery(objSQLStatement.ToString());
			 
		if (objReader.Read())
		{
			Descrizione=objReader.GetString(0);					
		}
	  
		objReader.Close();
		objReader.Dispose();
		objSQLStatement.Remove(0,objSQLStatement.Length);
		
		// Mono: ToString() is the full path, so the folder name is read from Name
		for(int i=0;i<theFolder.GetDirectories().Length;i++)
		{
			if(theFolder.GetDirectories()[i].Name.StartsWith("IUC_" + DDLLanguage.SelectedValue))
			{  
				SymeZa.WebControls.SolviNexItem objItem=new SymeZa.WebControls.SolviNexItem(theFolder.GetDirectories()[i].Name.Substring(theFolder.GetDirectories()[i].Name.LastIndexOf("-")+1));			
				DDLSkin.Items.Add(objItem);		
				objItem.Dispose();
			}
		}
		DDLSkin.Text = "";
		SymeZa.WebControls.SolviNexItem objItem1=DDLSkin.FindItemByText(Descrizione);
		if (objItem1 != null)
		{	objItem1.Selected=true;
			objItem1.Dispose();
		}
		if (DDLSkin.Items.Count==0)
		{
			DDLSkin.Enabled=false;
		}

	}
	
	
	/// <summary>
	/// Maps the selected language code to its IDLingua and stores it as property 3, with quotes in
	/// the code doubled for the SQL literal. If no row matches, intIDLingua keeps its earlier value
	/// (0 on a fresh page), and that value is stored.
	/// </summary>
	protected void UpdateLanguage()
	{	System.Text.StringBuilder objSQLStatement= new System.Text.StringBuilder();
		objSQLStatement.Append("SELECT IDLingua FROM tabSUP_Lingua WHERE CodiceLingua='");
		objSQLStatement.Append(DDLLanguage.SelectedItem.Value.Replace("'","''"));
		objSQLStatement.Append("'");
			
		System.Data.OleDb.OleDbDataReader objReader=objDatabase.ExecuteQuery(objSQLStatement.ToString());
			 
		if (objReader.Read())
		{	intIDLingua=objReader.GetInt32(0);					
		}
	  
		objReader.Close();
		objReader.Dispose();
		objDatabase.SetPropertyValue(3,intIDLingua.ToString()); 		
	}
	
	/// <summary>
	/// Stores the selected skin's text as property 2, the same value PopulateDDLSkin reads back to
	/// preselect it.
	/// </summary>
	protected void UpdateSkin()
	{	objDatabase.SetPropertyValue(2,DDLSkin.SelectedItem.Text); 		
	}
	/// <summary>
	/// This handler runs after Page_Load has already closed the connection, so it reopens a closed
	/// one before rebuilding the skin list for the new language.
	/// </summary>
	protected void DDLLanguage_SelectedIndexChanged(object o, SymeZa.WebControls.SolviNexSelectedIndexChangedEventArgs e) 
	{	if (objDatabase.GetCurrentConnection.State == System.Data.ConnectionState.Closed) objDatabase.OpenConnection();
		hdnLingua.Value = e.Text;
					
		PopulateDDLSkin();
		
		objDatabase.CloseConnection(); 
	}

		/// <summary>
		/// The localized tabTitle text is used as a format string: {0} receives an empty string,
		/// {1} the application year and {2} the version.
		/// </summary>
		public string GetApplicationTitle
	{get{return string.Format(strApplicationTitle,string.Empty,objApplication.ApplicationYear,
			objApplication.ApplicationVersion);}		
	}
}
