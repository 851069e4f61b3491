/*
 * Fills the program's about dialog with its captions, the version, the licensed edition, the
 * activation key and a registered notice. Page_Load reads the captions for AboutDialog.aspx first
 * and then those of Default.aspx. The edition and registered texts come from that second set and
 * are needed when the licence parameters are evaluated at the end. The security object is given
 * the application path, the licence paths and the connection string before it decodes the licence
 * type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Text;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_ppp : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    /// <summary>
    /// Licence helper whose paths and connection string are set in Page_Load before DecodeString is
    /// called.
    /// </summary>
    SymeZaSecurity.ManageSecurity objSecurity = new SymeZaSecurity.ManageSecurity();

    public string strSiteStyle = string.Empty;
    public string strTitle = string.Empty;
    public string strChiudi = string.Empty;
    public string Version = string.Empty;
    public string strEdizione = string.Empty;
    public string strDiritti = string.Empty;
    private string strEdizStandard = string.Empty;
    private string strEdizAvanzata = string.Empty;
    private string lblRegistered = string.Empty;
    private string strEdizDemo = string.Empty;


    #region Metodi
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

        objSecurity.ServerMapPath = Server.MapPath("~");
        objSecurity.ConnectionString = objDatabase.ConnectionString;
        objSecurity.PreLicenceFilePath = "c:\\";
        objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
        
        strSiteStyle = objDatabase.GetSiteStyle;

        string num = objDatabase.GetLanguageValue();
        string str3 = "L" + num;

        // The caption column is named after the language value, such as L1.
        string str1 = "SELECT NomeControllo," + str3 + " FROM tabSUP_Testo WHERE WebForm='AboutDialog.aspx' AND NomeControllo IS NOT NULL AND " +
                    str3 + " IS NOT NULL";
        OleDbDataReader reader = objDatabase.ExecuteQuery(str1);

        string str;
        while (reader.Read())
        {
            str = reader.GetString(0);
            switch (str)
            {
                case "lblTitolo":
                    strTitle = reader.GetString(1);
                    break;
                case "lblChiudi":
                    strChiudi = reader.GetString(1);
                    break;
                case "lblEdizione":
                    strEdizione = reader.GetString(1);
                    break;
                case "lblDiritti":
                    strDiritti = reader.GetString(1);
                    break;
                default:
                    break;
            }
        }
        reader.Close();
        reader.Dispose();

        // Version is read before the second query because LabelInfo1 appends it to its caption.
        Version = objDatabase.GetPropertyValue(20);

        str1 = "SELECT NomeControllo, L" + objDatabase.GetLanguageValue() + " FROM tabSUP_Testo WHERE WebForm='Default.aspx' " +
                   " AND NomeControllo IS NOT NULL AND L" + objDatabase.GetLanguageValue() + " IS NOT NULL";
        reader = objDatabase.ExecuteQuery(str1);

        while (reader.Read())
        {            
            str = reader.GetString(0);
            switch (str)
            {
                case "LabelInfo1":
                    // Renders the caption, a space and the version in bold italics.
                    LabelInfo1.Text = "<b><i>" + reader.GetString(1) + " " + Version + "</i></b>";
                    break;
                case "LabelInfo2":
                    LabelInfo2.Text = reader.GetString(1);
                    break;
                case "LabelInfo3":
                    LabelInfo3.Text = reader.GetString(1);
                    break;
                case "LicenceNumber":
                    LicenceNumber.Text = reader.GetString(1);
                    break;
                case "lblRegistered":
                    lblRegistered = reader.GetString(1);
                    break;
                case "strEdizStandard":
                    strEdizStandard = reader.GetString(1);
                    break;
                case "strEdizAvanzata":
                    strEdizAvanzata = reader.GetString(1);
                    break;
                case "strEdizDemo":
                    strEdizDemo = reader.GetString(1);
                    break;
            }
        }

        string strTypelicence = string.Empty;
        try
        {
            // Parameter 28 holds the licence type in encoded form. If decoding throws, the type
            // stays empty and no edition text is set.
            strTypelicence = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
        }
        catch { }

        // Type 1 shows the standard edition text, 2 the advanced one and 9999 the demo one. Any
        // other value leaves LabelEdition as it is in the markup.
        switch (strTypelicence)
        {
            case "1":
                LabelEdition.Text = strEdizStandard;
                break;
            case "2":
                LabelEdition.Text = strEdizAvanzata;
                break;
            case "9999":
                LabelEdition.Text = strEdizDemo;
                break;
            default:
                break;
        }

        // Parameter 16 is shown as the activation key.
        LicenceNumberActivationKey.Text = objDatabase.GetPropertyValue(16);

        string strTmp = string.Empty;
        strTmp = objDatabase.GetPropertyValue(17);
        // A non-empty parameter 17 shows the registered text; a null or empty value clears the
        // label.
        if (strTmp != "" && strTmp != null && strTmp != string.Empty)
        {
            Registered.Text = lblRegistered;
        }
        else
        {
            Registered.Text = "";
        }

        objDatabase.CloseConnection();
    }

    #endregion
}
