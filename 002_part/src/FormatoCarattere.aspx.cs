/*
 * Prepares the character format dialog: it opens a connection, reads the localized texts for
 * FormatoCarattere.aspx in the current language into labels and public strings, then applies the
 * site style as skin to the two trees. It also builds SchemePath, the style's scheme folder
 * written with forward slashes. All of this runs on every request inside one try, so an error in
 * the text query also skips the skin and path setup and is shown as a browser alert. The
 * connection is closed at the end.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls;
using System.Text;
using System.Data.OleDb;

public partial class SymeZaControls_Program_Dialogs_FormatoCarattere : System.Web.UI.Page
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    /// <summary>
    /// Some public strings start as string.Empty and others as null; each keeps its start value
    /// when no text row matches.
    /// </summary>
    public string GetSiteStyle = string.Empty;
    public string strOKButtonOpen = string.Empty;
    public string strAnnullaButtonOpen = string.Empty;
    public string strTitle = string.Empty;

    public string strTabCarattere;
    public string AddCustomColor;
    public string AddHexColor;
    public string InserisciValoreEx;
    public string SchemePath;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        //imposto stringa di connessione
        this.objApplication.ApplicationPath = Server.MapPath("~");
        this.objDatabase.ConnectionString = objApplication.ConnectionString;
        this.objDatabase.OpenConnection();
        int IDSito = Convert.ToInt32(Request.QueryString["IDSito"]);
        string strLanguage1 = string.Empty;

        #region get languages

        StringBuilder sb = new StringBuilder();
        string LanguageValue = this.objDatabase.GetLanguageValue();
        // The language column is L plus the language value, e.g. value 1 reads column L1.
        string strLanguageField = "L" + LanguageValue;

        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strLanguageField);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='FormatoCarattere.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(strLanguageField);
        // Null names and null texts are filtered out, so GetString below never meets a DBNull.
        sb.Append(" IS NOT NULL");

        OleDbDataReader objReader = null;
        try
        {
            objReader = objDatabase.ExecuteQuery(sb.ToString());
            while (objReader.Read())
            {
                strLanguage1 = objReader.GetString(0);
                string strControlName = strLanguage1;
                // Names not listed in the cases are skipped; a repeated name keeps the last text
                // read.
                switch (strControlName)
                {

                    case "btnOK":
                        strOKButtonOpen = objReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        strAnnullaButtonOpen = objReader.GetString(1);
                        break;
                    case "TabCarattere":
                        strTabCarattere = objReader.GetString(1);
                        break;
                    case "AddCustomColor":
                        AddCustomColor = objReader.GetString(1);
                        break;
                    case "AddHexColor":
                        AddHexColor = objReader.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        InserisciValoreEx = objReader.GetString(1);
                        break;
                    case "lblCarattere":
                        lblCarattere.Text = objReader.GetString(1);
                        break;
                    case "lblDimensione":
                        lblDimensione.Text = objReader.GetString(1);
                        break;
                    case "lblCarattereTipografico":
                        lblCarattereTipografico.Text = objReader.GetString(1);
                        break;
                    case "lblCorsivo":
                        lblCorsivo.Text = objReader.GetString(1);
                        break;
                    case "lblGrassetto":
                        lblGrassetto.Text = objReader.GetString(1);
                        break;
                    case "lblEffetti":
                        lblEffetti.Text = objReader.GetString(1);
                        break;
                    case "lblApice":
                        lblApice.Text = objReader.GetString(1);
                        break;
                    case "lblPedice":
                        lblPedice.Text = objReader.GetString(1);
                        break;
                    case "lblBarrato":
                        lblBarrato.Text = objReader.GetString(1);
                        break;
                    case "lblSottolineato":
                        lblSottolineato.Text = objReader.GetString(1);
                        break;
                    case "lblColoreTesto":
                        lblColoreTesto.Text = objReader.GetString(1);
                        break;
                    case "lblColoreSfondo":
                        lblColoreSfondo.Text = objReader.GetString(1);
                        break;
                    // This text is matched by the row name strTitle, not Title.
                    case "strTitle":
                        strTitle = objReader.GetString(1);
                        break;
                    case "lblColore":
                        lblColore.Text = objReader.GetString(1);
                        break;
                    case "lblNormale":
                        lblNormale.Text = objReader.GetString(1);
                        break;

                }
            }
            objReader.Close();
            objReader.Dispose();

            // Set only after the texts load without error, because it sits inside the same try.
            this.GetSiteStyle = this.objDatabase.GetSiteStyle;
            IucTreeCarattere.Skin = GetSiteStyle;
            IucTreeDimensione.Skin = GetSiteStyle;

            // Physical path of the scheme folder for the site style, ending in a backslash.
            SchemePath = Server.MapPath("~") + "\\SymeZaControls\\Editor\\Schemes\\" + GetSiteStyle + "\\";

            // Splitting on backslash and rejoining with / converts the separators; the trailing
            // backslash gives an empty last element, so the result ends with /. E.g. root C:\site
            // and style Blue give C:/site/SymeZaControls/Editor/Schemes/Blue/, and a doubled
            // backslash becomes a doubled slash.
            string[] intSchemePath = SchemePath.Split('\\');
            SchemePath = "";
            for (int iSchemePath = 0; iSchemePath < intSchemePath.Length; iSchemePath++)
            {
                if (iSchemePath == intSchemePath.Length - 1)
                {
                    SchemePath = SchemePath + intSchemePath[iSchemePath];
                }
                else
                {
                    SchemePath = SchemePath + intSchemePath[iSchemePath] + "/";
                }
            }
        }
        catch (Exception ex)
        {
            // The message is encoded for a JavaScript string and shown as an alert; the page still
            // renders.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }
        #endregion

        // Runs on every request, after both success and a caught error.
        this.objDatabase.CloseConnection();
    }
}
