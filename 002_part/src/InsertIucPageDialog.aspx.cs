/*
 * Fills a dialog that picks a page of a site. It loads the dialog's captions in the user's
 * language, then lists the site's pages in a combo box. Page_Load does all of this over one
 * database connection: first the localized texts from tabSUP_Testo, then the pages from
 * tabWRK_Pagina, and it closes the connection at the end. Failures in either query are swallowed,
 * so the dialog still renders with whatever captions and items were read before the error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Data.OleDb;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_InsertIucPage : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    protected string strTitle = string.Empty;
    protected string strTab = string.Empty;
    protected string GetSiteStyle = string.Empty;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #region Metodi

    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
                
        GetSiteStyle = objDatabase.GetSiteStyle;

        string strSql = string.Empty;
        string strLang = objDatabase.GetLanguageValue();
        // Localized texts sit in one column per language, so the language value picks the column
        // name; a value of 2 selects column L2.
        string num = "L" + strLang;
        strSql = "SELECT NomeControllo," + num + " FROM tabSUP_Testo WHERE WebForm='InsertIucPage.aspx'" +
                    "AND NomeControllo IS NOT NULL AND " + num + " IS NOT NULL";

        OleDbDataReader objSqlDataReader = null;
        try
        {
            objSqlDataReader = objDatabase.ExecuteQuery(strSql);

            string str;
            while (objSqlDataReader.Read())
            {
                str = objSqlDataReader.GetString(0);
                // Each row pairs a control name with its caption. Names not listed here are
                // ignored, and a control with no row keeps its markup text.
                switch (str)
                {
                    case "strTitle":
                        strTitle = objSqlDataReader.GetString(1);
                        break;
                    case "tbTitle1":
                        strTab = objSqlDataReader.GetString(1);
                        break;
                    case "lblPage":
                        lblPage.Text = objSqlDataReader.GetString(1);
                        break;
                    case "btnOK":
                        ButtonConfirms.InnerText = objSqlDataReader.GetString(1);
                        break;
                    case "btnClose":
                        ButtonCancel.InnerText = objSqlDataReader.GetString(1);
                        break;
                }
            }
            objSqlDataReader.Close();
            objSqlDataReader.Dispose();
        }
        catch {}
        
        cboPgName.Skin = GetSiteStyle;

        string strIDSito = Request.QueryString["idsite"];
        string IDPagina = Request.QueryString["idpage"];

        int intValue;
        // Non-numeric query string values are replaced before they reach the SQL text. A bad
        // idsite becomes 0, and a bad idpage becomes empty, which drops the page exclusion below.
        if (!int.TryParse(strIDSito, out intValue)) strIDSito = "0";
        if (!int.TryParse(IDPagina, out intValue)) IDPagina = string.Empty;

        string sql = "SELECT TitoloPagina, IDPagina FROM tabWRK_Pagina WHERE IDSito=" + strIDSito +
                    " AND IDPagina>0 {0} ORDER BY TitoloPagina";        
                        
        // The {0} slot either leaves out the page being edited (idpage=7 gives AND IDPagina<>7) or
        // is filled with nothing, so every page with a positive ID is listed.
        if (IDPagina != null && IDPagina != "" && IDPagina != string.Empty)
        {           
            sql = string.Format(sql, "AND IDPagina<>" + IDPagina);
        }
        else
        {
            sql = string.Format(sql, "");
        }

        try
        {
            OleDbDataReader objDataReader = objDatabase.ExecuteQuery(sql);

            while (objDataReader.Read())
            {
                // Item values pack the site and page IDs as site|page; site 3 and page 12 give
                // 3|12.
                SolviNexItem objComboBoxItem = new SolviNexItem(objDataReader.GetString(0), strIDSito + "|" + Convert.ToString(objDataReader.GetInt32(1)));
                cboPgName.Items.Add(objComboBoxItem);
                objComboBoxItem.Dispose();
            }
            objDataReader.Close();
            objDataReader.Dispose();
        }
        catch { }

        objDatabase.CloseConnection();
    }

    #endregion
}
