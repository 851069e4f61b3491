/*
 * Fills the rotator-settings dialog on page load through one database connection, which is opened
 * at the start and closed at the end. It loads the stylesheet combo's skin and this form's
 * translated texts into labels, buttons and protected fields that the markup reads. It then lists
 * a blank entry followed by the site's stylesheets in the combo, and reads the size limits and the
 * editor scheme path. The blank entry's text comes from the translation loop, so that loop has to
 * run before the stylesheet query.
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

public partial class SymeZaControls_Program_Dialogs_ManageRotator : System.Web.UI.Page
{
    /// <summary>
    /// Supplies the connection string that objDatabase is given in Page_Load.
    /// </summary>
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();

    /// <summary>
    /// These protected strings are written into the page markup; any key with no translation row
    /// stays an empty string.
    /// </summary>
    protected string strTab1 = string.Empty;
    protected string strTitle = string.Empty;

    protected string GetSiteStyle = string.Empty;
    protected string SchemePath = string.Empty;

    protected string strAddCustomColor = string.Empty;
    protected string strAddHexColor = string.Empty;
    protected string strInserisciValoreEx = string.Empty;
    protected string strLarghezza = string.Empty;
    protected string strLargFromPx = string.Empty;
    protected string strLargToPx = string.Empty;
    protected string strAltezza = string.Empty;
    protected string strAltFromPx = string.Empty;
    protected string strAltToPx = string.Empty;
    protected string strLargFromPerc = string.Empty;
    protected string strLargToPerc = string.Empty;
    protected string strAltFromPerc = string.Empty;
    protected string strAltToPerc = string.Empty;
    protected string errValoreTempo = string.Empty;
    protected string strInsertValues = string.Empty;
    protected string strMoreThan0 = string.Empty;
    protected string strNessunValore = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Assegna i valori alle proprietà
        objApplication.ApplicationPath = Server.MapPath("~");
        // The connection string has to be set before OpenConnection, and the connection stays open
        // until the end of Page_Load because the queries and property reads below all use it.
        objDatabase.ConnectionString = objApplication.ConnectionString;

        objDatabase.OpenConnection();
        comboFoglioStile.Skin = objDatabase.GetSiteStyle;

        // interrogo il DB per l'attuale cultura
        StringBuilder strQuery = new StringBuilder();

        // The culture picks the column to read, for example a culture of "EN" gives prefix "LEN"
        // and selects NomeControllo and LEN for rows of this form where both are set.
        string culture = objDatabase.GetLanguageValue();
        // recupero le traduzioni della maschera
        string prefix = "L" + culture;
        strQuery.Append("SELECT NomeControllo,");
        strQuery.Append(prefix);
        strQuery.Append(" FROM tabSUP_Testo WHERE WebForm='ManageRotator.aspx'");
        strQuery.Append("AND NomeControllo IS NOT NULL AND ");
        strQuery.Append(prefix);
        strQuery.Append(" IS NOT NULL");

        OleDbDataReader objReader = null;
        try
        {
            // Each row pairs a control key with its text; keys not listed in the switch are
            // ignored, and if a key appears twice the later row wins.
            objReader = objDatabase.ExecuteQuery(strQuery.ToString());
            while (objReader.Read())
            {
                string widgetID = objReader.GetString(0);
                switch (widgetID)
                {
                    case "strTitle":
                        strTitle = objReader.GetString(1);
                        break;

                    case "LabelManageRotator":
                        LabelManageRotator.Text = objReader.GetString(1);
                        break;

                    case "AddCustomColor":
                        strAddCustomColor = objReader.GetString(1);
                        break;

                    case "AddHexColor":
                        strAddHexColor = objReader.GetString(1);
                        break;

                    case "InserisciValoreEx":
                        strInserisciValoreEx = objReader.GetString(1);
                        break;

                    case "lblStruttura":
                        lblStruttura.Text = objReader.GetString(1);
                        break;

                    case "lblLarghezza":
                        lblLarghezza.Text = objReader.GetString(1);
                        break;

                    case "lblAltezza":
                        lblAltezza.Text = objReader.GetString(1);
                        break;

                    case "lblSfondo":
                        lblSfondo.Text = objReader.GetString(1);
                        break;

                    case "lblModalità":
                        lblModalità.Text = objReader.GetString(1);
                        break;

                    case "lblScroll":
                        lblScroll.Text = objReader.GetString(1);
                        break;

                    case "lblSlide":
                        lblSlide.Text = objReader.GetString(1);
                        break;

                    case "lblAlternate":
                        lblAlternate.Text = objReader.GetString(1);
                        break;

                    case "lblVelocità":
                        lblVelocità.Text = objReader.GetString(1);
                        break;

                    case "lblAmount":
                        lblAmount.Text = objReader.GetString(1);
                        break;

                    case "lblDelay":
                        lblDelay.Text = objReader.GetString(1);
                        break;

                    case "lblRipetizione":
                        lblRipetizione.Text = objReader.GetString(1);
                        break;

                    case "lblContinua":
                        lblContinua.Text = objReader.GetString(1);
                        break;

                    case "lblLoop":
                        lblLoop.Text = objReader.GetString(1);
                        break;

                    case "lblDirezione":
                        lblDirezione.Text = objReader.GetString(1);
                        break;

                    case "lblUp":
                        lblUp.Text = objReader.GetString(1);
                        break;

                    case "lblDown":
                        lblDown.Text = objReader.GetString(1);
                        break;

                    case "lblRight":
                        lblRight.Text = objReader.GetString(1);
                        break;

                    case "lblLeft":
                        lblLeft.Text = objReader.GetString(1);
                        break;

                    case "lblStileTesto":
                        lblStileTesto.Text = objReader.GetString(1);
                        break;

                    case "lblFoglioStile":
                        lblFoglioStile.Text = objReader.GetString(1);
                        break;

                    case "btnOK":
                        ButtonConfirms.InnerText = objReader.GetString(1);
                        break;

                    case "btnClose":
                        ButtonCancel.InnerText = objReader.GetString(1);
                        break;

                    case "errValoreTempo":
                        errValoreTempo = objReader.GetString(1);
                        break;
                    case "strInsertValues":
                        strInsertValues = objReader.GetString(1);
                        break;
                    case "errMoreThan0":
                        strMoreThan0 = objReader.GetString(1);
                        break;
                    // Accoppiato con la comboBox blank
                    case "strNessunValore":
                        // The same text also goes to a hidden field so client script can recognise
                        // the blank choice, and it becomes the first entry of the stylesheet combo
                        // below.
                        strNessunValore = objReader.GetString(1);
                        hdnComboNoValue.Value = objReader.GetString(1);
                        break;
                }
            }
            // chiudo il reader
            objReader.Close();
            objReader.Dispose();
            GetSiteStyle = objDatabase.GetSiteStyle;
        }
        catch (Exception Er)
        {
            // Any error while querying or reading ends the loop early; the page carries on with
            // whichever texts were assigned so far.
            Er.ToString();
        }

        ////popolo la comboFoglioStile di fogli esistenti per il sito in oggetto.
        string IDSito = Request.QueryString["IDSito"];
        int intIDSito;
        // When IDSito is missing or not a number, TryParse leaves 0, so the stylesheet query
        // filters on IDSito=0; only the parsed integer is put into the SQL.
        int.TryParse(IDSito, out intIDSito);
        // Single quotes are doubled so the text fits inside an SQL string literal, and null
        // becomes an empty string.
        string strNessunValoreSql = (strNessunValore ?? string.Empty).Replace("'", "''");
       
        // The first SELECT yields one row per tabSUP_Testo row with IDTesto=1, carrying the blank
        // text with a leading space and ord 0; sorting by ord then title keeps it above the site's
        // stylesheets of types 0 and 1, which get ord 1.
        string strCSS = "SELECT ' " + strNessunValoreSql + "' AS TitoloCSS, 0 as ord FROM tabSUP_Testo WHERE IDTesto=1 UNION SELECT TitoloCSS, 1 as ord FROM tabWRK_CSS WHERE IDSito=" + intIDSito + " AND FlagTipoCSS IN (0,1) ORDER BY ord, TitoloCSS";
        OleDbDataReader objReaderCSS = objDatabase.ExecuteQuery(strCSS);
        while (objReaderCSS.Read())
        {
            // The item's text is the title and its value is ord as a string, so the blank entry
            // has value "0" and every stylesheet "1"; for example a blank text of "Nessuno" shows
            // as " Nessuno" with value "0".
            SymeZa.WebControls.SolviNexItem objC2Item = new SymeZa.WebControls.SolviNexItem(objReaderCSS.GetString(0), Convert.ToString(objReaderCSS.GetInt32(1)));
            this.comboFoglioStile.Items.Add(objC2Item);
            objC2Item.Dispose();
        }
        objReaderCSS.Close();
        objReaderCSS.Dispose();

        // preleva da tabSUP_Proprieta' le proprieta' di Larghezza
        strLarghezza = objDatabase.GetPropertyValue(34); // questa contiene il numero intero
        // Width and height read the same property ids, 32, 33, 36 and 37, for their px and percent
        // From/To fields, so both dimensions share one set of limits; only the values from 34 and
        // 35 differ.
        strLargFromPx = objDatabase.GetPropertyValue(32);
        strLargToPx = objDatabase.GetPropertyValue(33);
        strLargFromPerc = objDatabase.GetPropertyValue(36);
        strLargToPerc = objDatabase.GetPropertyValue(37);
        // preleva da tabSUP_Proprieta' le proprieta' di Altezza
        strAltezza = objDatabase.GetPropertyValue(35); // questa contiene il numero intero
        strAltFromPx = objDatabase.GetPropertyValue(32);
        strAltToPx = objDatabase.GetPropertyValue(33);
        strAltFromPerc = objDatabase.GetPropertyValue(36);
        strAltToPerc = objDatabase.GetPropertyValue(37);

        // The site style is read again here because the copy taken inside the try block is skipped
        // when an error occurs there.
        GetSiteStyle = objDatabase.GetSiteStyle;
        // For example, a site style of "Blue" gives "../../Editor/Schemes/Blue/", a path relative
        // to this page.
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        // Closed last, after every query and property read that needs the connection has run.
        objDatabase.CloseConnection();
    }
}
