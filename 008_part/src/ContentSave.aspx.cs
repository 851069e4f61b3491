public partial class Page_Script_WriteCSS : System.Web.UI.Page
{
	protected void Page_Load(object sender, System.EventArgs e)
	{	objApplication.ApplicationPath=Server.MapPath("~");
		objDatabase.ConnectionString=objApplication.ConnectionString;
		objDatabase.OpenConnection();
		ManageFileCss  objManageFileCss= new ManageFileCss(Resources.Resource.ConnectionString);		
		// Passes the application root, the IDSito query-string value and the already open
		// connection to CreateCssFile. The connection is closed only after that call returns.
		objManageFileCss.CreateCssFile(Server.MapPath("~"),System.Convert.ToString(Request.QueryString["IDSito"]),objDatabase);
		objDatabase.CloseConnection();	
	}

	private ManageApplication objApplication= new ManageApplication(Resources.Resource.ConnectionString);
	private ManageDatabase objDatabase= new ManageDatabase();
}
