/*
 * Color dialog page that, on every request, reads the site style and this page's texts for the
 * current language from tabSUP_Testo. Those texts go into its labels, buttons and public strings
 * for the markup to use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Resources;

using System.Data.OleDb;
using Resources;

public partial class SymeZaControls_Program_Dialogs_VisualizzaColore : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    public string strSiteStyle = string.Empty;
    public string strTitle = string.Empty;
    public string strNoCopia = string.Empty;
    public string strNoIncolla = string.Empty;
    public string strNoValore = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;

        objDatabase.OpenConnection();

        // Read before the query; exposed publicly so the markup can pick its style.
        strSiteStyle = objDatabase.GetSiteStyle;

        string langSigla = objDatabase.GetLanguageValue();
        // Column name is "L" plus the language value, so a value "X" selects column "LX".
        string Lang = "L" + langSigla;

        string strQueryNomeControllo = string.Empty;
        strQueryNomeControllo = "SELECT NomeControllo," + Lang + " FROM tabSUP_Testo WHERE WebForm='ShowColor.aspx' AND NomeControllo IS NOT NULL AND " + Lang + " IS NOT NULL";
        OleDbDataReader dr = objDatabase.ExecuteQuery(strQueryNomeControllo);
        while (dr.Read())
        {
            string strNomeControllo = dr.GetString(0);
            // Known control names set a text; others are ignored, and a repeated name keeps the
            // last row's value.
            switch (strNomeControllo)
            {
                case "lblTitle":
                    strTitle = dr.GetString(1);
                    break;
                case "lblColoreRGB":
                    lblColorRGB.Text = dr.GetString(1);
                    break;
                case "lblRosso":
                    lblRosso.Text = dr.GetString(1);
                    break;
                case "lblVerde":
                    lblVerde.Text = dr.GetString(1);
                    break;
                case "lblBlu":
                    lblBlu.Text = dr.GetString(1);
                    break;
                case "lblColore":
                    lblColore.Text = dr.GetString(1);
                    break;
                case "lblCodice":
                    lblCodice.Text = dr.GetString(1);
                    break;
                case "btnCancel":
                    ButtonCancel.InnerText = dr.GetString(1);
                    break;
                case "btnCapture":
                    ButtonCapture.InnerText = dr.GetString(1);
                    break;
                case "lblCopia":
                    lblCopia.Text = dr.GetString(1);
                    break;
                case "lblIncolla":
                    lblIncolla.Text = dr.GetString(1);
                    break;
                case "strNoCopia":
                    strNoCopia = dr.GetString(1);
                    break;
                case "strNoIncolla":
                    strNoIncolla = dr.GetString(1);
                    break;
                case "strNoValore":
                    strNoValore = dr.GetString(1);
                    break;
            }
        }
        // The reader and the connection are closed only when no exception occurs earlier, because
        // there is no try block here.
        dr.Close();
        dr.Dispose();
        objDatabase.CloseConnection();
    }
}
