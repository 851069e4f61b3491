/*
 * Drives the publication dialog: it loads localized captions, fills the publication type combo and
 * the site tree, and runs commands posted through the hidden field hdnSelectedNodeClientID. That
 * field holds a command, a site ID and a node ID separated by the character \x0003. SERVER1 saves
 * the site's FTP settings, SERVER3 loads them, and both SERVER3 and SERVER4 preselect a
 * publication type from pending FTP rows and the last publication date. After each command the
 * field is rewritten without the command, so the tree can reselect that node. Every load also
 * resets a start/stop log file to "0" and clears pblStartStop for all sites.
 */
using System;

public partial class SymeZaControls_Program_Dialogs_Publication : System.Web.UI.Page
{
	public string strSiteStyle=string.Empty;
	public string strSuccess=string.Empty;
	public string strTitle=string.Empty;
	protected string altro=string.Empty;
	public string strVerifColl=string.Empty;
	public string strAlert=string.Empty;
    public string strPrintLog=string.Empty;
    public string strSaveLog=string.Empty;
    public string strConnect=string.Empty;
    public string OraServer=string.Empty;
    public string msgSelectSite = string.Empty;
    private ManageApplication objApplication= new ManageApplication(Resources.Resource.ConnectionString);
	private ManageDatabase objDatabase= new ManageDatabase();
	private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

	protected void Page_Load(object sender, System.EventArgs e)
	{	// Put user code to initialize the page here
		ManageImportExport objManageImportExport =new ManageImportExport(Server.MapPath("~"),Resources.Resource.ConnectionString);
		objApplication.ApplicationPath=Server.MapPath("~");
		//hdnPath deve essere calcolato a partire dalla cartella web
		//Se il pack è unico non cambia niente, altrimenti deve calcolare la cartella virtuale
		hdnPath.Value=Server.MapPath("~").Substring(Server.MapPath("~").Length - (Server.MapPath("~").Length - Server.MapPath("/").Length)  );
		objDatabase.ConnectionString=objApplication.ConnectionString;
		objDatabase.OpenConnection();
        // The server's current date as an eight-digit year, month and day string.
        OraServer=System.DateTime.Now.ToString("yyyyMMdd");
		try
		{	string tipoLogin= objDatabase.GetPropertyValue(5);
			strSiteStyle=objDatabase.GetSiteStyle;
			DaldaVexManager1.Skin=strSiteStyle;
			
			System.Text.StringBuilder objSQLStatement= new System.Text.StringBuilder();
			objSQLStatement.Append("SELECT NomeControllo, L");
			objSQLStatement.Append(objDatabase.GetLanguageValue());
			objSQLStatement.Append(" FROM tabSUP_Testo ");
			objSQLStatement.Append("WHERE WebForm='Publication.aspx' ");
			objSQLStatement.Append("AND NomeControllo IS NOT NULL AND L");
			objSQLStatement.Append(objDatabase.GetLanguageValue());
			objSQLStatement.Append(" IS NOT NULL");
			 
			System.Data.OleDb.OleDbDataReader objReader=objDatabase.ExecuteQuery(objSQLStatement.ToString());
			 
			// Each row maps a control name to its caption in column L<n>; names without a case are
			// ignored.
			while (objReader.Read())
			{	switch (objReader.GetString(0))
				{	case "strTitle":
						strTitle=objReader.GetString(1);				
						break;
					case "lblIndirizzo":
						lblLocalPath.Text=objReader.GetString(1);				
						break;
					case "btnChiudi":
						ButtonCancel.InnerText=objReader.GetString(1);				
						break;
					case "btnOk":
						ButtonConfirms.InnerText=objReader.GetString(1);				
						break;
					case "btnSlvParam":
						ButtonSaveParameter.InnerText=objReader.GetString(1);				
						break;
					case "strSuccess":
						strSuccess=objReader.GetString(1);				
						break;
					case "lblUser":
						lblUser.Text=objReader.GetString(1);				
						break;
					case "lblPass":
						lblPass.Text=objReader.GetString(1);				
						break;
					case "lblHost":
						lblHost.Text=objReader.GetString(1);				
						break;
					case "lblDBSource":
						lblDBSource.Text=objReader.GetString(1);				
						break;
					case "lblPorta":
						lblPorta.Text=objReader.GetString(1);				
						break;
					case "lblTimeOut":
						lblTimeOut.Text=objReader.GetString(1);				
						break;
					case "lblparam":
						lblparam.Text=objReader.GetString(1);				
						break;
					case "lblmod":
						lblmod.Text=objReader.GetString(1);				
						break;
					case "strAltro":
						altro=objReader.GetString(1);				
						break;
					case "lblPath":
						lblPath.Text=objReader.GetString(1);				
						break;
					case "lblPblAll":
						lblPblAll.Text=objReader.GetString(1);				
						break;
					case "strNSite":
						lblNSite.Text=objReader.GetString(1);				
						break;
					case "strVerifColl":
						strVerifColl=objReader.GetString(1);				
						break;
					case "strAlert":
						strAlert =objReader.GetString(1);				
						break;
					case "strPrintLog":
						strPrintLog =objReader.GetString(1);				
						break;
					case "strSaveLog":
						strSaveLog =objReader.GetString(1);				
						break;
					case "strConnect":
						strConnect =objReader.GetString(1);				
						break;
					case "lblData":
						lblData.Text =objReader.GetString(1);				
						break;
					case "lblpasv":
						lblpasv.Text =objReader.GetString(1);				
						break;                           
					case "msgSelectSite" :  
						msgSelectSite = objReader.GetString(1);
						break;                       
				}
					
			}  
			objReader.Close();
			objReader.Dispose();
		
		}catch(System.Exception objEx) 
		{	Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(objEx.Message) +"\");</script>"); 
		}
		
