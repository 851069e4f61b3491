/*
 * Shows a notice dialog with fixed English texts. Once the client sets HiddenField1 to 1 and the
 * page posts back, it writes "0" to property 44 if the checkbox is ticked, then redirects to the
 * start page.
 */
using System;
using System.Data.OleDb;

public partial class SymeZaControls_Program_Dialogs_CheckMshtmlDLL : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        lblInfo.Text = "For the correct operation of <b>iucunde® web</b> please install Microsoft® Windows® Interner Explorer 7";
        cmdClose.InnerHtml = "Close";
        cmdContinue.InnerHtml = "Continue";
        checkShow.Text = "Don't show again";

        if (HiddenField1.Value.Equals("1"))
        {
            if (checkShow.Checked)
            {
                // Initialize objApplication
                objApplication.ApplicationPath = Server.MapPath("~");

                // Initialize objDatabase
                objDatabase.ConnectionString = objApplication.ConnectionString;
                objDatabase.OpenConnection();
                objDatabase.SetPropertyValue(44, "0");
                objDatabase.CloseConnection();
                objDatabase.Dispose();
            }
            // RND carries a random number seeded from the sum of the current time parts, so the
            // redirect URL gets a varying query string.
            Response.Redirect("../../../Default.aspx?CNT=1&RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString());
        }
    }
}
