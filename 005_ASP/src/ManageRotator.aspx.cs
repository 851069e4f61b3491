/*
 * Builds the dialog for editing banner layout settings. One database connection supplies the skin,
 * an upper pixel limit, the localized texts for ManageBunner.aspx and the site's style sheet
 * titles. Localized rows set labels directly and also collect overflow choices into a list. After
 * the reader loop, that list is copied into three overflow combos behind a leading "no value"
 * entry. The markup reads the protected strings, and the connection is closed at the end of
 * Page_Load.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using SymeZa.WebControls;
using System.Collections.Generic;

public partial class SymeZaControls_Program_Dialogs_ManageBanner : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    // Intestazione del popup
    protected string strTitle = string.Empty;

    // Scheda corrente
    protected string strTab = string.Empty;

    /// <summary>
    /// Skin name from the database; it is applied to all four combos and used to build SchemePath.
    /// </summary>
    protected string GetSiteStyle = string.Empty;

    /// <summary>
    /// Relative folder of the current skin's editor scheme, ending with a slash.
    /// </summary>
    protected string SchemePath = string.Empty;

    // Testo del menu contestuale add custom color
    protected string strAddCustomColor = string.Empty;
    // Testo del menu contestuale add hex color
    protected string strAddHexColor = string.Empty;
    // Messaggi di errore nell'inserimento di valori diversi da % e px
    protected string strInserisciValoreEx = string.Empty;
    // Valori inizio e fine consentiti
    protected string strPxValFrom = string.Empty;
    /// <summary>
    /// Bounds for pixel values: the lower one is fixed at "0" and the upper one is read from
    /// property 10.
    /// </summary>
    protected string strPxValTo = string.Empty;

    // Errore qualora il valore inserito dall'utente non sia corretto
    protected string strErrVal = string.Empty;

    // strNessunValore :: Testo che sarà visualizzato nel combo quando l'utente non sceglie alcun valore
    protected string strNessunValore = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Initialize objApplication
        objApplication.ApplicationPath = Server.MapPath("~");

        // Initialize objDatabase
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        GetSiteStyle = objDatabase.GetSiteStyle;

        strPxValFrom = "0";
        strPxValTo = objDatabase.GetPropertyValue(10);

        // Overflow choices kept in the order their rows are read; only the cboOF rows below fill
        // it, and the code after the loop consumes it.
        List<objOverflow> arrOverflow = new List<objOverflow>();

        StringBuilder strQuery = new StringBuilder();
        string strSup = objDatabase.GetLanguageValue();
        string strLingua = "L" + strSup;
        strQuery.Append("SELECT NomeControllo,");
        strQuery.Append(strLingua);
        strQuery.Append(" FROM tabSUP_Testo WHERE WebForm='ManageBunner.aspx'");
        strQuery.Append("AND NomeControllo IS NOT NULL AND ");
        strQuery.Append(strLingua);
        strQuery.Append(" IS NOT NULL");

        OleDbDataReader objDataReader = null;
        // Any exception while reading texts is caught and ignored. The page still renders with the
        // texts set before the failure and an overflow list that may be partial.
        try
        {
            objDataReader = objDatabase.ExecuteQuery(strQuery.ToString());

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
                    case "LabelManageBanner":
                        strTab = objDataReader.GetString(1);
                        break;
                    case "AddCustomColor":
                        strAddCustomColor = objDataReader.GetString(1);
                        break;
                    case "AddHexColor":
                        strAddHexColor = objDataReader.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        strInserisciValoreEx = objDataReader.GetString(1);
                        break;
                    // One stored text feeds two labels: the second label copies the first after it
                    // is set.
                    case "lblpxperc":
                        lblpxperc1.Text = objDataReader.GetString(1);
                        lblpxperc2.Text = lblpxperc1.Text;
                        break;
                    case "lblpx":
                        lblpx1.Text = objDataReader.GetString(1);
                        lblpx2.Text = lblpx1.Text;
                        break;
                    case "lblLarg":
                        lblLarg.Text = objDataReader.GetString(1);
                        break;
                    case "lblAlt":
                        lblAlt.Text = objDataReader.GetString(1);
                        break;
                    case "lblSfondo":
                        lblSfondo.Text = objDataReader.GetString(1);
                        break;
                    case "lblLeft":
                        lblLeft.Text = objDataReader.GetString(1);
                        break;
                    case "lblTop":
                        lblTop.Text = objDataReader.GetString(1);
                        break;
                    case "lblbtnChiudi":
                        lblbtnChiudi.Text = objDataReader.GetString(1);
                        break;
                    case "lblScroll":
                        lblScroll.Text = objDataReader.GetString(1);
                        break;
                    case "lblStile":
                        lblStile.Text = objDataReader.GetString(1);
                        break;
                    case "lblStruttura":
                        lblStruttura.Text = objDataReader.GetString(1);
                        break;
                    case "lblPulsante":
                        lblPulsante.Text = objDataReader.GetString(1);
                        break;
                    case "lblModalita":
                        lblModalita.Text = objDataReader.GetString(1);
                        break;
                    case "lblStileB":
                        lblStileB.Text = objDataReader.GetString(1);
                        break;
                    case "lblPosition":
                        lblPosition.Text = objDataReader.GetString(1);
                        break;
                    case "btnOK":
                        ButtonConfirms.InnerText = objDataReader.GetString(1);
                        break;
                    case "btnClose":
                        ButtonCancel.InnerText = objDataReader.GetString(1);
                        break;
                    case "strErrVal":
                        strErrVal = objDataReader.GetString(1);
                        break;
                    case "strNessunValore":
                        strNessunValore = objDataReader.GetString(1);
                        break;
                    case "cboOFtit":
                        // Label combo Overflow
                        lblOverflow.Text = objDataReader.GetString(1);
                        break;
                    case "cboOFtitX":
                        lblOverflowx.Text = objDataReader.GetString(1);
                        break;
                    case "cboOFtitY":
                        lblOverflowy.Text = objDataReader.GetString(1);
                        break;
                    // Each of the five cboOF rows adds a pair of localized text and fixed CSS
                    // overflow keyword; the list order follows the reader, not the order of these
                    // cases.
                    case "cboOFauto":
                        objOverflow arr1 = new objOverflow();
                        arr1.Text = objDataReader.GetString(1);
                        arr1.Value = "auto";
                        arrOverflow.Add(arr1);
                        break;
                    case "cboOFhidden":
                        objOverflow arr2 = new objOverflow();
                        arr2.Text = objDataReader.GetString(1);
                        arr2.Value = "hidden";
                        arrOverflow.Add(arr2);
                        break;
                    case "cboOFscroll":
                        objOverflow arr3 = new objOverflow();
                        arr3.Text = objDataReader.GetString(1);
                        arr3.Value = "scroll";
                        arrOverflow.Add(arr3);
                        break;
                    case "cboOFvisible":
                        objOverflow arr4 = new objOverflow();
                        arr4.Text = objDataReader.GetString(1);
                        arr4.Value = "visible";

                        arrOverflow.Add(arr4);
                        break;
                    // inherit is collected like the others but is filtered out when the combos are
                    // filled below.
                    case "cboOFinherit":
                        objOverflow arr5 = new objOverflow();
                        arr5.Text = objDataReader.GetString(1);
                        arr5.Value = "inherit";

                        arrOverflow.Add(arr5);
                        break;
                    case "lblOFtit":
                        // Label controllo Overflow
                        lblOFtit.Text = objDataReader.GetString(1);
                        break;
                }
            }
            objDataReader.Close();
            objDataReader.Dispose();
        }
        catch
        {
        }

        cboStile.Skin = GetSiteStyle;
        cboOverflow.Skin = GetSiteStyle;
        cboOverflowX.Skin = GetSiteStyle;
        cboOverflowY.Skin = GetSiteStyle;

        string strSiteId = Request.QueryString["idsite"];
        int intSiteId;
        // A missing or non-numeric idsite leaves intSiteId at 0, so the style query then matches
        // only rows with IDSito 0.
        int.TryParse(strSiteId, out intSiteId);
        // The first UNION branch reads the single row with IDTesto=1 only to carry the no-value
        // text, prefixed with a space, with ord 0. Style titles with FlagTipoCSS 0 or 1 follow
        // with ord 1, so sorting by ord keeps the no-value entry first. Doubling single quotes
        // keeps the text inside its SQL literal.
        string strQuery2 = "SELECT ' " + strNessunValore.Replace("'", "''") + "' AS TitoloCSS, 0 as ord FROM tabSUP_Testo WHERE IDTesto=1 UNION SELECT TitoloCSS, 1 as ord FROM tabWRK_CSS WHERE IDSito=" + intSiteId + " AND FlagTipoCSS IN (0,1) ORDER BY ord, TitoloCSS";
        OleDbDataReader objDataReader2 = objDatabase.ExecuteQuery(strQuery2);
        while (objDataReader2.Read())
        {
            // The item value is the ord column as text, so the no-value entry gets "0" and every
            // style title gets "1"; only the item text tells the styles apart.
            SolviNexItem cboItem = new SolviNexItem(objDataReader2.GetString(0), Convert.ToString(objDataReader2.GetInt32(1)));
            cboStile.Items.Add(cboItem);
            // Dispose is called on each item right after Items.Add, here and in the overflow loops
            // below.
            cboItem.Dispose();
        }
        objDataReader2.Close();
        objDataReader2.Dispose();

        // Solo per CboOverflow...
        // Carico il primo valore vuoto...
        cboOverflow.Items.Clear();
        // Value off marks that no overflow was chosen; the text has the same leading space as the
        // style combo's no-value entry, and clearing first puts it at index 0.
        SolviNexItem item = new SolviNexItem(" " + strNessunValore, "off");
        cboOverflow.Items.Add(item);
        item.Dispose();

        // Carico il primo valore vuoto...
        cboOverflowX.Items.Clear();
        SolviNexItem item1 = new SolviNexItem(" " + strNessunValore, "off");
        cboOverflowX.Items.Add(item1);
        item1.Dispose();

        // Carico il primo valore vuoto...
        cboOverflowY.Items.Clear();
        SolviNexItem item2 = new SolviNexItem(" " + strNessunValore, "off");
        cboOverflowY.Items.Add(item2);
        item2.Dispose();

        // ...e solo poi carico gli altri elementi letti dal dataReader
        for (int i = 0; i < arrOverflow.Count; i++)
        {
            // For example, if all five cboOF rows were read, each overflow combo ends with five
            // items: off, then auto, hidden, scroll and visible in reader order, with inherit
            // skipped.
            if (arrOverflow[i].Value != "inherit")
            {
                // Each combo gets its own item instance rather than sharing one.
                SolviNexItem item3 = new SolviNexItem(arrOverflow[i].Text, arrOverflow[i].Value);
                cboOverflow.Items.Add(item3);
                item3.Dispose();

                SolviNexItem item4 = new SolviNexItem(arrOverflow[i].Text, arrOverflow[i].Value);
                cboOverflowX.Items.Add(item4);
                item4.Dispose();

                SolviNexItem item5 = new SolviNexItem(arrOverflow[i].Text, arrOverflow[i].Value);
                cboOverflowY.Items.Add(item5);
                item5.Dispose();
            }
        }
        // Built from the same skin name that the combos use.
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Pair of display text and CSS overflow keyword, used only to hold the overflow choices in
    /// order until they are added to the combos.
    /// </summary>
    private struct objOverflow
    {
        public string Text;
        public string Value;
    }
}