			// Runs even when the caption step failed, because that catch only writes an alert. Mid
			// takes the sixth character of the control name, so Publ_1 to Publ_4 give the values 1
			// to 4 that the type selection compares against.
			string strSQLCombo=" SELECT Mid(NomeControllo,6,1) AS NomeC, L" +
			objDatabase.GetLanguageValue() +
			" FROM tabSUP_Testo " +
			" WHERE WebForm='Publication.aspx' " +
			" AND NomeControllo in ('Publ_1', 'Publ_2', 'Publ_3', 'Publ_4') ORDER BY NomeControllo" ;
			System.Data.OleDb.OleDbDataAdapter objCommand = new System.Data.OleDb.OleDbDataAdapter (strSQLCombo, objDatabase.GetCurrentConnection);
			System.Data.DataSet objDataset = new System.Data.DataSet ();
			objCommand.Fill(objDataset);
			cboPblType.DataSource=objDataset;
			cboPblType.DataTextField="L" + objDatabase.GetLanguageValue();
			cboPblType.DataValueField="NomeC";     
			cboPblType.DataBind();
			
			// An empty field splits into one empty element, so no command branch matches and the
			// tree loads without a posted command.
			string argument=hdnSelectedNodeClientID.Value;
            string[] arguments=argument.Split('\x0003');
			if (arguments[0]=="SERVER1")
			{
				SaveParameter(objDatabase,arguments[1]);
				// Dropping the command keeps a later postback from repeating the save while still
				// letting the tree reselect the node.
				hdnSelectedNodeClientID.Value=arguments[1] + Convert.ToChar('\x0003')  + arguments[2];
			}else if (arguments[0]=="SERVER2")
			{
				
				hdnSelectedNodeClientID.Value=arguments[1] + Convert.ToChar('\x0003')  + arguments[2];
			}else if (arguments[0]=="SERVER3")
			{
                if (hdnBeforeChange.Value!=null && hdnBeforeChange.Value!="")
				{
                    string[] arg_y=hdnBeforeChange.Value.Split('\x0003');
				}
				// Must run before the type choice below, because it refreshes
				// hdnDtUltimaPubblicazione from the site's row.
				LoadParameter(objDatabase,arguments[1]);
				string strPerc=string.Empty;
				// Counts the site's FTP work rows whose Risultato is not 1. If the query or the
				// int cast fails, the catch leaves the count at 0.
				string strSecondSql="SELECT COUNT(1) FROM tabWRK_FTP WHERE IDSito=" + ToSqlId(arguments[1]) + " AND Risultato<>1";
				int iRows=0;
				try
				{	iRows=(int)(objDatabase.ExecuteScalar(strSecondSql));
				}
				catch
				{}
				// The combo value is 3 when such rows exist. Otherwise it is 2 when a last
				// publication date is present, and 1 when none is.
				if (iRows==0)
				{
				if (hdnDtUltimaPubblicazione.Value!="" && hdnDtUltimaPubblicazione.Value != null && 
					hdnDtUltimaPubblicazione.Value != string.Empty)    
				{
					strPerc = "2";
				}else
				{
					strPerc = "1";
				}
                }
                else
                {
					strPerc = "3";
				}
                // Selects each item in turn and stops at the match; if none matches, the last item
                // stays selected.
                for(int x=0;x<cboPblType.Items.Count;x++)
				{
					cboPblType.SelectedIndex=x;
					if (cboPblType.SelectedValue==strPerc)
					break;
				}
				
				hdnChanges.Value="0";
				hdnSelectedNodeClientID.Value=arguments[1] + Convert.ToChar('\x0003')  + arguments[2];
			}else if (arguments[0]=="SERVER4")
			{
                if (hdnBeforeChange.Value != null && hdnBeforeChange.Value != "")
                {
                    string[] args_y = hdnBeforeChange.Value.Split('\x0003');
                }
                
				// Same type choice as SERVER3 but without reloading parameters, so it uses the
				// hdnDtUltimaPubblicazione value posted back with the form.
				string strPerc=string.Empty;
				string strSecondSql="SELECT COUNT(1) FROM tabWRK_FTP WHERE IDSito=" + ToSqlId(arguments[1]) + " AND Risultato<>1";
				int iRows=0;
				try
				{	iRows=(int)(objDatabase.ExecuteScalar(strSecondSql));
				}
				catch
				{}
				if (iRows==0)
				{
				if (hdnDtUltimaPubblicazione.Value!="" && hdnDtUltimaPubblicazione.Value != null && 
					hdnDtUltimaPubblicazione.Value != string.Empty)    
				{
					strPerc = "2";
				}else
				{
					strPerc = "1";
				}
                }
                else
                {
					strPerc = "3";
				}
                for(int x=0;x<cboPblType.Items.Count;x++)
				{
					cboPblType.SelectedIndex=x;
					if (cboPblType.SelectedValue==strPerc)
					break;
				}
				
				hdnChanges.Value="0";
				string id="SITE";
				// A missing third part throws IndexOutOfRangeException, which is caught so the
				// node ID stays SITE.
				try
				{
					id=arguments[2] ;
				}
				catch
				{
				}
				hdnSelectedNodeClientID.Value=arguments[1] + Convert.ToChar('\x0003')  + id;
                
			}
			// The tree is rebuilt from the database on every load, and the node named in the
			// hidden field is then reselected.
			IucTV.TreeView=IucTreeSite;
			IucTV.ClearTree();
			IucTV.DBConnection=objDatabase.GetCurrentConnection;
			IucTV.FlgPgAttive=true;
			IucTV.NoNegativePage=true;
			IucTV.LoadTree();
			if (hdnSelectedNodeClientID.Value!="")
			{
              IucTV.SelectNode(hdnSelectedNodeClientID.Value);    
			}
			string httpPathTemp=string.Empty;
			// Dropping one trailing separator keeps the appended \Public\File\Temp path from
			// getting a doubled slash.
			if(Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/") )
			{
				httpPathTemp= Server.MapPath("~").Substring(0,Server.MapPath("~").Length-1);
			}else
			{
				httpPathTemp=Server.MapPath("~");
			}
            
            string myPath=httpPathTemp;
            if (!System.IO.File.Exists(myPath + "\\Public\\File\\Temp" ))
            {
                // Create the directory.
                System.IO.Directory.CreateDirectory(myPath + "\\Public\\File\\Temp");
            }
            
			// Overwrites the log with "0" on every load of the page.
			System.IO.File.WriteAllText(myPath + "\\Public\\File\\Temp\\httpLogStartStop.log", "0");
            
            // There is no WHERE clause, so every site row is reset; failures are ignored.
            string sql = "UPDATE tabWRK_Sito SET pblStartStop = '0'";
            try
            {
                objDatabase.ExecuteNonQuery(sql);
            }
            catch
            { 
            }

			IucTreeSite.Skin=strSiteStyle;
			cboPblType.Skin=strSiteStyle;
			objDatabase.CloseConnection();	
			

	}

