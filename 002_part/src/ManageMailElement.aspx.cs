/*
 * Backs a dialog that configures a send-mail plug-in for one page of a site. It maps form
 * elements, posted in the hidden field hdnElements, to the mail's From, To, Cc, Bcc and Subject
 * and to submit, reset and close buttons, and stores the result in one XML file per page. Each
 * Page_Load builds the file path from the idsite and idpage query values, reads the saved XML once
 * when hdnFirstTime is not "0", and then loads localized captions from tabSUP_Testo. When
 * ButtonConfirms is posted, archiveData writes the current choices back to the file before the
 * combos are rebuilt from the element list. populateBody then builds the placeholder list and the
 * required-field checkboxes, preselecting them from the values getAllXMLData left in shared
 * fields.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mail;
using System.Net.Mail;

public partial class SymeZaControls_Program_Dialogs_ManageMailElement : System.Web.UI.Page
{
    /// <summary>
    /// Skin name read from the database and applied to all eight combos once the captions are
    /// loaded.
    /// </summary>
    protected string GetSiteStyle = string.Empty;
    /// <summary>
    /// objApplication supplies the connection string and the application path; objDatabase opens
    /// its connection and closes it again within Page_Load.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    public string callbackRef = "";
    /// <summary>
    /// Maps each element name to its type as posted, upper-cased, and the first occurrence of a
    /// name wins. Types containing SELECT are kept unnormalized here, for example "SELECT-ONE", so
    /// populateBody gives them a placeholder but no required checkbox.
    /// </summary>
    private Dictionary<string, string> delem = new Dictionary<string, string>();
    /// <summary>
    /// Tab captions are stored with a leading non-breaking space entity when loaded.
    /// </summary>
    public string strTabPag1 = string.Empty;
    public string strTabPag2 = string.Empty;
    public string strTitle = string.Empty;
    public string strButton = string.Empty;
    public string strServer = string.Empty;
    public string strBodyMail = string.Empty;
    public string strModule = string.Empty;
    public string strValid = string.Empty;
    public string strObbl = string.Empty;
    public string strMessage = string.Empty;
    public string strBodyDesc = string.Empty;
    public string strmsgObbl = string.Empty;
    public string strmsgKo = string.Empty;
    public string strmsgOk = string.Empty;
    public string errFrom = string.Empty;
    public string errTo = string.Empty;
    /// <summary>
    /// Stored with each double quote escaped as a backslash and quote.
    /// </summary>
    public string msgErrorPage = string.Empty;

    /// <summary>
    /// Application root with forward slashes turned into backslashes and no trailing backslash;
    /// xmlPathDir is built on it.
    /// </summary>
    protected string ServerMapPath = string.Empty;
    protected string xmlPathDir = string.Empty;
    protected string xmlPathFile = string.Empty;
    /// <summary>
    /// Result of loadXmlAL: a list of dictionaries whose keys are a row tag plus "_Name" or
    /// "_Inner", matching the tags archiveData writes.
    /// </summary>
    protected ArrayList readAllData = new ArrayList();
    /// <summary>
    /// Names of required elements loaded from the file, separated by char 1 after "|||" is
    /// replaced.
    /// </summary>
    protected string readChkObbl = string.Empty;
    /// <summary>
    /// Caption of the "no element" combo item (value "-1"); when it comes back as posted combo
    /// text, archiveData stores it as an empty name.
    /// </summary>
    protected string strNone = string.Empty;
    /// <summary>
    /// getFrom through getReset hold the element name saved for each role; empty means none was
    /// chosen.
    /// </summary>
    protected string getFrom = string.Empty;
    protected string getTo = string.Empty;
    protected string getCc = string.Empty;
    protected string getBcc = string.Empty;
    protected string getSubject = string.Empty;
    protected string getSubmit = string.Empty;
    protected string getClose = string.Empty;
    protected string getReset = string.Empty;
    /// <summary>
    /// Standard SMTP port, put into the port field on every request that is not a confirm post.
    /// </summary>
    protected string defaultPort = "25";
    /// <summary>
    /// True once loadXmlAL has returned on this request; it switches on preselection of combos and
    /// checkboxes.
    /// </summary>
    protected bool getDataFromFile;

    /// <summary>
    /// Order matters. The XML is read before the captions, so saved messages are not replaced by
    /// default texts. archiveData runs only after the captions, because it compares posted combo
    /// text with strNone.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        #region POSTBACK
        // The port is reset to 25 except on a confirm post, so a typed port survives saving; on a
        // first load getAllXMLData then overwrites it with the saved port.
        if (!IsCallback)
        {
            if (Request["ButtonConfirms"] == null || Request["ButtonConfirms"] == "")
            {
                m_txt_Port.Value = defaultPort;
            }
        }
        #endregion

        #region [DEFAULT]Path del File Xml
        // Example: a root of "C:\web\site\" becomes "C:\web\site".
        ServerMapPath = Server.MapPath("~").Replace("/", "\\");
        try
        {
            ServerMapPath = ServerMapPath.EndsWith("\\") ? ServerMapPath.Substring(0, ServerMapPath.Length - 1) : ServerMapPath;
        }
        catch { }
        #endregion

        #region PATH configurazione Plugin
        // Example: idsite=3 and idpage=12 give <root>\File\S3\PlugIn\SendMail\SendMail_12.xml. The
        // values are concatenated unchecked here; IsConfigPathValid checks them before any file is
        // read or written.
        xmlPathDir = ServerMapPath + @"\File\S" + Request.QueryString["idsite"] + @"\PlugIn\SendMail";
        xmlPathFile = xmlPathDir + @"\SendMail_" + Request.QueryString["idpage"] + ".xml";
        #endregion

        getDataFromFile = false;
        // The saved configuration is loaded only on the first request that carries an element
        // list. Setting hdnFirstTime to "0" keeps later postbacks from overwriting the user's
        // edits with file contents.
        if(hdnFirstTime.Value != "0" && hdnElements.Value != string.Empty && hdnElements.Value != null && hdnElements.Value != "")
        {
            getAllXMLData();
            hdnFirstTime.Value = "0";
        }

        #region GetTextDB
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        // Example: a language value of 2 selects the text column L2.
        string m_LanguageValue = objDatabase.GetLanguageValue();
        string m_LanguageField = "L" + m_LanguageValue;

        string m_Query;
        // Returns pairs of control name and text in the current language for this form only.
        m_Query = "SELECT NomeControllo," + m_LanguageField + " FROM ";
        m_Query += "tabSUP_Testo ";
        m_Query += "WHERE WebForm='ManageMailElement.aspx' AND NomeControllo IS NOT NULL AND ";
        m_Query += m_LanguageField + " IS NOT NULL";

        OleDbDataReader objDataReader = null;

        try
        {
            objDataReader = objDatabase.ExecuteQuery(m_Query);

            // Each row's control name picks the field or control that receives the text, and
            // unknown names are ignored. If the query or a read fails, the empty catch leaves the
            // remaining captions empty.
            while (objDataReader.Read())
            {
                string NomeControllo = objDataReader.GetString(0);
                switch (NomeControllo)
                {
                    case("lblTitle"):
                        strTitle = objDataReader.GetString(1);
                        break;
                    case ("lblTab1"):
                        strTabPag1 = "&nbsp;" + objDataReader.GetString(1);
                        break;
                    case ("lblTab2"):
                        strTabPag2 = "&nbsp;" + objDataReader.GetString(1);
                        break;
                    case ("lblFrom"):
                        m_From.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblTo"):
                        m_To.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblCc"):
                        m_Cc.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblBcc"):
                        m_Bcc.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblSubject"):
                        m_Subject.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblButton"):
                        strButton = objDataReader.GetString(1);
                        break;
                    case ("lblSubmit"):
                        m_Submit.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblReset"):
                        m_Reset.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblClose"):
                        m_Close.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblServer"):
                        strServer = objDataReader.GetString(1);
                        break;
                    case ("lblSmtp"):
                        m_Smtp.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblPort"):
                        m_Port.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblBodyMail"):
                        strBodyMail = objDataReader.GetString(1);
                        break;
                    case ("lblBody"):
                        m_Body.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblModule"):
                        strModule = objDataReader.GetString(1);
                        break;
                    case ("lblValid"):
                        strValid = objDataReader.GetString(1);
                        break;
                    case ("lblObbl"):
                        strObbl = objDataReader.GetString(1);
                        break;
                    case ("lblMessage"):
                        strMessage = objDataReader.GetString(1);
                        break;
                    case ("lblMessObbl"):
                        m_MessageObbl.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblMessKo"):
                        m_MessageKo.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblMessOk"):
                        m_MessageOk.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("btnOk"):
                        ButtonConfirms.Value = objDataReader.GetString(1);
                        break;
                    case ("btnCancel"):
                        ButtonCancel.InnerHtml = objDataReader.GetString(1);
                        break;
                    case ("lblBodyDesc"):
                        strBodyDesc = objDataReader.GetString(1);
                        break;
                    case ("msgObbl"):
                        strmsgObbl = objDataReader.GetString(1);
                        break;
                    case ("msgKo"):
                        strmsgKo = objDataReader.GetString(1);
                        break;
                    case ("msgOk"):
                        strmsgOk = objDataReader.GetString(1);
                        break;
                    case ("strNone"):
                        strNone = objDataReader.GetString(1);
                        break;
                    case ("errFrom"):
                        errFrom = objDataReader.GetString(1);
                        break;
                    case ("errTo"):
                        errTo = objDataReader.GetString(1);
                        break;
                    case("msgErrorPage"):
                        // The escaping lets the message sit inside a double-quoted string.
                        msgErrorPage = objDataReader.GetString(1).Replace("\"", "\\\"");
                        break;
                }
            }
            objDataReader.Close();
            objDataReader.Dispose();
        }
        catch { }

        #region STYLE
        GetSiteStyle = objDatabase.GetSiteStyle;
        #endregion
        objDatabase.CloseConnection();

        m_cbo_From.Skin = GetSiteStyle;
        m_cbo_To.Skin = GetSiteStyle;
        m_cbo_Cc.Skin = GetSiteStyle;
        m_cbo_Bcc.Skin = GetSiteStyle;
        m_cbo_Subject.Skin = GetSiteStyle;
        m_cbo_Reset.Skin = GetSiteStyle;
        m_cbo_Submit.Skin = GetSiteStyle;
        m_cbo_Close.Skin = GetSiteStyle;
        #endregion

        #region Archipnew
        // Saves only when the confirm button posted a value and idpage is present, since idpage is
        // part of the file name.
        if (Request["ButtonConfirms"] != null && Request["ButtonConfirms"] != "" && Request.QueryString["idpage"] != "" && Request.QueryString["idpage"] != null)
        {
            archiveData();
        }
        #endregion

        string[] elements = new string[0];
        // The combos are cleared and refilled from hdnElements on each request that carries a
        // list, so their items reflect only the current element list.
        if (hdnElements.Value != string.Empty && hdnElements.Value != null && hdnElements.Value != "")
        {
            #region BODY

            //Cancello Items dai ExtendCombobox
            m_cbo_Bcc.Items.Clear();
            m_cbo_Cc.Items.Clear();
            m_cbo_Close.Items.Clear();
            m_cbo_From.Items.Clear();
            m_cbo_Reset.Items.Clear();
            m_cbo_Subject.Items.Clear();
            m_cbo_Submit.Items.Clear();
            m_cbo_To.Items.Clear();

            //Inserisco item di default per tutti i Controlli
            m_cbo_Bcc.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_Cc.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_Close.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_From.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_Reset.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_Subject.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_Submit.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));
            m_cbo_To.Items.Add(new SymeZa.WebControls.SolviNexItem(strNone, "-1"));

            //se i messaggi sono vuoti uso i testi di default
            m_txt_MessageOk.Value = m_txt_MessageOk.Value.Trim() == string.Empty ? strmsgOk : m_txt_MessageOk.Value;
            m_txt_MessageKo.Value = m_txt_MessageKo.Value.Trim() == string.Empty ? strmsgKo : m_txt_MessageKo.Value;
            m_txt_MessageObbl.Value = m_txt_MessageObbl.Value.Trim() == string.Empty ? strmsgObbl : m_txt_MessageObbl.Value;

            // "-1" means the page has no elements: the combos keep only the none item, and no
            // placeholder or checkbox rows are built.
            if (hdnElements.Value == "-1") return;
            // Records are separated by char 1 and fields by char 3, with the name first and the
            // type second. Example: "Name", char 3, "TEXT", char 1, "Send", char 3, "BUTTON" gives
            // two records.
            elements = hdnElements.Value.Split((char)1);
            for (int i = 0; i < elements.Length; i++)
            {
                string NomeElemento = elements[i].Split((char)3)[0];
                string TipoElemento = elements[i].Split((char)3)[1].ToUpper();
                // A repeated name is skipped, so each element appears once in each combo.
                if (!delem.ContainsKey(NomeElemento))
                {
                    delem.Add(NomeElemento, TipoElemento);
                    // Any type containing SELECT, such as SELECT-ONE, is treated as SELECT for the
                    // combos only.
                    TipoElemento = TipoElemento.IndexOf("SELECT") > -1 ? "SELECT" : TipoElemento;
                    switch (TipoElemento)
                    {
                        // Buttons feed only the button roles, and HIDDEN, TEXT, SELECT and
                        // TEXTAREA feed the address and subject roles. Any other type, such as
                        // CHECKBOX, is recorded in delem only.
                        case "BUTTON":
                            m_cbo_Submit.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_Reset.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_Close.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            break;
                        case "HIDDEN":
                        case "TEXT":
                        case "SELECT":
                        case "TEXTAREA":
                            m_cbo_From.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_To.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_Cc.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_Bcc.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            m_cbo_Subject.Items.Add(new SymeZa.WebControls.SolviNexItem(NomeElemento, TipoElemento));
                            break;
                    }
                }
            }

            #region xmlGetData
            //GET ALL XML DATA
            if (getDataFromFile)
            {
                // Eight entries in the fixed order From, To, Cc, Bcc, Subject, Submit, Reset,
                // Close, separated by char 1, with strNone standing for an empty choice. This is
                // the same order archiveData uses.
                cboSelect.Value = "";
                cboSelect.Value = getFrom == string.Empty || getFrom == "" ? strNone : getFrom;
                cboSelect.Value += (char)1 + (getTo == string.Empty || getTo == "" ? strNone : getTo);
                cboSelect.Value += (char)1 + (getCc == string.Empty || getCc == "" ? strNone : getCc);
                cboSelect.Value += (char)1 + (getBcc == string.Empty || getBcc == "" ? strNone : getBcc);
                cboSelect.Value += (char)1 + (getSubject == string.Empty || getSubject == "" ? strNone : getSubject);
                cboSelect.Value += (char)1 + (getSubmit == string.Empty || getSubmit == "" ? strNone : getSubmit);
                cboSelect.Value += (char)1 + (getReset == string.Empty || getReset == "" ? strNone : getReset);
                cboSelect.Value += (char)1 + (getClose == string.Empty || getClose == "" ? strNone : getClose);
            }
            #endregion

            // Must run after delem and readChkObbl are filled, because it reads both.
            populateBody();
            #endregion
        }//Chiude IF
    }

    #region populateBody
    /// <summary>
    /// Adds one placeholder row per non-button element to m_list_Body, and a label and checkbox row
    /// to m_list_Obbl for each element that can be made required.
    /// </summary>
    private void populateBody()
    {

        // A sorted copy of the names gives both lists alphabetical order, using the default string
        // comparer.
        string[] array = new string[delem.Keys.Count];
        delem.Keys.CopyTo(array, 0);
        Array.Sort(array);

        for (int i = 0; i < array.Length; i++)
        {
            if (delem[array[i]] != "BUTTON")
            {
                HtmlTableRow objRow = new HtmlTableRow();

                HtmlTableCell objCell1 = new HtmlTableCell();
                HtmlInputText txtElementName = new HtmlInputText();
                // The token "#Name#" is exactly what archiveData searches the body for. The field
                // is read-only and selects itself on click so the token can be copied.
                txtElementName.Value = "#" + array[i] + "#";
                txtElementName.Attributes.Add("class", "Label");
                txtElementName.Style.Add(HtmlTextWriterStyle.BorderWidth, "0px");
                txtElementName.Style.Add(HtmlTextWriterStyle.Height, "12px");
                txtElementName.Style.Add(HtmlTextWriterStyle.Width, "125px");
                txtElementName.Attributes.Add("readonly", "readonly");
                txtElementName.Attributes.Add("onclick", "this.select();");

                objCell1.Style.Add(HtmlTextWriterStyle.TextAlign, "left");
                objCell1.Controls.Add(txtElementName);

                objRow.Cells.Add(objCell1);
                m_list_Body.Rows.Add(objRow);

                // Only TEXT, TEXTAREA and CHECKBOX elements can be marked required; the types in
                // delem are upper-cased, so the posted case does not matter.
                if (delem[array[i]] == "TEXT" || delem[array[i]] == "TEXTAREA" || delem[array[i]] == "CHECKBOX")
                {
                    HtmlTableRow objRow1 = new HtmlTableRow();

                    HtmlGenericControl divLbl = new HtmlGenericControl("div");
                    HtmlTableCell objCell2 = new HtmlTableCell();
                    HtmlTableCell objCell3 = new HtmlTableCell();

                    System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
                    lbl.Text = array[i];
                    lbl.Attributes.Add("class", "Label");

                    objCell2.Attributes.Add("align", "left");
                    objCell2.Attributes.Add("valign", "middle");
                    objCell2.Style.Add(HtmlTextWriterStyle.Width, "115px");
                    divLbl.Style.Add(HtmlTextWriterStyle.Width, "115px");
                    divLbl.Style.Add(HtmlTextWriterStyle.Overflow, "hidden");
                    divLbl.Controls.Add(lbl);

                    objCell2.Controls.Add(divLbl);

                    #region Checkbox

                    HtmlInputCheckBox chk = new HtmlInputCheckBox();
                    // archiveData reads the checkbox back from the request under this "chk_" name.
                    chk.Name = "chk_" + array[i];
                    chk.ID = "chk_" + array[i];

                    // Case-insensitive match against the saved names. Example: readChkObbl
                    // "Email", char 1, "Name" checks chk_Email and chk_Name.
                    if (getDataFromFile)
                    {
                        string[] chksObbl = readChkObbl.Split((char)1);
                        for (int y = 0; y < chksObbl.Length; y++)
                        {
                            if (("chk_" + chksObbl[y].ToLower()) == ("chk_" + array[i]).ToLower())
                            {
                                chk.Checked = true;
                            }
                        }
                    }
                    #endregion

                    objCell3.Attributes.Add("align", "center");
                    objCell3.Attributes.Add("valign", "middle");
                    objCell3.Style.Add(HtmlTextWriterStyle.Width, "75px");
                    objCell3.Controls.Add(chk);

                    objRow1.Cells.Add(objCell2);
                    objRow1.Cells.Add(objCell3);
                    m_list_Obbl.Rows.Add(objRow1);
                }
            }
        }

    }
    #endregion

    #region archiveData
    /// <summary>
    /// Collects the posted settings into 15 rows and writes them as the page's XML file. Each row
    /// holds a tag, the chosen element name and an inner value; Subject and Body add a fourth
    /// entry, "CDATA". getAllXMLData reads rows back by tag plus "_Name" and "_Inner".
    /// </summary>
    protected void archiveData()
    {
        string ServerMapPath = Server.MapPath("~").Replace("/", "\\");
        try
        {
            ServerMapPath = ServerMapPath.EndsWith("\\") ? ServerMapPath.Substring(0, ServerMapPath.Length - 1) : ServerMapPath;
        }
        catch { }

        ArrayList arrayList = new ArrayList();

        ArrayList rowFrom = new ArrayList();
        ArrayList rowTo = new ArrayList();
        ArrayList rowCc = new ArrayList();
        ArrayList rowBcc = new ArrayList();
        ArrayList rowSubject = new ArrayList();
        ArrayList rowSubmit = new ArrayList();
        ArrayList rowReset = new ArrayList();
        ArrayList rowClose = new ArrayList();

        ArrayList rowIsBodyHtml = new ArrayList();
        ArrayList rowBody = new ArrayList();
        ArrayList rowHost = new ArrayList();
        ArrayList rowPort = new ArrayList();

        ArrayList rowAlertOk = new ArrayList();
        ArrayList rowAlertKo = new ArrayList();
        ArrayList rowAlertObbl = new ArrayList();

        //FROM
        rowFrom.Add("From");

        // Posted combo text; the none caption becomes an empty name.
        string nameFrom = Request["m_cbo_From_Input"];
        nameFrom = nameFrom == strNone ? "" : nameFrom;
        rowFrom.Add(nameFrom);
        rowFrom.Add(m_txt_From.Value);

        // cboSelect receives the raw posted texts, strNone included, in the same order Page_Load
        // uses.
        cboSelect.Value = Request["m_cbo_From_Input"];

        //TO
        rowTo.Add("To");

        string nameTo = Request["m_cbo_To_Input"];
        nameTo = nameTo == strNone ? "" : nameTo;
        rowTo.Add(nameTo);
        rowTo.Add(m_txt_To.Value);

        cboSelect.Value += (char)1 + Request["m_cbo_To_Input"];

        //CC
        rowCc.Add("CC");

        string nameCc = Request["m_cbo_Cc_Input"];
        nameCc = nameCc == strNone ? "" : nameCc;
        rowCc.Add(nameCc);
        rowCc.Add(m_txt_Cc.Value);

        cboSelect.Value += (char)1 + Request["m_cbo_Cc_Input"];

        //BCC
        rowBcc.Add("Bcc");

        string nameBcc = Request["m_cbo_Bcc_Input"];
        nameBcc = nameBcc == strNone ? "" : nameBcc;
        rowBcc.Add(nameBcc);
        rowBcc.Add(m_txt_Bcc.Value);

        cboSelect.Value += (char)1 + Request["m_cbo_Bcc_Input"];

        //SUBJECT
        rowSubject.Add("Subject");

        string nameSubject = Request["m_cbo_Subject_Input"];
        nameSubject = nameSubject == strNone ? "" : nameSubject;
        rowSubject.Add(nameSubject);
        rowSubject.Add(m_txt_Subject.Value);
        rowSubject.Add("CDATA");

        cboSelect.Value += (char)1 + Request["m_cbo_Subject_Input"];

        //BUTTON : SUBMIT RESET CLOSE
        rowSubmit.Add("Btn_Submit");

        string nameBtnSubmit = Request["m_cbo_Submit_Input"];
        nameBtnSubmit = nameBtnSubmit == strNone ? "" : nameBtnSubmit;
        rowSubmit.Add(nameBtnSubmit);
        // Button rows carry only an element name, with no inner value.
        rowSubmit.Add(string.Empty);

        cboSelect.Value += (char)1 + Request["m_cbo_Submit_Input"];

        rowReset.Add("Btn_Reset");

        string nameBtnReset = Request["m_cbo_Reset_Input"];
        nameBtnReset = nameBtnReset == strNone ? "" : nameBtnReset;
        rowReset.Add(nameBtnReset);
        rowReset.Add(string.Empty);

        cboSelect.Value += (char)1 + Request["m_cbo_Reset_Input"];

        rowClose.Add("Btn_Close");

        string nameBtnClose = Request["m_cbo_Close_Input"];
        nameBtnClose = nameBtnClose == strNone ? "" : nameBtnClose;
        rowClose.Add(nameBtnClose);
        rowClose.Add(string.Empty);

        cboSelect.Value += (char)1 + Request["m_cbo_Close_Input"];

        //BODY
        rowIsBodyHtml.Add("IsBodyHtml");
        // Always "true", because line breaks in the body are stored as <br/>.
        rowIsBodyHtml.Add(string.Empty);
        rowIsBodyHtml.Add("true");

        rowBody.Add("Body");
        string chkBox = string.Empty;
        bool firstTime = true;
        // Lists the elements whose token appears in the body, joined by "$" in hdnElements order.
        // Example: body "Dear #Name#" with elements Name and Email gives "Name"; if both tokens
        // appear it gives "Name$Email".
        foreach (string element in hdnElements.Value.Split((char)1))
        {
            try
            {
                if (m_txt_Body.Value.IndexOf("#" + element.Split((char)3)[0] + "#") > -1)
                {
                    chkBox += (firstTime == true ? "" : "$") + element.Split((char)3)[0];
                    firstTime = false;
                }
            }
            catch { }
        }
        rowBody.Add(chkBox);
        // CRLF becomes <br/>; getAllXMLData reverses this on load.
        rowBody.Add(m_txt_Body.Value.Replace("\r\n", "<br/>"));
        rowBody.Add("CDATA");

        //HOST
        rowHost.Add("Host");
        rowHost.Add(string.Empty);
        rowHost.Add(m_txt_Smtp.Value);

        //PORT
        rowPort.Add("Port");
        rowPort.Add(string.Empty);
        rowPort.Add(m_txt_Port.Value);

        //ALERT OK
        m_txt_MessageOk.Value = m_txt_MessageOk.Value.Trim() == string.Empty ? strmsgOk : m_txt_MessageOk.Value;
        rowAlertOk.Add("Alert_OK");
        rowAlertOk.Add(string.Empty);
        rowAlertOk.Add(m_txt_MessageOk.Value);


        //ALERT KO
        m_txt_MessageKo.Value = m_txt_MessageKo.Value.Trim() == string.Empty ? strmsgKo : m_txt_MessageKo.Value;
        rowAlertKo.Add("Alert_KO");
        rowAlertKo.Add(string.Empty);
        rowAlertKo.Add(m_txt_MessageKo.Value);

        //ALERT OBBL
        m_txt_MessageObbl.Value = m_txt_MessageObbl.Value.Trim() == string.Empty ? strmsgObbl : m_txt_MessageObbl.Value;
        rowAlertObbl.Add("Alert_Obbl");

        // firstTimeChkbox becomes true after the first name, so "|||" appears only between names.
        // Example: with chk_Name and chk_Email checked, the result is "Name|||Email". An unchecked
        // box is not posted, so Request returns null, ToLower throws, and the catch skips that
        // element.
        string chkObbl = string.Empty;
        bool firstTimeChkbox = false;
        foreach (string element in hdnElements.Value.Split((char)1))
        {
            string chkName = "chk_" + element.Split((char)3)[0];
            try
            {
                if (Request[chkName].ToLower() == "on")
                {
                    chkObbl += (firstTimeChkbox == true ? "|||" : "") + element.Split((char)3)[0];
                    firstTimeChkbox = true;
                }
            }
            catch
            {
            }
        }
        rowAlertObbl.Add(chkObbl);
        rowAlertObbl.Add(m_txt_MessageObbl.Value);

        //ADD ALL DATA IN THE ARRAY
        arrayList.Add(rowFrom);
        arrayList.Add(rowTo);
        arrayList.Add(rowCc);
        arrayList.Add(rowBcc);
        arrayList.Add(rowSubject);

        arrayList.Add(rowSubmit);
        arrayList.Add(rowReset);
        arrayList.Add(rowClose);

        arrayList.Add(rowIsBodyHtml);
        arrayList.Add(rowBody);
        arrayList.Add(rowHost);
        arrayList.Add(rowPort);

        arrayList.Add(rowAlertOk);
        arrayList.Add(rowAlertKo);
        arrayList.Add(rowAlertObbl);

        #region AssemblingArray
        // If either query value contains an invalid file-name character, nothing is written,
        // although cboSelect and the message fields have already been updated.
        if (!IsConfigPathValid())
        {
            return;
        }

        ManageXml mXml = new ManageXml();

        // The plug-in directory is created on the first save for a site.
        if (!Directory.Exists(xmlPathDir))
        {
            Directory.CreateDirectory(xmlPathDir);
        }
        //CREO IL XML
        mXml.xmlWriter(xmlPathFile, "SendMail", arrayList, true);
        #endregion
    }
    #endregion

    #region getAllXMLData
    /// <summary>
    /// Reads the page's XML into readAllData, copies the inner values into the text fields, and
    /// copies the saved names into getFrom through getReset and readChkObbl for later preselection.
    /// </summary>
    protected void getAllXMLData()
    {
        if (!IsConfigPathValid())
        {
            return;
        }

        ManageXml mXml = new ManageXml();
        readAllData = mXml.loadXmlAL(xmlPathFile, "SendMail", true);
        // Set as soon as the load returns, so preselection runs even if the file yields no values;
        // in that case every role falls back to strNone.
        getDataFromFile = true;

        //ESTRAGGO TUTTO
        for (int i = 0; i < readAllData.Count; i++)
        {
            Dictionary<string, string> item = (Dictionary<string, string>)readAllData[i];

            try
            {
                m_txt_From.Value = item["From_Inner"].ToString();
            }
            catch { }
            try
            {
                m_txt_To.Value = item["To_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_Cc.Value = item["CC_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_Bcc.Value = item["Bcc_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_Subject.Value = item["Subject_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_Smtp.Value = item["Host_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_Port.Value = item["Port_Inner"].ToString();
            }
            catch { }

            try
            {
                // Reverses the <br/> conversion made on save, and also accepts <br>, <BR/> and
                // <BR>.
                m_txt_Body.Value = item["Body_Inner"].ToString().Replace("<br/>", "\r\n").Replace("<br>", "\r\n").Replace("<BR/>", "\r\n").Replace("<BR>", "\r\n");
            }
            catch { }

            try
            {
                m_txt_MessageOk.Value = item["Alert_OK_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_MessageKo.Value = item["Alert_KO_Inner"].ToString();
            }
            catch { }

            try
            {
                m_txt_MessageObbl.Value = item["Alert_Obbl_Inner"].ToString();
            }
            catch { }

            try
            {
                readChkObbl = item["Alert_Obbl_Name"].ToString();

                // Converts the saved "|||" separator to char 1, which is what populateBody splits
                // on.
                readChkObbl = readChkObbl.Replace("|||",((char)1).ToString());

            }
            catch { }

            try
            {
                getFrom = item["From_Name"].ToString();
            }
            catch { }
            try
            {
                getTo = item["To_Name"].ToString();
            }
            catch { }
            try
            {
                getCc = item["CC_Name"].ToString();
            }
            catch { }
            try
            {
                getBcc = item["Bcc_Name"].ToString();
            }
            catch { }
            try
            {
                getSubject = item["Subject_Name"].ToString();
            }
            catch { }

            try
            {
                getSubmit = item["Btn_Submit_Name"].ToString();
            }
            catch { }
            try
            {
                getClose = item["Btn_Close_Name"].ToString();
            }
            catch { }
            try
            {
                getReset = item["Btn_Reset_Name"].ToString();
            }
            catch { }
        }
    }
    #endregion

    /// <summary>
    /// True only when neither idsite nor idpage contains an invalid file-name character; both
    /// callers return without file access otherwise.
    /// </summary>
    private bool IsConfigPathValid()
    {
        return IsPlainName(Request.QueryString["idsite"]) && IsPlainName(Request.QueryString["idpage"]);
    }

    /// <summary>
    /// A null value is accepted. Otherwise the result is true only if no character from
    /// Path.GetInvalidFileNameChars appears; on Windows that set includes both slashes, so the
    /// value cannot add directory levels to xmlPathDir or xmlPathFile.
    /// </summary>
    private static bool IsPlainName(string value)
    {
        return value == null || value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }
}
