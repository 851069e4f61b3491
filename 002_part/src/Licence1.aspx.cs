/*
 * Runs the licence dialog: it opens a connection, reads the application title and style, styles
 * the dialog header with images from the style's scheme folders, and loads the texts for
 * Licence1.aspx in Italian or English by position into a list. When hiddenAcquisisci is 1, it
 * activates a licence from the mail and order fields through ManageSecurity; it shows a mapped
 * error text or, on success, updates the menu table and redirects to Default.aspx. When the query
 * string CF is 4000, it deactivates the licence, deletes the licence file and clears a set of
 * stored properties. The text list is positional, so its indexes must match the IDTesto order of
 * the rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using SymeZaSecurity;
using System.IO;
using System.Globalization;
using System.Data.OleDb;
using System.Text;
using System.Drawing;

public partial class SymeZaControls_Program_Dialogs_Licence1 : System.Web.UI.Page
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();

    // used to get Key,DeActivationKey
    ManageSecurity objSecurity = new ManageSecurity();

    protected string strApplicationStyle = String.Empty;
    private string strApplicationTitle = String.Empty;
    private string strActivationDay = String.Empty;
    /// <summary>
    /// Language column suffix, set in Page_Load: 1 for Italian (Italy), 2 for every other culture.
    /// </summary>
    protected string strIDLanguage = "1";

    public string GetApplicationTitle
    {
        get
        {
            // Fills placeholders {0} to {2} of the stored title with empty strings, e.g. Editor
            // {0} becomes Editor followed by a space; a title using {3} or above would throw
            // FormatException.
            return String.Format(strApplicationTitle, String.Empty, String.Empty, String.Empty);
        }
    }

    public string imgTrial = String.Empty;

    #region Metodi della pagina

    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.objApplication.ApplicationPath = Server.MapPath("~");
        this.objDatabase.ConnectionString = this.objApplication.ConnectionString;
        this.objDatabase.OpenConnection();

        // Property 1 holds the title format later read by GetApplicationTitle.
        this.strApplicationTitle = objDatabase.GetPropertyValue(1);

        // se italiano
        if (CultureInfo.CurrentCulture.EnglishName.Equals("Italian (Italy)"))
        {
            strIDLanguage = "1";
        }
        else
        {
            strIDLanguage = "2";
        }

        this.strApplicationStyle = this.objDatabase.GetSiteStyle;

        // Header images come from the current style's scheme folder, addressed relative to this
        // page's location.
        this.tableContainer_1.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderLeft.gif");
        this.tableContainer_2.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderCenter.gif");
        this.tableContainer_3.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderCenter.gif");
        this.tableContainer_4.Src = "../../../SymeZaControls/Program/Schemes/" + strApplicationStyle + "/Title1.gif";
        this.tableContainer_5.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderClose.gif");
        this.tableContainer_5.Style.Add(HtmlTextWriterStyle.Cursor, "pointer");
        this.tableContainer_5.Attributes.Add("onclick", "window.close();");
        // The success label starts disabled on every request; only the deactivation branch below
        // can enable it.
        this.lblDeLSuccess.Enabled = false;
        System.Collections.ArrayList ArrayTextValue = new System.Collections.ArrayList();
        OleDbDataReader objReader = null;
        StringBuilder sb = new StringBuilder();
        sb.Append("SELECT NomeControllo, L");
        sb.Append(this.strIDLanguage);
        sb.Append(" FROM tabSUP_Testo ");
        sb.Append("WHERE WebForm='Licence1.aspx' ");
        sb.Append("AND NomeControllo IS NOT NULL ");
        // ORDER BY IDTesto fixes the position of each text; SetHTMLText and the error handling
        // below read them by index.
        sb.Append("ORDER BY IDTesto");
        objReader = this.objDatabase.ExecuteQuery(sb.ToString());
        while (objReader.Read())
        {
            // A null text is stored as empty so that later entries keep their positions.
            if (objReader.IsDBNull(1))
            {
                ArrayTextValue.Add(string.Empty);
            }
            else
            {
                ArrayTextValue.Add(objReader.GetString(1));
            }
        }
        objReader.Close();
        objReader.Dispose();
        // Needs at least 11 texts (indexes 0 to 10); fewer rows make ArrayList throw
        // ArgumentOutOfRangeException.
        this.SetHTMLText(ArrayTextValue);
       
        // Controllo se l'utente ha richiesto un acquisizione
        if (this.hiddenAcquisisci.Value == "1")
        {
            try
            {
                // The security object gets the site root, the same connection string and the
                // Licence folder before activation.
                this.objSecurity.ServerMapPath = Server.MapPath("~");
                this.objSecurity.ConnectionString = objDatabase.ConnectionString;
                this.objSecurity.LicenceFilePath = "";
                this.objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";

                // create the licence and send error if doesn't generate it
                string esito = objSecurity.ActiveLicence2(this.txtMail.Text, this.txtOrder.Text);
                // ActiveLicence2 returns "0" on success; any other code selects an error text by
                // its index in ArrayTextValue, with index 13 for unlisted codes.
                if (esito != "0")
                {
                    // close DB
                    this.objDatabase.CloseConnection();
                    this.objDatabase.Dispose();

                    // se licenza già in uso oppure mail o codice errati : errore
                    switch (esito)
                    {
                        case "9":
                            this.lblErrorMessage.Text = ArrayTextValue[15].ToString();
                            break;
                        case "12":
                            this.lblErrorMessage.Text = ArrayTextValue[16].ToString();
                            break;
                        case "10":
                            this.lblErrorMessage.Text = ArrayTextValue[11].ToString();
                            break;
                        case "44":
                            this.lblErrorMessage.Text = ArrayTextValue[14].ToString();
                            break;
                        case "45":
                            this.lblErrorMessage.Text = ArrayTextValue[12].ToString();
                            break;
                        case "46":
                            this.lblErrorMessage.Text = ArrayTextValue[18].ToString();
                            break;
                        case "47":
                            this.lblErrorMessage.Text = ArrayTextValue[19].ToString();
                            break;
                        case "48":
                            this.lblErrorMessage.Text = ArrayTextValue[17].ToString();
                            break;
                        default:
                            this.lblErrorMessage.Text = ArrayTextValue[13].ToString();
                            break;
                    }
                    this.lblErrorMessage.ForeColor = Color.Red;
                }
                else
                {
                    // abilito default homepage e default editor - sempre se è una prima attivazione.
                    this.objDatabase.ExecuteNonQuery("UPDATE tabSUP_MenuApplicativo SET PageDefault=1, PageEditor=1 WHERE URL='ActivateSymeZa();'");

                    // close DB
                    this.objDatabase.CloseConnection();
                    this.objDatabase.Dispose();

                    // se licenza corretta: pagina di login
                    string strUrl = "../../../Default.aspx?RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                    // The RND value comes from a Random seeded with the sum of hour, minute,
                    // second and millisecond, e.g. 10:20:30.400 gives seed 460, so the redirect
                    // URL varies between requests.
                    Response.Redirect(strUrl);
                }

            }
            catch
            {
                // close DB
                this.objDatabase.CloseConnection();
                // Any exception during activation only closes the connection here; no message is
                // set.
                this.objDatabase.Dispose();
            }
            // Cleared so that a later postback does not repeat the activation unless the client
            // sets the field to 1 again.
            this.hiddenAcquisisci.Value = string.Empty;
        }

        // JUST FOR DELICENCE PAGE
        string strPage = Request.QueryString["CF"];

        // Checked on every request, independently of the activation branch above.
        if (strPage != null && strPage.Equals("4000"))
        {
            // Delicense
            this.objSecurity.ServerMapPath = Server.MapPath("~");
            this.objSecurity.ConnectionString = this.objDatabase.ConnectionString;
            this.objSecurity.LicenceFilePath = "";
            this.objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
            // Properties 25 and 26 are passed to DeactivateLicence; an empty result means success,
            // and any other text is shown as the error.
            string strErrorMessage = this.objSecurity.DeactivateLicence(this.objDatabase.GetPropertyValue(25), this.objDatabase.GetPropertyValue(26));
            if (!strErrorMessage.Equals(string.Empty))
            {
                this.lblErrorMessage.Text = strErrorMessage;
                this.lblErrorMessage.ForeColor = Color.Red;
            }
            else
            {
                // File.Delete does nothing if the file is missing, but throws if the Licence
                // folder itself does not exist.
                File.Delete(Server.MapPath("../../../") + "\\Licence\\Licence.lic");
                // After the file is removed, each of these stored properties is set to empty.
                this.objDatabase.SetPropertyValue(16, string.Empty);
                this.objDatabase.SetPropertyValue(17, string.Empty);
                this.objDatabase.SetPropertyValue(18, string.Empty);
                this.objDatabase.SetPropertyValue(19, string.Empty);
                this.objDatabase.SetPropertyValue(22, string.Empty);
                this.objDatabase.SetPropertyValue(23, string.Empty);
                this.objDatabase.SetPropertyValue(28, string.Empty);
                this.objDatabase.SetPropertyValue(29, string.Empty);
                this.objDatabase.SetPropertyValue(30, string.Empty);
                this.objDatabase.SetPropertyValue(31, string.Empty);
                this.objDatabase.SetPropertyValue(38, string.Empty);
                this.objDatabase.SetPropertyValue(48, string.Empty);
                // The label alternates: if it already has text, it is cleared and disabled;
                // otherwise it is enabled and shows text 20.
                if (this.lblDeLSuccess.Text != string.Empty)
                {
                    this.lblDeLSuccess.Enabled = false;
                    this.lblDeLSuccess.Text = "";
                }
                else
                {
                    this.lblDeLSuccess.Enabled = true;
                    this.lblDeLSuccess.Text = ArrayTextValue[20].ToString();
                }
            }


        }

        // close DB
        this.objDatabase.CloseConnection();
    }

    #endregion

    #region Metodi e funzioni private

    /// <summary>
    /// Maps the first 11 positional texts: 0 title, 1 info, 2 close button, 3 authorize button, 4
    /// description, 5 and 6 field labels, 7 and 8 required markers, 9 and 10 hidden error texts.
    /// </summary>
    private void SetHTMLText(System.Collections.ArrayList arrTextList)
    {
        // Set label
        this.lblTitle.Text = arrTextList[0].ToString();
        this.lblInfo.Text = arrTextList[1].ToString();

        // Set Button
        this.cmdAuthorize.InnerHtml = arrTextList[3].ToString();
        this.cmdClose.InnerHtml = arrTextList[2].ToString();

        // Set description
        this.lblDescription.Text = arrTextList[4].ToString();

        // Set tablele
        this.lblMail.Text = arrTextList[5].ToString();
        this.lblOrder.Text = arrTextList[6].ToString();

        // Set labler ed requred fields
        this.lblRequired1.Text = arrTextList[7].ToString();
        this.lblRequired2.Text = arrTextList[8].ToString();

        // Set messages
        this.hiddenError1.Value = arrTextList[9].ToString();
        this.hiddenError2.Value = arrTextList[10].ToString();
    }

    #endregion
}