	/// <summary>
	/// Turns a site ID into digits for SQL. TryParse leaves 0 on failure, so "12" stays "12" while
	/// "" or "12a" becomes "0".
	/// </summary>
	private static string ToSqlId(string idSito)
	{
		long lngIDSito;
		long.TryParse(idSito, out lngIDSito);
		return lngIDSito.ToString();
	}

	/// <summary>
	/// Writes the FTP form fields to the site's tabWRK_Sito row. Text values have single quotes
	/// doubled inside quoted literals, the passive flag goes in as an unquoted 1 or 0, and the ID
	/// passes through ToSqlId. Exceptions are not caught here, and the SERVER1 call site does not
	/// wrap them either.
	/// </summary>
	private void SaveParameter(ManageDatabase objDatabase,string idSito)
	{
		string strSql;
        
        string pasv=chkPasv.Checked?"1":"0";
		
		strSql="UPDATE tabWRK_Sito SET UserFTP = '" + txtUser.Value.Replace("'","''") + "', PswFTP = '" + txtPass.Value.Replace("'","''") + 
		"', HostFTP = '" + txtHost.Value.Replace("'","''") + "', PercorsoDB = '" + txtDBSourceOther.Value.Replace("'","''") + 
		"', Porta = '" + txtPorta.Value.Replace("'","''") + "', TimeOut = '" + txtTimeOut.Value.Replace("'","''") + 
		"', PercorsoFTP = '" + txtPath.Value.Replace("'","''") + "', FTPpasv = " + pasv + " WHERE IDSito = " + ToSqlId(idSito);
		
                    
		objDatabase.ExecuteNonQuery(strSql);
	}

