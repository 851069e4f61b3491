/*
 * Loads the help dialog's title, close and tab texts for the current language, and looks up that
 * language's locale code in tabSUP_Lingua, storing it in strCodeLanguage. Both queries use one
 * connection, opened at the start and closed at the end.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
public partial class SymeZaControls_Program_Dialogs_Help : System.Web.UI.Page 
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    public string strSiteStyle = string.Empty;
    public string strTitle = string.Empty;
    public string strChiudi = string.Empty;
    public string strTab = string.Empty;
    public string strCodeLanguage = string.Empty;

    /// <summary>
    /// The same language value serves both as the suffix of the text column and as the IDLingua key
    /// of the locale lookup.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        string strSQL1;
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        strSiteStyle = objDatabase.GetSiteStyle;

        string Language = objDatabase.GetLanguageValue();
        string strLanguage = "L" + Language;


        //Testo dipendente dalla lingua utilizzata dall'utente
        string strSQL = "SELECT NomeControllo," + strLanguage + " FROM tabSUP_Testo WHERE WebForm='Help.aspx' AND NomeControllo IS NOT NULL AND " + strLanguage + " IS NOT NULL";
        OleDbDataReader objReader = objDatabase.ExecuteQuery(strSQL);
        // Rows whose control name is not one of the three handled names are ignored; a repeated
        // name keeps its last text.
        while (objReader.Read())
        {
            string name = objReader.GetString(0);
            switch (name)
            {
                case "lblTitolo":
                    strTitle = objReader.GetString(1);
                    break;
                case "lblChiudi":
                    strChiudi = objReader.GetString(1);
                    break;
                case "lblTab":
                    strTab = objReader.GetString(1);
                    break;
            }
        }
        objReader.Close();
        objReader.Dispose();

        strSQL1 = "SELECT CodLocale FROM tabSUP_Lingua WHERE IDLingua=" + Language;
        objReader = objDatabase.ExecuteQuery(strSQL1);
        // Only the first matching row is read; if there is none, strCodeLanguage stays empty.
        if (objReader.Read())
        {       
            strCodeLanguage = objReader.GetString(0);
        }
        objReader.Close();
        objReader.Dispose();

        objDatabase.CloseConnection();
    }
}
