/*
 * Edits the properties of one page in a site through a two-tab dialog: title, width, alignment,
 * background audio, scroll and table styles, enter and exit transitions and the publication flag.
 * Page_Load opens the database connection and resolves the site and page IDs from the query string
 * or hidden fields. It then loads the localized texts for the current language column and rebuilds
 * the audio list. On the first request it fills the dropdowns and then the fields, using
 * CaricaPaginaEsistente or CaricaPaginaDefault, both of which feed PopolaCampi. When the posted
 * SalvaPg field is "1", ButtonConfirms_Click validates the input, checks for duplicate titles
 * through ControlTitlePage, writes an INSERT or UPDATE and reports the outcome in QryRet. State
 * survives between requests only in hidden fields and ViewState, and every query runs on the
 * connection that Page_Load closes at its end.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.IO;
using System.Text;
using System.Security.Cryptography;


/// <summary>
/// Riassunto per SymeZaControls_Program_Dialogs_PageProperties
/// </summary>

public partial class SymeZaControls_Program_Dialogs_PageProperties : System.Web.UI.Page
{
    #region Variables declaration

    /// <summary>
    /// Page_Load sets ApplicationPath on this object and copies its ConnectionString into
    /// objDatabase before the connection is opened; ButtonConfirms_Click repeats both steps.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Bound to IucTreePagine at the end of each Page_Load and reloaded with the pages of the
    /// current site on every request.
    /// </summary>
    private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    /// <summary>
    /// These public texts start empty and are filled from tabSUP_Testo in Page_Load; any text whose
    /// row is missing stays empty.
    /// </summary>
    public string strTitolo = string.Empty;
    public string strTabPag1 = string.Empty;
    public string strTabPag2 = string.Empty;
    public string strStile = string.Empty;
    public string strSfoglia = string.Empty;
    public string strCampoVuoto = string.Empty;
    public string strAlfaNumerico = string.Empty;
    /// <summary>
    /// Holds the leading part of strAlfaNumerico, cut in Page_Load, and stays empty unless both
    /// markers are present in that text.
    /// </summary>
    public string strerrLargh = string.Empty;
    public string msg = string.Empty;
    public string strAnnullaButtonOpen = string.Empty;
    public string btnSfoglia = string.Empty;
    public string strerrNomeEsistente = string.Empty;
    private string strSiteName = string.Empty;
    public string strTab = string.Empty;
    public string InsertNamePageJs = string.Empty;
    public string ExistedName = string.Empty;
    private string TitleFromEditor = string.Empty;
    public string strSiteStyle = string.Empty;
    private string strApplicationTitle = string.Empty;

    /// <summary>
    /// Restored from ViewState when PopolaCampi stored it there, otherwise taken from property 8;
    /// strLargFrom, strLargTo and the transition time values are re-read on every request.
    /// </summary>
    public string strLarghezza = string.Empty;
    public string strLargFrom = string.Empty;
    public string strLargTo = string.Empty;
    /// <summary>
    /// Fallback transition time, used by PopolaCampi for null time columns and by
    /// ButtonConfirms_Click for empty or non-numeric time inputs.
    /// </summary>
    public string strTransTime = string.Empty;
    public string strTransTimeFrom = string.Empty;
    public string strTransTimeTo = string.Empty;
    public string strNessunValore = string.Empty;
    public string strErrNomePagina = string.Empty;
    public string strErrRinominaPagina = string.Empty;
    public string errChrNotAllowed = string.Empty;
    public string strChrNotAllowed = string.Empty;

    protected string pageToLoad = string.Empty;
    /// <summary>
    /// Shared query builder. Each method clears it before appending, and callers take sb.ToString()
    /// before calling another method that reuses it, so one query never mixes with another.
    /// </summary>
    protected StringBuilder sb = new StringBuilder();
    public string PathIcon = null;

    protected string strAggiorna = string.Empty;

    /// <summary>
    /// True when the query string carries no IdPagina. It is recomputed on every request and
    /// decides whether ButtonConfirms_Click builds an INSERT or an UPDATE.
    /// </summary>
    public bool NuovaPagina = false;
    /// <summary>
    /// True when the query string carries a non-empty TitleEditor; in that case Page_Load looks up
    /// an existing page by that title.
    /// </summary>
    public bool NuovaPaginaAnteprima = false;

    #endregion

    /// <summary>
    /// Runs the whole request in a fixed order: connection and IDs, texts, audio list,
    /// first-request data, optional save, tab panels, tree, skins, then closing the connection.
    /// Methods that query the database only work when called inside this sequence.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        // The connection stays open until the end of Page_Load; every query below, including those
        // made by ButtonConfirms_Click and PopolaCampi, uses it.
        objDatabase.OpenConnection();
        string ln = objDatabase.GetLanguageValue();
        // Language-specific column name. For example, a language value of "1" makes every text
        // query read column L1.
        string nmcmp = "L" + ln;

        WindowCalled.Value = Request.QueryString["WinCal"];

        // The site ID is taken from the query string only while hdnSiteID is still empty, so later
        // postbacks keep the hidden value. When neither source has a value, an alert is written
        // and processing goes on with an empty ID.
        if (Request.QueryString["IdSito"] == null && hdnSiteID.Value == "")
        {
            Response.Write("<script type=\"text/javascript\">alert(\"Site not found\")</script>");
        }
        else if (Request.QueryString["IdSito"] != null && hdnSiteID.Value == "")
        {
            hdnSiteID.Value = Request.QueryString["IdSito"];
        }

        int idNumerico;
        // A non-numeric site ID is replaced by "0" because it is concatenated into numeric SQL
        // comparisons; for example, "abc" becomes "0" and matches no site.
        if (hdnSiteID.Value != "" && !int.TryParse(hdnSiteID.Value, out idNumerico))
        {
            hdnSiteID.Value = "0";
        }

        sb.Remove(0, sb.Length);
        sb.Append("SELECT Nome FROM tabWRK_Sito WHERE IDSito=");
        sb.Append(hdnSiteID.Value);
        lblSiteNamed.Text = (string)objDatabase.ExecuteScalar(sb.ToString());

        // Without IdPagina the page is new. Its ID is computed once, while hdnPageID is empty, so
        // postbacks keep the same reserved ID instead of computing a higher one.
        if (Request.QueryString["IdPagina"] == null)
        {
            if (hdnPageID.Value == "")
            {
                hdnPageID.Value = RitornaNuovoPageID();
            }
            NuovaPagina = true;
        }
        else
        {
            // An IdPagina in the query string overwrites the hidden field on every request.
            hdnPageID.Value = Request.QueryString["IdPagina"];
            NuovaPagina = false;
        }

        // The same numeric guard as for the site ID; an unparsable page ID becomes "0".
        if (!int.TryParse(hdnPageID.Value, out idNumerico))
        {
            hdnPageID.Value = "0";
        }

        // The query string chooses the opening tab only while HiddenTabPressed is empty. Later
        // requests use whatever value the hidden field holds, and TabSelection applies it.
        if (Request.QueryString["TabHolder"] == "0" && HiddenTabPressed.Value == "")
        {
            HiddenTabPressed.Value = "TabHolder0";
            PGDenominazione.Visible = true;
            PGProprieta.Visible = false;
        }
        else if (Request.QueryString["TabHolder"] == "1" && HiddenTabPressed.Value == "")
        {
            HiddenTabPressed.Value = "TabHolder1";
            PGDenominazione.Visible = false;
            PGProprieta.Visible = true;
        }
        // For a preview opened from the editor, pageToLoad becomes the ID of the page in this site
        // with the same title whose FlagModifica is not -1.
        string titolo = Request.QueryString["TitleEditor"];
        if (titolo != null && titolo != "")
        {
            NuovaPaginaAnteprima = true;
        }
        else
        {
            NuovaPaginaAnteprima = false;
        }
        pageToLoad = hdnPageID.Value;
        if (NuovaPaginaAnteprima)
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT IDPagina FROM tabWRK_Pagina WHERE IDSito=");
            sb.Append(hdnSiteID.Value);
            sb.Append(" AND TitoloPagina='");
            // Single quotes are doubled so that the title stays inside the SQL string literal.
            sb.Append(titolo.Replace("'", "''"));
            sb.Append("' AND FlagModifica<>-1");
            try
            {
                // The cast throws when no row is found or the value is not an int; the catch then
                // falls back to hdnPageID.
                pageToLoad = Convert.ToString((int)objDatabase.ExecuteScalar(sb.ToString()));
            }
            catch
            {
                pageToLoad = hdnPageID.Value;
            }
        }

        // Reads every text of the CreateModifySavePage.aspx form in the current language. Each
        // row's NomeControllo picks the control or field that receives the text, names not listed
        // are ignored, and a later row with the same name overwrites an earlier one.
        try
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(nmcmp);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='CreateModifySavePage.aspx'");
            sb.Append("AND NomeControllo IS NOT NULL AND ");
            sb.Append(nmcmp);
            sb.Append(" IS NOT NULL");

            OleDbDataReader dataReader = null;
            dataReader = objDatabase.ExecuteQuery(sb.ToString());
            while (dataReader.Read())
            {
                string ctrlName = dataReader.GetString(0);

                switch (ctrlName)
                {
                    // The Tit query value picks the title text: "1" uses Titolo1, "0" uses Titolo2
                    // and "2" uses Titolo3; any other value leaves strTitolo empty.
                    case "Titolo1":
                        if (Request.QueryString["Tit"] == "1")
                        {
                            strTitolo = dataReader.GetString(1);
                        }
                        break;

                    case "Titolo2":
                        if (Request.QueryString["Tit"] == "0")
                        {
                            strTitolo = dataReader.GetString(1);
                        }
                        break;

                    case "Titolo3":
                        if (Request.QueryString["Tit"] == "2")
                        {
                            strTitolo = dataReader.GetString(1);
                        }
                        break;

                    case "TabDenPag":
                        strTabPag1 = dataReader.GetString(1);
                        break;

                    case "TabImpPag":
                        strTabPag2 = dataReader.GetString(1);
                        break;

                    case "lblSito":
                        lblSitod.Text = dataReader.GetString(1);
                        break;

                    case "lblNome":
                        lblNome.Text = dataReader.GetString(1);
                        break;

                    case "btnAnnulla":
                        ButtonCancel.InnerText = dataReader.GetString(1);
                        break;

                    case "btnOk":
                        ButtonConfirms.InnerText = dataReader.GetString(1);
                        break;

                    case "lblLarg":
                        lblLarg.Text = dataReader.GetString(1);
                        break;

                    case "lblAlign":
                        lblAlign.Text = dataReader.GetString(1);
                        break;

                    case "lblPubblica":
                        lblPubblica.Text = dataReader.GetString(1);
                        break;

                    case "lblStileTabelle":
                        lblStileTabelle.Text = dataReader.GetString(1);
                        break;

                    case "lblStileScroll":
                        lblStileScroll.Text = dataReader.GetString(1);
                        break;

                    case "lblBordoTransizione":
                        lblBordoTransizione.Text = dataReader.GetString(1);
                        break;

                    case "chkEnter":
                        lblchkEnter.Text = dataReader.GetString(1);
                        break;

                    case "chkExit":
                        lblchkExit.Text = dataReader.GetString(1);;
                        break;

                    case "lblTime":
                        // The same text is used for both the enter and the exit time labels.
                        lblTimeEnter.Text = dataReader.GetString(1);
                        lblTimeExit.Text = dataReader.GetString(1);
                        break;

                    case "lblBordoAudio":
                        lblBordoAudio.Text = dataReader.GetString(1);
                        break;

                    case "lblAudio":
                        lblAudio.Text = dataReader.GetString(1);
                        break;

                    case "btnSfoglia":
                        btnSfoglia = dataReader.GetString(1);
                        break;

                    case "rdoRipetutoNo":
                        rdoRipetutoNo.Text = dataReader.GetString(1);
                        break;

                    case "rdoRipetutoSi":
                        rdoRipetutoSi.Text = dataReader.GetString(1);
                        break;

                    case "lblRipetuto":
                        lblRipetuto.Text = dataReader.GetString(1);
                        break;

                    case "lblRipristina":
                        lblRipristina.Text = dataReader.GetString(1);
                        break;

                    case "lblStatistiche":
                        lblStatistiche.Text = dataReader.GetString(1);
                        break;

                    case "lblDateCreazione":
                        lblDateCreazione.Text = dataReader.GetString(1);
                        break;

                    case "lblModifica":
                        lblModifica.Text = dataReader.GetString(1);
                        break;

                    case "lblPrimaPub":
                        lblPrimaPub.Text = dataReader.GetString(1);
                        break;

                    case "lblUltimaPub":
                        lblUltimaPub.Text = dataReader.GetString(1);
                        break;

                    case "ErroreCampoVuoto":
                        strCampoVuoto = dataReader.GetString(1);
                        break;

                    case "strNessunValore":
                        strNessunValore = dataReader.GetString(1);
                        break;

                    case "errNomeEsistente":
                        strerrNomeEsistente = dataReader.GetString(1);
                        break;

                    case "strErrNomePagina":
                        strErrNomePagina = dataReader.GetString(1);
                        break;

                    case "strErrRinominaPagina":
                        strErrRinominaPagina = dataReader.GetString(1);
                        break;

                    // When both markers are present, strerrLargh keeps the text up to the end of
                    // the last "<**2>" marker, whose length is 5. For example, "A <**2> B <**3>"
                    // gives "A <**2>".
                    case "ErroreAlfaNumerico":
                        strAlfaNumerico = dataReader.GetString(1);
                        if (strAlfaNumerico.IndexOf("<**2>") > -1 && strAlfaNumerico.IndexOf("<**3>") > -1)
                        {
                            try
                            {
                                strerrLargh = strAlfaNumerico.Substring(0, strAlfaNumerico.LastIndexOf("<**2>") + 5);
                            }
                            catch { }
                        }
                        break;
                    case "strAggiorna":
                        strAggiorna = dataReader.GetString(1);
                        break;

                    case "lblPreimpostate":
                        lblPreimpostate.Text = dataReader.GetString(1);
                        break;

                    case "lblCellAlign":
                        lblCellAlign.Text = dataReader.GetString(1);
                        break;
                }

            }
            dataReader.Close();
            dataReader.Dispose();


            // Reads the message for disallowed characters and inserts the value of property 27
            // into its {0} placeholder. A failing query or format is swallowed, which leaves the
            // message empty or unformatted.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT ");
            sb.Append(nmcmp);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='ChrNotAllowed' ");
            sb.Append("AND NomeControllo = 'errChrNotAllowed' AND ");
            sb.Append(nmcmp);
            sb.Append(" IS NOT NULL");
            // This call is outside the inner try, so a failure here goes to the outer catch and
            // skips nothing else.
            strChrNotAllowed = objDatabase.GetPropertyValue(27);
            try
            {
                errChrNotAllowed = (string)objDatabase.ExecuteScalar(sb.ToString());
                errChrNotAllowed = string.Format(errChrNotAllowed, strChrNotAllowed);
            }
            catch { }
        }
        catch (Exception ex)
        {
            
            // JsEncode escapes the exception message so that it cannot end the JavaScript string
            // literal early.
            Response.Write("<script type=\"text/javascript\">alert(\"" + JsEncode(ex.Message) + "\")</script>");
        }
        strSiteStyle = objDatabase.GetSiteStyle;
        strApplicationTitle = objDatabase.GetPropertyValue(1);

        // ViewState holds this value only after PopolaCampi has stored it. Otherwise it is null,
        // and the check below falls back to property 8.
        try { strLarghezza = (string)this.ViewState["strLarghezza"]; }
        catch { strLarghezza = objDatabase.GetPropertyValue(8); }

        if (strLarghezza == null || strLarghezza == String.Empty || strLarghezza == "")
        {
            strLarghezza = objDatabase.GetPropertyValue(8);
        }
        strLargFrom = objDatabase.GetPropertyValue(9);
        strLargTo = objDatabase.GetPropertyValue(10);
        strTransTime = objDatabase.GetPropertyValue(11);
        strTransTimeFrom = objDatabase.GetPropertyValue(12);
        strTransTimeTo = objDatabase.GetPropertyValue(13);

        // The list of allowed audio extensions is read once and kept in ViewState for Cntrl. When
        // the query fails it is stored as "", so Cntrl rejects every file and the list holds only
        // the no-value entry.
        if (!IsPostBack)
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT ");
            sb.Append(nmcmp);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='GetFilePath.aspx' AND NomeControllo = 'lblEstensioniAud' AND ");
            sb.Append(nmcmp);
            sb.Append(" IS NOT NULL");
            try
            {
                this.ViewState["lblEstensioniC"] = (string)objDatabase.ExecuteScalar(sb.ToString());
            }
            catch
            {
                this.ViewState["lblEstensioniC"] = "";
            }
        }
        // The audio list is rebuilt on every request, postbacks included. It starts with
        // strNessunValore and then adds each accepted file under File\S{site}\Media as a relative
        // URL. For example, site 5 with a.mp3 gives "../File/S5/Media/a.mp3".
        drpAudio.Items.Clear();
        ArrayList Arr = new ArrayList();
        string strPathV = "..\\File\\S" + hdnSiteID.Value + "\\Media\\";
        strPathV = strPathV.Replace("\\", "/");
        string _strPath = string.Empty;
        // A trailing separator on the application root is removed so that the appended "\File"
        // does not produce a doubled separator.
        if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            _strPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
        else
            _strPath = Server.MapPath("~");
        string strPath = _strPath + "\\File\\S" + hdnSiteID.Value + "\\Media\\";
        string strCSS = string.Empty;
        Arr.Add(strNessunValore);
        if (Directory.Exists(strPath))
        {
            DirectoryInfo objDir = new DirectoryInfo(strPath);
            for (int i = 0; i < objDir.GetFiles().Length; i++)
            {
                if (Cntrl(Convert.ToString(objDir.GetFiles().GetValue(i))))
                    Arr.Add(strPathV + ((FileInfo)objDir.GetFiles().GetValue(i)).Name); // Mono: ToString() is the full path
            }

        }
        drpAudio.DataSource = Arr;
        drpAudio.DataBind();
        // Reselects the audio path kept in hdnAudioPath. Each step sets SelectedIndex, so when
        // nothing matches, the last item stays selected.
        for (int i = 0; i < drpAudio.Items.Count; i++)
        {
            drpAudio.SelectedIndex = i;
            if (drpAudio.Items[i].Value == hdnAudioPath.Value)
            {
                break;
            }
        }

        // First request only. It loads the title and resets the hidden flags, then binds the
        // dropdowns and fills the fields from the database.
        if (!IsPostBack)
        {
            hdnSelectedNodeClientID.Value = "";
            sb.Remove(0, sb.Length);
            sb.Append("SELECT TitoloPagina FROM tabWRK_Pagina WHERE IDPagina=");
            sb.Append(hdnPageID.Value);
            sb.Append(" AND IDSito = ");
            sb.Append(hdnSiteID.Value);
            try
            {
                // Takes the stored title of this page. An empty result or a failing lookup falls
                // back to the editor's TitleEditor value, which is the only place TitleFromEditor
                // gets set.
                txtNome.Value = (string)objDatabase.ExecuteScalar(sb.ToString());
                if (txtNome.Value == "")
                {
                    // titolo dall'editor visuale per anteprima pagina
                    TitleFromEditor = Request.QueryString["TitleEditor"];
                    if (TitleFromEditor != null && TitleFromEditor != "")
                    {
                        NuovaPaginaAnteprima = true;
                    }
                    else
                    {
                        NuovaPaginaAnteprima = false;
                    }


                    if (TitleFromEditor != null)
                        txtNome.Value = TitleFromEditor;
                    else
                        txtNome.Value = string.Empty;
                }
                // The three hidden fields start equal to the title; ControlTitlePage later
                // compares hdnNamePage with PageNameChanged to see whether the name was kept.
                hdnSelectedNodeName.Value = txtNome.Value;
                PageNameChanged.Value = txtNome.Value;
                hdnNamePage.Value = txtNome.Value;
            }
            catch
            {
                // titolo dall'editor visuale per anteprima pagina
                TitleFromEditor = Request.QueryString["TitleEditor"];
                if (TitleFromEditor != null && TitleFromEditor != "")
                {
                    NuovaPaginaAnteprima = true;
                }
                else
                {
                    NuovaPaginaAnteprima = false;
                }


                if (TitleFromEditor != null)
                    txtNome.Value = TitleFromEditor;
                else
                    txtNome.Value = string.Empty;
                hdnSelectedNodeName.Value = txtNome.Value;
                PageNameChanged.Value = txtNome.Value;
                hdnNamePage.Value = txtNome.Value;
            }

            // Resets the flags that ButtonConfirms_Click and ControlTitlePage set on later
            // requests: close request, save request, result string and duplicate state.
            ClosePage.Value = "0";
            SalvaPg.Value = "0";
            QryRet.Value = "";
            DuplicaPagina.Value = "0";


            sb.Remove(0, sb.Length);
            // Alignment options show the text of the current language and use TipoAllineamento2 as
            // the value PopolaCampi matches against.
            string tipoallineamento = "TipoAllineamento" + ln;
            sb.Append("SELECT TipoAllineamento2, ");
            sb.Append(tipoallineamento);
            sb.Append(" FROM tabSUP_Allineamento ");
            sb.Append(" ORDER BY IDAllineamento ASC ");
            OleDbDataAdapter dapter1 = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
            DataSet ds1 = new DataSet();
            dapter1.Fill(ds1);
            drpAlign.DataSource = ds1;
            drpAlign.DataTextField = "TipoAllineamento" + ln;
            drpAlign.DataValueField = "TipoAllineamento2";
            drpAlign.DataBind();

            // Transition effects with text in the current language, sorted by that text. The same
            // DataSet feeds both the enter and the exit dropdowns.
            sb.Remove(0, sb.Length);
            sb.Append("SELECT IDtrns, ");
            sb.Append(nmcmp);
            sb.Append(" FROM tabSUP_EffettiTransizione ");
            sb.Append("WHERE ");
            sb.Append(nmcmp);
            sb.Append(" IS NOT NULL ORDER BY " + nmcmp);
            OleDbDataAdapter dapter2 = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
            DataSet ds2 = new DataSet();
            dapter2.Fill(ds2);
            drpModTransazIn.DataSource = ds2;
            drpModTransazIn.DataTextField = nmcmp;
            drpModTransazIn.DataValueField = "IDtrns";
            drpModTransazIn.DataBind();
            drpModTransazOut.DataSource = ds2;
            drpModTransazOut.DataTextField = nmcmp;
            drpModTransazOut.DataValueField = "IDtrns";
            drpModTransazOut.DataBind();

            // The style lists must be bound before PopolaCampi selects the stored style IDs in
            // them.
            Load_CSS("0");
            Load_CSS("1");
            Load_CSS("2");
            Load_CSS("3");

            // A new page loads the row found by title (pageToLoad) only when TitleFromEditor was
            // set, which happens only if this page had no stored title; otherwise it starts from
            // the site defaults.
            if (NuovaPagina)
            {
                if (TitleFromEditor != null && TitleFromEditor != "")
                {
                    CaricaPaginaEsistente(pageToLoad);
                }
                else
                {
                    CaricaPaginaDefault(false);
                }
            }
            else
            {
                CaricaPaginaEsistente(hdnPageID.Value);
            }
        }
    
        //verifico se devo salvare la pagina
        if (SalvaPg.Value == "1")
        {
            // Runs after the first-request block, so on a first request the fields are filled
            // before any save. The method resets SalvaPg to "0".
            ButtonConfirms_Click();
        }

        // Called after the save because ControlNullValue can switch the visible tab to the name
        // tab.
        TabSelection();

        IucTV.TreeView = IucTreePagine;
        // The tree is cleared and rebuilt on every request. It is filtered to this site and then
        // has the node matching the current title selected.
        IucTV.ClearTree();

        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        IucTV.FilterSite = hdnSiteID.Value;
        IucTV.NoNegativePage = true;
        IucTV.LoadTree();
        IucTV.SelectNodePage(txtNome.Value);

        IucTreePagine.ExpandAllNodes();

        // Overwrites the title stored earlier with site ID, the character U+0003 and the page ID.
        // For example, site "5" and page "12" give "5", U+0003, "12".
        hdnSelectedNodeName.Value = hdnSiteID.Value + '\u0003' + pageToLoad;

        IucTreePagine.Skin = strSiteStyle;
        drpAudio.Skin = strSiteStyle;
        drpAlign.Skin = strSiteStyle;
        drpStileTabelle.Skin = strSiteStyle;
        drpCssScroll.Skin = strSiteStyle;
        drpModTransazIn.Skin = strSiteStyle;
        drpModTransazOut.Skin = strSiteStyle;
        // After this point no query can run, so anything that needs the database has to be called
        // earlier in Page_Load.
        objDatabase.CloseConnection();
        objDatabase.Dispose();
    }

    /// <summary>
    /// Accepts a file when the text after its last dot equals, ignoring case, the text after the
    /// last "*." of any comma-separated entry in the stored list. For example, "song.MP3" against
    /// "*.mp3,*.wav" gives true. A name without a dot is compared whole.
    /// </summary>
    protected bool Cntrl(string txtFile)
    {
        string AudioExt = txtFile.Substring(txtFile.LastIndexOf(".") + 1);

        string strestdoc = (string)this.ViewState["lblEstensioniC"];
        // With no stored list, every file is rejected.
        if (string.IsNullOrEmpty(strestdoc))
        {
            return false;
        }

        object o5 = strestdoc;
        string strEstesioni = o5.ToString();
        string[] sEstensioni = strEstesioni.Split(new char[] { ',' });
        bool EstAmmissibile = false;
        for (int i = 0; i < sEstensioni.Length; i++)
        {
            if (AudioExt.ToLower() == sEstensioni[i].Substring(sEstensioni[i].LastIndexOf("*.") + 2).ToLower())
            {
                EstAmmissibile = true;
                break;
            }
        }
        return EstAmmissibile;
    }

    /// <summary>
    /// Reads 19 columns in a fixed order. PopolaCampi reads them by index, so this list and the one
    /// in CaricaPaginaDefault must keep the same layout.
    /// </summary>
    protected void CaricaPaginaEsistente(string IDPagina)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT TitoloPagina, Larghezza, Allineamento, DataCreazione, DataPrimaPubblicazione, ");
        sb.Append(" DataUltimaPubblicazione, DataModifica, TextFont, BackgroundAudio, AudioLoop, ");
        sb.Append(" StileCSSLink, StileCSSScrollBar, FlagPubblicazione, IDtrnsIn, ");
        sb.Append(" IDtrnsOut, TimetrnsEnter, TimetrnsExit, StileTabelle, AlignVAlignCell ");
        sb.Append(" FROM tabWRK_Pagina WHERE IDPagina=");
        sb.Append(IDPagina);
        sb.Append(" AND IDSito = ");
        sb.Append(hdnSiteID.Value);
        PopolaCampi(sb.ToString(), true);
    }

    /// <summary>
    /// Uses the same column layout taken from the site row, with null title and dates and a
    /// constant 2 for the publication flag. The flag is inverted on purpose: a restore passes false
    /// to PopolaCampi so the page's date labels are kept, while a normal default load passes true
    /// and clears them.
    /// </summary>
    protected void CaricaPaginaDefault(bool flgRipristina)
    {
        sb.Remove(0, sb.Length);
        sb.Append("SELECT null, Larghezza, Allineamento, null, null, ");
        sb.Append(" null, null, TextFont, BackgroundAudio, AudioLoop, ");
        sb.Append(" StileCSSLink, StileCSSScrollBar, 2, IDtrnsIn, ");
        sb.Append(" IDtrnsOut, TimetrnsEnter, TimetrnsExit, StileTabelle, AlignVAlignCell ");
        sb.Append(" FROM tabWRK_Sito WHERE IDSito=");
        sb.Append(hdnSiteID.Value);
        if (flgRipristina)
            PopolaCampi(sb.ToString(), false);
        else
            PopolaCampi(sb.ToString(), true);
    }

    /// <summary>
    /// Copies the columns of each returned row into the controls by position. Dropdowns must
    /// already be bound, because values are selected by matching item values.
    /// </summary>
    protected void PopolaCampi(string qry, bool flgRipristina)
    {
        OleDbDataReader objDR = objDatabase.ExecuteQuery(qry);
        try
        {
            while (objDR.Read())
            {
                //	Larghezza
                if (qry.IndexOf("tabSUP_Testo") > -1)
                {
                    // When the query text mentions tabSUP_Testo, the width comes from the site row
                    // instead and is saved in ViewState so that Page_Load can restore it on later
                    // requests.
                    string strLarg = "SELECT Larghezza FROM tabWRK_Sito WHERE IDSito=" + hdnSiteID.Value;
                    string strLargh = (string)objDatabase.ExecuteScalar(strLarg);
                    txtLarg.Value = strLargh;
                    strLarghezza = strLargh;
                    this.ViewState["strLarghezza"] = strLarghezza;
                }
                else
                {
                    // A null width clears both the input and strLarghezza.
                    if (!objDR.IsDBNull(1))
                    {
                        txtLarg.Value = objDR.GetString(1);
                        strLarghezza = txtLarg.Value;
                    }
                    else
                    {
                        txtLarg.Value = "";
                        strLarghezza = "";
                    }
                }

                //	Allineamento
                if (!objDR.IsDBNull(2))
                {


                    // Selects the stored alignment by walking the list; when nothing matches, the
                    // last item remains selected.
                    string strSimbolo = Convert.ToString(objDR.GetString(2));
                    for (int i = 0; i < drpAlign.Items.Count; i++)
                    {
                        drpAlign.SelectedIndex = i;
                        if (drpAlign.SelectedValue == strSimbolo)
                        {
                            break;
                        }
                    }

                }
                else
                {
                    drpAlign.SelectedIndex = 0;
                }

                //	Date
                if (flgRipristina)
                {

                    if (!objDR.IsDBNull(3))
                    {
                        lblDateCreazioneValue.Text = Convert.ToString(objDR.GetDateTime(3));
                    }
                    else
                    {
                        lblDateCreazioneValue.Text = "";
                    }

                    if (!objDR.IsDBNull(4))
                    {
                        lblPrimaPubValue.Text = Convert.ToString(objDR.GetDateTime(4));
                    }
                    else
                    {
                        lblPrimaPubValue.Text = "";
                    }

                    if (!objDR.IsDBNull(5))
                    {
                        lblUltimaPubValue.Text = Convert.ToString(objDR.GetDateTime(5));
                    }
                    else
                    {
                        lblUltimaPubValue.Text = "";
                    }

                    if (!objDR.IsDBNull(6))
                    {
                        lblModificaValue.Text = Convert.ToString(objDR.GetDateTime(6));
                    }
                    else
                    {
                        lblModificaValue.Text = "";
                    }
                }



                //	BackgroundAudio()
                if (!objDR.IsDBNull(8))
                {
                    // An empty stored audio path is treated as the no-value entry, which is also
                    // how ButtonConfirms_Click saves "no audio". A match also updates
                    // hdnAudioPath; with no match, the last item stays selected and hdnAudioPath
                    // is unchanged.
                    object o26 = objDR.GetString(8);
                    string strAudio = o26.ToString();
                    if (strAudio == "")
                    {
                        strAudio = strNessunValore;
                    }
                    for (int i = 0; i < drpAudio.Items.Count; i++)
                    {
                        drpAudio.SelectedIndex = i;
                        if (drpAudio.Items[i].Value == strAudio)
                        {
                            hdnAudioPath.Value = strAudio;
                            break;
                        }
                    }

                }
                else
                {
                    object o27 = strNessunValore;
                    string strAudio = o27.ToString();
                   
                    for (int i = 0; i < drpAudio.Items.Count; i++)
                    {
                        drpAudio.SelectedIndex = i;
                        if (drpAudio.Items[i].Value == strAudio)
                        {
                            hdnAudioPath.Value = strAudio;


                            break;
                        }
                    }

                }

                //	AudioLoop()
                if (!objDR.IsDBNull(9))
                {
                    // Only 1 and 0 set the loop radios; any other value leaves them as they are.
                    int intAudioLoop = objDR.GetInt32(9);
                    if (intAudioLoop == 1)
                    {
                        rdoRipetutoSi.Checked = true;
                        rdoRipetutoNo.Checked = false;
                    }
                    else if (intAudioLoop == 0)
                    {
                        rdoRipetutoNo.Checked = true;
                        rdoRipetutoSi.Checked = false;

                    }
                }

                //	StileCSSScrollBar()
                if (!objDR.IsDBNull(11))
                {
                    // The scroll style is matched by its ID as a string; null selects the first
                    // entry, which Load_CSS makes the no-value entry.
                    int StileCSSScrollBarValue = objDR.GetInt32(11);
                    for (int i = 0; i < drpCssScroll.Items.Count; i++)
                    {
                        drpCssScroll.SelectedIndex = i;
                        if (drpCssScroll.SelectedValue == StileCSSScrollBarValue.ToString())
                        {
                            break;
                        }
                    }
                }
                else
                {
                    drpCssScroll.SelectedIndex = 0;
                }

                //	FlagPubblicazione()
                if (!objDR.IsDBNull(12))
                {
                    // Only 1 checks the box. Site defaults supply the constant 2, so a default
                    // load leaves the page unpublished.
                    int FlagPubblicazioneValue = objDR.GetInt32(12);
                    if (FlagPubblicazioneValue == 1)
                    {
                        chkPubblica.Checked = true;
                    }
                    else
                    {
                        chkPubblica.Checked = false;
                    }
                }

                //	IDtrnsIn
                if (!objDR.IsDBNull(13))
                {
                    // 0 means no enter transition: the box is unchecked and the first effect is
                    // selected. Any other ID checks the box and selects the matching effect. The
                    // handler call then enables or disables the time input to match.
                    int IDtrnsInValue = objDR.GetInt32(13);
                    if (IDtrnsInValue == 0)
                    {
                        chkEnter.Checked = false;
                    }
                    else
                    {
                        chkEnter.Checked = true;
                    }

                    if (IDtrnsInValue == 0)
                    {
                        drpModTransazIn.SelectedIndex = 0;
                    }
                    else
                    {
                        for (int i = 0; i < drpModTransazIn.Items.Count; i++)
                        {
                            drpModTransazIn.SelectedIndex = i;
                            if (drpModTransazIn.SelectedValue == IDtrnsInValue.ToString())
                            {
                                break;
                            }
                        }
                    }
                    chkEnter_OnCheckedChanged();
                }
                else
                {
                    // A null ID selects the first effect but leaves the checkbox in its current
                    // state.
                    drpModTransazIn.SelectedIndex = 0;
                    chkEnter_OnCheckedChanged();
                }

                //	IDtrnsOut
                if (!objDR.IsDBNull(14))
                {
                    int IDtrnsOutValue = objDR.GetInt32(14);
                    if (IDtrnsOutValue == 0)
                    {
                        chkExit.Checked = false;
                    }
                    else
                    {
                        chkExit.Checked = true;
                    }

                    if (IDtrnsOutValue == 0)
                    {
                        drpModTransazOut.SelectedIndex = 0;
                    }
                    else
                    {
                        for (int i = 0; i < drpModTransazOut.Items.Count; i++)
                        {
                            drpModTransazOut.SelectedIndex = i;
                            if (drpModTransazOut.SelectedValue == IDtrnsOutValue.ToString())
                            {
                                break;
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

                //	TimetrnsEnter
                if (!objDR.IsDBNull(15))
                {
                    // Null transition times fall back to strTransTime.
                    txtTimeEnter.Value = Convert.ToString(objDR.GetInt32(15));
                }
                else
                {
                    txtTimeEnter.Value = strTransTime;
                }

                //	TimetrnsExit
                if (!objDR.IsDBNull(16))
                {
                    txtTimeExit.Value = Convert.ToString(objDR.GetInt32(16));
                }
                else
                {
                    txtTimeExit.Value = strTransTime;
                }

                //StileTabelle
                if (!objDR.IsDBNull(17))
                {
                    int intStileTabelle = objDR.GetInt32(17);


                    for (int i = 0; i < drpStileTabelle.Items.Count; i++)
                    {
                        drpStileTabelle.SelectedIndex = i;
                        if (drpStileTabelle.SelectedValue == intStileTabelle.ToString())
                        {
                            break;
                        }
                    }
                }
                else
                {
                 
                   
                        drpStileTabelle.SelectedIndex = 0;
                }

                // AlignVAlignCell
                if (!objDR.IsDBNull(18))
                {
                    // The cell alignment text is kept raw in a hidden field and written back
                    // unchanged by ButtonConfirms_Click, apart from quote doubling.
                    hdnAlignVAlignCell.Value = objDR.GetString(18);
                }
                else
                {
                    hdnAlignVAlignCell.Value = "";
                }
            }
            objDR.Close();
            objDR.Dispose();
        }
        catch
        {
            // Read errors are swallowed after closing the reader, so the controls can be left
            // partly filled.
            objDR.Close();
            objDR.Dispose();
        }
    }

    /// <summary>
    /// Saves the page. It is called from Page_Load when SalvaPg is "1", and it reports the outcome
    /// through QryRet and ClosePage.
    /// </summary>
    protected void ButtonConfirms_Click()
    {
        // A restore request clears the checkbox and reloads the site defaults into the controls,
        // so the values read below are the site's, while the page dates are kept.
        if (chkRipristina.Checked)
        {
            chkRipristina.Checked = !chkRipristina.Checked;
            CaricaPaginaDefault(true);
        }
        // INSERT INTO
        int ExistPageID = 0;
        bool iscorrect = true;
        // Validation and the duplicate check run only while DuplicaPagina is not "1", "2" or "3".
        // A duplicate found here stores the other page's ID in ViewState and sets DuplicaPagina,
        // and the save stops; a later request carrying "1" then skips the checks and updates that
        // other page.
        if (DuplicaPagina.Value != "1" && DuplicaPagina.Value != "2" && DuplicaPagina.Value != "3")
        {
            // Transition times are required only for a checked transition. The label texts are
            // joined to name the field in the alert, and several alerts can be written in one
            // request.
            if (chkEnter.Checked == true && ControlNullValue(lblTimeEnter.Text + " " + lblchkEnter.Text, txtTimeEnter.Value, false))
            {
                iscorrect = false;
            }
            if (chkExit.Checked == true && ControlNullValue(lblTimeExit.Text + " " + lblchkExit.Text, txtTimeExit.Value, false))
            {
                iscorrect = false;
            }
            if (ControlNullValue(lblNome.Text, txtNome.Value, true))
            {
                iscorrect = false;
            }

            // The title is passed with its quotes already doubled, because ControlTitlePage puts
            // it straight into a SQL literal. A result of -1 means no other page uses the title.
            ExistPageID = ControlTitlePage(txtNome.Value.Replace("'", "''"), hdnSiteID.Value, hdnPageID.Value);
            if (ExistPageID != -1)
            {
                this.ViewState["PaginaUpdate"] = ExistPageID;
                iscorrect = false;
            }
        }

        // "2" cancels this save and returns the duplicate state to "0".
        if (DuplicaPagina.Value == "2")
        {
            DuplicaPagina.Value = "0";
            iscorrect = false;
        }

        if (iscorrect)
        {
            string strNome = txtNome.Value.Replace("'", "''");
            // The stored title is limited to 255 characters.
            if (strNome.Length > 255)
            {
                strNome = strNome.Substring(0, 255);
            }
            string strLarg = txtLarg.Value.Replace("'", "''");
            string strAlign = drpAlign.SelectedValue.Replace("'", "''");
            // TextFont and StileCSSLink are always saved as 0.
            string strTextFont = "0";

            string strBackgroundAudio;

            // The no-value entry is saved as an empty string, which PopolaCampi maps back to that
            // entry.
            if (drpAudio.SelectedValue == strNessunValore)
            {
                strBackgroundAudio = "";
            }
            else
            {
                strBackgroundAudio = drpAudio.SelectedValue.Replace("'", "''");
            }

            string strAudioLoop = String.Empty;
            if (rdoRipetutoSi.Checked)
            {
                strAudioLoop = "1";
            }
            else
            {
                strAudioLoop = "0";
            }

            string strStileCSSLink = "0";
            string strStileCSSScrollBar = drpCssScroll.SelectedValue;
            string strStileTabelle = drpStileTabelle.SelectedValue;
            string strFlagPubblicazione = String.Empty;

            if (chkPubblica.Checked)
                strFlagPubblicazione = "1";
            else
                strFlagPubblicazione = "0";

            string strIDtrnsIn = String.Empty;
            string strTimetrnsEnter = String.Empty;
            // An unchecked transition is saved with effect ID 0, which PopolaCampi reads back as
            // unchecked. Its time is still kept, falling back to strTransTime when empty.
            if (chkEnter.Checked)
            {
                strIDtrnsIn = drpModTransazIn.SelectedValue;
                strTimetrnsEnter = txtTimeEnter.Value;
            }
            else
            {
                strIDtrnsIn = "0";
                if (txtTimeEnter.Value == "" || txtTimeEnter.Value == null)
                {
                    strTimetrnsEnter = strTransTime; /* Estraggo dal tab tabWRK_Sito */
                }
                else
                {
                    strTimetrnsEnter = txtTimeEnter.Value;
                }
            }

            string strIDtrnsOut = String.Empty;
            string strTimetrnsExit = String.Empty;
            if (chkExit.Checked)
            {
                strIDtrnsOut = drpModTransazOut.SelectedValue;
                strTimetrnsExit = txtTimeExit.Value;
            }
            else
            {
                strIDtrnsOut = "0";
                if (txtTimeExit.Value == "" || txtTimeExit.Value == null)
                {
                    strTimetrnsExit = strTransTime;/* Estraggo dal tab tabWRK_Sito */
                }
                else
                {
                    strTimetrnsExit = txtTimeExit.Value;
                }
            }

            // Dtaa dell'operazione di salvataggio
            string strDataModifica = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            // dati di allineamento della cella per il campo AlignVAlignCell
            string strAlignVAlignCell = hdnAlignVAlignCell.Value.Replace("'", "''");

            objApplication.ApplicationPath = Server.MapPath("~");
            objDatabase.ConnectionString = objApplication.ConnectionString;

            // With an empty title nothing is written and ClosePage is not set, although SalvaPg is
            // still reset below.
            if (strNome != "")
            {
                StringBuilder strQry = new StringBuilder();
                string strqtyAction = string.Empty;
                // INSERT is used only for a new page that is not being redirected onto an existing
                // one. The content is written through the "<***>" placeholder, which is replaced
                // just before execution, and the row gets FlagModifica 2 where an UPDATE sets 1.
                if (NuovaPagina && DuplicaPagina.Value != "1")
                {
                    strqtyAction = "INS";
                    strQry.Remove(0, strQry.Length);
                    strQry.Append("INSERT INTO tabWRK_Pagina(IDPagina,IDSito,Contenuto,TitoloPagina,Allineamento,DataCreazione,Larghezza,TextFont,BackgroundAudio,AudioLoop,StileCSSLink,StileCSSScrollBar,StileTabelle,FlagPubblicazione,FlagModifica,IDtrnsIn,IDtrnsOut,TimetrnsEnter,TimetrnsExit,AlignVAlignCell) VALUES (");
                    strQry.Append(hdnPageID.Value + ",");
                    strQry.Append(hdnSiteID.Value + ",");
                    strQry.Append("'<***>','");
                    strQry.Append(strNome + "','");
                    strQry.Append(strAlign + "','");
                    strQry.Append(strDataModifica + "','");
                    strQry.Append(strLarg + "',");
                    // nvl replaces empty or non-integer values with the default; for example, a
                    // time of "abc" is saved as strTransTime.
                    strQry.Append(nvl(strTextFont, "0") + ",'");
                    strQry.Append(strBackgroundAudio + "',");
                    strQry.Append(nvl(strAudioLoop, "0") + ",");
                    strQry.Append(nvl(strStileCSSLink, "0") + ",");
                    strQry.Append(nvl(strStileCSSScrollBar, "0") + ",");
                    strQry.Append(nvl(strStileTabelle, "0") + ",");
                    strQry.Append(nvl(strFlagPubblicazione, "0") + ",");
                    strQry.Append("2,");
                    strQry.Append(nvl(strIDtrnsIn, "0") + ",");
                    strQry.Append(nvl(strIDtrnsOut, "0") + ",");
                    strQry.Append(nvl(strTimetrnsEnter, strTransTime) + ",");
                    strQry.Append(nvl(strTimetrnsExit, strTransTime)+ ",");
                    strQry.Append("'" + strAlignVAlignCell + "')");

                    // From here on the page counts as existing for the rest of this request.
                    NuovaPagina = false;
                }
                else
                {
                    strqtyAction = "UPD";
                    strQry.Remove(0, strQry.Length);
                    strQry.Append("UPDATE tabWRK_Pagina SET ");
                    strQry.Append("Contenuto='<***>', ");
                    strQry.Append("TitoloPagina='");
                    strQry.Append(strNome);
                    strQry.Append("', Allineamento='");
                    strQry.Append(strAlign);
                    strQry.Append("', DataModifica='" + strDataModifica + "'");
                    strQry.Append(", Larghezza='");
                    strQry.Append(strLarg);
                    strQry.Append("', TextFont=");
                    strQry.Append(nvl(strTextFont, "0"));
                    strQry.Append(", BackgroundAudio='");
                    strQry.Append(strBackgroundAudio);
                    strQry.Append("', AudioLoop=");
                    strQry.Append(nvl(strAudioLoop, "0"));
                    strQry.Append(", StileCSSLink=");
                    strQry.Append(nvl(strStileCSSLink, "0"));
                    strQry.Append(", StileCSSScrollBar=");
                    strQry.Append(nvl(strStileCSSScrollBar, "0"));
                    strQry.Append(", StileTabelle=");
                    strQry.Append(nvl(strStileTabelle, "0"));
                    strQry.Append(", FlagPubblicazione=");
                    strQry.Append(nvl(strFlagPubblicazione, "0"));
                    strQry.Append(", FlagModifica=1");
                    strQry.Append(", IDtrnsIn=");
                    strQry.Append(nvl(strIDtrnsIn, "0"));
                    strQry.Append(", IDtrnsOut=");
                    strQry.Append(nvl(strIDtrnsOut, "0"));
                    strQry.Append(", TimetrnsEnter=");
                    strQry.Append(nvl(strTimetrnsEnter, strTransTime));
                    strQry.Append(", TimetrnsExit=");
                    strQry.Append(nvl(strTimetrnsExit, strTransTime));
                    strQry.Append(", AlignVAlignCell='");
                    strQry.Append(strAlignVAlignCell + "'");
                    strQry.Append(" WHERE IDPagina=");
                    // When redirecting onto an existing page, the UPDATE targets the ID stored by
                    // ControlTitlePage. hdnPageID now points at that page, which QryRet reports,
                    // and the duplicate state is cleared.
                    if (DuplicaPagina.Value == "1")
                    {
                        hdnPageID.Value = Convert.ToString((int)this.ViewState["PaginaUpdate"]);
                        DuplicaPagina.Value = "0";
                    }
                    strQry.Append(hdnPageID.Value);
                    strQry.Append(" AND IDSito=");
                    strQry.Append(hdnSiteID.Value);
                }

                // Marks the site as modified with the same timestamp; it runs only after the page
                // statement succeeds.
                string strquery = "UPDATE tabWRK_Sito SET DataModifica = '" + strDataModifica + "', FlagModifica=1 WHERE IDSito = " + hdnSiteID.Value;


                SymeZaSecurity.ManageSecurity msecur = new SymeZaSecurity.ManageSecurity();
                msecur.ServerMapPath = Server.MapPath("~");
                msecur.ConnectionString = objDatabase.ConnectionString;
                msecur.PreLicenceFilePath = @"c:\";
                msecur.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                string licNumPages = string.Empty;

                try
                {
                    // A failed decode leaves licNumPages empty, and the check below then lets the
                    // save through.
                    licNumPages = msecur.DecodeString(objDatabase.GetPropertyValue(28));
                }
                catch { }
                string AllPages = objDatabase.GetPropertyValue(45);

                // The save is skipped only when the decoded value is "9999" and property 45 is not
                // "1". For example, "9999" with "0" sets QryRet to end in "|0".
                if (licNumPages != "9999" || (licNumPages == "9999" && AllPages == "1"))
                {
                    try
                    {
                        // Replaces the content placeholder with hdnContenuto, quotes doubled. On
                        // success QryRet becomes "action|site|page|1"; for example, "UPD|5|12|1".
                        objDatabase.ExecuteNonQuery(strQry.ToString().Replace("<***>", hdnContenuto.Value.Replace("'", "''")));
                        QryRet.Value = strqtyAction + "|" + hdnSiteID.Value + "|" + hdnPageID.Value + "|1";
                        try
                        {
                            // Failures of the site update and of clearing the site's tabWRK_FTP
                            // rows are ignored; the page save is still reported as done.
                            objDatabase.ExecuteNonQuery(strquery);
                        }
                        catch { }
                        //Libero i record del sito dalla tabWRK_FTP
                        try
                        {
                            string strdelfile = "DELETE FROM tabWRK_FTP WHERE IDSito=" + hdnSiteID.Value;
                            objDatabase.ExecuteNonQuery(strdelfile);
                        }
                        catch { }
                    }
                    catch (Exception ex)
                    {
                        // On failure, the last segment carries the exception message instead of 1.
                        QryRet.Value = strqtyAction + "|" + hdnSiteID.Value + "|" + hdnPageID.Value + "|" + ex.Message;
                    }
                }
                else
                {
                    QryRet.Value = strqtyAction + "|" + hdnSiteID.Value + "|" + hdnPageID.Value + "|0";
                }

                // Set whenever a non-empty title reaches this point, whether the write succeeded,
                // failed or was skipped.
                ClosePage.Value = "1";
                lblModificaValue.Text = strDataModifica;
            }
        }
        // Always reset, so a later postback saves only if SalvaPg is set to "1" again.
        SalvaPg.Value = "0";
    }

    /// <summary>
    /// Returns one more than the highest positive page ID in this site, or "1" when the site has
    /// none (the query then yields -1). For example, a maximum of 7 gives "8".
    /// </summary>
    protected string RitornaNuovoPageID()
    {
        string retStr = string.Empty;

        sb.Remove(0, sb.Length);
        sb.Append("SELECT iif(max(tabWRK_Pagina.IDPagina) is null, -1, max(tabWRK_Pagina.IDPagina)) FROM tabWRK_Pagina WHERE tabWRK_Pagina.IDPagina > 0");
        sb.Append(" AND tabWRK_Pagina.IDSito = ");
        sb.Append(hdnSiteID.Value);

        retStr = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));


        if (retStr != "-1")
        {
            retStr = Convert.ToString((Convert.ToInt32(retStr) + 1));

        }
        else
        {
            retStr = "1";
        }
        return retStr;
    }

    /// <summary>
    /// Mirrors the enter checkbox into the enabled state of its labels and time input. PopolaCampi
    /// calls it after setting the checkbox.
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
    /// Same as chkEnter_OnCheckedChanged, for the exit transition controls.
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

    /// <summary>
    /// Accepts only a string of digits whose value is between 0 and 100 inclusive. An empty string
    /// passes the pattern but fails the conversion, so it returns false; "100" gives true, while
    /// "101" and "-5" give false.
    /// </summary>
    protected bool ControlTimeValue(string strNumber)
    {
        System.Text.RegularExpressions.Regex chkNumeric = new System.Text.RegularExpressions.Regex("^[0-9]*$");
        if (!chkNumeric.IsMatch(strNumber))
        {
            return false;
        }
        else
        {
            try
            {
                int checkWidthTable = Convert.ToInt32(strNumber);
                if (checkWidthTable <= 100 && checkWidthTable >= 0)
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

    /// <summary>
    /// Returns true and writes an alert when the value is empty or only spaces. An empty page name
    /// uses strErrNomePagina and switches to the name tab; other fields put the label, without
    /// colons, into the "&lt;***&gt;" slot of strCampoVuoto, so "Nome:" becomes "Nome".
    /// </summary>
    protected bool ControlNullValue(string lblvalore, string valore, bool cntrlPagina)
    {
        if (valore == "" || valore == string.Empty || valore.Replace(" ", "") == "")
        {
            if (cntrlPagina)
            {
                Response.Write("<script>alert(\'" + JsEncode(strErrNomePagina) + "\');</script>");
                HiddenTabPressed.Value = "TabHolder0";
                TabSelection();
            }
            else
            {
                Response.Write("<script>alert(\'" + JsEncode(strCampoVuoto.Replace("<***>", lblvalore.Replace(":", ""))) + "\');</script>");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the ID of another page in the site with this title, skipping rows with FlagModifica
    /// -1, or -1 when there is none. An empty title also yields -1. A match sets DuplicaPagina,
    /// which steers ButtonConfirms_Click on the next save.
    /// </summary>
    protected int ControlTitlePage(string nome, string idsito, string idpagina)
    {
        int ExistPageID;
        if (nome == "" || nome == string.Empty || nome == null)
        {
            ExistPageID = 0;
        }
        else
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT IDPagina FROM tabWRK_Pagina WHERE IDSito=");
            sb.Append(idsito);
            sb.Append(" AND FlagModifica<>-1 AND TitoloPagina='");
            sb.Append(nome);
            sb.Append("' AND IDPagina <>");
            sb.Append(idpagina);

            // When IDPagToSave is given and the name was not changed, the query instead checks
            // whether that specific page has this title; a non-numeric IDPagToSave becomes 0
            // through nvl.
            if (Request.QueryString["IDPagToSave"] != null && hdnNamePage.Value == PageNameChanged.Value)
            {
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDPagina FROM tabWRK_Pagina WHERE IDSito=");
                sb.Append(idsito);
                sb.Append(" AND FlagModifica<>-1 AND TitoloPagina='");
                sb.Append(nome);
                sb.Append("' AND IDPagina =");
                sb.Append(nvl(Request.QueryString["IDPagToSave"], "0"));
            }

            if (objDatabase.ExecuteScalar(sb.ToString()) != null)
            {
                // The query runs a second time to read the value, and the cast expects an int ID.
                ExistPageID = (int)objDatabase.ExecuteScalar(sb.ToString());
            }
            else
            {
                ExistPageID = 0;
            }
        }

        if (ExistPageID > 0)
        {
            // "3" marks a match on the page named in IDPagToSave with its name unchanged; "1"
            // marks a clash with another page, which a later save turns into an update of that
            // page.
            if (Request.QueryString["IDPagToSave"] != null && hdnNamePage.Value == PageNameChanged.Value)
            {
                DuplicaPagina.Value = "3";
            }
            else
            {
                DuplicaPagina.Value = "1";
            }
            return ExistPageID;
        }
        else
        {
            return (-1);
        }
    }

    #region TREATMENT ROUTINE
    #region Apri/Chiudi modale
    /// <summary>
    /// Shows the name panel or the properties panel according to HiddenTabPressed and marks the
    /// matching tab hidden field. Any other value leaves the panels as they are.
    /// </summary>
    protected void TabSelection()
    {
        switch (HiddenTabPressed.Value)
        {
            case "TabHolder0":
                HiddenTabHolder0.Value = "Selected";
                HiddenTabHolder1.Value = "";

                PGDenominazione.Visible = true;
                PGProprieta.Visible = false;

                break;
            case "TabHolder1":
                HiddenTabHolder0.Value = "";
                HiddenTabHolder1.Value = "Selected";

                PGDenominazione.Visible = false;
                PGProprieta.Visible = true;

                break;

        }

    }
    #endregion

    #region Load ddlCSS
    /// <summary>
    /// Load all css available
    /// Carico i fogli di stile
    /// </summary>
    private void Load_CSS(string TipoCSS)
    {
        string strQryCSS = string.Empty;
        if (hdnSiteID.Value != "" && hdnSiteID.Value != "" && hdnSiteID.Value != string.Empty)
        {
            // Puts a no-value row with ID 0 first (Ord 0), followed by the site's styles of the
            // given type sorted by title. PopolaCampi relies on index 0 being that entry when it
            // falls back to the first item.
            strQryCSS = "SELECT '" + strNessunValore + "' AS TitoloCSS, 0 AS IDCSS, 0 AS Ord FROM tabSUP_Testo WHERE IDTesto=1 UNION SELECT TitoloCSS, IDCSS, 1 AS Ord FROM tabWRK_CSS WHERE FlagTipoCSS=" + TipoCSS + " AND IDSito = " + hdnSiteID.Value + " ORDER BY Ord, TitoloCSS";

        }
        else
        {
            // Without a site ID, only the no-value entry is returned.
            strQryCSS = "SELECT '" + strNessunValore + "' AS TitoloCSS, 0 AS IDCSS FROM tabSUP_Testo WHERE IDTesto=1";
        }

        OleDbDataAdapter dataAdapter1 = new OleDbDataAdapter(strQryCSS, objDatabase.GetCurrentConnection);
        DataSet dataSet1 = new DataSet();
        dataAdapter1.Fill(dataSet1);
        // Only types "1" and "3" have a dropdown to bind here.
        switch (TipoCSS)
        {
            case "1":
                drpStileTabelle.DataSource = dataSet1;
                drpStileTabelle.DataTextField = "TitoloCSS";
                drpStileTabelle.DataValueField = "IDCSS";
                drpStileTabelle.DataBind();
                break;
            case "3":
                drpCssScroll.DataSource = dataSet1;
                drpCssScroll.DataTextField = "TitoloCSS";
                drpCssScroll.DataValueField = "IDCSS";
                drpCssScroll.DataBind();

                break;
        }
    }

    #endregion
    #endregion

    private static string JsEncode(string s)
    {
        if (s == null) return string.Empty;
        StringBuilder r = new StringBuilder(s.Length);
        foreach (char c in s)
        {
            if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
                r.Append("\\u").Append(((int)c).ToString("x4"));
            else
                r.Append(c);
        }
        return r.ToString();
    }

    /// <summary>
    /// Returns repl for null, empty or non-integer text. For example, nvl("12", "0") gives "12" and
    /// nvl("1.5", "0") gives "0".
    /// </summary>
    private string nvl(string val, string repl)
    {
        int numero;
        if (val == null || val == string.Empty || !int.TryParse(val, out numero))
        {
            return repl;
        }
        return val;
    }

    public string GetApplicationTitle
    {
        get
        {
            //        ' Return the application's version
            //        ' Format: Application Title | Year | Version
            return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion);
        }
    }
}