	/// <summary>
	/// Copies one site's stored FTP settings into the form and replaces NULLs with defaults. If
	/// several rows come back the last one wins; with no row, the fields keep their posted values.
	/// </summary>
	private void LoadParameter(ManageDatabase objDatabase,string idSito)
	{
        int y;
		string strSQLParam="SELECT UserFTP, PswFTP, HostFTP, null, PercorsoDBCombo, PercorsoDB, Porta, TimeOut, PercorsoFTP,  DataPrimaPubblicazione, DataUltimaPubblicazione, FTPpasv FROM tabWRK_Sito WHERE IDSito = " + ToSqlId(idSito);
		System.Data.OleDb.OleDbDataReader objReader=objDatabase.ExecuteQuery(strSQLParam);
		while (objReader.Read())
			
			
		{	if (!objReader.IsDBNull(0))
			{	txtUser.Value=objReader.GetString(0);
			}else
			{	txtUser.Value="";
			}				
			if (!objReader.IsDBNull(1))
			{	txtPass.Value=objReader.GetString(1);

                // The password is also kept in hdnPasswd.
                hdnPasswd.Value = objReader.GetString(1);
			}else
			{	txtPass.Value="";
                hdnPasswd.Value = "";

			}				
			if (!objReader.IsDBNull(2))
			{	txtHost.Value=objReader.GetString(2);
			}else
			{	txtHost.Value="";
			}							
			if (!objReader.IsDBNull(5))
			{	txtDBSourceOther.Value=objReader.GetString(5);
			}else
			{	txtDBSourceOther.Value="";
			}							
			if (!objReader.IsDBNull(6))
			{	txtPorta.Value=objReader.GetString(6);
				// An empty or NULL port falls back to 21, and an empty or NULL timeout falls back
				// to 60.
				if (txtPorta.Value=="")
				{
					txtPorta.Value="21";
				}
			}else
			{	txtPorta.Value="21";
			}							
			if (!objReader.IsDBNull(7))
			{	txtTimeOut.Value=objReader.GetString(7);
				if (txtTimeOut.Value=="")
				{
					txtTimeOut.Value="60";
				}
			}else
			{	txtTimeOut.Value="60";
			}							
			if (!objReader.IsDBNull(8))
			{	txtPath.Value=objReader.GetString(8);
			}else
			{	txtPath.Value="";
			}
			if (!objReader.IsDBNull(9))
			{	
				hdnDtPrimaPubblicazione.Value=objReader.GetDateTime(9).ToString("dd/MM/yyyy HH:mm:ss");
		
			}else
			{	hdnDtPrimaPubblicazione.Value="";
			}			
			// Dates are written as dd/MM/yyyy HH:mm:ss. An empty value here makes the SERVER3 type
			// choice pick 1 when no FTP rows are pending.
			if (!objReader.IsDBNull(10))
			{	hdnDtUltimaPubblicazione.Value=objReader.GetDateTime(10).ToString("dd/MM/yyyy HH:mm:ss");
			}else
			{	hdnDtUltimaPubblicazione.Value="";
			}						
			// Passive mode is on for 1 and off for any other number, but it is also on when the
			// column is NULL.
			if (!objReader.IsDBNull(11))
			{	y=objReader.GetInt32(11);
				if (y==1)
				{
					chkPasv.Checked=true;
				}else
				{
					chkPasv.Checked=false;
				}
			}else
			{	chkPasv.Checked=true;
			}		
				
		}
		objReader.Close();
		objReader.Dispose();
	}
}
