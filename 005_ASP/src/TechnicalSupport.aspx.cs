/*
 * Loads the localized texts of the technical support popup from the rows stored for
 * TechnicalSupport.aspx in the user's language. Three of them go into public strings for the
 * markup and one into the strText control, and then the skin name is read. Everything after
 * opening the connection runs inside a try whose catch discards the exception, so a failure leaves
 * the remaining texts and GetSiteStyle empty.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_TechnicalSupport : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    public string GetSiteStyle = string.Empty;

    // Intestazione del popup
    public string strTab = string.Empty;

    // Testo del bottone annulla
    public string strAnnullaButton = string.Empty;

    // Esplicitazione del msg da visualizzare in popup
    public string strTitle = string.Empty;
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        StringBuilder strSQLQuery = new StringBuilder();
        string strSup = objDatabase.GetLanguageValue();
        string strLingua = "L" + strSup;
        strSQLQuery.Append("SELECT NomeControllo,");
        strSQLQuery.Append(strLingua);
        // The text sits in column L plus the language value, and rows with a null name or text are
        // excluded in SQL.
        strSQLQuery.Append(" FROM tabSUP_Testo WHERE WebForm='TechnicalSupport.aspx'");
        strSQLQuery.Append("AND NomeControllo IS NOT NULL AND ");
        strSQLQuery.Append(strLingua);
        strSQLQuery.Append(" IS NOT NULL");

        OleDbDataReader objDataReader = null;
        try
        {
            objDataReader = objDatabase.ExecuteQuery(strSQLQuery.ToString());

            // loop a tutti gli elementi != convenzioni
            while (objDataReader.Read())
            {
                // estrazione del campo contenente il nome del controllo
                string strwebControlName = objDataReader.GetString(0);
                // loop tutti i campi presenti nel record 
                switch (strwebControlName)
                {
                    case "strTitle":
                        strTitle = objDataReader.GetString(1);
                        break;
                    case "strTab":
                        strTab = objDataReader.GetString(1);
                        break;
                    case "strAnnullaButton":
                        strAnnullaButton = objDataReader.GetString(1);
                        break;
                    case "strText":
                        strText.Text = objDataReader.GetString(1);
                        break;
                }
            }
            objDataReader.Close();
            objDataReader.Dispose();
            // The skin is read only after the reader is closed and only on success; an earlier
            // exception skips both this line and CloseConnection.
            GetSiteStyle = objDatabase.GetSiteStyle;
            objDatabase.CloseConnection();
        }
        catch (System.Exception ex)
        {
            // The exception text is built and then discarded, so the page renders with whatever
            // values were gathered before the failure.
            ex.ToString();
        }
    }
}
