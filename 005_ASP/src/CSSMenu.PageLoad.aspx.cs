/*
 * Builds the menu-style editor dialog on each request. It opens one database connection and fills
 * labels and message strings from a per-language text table. On the first request it fills the
 * option combos. It then acts on hidden fields posted with the form, which work as one-shot
 * commands: load or copy a stored style into the form, save a new style, update or overwrite an
 * existing one, or delete a site or shared style. Most commands clear their own flag afterwards.
 * Last, it rebuilds the style combo and the list of shared style names, and closes the connection.
 */
using SymeZa;
using SymeZa.WebControls;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;

public partial class SymeZaControls_Program_Dialogs_CSSMenu : System.Web.UI.Page
{
    /// <summary>
    /// Everything runs in one handler in a fixed order: text lookup, reset flags, first-load
    /// combos, loading a stored style, saving or overwriting, deleting, then rebuilding the combos.
    /// The order matters because later steps read hidden fields that earlier steps set or clear.
    /// For example, loading a style for editing sets hdnSecondTime, and the save step reads
    /// hdnSecondTime to choose between inserting and updating. Deleting clears hdnIDCSS, which then
    /// sends the combo at the end back to its first item.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The site id is taken from the query string on every request, postbacks included, so any
        // value posted back in the hidden field is replaced. Further down it is converted with
        // Convert.ToInt32, where non-numeric text throws a FormatException. The resulting number
        // then goes into SQL text and into folder names on disk.
        hdnIdSito.Value = Request.QueryString["IDSito"];
        if (!IsPostBack)
        {
            // The query-string value is copied only on the first request. On postbacks the hidden
            // field keeps the posted value or the "1" that the save step writes, so a later
            // postback does not lose that marker by reading the query string again.
            hdnModificato.Value = Request.QueryString["Modificato"];
        }

            #region "INIZIALIZZAZIONE VARIABILI"

            // The application path and the connection string must be set, and the connection
            // opened, before any query below runs. Every reader, scalar query and data adapter in
            // this handler uses this same connection, and it is closed only by the last statement
            // of the handler.
            objApplication.ApplicationPath = Server.MapPath("~");
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
            // The text column is picked by language: its name is "L" followed by the language
            // code, so a code of "1" selects column "L1". The name is joined into the SQL text
            // because a column name cannot be passed as a query parameter.
            string strLanguageCode = objDatabase.GetLanguageValue();
            string strColumReadXml = "L" + strLanguageCode;

