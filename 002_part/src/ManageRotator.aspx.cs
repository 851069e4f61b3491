/*
 * Fills a dialog that configures an embedded frame. It sets the captions in the user's language
 * and fills combo boxes for the CSS style, a target page of the site, iframe-capable plug-ins and
 * the scroll setting. Page_Load does this in order over one database connection. It reads the
 * localized texts first, because the style and scroll combos use some of them as item labels. The
 * plug-in names come from an XML file through getPlugInList.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Data.OleDb;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_ManageIframe : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    protected string strTitle = string.Empty;
    protected string strTab = string.Empty;
    protected string GetSiteStyle = string.Empty;
    protected string SchemePath = string.Empty;
    protected string strAddCustomColor = string.Empty;
    protected string strAddHexColor = string.Empty;
    protected string strInserisciValoreEx = string.Empty;


    /// <summary>
    /// Pixel value bounds: From is set to 0 and To to parameter 10 in Page_Load.
    /// </summary>
    protected string strPxValFrom = string.Empty;
    protected string strPxValTo = string.Empty;


    protected string strErrVal = string.Empty;
    protected string strNessunValore = string.Empty;

    protected string lblScrollYes = string.Empty;
    protected string lblScrollNo = string.Empty;
    protected string lblScrollAuto = string.Empty;

    public string msgErrorPage = string.Empty;
    public string strTabPag1 = "";
    public string strTabPag2 = "";

    public string lblLayout = string.Empty;
    public string lblContents = string.Empty;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        GetSiteStyle = objDatabase.GetSiteStyle;

        strPxValFrom = "0";
        strPxValTo = objDatabase.GetPropertyValue(10);

        System.Text.StringBuilder obj = new System.Text.StringBuilder();
        string strLang = objDatabase.GetLanguageValue();
        // Each language has its own text column, so the language value becomes part of the column
        // name, such as L1.
        string num = "L" + strLang;

        obj.Append("SELECT NomeControllo,");
        obj.Append(num);
        obj.Append(" FROM tabSUP_Testo WHERE WebForm='ManageIframe.aspx'");
        obj.Append("AND NomeControllo IS NOT NULL AND ");
        obj.Append(num);
        obj.Append(" IS NOT NULL");
        OleDbDataReader reader = null;

        try
        {
            reader = objDatabase.ExecuteQuery(obj.ToString());

            string str1;
            while (reader.Read())
            {
                str1 = reader.GetString(0);
                // Control names without a case here are ignored. lblpx fills both pixel unit
                // labels with the same text.
                switch (str1)
                {
                    case "strTitle":
                        strTitle = reader.GetString(1);
                        break;
                    case "lblLarg":
                        lblLarg.Text = reader.GetString(1);
                        break;
                    case "lblAlt":
                        lblAlt.Text = reader.GetString(1);
                        break;
                    case "lblStile":
                        lblStile.Text = reader.GetString(1);
                        break;
                    case "lblName":
                        lblName.Text = reader.GetString(1);
                        break;
                    case "btnOK":
                        ButtonConfirms.InnerText = reader.GetString(1);
                        break;
                    case "btnClose":
                        ButtonCancel.InnerText = reader.GetString(1);
                        break;
                    case "url1":
                        lblUrl1.Text = reader.GetString(1);
                        break;
                    case "url2":
                        lblUrl2.Text = reader.GetString(1);
                        break;
                    case "url3":
                        lblUrl3.Text = reader.GetString(1);
                        break;
                    case "tbTitle1":
                        strTabPag1 = reader.GetString(1);
                        break;
                    case "tbTitle2":
                        strTabPag2 = reader.GetString(1);
                        break;
                    case "lblpx":
                        lblpx1.Text = reader.GetString(1);
                        lblpx2.Text = reader.GetString(1);
                        break;
                    case "lblScroll":
                        lblScroll.Text = reader.GetString(1);
                        break;
                    case "lblScrollYes":
                        lblScrollYes = reader.GetString(1);
                        break;
                    case "lblScrollNo":
                        lblScrollNo = reader.GetString(1);
                        break;
                    case "lblScrollAuto":
                        lblScrollAuto = reader.GetString(1);
                        break;
                    case "strErrVal":
                        strErrVal = reader.GetString(1);
                        break;
                    case "msgErrorPage":
                        msgErrorPage = reader.GetString(1);
                        break;
                    case "lblLayout":
                        lblLayout = reader.GetString(1);
                        break;
                    case "lblContents":
                        lblContents = reader.GetString(1);
                        break;
                    // strNone becomes the first entry of the style combo below, so this query has
                    // to run before that one.
                    case "strNone":
                        strNessunValore = reader.GetString(1);
                        break;
                }
            }
            reader.Close();
            reader.Dispose();
        }
        catch {}

        cboStile.Skin = GetSiteStyle;
        cboPgName.Skin = GetSiteStyle;
        cboPlugIn.Skin = GetSiteStyle;
        cboScroll.Skin = GetSiteStyle;

        string strIDSito = Request.QueryString["idsite"];
        string IDPagina = Request.QueryString["idpage"];
        string sql = string.Empty;

        int intValue;
        // Non-numeric IDs are replaced before being placed in the SQL text. idsite falls back to
        // 0, and idpage falls back to empty, which removes the page exclusion.
        if (!int.TryParse(strIDSito, out intValue)) strIDSito = "0";
        if (!int.TryParse(IDPagina, out intValue)) IDPagina = string.Empty;

        // The first SELECT yields the none label with ord 0 from the tabSUP_Testo row with IDTesto
        // 1. Giving ord 1 to the site's CSS titles puts them after it, in title order. Single
        // quotes in the label are doubled because it is inlined as a literal.
        sql = "SELECT ' " + strNessunValore.Replace("'", "''") + "' AS TitoloCSS, 0 as ord FROM tabSUP_Testo WHERE IDTesto=1 UNION " +
                "SELECT TitoloCSS, 1 as ord FROM tabWRK_CSS WHERE IDSito=" + strIDSito + " AND FlagTipoCSS IN (0,1) ORDER BY ord, TitoloCSS";
        OleDbDataReader objDataReader = objDatabase.ExecuteQuery(sql);

        while (objDataReader.Read())
        {
            // Column 1 is ord, so the none entry gets value 0 and every CSS title gets value 1.
            SolviNexItem objComboBoxItem = new SolviNexItem(objDataReader.GetString(0), Convert.ToString(objDataReader.GetInt32(1)));
            cboStile.Items.Add(objComboBoxItem);
            objComboBoxItem.Dispose();
        }
        objDataReader.Close();
        objDataReader.Dispose();


        sql = "SELECT TitoloPagina, IDPagina FROM tabWRK_Pagina WHERE IDSito=" + strIDSito +
                 " AND IDPagina>0 {0} ORDER BY TitoloPagina";        
                    
        // With an idpage such as 7, the {0} slot becomes AND IDPagina<>7, leaving that page out of
        // the list; otherwise it is filled with nothing.
        if (IDPagina != null && IDPagina != "" && IDPagina != string.Empty)
        {
            sql = string.Format(sql, "AND IDPagina<>" + IDPagina);
        }
        else
        {
            sql = string.Format(sql, "");
        }



        OleDbDataReader objsqlDataReader = objDatabase.ExecuteQuery(sql);

        while (objsqlDataReader.Read())
        {
            // The item value is a relative link to the public page; page 12 of site 3 gives
            // ../Public/Default.aspx?idpagina=12&idsito=3.
            SolviNexItem objComboBoxItem = new SolviNexItem(objsqlDataReader.GetString(0), "../Public/Default.aspx?idpagina=" + Convert.ToString(objsqlDataReader.GetInt32(1) + "&idsito=" + strIDSito));
            cboPgName.Items.Add(objComboBoxItem);
            objComboBoxItem.Dispose();
        }
        objsqlDataReader.Close();
        objsqlDataReader.Dispose(); 

        string PlugInPath = Server.MapPath("~");
        try
        {
            // Drops a trailing separator so the appended \PlugIns\PlugIn.xml part does not double
            // it; C:\site\ becomes C:\site. The slash replacement only affects the test, so either
            // separator is detected.
            PlugInPath = PlugInPath.Replace("/", @"\").EndsWith(@"\") ? PlugInPath.Substring(0, PlugInPath.Length - 1) : PlugInPath;
        }
        catch { }
        string[] aPlugInName = getPlugInList(PlugInPath + "\\PlugIns\\PlugIn.xml");
        for (int i = 0; i < aPlugInName.Length; i++)
        {
            // Plug-in items carry an empty value; only the name identifies them.
            cboPlugIn.Items.Add(new SolviNexItem(aPlugInName[i], ""));
        }

        // The scroll combo is cleared and refilled on each load with three fixed values, yes, no
        // and auto, labelled by the localized texts read above.
        cboScroll.Items.Clear();
        cboScroll.Items.Add(new SolviNexItem(lblScrollYes, "yes"));
        cboScroll.Items.Add(new SolviNexItem(lblScrollNo, "no"));
        cboScroll.Items.Add(new SolviNexItem(lblScrollAuto, "auto"));
        
        // Relative path to the style's scheme folder; style Blue gives ../../Editor/Schemes/Blue/.
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        objDatabase.CloseConnection();
    }
    /// <summary>
    /// Reads the PlugIn table from the XML file and returns the name of each row whose iframe
    /// column is true, ignoring case. A row that throws while being read is skipped. A missing name
    /// or iframe column makes every row throw, which leaves the list empty.
    /// </summary>
    private string[] getPlugInList(string xmlPath)
    {
        ManageXml x = new ManageXml();
        DataTable xmlmydt = x.loadXmldt(xmlPath, "PlugIn");

        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

        for (int f = 0; f < xmlmydt.Rows.Count; f++)
        {
            string namepage;
            try
            {
                namepage = xmlmydt.Rows[f].ItemArray[xmlmydt.Columns["name"].Ordinal].ToString();

                if (xmlmydt.Rows[f].ItemArray[xmlmydt.Columns["iframe"].Ordinal].ToString().ToLower() == "true")
                {
                    list.Add(namepage);
                }
            }
            catch  { 

            }
        }
        return list.ToArray();
    }
}
