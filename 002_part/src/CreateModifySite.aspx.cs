/*
 * Creates a new site record or edits an existing one, keeping its folders, default CSS rows and
 * home-page menu in step with the form. Page_Load opens the database connection and chooses new or
 * modify mode from the "Type" query string and the rows in tabWRK_Sito. It then loads localized
 * texts from tabSUP_Testo, binds the dropdowns, and either prepares folders and CSS for a fresh
 * site ID or fills the form through CaricaSitoEsistente/CaricaNuovoSito and PopolaCampi. Hidden
 * fields (NuovoSito, ChangeSiteID, SalvaPg, DeletePath, HiddenTabPressed) carry state across
 * postbacks and make Page_Load reload data, save through ButtonConfirms_Click, or delete the site
 * folder. The shared StringBuilder sb is reused for SQL by several methods, and the helpers run
 * between OpenConnection and CloseConnection in Page_Load, so they rely on that open connection.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using SymeZa.WebControls;
using OleDb = System.Data.OleDb;

public partial class CreateModifySite : System.Web.UI.Page
{
    //Classi e Variabili generali
    ManageApplication objApplication =new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// Database helper shared by every method here; Page_Load gives it its connection string, opens
    /// the connection at the start and closes it at the end.
    /// </summary>
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Security helper, set up in Page_Load with the application path, the connection string and
    /// licence folders, and used here only to decode property 28 into hdnVersion.
    /// </summary>
    SymeZaSecurity.ManageSecurity objSecurity = new SymeZaSecurity.ManageSecurity();
    /// <summary>
    /// Tree helper bound to IucTreeSite; the tree is cleared and rebuilt from the database on every
    /// request near the end of Page_Load.
    /// </summary>
    ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    public string PathIcon;

    //Variabili Language
    public string strTitolo=string.Empty; 
    /// <summary>
    /// Tab captions, filled from the tabSUP_Testo rows named tabDenom, tabProp and tabChiavi; they
    /// stay empty when the current language has no text for them.
    /// </summary>
    public string strTabPag1=string.Empty;
    public string strTabPag2=string.Empty;
    public string strTabPag3 = string.Empty;
    public string strerrCampoNullo=string.Empty;
    public string strAlfaNumerico=string.Empty;
    public string btnSfoglia=string.Empty;
    public string strerrValoreTempo=string.Empty;
    /// <summary>
    /// Filled only from errValoreTempo, as the part of that message up to and including its last
    /// "&lt;**2&gt;" marker.
    /// </summary>
    public string strerrLargh = string.Empty;
    public string strerrNomeEsistente=string.Empty;
    public string strerrNoSito=string.Empty;
    public string strNessunValore = string.Empty;
    public string strSiteStyle = string.Empty;
    /// <summary>
    /// Format template read from property 1; GetApplicationTitle and GetApplicationTitleGeneratore
    /// fill its {0}, {1} and {2} slots.
    /// </summary>
    private string strApplicationTitle = string.Empty;
    /// <summary>
    /// Width value: taken from ViewState when PopolaCampi stored a default there, otherwise from
    /// property 8; strLargFrom and strLargTo come from properties 9 and 10 on every request.
    /// </summary>
    public string strLarghezza = string.Empty;
    public string strLargFrom = string.Empty;
    public string strLargTo = string.Empty;
    /// <summary>
    /// Transition time: from ViewState when set by a default load, otherwise property 11; it is
    /// also the fallback for empty time fields during a save.
    /// </summary>
    public string strTransTime = string.Empty;
    public string strTransTimeFrom = string.Empty;
    public string strTransTimeTo = string.Empty;
    public string strErrNomeSito = string.Empty;
    public string strErrRinominaSito = string.Empty;
    /// <summary>
    /// strChrNotAllowed holds the separated list from property 27 with backslash and slash
    /// appended; errChrNotAllowed is the localized message with that list formatted into it.
    /// </summary>
    public string errChrNotAllowed = string.Empty;
    public string strChrNotAllowed = string.Empty;
    /// <summary>
    /// Receives the home page ID saved in ViewState by PopolaCampi so that ButtonConfirms_Click can
    /// tell whether the home page changed.
    /// </summary>
    protected string oldHomePage = string.Empty;
    protected string strAggiorna = string.Empty;
    /// <summary>
    /// Shared SQL buffer; each method that builds into it first empties it with Remove(0, Length),
    /// so a query never carries text left by an earlier one.
    /// </summary>
    protected StringBuilder sb = new StringBuilder();


    #region "Functions"

        #region "QueryMethod"
        /// <summary>
        /// Builds the full title by passing an empty {0}, the application year as {1} and the
        /// version as {2} into the template from property 1.
        /// </summary>
        public string GetApplicationTitle
        {
            get
            {
                return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion);
            }
        }
        /// <summary>
        /// Same template with all three slots empty; CaricaNuovoSito uses it as the default
        /// Generatore value, so it only gives text after Page_Load has read strApplicationTitle.
        /// </summary>
        public string GetApplicationTitleGeneratore
        {
            get
            {
                return string.Format(strApplicationTitle, string.Empty, string.Empty, string.Empty);
            }
        }
        #endregion

        #region "Page Events"
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reparses the posted site ID with the invariant culture, so " 007" becomes "7"; later
            // queries and folder paths concatenate this value, and a non-numeric value throws
            // here.
            if (hdnSiteID.Value != "")
            {
                hdnSiteID.Value = Convert.ToInt32(hdnSiteID.Value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            
            // The application path is set before the connection string is copied; the connection
            // opened here stays open until CloseConnection at the end of Page_Load.
            objApplication.ApplicationPath = Server.MapPath("~");
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
            
            objSecurity.ServerMapPath = Server.MapPath("~");
            objSecurity.ConnectionString = objDatabase.ConnectionString;
            objSecurity.PreLicenceFilePath = "c:\\";
            objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";

            string vFlag = string.Empty;
            try
            {
                // Property 28 is decoded into hdnVersion, which TabSelection checks against "1";
                // if reading or decoding fails, hdnVersion keeps whatever value was posted.
                vFlag = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
                hdnVersion.Value = vFlag;
            }
            catch { }



            // The language code selects a column name: language "2" gives "L2", the column read
            // from tabSUP_Testo and tabSUP_EffettiTransizione.
            string strLanguage = objDatabase.GetLanguageValue();
            string strFieldLanguage = "L" + strLanguage.ToString();
            //Import traduzioni
            if (Request.QueryString["Type"] == "New")
            {
                // New mode takes a fresh ID only while the hidden field is empty, so later
                // postbacks keep the ID chosen on the first request.
                WindowCalled.Value = "NEW";
                if (hdnSiteID.Value == "")
                {
                    hdnSiteID.Value = RitornaNuovoSiteID();
                }
                NuovoSito.Value = "1";
            }
            else if (Request.QueryString["Type"] == "Modify")
            {
                // Modify mode checks whether any site exists: ExecuteScalar gives null on an empty
                // table, Convert.ToString turns that into "", and the page falls back to creating
                // a site.
                WindowCalled.Value = "MOD";
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDSito FROM tabWRK_Sito");
                try
                {
                    string strnresult = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strnresult == "")
                    {
                        if (hdnSiteID.Value == "")
                        {
                            hdnSiteID.Value = RitornaNuovoSiteID();
                        }
                        NuovoSito.Value = "1";
                    }
                    else
                    {
                        NuovoSito.Value = "0";
                    }

                }
                catch (Exception ex)
                {
                    // A failing query also switches to new-site mode, but in that case no new ID
                    // is assigned here.
                    NuovoSito.Value = "1";
                }

            }

            #region "Label Standard"

            // Loads every localized text for this form in the current language, skipping rows
            // whose name or text is NULL.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strFieldLanguage);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='CreateModifySite.aspx'");
            sb.Append("AND NomeControllo IS NOT NULL AND ");
            sb.Append(strFieldLanguage);
            sb.Append(" IS NOT NULL");
            try
            {
                OleDb.OleDbDataReader drdStrings;
                drdStrings = objDatabase.ExecuteQuery(sb.ToString());
                while (drdStrings.Read())
                {
                    string strControllo = drdStrings.GetString(0);
                    switch (strControllo)
                    {
                        case "strTitoloNS":
                            // Two title rows compete for strTitolo: strTitoloNS is used only in
                            // new mode and strTitoloMS only in modify mode; continue skips the
                            // other one and moves to the next row.
                            if (NuovoSito.Value != "1")
                            {
                                continue ;
                            }
                            else
                            {
                                strTitolo = drdStrings.GetString(1);
                            }
                            break;
                        case "strTitoloMS":
                            if (NuovoSito.Value != "0")
                            {
                                continue;
                            }
                            else
                            {
                                strTitolo = drdStrings.GetString(1);
                            }
                            break;
                        // Each remaining row name maps to one label, button or string field; names
                        // with no case here are ignored.
                        case "btnOk":
                            ButtonConfirms.InnerText = drdStrings.GetString(1);
                            break;
                        case "btnAnnulla":
                            ButtonCancel.InnerText = drdStrings.GetString(1);
                            break;
                        case "tabDenom":
                            strTabPag1 = drdStrings.GetString(1);
                            break;
                        case "tabProp":
                            strTabPag2 = drdStrings.GetString(1);
                            break;
                        case "tabChiavi":
                            strTabPag3 = drdStrings.GetString(1);
                            break;
                        case "lblNomeSito":
                            lblSitod.Text = drdStrings.GetString(1);
                            break;
                        case "lblTitoloSito":
                            lblNomed.Text = drdStrings.GetString(1);
                            break;
                        case "lblHomePage":
                            lblHomePage.Text = drdStrings.GetString(1);
                            break;
                        case "lblLarghezza":
                            lblLarg.Text = drdStrings.GetString(1);
                            break;
                        case "lblPosizPag":
                            lblAlign.Text = drdStrings.GetString(1);
                            break;
                        case "lblStileTab":
                            lblStileTabelle.Text = drdStrings.GetString(1);
                            break;
                        case "lblStileBScor":
                            lblStileScroll.Text = drdStrings.GetString(1);
                            break;
                        case "lblTransiz":
                            lblBordoTransizione.Text = drdStrings.GetString(1);
                            break;
                        case "chkEntrata":
                            lblchkEnter.Text = drdStrings.GetString(1);
                            break;
                        case "chkUscita":
                            lblchkExit.Text = drdStrings.GetString(1);
                            break;
                        // A single text is used for both the enter and exit duration labels.
                        case "lblDurata":
                            lblTimeEnter.Text = drdStrings.GetString(1);
                            lblTimeExit.Text = drdStrings.GetString(1);
                            break;
                        case "lblSuonoSott":
                            lblBordoAudio.Text = drdStrings.GetString(1);
                            break;
                        case "lblSuono":
                            lblAudio.Text = drdStrings.GetString(1);
                            break;
                        case "btnSfoglia":
                            btnSfoglia = drdStrings.GetString(1);
                            break;
                        case "rdoRipetuto":
                            rdoRipetutoSi.Text = drdStrings.GetString(1);
                            break;
                        case "rdoNonRipetuto":
                            rdoRipetutoNo.Text = drdStrings.GetString(1);
                            break;
                        case "lblRipetuto":
                            lblRipetuto.Text = drdStrings.GetString(1);
                            break;
                        case "lblRipristina":
                            lblRipristina.Text = drdStrings.GetString(1);
                            break;
                        case "lblStatistiche":
                            lblStatistiche.Text = drdStrings.GetString(1);
                            break;
                        case "lblDTCreaz":
                            lblDateCreazione.Text = drdStrings.GetString(1);
                            break;
                        case "lblDTUMod":
                            lblModifica.Text = drdStrings.GetString(1);
                            break;
                        case "lblPriPubbl":
                            lblPrimaPub.Text = drdStrings.GetString(1);
                            break;
                        case "lblUltPubbl":
                            lblUltimaPub.Text = drdStrings.GetString(1);
                            break;
                        case "lblPagAttive":
                            lblPagAttive.Text = drdStrings.GetString(1);
                            break;
                        case "lblPagInattive":
                            lblPagInattive.Text = drdStrings.GetString(1);
                            break;
                        case "lblPagTot":
                            lblPagTot.Text = drdStrings.GetString(1);
                            break;
                        case "lblParoleChiave":
                            lblParoleChiave.Text = drdStrings.GetString(1);
                            break;
                        case "lblInfoPChiave":
                            lblInfoPChiave.Text = drdStrings.GetString(1);
                            break;
                        case "lblgenerator":
                            lblGenerator.Text = drdStrings.GetString(1);
                            break;
                        case "lblMail":
                            lblMail.Text = drdStrings.GetString(1);
                            break;
                        case "lblDescrizione":
                            lblDescrizione.Text = drdStrings.GetString(1);
                            break;
                        case "lblAutore":
                            lblAutore.Text = drdStrings.GetString(1);
                            break;
                        case "errValoreTempo":
                            strerrValoreTempo = drdStrings.GetString(1);
                            // When the time message holds both "<**2>" and "<**3>" markers, its
                            // leading part becomes the width message as well.
                            if (strerrValoreTempo.IndexOf("<**2>") >- 1 && strerrValoreTempo.IndexOf("<**3>") > -1)
                            {
                                try
                                {
                                    // The prefix ends after the last "<**2>" (5 characters long):
                                    // for "A<**2>B<**3>", LastIndexOf gives 1, plus 5 is 6, and
                                    // the result is "A<**2>".
                                    strerrLargh = strerrValoreTempo.Substring(0, strerrValoreTempo.LastIndexOf("<**2>") + 5);
                                }
                                catch 
                                {
                                    continue ;
                                }

                            }
                            break;
                        case "errCampoNullo":
                            strerrCampoNullo = drdStrings.GetString(1);
                            break;
                        case "errNomeEsistente":
                            strerrNomeEsistente = drdStrings.GetString(1);
                            break;
                        case "strNessunValore":
                            strNessunValore = drdStrings.GetString(1);
                            break;
                        case "errNoSito":
                            strerrNoSito = drdStrings.GetString(1);
                            break;
                        case "strErrNomeSito":
                            strErrNomeSito = drdStrings.GetString(1);
                            break;
                        case "strErrRinominaSito":
                            strErrRinominaSito = drdStrings.GetString(1);
                            break;
                        case "strAggiorna":
                            strAggiorna = drdStrings.GetString(1);
                            break;
                        case "lblPreimpostate":
                            lblPreimpostate.Text = drdStrings.GetString(1);
                            break;
                        case "lblCellAlign":
                            lblCellAlign.Text = drdStrings.GetString(1);
                            break;
                        
                    }
                }
                // The reader is closed before the connection runs the next command.
                drdStrings.Close();
                drdStrings.Dispose();

                #region "Creazione stringa lista caratteri proibiti"
                // The query text for the forbidden-character message is built here but run only
                // after property 27 has been read.
                sb.Remove(0, sb.Length);
                sb.Append("SELECT ");
                sb.Append(strFieldLanguage);
                sb.Append(" FROM tabSUP_Testo WHERE WebForm='ChrNotAllowed' ");
                sb.Append("AND NomeControllo = 'errChrNotAllowed' AND ");
                sb.Append(strFieldLanguage);
                sb.Append(" IS NOT NULL");

                // Backslash and slash are added to a non-empty list when missing: "*;?" becomes
                // "*;?;\;/". An empty property gets nothing added.
                strChrNotAllowed = objDatabase.GetPropertyValue(27);
                if (strChrNotAllowed != string.Empty && strChrNotAllowed.IndexOf("\\") < 0)
                {
                    strChrNotAllowed = strChrNotAllowed + ";\\";
                }
                if (strChrNotAllowed != string.Empty && strChrNotAllowed.IndexOf("/") < 0)
                {
                    strChrNotAllowed = strChrNotAllowed + ";/";
                }
                try
                {
                    // When no row matches, the cast gives null and string.Format throws; the empty
                    // catch then leaves errChrNotAllowed null.
                    errChrNotAllowed = (string)objDatabase.ExecuteScalar(sb.ToString());
                    // The list plus an encoded double quote fills slot {0} of the message, so the
                    // message also names the quote character.
                    errChrNotAllowed = string.Format(errChrNotAllowed, strChrNotAllowed + ";&quot;");
                }
                catch
                {
                }
                #endregion

            }
            catch (Exception err)
            {
                // The message is escaped with JavaScriptStringEncode so that quotes or line breaks
                // in it cannot break the alert script.
                Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(err.Message) + "\")</script>");
            }
            
            #endregion

            // These values are read on every request, including postbacks, because the page only
            // holds them in fields.
            strSiteStyle = objDatabase.GetSiteStyle;
            strApplicationTitle = objDatabase.GetPropertyValue(1);
            try
            {
                // A missing ViewState key throws a NullReferenceException, and the catch then uses
                // property 8; the ViewState value exists only after a default load in PopolaCampi.
                strLarghezza = ViewState["strLarghezza"].ToString();
            }
            catch
            {
                strLarghezza = objDatabase.GetPropertyValue(8);
            }
            // Range bounds are read from properties 9, 10, 12 and 13 on every request, with no
            // ViewState override.
            strLargFrom = objDatabase.GetPropertyValue(9);
            strLargTo = objDatabase.GetPropertyValue(10);
            try
            {
                strTransTime = ViewState["strTransTime"].ToString();
            }
            catch
            {
                strTransTime = objDatabase.GetPropertyValue(11);
            }
            strTransTimeFrom = objDatabase.GetPropertyValue(12);
            strTransTimeTo = objDatabase.GetPropertyValue(13);

            // First-request work: loading the audio extension list and, in modify mode, picking
            // the first site.
            if (!IsPostBack)
            {
                #region "Label di pagina"

                // The audio extension text from the GetFilePath.aspx form is kept in ViewState for
                // Cntrl; set only on the first request, it survives postbacks through ViewState,
                // and an exception stores "".
                sb.Remove(0, sb.Length);
                sb.Append("SELECT ");
                sb.Append(strFieldLanguage);
                sb.Append(" FROM tabSUP_Testo WHERE WebForm='GetFilePath.aspx' AND NomeControllo = 'lblEstensioniAud' AND ");
                sb.Append(strFieldLanguage);
                sb.Append(" IS NOT NULL");
                try
                {
                    ViewState["lblEstensioniC"] = (string)objDatabase.ExecuteScalar(sb.ToString());
                }
                catch
                {
                    ViewState["lblEstensioniC"] = "";
                }
                //Carico i campi con le informazioni del sito Selezionato
                if (NuovoSito.Value == "0")
                {
                    // Cerco il primo sito nell'albero per caricare le prime info
                    sb.Remove(0, sb.Length);
                    // Sites with FlagModifica -1 are left out, and the alphabetical first one
                    // becomes the current site.
                    sb.Append("SELECT Nome, IDSito FROM tabWRK_Sito WHERE FlagModifica<>-1 order by Nome asc");

                    OleDb.OleDbDataReader drdDatiSito;
                    drdDatiSito = objDatabase.ExecuteQuery(sb.ToString());
                    try
                    {
                        // Only the first row is used: the loop breaks after copying the name and
                        // ID, so hdnSiteID is replaced by that site's ID.
                        while (drdDatiSito.Read())
                        {
                            if (!drdDatiSito.IsDBNull(0))
                            {
                                txtNomed.Value = drdDatiSito.GetString(0);
                            }
                            if (!drdDatiSito.IsDBNull(1))
                            {
                                hdnSiteID.Value = Convert.ToString(drdDatiSito.GetInt32(1));
                            }
                            break;
                        }
                        drdDatiSito.Close();
                        drdDatiSito.Dispose();
                    }
                    catch (Exception err)
                    {
                        Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(err.Message) + "\")</script>");
                    }

                }

                #endregion

            }
            // Carico la file di file Audio di "Sottofondo Suono"

            drpAudio.Items.Clear();
            // The audio list is rebuilt on every request from the current site's Media folder,
            // because hdnSiteID may have changed.
            ArrayList arrayMedia = new ArrayList();
            // Relative URL prefix for each item: site 7 gives "../File/S7/Media/" once backslashes
            // become slashes.
            string relPath = "..\\File\\S" + hdnSiteID.Value + "\\Media\\";
            relPath = relPath.Replace("\\", "/");
            string absPath = string.Empty;

            // A trailing separator is cut from the application root so the path join below does
            // not double it: "C:\app\" becomes "C:\app".
            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                absPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                absPath = Server.MapPath("~");
            }

            string FullPath = absPath + "\\File\\S" + hdnSiteID.Value + "\\Media\\";

            // The "no value" entry is always first, so even a missing folder leaves one choice,
            // and saving that choice stores an empty audio path.
            arrayMedia.Add(strNessunValore);
            if (System.IO.Directory.Exists(FullPath))
            {
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(FullPath);
                // GetFiles is called again on every iteration and in the body; each file name goes
                // through Cntrl and only matching extensions are listed.
                for (int i = 0; i < dirInfo.GetFiles().Length; i++)
                {
                    // Cntrl reads only the text after the last dot, so it works whether ToString
                    // gives the bare name or the full path.
                    if (Cntrl(Convert.ToString(dirInfo.GetFiles().GetValue(i))) == true)
                    {
                        arrayMedia.Add(relPath + ((FileInfo)dirInfo.GetFiles().GetValue(i)).Name); // Mono: ToString() is the full path
                    }
                }

            }
            drpAudio.DataSource = arrayMedia;
            drpAudio.DataBind();
            // The loop moves SelectedIndex forward until an item equals hdnAudioPath; with three
            // items and no match, the last one (index 2) stays selected.
            for (int i = 0; i < drpAudio.Items.Count; i++)
            {
                drpAudio.SelectedIndex = i;
                if (drpAudio.Items[i].Value == hdnAudioPath.Value)
                {
                    break ;
                }
            }

            #region "Import di primo caricamento"
            if (!IsPostBack)
            {
                // First load starts on the first tab with every panel but the first hidden, and
                // clears the close, save and node-selection flags.
                HiddenTabPressed.Value = "TabHolder0";
                PGDenominazione.Visible = true;
                PGProprieta.Visible = false;
                PGChiavi.Visible = false;
                hdnSelectedNodeClientID.Value = "";
                ClosePage.Value = "0";
                SalvaPg.Value = "0";

                #region "Dropdown Allineamento"
                // The alignment list shows the language column TipoAllineamento<language> and
                // stores TipoAllineamento2 as the value, sorted by IDAllineamento.
                sb.Remove(0, sb.Length);
                string strFieldDesc = "TipoAllineamento" + strLanguage.ToString();
                sb.Append("SELECT TipoAllineamento2, ");
                sb.Append(strFieldDesc);
                sb.Append(" FROM tabSUP_Allineamento ");
                sb.Append(" ORDER BY IDAllineamento ASC ");
                OleDb.OleDbDataAdapter LocalOleAdapter = new OleDb.OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataSet LocalDataSet = new DataSet();
                LocalOleAdapter.Fill(LocalDataSet);
                drpAlign.DataSource = LocalDataSet;
                drpAlign.DataTextField = "TipoAllineamento" + strLanguage.ToString();
                drpAlign.DataValueField = "TipoAllineamento2";
                drpAlign.DataBind();
                #endregion

                #region "Dropdown Effetti Transizione"

                sb.Remove(0, sb.Length);

                // Transition effects with text in the current language, sorted by that text;
                // IDtrns is the value PopolaCampi matches and the save writes back.
                sb.Append("SELECT IDtrns, ");
                sb.Append(strFieldLanguage);
                sb.Append(" FROM tabSUP_EffettiTransizione ");
                sb.Append("WHERE ");
                sb.Append(strFieldLanguage);
                sb.Append(" IS NOT NULL ORDER BY " + strFieldLanguage);
                OleDb.OleDbDataAdapter AppOleAdapter = new OleDb.OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataSet AppDataSet = new DataSet();
                AppOleAdapter.Fill(AppDataSet);
                drpModTransazIn.DataSource = AppDataSet;
                drpModTransazIn.DataTextField = strFieldLanguage;
                drpModTransazIn.DataValueField = "IDtrns";
                drpModTransazIn.DataBind();

                // One DataSet feeds both the enter and exit dropdowns, so they list the same
                // effects in the same order.
                drpModTransazOut.DataSource = AppDataSet;
                drpModTransazOut.DataTextField = strFieldLanguage;
                drpModTransazOut.DataValueField = "IDtrns";
                drpModTransazOut.DataBind();


                #endregion

                #region "Dropdown HomePage"
                CaricadrpHomePage();
                #endregion


                #region "NuovoSito"
                // For a new ID, old folders and CSS rows for that ID are removed first;
                // CreateCssBasic copies CSS only when the site has none, so DeleteCssBasic has to
                // come before it.
                if (NuovoSito.Value == "1")
                {
                    DestroyFolderSite(Convert.ToInt32(hdnSiteID.Value));
                    DeleteCssBasic(hdnSiteID.Value);
                    BuildFolderSite(Convert.ToInt32(hdnSiteID.Value));
                    CreateCssBasic(hdnSiteID.Value);
                }
                else
                {
                    // Loads the stored record; ChangeSiteID set to "1" makes the block below run
                    // again on this same request, after the CSS dropdowns have been bound.
                    CaricaSitoEsistente();
                    ChangeSiteID.Value = "1";
                }
                #endregion
                // Load_CSS binds drpStileTabelle for type "1" and drpCssScroll for type "3"; the
                // other types reach no case in its switch.
                Load_CSS("0");
                Load_CSS("1");
                Load_CSS("2");
                Load_CSS("3");    
                // Defaults are loaded last so the CSS dropdowns already hold items when
                // PopolaCampi selects in them.
                if (NuovoSito.Value == "1") CaricaNuovoSito(false);
            }
            #endregion

            #region "Se cambia ID SITO ricarica le informazioni..."
            // Reloads the home page list, CSS lists and site fields in modify mode whenever
            // ChangeSiteID is "1", then clears the flag.
            if (ChangeSiteID.Value == "1")
            {
                if (NuovoSito.Value == "0")
                {
                    CaricadrpHomePage();
                    Load_CSS("0");
                    Load_CSS("1");
                    Load_CSS("2");
                    Load_CSS("3");
                    CaricaSitoEsistente();
                }
                ChangeSiteID.Value = "0";
            }
            // A posted SalvaPg of "1" runs the save during Page_Load; ButtonConfirms_Click sets it
            // back to "0".
            if (SalvaPg.Value == "1")
            {
               
                ButtonConfirms_Click();
            }
            // In new mode the folders are ensured on every request; BuildFolderSite only creates
            // what is missing.
            if (NuovoSito.Value == "1")
            {
                BuildFolderSite(Convert.ToInt32(hdnSiteID.Value));
            }
            // A posted DeletePath of "1" removes the site folder once and then clears the flag.
            if (DeletePath.Value =="1")
            {
                DestroyFolderSite(Convert.ToInt32(hdnSiteID.Value));
                DeletePath.Value = "0";
            }

            #endregion

            #region "TreeView"
            // TabSelection runs before the tree is built, so panel visibility follows
            // HiddenTabPressed on every request.
            TabSelection();
            IucTV.TreeView = IucTreeSite;
            IucTV.ClearTree();
            IucTV.DBConnection = objDatabase.GetCurrentConnection;
            IucTV.NoNegativePage = true;
            IucTV.LoadTree();  // Procedura di costruzione Tree Dinamicamente
            ArraySiteList.Value = IucTV.SiteNameListLoaded;
            // The node named in hdnSelectedNodeName wins; the client ID is used only when no name
            // was posted.
            if (hdnSelectedNodeName.Value != "")
            {
                IucTV.SelectNodeSite(hdnSelectedNodeName.Value);
            }
            else if (hdnSelectedNodeClientID.Value != "")
            {
                IucTV.SelectNode(hdnSelectedNodeClientID.Value);
            }
            IucTreeSite.Skin = strSiteStyle;
            drpAudio.Skin = strSiteStyle;
            drpAlign.Skin = strSiteStyle;
            drpStileTabelle.Skin = strSiteStyle;
            drpCssScroll.Skin = strSiteStyle;
            drpModTransazIn.Skin = strSiteStyle;
            drpModTransazOut.Skin = strSiteStyle;
            drpHomePage.Skin = strSiteStyle;
          
            #endregion    
            // Closing here ends the connection that every helper called above used.
            objDatabase.CloseConnection();
        }
        #endregion

        #region "Personal Functions"
           

        //Controllo estensione file audio
        protected bool Cntrl(string txtFile)
        {
            // Returns true when the file extension is in the ViewState list lblEstensioniC; each
            // comma-separated entry is compared, without regard to case, with the text after its
            // last "*.".
            string myString;
            int Index;
            string BindingsStr;
            string[] BindsSplit;
            int k;
            bool retVal;
            // Text after the last dot: "song.MP3" gives "MP3", and a name with no dot gives the
            // whole name, since LastIndexOf returns -1.
            myString = txtFile.Substring(txtFile.LastIndexOf(".") + 1);
            BindingsStr = (string)ViewState["lblEstensioniC"];
            BindsSplit = BindingsStr.Split(',');
            retVal = false;

            for (k = 0; k < BindsSplit.Length; k++)
            {
                // An entry " *.mp3" gives "mp3"; an entry without "*." loses its first character,
                // since -1 + 2 = 1, so "wav" becomes "av".
                if (myString.ToLower() == BindsSplit[k].Substring(BindsSplit[k].LastIndexOf("*.") + 2).ToLower())
                {
                    retVal = true;
                    break ;
                }
            }
            return retVal;

        }
        /// <summary>
        /// Fills the home page dropdown: first a "no value" row with ID -1 and sort key 0, then the
        /// current site's pages with FlagModifica not -1, sorted by title.
        /// </summary>
        protected void CaricadrpHomePage()
        {
            sb.Remove(0, sb.Length);
            // The placeholder row is selected from tabSUP_Testo where idtesto = 1, so it appears
            // only while that row exists.
            sb.Append("SELECT '" + strNessunValore + "' AS TitoloPagina, -1 AS IDPagina, 0 AS ord FROM tabSUP_Testo where idtesto = 1 UNION ");
            sb.Append("SELECT TitoloPagina, IDPagina, 1 AS ord FROM tabWRK_Pagina WHERE IDSito=" + hdnSiteID.Value + " AND FlagModifica <> -1 ORDER BY ord, TitoloPagina");
            OleDb.OleDbDataAdapter LocalOleAdapter = new OleDb.OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
            DataSet LocalDataSet = new DataSet();
            LocalOleAdapter.Fill(LocalDataSet);
            drpHomePage.DataSource = LocalDataSet;
            drpHomePage.DataTextField = "TitoloPagina";
            drpHomePage.DataValueField = "IDPagina";
            drpHomePage.DataBind();
        }
        protected void CaricaSitoEsistente()
        {

            //Carico i campi con le informazioni del sito Selezionato
            sb.Remove(0, sb.Length);
            // Column order is the contract with PopolaCampi, which reads by position from 0 (Nome)
            // to 25 (AlignVAlignCell); CaricaNuovoSito keeps the same 26 positions.
            sb.Append("SELECT Nome, Larghezza, Allineamento, DataCreazione, DataPrimaPubblicazione, ");
            sb.Append(" DataUltimaPubblicazione, DataModifica, TextFont, BackgroundAudio, AudioLoop, ");
            sb.Append(" StileCSSLink, StileCSSScrollBar, IDtrnsIn, ");
            sb.Append(" IDtrnsOut, TimetrnsEnter, TimetrnsExit, StileTabelle, PercorsoLocale, ");
            sb.Append(" IDHomePage, SetCaratteri, Descrizione, ParoleChiave, ");
            sb.Append(" Mail, Autore, Generatore, AlignVAlignCell ");
            sb.Append(" FROM tabWRK_Sito WHERE IDSito=");
            sb.Append(hdnSiteID.Value);

            // Counts the site's pages with FlagPubblicazione 0 as PAttive and 1 as PInattive;
            // other flag values fall in neither sum.
            string strPagineCalc = " SELECT SUM(iif(FlagPubblicazione = 0, 1, 0)) AS PAttive, "; 
            strPagineCalc = strPagineCalc + " SUM(iif(FlagPubblicazione = 1, 1, 0)) AS PInattive "; 
            strPagineCalc = strPagineCalc + " FROM tabWRK_Pagina " ;
            strPagineCalc = strPagineCalc + " WHERE FlagModifica <> -1 "; 
            strPagineCalc = strPagineCalc + " AND IDSito=" + hdnSiteID.Value ;

            PopolaCampi(sb.ToString(), strPagineCalc, true);
        }
        protected void CaricaNuovoSito(bool flgRipristina)
        {
            // Same 26 positions as CaricaSitoEsistente but read from the tabWRK_Sito_Default row
            // with IDSito 1; NULL fills the per-site columns and -1 gives no home page.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT null, Larghezza, Allineamento, null, null, ");
            sb.Append(" null, null, TextFont, null, null, ");
            sb.Append(" StileCSSLink, StileCSSScrollBar, IDtrnsIn, ");
            sb.Append(" IDtrnsOut, TimetrnsEnter, TimetrnsExit, StileTabelle, null, ");
            sb.Append(" -1, SetCaratteri, Descrizione, ");
            // The generator default is the application title with empty slots, put into the SQL as
            // a quoted literal.
            sb.Append(" ParoleChiave, Mail, Autore, '" + GetApplicationTitleGeneratore + "' AS Generatore, AlignVAlignCell ");
            sb.Append(" FROM tabWRK_Sito_Default where IDSito = 1 ");

            string strPagineCalc = " SELECT SUM(iif(FlagPubblicazione = 0, 1, 0)) AS PAttive, ";
            strPagineCalc = strPagineCalc + " SUM(iif(FlagPubblicazione = 1, 1, 0)) AS PInattive ";
            strPagineCalc = strPagineCalc + " FROM tabWRK_Pagina ";
            strPagineCalc = strPagineCalc + " WHERE FlagModifica <> -1 ";
            strPagineCalc = strPagineCalc + " AND IDSito=" + hdnSiteID.Value;
                    
            
            // flgRipristina is passed on inverted: a restore of defaults calls PopolaCampi with
            // false, so the creation, publication and modification dates on screen are kept.
            if (flgRipristina)
            {
                if (Request.QueryString["Type"] == "Modify")// Valorizzo i campi delle info della pagina...
                {
                    PopolaCampi(sb.ToString(), strPagineCalc, false);
                }
                else
                {
                    PopolaCampi(sb.ToString(), string.Empty, false);
                }
            }
            else
            {
                if (Request.QueryString["Type"] == "Modify")// Valorizzo i campi delle info della pagina...
                {
                    PopolaCampi(sb.ToString(), strPagineCalc, true);
                }
                else
                {
                    PopolaCampi(sb.ToString(), string.Empty, true);
                }

            }
        }
        protected void PopolaCampi(string qry, string CalcoloPagine, bool flgRipristina)
        {
            // Copies one result row into the form by position; the row can come from tabWRK_Sito
            // or from the defaults query, and the page counts are loaded afterwards when
            // CalcoloPagine is not empty.
            OleDb.OleDbDataReader drdPagina = objDatabase.ExecuteQuery(qry);
            try
            {
                while (drdPagina.Read())
                {
                    #region "Pagina Denominazione"
                    if (!drdPagina.IsDBNull(0))
                    {
                        txtNomed.Value = drdPagina.GetString(0);
                    }
                    if (!drdPagina.IsDBNull(1))
                    {
                        txtLarg.Value = drdPagina.GetString(1);
                    }
                    else
                    {
                        txtLarg.Value = "";
                    }

                    // A defaults query is recognised by its table name in the SQL text; its width
                    // goes to ViewState, where Page_Load reads strLarghezza on later requests.
                    if (qry.IndexOf("tabWRK_Sito_Default") > -1)
                    {
                        ViewState["strLarghezza"] = drdPagina.GetString(1);
                    }
                    // The selection loops move SelectedIndex until the value matches, so a stored
                    // value missing from the list leaves the last item selected.
                    if (!drdPagina.IsDBNull(2))
                    {
                        string strAllineamento = Convert.ToString(drdPagina.GetString(2));
                        for (int i = 0; i < drpAlign.Items.Count; i++)
                        {
                            drpAlign.SelectedIndex = i;
                            if (drpAlign.SelectedValue == strAllineamento)
                            {
                                break;

                            }
                        }
                    }
                    else
                    {
                        drpAlign.SelectedIndex = 0;
                    }
                    // The date labels are written only when flgRipristina is true; NULL dates
                    // become empty labels.
                    if (flgRipristina)
                    {
                        if (drdPagina.IsDBNull(3) == false)
                        {
                            lblDateCreazioneValue.Text = Convert.ToString(drdPagina.GetDateTime(3));
                        }
                        else
                        {
                            lblDateCreazioneValue.Text = "";
                        }
                        if (drdPagina.IsDBNull(4) == false)
                        {
                            lblPrimaPubValue.Text = Convert.ToString(drdPagina.GetDateTime(4));
                        }
                        else
                        {
                            lblPrimaPubValue.Text = "";
                        }
                        if (drdPagina.IsDBNull(5) == false)
                        {
                            lblUltimaPubValue.Text = Convert.ToString(drdPagina.GetDateTime(5));
                        }
                        else
                        {
                            lblUltimaPubValue.Text = "";
                        }
                        if (drdPagina.IsDBNull(6) == false)
                        {
                            lblModificaValue.Text = Convert.ToString(drdPagina.GetDateTime(6));
                        }
                        else
                        {
                            lblModificaValue.Text = "";
                        }
                    }

                    #endregion
                    #region "Pagina Proprietà"
                    string  strBackgroundAudio;
                    // An empty or NULL audio path is turned into the "no value" text so that it
                    // matches the first drpAudio item; hdnAudioPath changes only on a match.
                    if (drdPagina.IsDBNull(8) == false)
                    {
                        strBackgroundAudio = drdPagina.GetString(8);
                        if (strBackgroundAudio == "")
                        {
                            strBackgroundAudio = strNessunValore;
                        }
                    }
                    else
                    {
                        strBackgroundAudio = strNessunValore;
                    }

                    // drpAudio was filled earlier in Page_Load from the Media folder, so only
                    // files still present can be selected.
                    for (int i = 0; i < drpAudio.Items.Count; i++)
                    {
                        drpAudio.SelectedIndex = i;
                        if (drpAudio.Items[i].Value == strBackgroundAudio)
                        {
                            hdnAudioPath.Value = strBackgroundAudio;
                            break ;

                        }
                    }
                    
                    // AudioLoop 1 checks "Yes", 0 checks "No", and other values change nothing;
                    // NULL only unchecks "No".
                    if (!drdPagina.IsDBNull(9))
                    {
                        int intAudioLoop = drdPagina.GetInt32(9);
                        if (intAudioLoop == 1)
                        {
                            rdoRipetutoSi.Checked = true;
                            rdoRipetutoNo.Checked = false; 
                        }
                        else
                        {
                            if (intAudioLoop == 0)
                            {
                                rdoRipetutoNo.Checked = true;
                                rdoRipetutoSi.Checked = false; 
                            }
                        }
                    }
                    else
                    {
                        rdoRipetutoNo.Checked = false; 
                    }
                    // Scroll bar CSS ID from column 11 is compared as text with the drpCssScroll
                    // values filled by Load_CSS("3").
                    if (!drdPagina.IsDBNull(11))
                    {
                        int intStileBarraScorrimento = drdPagina.GetInt32(11);

                        for (int i = 0; i < drpCssScroll.Items.Count; i++)
                        {
                            drpCssScroll.SelectedIndex = i;
                            if (drpCssScroll.SelectedValue == intStileBarraScorrimento.ToString())
                            {
                                break ;

                            }
                        }
                    }
                    else
                    {
                        drpCssScroll.SelectedIndex = 0;
                    }

                    // A transition ID of 0 unchecks the box and selects the first item; any other
                    // ID checks it and selects the matching effect.
                    if (!drdPagina.IsDBNull(12))
                    {
                        int intModalitaTransIn = drdPagina.GetInt32(12);
                        if (intModalitaTransIn == 0)
                        {
                            chkEnter.Checked = false;
                        }
                        else
                        {
                            chkEnter.Checked = true;
                        }
                        if (intModalitaTransIn == 0)
                        {
                            drpModTransazIn.SelectedIndex = 0;
                        }
                        else
                        {
                            for (int i = 0; i < drpModTransazIn.Items.Count; i++)
                            {
                                drpModTransazIn.SelectedIndex = i;
                                if (drpModTransazIn.SelectedValue == intModalitaTransIn.ToString())
                                {
                                    break ;

                                }
                            }
                        }
                        // Called after the checkbox is set so the labels and time box are enabled
                        // or disabled to match; on NULL it still runs with the checkbox unchanged.
                        chkEnter_OnCheckedChanged();
                    }
                    else
                    {
                        drpModTransazIn.SelectedIndex = 0;
                        chkEnter_OnCheckedChanged();
                    }
                    if (!drdPagina.IsDBNull(13))
                    {
                        int intModalitaTransOut = drdPagina.GetInt32(13);
                        if (intModalitaTransOut == 0)
                        {
                            chkExit.Checked = false;
                        }
                        else
                        {
                            chkExit.Checked = true;
                        }
                        if (intModalitaTransOut == 0)
                        {
                            drpModTransazOut.SelectedIndex = 0;
                        }
                        else
                        {
                            for (int i = 0; i < drpModTransazOut.Items.Count; i++)
                            {
                                drpModTransazOut.SelectedIndex = i;
                                if (drpModTransazOut.SelectedValue == intModalitaTransOut.ToString())
                                {
                                    break ;
                                }
                            }
                        }
                        chkExit_OnCheckedChanged();
                    }
                    else
                    {
                        drpModTransazOut.SelectedIndex = 0;
                        chkExit_OnCheckedChanged();
                    }

                    // When the enter time is NULL the text box keeps its previous value.
                    if (!drdPagina.IsDBNull(14))
                    {
                        txtTimeEnter.Value = Convert.ToString(drdPagina.GetInt32(14));
                    }
                    // For the defaults query the enter time also becomes the ViewState transition
                    // time, which Page_Load reads into strTransTime on later requests.
                    if (qry.IndexOf("tabWRK_Sito_Default") > -1)
                    {
                        ViewState["strTransTime"] = txtTimeEnter.Value;
                    }
                    // Valorizza txtTimeExit da loading del sito oppure da loading di default
                    if (!drdPagina.IsDBNull(15))
                    {
                        // When the exit time is NULL, the exit box gets strTransTime as read in
                        // Page_Load.
                        txtTimeExit.Value = Convert.ToString(drdPagina.GetInt32(15));
                    }
                    else
                    {
                        txtTimeExit.Value = strTransTime;
                    }
                    

                    // Table style ID from column 16 is matched against drpStileTabelle, filled by
                    // Load_CSS("1").
                    if (!drdPagina.IsDBNull(16))
                    {
                        int intStileTabelle = drdPagina.GetInt32(16);

                        for (int i = 0; i < drpStileTabelle.Items.Count; i++)
                        {
                            drpStileTabelle.SelectedIndex = i;
                            if (drpStileTabelle.SelectedValue == intStileTabelle.ToString())
                            {
                                break ;

                            }
                        }
                    }
                    else
                    {
                        drpStileTabelle.SelectedIndex = 0;
                    }
                    #endregion
                    if (NuovoSito.Value == "1")
                    {
                        // Virtual folder of a new site: root "C:\www\app" (10 characters) and "/"
                        // mapped to "C:\www\" (7) give Substring(7) = "app", then "/app/File/S7/"
                        // once slashes are turned and the leading "/" is added.
                        string strServerMapPath = Server.MapPath("~").Substring(Server.MapPath("~").Length - (Server.MapPath("~").Length - Server.MapPath("/").Length)) + "\\File\\S" + hdnSiteID.Value;
                        strServerMapPath = strServerMapPath.Replace("\\", "/") + "/";
                        if (strServerMapPath.StartsWith("/") == false)
                        {
                            strServerMapPath = "/" + strServerMapPath;
                        }
                        lblSiteNamed.Value = strServerMapPath;
                    }
                    else
                    {
                        // An existing site keeps its stored local path; NULL leaves the field
                        // unchanged.
                        if (!drdPagina.IsDBNull(17))
                        {
                            lblSiteNamed.Value = drdPagina.GetString(17);
                        }
                    }

                    #region "Pagina Chiavi"
                    // Home page ID from column 18 is selected in the dropdown and saved in
                    // ViewState as oldHomePage; the defaults query gives "-1".
                    if (!drdPagina.IsDBNull(18))
                    {
                        int intHomePage = drdPagina.GetInt32(18);
                        for (int i = 0; i < drpHomePage.Items.Count; i++)
                        {
                            drpHomePage.SelectedIndex=i;
                            if (drpHomePage.SelectedValue == intHomePage.ToString())
                            {
                                break ;
                            }
                        }
                        // ButtonConfirms_Click compares this value with the chosen home page to
                        // decide whether to rebuild the site menu.
                        ViewState["oldHomePage"] = intHomePage.ToString();
                    }
                    if (!drdPagina.IsDBNull(20))
                    {
                        txtlblDescrizione.Value = drdPagina.GetString(20);
                    }
                    
                    if (!drdPagina.IsDBNull(21))
                    {
                        txtInfoPChiave.Value = drdPagina.GetString(21);
                    }
                    if (!drdPagina.IsDBNull(22))
                    {
                        txtlblMail.Value = drdPagina.GetString(22);
                    }
                    if (!drdPagina.IsDBNull(23))
                    {
                        txtlblAutore.Value = drdPagina.GetString(23);
                    }
                    if (!drdPagina.IsDBNull(24))
                    {
                        txtGenerator.Value = drdPagina.GetString(24);
                    }
                    
                    
                    if (!drdPagina.IsDBNull(25))
                    {
                        hdnAlignVAlignCell.Value = drdPagina.GetString(25);
                    }
                    else
                    {
                        hdnAlignVAlignCell.Value = "";
                    }

                    #endregion

                }
                // The reader is closed on both the normal and the exception path; after an
                // exception, fields not yet reached keep their old values.
                drdPagina.Close();
                drdPagina.Dispose();
            }
            catch
            {
                drdPagina.Close();
                drdPagina.Dispose();
            }

            // An empty CalcoloPagine (new mode) sets all three counters to "0" without a query.
            if (CalcoloPagine != string.Empty)
            {
                drdPagina = objDatabase.ExecuteQuery(CalcoloPagine);
                try
                {
                    while (drdPagina.Read())
                    {
                        int intLblPagAttiveValue = 0;
                        if (!drdPagina.IsDBNull(0))
                        {
                            // The SUM values are read with GetDouble; 3 pages with flag 0 and 2
                            // with flag 1 show 3 and 2, and the total is 5.
                            lblPagAttiveValue.Text = Convert.ToString(Convert.ToInt32(drdPagina.GetDouble(0)));
                            intLblPagAttiveValue = intLblPagAttiveValue + Convert.ToInt32(drdPagina.GetDouble(0));
                        }
                        else
                        {
                            lblPagAttiveValue.Text = "0";
                        }
                        if (!drdPagina.IsDBNull(1))
                        {
                            lblPagInattiveValue.Text = Convert.ToString(Convert.ToInt32(drdPagina.GetDouble(1)));
                            intLblPagAttiveValue = intLblPagAttiveValue + Convert.ToInt32(drdPagina.GetDouble(1));
                        }
                        else
                        {
                            lblPagInattiveValue.Text = "0";
                        }
                        // The total is the sum of the two non-NULL counts; a site with no pages
                        // gives NULL sums, so "0", "0", "0".
                        lblPagTotValue.Text = Convert.ToString(intLblPagAttiveValue);
                    }
                }
                catch
                {
                    // On a read error the counters are reset to "0".
                    drdPagina.Close();
                    lblPagAttiveValue.Text = "0";
                    lblPagInattiveValue.Text = "0";
                    lblPagTotValue.Text = "0";
                }
                drdPagina.Close();
            }
            else
            {
                lblPagAttiveValue.Text = "0";
                lblPagInattiveValue.Text = "0";
                lblPagTotValue.Text = "0";
            }
        }
        protected void ButtonConfirms_Click()
        {
            // "Restore defaults" is unticked and the default values are loaded into the form
            // before validation, so the defaults are what gets saved.
            if (chkRipristina.Checked == true)
            {
                chkRipristina.Checked = !chkRipristina.Checked;
                CaricaNuovoSito(true);
            }
            #region "Controlli"
            // Every check runs even after one fails, so several alerts can be written; the save
            // happens only if none failed.
            bool blnControll = true;

            if (chkEnter.Checked == true)
            {
                if (ControlNullValue(lblTimeEnter.Text + " " + lblchkEnter.Text, txtTimeEnter.Value, false, false))
                {
                    blnControll = false;
                }
            }
            if (chkExit.Checked == true)
            {
                if (ControlNullValue(lblTimeExit.Text + " " + lblchkExit.Text, txtTimeExit.Value, false, false))
                {
                    blnControll = false;
                }
            }
            if (ControlNullValue(lblNomed.Text, txtNomed.Value, false, true))
            {
                blnControll = false;
            }

            // The name is passed with doubled quotes, so ControlTitleSite can put it straight into
            // its SQL literal.
            if (ControlTitleSite(txtNomed.Value.Replace("'", "''"), hdnSiteID.Value) == true)
            {
                blnControll = false;
            }
            if (blnControll == true)
            {
                #region"Valorizzo Parametri"

                //Pagina Denominazione
                string strNome = txtNomed.Value.Replace("'", "''");
                // Text fields have quotes doubled first and are then cut to 255 characters, so the
                // limit counts the escaped text.
                if (strNome.Length > 255)
                {
                    strNome = strNome.Substring(0, 255);
                }
                string strLarghezzaPagina = txtLarg.Value.Replace("'", "''");

                string strTipoAllineamento = nvl(drpAlign.SelectedValue, "").Replace("'", "''");
              
                // Pagina Proprietà
                string strStileLink = "0";  // Gestito nell'apposita maschera
                // Choosing the "no value" item stores an empty audio path.
                string strBackgroundAudio;
                if (drpAudio.SelectedValue == strNessunValore)
                {
                    strBackgroundAudio = "";
                }
                else
                {
                    strBackgroundAudio = drpAudio.SelectedValue.Replace("'", "''");
                }

                string strStatoAudio = string.Empty;
                if (rdoRipetutoSi.Checked == true)
                {
                    strStatoAudio = "1";
                }
                else
                {
                    strStatoAudio = "0";
                }
                // strBarraScorrimento is always "0" and goes into the TextFont column; the scroll
                // bar CSS ID comes from drpCssScroll.
                string strBarraScorrimento = "0";
                string strSelectedCSSBarrascorrimento = drpCssScroll.SelectedValue;
                string strStileTabelle = drpStileTabelle.SelectedValue;
                // Effetti Transizione Di In e di Out
                string strModalitaTransIn = string.Empty;
                string strTempoTransIn = string.Empty;
                // With the enter effect unticked, mode "0" is saved and the time is the typed
                // value or strTransTime; the exit block below works the same way.
                if (chkEnter.Checked == true)
                {
                    strModalitaTransIn = drpModTransazIn.SelectedValue;
                    strTempoTransIn = txtTimeEnter.Value;
                }
                else
                {
                    strModalitaTransIn = "0";
                    if (txtTimeEnter.Value == "" || txtTimeEnter.Value == null)
                    {
                        strTempoTransIn = strTransTime;
                    }
                    else
                    {
                        strTempoTransIn = txtTimeEnter.Value;
                    }
                }

                string strModalitaTransOut = string.Empty;
                string strTempoTransOut = string.Empty;
                if (chkExit.Checked == true)
                {
                    strModalitaTransOut = drpModTransazOut.SelectedValue;
                    strTempoTransOut = txtTimeExit.Value;
                }
                else
                {
                    strModalitaTransOut = "0";
                    if (txtTimeExit.Value == "" || txtTimeExit.Value == null)
                    {
                        strTempoTransOut = strTransTime;
                    }
                    else
                    {
                        strTempoTransOut = txtTimeExit.Value;
                    }
                }
                // Pagina Chiave
                string strHomePage = drpHomePage.SelectedValue;
                // Fixed value written to SetCaratteri on every save, markers and all, whatever the
                // stored value was.
                string strMetatag = "**1META HTTP-EQUIV=**2Content-Type**2 CONTENT=**2text/html; charset=UTF-8**2**3";
                string strDescrizione = txtlblDescrizione.Value.Replace("'", "''");
                if (strDescrizione.Length > 255)
                {
                    strDescrizione = strDescrizione.Substring(0, 255);
                }

                string strInfoParoleChiave = txtInfoPChiave.Value.Replace("'", "''");
                // Keywords have their own 60000-character limit, much larger than the 255 used for
                // the other text fields.
                if (strInfoParoleChiave.Length > 60000)
                {
                    strInfoParoleChiave = strInfoParoleChiave.Substring(0, 60000);
                }
                string strMailWeb = txtlblMail.Value.Replace("'", "''");
                if (strMailWeb.Length > 255)
                {
                    strMailWeb = strMailWeb.Substring(0, 255);
                }
                string strAutore = txtlblAutore.Value.Replace("'", "''");
                if (strAutore.Length > 255)
                {
                    strAutore = strAutore.Substring(0, 255);
                }
                string strGenerator = txtGenerator.Value.Replace("'", "''");
                if (strGenerator.Length > 255)
                {
                    strGenerator = strGenerator.Substring(0, 255);
                }
                string strAlignVAlignCell = hdnAlignVAlignCell.Value.Replace("'", "''");
                #endregion
                #region"Insert o Update Pagina"
                // The connection string is set again here, but the command below uses the
                // connection opened in Page_Load.
                objApplication.ApplicationPath = Server.MapPath("~");
                objDatabase.ConnectionString = objApplication.ConnectionString;

                //Controllo campi chiave e di testo
                if (strNome != "" )
                {
                    // This local buffer hides the shared field sb, so building the insert or
                    // update does not touch the text in that field.
                    StringBuilder sb = new StringBuilder();
                    DateTime dteNow = DateTime.Now;
                    // Dates go into the SQL as text in "dd/MM/yyyy HH:mm:ss" format, with day
                    // first.
                    string strdteNow = dteNow.ToString("dd/MM/yyyy HH:mm:ss");
                    if (NuovoSito.Value == "1")
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append("INSERT INTO tabWRK_Sito (IDSito,Nome,Allineamento,DataCreazione,");
                        sb.Append("Larghezza,TextFont,BackgroundAudio,AudioLoop,StileCSSLink,StileCSSScrollBar,");
                        sb.Append("StileTabelle,FlagModifica,IDtrnsIn,IDtrnsOut, ");
                        sb.Append("TimetrnsEnter,TimetrnsExit,PercorsoLocale,IDHomePage,SetCaratteri,Descrizione,ParoleChiave");
                        sb.Append(",Mail,Autore,Generatore,AlignVAlignCell,flgSito) VALUES (");

                        // The VALUES order must follow the column list above: IDSito, Nome,
                        // Allineamento, DataCreazione, Larghezza, TextFont and so on up to
                        // flgSito.
                        sb.Append(hdnSiteID.Value + ",'");
                        sb.Append(strNome + "','");
                        sb.Append(strTipoAllineamento + "','");
                        sb.Append(strdteNow + "','");
                        sb.Append(strLarghezzaPagina + "',");


                        sb.Append(nvl(strBarraScorrimento, "0") + ",'");
                        sb.Append(strBackgroundAudio + "',");
                        sb.Append(nvl(strStatoAudio, "0") + ",");
                        sb.Append(nvl(strStileLink, "0") + ",");
                        sb.Append(nvl(strSelectedCSSBarrascorrimento, "0") + ",");
                        sb.Append(nvl(strStileTabelle, "0") + ",");
                        // New rows get FlagModifica 2 and flgSito 0; an update sets FlagModifica
                        // to 1.
                        sb.Append("2,");
                        sb.Append(nvl(strModalitaTransIn, "0") + ",");
                        sb.Append(nvl(strModalitaTransOut, "0") + ",");
                        // The two "?" placeholders take TimetrnsEnter and TimetrnsExit from
                        // parameters added in that order, since OleDb binds "?" by position.
                        sb.Append("?,");
                        sb.Append("?,'");
                        sb.Append(lblSiteNamed.Value.Replace("'", "''") + "',");
                        sb.Append(nvl(strHomePage, "-1") + ",'");
                        sb.Append(strMetatag + "','");
                        sb.Append(strDescrizione + "','");
                        sb.Append(strInfoParoleChiave + "','");
                        sb.Append(strMailWeb + "','");
                        sb.Append(strAutore + "','");
                        sb.Append(strGenerator + "','");
                        sb.Append(strAlignVAlignCell + "',");
                        sb.Append("0");
                        sb.Append(")");
                        NuovoSito.Value = "1";
                       
                    }
                    else
                    {
                        //Update del sito
                        sb.Remove(0, sb.Length);
                        // The update rewrites every column the form edits plus DataModifica, and
                        // leaves DataCreazione and the publication dates as they are.
                        sb.Append("UPDATE tabWRK_Sito SET ");
                        sb.Append("Nome='");
                        sb.Append(strNome);
                        sb.Append("', Allineamento='");
                        sb.Append(strTipoAllineamento);
                        sb.Append("', DataModifica='");
                        sb.Append(strdteNow);
                        sb.Append("'");
                        sb.Append(", Larghezza='");
                        sb.Append(strLarghezzaPagina);
                        sb.Append("', TextFont=");
                        sb.Append(nvl(strBarraScorrimento, "0"));
                        sb.Append(", BackgroundAudio='");
                        sb.Append(strBackgroundAudio);
                        sb.Append("', AudioLoop=");
                        sb.Append(nvl(strStatoAudio, "0"));
                        sb.Append(", StileCSSLink=");
                        sb.Append(nvl(strStileLink, "0"));
                        sb.Append(", StileCSSScrollBar=");
                        sb.Append(nvl(strSelectedCSSBarrascorrimento, "0"));
                        sb.Append(", StileTabelle=");
                        sb.Append(nvl(strStileTabelle, "0"));
                        sb.Append(", FlagModifica=1");
                        sb.Append(", IDtrnsIn =");
                        sb.Append(nvl(strModalitaTransIn, "0"));
                        sb.Append(", IDtrnsOut =");
                        sb.Append(nvl(strModalitaTransOut, "0"));
                        sb.Append(", TimetrnsEnter =");
                        sb.Append("?");
                        sb.Append(", TimetrnsExit =");
                        sb.Append("?");
                        sb.Append(", PercorsoLocale='");
                        sb.Append(lblSiteNamed.Value.Replace("'", "''"));
                        sb.Append("', IDHomePage=");
                        sb.Append(nvl(strHomePage, "-1"));
                        sb.Append(", SetCaratteri='");
                        sb.Append(strMetatag);
                        sb.Append("', Descrizione='");
                        sb.Append(strDescrizione);
                        sb.Append("', ParoleChiave='");
                        sb.Append(strInfoParoleChiave);
                        sb.Append("', Mail='");
                        sb.Append(strMailWeb);
                        sb.Append("', Autore='");
                        sb.Append(strAutore);
                        sb.Append("', Generatore='");
                        sb.Append(strGenerator + "'");
                        sb.Append(", AlignVAlignCell='");
                        sb.Append(strAlignVAlignCell + "'");
                        sb.Append(" WHERE IDSito=");
                        sb.Append(hdnSiteID.Value);

                    }
                    try
                    {
                        // I tempi di transizione sono parametri interi: un testo non numerico non entra nella SQL
                        OleDb.OleDbCommand cmdSito = new OleDb.OleDbCommand(sb.ToString(), objDatabase.GetCurrentConnection);
                        // An empty time falls back to strTransTime before Convert.ToInt32; text
                        // that is not a number throws, and the catch below shows it as an alert.
                        cmdSito.Parameters.AddWithValue("?", Convert.ToInt32(nvl(strTempoTransIn, strTransTime)));
                        cmdSito.Parameters.AddWithValue("?", Convert.ToInt32(nvl(strTempoTransOut, strTransTime)));
                        cmdSito.ExecuteNonQuery();
                        try
                        {
                            // After a successful save the site's tabWRK_FTP rows are deleted; a
                            // failure here is ignored.
                            string strDelPath = "DELETE FROM tabWRK_FTP WHERE IDSito=" + hdnSiteID.Value;
                            objDatabase.ExecuteNonQuery(strDelPath);
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception err)
                    {
                        Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(err.Message) + "\")</script>");
                    }

                    // For a new site with no home page, ViewState holds "-1" and the choice is
                    // "-1", so the menu is not touched.
                    oldHomePage = (string)ViewState["oldHomePage"];
                    string strIDHomePage = nvl(strHomePage, "-1");
                    if (oldHomePage != strIDHomePage)
                    {

                        // When the home page changed, every menu entry of every menu of the site
                        // is deleted, then the menus themselves.
                        string strsqlMenu = "SELECT IDMenu FROM tabWRK_Menu WHERE IDSito = " + hdnSiteID.Value;
                        OleDb.OleDbDataReader drdMenu = objDatabase.ExecuteQuery(strsqlMenu);

                        while (drdMenu.Read())
                        {

                            if (!drdMenu.IsDBNull(0))
                            {

                                string strsqlDelVociMenu = "DELETE FROM tabWRK_VoceMenu WHERE IDMenu=" + Convert.ToString(drdMenu.GetInt32(0));
                                objDatabase.ExecuteNonQuery(strsqlDelVociMenu);

                            }
                        }
                        drdMenu.Close();
                        drdMenu.Dispose();
                        strsqlMenu = "DELETE FROM tabWRK_Menu WHERE IDSito = " + hdnSiteID.Value;
                        objDatabase.ExecuteNonQuery(strsqlMenu);


                        // Only a real page (not "-1") gets a new menu with a single entry pointing
                        // to it.
                        if (strIDHomePage != "-1")
                        {
                            // New IDs are the table maximum plus one, taken from GetMaxValue; the
                            // menu and the entry each take their own.
                            int int_MaxMenu = objDatabase.GetMaxValue("tabWRK_Menu", "IDMenu");
                            int IDMenu = int_MaxMenu + 1;

                            string strpagename = "SELECT TitoloPagina FROM tabWRK_Pagina WHERE IDSito=" + hdnSiteID.Value + " AND IDPagina=" + strIDHomePage;
                            string scriptMenu = (string)objDatabase.ExecuteScalar(strpagename);
                            scriptMenu = scriptMenu.Replace("'", "''");

                            DateTime dteNowMenu = DateTime.Now;
                            string strdteNowMenu = dteNowMenu.ToString("dd/MM/yyyy HH:mm:ss");

                            //Insert nuovo menu
                            string strInsMenu = "INSERT INTO tabWRK_Menu(IDMenu,IDSito,Nome,StileMenu,Orientamento,FlagModifica,DataModifica,FlagTendina,"
                                             + "FlagTooltip,FlagInserisciAutomaticamente) VALUES(" + Convert.ToString(IDMenu) + "," + hdnSiteID.Value + ",'" + scriptMenu + "','',0,2,'"
                                             + strdteNowMenu + "',0,0,0)";
                            objDatabase.ExecuteNonQuery(strInsMenu);

                            //Insert nuova Voce
                            int int_MaxVMenu = objDatabase.GetMaxValue("tabWRK_VoceMenu", "IDNode");
                            int IDVoceMenu = int_MaxVMenu + 1;
                            // Navigation script stored as the entry URL: site 7 and page 12 give
                            // window.location("Default.aspx?IDSito=7&IDPagina=12");
                            string scriptUrl = "window.location(\"Default.aspx?IDSito="
                                             + hdnSiteID.Value + "&IDPagina=" + strIDHomePage + "\");";
                            string strInsMenuVoc = "INSERT INTO tabWRK_VoceMenu(IDNode,IDMenu,VoceNode,IDNodePadre,IDPagina,URL,Target) VALUES("
                                              + Convert.ToString(IDVoceMenu) + "," + Convert.ToString(IDMenu) + ",'" + scriptMenu + "',null,"
                                              + strIDHomePage + ",'" + scriptUrl.Replace("'", "''") + "',null)";
                            objDatabase.ExecuteNonQuery(strInsMenuVoc);


                        }
                    }
                    // ClosePage is set to "1" and the modification date label shows the save time.
                    ClosePage.Value = "1";
                    lblModificaValue.Text = strdteNow;
                }
                #endregion
            }
            #endregion 

            // The save flag is cleared even when validation failed, so the next postback does not
            // save again by itself.
            SalvaPg.Value = "0";
        }
        protected string RitornaNuovoSiteID()
        {
            // Next site ID is the largest existing IDSito plus one; the iif gives -1 on an empty
            // table, which becomes "1". With a maximum of 7 the result is "8".
            string strReturn = string.Empty;
            sb.Remove(0, sb.Length);
            sb.Append("SELECT iif(max(tabWRK_Sito.IDSito) is null, -1, max(tabWRK_Sito.IDSito)) FROM tabWRK_Sito ");
            strReturn = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
            if (strReturn != "-1")
            {
                strReturn = Convert.ToString((Convert.ToInt32(strReturn) + 1));
            }
            else
            {
                strReturn = "1";
            }

            return strReturn;
        }
        protected void BuildFolderSite(int IDSite)
        {
            // Creates File\S<id> under the application root and its Link, Media and Templates
            // subfolders; each one is created only if missing.
            string absPath = string.Empty;
            string strRet;
            string strFolderSite;
            DirectoryInfo objDirFolderSite;
            string strFolderSites;
            DirectoryInfo objDirFolderSites;
            string strFolderMedia;
            DirectoryInfo objDirFolderMedia;
            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                absPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                absPath = Server.MapPath("~");
            }
            // For site 7 and root "C:\app" this gives "C:\app\File\S7", the same folder whose
            // Media subfolder Page_Load lists.
            strRet = absPath + "\\File\\S" + IDSite;
            DirectoryInfo objDirSite = new DirectoryInfo(strRet);
            if (objDirSite.Exists == false)
            {
                objDirSite.Create();
            }
            strFolderSite = absPath + "\\File\\S" + IDSite + "\\Link";
            objDirFolderSite = new DirectoryInfo(strFolderSite);
            if (objDirFolderSite.Exists == false)
            {
                objDirFolderSite.Create();
            }

            strFolderSites = absPath + "\\File\\S" + IDSite + "\\Media";
            objDirFolderSites = new DirectoryInfo(strFolderSites);
            if (objDirFolderSites.Exists == false)
            {
                objDirFolderSites.Create();
            }

            strFolderMedia = absPath + "\\File\\S" + IDSite + "\\Templates";
            objDirFolderMedia = new DirectoryInfo(strFolderMedia);
            if (objDirFolderMedia.Exists == false)
            {
                objDirFolderMedia.Create();
            }
        }
        protected void DestroyFolderSite(int IDSite)
        {
            // Removes the File\S<id> folder when it exists, using the same trimmed root as
            // BuildFolderSite.
            string absPath = string.Empty;
            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                absPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                absPath = Server.MapPath("~");
            }

            string strRet = absPath + "\\File\\S" + IDSite;
            DirectoryInfo objDirSite = new DirectoryInfo(strRet);
            if (objDirSite.Exists == true)
            {
                // Deletion goes through ManageDelete.DeleteDirectory with the folder's full path
                // and true.
                ManageDelete m_ManageDelete = new ManageDelete();
                m_ManageDelete.DeleteDirectory(objDirSite.FullName, true);
            }
        }
        protected void DeleteCssBasic(string IDSite)
        {
            // Nothing is deleted for an empty or null ID.
            if (IDSite != null && IDSite != "" && IDSite != string.Empty)
            {
                // Property rows are deleted first because they are found through a join on
                // tabWRK_CSS; once the CSS rows were gone, the join would match nothing.
                string sql = "DELETE tabJOI_ProprietaCSS_CSS.*  FROM tabWRK_CSS INNER JOIN tabJOI_ProprietaCSS_CSS ON tabWRK_CSS.IDCSS = tabJOI_ProprietaCSS_CSS.IDCSS  "
                           + "WHERE (((tabWRK_CSS.IDSito)=" + IDSite + "))";
                objDatabase.ExecuteNonQuery(sql);
                sql = "DELETE FROM tabWRK_CSS WHERE IDSito=" + IDSite;
                objDatabase.ExecuteNonQuery(sql);
            }
        }
        protected void CreateCssBasic(string IDSite)
        {
            // Runs only when the site has no CSS rows; iif turns a NULL maximum into 0, so a
            // maximum of 0 is the only case that copies.
            int intMaxIDCCS = (int)objDatabase.ExecuteScalar("SELECT iif(max(IDCSS) is null, 0, max(IDCSS)) FROM tabWRK_CSS WHERE IDSito="+IDSite);
            if (intMaxIDCCS == 0)
            {
                string sqlCSS = "SELECT IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,"
                              + "FlagTipoCSS,IDUser,FlagSemplificato FROM tabWRK_CSSCondivisi WHERE FlagNewSite=1";
                string sqlProp = "SELECT IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink,"
                               + "FlagTipoCss,IDUser FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS=";
                // New IDCSS values continue from the global maximum: with a maximum of 40 and two
                // shared styles, they get 41 and 42.
                int intMaxID = (int)objDatabase.ExecuteScalar("SELECT iif(max(IDCSS) is null, 0, max(IDCSS)) FROM tabWRK_CSS");
                // FILTRO AGGIUNTO PER VERIFICARE L'URL SU CUI AGGIUNGERE LA FOLDER

                string str_url = Request.ServerVariables["URL"];
                // Prefix of the request URL before the dialog path:
                // "/app/SymeZaControls/Program/Dialogs/CreateModifySite.aspx" gives "app" after
                // trimming slashes; when the dialog path is absent, str_url stays the whole
                // request URL.
                int index = str_url.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/createmodifysite.aspx");
                if (index > -1)
                {
                    str_url = str_url.Substring(0, index);
                    if (str_url.StartsWith("/") == true || str_url.StartsWith("\\") == true)
                    {
                        str_url = str_url.Substring(1);
                    }
                    if (str_url.EndsWith("/") == true || str_url.EndsWith("\\") == true)
                    {
                        str_url = str_url.Substring(0, str_url.Length - 1);
                    }
                }
                string absPath = string.Empty;
                if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
                {
                    absPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
                }
                else
                {
                    absPath = Server.MapPath("~");
                }

                // Each shared style flagged FlagNewSite=1 is copied to the site with FlagModifica
                // 2, and its properties are copied under the new ID.
                OleDb.OleDbDataReader drdCSS = objDatabase.ExecuteQuery(sqlCSS);
                while (drdCSS.Read())
                {
                    // The counter moves before each insert, so the property rows below use the
                    // same intMaxID as their style.
                    intMaxID++;
                    string sql = "INSERT INTO tabWRK_CSS(IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS,IDUser,FlagSemplificato) VALUES (" + intMaxID + "," + nvl(drdCSS, 1, "str") + "," + IDSite
                               + ",2," + nvl(drdCSS, 4, "str") + "," + nvl(drdCSS, 5, "int") + "," + nvl(drdCSS, 6, "int") + "," + nvl(drdCSS, 7, "int") + ")";
                    objDatabase.ExecuteNonQuery(sql);
                    if (!drdCSS.IsDBNull(0))
                    {
                        OleDb.OleDbDataReader drdProp = objDatabase.ExecuteQuery(sqlProp + drdCSS.GetInt32(0));
                        string sBackStyleGlobalVar;
                        while (drdProp.Read())
                        {
                            string sValore = nvl(drdProp, 2, "str");
                            // Property 15 values containing both "File" and "Media" are pointed at
                            // the new site's Media folder; other values are copied as nvl gives
                            // them.
                            if (!drdProp.IsDBNull(0) && drdProp.GetInt32(0) == 15 && !drdProp.IsDBNull(2))
                            {
                                sBackStyleGlobalVar = drdProp.GetString(2);
                                if (sBackStyleGlobalVar.IndexOf("File") > -1 && sBackStyleGlobalVar.IndexOf("Media") > -1)
                                {
                                    if (str_url != "" && str_url != null && str_url != string.Empty)
                                    {
                                        // "x/File/S1/Media/bg.gif" becomes
                                        // "/app/File/S7/Media/bg.gif" for site 7: everything from
                                        // "Media" on is kept and the site folder is put before it.
                                        sBackStyleGlobalVar = "/" + str_url + "/File/S" + IDSite + "/" + sBackStyleGlobalVar.Substring(sBackStyleGlobalVar.IndexOf("Media"));
                                    }
                                    else
                                    {
                                        sBackStyleGlobalVar = "/File/S" + IDSite + "/" + sBackStyleGlobalVar.Substring(sBackStyleGlobalVar.IndexOf("Media"));
                                    }
                                    sValore = "'" + sBackStyleGlobalVar.Replace("'", "''") + "'";
                                }
                            }
                            string sqlProp1 = "INSERT INTO tabJOI_ProprietaCSS_CSS(IDProprietaCSS,IDCSS,Valore,FlagModifica,DataModifica,FlagStatoLink,FlagTipoCss,IDUser) "
                                            + "VALUES (" + nvl(drdProp, 0, "int") + "," + intMaxID + "," + sValore + ",2," + nvl(drdProp, 4, "str") + "," + nvl(drdProp, 5, "int")
                                            + "," + nvl(drdProp, 6, "int") + "," + nvl(drdProp, 7, "int") + ")";
                            objDatabase.ExecuteNonQuery(sqlProp1);
                        }
                        drdProp.Close();
                        drdProp.Dispose();
                    }
                    if (!drdCSS.IsDBNull(1))
                    {
                        // Images from StyleImg\0_<style title> are copied into the site's Media
                        // folder; CopyTo does not overwrite, so files already there throw and are
                        // skipped by the empty catch.
                        if (System.IO.Directory.Exists(absPath + "\\StyleImg\\" + "0_" + drdCSS.GetString(1)) == true)
                        {

                            try
                            {
                                System.IO.DirectoryInfo objdirStyleImgOld;
                                objdirStyleImgOld = new System.IO.DirectoryInfo(absPath + "\\StyleImg\\" + "0_" + drdCSS.GetString(1));
                                System.IO.FileInfo[] filesStyleImgOld;
                                filesStyleImgOld = objdirStyleImgOld.GetFiles();
                                for (int i = 0; i < filesStyleImgOld.Length; i++)
                                {
                                    try
                                    {
                                        System.IO.FileInfo objFileImage = filesStyleImgOld[i];
                                        objFileImage.CopyTo(absPath + "\\File\\S" + IDSite + "\\Media\\" + filesStyleImgOld[i].Name);

                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }

                        }
                    }

                    if (!drdCSS.IsDBNull(5))
                    {
                        // Styles with FlagTipoCSS 4 also get a menu.css under
                        // Menu\Schemes\<title>\NormeLor\styles, built by ManageFileCss for the new
                        // CSS ID.
                        if (drdCSS.GetInt32(5) == 4)
                        {
                            string strDirectory = "\\SymeZaControls\\Menu\\Schemes\\" + drdCSS.GetString(1);
                            string strID = intMaxID.ToString();
                            if (strID != string.Empty && strID != "" && strID != null)
                            {
                                try
                                {
                                    #region "Create menu file css path"
                                    try
                                    {
                                        // Each folder level is created on its own; a failure is
                                        // ignored and the file creation below is still tried.
                                        if (Directory.Exists(absPath + strDirectory) == false) Directory.CreateDirectory(absPath + strDirectory);
                                    }
                                    catch { }
                                    try
                                    {
                                        if (Directory.Exists(absPath + strDirectory + "\\NormeLor") == false) Directory.CreateDirectory(absPath + strDirectory + "\\NormeLor");
                                    }
                                    catch { }
                                    try
                                    {
                                        if (Directory.Exists(absPath + strDirectory + "\\NormeLor\\styles") == false) Directory.CreateDirectory(absPath + strDirectory + "\\NormeLor\\styles");
                                    }
                                    catch { }
                                    #endregion
                                    ManageFileCss objFileCss = new ManageFileCss(Resources.Resource.ConnectionString);
                                    // Slashes in the path are turned into backslashes before the
                                    // file is written.
                                    objFileCss.CreateMenuCssFile((absPath + strDirectory + "\\NormeLor\\styles\\menu.css").Replace("/", "\\"), strID, objDatabase, IDSite, str_url);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                }
                drdCSS.Close();
                drdCSS.Dispose();
            }
        }
        public string nvl(OleDb.OleDbDataReader ReadTableFrom, int idx, string type)
        {
            // Turns a reader column into SQL literal text: "int" gives the raw value, "str" gives
            // a quoted string with quotes doubled ("O'Hara" becomes 'O''Hara'), and "dta" gives a
            // quoted day-first date.
            string ret = "";
            if (ReadTableFrom.IsDBNull(idx))
            {
                switch (type)
                {
                    case "int":
                        ret = "null";
                        break;
                    case "str":
                        ret = "''";
                        break;
                    case "dta":
                        ret = "null";
                        break;

                }
            }
            else
            {
                // NULL columns give "null" for int and dta and '' for str; a type with no case
                // gives an empty string in either branch.
                switch (type)
                {
                    case "int":
                        ret = Convert.ToString(ReadTableFrom.GetValue(idx));
                        break;
                    case "str":
                        ret = "'" + ReadTableFrom.GetString(idx).Replace("'", "''") + "'";
                        break;
                    case "dta":
                        DateTime dtePubblicazione;
                        dtePubblicazione = (DateTime)ReadTableFrom.GetDateTime(idx);
                        ret = "'" + dtePubblicazione.ToString("dd/MM/yyyy HH:mm:ss") + "'";
                        break;
                }
            }
            return ret;
        }
        private string nvl(string val, string repl)
        {
            // Null or empty gives the replacement, so an empty dropdown value becomes "0" or "-1"
            // in the SQL.
            if (val == null || val == string.Empty)
            {
                return repl;
            }
            else
            {
                return val;
            }
        }
        #endregion
        #region "Eventi Controlli Pagina"
            /// <summary>
            /// Enables the enter label, the duration label and the time box only while chkEnter is
            /// ticked; PopolaCampi calls it after setting the checkbox.
            /// </summary>
            protected void chkEnter_OnCheckedChanged()
            {
                if (chkEnter.Checked == true)
                {
                    lblchkEnter.Enabled = true;
                    lblTimeEnter.Enabled = true;
                    txtTimeEnter.Disabled = false;
                }
                else
                {
                    lblchkEnter.Enabled = false;
                    lblTimeEnter.Enabled = false;
                    txtTimeEnter.Disabled = true;
                }
            }
            /// <summary>
            /// Same as the enter version, for chkExit and the exit time.
            /// </summary>
            protected void chkExit_OnCheckedChanged()
            {
                if (chkExit.Checked == true)
                {
                    lblchkExit.Enabled = true;
                    lblTimeExit.Enabled = true;
                    txtTimeExit.Disabled = false;
                }
                else
                {
                    lblchkExit.Enabled = false;
                    lblTimeExit.Enabled = false;
                    txtTimeExit.Disabled = true;
                }
            }
        #endregion

        #region "Control"
        protected bool ControlTimeValue(string strNumber)
        {
            // Only digits pass; "" passes the pattern but Convert.ToInt32 throws, so it returns
            // false, as do values outside 0 to 100 such as "101" and digit strings too long for
            // Int32.
            System.Text.RegularExpressions.Regex objInt = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");// check for any characters
            if (!objInt.IsMatch(strNumber))
                // if it is not a number return false.
                return false;
            else
            {
                try
                {
                    int outResult = Convert.ToInt32(strNumber);
                    if (outResult <= 100 && outResult >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

        }
        protected bool ControlNullValue(string lblvalore, string valore, bool px, bool cntrlSito)
        {
            // With px false, valorepx stays "valore" and never triggers; with px true, "12 px"
            // gives "12" and "px" alone gives "", which counts as empty.
            string valorepx = "valore";
            if (px == true)
            {
                valorepx = valore.Replace("px", "").Replace(" ", "");
            }
           // True when the value is empty or only spaces; the caller treats true as a failed
           // check.
           if (valore == "" || valore == string.Empty || valorepx == "" || valore.Replace(" ", "") == "")
           {
               // An empty site name shows its own message and switches back to the first tab;
               // other fields get the general message with "<***>" replaced by the label text
               // without colons, so "Name:" becomes "Name".
               if (cntrlSito == true)
               {
                   Response.Write("<script>alert('" + strErrNomeSito + "');</script>");
                   HiddenTabPressed.Value = "TabHolder0";
                   TabSelection();
               }
               else
               {
                   Response.Write("<script>alert('" + strerrCampoNullo.Replace("<***>", lblvalore.Replace(":", "")) + "');</script>");
               }
                return true;
            }
            else
            {
                return false;
            }
        }
        protected bool ControlTitleSite(string nome, string idsito)
        {
            // Counts other sites (any IDSito but this one, FlagModifica not -1) with the same
            // name; the caller has already doubled the quotes in the name.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT count(1) FROM tabWRK_Sito WHERE Nome='" + nome + "' AND FlagModifica<>-1 AND IDSito <>" + idsito);
            int inResult = (int)objDatabase.ExecuteScalar(sb.ToString());
            if (inResult > 0)
            {
                Response.Write("<script>alert('" + strerrNomeEsistente + "');</script>");
                return true;
            }
            return false;
        }
        #endregion

        #region "Tab"
        protected void TabSelection()
        {
            // When hdnVersion is not "1", tdTAG is shown and all three tabs can be selected; with
            // "1" only the first two are handled and tdTAG is left as it is.
            if (hdnVersion.Value != "1")
            {
                tdTAG.Visible = true;
                switch (HiddenTabPressed.Value)
                {
                    case "TabHolder0":
                        HiddenTabHolder0.Value = "Selected";
                        HiddenTabHolder1.Value = "";
                        HiddenTabHolder2.Value = "";
                        PGDenominazione.Visible = true;
                        PGProprieta.Visible = false;
                        PGChiavi.Visible = false;
                        break;
                    case "TabHolder1":
                        HiddenTabHolder0.Value = "";
                        HiddenTabHolder1.Value = "Selected";
                        HiddenTabHolder2.Value = "";
                        PGDenominazione.Visible = false;
                        PGProprieta.Visible = true;
                        PGChiavi.Visible = false;
                        break;
                    case "TabHolder2":
                        HiddenTabHolder0.Value = "";
                        HiddenTabHolder1.Value = "";
                        HiddenTabHolder2.Value = "Selected";
                        PGDenominazione.Visible = false;
                        PGProprieta.Visible = false;
                        PGChiavi.Visible = true;
                        break;


                }

            }
            else
            {
                // In this branch a posted "TabHolder2" matches no case, so panels and markers keep
                // their previous state.
                switch (HiddenTabPressed.Value)
                {
                    case "TabHolder0":
                        HiddenTabHolder0.Value = "Selected";
                        HiddenTabHolder1.Value = "";
                        HiddenTabHolder2.Value = "";
                        PGDenominazione.Visible = true;
                        PGProprieta.Visible = false;
                        PGChiavi.Visible = false;
                        break;
                    case "TabHolder1":
                        HiddenTabHolder0.Value = "";
                        HiddenTabHolder1.Value = "Selected";
                        HiddenTabHolder2.Value = "";
                        PGDenominazione.Visible = false;
                        PGProprieta.Visible = true;
                        PGChiavi.Visible = false;
                        break;


                }

            }
        }
        #endregion
        #region "DropDownList"
        private void Load_CSS(string TipoCSS)
        {
            //COSTRUISCO LA SELECT DA ESEGUIRE IN BASE AL PARAMETRO TIPOCSS RICEVUTO IN INGRESSO
            string sql = string.Empty;
            // With a site ID the list is the "no value" row (ID 0) followed by that site's CSS of
            // the given type, sorted by title; without one, only the placeholder is returned.
            if (hdnSiteID.Value != "" && hdnSiteID.Value != "" && hdnSiteID.Value != string.Empty)
            {
                sql = "SELECT '" + strNessunValore + "' AS TitoloCSS, 0 AS IDCSS, 0 AS ORD FROM tabSUP_Testo WHERE IDTesto=1 UNION " 
                    + "SELECT TitoloCSS, IDCSS, 1 AS ORD FROM tabWRK_CSS WHERE FlagTipoCSS=" + TipoCSS 
                    + " AND IDSito = " + hdnSiteID.Value + " ORDER BY ORD, TitoloCSS";
            }
            else
            {
                sql = "SELECT '" + strNessunValore + "' AS TitoloCSS, 0 AS IDCSS FROM tabSUP_Testo WHERE IDTesto=1";

            }
            //ESEGUO LA SELECT COSTRUITA PRECEDENTEMENTE
            OleDb.OleDbDataAdapter LocalOleAdapter = new OleDb.OleDbDataAdapter(sql, objDatabase.GetCurrentConnection);
            DataSet LocalDataSet = new DataSet();
            LocalOleAdapter.Fill(LocalDataSet);
            
            // Items are cleared before binding so a repeated call for the same type does not add
            // duplicate entries.
            switch (TipoCSS)
            {
                case "1":
                    //SE ESISTE GIA NE CLEARIZZO I VALORI
                    drpStileTabelle.Items.Clear();
                    
                    //CARICO LA COMBOBOX CON I VALORI RESTITUITI DALLA SELECT
                    drpStileTabelle.DataSource = LocalDataSet;
                    drpStileTabelle.DataTextField = "TitoloCSS";
                    drpStileTabelle.DataValueField = "IDCSS";
                    drpStileTabelle.DataBind();
                    break;
                case "3":
                    drpCssScroll.Items.Clear();
                    drpCssScroll.DataSource = LocalDataSet;
                    drpCssScroll.DataTextField = "TitoloCSS";
                    drpCssScroll.DataValueField = "IDCSS";
                    drpCssScroll.DataBind();
                    break;

            }
        }
        #endregion

    #endregion

}
