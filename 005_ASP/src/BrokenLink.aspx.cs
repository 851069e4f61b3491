/*
 * Prepares the page that starts or continues a check of interrupted links for a site. On each load
 * it opens one database connection, reads the skin, the query-string options and the localized
 * texts stored for ReportBrokenLink.aspx, binds the site list to cboSite, and then shows either
 * the site picker or the name of the given site. The public text fields are read by the markup, so
 * Page_Load must fill them first. LoadCbo reuses the connection that Page_Load opened and closes
 * only at its end.
 */
using System;
using System.Data;
using System.Data.OleDb;

using SymeZa.WebControls;

public partial class SymeZaControls_Program_BrokenLink : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    /// <summary>
    /// Skin name read from the database; it is applied to cboSite and also exposed to the markup.
    /// </summary>
    public string strSiteStyle = string.Empty;

    // Titolo della pagina
    public string strTitle = string.Empty;
    // Testo del bottone di chiusura
    public string strBtnChiudi = string.Empty;
    // Testo del bottone di aggiorna
    public string strBtnPros = string.Empty;
    // Testo del bottone interrompi
    public string strBtnInter = string.Empty;
    // Testo del bottone di stampa
    public string strBtnStm = string.Empty;
    public string strBtnSave = string.Empty;
    // Avvio del controllo collegamenti interrotti
    public string strBtnStart = string.Empty;
    public string strMess1 = string.Empty;
    public string strMess2 = string.Empty;
    // Tipo di pagina
    public string PageType = string.Empty;
    // Data Controllo
    public string OraAttuale = string.Empty;
    public string caller = string.Empty;

    public string strMsgelaboraz = string.Empty;

    public string strlblSelect = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Initialize objApplication
        objApplication.ApplicationPath = Server.MapPath("~");

        // Initialize objDatabase
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        strSiteStyle = objDatabase.GetSiteStyle;
        cboSite.Skin = strSiteStyle;

        // Only the exact value NEW shows the combo with the start and close texts; any other
        // value, including a missing pt (null), shows the label with the continue and stop texts.
        PageType = Request.QueryString["pt"];
        string strIDSite = Request.QueryString["IDSite"];

        // A missing or empty IDSite leaves hdnIDSite with whatever value it already holds, such as
        // one that was posted back.
        if (strIDSite != null && strIDSite != "" && strIDSite != string.Empty)
        {
            hdnIDSite.Value = Request.QueryString["IDSite"];
        }

        caller = Request.QueryString["caller"];
        // Year, month and day as eight digits with no separators.
        OraAttuale = DateTime.Now.ToString("yyyyMMdd");

        string strSup = objDatabase.GetLanguageValue();
        // The text column is named after the language value, so if GetLanguageValue returns 2 the
        // query reads column L2.
        string strLingua = "L" + strSup;

        string strSQLQuery = "SELECT NomeControllo,";
        strSQLQuery += strLingua;
        strSQLQuery += " FROM tabSUP_Testo WHERE WebForm='ReportBrokenLink.aspx' AND NomeControllo IS NOT NULL AND ";
        strSQLQuery += strLingua;
        strSQLQuery += " IS NOT NULL";

        // Column 0 holds the control name and column 1 its text in the current language; both are
        // filtered to non-null in SQL, so GetString never meets DBNull here.
        OleDbDataReader objDataReader = objDatabase.ExecuteQuery(strSQLQuery);

        // loop a tutti gli elementi != convenzioni
        while (objDataReader.Read())
        {	// estrazione del campo contenente il nome del controllo
            string strwebControlName = objDataReader.GetString(0);
            // loop tutti i campi presenti nel record 
            switch (strwebControlName)
            {
                case "strTitolo":
                    strTitle = objDataReader.GetString(1);
                    break;
                case "strMess1":
                    strMess1 = objDataReader.GetString(1);
                    break;
                case "strMess2":
                    strMess2 = objDataReader.GetString(1);
                    break;
                case "btnStampa":
                    strBtnStm = objDataReader.GetString(1);
                    break;
                case "btnSalva":
                    strBtnSave = objDataReader.GetString(1);
                    break;
                case "btnProsegui":
                    strBtnPros = objDataReader.GetString(1);
                    break;
                case "btnInterrompi":
                    strBtnInter = objDataReader.GetString(1);
                    break;
                case "btnChiudi":
                    strBtnChiudi = objDataReader.GetString(1);
                    break;
                case "btnInizia":
                    strBtnStart = objDataReader.GetString(1);
                    break;
                case "strMsgelaboraz":
                    strMsgelaboraz = objDataReader.GetString(1);
                    break;
                case "lblSelect":
                    strlblSelect = objDataReader.GetString(1);
                    break;
            }
        }
        // The reader is closed before LoadCbo issues another command on the same connection.
        objDataReader.Close();
        objDataReader.Dispose();
        LoadCbo(objDatabase);

        if (PageType == "NEW")
        {
            lbl.Visible = false;
            cbo.Visible = true;

            btnGo.InnerText = strBtnStart;
            btnStop.InnerText = strBtnChiudi;
        }
        else
        {
            lbl.Visible = true;
            cbo.Visible = false;

            btnGo.InnerText = strBtnPros;
            btnStop.InnerText = strBtnInter;

            // In the continue layout the label shows the site name. A non-numeric IDSite is
            // skipped by TryParse, and an ID with no row gives an empty label because
            // Convert.ToString turns a null scalar into an empty string.
            if (hdnIDSite.Value != null && hdnIDSite.Value != "")
            {
                int intIDSite;
                if (int.TryParse(hdnIDSite.Value, out intIDSite))
                {
                    // Only the parsed integer is concatenated into the query, and IDSito>0
                    // excludes zero and negative IDs.
                    string query = "SELECT Nome FROM tabWRK_Sito WHERE IDSito>0 AND IDSito=" + intIDSite;
                    lblInfo.Text = Convert.ToString(objDatabase.ExecuteScalar(query));
                }
            }
        }
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Fills cboSite with every site whose ID is positive and whose FlagModifica is not -1, sorted
    /// by name; it shows Nome and posts back IDSito. It uses the connection already held by the
    /// ManageDatabase passed in rather than creating one.
    /// </summary>
    protected void LoadCbo(ManageDatabase objDatabase)
    {
        string selectSQL = "SELECT IDSito, Nome FROM tabWRK_Sito WHERE IDSito>0 AND FlagModifica <> -1 ORDER BY Nome";

        OleDbDataAdapter myCommand = new OleDbDataAdapter(selectSQL, objDatabase.GetCurrentConnection);
        DataSet myDataSet = new DataSet();
        myCommand.Fill(myDataSet);

        cboSite.DataSource = myDataSet;
        cboSite.DataTextField = "Nome";
        cboSite.DataValueField = "IDSito";
        cboSite.DataBind();
    }
}
