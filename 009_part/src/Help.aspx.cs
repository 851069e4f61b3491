/*
 * Reads the site style for a help page. On each load it maps the site root for the application
 * helper, copies that helper's connection string to the database helper, reads the style between
 * opening and closing a connection, and stores it in a public field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class SymeZaControls_Editor_Localization_it_IT_Help : System.Web.UI.Page
{
    /// <summary>
    /// Starts empty and keeps that value until Page_Load assigns it.
    /// </summary>
    public string GetSiteStyle = string.Empty;

    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        // Set before OpenConnection, which comes next.
        objDatabase.ConnectionString = objApplication.ConnectionString;

        objDatabase.OpenConnection();

        GetSiteStyle = objDatabase.GetSiteStyle;

        objDatabase.CloseConnection();
    }
}