            // sb is a StringBuilder kept as a field and reused for every query in this handler. It
            // is emptied with Remove(0, Length) before each new statement; without that, the
            // previous SQL would stay in front of the new one and the query would be malformed.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // Only rows for this dialog's text set are read. Rows where either the key or the
            // chosen language column is NULL are dropped, so the GetString calls in the loop below
            // never meet a DBNull and do not throw on missing translations.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='ManageStileCSS.aspx'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader aReader = null;
            string stringElement = string.Empty;
            try
            {
                // Each row pairs a key in column 0 with its translated text in column 1. The
                // switch sends each key either to a string field or into the Text of a label
                // control. Keys with no case are skipped silently. If the same key appears on two
                // rows, the row read last wins, because each case simply assigns.
                aReader = objDatabase.ExecuteQuery(sb.ToString());
                while (aReader.Read())
                {
                    stringElement = aReader.GetString(0);
                    switch (stringElement)
                    {
                        case "drpNuovoStile":
                            #region "strNuovoStile"
                            aReader.GetString(1);
                            #endregion
                            break;
                        case "btnAggiorna":
                            #region "btnAggiorna"
                            // The string fields filled by these cases are not read again in this
                            // handler, except strNuovoStile, which labels the first item of the
                            // style combo. They hold the translated text as plain strings, not as
                            // control text.
                            btnAggiorna = aReader.GetString(1);
                            #endregion
                            break;
                        case "btnAnnulla":
                            #region "btnAnnul"
                            btnAnnul = aReader.GetString(1);
                            #endregion
                            break;
                        case "AddCustomColor":
                            #region "AddCustomColor"
                            AddCustomColor = aReader.GetString(1);
                            #endregion
                            break;
                        case "AddHexColor":
                            #region "AddHexColor"
                            AddHexColor = aReader.GetString(1);
                            #endregion
                            break;
                        case "InserisciValoreEx":
                            #region "InserisciValoreEx"
                            InserisciValoreEx = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCollegamentoDaVisitare":
                            #region "lblCollegamentoDaVisitare"
                            lblCollegamentoDaVisitare = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCollegamentoVisitato":
                            #region "lblCollegamentoVisitato"
                            lblCollegamentoVisitato = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblMouseOver":
                            #region "lblMouseOver"
                            lblMouseOver = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorAlfaNumerico":
                            #region "strErrorAlfaNumerico"
                            strErrorAlfaNumerico = aReader.GetString(1);
                            #endregion
                            break;
                        case "btnSfoglia":
                            #region "strBtnSfoglia"
                            strBtnSfoglia = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorTraZeroCento":
                            #region "strErrorTraZeroCento"
                            strErrorTraZeroCento = aReader.GetString(1);
                            #endregion
                            break;
                        case "btnSeleziona":
                            #region "btnSeleziona"
                            btnSeleziona = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorSelezinaTipo":
                            #region "strErrorSelezinaTipo"
                            strErrorSelezinaTipo = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorModificaCampi":
                            #region "strErrorModificaCampi"
                            strErrorModificaCampi = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorInsertCSSName":
                            #region "strErrorInsertCSSName"
                            strErrorInsertCSSName = aReader.GetString(1);
                            #endregion
                            break;
                        case "ErrorNomeEsisteGia":
                            #region "strErrorNomeEsisteGia"
                            strErrorNomeEsisteGia = aReader.GetString(1);
                            #endregion
                            break;
                        case "strStilePagina":
                            #region "strStilePagina"
                            strStilePagina = aReader.GetString(1);
                            #endregion
                            break;
                        case "strStileContenuto":
                            #region "strStileContenuto"
                            strStileContenuto = aReader.GetString(1);
                            #endregion
                            break;
                        case "errSelectElementBefore":
                            #region "strErrSelectElementBefore"
                            strErrSelectElementBefore = aReader.GetString(1);
                            #endregion
                            break;
                        case "strSeiSicuro":
                            #region "strSeiSicuro"
                            strSeiSicuro = aReader.GetString(1);
                            #endregion
                            break;
                        case "strErrorRegExp":
                            #region "strErrorRegExp"
                            strErrorRegExp = aReader.GetString(1);
                            #endregion
                            break;
                        case "strStileCondivisi":
                            #region "strStileCondivisi"
                            strStileCondivisi = aReader.GetString(1);
                            #endregion
                            break;
                        case "strMenuNavigazione":
                            #region "strMenuNavigazione"
                            strMenuNavigazione = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblComposizioneStileSemplificata":
                            #region "lblComposizioneStileSemplificata"
                            // From this case on, most keys write straight into a label's Text, so
                            // the translation shows as soon as the page renders. A label whose key
                            // has no row keeps the text it already had.
                            lblComposizioneStileSemplificata.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblLegendBarraMenu":
                            #region "lblLegendBarraMenu"
                            lblLegendBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblColoreBarraMenu":
                            #region "lblColoreBarraMenu"
                            lblColoreBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblAltezzaBarraMenu":
                            #region "lblAltezzaBarraMenu"
                            lblAltezzaBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblLarghezzaBarraMenu":
                            #region "lblLarghezzaBarraMenu"
                            lblLarghezzaBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblLegendDefinizioneStile":
                            #region "lblLegendDefinizioneStile"
                            lblLegendDefinizioneStile.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCondizioniNormaliBarraMenu":
                            #region "lblCondizioniNormaliBarraMenu"
                            lblCondizioniNormaliBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblPassaggioMouseBarraMenu":
                            #region "lblPassaggioMouseBarraMenu"
                            lblPassaggioMouseBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblClickMouseBarraMenu":
                            #region "lblClickMouseBarraMenu"
                            lblClickMouseBarraMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCondizioniNormaliTendineMenu":
                            #region "lblCondizioniNormaliTendineMenu"
                            lblCondizioniNormaliTendineMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblPassaggioMouseTendineMenu":
                            #region "lblPassaggioMouseTendineMenu"
                            lblPassaggioMouseTendineMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblClickMouseTendineMenu":
                            #region "lblClickMouseTendineMenu"
                            lblClickMouseTendineMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblColoreSfondoMenu":
                            #region "lblColoreSfondoMenu"
                            lblColoreSfondoMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblAltezzaMenu":
                            #region "lblAltezzaMenu"
                            lblAltezzaMenu.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblLarghezzaMenu":
                            #region "lblLarghezzaMenu"
                            lblLarghezzaMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblLegendMarginiMenu":
                            #region "lblLegendMarginiMenu"
                            lblLegendMarginiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblBordoSuperioreMenu":
                            #region "lblBordoSuperioreMenu"
                            lblBordoSuperioreMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblBordoInferioreMenu":
                            #region "lblBordoInferioreMenu"
                            lblBordoInferioreMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblBordoSinistroMenu":
                            #region "lblBordoSinistroMenu"
                            lblBordoSinistroMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblBordoDestroMenu":
                            #region "lblBordoDestroMenu"
                            lblBordoDestroMenu.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblLegendImgMenu":
                            #region "lblLegendImgMenu"
                            lblLegendImgMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblRipetizioneImgMenu":
                            #region "lblRipetizioneImgMenu"
                            lblRipetizioneImgMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblAllineamentoImgMenu":
                            #region "lblAllineamentoImgMenu"
                            lblAllineamentoStileBarra.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblBackgoundAttachment":
                            #region "lblBackgoundAttachment"
                            lblAllineamentoImgMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblDistanzaBordoSinistroMenu":
                            #region "lblDistanzaBordoSinistroMenu"
                            lblDistanzaBordoSinistroMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblLegendCarattereMenu":
                            #region "lblLegendCarattereMenu"
                            lblLegendCarattereMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblColoreCarattereMenu":
                            #region "lblColoreCarattereMenu"
                            lblColoreCarattereMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblTipoCarattereMenu":
                            #region "lblTipoCarattereMenu"
                            lblTipoCarattereMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblDimensioneCarattereMenu":
                            #region "lblDimensioneCarattereMenu"
                            lblDimensioneCarattereMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCarattereTipograficoMenu":
                            #region "lblCarattereTipograficoMenu"
                            lblCarattereTipograficoMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblAllineamentoMenu":
                            #region "lblAllineamentoMenu"
                            lblAllineamentoMenu.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblLegendBordiMenu":
                            #region "lblLegendBordiMenu"
                            lblLegendBordiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblColoreBordiMenu":
                            #region "lblColoreBordiMenu"
                            lblColoreBordiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblTipoLineaBordiMenu":
                            #region "lblTipoLineaBordiMenu"
                            lblTipoLineaBordiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblSpessoreBordiMenu":
                            #region "lblSpessoreBordiMenu"
                            lblSpessoreBordiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblLegendCondivisioneStileMenu":
                            #region "lblLegendCondivisioneStileMenu"
                            lblLegendCondivisioneStileMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblCondividiMenu":
                            #region "lblCondividiMenu"
                            lblCondividiMenu.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblNomeMenuCondiviso":
                            #region "lblNomeMenuCondiviso"
                            lblNomeMenuCondiviso.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblAnteprimaMenu":
                            #region "lblTitles"
                            lblAnteprimaMenu.Text = aReader.GetString(1);
                            // The preview label's translation is also copied into strAnteprima, so
                            // the same text is available both as the label's content and as a
                            // plain string field.
                            strAnteprima = lblAnteprimaMenu.Text;
                            #endregion
                            break;

                        case "tabTitle":
                            #region "strApplicationTitle"
                            // The dialog title key is named "tabTitle" in the table but is stored
                            // in strApplicationTitle; cases match on the key text, not on the
                            // field name.
                            strApplicationTitle = aReader.GetString(1);
                            #endregion
                            break;
                        case "btnAggiorna1":
                            #region "btnAggiorna1"
                            btnAggiorna1 = aReader.GetString(1);
                            #endregion
                            break;
                        case "strErrorAlfaNumerico2":
                            #region "strErrorAlfaNumerico2"
                            strErrorAlfaNumerico2 = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblColoreTendine":
                            #region "lblColoreTendine"
                            lblColoreTendine.Text = aReader.GetString(1);
                            #endregion
                            break;
                        case "lblStileLineaTendine":
                            #region "lblStileLineaTendine"
                            lblStileLineaTendine.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblSpessoreTendine":
                            #region "lblSpessoreTendine"
                            lblSpessoreTendine.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "lblLegendTendine":
                            #region "lblLegendTendine"
                            lblLegendTendine.Text = aReader.GetString(1);
                            #endregion
                            break;

                        case "strApportateModifiche":
                            #region "strApportateModifiche"
                            strApportateModifiche = aReader.GetString(1);
                            #endregion
                            break;
                        case "strAltRefresh":
                            #region "strAltRefresh"
                            strAltRefresh = aReader.GetString(1);
                            #endregion
                            break;
                        case "strAltNewStyle":
                            #region "strAltNewStyle"
                            strAltNewStyle = aReader.GetString(1);
                            #endregion
                            break;
                        case "strAltdeleteIcon":
                            #region "strAltdeleteIcon"
                            strAltdeleteIcon = aReader.GetString(1);
                            #endregion
                            break;
                        case "strTitoloCss":
                            strTitoloCss = aReader.GetString(1);
                            break;
                        case "strNuovoStile":
                            // strNuovoStile becomes the text of the placeholder item added first
                            // to the style combo near the end of the handler. If no row supplies
                            // this key, the field keeps whatever value it held before the loop.
                            strNuovoStile = aReader.GetString(1);
                            break;
                        case "strNovalue":
                            strNovalue = aReader.GetString(1);
                            break;
                        case "strErrorAlfaNumerico35px":
                            strErrorAlfaNumerico35px = aReader.GetString(1);
                            break;
                        case "CarattereRiservato":
                            // The last few cases have no region wrappers but follow the same rule
                            // as the others: the key text must match exactly, including case, or
                            // the row is skipped.
                            CarattereRiservato = aReader.GetString(1);
                            break;
                    }
                }
                #region "CHIUDO IL READER"
                // On a normal run the reader is closed and disposed here, before the next query is
                // sent on the shared connection.
                aReader.Close();
                aReader.Dispose();
                #endregion
            }
            #region "GESTIONE ERRORI"
            catch (Exception exe)
            {
                // An exception during the text lookup is shown as a browser alert written directly
                // into the response. JavaScriptStringEncode escapes quotes, backslashes and line
                // breaks in the message so it stays inside the string literal. After the alert is
                // written, the handler carries on with the rest of the page.
                Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(exe.Message) + "\")</script>");
            }
            #endregion
            #endregion

        #region "INIZIALIZZO"
        // hdnNuovoCss is a one-shot command posted with the form. "2" clears the form through
        // AzzeraCampi and drops the current style ids. "1" drops only the ids and leaves the form
        // fields as posted. Both branches blank the flag again, so the reset happens on this
        // request only and not on the next postback.
        if (hdnNuovoCss.Value == "2")
        {
            AzzeraCampi();
            hdnIDCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnNuovoCss.Value = "";
        }
        else if (hdnNuovoCss.Value == "1")
        {
            //AZZERO QUESTI VALORI PERCHÉ ORA STO CREANDO UN NUOVO CSS
            hdnIDCSS.Value = "";
            // Blanking hdnSecondTime matters because the save step treats a non-empty value as
            // "update the existing record". With it empty, the next save goes down the insert path
            // and creates a new style.
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnNuovoCss.Value = "";
        }

        // The combos and the default state are set only on the first request, so postbacks do not
        // add the same items to the lists again.
        if (!IsPostBack)
        {
            #region "SELEZIONO RADIOBUTTON"
            // The normal-conditions radio button starts checked, and hdnRadioCheckato records the
            // same choice as text so it travels with the posted form.
            rdoCondizioniNormaliBarra.Checked = true;
            hdnRadioCheckato.Value = "inCondizioniNormaliBarra";
            #endregion

            #region "INSERISCO ITEM"

            #region "SELEZIONA ALLINEAMENTO STILE BARRA"
            // The first of the four tab-holder fields is marked "Selected" and the other three are
            // blanked; exactly one holder carries the marker at a time.
            hdnTabHolder0.Value = "Selected";
            hdnTabHolder1.Value = "";
            hdnTabHolder2.Value = "";
            hdnTabHolder3.Value = "";

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textAlign'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg = null;
            // The bar alignment options come from the "textAlign" text set. Each item gets the
            // translated text as its first argument and the key as its second. Stored values are
            // later matched against the key when SearchComboIndexElement picks the selected index.
            dbReg = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg.Read())
            {
                // The "justify" key is skipped, so this combo offers every option in the set
                // except that one. The text alignment combo further down applies the same filter
                // to its own copy of the list.
                if (dbReg.GetString(0) != "justify")
                {
                    #region "INSERISCO VALORE ITEM"
                    SolviNexItem newItem1 = new SolviNexItem(dbReg.GetString(1), dbReg.GetString(0));
                    cboAllineamentoStileBarra.Items.Add(newItem1);
                    #endregion
                }
            }
            #endregion
            #region "CHIUDO IL READER"
            // The reader is closed as soon as its loop ends, so the next query on the shared
            // connection starts with no reader still open.
            dbReg.Close();
            dbReg.Dispose();
            #endregion
            #endregion

            #region "SELEZIONA SPESSORE LINEA"

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // The "border-style" text set fills the dropdown line-style combo here. The same set
            // fills the border line-type combo again further down. Neither pass filters anything,
            // so both lists show the same options in the same order.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='border-style'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg3 = null;
            dbReg3 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg3.Read())
            {
                #region "INSERISCO VALORE ITEM"
                SolviNexItem newItem1 = new SolviNexItem(dbReg3.GetString(1), dbReg3.GetString(0));
                cboStileLineaTendine.Items.Add(newItem1);
                #endregion
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg3.Close();
            dbReg3.Dispose();
            #endregion

            #endregion

            #region "SELEZIONA RIPETIZIONE IMMAGINE"

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // The image repetition combo is filled from the "background-repeat" text set. Every
            // row becomes an item, with the translated text shown and the key as the second
            // argument.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='background-repeat'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg4 = null;
            dbReg4 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg4.Read())
            {
                #region "INSERISCO VALORE ITEM"
                SolviNexItem newItem1 = new SolviNexItem(dbReg4.GetString(1), dbReg4.GetString(0));
                cboRipetizioneImmagineMenu.Items.Add(newItem1);
                #endregion
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg4.Close();
            dbReg4.Dispose();
            #endregion

            #endregion

            #region "SELEZIONA ALLINEAMENTO IMMAGINE"
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // The "backgroundAttachment" text set fills cboAllineamentoImmagineMenu. When a style
            // is loaded, this combo's selection is matched against the stored value taken from
            // hdnAllineamentoImmagineCondizioniNormaliMenu.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='backgroundAttachment'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg5 = null;
            dbReg5 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg5.Read())
            {
                #region "INSERISCO VALORE ITEM"
                SolviNexItem newItem1 = new SolviNexItem(dbReg5.GetString(1), dbReg5.GetString(0));
                cboAllineamentoImmagineMenu.Items.Add(newItem1);
                #endregion
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg5.Close();
            dbReg5.Dispose();
            #endregion
            
            #endregion
            
            #region "SELEZIONA FONT TYPE"
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // The "fontStyle" text set fills cboCarattereTipograficoMenu. The load step later
            // selects items in it directly by the keys "italic-bold" and "normal", so those
            // lookups depend on rows with those keys in this set.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='fontStyle'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg6 = null;
            dbReg6 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg6.Read())
            {
                #region "INSERISCO VALORE ITEM"
                SolviNexItem newItem1 = new SolviNexItem(dbReg6.GetString(1), dbReg6.GetString(0));
                cboCarattereTipograficoMenu.Items.Add(newItem1);
                #endregion
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg6.Close();
            dbReg6.Dispose();
            #endregion

            #endregion

            #region "SELEZIONA ALLINEAMENTO TESTO"

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // The same "textAlign" query runs a second time with its own reader, because the first
            // reader was already consumed and closed when it filled the bar alignment combo.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textAlign'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg7 = null;
            dbReg7 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg7.Read())
            {
                if (dbReg7.GetString(0) != "justify")
                {
                    #region "INSERISCO VALORE ITEM"
                    SolviNexItem newItem1 = new SolviNexItem(dbReg7.GetString(1), dbReg7.GetString(0));
                    cboAllineamentoCarattereMenu.Items.Add(newItem1);
                    #endregion
                }
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg7.Close();
            dbReg7.Dispose();
            #endregion

            #endregion

            #region "SELEZIONA TIPO LINEA BORDI"

            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strColumReadXml);
            // This is the second pass over "border-style", now filling cboTipoLineaBordiMenu, with
            // the same item layout as the dropdown line-style combo above.
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='border-style'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strColumReadXml);
            sb.Append(" IS NOT NULL");
            System.Data.OleDb.OleDbDataReader dbReg8 = null;
            dbReg8 = objDatabase.ExecuteQuery(sb.ToString());
            #region "SCORRO LE ITEM"
            while (dbReg8.Read())
            {
                #region "INSERISCO VALORE ITEM"
                SolviNexItem newItem1 = new SolviNexItem(dbReg8.GetString(1), dbReg8.GetString(0));
                cboTipoLineaBordiMenu.Items.Add(newItem1);
                #endregion
            }
            #endregion
            #region "CHIUDO IL READER"
            dbReg8.Close();
            dbReg8.Dispose();
            #endregion

            #endregion

            #endregion
        }

        #endregion

        // The site id is converted here on every request. The number is used in SQL text for
        // saving, deleting and listing styles, and to build the File\S<id> folder names when
        // shared images are copied.
        int intIdSito = Convert.ToInt32(hdnIdSito.Value);
        GetSiteStyle = objDatabase.GetSiteStyle;
        // SchemePath is a relative URL built from the site's style name. A style named "Blue"
        // gives "../../Editor/Schemes/Blue/".
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        // The skin is applied to the manager control and to every combo on every request, not only
        // on the first one, so the same skin is set again on each postback.
        DaldaVexManager3.Skin = GetSiteStyle;
        cboRipetizioneImmagineMenu.Skin = GetSiteStyle;
        cboAllineamentoImmagineMenu.Skin = GetSiteStyle;
        cboMenuNavigazioneDisponibili.Skin = GetSiteStyle;

        cobTipoCarattereMenu.Skin = GetSiteStyle;
        cboDimensioneCarattereMenu.Skin = GetSiteStyle;
        cboCarattereTipograficoMenu.Skin = GetSiteStyle;
        cboAllineamentoCarattereMenu.Skin = GetSiteStyle;
        cboTipoLineaBordiMenu.Skin = GetSiteStyle;
        cboStileLineaTendine.Skin = GetSiteStyle;
        cboAllineamentoStileBarra.Skin = GetSiteStyle;

        #region "IMPOSTO I VALORI DELLE PROPRIETÀ CSS"
        // Loading runs when the form posts either an id to copy (hdnCSSIDDaCaricare) or an id to
        // edit (hdnCSSDaModificare). AzzeraCampi clears the form first, so any property missing
        // from the stored style does not keep the value shown for the previous style.
        if (hdnCSSIDDaCaricare.Value != "" || hdnCSSDaModificare.Value != "")
        {
            AzzeraCampi();

            //Questo è false in caso di modifica di uno stile quindi devo resettarlo sennò salva di nuovo il record
            if (hdnCSSIDDaCaricare.Value != "" && hdnCSSDaModificare.Value == "")
            {
                hdnIDCSS.Value = "";
                hdnSecondTime.Value = "";
            }

            #region "IMPOSTO DELLE VARIABILI"
            int intCurrentIDCSS;
            // The copy id wins when both fields are set. With "12" in hdnCSSIDDaCaricare and "30"
            // in hdnCSSDaModificare, style 12 is loaded. Non-numeric text in the chosen field
            // makes Convert.ToInt32 throw.
            if (hdnCSSIDDaCaricare.Value != "")
            {
                intCurrentIDCSS = Convert.ToInt32(hdnCSSIDDaCaricare.Value);
            }
            else
            {
                intCurrentIDCSS = Convert.ToInt32(hdnCSSDaModificare.Value);
            }
            // hdnTabellaCopiaCss names the property table to read from, and the matching style
            // table is derived from it: the site property table maps to tabWRK_CSS, the shared one
            // to tabWRK_CSSCondivisi. Any other value leaves strTabellaDelCss empty, and the
            // queries that put it after FROM then fail.
            string strTabellaCopiaCss = hdnTabellaCopiaCss.Value;
            string strTabellaDelCss = string.Empty;
            if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
            {
                strTabellaDelCss = "tabWRK_CSS";
            }
            else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
            {
                strTabellaDelCss = "tabWRK_CSSCondivisi";
            }
            // The stored type flag is turned into a label: 0, 1 or 2 give "Contenuto", 3 gives
            // "Pagina", 4 gives "Menu", and any other value gives an empty string. Every property
            // block below also requires "Menu", so loading a style of another type leaves the form
            // as AzzeraCampi left it.
            int intTipoCSS = FlagTipoCssFromId(intCurrentIDCSS, strTabellaDelCss);
            string strTipoCSS = string.Empty;
            if (intTipoCSS == 0 || intTipoCSS == 1 || intTipoCSS == 2)
            {
                strTipoCSS = "Contenuto";
            }
            else if (intTipoCSS == 3)
            {
                strTipoCSS = "Pagina";
            }
            else if (intTipoCSS == 4)
            {
                strTipoCSS = "Menu";
            }

            //IL FLAG SEMPLIFICATO LO IMPOSTO QUI A PRESCINDERE PERCHÈ SERVE PER DISTINGUERE LA MODIFICA E LA COPIA DEL CSS DALLA CREAZIONE DI UN NUOVO CSS
            //SE IL FLAG È 0 RIPORTA I VALORI COME PRIMA
            //SE IL FLAG È 1 INTERPRETA E VISUALIZZA COME DEVE USCIRE
            int intFlagSemplificato = Convert.ToInt16(objDatabase.ExecuteScalar("SELECT FlagSemplificato FROM " + strTabellaDelCss + " WHERE IDCSS=" + intCurrentIDCSS));
            // Only a flag of 1 touches the checkbox. A flag of 0 leaves it in whatever state it
            // had before this step. The value is read through Convert.ToInt16 and widened to int.
            if (intFlagSemplificato == 1)
            {
                chkComposizioneStileSemplificata.Checked = true;
            }
            #endregion

            #region "BARRA MENU"
            #region "COLORE SFONDO"
            // Every property block follows one pattern. SelectCssValueMenu(table, property number,
            // style id, section number) returns the stored value as text, and the literal text
            // "null" means nothing is stored. A real value is copied into one or more hidden
            // fields, and sometimes into a visible input or a combo. The getter is called again
            // for each assignment instead of reusing the first result. This first group reads
            // section 1 into the bar's hidden fields.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 1) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBarraMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 1);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 1) != "null" && strTipoCSS == "Menu")
            {
                // The height goes into the hidden field first and is then copied from it into the
                // visible text box, so both hold the same string. A stored "30px" shows as "30px";
                // no unit is stripped here.
                hdnAltezzaBarraMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 1);
                txtAltezzaBarraMenu.Value = hdnAltezzaBarraMenuNavigazione.Value;
            }
            #endregion

            #region "LARGHEZZA"
            // The width and alignment of the bar are read from section 12, not from section 1 like
            // the two blocks above. Changing the section number in only one of the two calls in a
            // block would test one value and assign another.
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 12) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaBarraMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 12);
                txtLarghezzaBarraMenu.Value = hdnLarghezzaBarraMenuNavigazione.Value;
            }
            #endregion

            #region "ALLINEAMENTO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 12) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 12);
                // The combo's selected index comes from SearchComboIndexElement, which looks up
                // the stored value among the items added to cboAllineamentoStileBarra on the first
                // request.
                cboAllineamentoStileBarra.SelectedIndex = SearchComboIndexElement(cboAllineamentoStileBarra, hdnAllineamentoMenuNavigazione.Value);
            }
            #endregion
            #endregion

            #region "TENDINE"
            #region "COLORE TENDINE"
            // Section 11 fills three dropdown values. The colour goes only to a hidden field, the
            // line style also selects an item in cboStileLineaTendine, and the thickness is
            // mirrored into the visible txtSpessoreLineaTendine box.
            if (SelectCssValueMenu(strTabellaCopiaCss, 48, intCurrentIDCSS, 11) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreTendineMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 48, intCurrentIDCSS, 11);
            }
            #endregion

            #region "STILE LINEA TENDINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 49, intCurrentIDCSS, 11) != "null" && strTipoCSS == "Menu")
            {
                hdnStileLineaTendinaMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 49, intCurrentIDCSS, 11);
                cboStileLineaTendine.SelectedIndex = SearchComboIndexElement(cboStileLineaTendine, hdnStileLineaTendinaMenu.Value);
            }
            #endregion

            #region "SPESSORE STILE LINEA TENDINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 50, intCurrentIDCSS, 11) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreStileLineaMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 50, intCurrentIDCSS, 11);
                txtSpessoreLineaTendine.Value = hdnSpessoreStileLineaMenu.Value;
            }
            #endregion
            #endregion

            #region "CONDIZIONI NORMALI BARRA"
            // The normal-conditions radio is checked again after a load, matching the first-load
            // default. The section 3 blocks below fill two sets of hidden fields: the set ending
            // in "CondizioniNormaliMenu" and a second set without that suffix, such as
            // hdnColoreSfondoMenuNavigazione. Several of them also fill visible inputs and combos.
            rdoCondizioniNormaliBarra.Checked = true;
            #region "COLORE SFONDO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 3);
                hdnColoreSfondoMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 3);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 3);
                // As with the bar height, the hidden field is written first and the visible box
                // copies it, so what is posted back from either field starts out equal.
                txtAltezzaMenu.Value = hdnAltezzaCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 3);
                txtLarghezzaMenu.Value = hdnLarghezzaCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "BORDO SUPERIORE"
            // Properties 44 to 47 in section 3 each fill one hidden field and one visible text
            // box, one-for-one, in the order given by the field names: top, bottom, left, right.
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperioreCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 3);
                txtBordoSuperioreMenu.Value = hdnBordoSuperioreCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferioreCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 3);
                txtBordoInferioreMenu.Value = hdnBordoInferioreCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 3);
                txtBordoSinistroMenu.Value = hdnBordoSinistroCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 3);
                txtBordoDestroMenu.Value = hdnBordoDestroCondizioniNormaliMenu.Value;
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // Image paths are handled according to the table they came from. A path from the site
            // property table is used as stored. A path from the shared table is rewritten to point
            // at this site's folder, and the image file is copied there so the rewritten path
            // resolves.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmagineCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 3);
                    txtImmagineSottofondoMenuNavigaz.Value = hdnImmagineCondizioniNormaliMenu.Value;
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 3);
                    string strReplacement = "/S" + intIdSito + "/";
                    // The site segment after "/File/" is cut out, slashes included. With
                    // "/File/S7/Media/a.png", "/File/" starts at 0, the start index is 5 and the
                    // next slash after index 6 is at 8, so the length is 8 - 0 - 4 = 4 and the
                    // segment is "/S7/". If no slash follows that segment, the length comes out
                    // negative and Substring throws ArgumentOutOfRangeException.
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/")-4);
                    // With site 3 the example becomes "/File/S3/Media/a.png". String.Replace
                    // changes every occurrence of the segment, not only the one right after
                    // "/File/".
                    txtImmagineSottofondoMenuNavigaz.Value = strOldImgPath.Replace(strToReplace, strReplacement);
                    hdnImmagineCondizioniNormaliMenu.Value = txtImmagineSottofondoMenuNavigaz.Value;

                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    // The file name is everything after the last "/", so "/File/S7/Media/a.png"
                    // gives "a.png". The same name is used for the source and the destination
                    // file.
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    
                    // The site folder and its Media subfolder are created if missing, so the copy
                    // below has a destination directory to write into.
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");
    
                    // The copy happens only when no file of that name is already in the site's
                    // Media folder, so an existing file with the same name is kept even if its
                    // content differs. File.Copy throws if the source image is missing, and
                    // nothing here catches that exception.
                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);
                    
                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            // Unlike most blocks, the repetition value is read once into a local and reused for
            // both hidden fields and for the combo lookup.
            string strRipetizioneIm = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 3);
            if (strRipetizioneIm != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmagineCondizioniNormaliMenu.Value = strRipetizioneIm;
                cboRipetizioneImmagineMenu.SelectedIndex = SearchComboIndexElement(cboRipetizioneImmagineMenu, strRipetizioneIm);
                hdnRipetizioneImmagineMenu.Value = strRipetizioneIm;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            string strBordoSinistro = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 3);
            // A trailing " 0" is dropped before the check and "px" is removed afterwards,
            // case-insensitively via ToLower. "10PX 0" becomes "10PX", then "10". The literal
            // "null" does not end in " 0", so the trim never hides a missing value from the check
            // that follows.
            if (strBordoSinistro.EndsWith(" 0"))
            {
                strBordoSinistro = strBordoSinistro.Substring(0, strBordoSinistro.Length - 2);
            }
            if (strBordoSinistro != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmagineCondizioniNormaliMenu.Value = strBordoSinistro.ToLower().Replace("px", "");
                txtBordoSinistroImmagineMenu.Value = strBordoSinistro.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmagineCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 3);
                hdnAllineamentoImmagineMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 3);
                cboAllineamentoImmagineMenu.SelectedIndex = SearchComboIndexElement(cboAllineamentoImmagineMenu, hdnAllineamentoImmagineCondizioniNormaliMenu.Value);
            }
            #endregion

            #region "COLORE CARATTERE"
            // The font colour fills two hidden fields and no visible input; this block sets no
            // visible control.
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCarattereCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 3);
                hdnColoreCarattereMenuNavigazione.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 3);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCarattereCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 3);
                hdnTipoCarattereMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 3);
                // cobTipoCarattereMenu selects its item by the stored font family text. The lookup
                // matches the value against the combo's items, so a family missing from that list
                // gets whatever index SearchComboIndexElement returns for no match.
                cobTipoCarattereMenu.SelectedIndex = SearchComboIndexElement(cobTipoCarattereMenu, hdnTipoCarattereCondizioniNormaliMenu.Value);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCarattereCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 3);
                hdnDimensioneCarattereMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 3);
                cboDimensioneCarattereMenu.SelectedIndex = SearchComboIndexElement(cboDimensioneCarattereMenu, hdnDimensioneCarattereCondizioniNormaliMenu.Value);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // Weight and style are both shown in cboCarattereTipograficoMenu. Weight is applied
            // first and style second, so when only one is stored the combo shows that one, and
            // when both are stored the second block's selection replaces the first.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3);
                hdnFontWeightMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3);
                cboCarattereTipograficoMenu.SelectedIndex = SearchComboIndexElement(cboCarattereTipograficoMenu, hdnFontWeightCondizioniNormaliMenu.Value);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStyleCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3);
                hdnFontStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3);
                cboCarattereTipograficoMenu.SelectedIndex = SearchComboIndexElement(cboCarattereTipograficoMenu, hdnFontStyleCondizioniNormaliMenu.Value);
            }

            // When both style and weight are stored, the combo shows a combined choice. Style
            // "italic" with weight "bold" selects "italic-bold". Style "normal" selects "normal"
            // whatever the weight. The hidden fields still keep the two values separately.
            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3) != "null" && SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStyleCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3);
                hdnFontStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 3);

                hdnFontWeightCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3);
                hdnFontWeightMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 3);

                if (hdnFontStyleCondizioniNormaliMenu.Value != "normal")
                {
                    cboCarattereTipograficoMenu.SelectedIndex = SearchComboIndexElement(cboCarattereTipograficoMenu, "italic-bold");
                }
                else
                {
                    cboCarattereTipograficoMenu.SelectedIndex = SearchComboIndexElement(cboCarattereTipograficoMenu, "normal");
                }
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            // The text alignment fills two hidden fields and selects the matching key in
            // cboAllineamentoCarattereMenu, whose list skips "justify", as set up on the first
            // request.
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCarattereCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 3);
                hdnAllineamentoCarattereMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 3);
                cboAllineamentoCarattereMenu.SelectedIndex = SearchComboIndexElement(cboAllineamentoCarattereMenu, hdnAllineamentoCarattereCondizioniNormaliMenu.Value);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // Properties 1 to 12 are read three per side (colour, type, thickness), in the side
            // order the field names give: top, bottom, left, right. Each value goes into a
            // state-specific hidden field and a matching generic field such as
            // hdnBorderTopColorMenu. No visible control is set by these blocks.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 3);
                hdnBorderTopColorMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 3);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 3);
                hdnBorderTopStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 3);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 3);
                hdnBorderTopWidthMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 3);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 3);
                hdnBorderBottomColorMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 3);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 3);
                hdnBorderBottomStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 3);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 3);
                hdnBorderBottomWidthMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 3);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 3);
                hdnBorderLeftColorMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 3);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 3);
                hdnBorderLeftStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 3);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 3);
                hdnBorderLeftWidthMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 3);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 3);
                hdnBorderRightColorMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 3);
            }
            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 3);
                hdnBorderRightStyleMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 3);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 3) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightCondizioniNormaliMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 3);
                hdnBorderRightWidthMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 3);
            }
            #endregion
            #endregion

            #region "PASSAGGIO MOUSE BARRA"
            #region "COLORE SFONDO"
            // Section 4 fills only the "PassaggioMouseMenu" hidden fields. No visible input or
            // combo is touched, so the form keeps showing the normal-state values loaded above
            // while these wait in hidden fields.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 4);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 4);
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 4);
            }
            #endregion

            #region "BORDO SUPERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperiorePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 4);
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferiorePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 4);
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 4);
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 4);
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // The image handling matches section 3, but the rewritten path goes only into the
            // hidden field. The owner id and title queries run again for this section, as they do
            // once per section that has a shared image.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmaginePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 4);
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 4);
                    string strReplacement = "/S" + intIdSito + "/";
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/")-4);
                    hdnImmaginePassaggioMouseMenu.Value = strOldImgPath.Replace(strToReplace, strReplacement);

                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");
    
                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);
                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            // The hover repetition value goes into its hidden field only; the repetition combo
            // keeps the selection made for the normal state.
            string strRipetizioneImPassM = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 4);
            if (strRipetizioneImPassM != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmaginePassaggioMouseMenu.Value = strRipetizioneImPassM;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            // The hover left offset goes through the same trimming as the normal state: " 0" is
            // dropped, then "px" is removed, so "4px 0" is stored as "4".
            string strBordoSinistroPassM = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 4);
            if (strBordoSinistroPassM.EndsWith(" 0"))
            {
                strBordoSinistroPassM = strBordoSinistroPassM.Substring(0, strBordoSinistroPassM.Length - 2);
            }
            if (strBordoSinistroPassM != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmaginePassaggioMouseMenu.Value = strBordoSinistroPassM.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmaginePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 4);
            }
            #endregion

            #region "COLORE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCaratterePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 4);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCaratterePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 4);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCaratterePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 4);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // In this section weight and style go into their own hidden fields with no combo
            // selection and no combining rule.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 4);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStylePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 4);
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCaratterePassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 4);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // Each border value of this section fills a single hidden field with the
            // "PassaggioMouseMenu" suffix; there is no generic twin field as in section 3.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 4);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 4);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 4);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 4);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 4);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 4);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 4);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 4);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 4);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 4);
            }
            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 4);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 4) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightPassaggioMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 4);
            }
            #endregion
            #endregion

            #region "CLICK MOUSE BARRA"
            #region "COLORE SFONDO"
            // Section 5 mirrors section 4 field for field, writing into the "ClickMouseMenu"
            // hidden fields only.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 5);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 5);
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 5);
            }
            #endregion

            #region "BORDO SUPERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperioreClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 5);
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferioreClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 5);
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 5);
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 5);
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // A shared image for this section is rewritten and copied as in section 3. A file
            // already copied by an earlier section with the same name is not copied again, because
            // of the existence check.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmagineClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 5);
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 5);
                    string strReplacement = "/S" + intIdSito + "/";
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/")-4);
                    hdnImmagineClickMouseMenu.Value = strOldImgPath.Replace(strToReplace, strReplacement);
                    
                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");

                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);
                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            string strRipetizioneImClickM = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 5);
            if (strRipetizioneImClickM != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmagineClickMouseMenu.Value = strRipetizioneImClickM;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            // The click-state left offset is trimmed the same way; a stored "null" is left
            // unchanged by the trim and then skipped by the check.
            string strBordoSinistroClickM = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 5);
            if (strBordoSinistroClickM.EndsWith(" 0"))
            {
                strBordoSinistroClickM = strBordoSinistroClickM.Substring(0, strBordoSinistroClickM.Length - 2);
            }
            if (strBordoSinistroClickM != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmagineClickMouseMenu.Value = strBordoSinistroClickM.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmagineClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 5);
            }
            #endregion

            #region "COLORE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCarattereClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 5);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCarattereClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 5);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCarattereClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 5);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // Weight and style for the click state are kept in two separate hidden fields, with no
            // combined value and no combo selection.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 5);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStyleClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 5);
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCarattereClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 5);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // The click-state borders follow the same three-per-side order as the other sections,
            // each into one "ClickMouseMenu" hidden field.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 5);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 5);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 5);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 5);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 5);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 5);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 5);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 5);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 5);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 5);
            }

            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 5);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 5) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightClickMouseMenu.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 5);
            }
            #endregion
            #endregion

            #region "CONDIZIONI NORMALI TENDINA"
            #region "COLORE SFONDO"
            // Section 6 fills the "CondizioniNormaliTendina" hidden fields for the dropdown's
            // normal state, again without visible controls.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 6);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 6);
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 6);
            }
            #endregion

            #region "BORDO SUPERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperioreCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 6);
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferioreCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 6);
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 6);
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 6);
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // The dropdown's normal-state image follows the same two paths: used as stored for a
            // site style, or rewritten and copied for a shared style.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmagineCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 6);
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 6);
                    string strReplacement = "/S" + intIdSito + "/";
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/")-4);
                    hdnImmagineCondizioniNormaliTendina.Value = strOldImgPath.Replace(strToReplace, strReplacement);

                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");
    
                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);

                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            string strRipetizioneImCNT = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 6);
            if (strRipetizioneImCNT != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmagineCondizioniNormaliTendina.Value = strRipetizioneImCNT;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            // The dropdown's normal-state left offset is trimmed of " 0" and "px" before it is
            // stored.
            string strBordoSinistroCNT = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 6);
            if (strBordoSinistroCNT.EndsWith(" 0"))
            {
                strBordoSinistroCNT = strBordoSinistroCNT.Substring(0, strBordoSinistroCNT.Length - 2);
            }
            if (strBordoSinistroCNT != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmagineCondizioniNormaliTendina.Value = strBordoSinistroCNT.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmagineCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 6);
            }
            #endregion

            #region "COLORE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCarattereCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 6);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCarattereCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 6);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCarattereCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 6);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // Weight and style for the dropdown's normal state stay separate, one hidden field
            // each.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 6);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStyleCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 6);
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCarattereCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 6);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // The dropdown's normal-state borders fill twelve hidden fields, one per property,
            // with no generic twin.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 6);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 6);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 6);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 6);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 6);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 6);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 6);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 6);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 6);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 6);
            }
            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 6);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 6) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightCondizioniNormaliTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 6);
            }
            #endregion
            #endregion

            #region "PASSAGGIO MOUSE TENDINA"
            #region "COLORE SFONDO"
            // Section 7 fills the "PassaggioMouseTendina" hidden fields with the same property set
            // and order as the other sections.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 7);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 7);
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 7);
            }
            #endregion

            #region "BORDO SUPERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperiorePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 7);
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferiorePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 7);
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 7);
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 7);
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // The hover image of the dropdown is rewritten and copied like the others. A rewrite
            // only changes the site segment, so the folders after it, such as "Media", are kept.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmaginePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 7);
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 7);
                    string strReplacement = "/S" + intIdSito + "/";
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/") - 4);
                    hdnImmaginePassaggioMouseTendina.Value = strOldImgPath.Replace(strToReplace, strReplacement);

                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");

                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);
                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            string strRipetizioneImPMT = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 7);
            if (strRipetizioneImPMT != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmaginePassaggioMouseTendina.Value = strRipetizioneImPMT;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            // The dropdown's hover left offset is trimmed of " 0" and "px" the same way.
            string strBordoSinistroPMT = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 7);
            if (strBordoSinistroPMT.EndsWith(" 0"))
            {
                strBordoSinistroPMT = strBordoSinistroPMT.Substring(0, strBordoSinistroPMT.Length - 2);
            }
            if (strBordoSinistroPMT != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmaginePassaggioMouseTendina.Value = strBordoSinistroPMT.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmaginePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 7);
            }
            #endregion

            #region "COLORE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCaratterePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 7);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCaratterePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 7);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCaratterePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 7);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // Weight and style for the dropdown's hover state are stored separately.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 7);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStylePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 7);
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCaratterePassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 7);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // The dropdown's hover borders follow the three-per-side order into single hidden
            // fields.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 7);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 7);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 7);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 7);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 7);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 7);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 7);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 7);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 7);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 7);
            }
            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 7);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 7) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightPassaggioMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 7);
            }
            #endregion
            #endregion

            #region "CLICK MOUSE TENDA"
            #region "COLORE SFONDO"
            // Section 8 is the last group and fills the "ClickMouseTendina" hidden fields.
            if (SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreSfondoClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 14, intCurrentIDCSS, 8);
            }
            #endregion

            #region "ALTEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnAltezzaClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 42, intCurrentIDCSS, 8);
            }
            #endregion

            #region "LARGHEZZA"
            if (SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnLarghezzaClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 43, intCurrentIDCSS, 8);
            }
            #endregion

            #region "BORDO SUPERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSuperioreClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 44, intCurrentIDCSS, 8);
            }
            #endregion

            #region "BORDO INFERIORE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoInferioreClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 45, intCurrentIDCSS, 8);
            }
            #endregion

            #region "BORDO SINISTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 46, intCurrentIDCSS, 8);
            }
            #endregion

            #region "BORDO DESTRO"
            if (SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnBordoDestroClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 47, intCurrentIDCSS, 8);
            }
            #endregion

            #region "RIMANDO IMMAGINE"
            // The last image block; like the others, it queries the shared style's owner and title
            // again and copies only a missing file.
            if (SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSS")
                {
                    hdnImmagineClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 8);
                }
                else if (strTabellaCopiaCss == "tabJOI_ProprietaCSS_CSSCondivisi")
                {
                    string strOldImgPath = SelectCssValueMenu(strTabellaCopiaCss, 15, intCurrentIDCSS, 8);
                    string strReplacement = "/S" + intIdSito + "/";
                    string strToReplace = strOldImgPath.Substring(strOldImgPath.IndexOf("/File/") + 5, strOldImgPath.IndexOf("/", strOldImgPath.IndexOf("/File/") + 6) - strOldImgPath.IndexOf("/File/") - 4);
                    hdnImmagineClickMouseTendina.Value = strOldImgPath.Replace(strToReplace, strReplacement);

                    string strWRKCSSCondivisiID = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strCssTitle = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + intCurrentIDCSS));
                    string strImageName = strOldImgPath.Substring(strOldImgPath.LastIndexOf("/") + 1); 
                    string strPath = Server.MapPath("~") + "\\StyleImg\\" + strWRKCSSCondivisiID + "_" + strCssTitle + "\\" + strImageName;
                    
                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito);

                    if (!System.IO.Directory.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\"))
                        System.IO.Directory.CreateDirectory(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\");
    
                    if (!System.IO.File.Exists(Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName))
                        System.IO.File.Copy(strPath, Server.MapPath("~") + "\\File\\S" + intIdSito + "\\Media\\" + strImageName);
                }
            }
            #endregion

            #region "RIPETIZIONE IMMAGINE"
            string strRipetizioneImCMT = SelectCssValueMenu(strTabellaCopiaCss, 51, intCurrentIDCSS, 8);
            if (strRipetizioneImCMT != "null" && strTipoCSS == "Menu")
            {
                hdnRipetizioneImmagineClickMouseTendina.Value = strRipetizioneImCMT;
            }
            #endregion

            #region "BORDO SINISTRO IMMAGINE"
            // The dropdown's click-state left offset is trimmed of " 0" and "px" the same way.
            string strBordoSinistroCMT = SelectCssValueMenu(strTabellaCopiaCss, 16, intCurrentIDCSS, 8);
            if (strBordoSinistroCMT.EndsWith(" 0"))
            {
                strBordoSinistroCMT = strBordoSinistroCMT.Substring(0, strBordoSinistroCMT.Length - 2);
            }
            if (strBordoSinistroCMT != "null" && strTipoCSS == "Menu")
            {
                hdnBordoSinistroImmagineClickMouseTendina.Value = strBordoSinistroCMT.ToLower().Replace("px", "");
            }
            #endregion

            #region "ALLINEAMENTO IMMAGINE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoImmagineClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 17, intCurrentIDCSS, 8);
            }
            #endregion

            #region "COLORE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreCarattereClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 18, intCurrentIDCSS, 8);
            }
            #endregion

            #region "TIPO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoCarattereClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 19, intCurrentIDCSS, 8);
            }
            #endregion

            #region "DIMENSIONE CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnDimensioneCarattereClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 20, intCurrentIDCSS, 8);
            }
            #endregion

            #region "CARATTERE TIPOGRAFICO"
            // Weight and style of the dropdown's click state are stored separately, with no combo
            // selection.
            if (SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnFontWeightClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 22, intCurrentIDCSS, 8);
            }

            if (SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnFontStyleClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 21, intCurrentIDCSS, 8);
            }
            #endregion

            #region "ALLINEAMENTO CARATTERE"
            if (SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnAllineamentoCarattereClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 23, intCurrentIDCSS, 8);
            }
            #endregion

            #region "COLORE BORDO TOP"
            // The dropdown's click-state borders follow the same three-per-side order into single
            // hidden fields.
            if (SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderTopClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 1, intCurrentIDCSS, 8);
            }
            #endregion

            #region "TIPO BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderTopClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 2, intCurrentIDCSS, 8);
            }
            #endregion

            #region "SPESSORE BORDO TOP"
            if (SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderTopClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 3, intCurrentIDCSS, 8);
            }
            #endregion

            #region "COLORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderBottomClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 4, intCurrentIDCSS, 8);
            }
            #endregion

            #region "TIPO BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderBottomClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 5, intCurrentIDCSS, 8);
            }
            #endregion

            #region "SPESSORE BORDO BOTTOM"
            if (SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderBottomClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 6, intCurrentIDCSS, 8);
            }
            #endregion

            #region "COLORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderLeftClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 7, intCurrentIDCSS, 8);
            }
            #endregion

            #region "TIPO BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderLeftClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 8, intCurrentIDCSS, 8);
            }
            #endregion

            #region "SPESSORE BORDO LEFT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderLeftClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 9, intCurrentIDCSS, 8);
            }
            #endregion

            #region "COLORE BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnColoreBorderRightClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 10, intCurrentIDCSS, 8);
            }
            #endregion

            #region "TIPO BORDO RIGTH"
            if (SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnTipoBorderRightClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 11, intCurrentIDCSS, 8);
            }
            #endregion

            #region "SPESSORE BORDO RIGHT"
            if (SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 8) != "null" && strTipoCSS == "Menu")
            {
                hdnSpessoreBorderRightClickMouseTendina.Value = SelectCssValueMenu(strTabellaCopiaCss, 12, intCurrentIDCSS, 8);
            }
            #endregion
            #endregion


            // For an edit, hdnSecondTime is set to "1" so a later save takes the update branch
            // instead of inserting. hdnNameCSS receives the stored title, which the overwrite
            // lookups match by name. The title is always read from tabWRK_CSS, whichever table the
            // properties came from.
            if (hdnCSSDaModificare.Value != "")
            {
                hdnSecondTime.Value = "1";
                hdnNameCSS.Value = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + Convert.ToInt32(hdnCSSDaModificare.Value)));
            }
            // Both request fields are cleared so the load does not run again on the next postback
            // and replace what the user has typed since.
            hdnCSSIDDaCaricare.Value = "";
            hdnCSSDaModificare.Value = "";
        }
        #endregion

        #region "SALVATAGGIO O MODIFICA"
        // Insert path: a save was requested, the style is not loaded for editing, and neither
        // overwrite flag is set. All four conditions must hold; any non-empty hdnSecondTime or
        // overwrite flag sends the save to the branch below instead.
        if (hdnSaveCSS.Value != "" && hdnSecondTime.Value == "" && hdnSovrascriviCSSSito.Value == "" && hdnSovrascriviCSSCondivisi.Value == "")
        {
            #region "SALVATAGGIO"
            // The timestamp is text in day/month/year order with 24-hour time. "/" in a custom
            // format is replaced by the server culture's date separator, so the exact characters
            // depend on that culture.
            string strDateAdded = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            string strCSSName = hdnNameCSS.Value;
            // Fixed values 2 and 4 are passed to the insert together with the simplified flag,
            // which is 1 only when the checkbox is checked. The shared-style insert below receives
            // the same values.
            int flagTipoCSS = 2;
            int flagModifica = 4;
            int flagSemplificato = 0;
            if (chkComposizioneStileSemplificata.Checked == true)
            {
                flagSemplificato = 1;
            }
            // New ids are the current maximum plus one, so a table whose highest IDCSS is 41 gets
            // 42. Both ids are computed before any insert; the shared id is used only when the
            // shared box is checked.
            int intMaxIDCss = objDatabase.GetMaxValue("tabWRK_CSS", "IDCSS") + 1;
            int intMaxIDCssCondiviso = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
            InsertWRK_CSS(intMaxIDCss, strCSSName, intIdSito, flagTipoCSS, strDateAdded, flagModifica, flagSemplificato);

            // The style row is written first and its properties are then stored under the same new
            // id.
            InsertValuesMenu(intMaxIDCss);

            // With the shared box checked, a separate copy goes into the shared table under its
            // own id, and the images for that shared title are copied by immaginiStiliCondivisi.
            if (chkCondivisiStileMenu.Checked == true)
            {
                inserisciNuovoStileCondiviso(intMaxIDCssCondiviso, intIdSito, flagTipoCSS, strDateAdded, flagModifica, flagSemplificato);
                immaginiStiliCondivisi(intIdSito, txtStileCondivisoStileMenu.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
            }

            // Setting hdnModificato to "1" records that a save happened. Because the query-string
            // value is read only on the first request, this marker survives later postbacks.
            hdnModificato.Value = "1";		
            #endregion
        }
        // Update or overwrite path: a save was requested and either the style was loaded for
        // editing or an overwrite flag is set. Inside, a plain edit and the overwrite cases take
        // separate branches.
        if ((hdnSaveCSS.Value != "" && hdnSecondTime.Value != "") || (hdnSaveCSS.Value != "" && hdnSovrascriviCSSSito.Value != "") || (hdnSaveCSS.Value != "" && hdnSovrascriviCSSCondivisi.Value != ""))
        {
            #region "MODIFICA O SOVRASCRIVI"
            string strDateEdited = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            if (hdnSovrascriviCSSSito.Value == "" && hdnSovrascriviCSSCondivisi.Value == "")
            {
                // The type flag is read before the properties are deleted. Properties are inserted
                // again only when the flag is 4, so a style of another type ends up with its
                // properties deleted and none written back.
                int intFlagCss = FlagTipoCssFromId(Convert.ToInt32(hdnIDCSS.Value), "tabWRK_CSS");

                int intFlagSemplificato = 0;
                if (chkComposizioneStileSemplificata.Checked == true)
                {
                    intFlagSemplificato = 1;
                }
                // hdnIDCSS is converted again for each statement; an empty value makes
                // Convert.ToInt32 throw before anything is updated.
                objDatabase.ExecuteNonQuery("UPDATE tabWRK_CSS SET FlagSemplificato=" + intFlagSemplificato + " WHERE IDCSS=" + Convert.ToInt32(hdnIDCSS.Value));

                // Properties are replaced by deleting all rows for the id and inserting the
                // current form values, not by updating each row in place.
                DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(hdnIDCSS.Value));

                if (intFlagCss == 4)
                {
                    InsertValuesMenu(Convert.ToInt32(hdnIDCSS.Value));
                }

                if (chkCondivisiStileMenu.Checked == true)
                {
                    //Va aggiornato lo stile condiviso
                    if (hdnIDCSSCond.Value != "")
                    {
                        // intFlagCss is reused here for the shared style's own type flag, so the
                        // test below and creaNuovoCssCondiviso in this branch see the shared
                        // style's flag, not the site style's.
                        intFlagCss = FlagTipoCssFromId(Convert.ToInt32(hdnIDCSSCond.Value), "tabWRK_CSSCondivisi");
                        string strTitoloCssCond = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + Convert.ToInt32(hdnIDCSSCond.Value)));
                        // && binds tighter than ||, so this reads A || (B && C). The shared style
                        // is updated in place when the box holds its title, for example "Blue" and
                        // "Blue", or when the box is empty and the shared title equals the site
                        // style's name. Otherwise a new shared style is created.
                        if (txtStileCondivisoStileMenu.Text == strTitoloCssCond || txtStileCondivisoStileMenu.Text == "" && strTitoloCssCond == hdnNameCSS.Value)
                        {
                            objDatabase.ExecuteNonQuery("UPDATE tabWRK_CSSCondivisi SET FlagSemplificato=" + intFlagSemplificato + " WHERE IDCSS=" + Convert.ToInt32(hdnIDCSSCond.Value));
                            DeleteFromJOI_ProprietaCSS_CSSCondivisi(Convert.ToInt32(hdnIDCSSCond.Value));
                            if (intFlagCss == 4)
                            {
                                InsertValuesCondivisiMenu(Convert.ToInt32(hdnIDCSSCond.Value));
                            }

                            // After the shared properties are rewritten, the images for that
                            // shared title are refreshed by immaginiStiliCondivisi.
                            immaginiStiliCondivisi(intIdSito, strTitoloCssCond);
                        }
                        else
                        {
                            creaNuovoCssCondiviso(intFlagCss, intIdSito);
                        }
                    }
                    else
                    {
                        // With no linked shared id, a new shared style is created, and intFlagCss
                        // still holds the site style's type flag read above.
                        creaNuovoCssCondiviso(intFlagCss, intIdSito);
                    }
                }


            }
            // Overwrite paths: the site flag and the shared flag are each handled, and both may
            // run on the same request.
            if (hdnSovrascriviCSSSito.Value != "" || hdnSovrascriviCSSCondivisi.Value != "")
            {
                if (hdnSovrascriviCSSSito.Value != "")
                {
                    int intFlagTipoCSS = 4;
                    int intFlagSemplificato = 0;
                    if (chkComposizioneStileSemplificata.Checked == true)
                    {
                        intFlagSemplificato = 1;
                    }

                    // The existing style is found by title and type 4, with single quotes doubled
                    // for the SQL literal, so "O'Brien" is sent as 'O''Brien'.
                    int intExistingCSSID = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE TitoloCSS='" + hdnNameCSS.Value.Replace("'", "''") + "' AND FlagTipoCSS=" + intFlagTipoCSS));

                    // The existing site style keeps its id; only its simplified flag and its
                    // properties are replaced.
                    objDatabase.ExecuteNonQuery("UPDATE tabWRK_CSS SET FlagSemplificato=" + intFlagSemplificato + " WHERE IDCSS=" + intExistingCSSID);

                    DeleteFromJOI_ProprietaCSS_CSS(intExistingCSSID);
                    InsertValuesMenu(intExistingCSSID);

                    // A new shared copy is made only when the shared box is checked and no shared
                    // overwrite is also requested, since that case is handled by the next block.
                    if (chkCondivisiStileMenu.Checked == true && hdnSovrascriviCSSCondivisi.Value == "")
                    {
                        int intMaxIDCssCondiviso = objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1;
                        inserisciNuovoStileCondiviso(intMaxIDCssCondiviso, intIdSito, 2, strDateEdited, intFlagTipoCSS, intFlagSemplificato);
                        immaginiStiliCondivisi(intIdSito, txtStileCondivisoStileMenu.Text); // the shared style's title (inserisciNuovoStileCondiviso leaves it in the box) names its image folder
                    }
                }
                if (hdnSovrascriviCSSCondivisi.Value != "")
                {
                    // The shared title is the shared box's text when it is not empty, otherwise
                    // the site style's name, so an empty box with name "Blue" targets shared style
                    // "Blue".
                    string strTitoloCss = string.Empty;
                    strTitoloCss = hdnNameCSS.Value;
                    if (txtStileCondivisoStileMenu.Text != "")
                    {
                        strTitoloCss = txtStileCondivisoStileMenu.Text;
                    }

                    int intFlagTipoCSS = 4;
                    int intExistingCSSID = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE TitoloCSS='" + strTitoloCss.Replace("'", "''") + "' AND FlagTipoCSS=" + intFlagTipoCSS));

                    int intFlagSemplificato = 0;
                    if (chkComposizioneStileSemplificata.Checked == true)
                    {
                        intFlagSemplificato = 1;
                    }
                    objDatabase.ExecuteNonQuery("UPDATE tabWRK_CSSCondivisi SET FlagSemplificato=" + intFlagSemplificato + " WHERE IDCSS=" + intExistingCSSID);

                    DeleteFromJOI_ProprietaCSS_CSSCondivisi(intExistingCSSID);
                    // The shared style's properties are deleted and written again from the form,
                    // as in the site overwrite above.
                    InsertValuesCondivisiMenu(intExistingCSSID);

                    immaginiStiliCondivisi(intIdSito, strTitoloCss);
                }
            }
            // Both overwrite flags are cleared so the next postback does not repeat the overwrite.
            hdnSovrascriviCSSSito.Value = "";
            hdnSovrascriviCSSCondivisi.Value = "";
            #endregion
        }
        #endregion

        #region "CANCELLAZIONE"
        // A site style is deleted when hdnDeleteCss is non-empty. The id comes from hdnIDCSS, so
        // that field must hold the style to remove.
        if (hdnDeleteCss.Value != "")
        {
            #region "CANCELLAZIONE"
            int intCssID = Convert.ToInt32(hdnIDCSS.Value);

            // The title is read before the rows are deleted, because it names both the scheme
            // folder and the menus that refer to the style.
            string strDelCssName = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + intCssID));
            if (strDelCssName != "")
            {
                // The scheme folder is Menu\Schemes\<title>\ under the application root. The check
                // below deletes only when the folder exists and its parent, after full-path
                // resolution, equals the Schemes folder. A title "Blue" passes; "..\x" resolves to
                // a folder beside Schemes and is skipped.
                string strPath = Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes\\" + strDelCssName + "\\";

                //Verifica che la directory esista, pro-forma poi uso le varie eccezioni solo per maggiore sicurezza
                if (Directory.Exists(strPath) && string.Equals(Path.GetDirectoryName(Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar)), Path.GetFullPath(Server.MapPath("~") + "\\SymeZaControls\\Menu\\Schemes").TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                {
                    //Cancella tutte le sub-directory e le directory presenti nella directory specificata, e non solo se sono vuote
                    //Ma mi accerto anche che lo strDelCssName non esista oltre ai due controlli poi uso le varie eccezioni solo per maggiore sicurezza
                    if (strDelCssName.Trim() != "" && strDelCssName.Trim() != null)
                    {
                        // Any failure during the recursive delete is caught and ignored, so the
                        // database rows below are removed even if the folder stays on disk.
                        try
                        {
                            //Rimuove la relativa directory e tutto il contenuto
                            Directory.Delete(strPath, true);
                            // A forced collection and a wait for finalizers run right after the
                            // folder delete.
                            System.GC.Collect();
                            System.GC.WaitForPendingFinalizers();
                            objApplication.ApplicationDoEvents();
                        }
                        catch { }
                    }
                }
            }

            // The style row and its property rows are removed by id.
            DeleteFromWRK_CSS(Convert.ToInt32(hdnIDCSS.Value));
            DeleteFromJOI_ProprietaCSS_CSS(Convert.ToInt32(hdnIDCSS.Value));

            #region "CONTROLLO LE PAGINE"

            // The form is cleared so no field still shows the deleted style.
            AzzeraCampi();

            // Menus of this site that name the deleted style get an empty StileMenu. The update
            // runs only when the first lookup finds at least one such menu. Quotes in the title
            // are doubled as elsewhere.
            if (objDatabase.ExecuteScalar("SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + intIdSito + " AND StileMenu='" + strDelCssName.Replace("'", "''") + "'") != null)
            {
                objDatabase.ExecuteNonQuery("UPDATE tabWRK_Menu SET StileMenu='' WHERE IDSito=" + intIdSito + " AND StileMenu='" + strDelCssName.Replace("'", "''") + "'");
            }
            #endregion
            // Clearing the flag stops the delete from repeating on the next postback. Blank ids
            // send the combo at the end back to its first item.
            hdnDeleteCss.Value = "";

            #region "AZZERO I VALORI"
           
            hdnIDCSS.Value = "";
            hdnNameCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            // hdnSettaValoriDefault is cleared here and nowhere else in this handler.
            hdnSettaValoriDefault.Value = "";

            #region "GARBAGE COLLECTOR"
            // A second forced collection runs at the end of the delete.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers(); 
            #endregion
            #endregion

            #endregion
        }
        // Deleting a shared style removes only its database rows, using the id in
        // hdnCssCondivisoSelezionato. Unlike the site delete, no folder is removed and no menus
        // are updated.
        if (hdnDeleteCssCondivisi.Value != "")
        {
            #region "CANCELLAZIONE CONDIVISO"
            DeleteFromWRK_CSSCondivisi(Convert.ToInt32(hdnCssCondivisoSelezionato.Value));
            DeleteFromJOI_ProprietaCSS_CSSCondivisi(Convert.ToInt32(hdnCssCondivisoSelezionato.Value));

            hdnDeleteCssCondivisi.Value = "";
            hdnCssCondivisoSelezionato.Value = "";

            #region "AZZERO I VALORI"
            // The current-style fields are blanked, so the combo rebuilt below selects its first
            // item.
            hdnIDCSS.Value = "";
            hdnNameCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            #endregion

            #endregion
        }
        #endregion

        #region "RIEMPIE LA COMBO"
        // The style combo is rebuilt on every request after all saves and deletes above, so its
        // items reflect this request's changes.
        cboMenuNavigazioneDisponibili.Items.Clear();

        #region "SELEZIONE"
        // The first item shows strNuovoStile and carries the value "empty"; index 0 always points
        // at it.
        SolviNexItem selectItem = new SolviNexItem(strNuovoStile, "empty");
        cboMenuNavigazioneDisponibili.Items.Add(selectItem);
        #endregion

        #region "COMBO"
        sb.Remove(0, sb.Length);
        // Listed are this site's styles with type 4 and FlagModifica other than -1, sorted by
        // title. The site id goes into the SQL text as a number.
        sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
        sb.Append(intIdSito);
        sb.Append(" AND FlagTipoCSS=4 ORDER BY TitoloCSS");
        // Fill leaves the connection in the state it found it, so the connection opened at the
        // start stays open for the queries after this one.
        System.Data.OleDb.OleDbDataAdapter dbAdapter = new System.Data.OleDb.OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);//creo l'adapter
        System.Data.DataTable dbTable = new System.Data.DataTable(); //creo la datatable
        dbAdapter.Fill(dbTable); //riempio la data table con il contenuto dell'adapter

        foreach (System.Data.DataRow dbRow in dbTable.Rows)
        {
            // Each item shows the title and carries the IDCSS as text, which is what hdnIDCSS is
            // matched against below.
            SolviNexItem newItem = new SolviNexItem(dbRow["TitoloCSS"].ToString(), dbRow["IDCSS"].ToString());
            cboMenuNavigazioneDisponibili.Items.Add(newItem);
        }

        cboMenuNavigazioneDisponibili.Title = "Io sono il Titolo";
        #endregion

        #region "ASSEGNO IL VALORE AL COMBO DEI VALORI"
        // A current style id selects its item and is copied into hdnSelectedCss. With no id, as
        // after a delete, the placeholder at index 0 is selected.
        if (hdnIDCSS.Value != "")
        {
            cboMenuNavigazioneDisponibili.SelectedIndex = SearchComboIndexElement(cboMenuNavigazioneDisponibili, hdnIDCSS.Value);
            hdnSelectedCss.Value = hdnIDCSS.Value;
        }
        else
        {
            cboMenuNavigazioneDisponibili.SelectedIndex = 0;
        }
        #endregion
        #endregion

        #region "RIEMPIE LA COMBO DEI CSS CONDIVISI"

        #region "COMBO"
        // Titles are read from every site's shared styles, because this query has no site filter,
        // only the type and FlagModifica conditions.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS=4");
        System.Data.OleDb.OleDbDataReader aReader3 = null;
        aReader3 = objDatabase.ExecuteQuery(sb.ToString());
        while (aReader3.Read())
        {
            // Names are joined with "+", so "Blue" and "Red" become "Blue+Red". New names are
            // appended to whatever the field already holds when the loop starts.
            if (hdnNomiCSSCondivisiStileMenu.Value == "")
            {
                hdnNomiCSSCondivisiStileMenu.Value = aReader3.GetString(0);
            }
            else
            {
                hdnNomiCSSCondivisiStileMenu.Value = hdnNomiCSSCondivisiStileMenu.Value + "+" + aReader3.GetString(0);
            }
        }
        #endregion

        #region "CHIUDO IL READER"
        aReader3.Close();
        aReader3.Dispose();
        // On every request the third tab holder ends up marked "Selected" and the other three
        // blank, whatever the first-request block set.
        hdnTabHolder0.Value = "";
        hdnTabHolder1.Value = "";
        hdnTabHolder2.Value = "Selected";
        hdnTabHolder3.Value = "";
        #endregion
        #endregion

        // The shared connection opened at the start is closed here, after the last query.
        objDatabase.CloseConnection();
    }
}
