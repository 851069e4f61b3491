/*
 * Stores and reads menu style settings for a site in database tables through objDatabase, building
 * each SQL statement as text. A style is one header row in tabWRK_CSS or, for shared styles,
 * tabWRK_CSSCondivisi. Its settings are property rows in the matching tabJOI table, one row per
 * property id and value, linked by IDCSS. The insert helpers write those rows from hidden page
 * fields, the select helpers read one property value back, and the delete helpers remove rows by
 * IDCSS. AzzeraCampi and AzzeraCombo reset the page controls, and inserisciNuovoStileCondiviso
 * picks a title, writes a shared header row and then its values.
 */
using System;
using System.Text;
using System.Web.Security;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls;
using System.Data.SqlClient;


public partial class SymeZaControls_Program_Dialogs_CSSMenu : System.Web.UI.Page
{

    //***********************INSERT DATI BARRA************************************************************************************
    // Composizione semplificata: la voce del menu nello stato FlagTipoCSS prende i valori della barra (come InsertValuesMenuSemplificatoCondiviso, sulle tabelle del sito)
    protected void InsertValuesMenuSemplificato(int IDCSS, int FlagTipoCSS)
    {
        // The stamp puts the day first, then month, year and 24-hour time, and is stored as text.
        // In a .NET custom format, '/' and ':' are replaced by the current culture's date and time
        // separators, so the stored text depends on the server culture. Every row written by this
        // call shares the same stamp.
        string strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

        // Property id 30 always gets two rows, one with 'pointer' and one with 'hand', before any
        // field is checked. The seven-argument overload is used, so FlagTipoCss is written on each
        // row, with FlagModifica 2 and FlagStatoLink 0. Nothing is deleted first, so calling this
        // twice for the same IDCSS adds a second set unless the database refuses it.
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, strDate, 0, FlagTipoCSS);
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, strDate, 0, FlagTipoCSS);
        // Each hidden field is written only when it is not empty, so a blank field leaves that
        // property with no row at all rather than an empty value. Each insert is independent and
        // any failure is caught inside the helper, so one failed row does not stop the others.
        if (hdnColoreBarraMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreBarraMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnColoreCarattereMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnTipoCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnDimensioneCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnFontWeightMenu.Value != "") { InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnFontStyleMenu.Value != "") { InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnAllineamentoCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnLarghezzaBarraMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaBarraMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
    }

    /// <summary>
    /// Mirrors InsertValuesMenuSemplificato but writes to tabJOI_ProprietaCSS_CSSCondivisi under
    /// the shared style's IDCSSCond. It uses the same timestamp format, the same two fixed rows for
    /// property 30 and the same field-to-id pairs. Keeping both lists of pairs equal keeps site and
    /// shared styles built from the same fields.
    /// </summary>
    protected void InsertValuesMenuSemplificatoCondiviso(int IDCSSCond, int FlagTipoCSS)
    {
        string strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

        InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, strDate, 0, FlagTipoCSS);
        InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, strDate, 0, FlagTipoCSS);
        // Empty hidden fields are skipped here too, and the helper doubles any apostrophes in the
        // value before inserting it.
        if (hdnColoreBarraMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreBarraMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnColoreCarattereMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnTipoCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnDimensioneCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnFontWeightMenu.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnFontStyleMenu.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnAllineamentoCarattereMenu.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereMenu.Value, 2, strDate, 0, FlagTipoCSS); }
        if (hdnLarghezzaBarraMenuNavigazione.Value != "") { InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaBarraMenuNavigazione.Value, 2, strDate, 0, FlagTipoCSS); }
    }

    //***********************FINE INSERT DATI************************************************************************************

    //***********************INSERT NELLE TABELLE********************************************************************************
    protected void InsertWRK_CSS(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS, int FlagSemplificato)
    {
        //verifico nel db se esiste già un css con questo titolo
        if (objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito) == null)
        {
            // Reached only when no header row has this title with the same FlagTipoCSS and IDSito,
            // the title being compared with its apostrophes doubled so it matches as literal text.
            // When such a row exists, nothing is written and the given IDCSS is ignored without
            // any error. IDCSS itself is taken as given and never checked here.
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabWRK_CSS (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS,FlagSemplificato) VALUES(");
            Query.Append(IDCSS);
            Query.Append(",'");
            // Doubling single quotes keeps an apostrophe inside the SQL string literal: L'Arte is
            // sent as L''Arte and stored as L'Arte.
            Query.Append(titoloCSS.Replace("'", "''"));
            Query.Append("',");
            Query.Append(intIdSito);
            Query.Append(",");
            Query.Append(FlagModifica);
            Query.Append(",'");
            // strDate goes in quoted exactly as the caller formatted it, so DataModifica gets
            // whatever text format the caller used.
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagTipoCSS);
            Query.Append(",");
            Query.Append(FlagSemplificato);
            Query.Append(")");
            // Unlike the property inserts, there is no try block here, so a failure of the
            // existence check or of the insert reaches the caller.
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
    }

    /// <summary>
    /// Same check-then-insert as InsertWRK_CSS but on tabWRK_CSSCondivisi. A row with the same
    /// title, FlagTipoCSS and IDSito blocks the insert silently, and errors from either query reach
    /// the caller.
    /// </summary>
    protected void InsertWRK_CSSCondivisi(int IDCSS, string titoloCSS, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS, int FlagSemplificato)
    {
        //verifico nel db se esiste già un css con questo titolo
        if (objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + titoloCSS.Replace("'", "''") + "' AND FlagTipoCSS=" + FlagTipoCSS + " AND IDSito=" + intIdSito) == null)
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabWRK_CSSCondivisi (IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS,FlagSemplificato) VALUES(");
            Query.Append(IDCSS);
            Query.Append(",'");
            Query.Append(titoloCSS.Replace("'", "''"));
            Query.Append("',");
            Query.Append(intIdSito);
            Query.Append(",");
            Query.Append(FlagModifica);
            Query.Append(",'");
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagTipoCSS);
            Query.Append(",");
            Query.Append(FlagSemplificato);
            Query.Append(")");
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
    }

    /// <summary>
    /// Writes one property row without the FlagTipoCss column. The build and the run sit inside a
    /// try with an empty catch, so any failure is dropped, including a null Valore throwing on
    /// Replace. The caller cannot tell that the row was not written.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink) VALUES(");
            Query.Append(IDProprietaCSS);
            Query.Append(",");
            Query.Append(IDCSS);
            Query.Append(",'");
            // Only Valore is quoted and has its apostrophes doubled; the numeric arguments are
            // appended as plain integers.
            Query.Append(Valore.Replace("'", "''"));
            Query.Append("',");
            Query.Append(FlagModifica);
            Query.Append(",'");
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagStatoLink);
            Query.Append(")");
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
        catch
        {
        }

    }

    /// <summary>
    /// Overload that also writes FlagTipoCss, so the row carries the caller's FlagTipoCSS.
    /// InsertValuesMenuSemplificato uses this overload, and errors are swallowed the same way.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSS(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink,FlagTipoCss)");
            Query.Append("VALUES(");
            Query.Append(IDProprietaCSS);
            Query.Append(",");
            Query.Append(IDCSS);
            Query.Append(",'");
            Query.Append(Valore.Replace("'", "''"));
            Query.Append("',");
            Query.Append(FlagModifica);
            Query.Append(",'");
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagStatoLink);
            Query.Append(",");
            Query.Append(FlagTipoCss);
            Query.Append(")");
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
        catch
        {
        }

    }

    /// <summary>
    /// Shared-table counterpart of the six-argument InsertJOI_ProprietaCSS_CSS, with the same
    /// quoting of Valore, no FlagTipoCss column and errors dropped in the empty catch.
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink) ");
            Query.Append("VALUES(");
            Query.Append(IDProprietaCSS);
            Query.Append(",");
            Query.Append(IDCSS);
            Query.Append(",'");
            Query.Append(Valore.Replace("'", "''"));
            Query.Append("',");
            Query.Append(FlagModifica);
            Query.Append(",'");
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagStatoLink);
            Query.Append(")");
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
        catch
        {
        }

    }

    /// <summary>
    /// Shared-table counterpart of the seven-argument overload, used by
    /// InsertValuesMenuSemplificatoCondiviso. Any error is caught and dropped, so a missing row
    /// shows up only when the value is read back as "null".
    /// </summary>
    protected void InsertJOI_ProprietaCSS_CSSCondivisi(int IDProprietaCSS, int IDCSS, string Valore, int FlagModifica, string strDate, int FlagStatoLink, int FlagTipoCss)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("INSERT INTO tabJOI_ProprietaCSS_CSSCondivisi (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink, FlagTipoCss) ");
            Query.Append("VALUES(");
            Query.Append(IDProprietaCSS);
            Query.Append(",");
            Query.Append(IDCSS);
            Query.Append(",'");
            Query.Append(Valore.Replace("'", "''"));
            Query.Append("',");
            Query.Append(FlagModifica);
            Query.Append(",'");
            Query.Append(strDate);
            Query.Append("',");
            Query.Append(FlagStatoLink);
            Query.Append(",");
            Query.Append(FlagTipoCss);
            Query.Append(")");
            objDatabase.ExecuteNonQuery(Query.ToString());
        }

        catch
        {
        }
    }

    //**********************************FINE INSERT NELLE TABELLE***********************************************
    //***********************QUERY************************************************************************************
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS)
    {
        // Returns the value objDatabase.ExecuteScalar gives for this property and style among rows
        // with FlagStatoLink 0. The table name is appended as given, so the caller picks the site
        // or shared property table.
        StringBuilder Query = new StringBuilder();
        Query.Append("SELECT Valore ");
        Query.Append("FROM ");
        Query.Append(table);
        Query.Append(" WHERE IDProprietaCSS=");
        Query.Append(IDProprietaCSS);
        Query.Append(" AND IDCSS=");
        Query.Append(IDCSS);
        Query.Append(" AND FlagStatoLink=0");
        object Result = objDatabase.ExecuteScalar(Query.ToString());
        // When there is no result, the four-letter text "null" is returned, not a null reference,
        // so callers must compare against that string. A NULL column comes back as an empty string
        // instead, since Convert.ToString turns DBNull into String.Empty.
        if (Result == null)
        { return "null"; }
        else
        {
            string Valore = System.Convert.ToString(Result);
            //se è l'url dell'immagine gli inserisco il percorso specifico
            if (IDProprietaCSS == 15)
            {
                // For property 15, the stored text is passed together with hdnIdSito.Value to
                // GestionePathImmagini, and its result is returned instead. The value therefore
                // depends on the site id in that hidden field at call time.
                Valore = GestionePathImmagini(Valore, hdnIdSito.Value);
            }
            return Valore;
        }
    }

    /// <summary>
    /// Same read as the three-argument overload, except that the caller chooses which FlagStatoLink
    /// to match instead of it being fixed at 0. Property 15 gets the same GestionePathImmagini
    /// treatment, and no result gives "null".
    /// </summary>
    protected string SelectCssValue(string table, int IDProprietaCSS, int IDCSS, int FlagStatoLink)
    {
        StringBuilder Query = new StringBuilder();
        Query.Append("SELECT Valore ");
        Query.Append("FROM ");
        Query.Append(table);
        Query.Append(" WHERE IDProprietaCSS=");
        Query.Append(IDProprietaCSS);
        Query.Append(" AND IDCSS=");
        Query.Append(IDCSS);
        Query.Append(" AND FlagStatoLink=");
        Query.Append(FlagStatoLink);
        object Result = objDatabase.ExecuteScalar(Query.ToString());
        if (Result == null)
        { return "null"; }
        else
        {
            string Valore = System.Convert.ToString(Result);
            //se è l'url dell'immagine gli inserisco il percorso specifico
            if (IDProprietaCSS == 15)
            {
                Valore = GestionePathImmagini(Valore, hdnIdSito.Value);
            }
            return Valore;
        }
    }

    /// <summary>
    /// Filters on FlagTipoCss instead of FlagStatoLink, so rows with any FlagStatoLink can match.
    /// When several match, the database decides which value comes back. The same "null" text for no
    /// result and the same handling of property 15 apply.
    /// </summary>
    protected string SelectCssValueMenu(string table, int IDProprietaCSS, int IDCSS, int FlagTipoCss)
    {
        StringBuilder Query = new StringBuilder();
        Query.Append("SELECT Valore ");
        Query.Append("FROM ");
        Query.Append(table);
        Query.Append(" WHERE IDProprietaCSS=");
        Query.Append(IDProprietaCSS);
        Query.Append(" AND IDCSS=");
        Query.Append(IDCSS);
        Query.Append(" AND FlagTipoCss=");
        Query.Append(FlagTipoCss);
        object Result = objDatabase.ExecuteScalar(Query.ToString());
        if (Result == null)
        { return "null"; }
        else
        {
            string Valore = System.Convert.ToString(Result);
            //se è l'url dell'immagine gli inserisco il percorso specifico
            if (IDProprietaCSS == 15)
            {
                Valore = GestionePathImmagini(Valore, hdnIdSito.Value);
            }
            return Valore;
        }
    }
    //*************************FINE QUERY********************************************************************************

    //***********************DELETE DAL DB******************************************************* 
    protected void DeleteFromWRK_CSS(int IDCSS)
    {
        // Removes the header row with this IDCSS whatever its site or title. It is not in a try,
        // so a failure reaches the caller. DeleteFromJOI_ProprietaCSS_CSS is the call that clears
        // the property rows with the same IDCSS.
        StringBuilder strQuery = new StringBuilder();
        strQuery.Append("DELETE FROM tabWRK_CSS ");
        strQuery.Append("WHERE IDCSS=");
        strQuery.Append(IDCSS);
        objDatabase.ExecuteNonQuery(strQuery.ToString());
    }

    /// <summary>
    /// Shared-table version: deletes from tabWRK_CSSCondivisi by IDCSS alone, and errors reach the
    /// caller.
    /// </summary>
    protected void DeleteFromWRK_CSSCondivisi(int IDCSS)
    {
        StringBuilder strQuery = new StringBuilder();
        strQuery.Append("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS=");
        strQuery.Append(IDCSS);
        objDatabase.ExecuteNonQuery(strQuery.ToString());
    }

    /// <summary>
    /// Deletes every property row of this IDCSS in one statement, across all FlagStatoLink and
    /// FlagTipoCss values. An error is caught and dropped, so after a failure the rows remain and
    /// the caller carries on.
    /// </summary>
    protected void DeleteFromJOI_ProprietaCSS_CSS(int IDCSS)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("DELETE FROM tabJOI_ProprietaCSS_CSS ");
            Query.Append("WHERE IDCSS=");
            Query.Append(IDCSS);
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
        catch
        {
        }
    }
    
    /// <summary>
    /// Same all-rows delete on tabJOI_ProprietaCSS_CSSCondivisi, with errors swallowed the same
    /// way.
    /// </summary>
    protected void DeleteFromJOI_ProprietaCSS_CSSCondivisi(int IDCSS)
    {
        try
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("DELETE FROM tabJOI_ProprietaCSS_CSSCondivisi ");
            Query.Append("WHERE IDCSS=");
            Query.Append(IDCSS);
            objDatabase.ExecuteNonQuery(Query.ToString());
        }
        catch
        {
        }
    }

    //*******************FINE DELETE DAL DB******************************************************* 

    //*****************FUNZIONI DI SUPPORTO PER INIZIALIZZARE I CAMPI**************************
    protected int SearchComboIndexElement(SolviNex cbo, string itemValue)
    {
        // Linear search for the first item whose Value equals itemValue by ordinal, case-sensitive
        // comparison. The result stays 0 when nothing matches, so "not found" and "found at 0"
        // look the same. With items empty, Arial and Verdana, searching Verdana returns 2 and
        // searching Times returns 0.
        int iCounter = 0;
        for (int i = 0; i < cbo.Items.Count; i++)
        {
            if (cbo.Items[i].Value == itemValue)
            {
                iCounter = i;
                break;
            }
        }
        return iCounter;
    }

    protected void AzzeraCombo(SolviNex cbo)
    {
        // Selects the first item whose Value is "empty". If no item has that value, the loop ends
        // without touching SelectedIndex and the previous selection stays.
        for (int count = 0; count < cbo.Items.Count; count++)
            if (cbo.Items[count].Value == "empty")
            {
                cbo.SelectedIndex = count; break;
            }
    }

    /// <summary>
    /// Reads the FlagTipoCSS of the style with this IDCSS from the given table and converts it to
    /// int. Convert.ToInt32 turns a null result into 0, so an IDCSS with no row reads as type 0. A
    /// NULL column makes Convert.ToInt32 throw, as does any other value it cannot convert.
    /// </summary>
    protected int FlagTipoCssFromId(int IDCSS, string table)
    {
        StringBuilder strQuery = new StringBuilder();
        strQuery.Remove(0, strQuery.Length);
        strQuery.Append("SELECT FlagTipoCSS FROM ");
        strQuery.Append(table);
        strQuery.Append(" WHERE IDCSS=");
        strQuery.Append(IDCSS);
        int FlagTipoCss = System.Convert.ToInt32(objDatabase.ExecuteScalar(strQuery.ToString()));
        return FlagTipoCss;
    }          
    
    /// <summary>
    /// Clears the editor's hidden fields and text boxes listed here to the empty string and resets
    /// its combos. This covers the bar, the menu in its three mouse states, the drop-downs in their
    /// three states, and the four border sides of each.
    /// </summary>
    protected void AzzeraCampi()
    {
        hdnColoreBarraMenuNavigazione.Value = ""; hdnAltezzaBarraMenuNavigazione.Value = ""; hdnLarghezzaBarraMenuNavigazione.Value = "";
        txtAltezzaBarraMenu.Value = ""; txtLarghezzaBarraMenu.Value = "";
        // Of the six radios, only the normal-state bar option is left checked.
        rdoCondizioniNormaliBarra.Checked = true; rdoPassaggioMouseBarra.Checked = false; rdoClickMouseBarra.Checked = false; rdoCondizioniNormaliTendina.Checked = false; rdoPassaggioMouseTendina.Checked = false; rdoClickMouseTendina.Checked = false;

        //Menu Navigazione

        //condizioni normali
        hdnColoreSfondoMenuNavigazione.Value = ""; txtAltezzaMenu.Value = ""; txtLarghezzaMenu.Value = ""; txtBordoSuperioreMenu.Value = ""; txtBordoInferioreMenu.Value = ""; txtBordoSinistroMenu.Value = ""; txtBordoDestroMenu.Value = "";
        // Combos are reset through AzzeraCombo, so a combo without an "empty" item keeps its
        // current selection.
        txtImmagineSottofondoMenuNavigaz.Value = ""; AzzeraCombo(cboRipetizioneImmagineMenu); AzzeraCombo(cboAllineamentoImmagineMenu); txtBordoSinistroImmagineMenu.Value = ""; hdnRipetizioneImmagineMenu.Value = ""; hdnAllineamentoImmagineMenu.Value = "";
        hdnColoreCarattereMenuNavigazione.Value = ""; AzzeraCombo(cobTipoCarattereMenu); AzzeraCombo(cboDimensioneCarattereMenu); AzzeraCombo(cboCarattereTipograficoMenu); AzzeraCombo(cboAllineamentoCarattereMenu);
        hdnTipoCarattereMenu.Value = ""; hdnDimensioneCarattereMenu.Value = ""; hdnFontWeightMenu.Value = ""; hdnFontStyleMenu.Value = ""; hdnAllineamentoCarattereMenu.Value = "";
        hdnColoreBordiMenuNavigazione.Value = ""; AzzeraCombo(cboTipoLineaBordiMenu); hdnTipoLineaBordiMenu.Value = ""; hdnSpessoreBordiMenu.Value = ""; AzzeraCombo(cboMenuNavigazioneDisponibili);
        //Condizioni Normali
        //Bordi
        hdnColoreSfondoCondizioniNormaliMenu.Value = ""; hdnAltezzaCondizioniNormaliMenu.Value = ""; hdnLarghezzaCondizioniNormaliMenu.Value = "";
        hdnBordoSuperioreCondizioniNormaliMenu.Value = ""; hdnBordoInferioreCondizioniNormaliMenu.Value = ""; hdnBordoSinistroCondizioniNormaliMenu.Value = ""; hdnBordoDestroCondizioniNormaliMenu.Value = "";
        //Immagine
        hdnImmagineCondizioniNormaliMenu.Value = ""; hdnRipetizioneImmagineCondizioniNormaliMenu.Value = ""; hdnAllineamentoImmagineCondizioniNormaliMenu.Value = ""; hdnBordoSinistroImmagineCondizioniNormaliMenu.Value = "";
        //Carattere
        hdnColoreCarattereCondizioniNormaliMenu.Value = ""; hdnTipoCarattereCondizioniNormaliMenu.Value = ""; hdnDimensioneCarattereCondizioniNormaliMenu.Value = ""; hdnFontWeightCondizioniNormaliMenu.Value = ""; hdnFontStyleCondizioniNormaliMenu.Value = ""; hdnAllineamentoCarattereCondizioniNormaliMenu.Value = "";
        //XtraStile
        hdnColoreBorderTopCondizioniNormaliMenu.Value = ""; hdnTipoBorderTopCondizioniNormaliMenu.Value = ""; hdnSpessoreBorderTopCondizioniNormaliMenu.Value = "";
        hdnColoreBorderBottomCondizioniNormaliMenu.Value = ""; hdnTipoBorderBottomCondizioniNormaliMenu.Value = ""; hdnSpessoreBorderBottomCondizioniNormaliMenu.Value = "";
        hdnColoreBorderLeftCondizioniNormaliMenu.Value = ""; hdnTipoBorderLeftCondizioniNormaliMenu.Value = ""; hdnSpessoreBorderLeftCondizioniNormaliMenu.Value = "";
        hdnColoreBorderRightCondizioniNormaliMenu.Value = ""; hdnTipoBorderRightCondizioniNormaliMenu.Value = ""; hdnSpessoreBorderRightCondizioniNormaliMenu.Value = "";

        //Condizioni passaggio mouse
        //Bordi
        hdnColoreSfondoPassaggioMouseMenu.Value = ""; hdnAltezzaPassaggioMouseMenu.Value = ""; hdnLarghezzaPassaggioMouseMenu.Value = "";
        hdnBordoSuperiorePassaggioMouseMenu.Value = ""; hdnBordoInferiorePassaggioMouseMenu.Value = ""; hdnBordoSinistroPassaggioMouseMenu.Value = ""; hdnBordoDestroPassaggioMouseMenu.Value = "";
        //Immagine
        hdnImmaginePassaggioMouseMenu.Value = ""; hdnRipetizioneImmaginePassaggioMouseMenu.Value = ""; hdnAllineamentoImmaginePassaggioMouseMenu.Value = ""; hdnBordoSinistroImmaginePassaggioMouseMenu.Value = "";
        //Carattere
        hdnColoreCaratterePassaggioMouseMenu.Value = ""; hdnTipoCaratterePassaggioMouseMenu.Value = ""; hdnDimensioneCaratterePassaggioMouseMenu.Value = ""; hdnFontWeightPassaggioMouseMenu.Value = ""; hdnFontStylePassaggioMouseMenu.Value = ""; hdnAllineamentoCaratterePassaggioMouseMenu.Value = "";
        //XtraStile
        hdnColoreBorderTopPassaggioMouseMenu.Value = ""; hdnTipoBorderTopPassaggioMouseMenu.Value = ""; hdnSpessoreBorderTopPassaggioMouseMenu.Value = "";
        hdnColoreBorderBottomPassaggioMouseMenu.Value = ""; hdnTipoBorderBottomPassaggioMouseMenu.Value = ""; hdnSpessoreBorderBottomPassaggioMouseMenu.Value = "";
        hdnColoreBorderLeftPassaggioMouseMenu.Value = ""; hdnTipoBorderLeftPassaggioMouseMenu.Value = ""; hdnSpessoreBorderLeftPassaggioMouseMenu.Value = "";
        hdnColoreBorderRightPassaggioMouseMenu.Value = ""; hdnTipoBorderRightPassaggioMouseMenu.Value = ""; hdnSpessoreBorderRightPassaggioMouseMenu.Value = "";

        //Condizioni click mouse
        //Bordi
        hdnColoreSfondoClickMouseMenu.Value = ""; hdnAltezzaClickMouseMenu.Value = ""; hdnLarghezzaClickMouseMenu.Value = "";
        hdnBordoSuperioreClickMouseMenu.Value = ""; hdnBordoInferioreClickMouseMenu.Value = ""; hdnBordoSinistroClickMouseMenu.Value = ""; hdnBordoDestroClickMouseMenu.Value = "";
        //Immagine
        hdnImmagineClickMouseMenu.Value = ""; hdnRipetizioneImmagineClickMouseMenu.Value = ""; hdnAllineamentoImmagineClickMouseMenu.Value = ""; hdnBordoSinistroImmagineClickMouseMenu.Value = "";
        //Carattere
        hdnColoreCarattereClickMouseMenu.Value = ""; hdnTipoCarattereClickMouseMenu.Value = ""; hdnDimensioneCarattereClickMouseMenu.Value = ""; hdnFontWeightClickMouseMenu.Value = ""; hdnFontStyleClickMouseMenu.Value = ""; hdnAllineamentoCarattereClickMouseMenu.Value = "";
        //XtraStile
        hdnColoreBorderTopClickMouseMenu.Value = ""; hdnTipoBorderTopClickMouseMenu.Value = ""; hdnSpessoreBorderTopClickMouseMenu.Value = "";
        hdnColoreBorderBottomClickMouseMenu.Value = ""; hdnTipoBorderBottomClickMouseMenu.Value = ""; hdnSpessoreBorderBottomClickMouseMenu.Value = "";
        hdnColoreBorderLeftClickMouseMenu.Value = ""; hdnTipoBorderLeftClickMouseMenu.Value = ""; hdnSpessoreBorderLeftClickMouseMenu.Value = "";
        hdnColoreBorderRightClickMouseMenu.Value = ""; hdnTipoBorderRightClickMouseMenu.Value = ""; hdnSpessoreBorderRightClickMouseMenu.Value = "";

        //Condizioni Mouse Tendine
        //Condizioni Normali Tendina
        //Bordi
        hdnColoreSfondoCondizioniNormaliTendina.Value = ""; hdnAltezzaCondizioniNormaliTendina.Value = ""; hdnLarghezzaCondizioniNormaliTendina.Value = ""; hdnBordoSuperioreCondizioniNormaliTendina.Value = ""; hdnBordoInferioreCondizioniNormaliTendina.Value = ""; hdnBordoSinistroCondizioniNormaliTendina.Value = ""; hdnBordoDestroCondizioniNormaliTendina.Value = "";
        //Immagine
        hdnImmagineCondizioniNormaliTendina.Value = ""; hdnRipetizioneImmagineCondizioniNormaliTendina.Value = ""; hdnAllineamentoImmagineCondizioniNormaliTendina.Value = ""; hdnBordoSinistroImmagineCondizioniNormaliTendina.Value = "";
        //Carattere
        hdnColoreCarattereCondizioniNormaliTendina.Value = ""; hdnTipoCarattereCondizioniNormaliTendina.Value = ""; hdnDimensioneCarattereCondizioniNormaliTendina.Value = "";
        hdnFontWeightCondizioniNormaliTendina.Value = ""; hdnFontStyleCondizioniNormaliTendina.Value = ""; hdnAllineamentoCarattereCondizioniNormaliTendina.Value = "";
        //XtraStile
        hdnColoreBorderTopCondizioniNormaliTendina.Value = ""; hdnTipoBorderTopCondizioniNormaliTendina.Value = ""; hdnSpessoreBorderTopCondizioniNormaliTendina.Value = "";
        hdnColoreBorderBottomCondizioniNormaliTendina.Value = ""; hdnTipoBorderBottomCondizioniNormaliTendina.Value = ""; hdnSpessoreBorderBottomCondizioniNormaliTendina.Value = "";
        hdnColoreBorderLeftCondizioniNormaliTendina.Value = ""; hdnTipoBorderLeftCondizioniNormaliTendina.Value = ""; hdnSpessoreBorderLeftCondizioniNormaliTendina.Value = "";
        hdnColoreBorderRightCondizioniNormaliTendina.Value = ""; hdnTipoBorderRightCondizioniNormaliTendina.Value = ""; hdnSpessoreBorderRightCondizioniNormaliTendina.Value = "";

        //Condizioni passaggio mouse
        //Bordi
        hdnColoreSfondoPassaggioMouseTendina.Value = ""; hdnAltezzaPassaggioMouseTendina.Value = ""; hdnLarghezzaPassaggioMouseTendina.Value = "";
        hdnBordoSuperiorePassaggioMouseTendina.Value = ""; hdnBordoInferiorePassaggioMouseTendina.Value = ""; hdnBordoSinistroPassaggioMouseTendina.Value = ""; hdnBordoDestroPassaggioMouseTendina.Value = "";
        //Immagine
        hdnImmaginePassaggioMouseTendina.Value = ""; hdnRipetizioneImmaginePassaggioMouseTendina.Value = ""; hdnAllineamentoImmaginePassaggioMouseTendina.Value = ""; hdnBordoSinistroImmaginePassaggioMouseTendina.Value = "";
        //Carattere
        hdnColoreCaratterePassaggioMouseTendina.Value = ""; hdnTipoCaratterePassaggioMouseTendina.Value = ""; hdnDimensioneCaratterePassaggioMouseTendina.Value = "";

        hdnFontWeightPassaggioMouseTendina.Value = ""; hdnFontStylePassaggioMouseTendina.Value = ""; hdnAllineamentoCaratterePassaggioMouseTendina.Value = "";
        //XtraStile
        hdnColoreBorderTopPassaggioMouseTendina.Value = ""; hdnTipoBorderTopPassaggioMouseTendina.Value = ""; hdnSpessoreBorderTopPassaggioMouseTendina.Value = "";
        hdnColoreBorderBottomPassaggioMouseTendina.Value = ""; hdnTipoBorderBottomPassaggioMouseTendina.Value = ""; hdnSpessoreBorderBottomPassaggioMouseTendina.Value = "";
        hdnColoreBorderLeftPassaggioMouseTendina.Value = ""; hdnTipoBorderLeftPassaggioMouseTendina.Value = ""; hdnSpessoreBorderLeftPassaggioMouseTendina.Value = "";
        hdnColoreBorderRightPassaggioMouseTendina.Value = ""; hdnTipoBorderRightPassaggioMouseTendina.Value = ""; hdnSpessoreBorderRightPassaggioMouseTendina.Value = "";

        //Condizioni click mouse
        //Bordi
        hdnColoreSfondoClickMouseTendina.Value = ""; hdnAltezzaClickMouseTendina.Value = ""; hdnLarghezzaClickMouseTendina.Value = "";
        hdnBordoSuperioreClickMouseTendina.Value = ""; hdnBordoInferioreClickMouseTendina.Value = ""; hdnBordoSinistroClickMouseTendina.Value = ""; hdnBordoDestroClickMouseTendina.Value = "";
        //Immagine
        hdnImmagineClickMouseTendina.Value = ""; hdnRipetizioneImmagineClickMouseTendina.Value = ""; hdnAllineamentoImmagineClickMouseTendina.Value = ""; hdnBordoSinistroImmagineClickMouseTendina.Value = "";
        //Carattere
        hdnColoreCarattereClickMouseTendina.Value = ""; hdnTipoCarattereClickMouseTendina.Value = ""; hdnDimensioneCarattereClickMouseTendina.Value = ""; hdnFontWeightClickMouseTendina.Value = ""; hdnFontStyleClickMouseTendina.Value = ""; 
        hdnAllineamentoCarattereClickMouseTendina.Value = "";
        //XtraStile
        hdnColoreBorderTopClickMouseTendina.Value = ""; hdnTipoBorderTopClickMouseTendina.Value = ""; hdnSpessoreBorderTopClickMouseTendina.Value = "";
        hdnColoreBorderBottomClickMouseTendina.Value = ""; hdnTipoBorderBottomClickMouseTendina.Value = ""; hdnSpessoreBorderBottomClickMouseTendina.Value = "";
        hdnColoreBorderLeftClickMouseTendina.Value = ""; hdnTipoBorderLeftClickMouseTendina.Value = ""; hdnSpessoreBorderLeftClickMouseTendina.Value = "";
        hdnColoreBorderRightClickMouseTendina.Value = ""; hdnTipoBorderRightClickMouseTendina.Value = ""; hdnSpessoreBorderRightClickMouseTendina.Value = "";

        //stile
        chkCondivisiStileMenu.Checked = false; txtStileCondivisoStileMenu.Text = "";
        //strumenti
        hdnChkComposizioneSemplificata.Value = ""; hdnPrimaVoltaCambioCheck.Value = ""; hdnRadioCheckato.Value = "";
        hdnBorderTopColorMenu.Value = ""; hdnBorderTopStyleMenu.Value = ""; hdnBorderTopWidthMenu.Value = "";
        hdnBorderBottomColorMenu.Value = ""; hdnBorderBottomStyleMenu.Value = ""; hdnBorderBottomWidthMenu.Value = "";
        hdnBorderLeftColorMenu.Value = ""; hdnBorderLeftStyleMenu.Value = ""; hdnBorderLeftWidthMenu.Value = "";
        hdnBorderRightColorMenu.Value = ""; hdnBorderRightStyleMenu.Value = ""; hdnBorderRightWidthMenu.Value = "";

        //Menu Tendine
        hdnColoreTendineMenuNavigazione.Value = "";
        hdnStileLineaTendinaMenu.Value = ""; hdnSpessoreStileLineaMenu.Value = ""; txtSpessoreLineaTendine.Value = "";

        // hdnIDCSSCond is cleared with the rest, so no shared style id survives a reset.
        hdnIDCSSCond.Value = ""; AzzeraCombo(cboStileLineaTendine); chkComposizioneStileSemplificata.Checked = false;
    }

    //salva un css preesistente condiviso con un nuovo stile condiviso
    protected void inserisciNuovoStileCondiviso(int IDCSSCond, int intIdSito, int FlagModifica, string strDate, int FlagTipoCSS, int FlagSemplificato)
    {
        // The title starts as hdnNameCSS.Value.
        string titoloCSS = string.Empty;
        titoloCSS = hdnNameCSS.Value;
        // The shared-style text box replaces the title only when it is not empty and differs from
        // both strNuovoStile and strTitoloCss. A box holding a fresh name is used, while a box
        // still holding strNuovoStile leaves hdnNameCSS.Value as the title.
        if (txtStileCondivisoStileMenu.Text != "" && txtStileCondivisoStileMenu.Text != strNuovoStile && txtStileCondivisoStileMenu.Text != strTitoloCss)
        {
            titoloCSS = txtStileCondivisoStileMenu.Text;
        }

        // The header row is skipped when this site already has a shared style with the same title
        // and FlagTipoCSS. The property values below are still inserted under IDCSSCond.
        InsertWRK_CSSCondivisi(IDCSSCond, titoloCSS, intIdSito, FlagModifica, strDate, FlagTipoCSS, FlagSemplificato);

        //inserisco i valori scelti nella tabella joi
        if (hdnTipoStileCss.Value == "Menu")
        {
            // Values are written only when hdnTipoStileCss holds exactly "Menu"; any other type
            // gets the header row alone.
            InsertValuesCondivisiMenu(IDCSSCond);
        }
        // Writing the chosen title back shows the name actually used. This includes the hdnNameCSS
        // fallback when the box was empty or held one of the excluded texts.
        txtStileCondivisoStileMenu.Text = titoloCSS;
    }

    //******************FINE SALVATAGGIO NUOVO CSS CONDIVISO ALL'INTERNO DEL JOI TABLE*********************
}
