/*
 * Builds a dialog page that opens the database, picks a text language from the current culture,
 * applies the stored style scheme to the header images and the window manager, and reads a stored
 * value through objSecurity. When that value is "9999", the page shows TVe and fills it with texts
 * from the LicenceTr.aspx rows, choosing one message by the CF query value. Otherwise it loads the
 * Licence.aspx texts through SetHTMLText and acts on the hiddenAcquisisci field. The value "1"
 * uploads a file and runs CheckLicence, "2" redirects to the calling page, "3" runs ActiveLicence,
 * and any other value shows the warning table that CF selects through ShowTablePage. The database
 * connection opened at the start is closed on each path that does not redirect.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Data.OleDb;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;                 //Add Reference System.Security.dll
using System.Security.Permissions;
using System.Security.Policy;
using SymeZa;
using SymeZaSecurity;



public partial class SymeZaControls_Program_Dialogs_Licence : System.Web.UI.Page
{
    /// <summary>
    /// Built from the connection string resource; Page_Load copies its ConnectionString into
    /// objDatabase before any query runs.
    /// </summary>
    private ManageApplication   objApplication       = new ManageApplication( Resources.Resource.ConnectionString );
    /// <summary>
    /// Shared by Page_Load and SetHTMLText. Its connection is opened at the top of Page_Load and
    /// must still be open when SetHTMLText calls GetPropertyValue.
    /// </summary>
    private ManageDatabase      objDatabase          = new ManageDatabase();
    /// <summary>
    /// Page_Load gives it the site root, the connection string and the folder paths before any
    /// DecodeString, CheckLicence or ActiveLicence call.
    /// </summary>
    private SymeZaSecurity.ManageSecurity objSecurity = new SymeZaSecurity.ManageSecurity();

    /// <summary>
    /// Name of the style scheme folder read from the database. It is spliced into every header
    /// image path.
    /// </summary>
    protected string strApplicationStyle = string.Empty;
    /// <summary>
    /// Filled from property 1 in Page_Load and formatted by GetApplicationTitle.
    /// </summary>
    private string   strApplicationTitle = string.Empty;
    /// <summary>
    /// Holds property 31. SetHTMLText passes it as argument {0} to the second upload description.
    /// </summary>
    private string strActivationDay      = string.Empty;
    /// <summary>
    /// Picks the text column: "1" selects L1 and "2" selects L2 in the tabSUP_Testo queries.
    /// Page_Load always overwrites the default.
    /// </summary>
    protected string strIDLanguage       = "1";
    /// <summary>
    /// Public so it can be read outside the code shown. It stays empty unless the "9999" branch
    /// sets one of the two image paths.
    /// </summary>
    public string imgTrial= string.Empty;
    




    /// <summary>
    /// Runs on every request, including postbacks, so the hiddenAcquisisci value posted by the
    /// client decides which action this load performs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        // Stays open until the CloseConnection at the end or a branch that closes it early; every
        // query below needs it open.
        objDatabase.OpenConnection();

        strApplicationTitle = objDatabase.GetPropertyValue(1);

        // Only the exact English name "Italian (Italy)" selects language 1. For example, a culture
        // of en-US or Italian (Switzerland) gives "2", so the queries read column L2.
        if (CultureInfo.CurrentCulture.EnglishName.Equals("Italian (Italy)"))
            strIDLanguage = "1";
        else
            strIDLanguage = "2";

        

        // Every image path below uses this folder name. For example, a style "Blue" gives
        // "../../Editor/Schemes/Blue/CssImg/dialogueHeaderLeft.gif".
        strApplicationStyle = objDatabase.GetSiteStyle;
        

        tableContainer_1.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderLeft.gif");
        tableContainer_2.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderCenter.gif");
        tableContainer_3.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderCenter.gif");
        tableContainer_4.Src = "../../../SymeZaControls/Program/Schemes/" + strApplicationStyle + "/Title1.gif";
        tableContainer_5.Style.Add(HtmlTextWriterStyle.BackgroundImage, "../../Editor/Schemes/" + strApplicationStyle + "/CssImg/dialogueHeaderClose.gif");

        // Uses the same scheme name as the images, so the window manager skin matches the header.
        WindowManagerOpenSite.Skin = strApplicationStyle;

        

        

        // Collects one text per tabSUP_Testo row, in query order. SetHTMLText reads the texts back
        // by position.
        ArrayList  strArrayList = new ArrayList(); 
        OleDbDataReader dtrDataReader = null;
        objSecurity.LicenceFilePath = "";
        objSecurity.ServerMapPath = Server.MapPath("~");
        objSecurity.ConnectionString = objDatabase.ConnectionString;
        // Stays set for the "3" branch, which does not assign it again before ActiveLicence.
        objSecurity.PreLicenceFilePath = "c:\\";
        // Folder under the site root, with a trailing backslash. For example, a root of C:\site
        // gives C:\site\Licence\.
        objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
       

        string Lic;
        try
        {
            // Any exception from reading or decoding property 28 drops to the catch, which uses
            // property 48 as it is stored.
            Lic = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
        }
        catch (Exception ex)
        {
            Lic = objDatabase.GetPropertyValue(48);
        }

        // Every value other than "9999" takes this branch, including a value that came from the
        // fallback.
        if (Lic != "9999")
        {
            NVe.Visible = true;
            TVe.Visible = false;
            StringBuilder strQueryBD03 = new StringBuilder();
            strQueryBD03.Append("SELECT NomeControllo, L");
            strQueryBD03.Append(strIDLanguage);
            strQueryBD03.Append(" FROM tabSUP_Testo ");
            // The query is limited to rows for this page that have a control name. The ORDER BY
            // IDTesto fixes each text's position, which SetHTMLText depends on.
            strQueryBD03.Append("WHERE WebForm='Licence.aspx' ");
            strQueryBD03.Append("AND NomeControllo IS NOT NULL ");
            strQueryBD03.Append("ORDER BY IDTesto");
            dtrDataReader = objDatabase.ExecuteQuery(strQueryBD03.ToString());

            while (dtrDataReader.Read())
            {
                // A NULL text is added as an empty string instead of being skipped, so later rows
                // keep their positions in the list.
                if (dtrDataReader.IsDBNull(1))
                    strArrayList.Add(string.Empty);
                else
                    strArrayList.Add(dtrDataReader.GetString(1));
            }
            // The reader is closed once all rows are read, before objDatabase is used again.
            dtrDataReader.Close();
            dtrDataReader.Dispose();

            strActivationDay = objDatabase.GetPropertyValue(31);
            // The list must hold at least 25 entries, because SetHTMLText indexes positions 0
            // through 24.
            SetHTMLText(strArrayList);


            if (hiddenAcquisisci.Value == "1")
            {
                // The field is reset first, so the next postback does not repeat the upload and
                // check unless the client sets it again.
                hiddenAcquisisci.Value = "0";


                // The upload is attempted only when a file name was posted. Without one, the check
                // runs on whatever files are already in the Licence folder.
                if (!txtUploadFile.Value.Equals(string.Empty))
                {
                    UploadFile(Server.MapPath("~") + "\\Licence");
                }

                objSecurity.ServerMapPath = Server.MapPath("~");
                objSecurity.ConnectionString = objDatabase.ConnectionString;
                objSecurity.PreLicenceFilePath = "c:\\";
                objSecurity.LicenceFilePath = "";
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                // The result "0" lets the page render normally. Any other code is passed in the CF
                // query value to a fresh request of this page, whose default branch shows the
                // matching warning table.
                string licenceFlag = objSecurity.CheckLicence();

                

                if (!licenceFlag.Equals("0"))
                {
                    // Redirect(url) ends the response, so the return is only reached if that does
                    // not happen. The RND value changes the URL on each call; for example, at
                    // 10:20:30.400 the Random seed is 10+20+30+400 = 460.
                    Response.Redirect("Licence.aspx?CF=" + licenceFlag + "&RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString());
                    return;
                }
            }

            else if (hiddenAcquisisci.Value == "2")
            {
                // The connection is closed before redirecting because this branch never reaches
                // the CloseConnection at the end.
                objDatabase.CloseConnection();
                objDatabase.Dispose();
                string PG = "0";


                try
                {
                    // A missing PG key makes the indexer return null, and ToString then throws.
                    // The empty catch keeps PG at "0", which sends the user to Default.aspx.
                    PG = Request.QueryString["PG"].ToString();
                }
                catch (Exception ex)
                {
                }

                // PG "1" returns to the editor with the IDS and IDP values. "0" and any other
                // value go to Default.aspx.
                if (PG.Equals("0"))
                {
                    string redirectDefault = "../../../Default.aspx?RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                    Response.Redirect(redirectDefault);
                }
                else if (PG.Equals("1"))
                {
                    string IDS = string.Empty;
                    string IDP = string.Empty;

                    try
                    {
                        IDS = Request.QueryString["IDS"].ToString();
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        IDP = Request.QueryString["IDP"].ToString();
                    }
                    catch (Exception ex)
                    {
                    }
                    // A missing IDP leaves the value empty, which produces an empty IDPagina
                    // parameter. A missing IDS likewise produces an empty IDSito.
                    if (IDP.Equals(string.Empty))
                    {
                        string redirectEditor = "../../../Page/Editor.aspx?IDSito=" + IDS + "&IDPagina=&RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        Response.Redirect(redirectEditor);
                    }
                    else
                    {
                        string redirectEditor = "../../../Page/Editor.aspx?IDSito=" + IDS + "&IDPagina=" + IDP + "&RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        Response.Redirect(redirectEditor);
                    }
                }
                else
                {
                    string redirectDefault = "../../../Default.aspx?RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                    Response.Redirect(redirectDefault);
                }
            }

            else if (hiddenAcquisisci.Value == "3")
            {

                try
                {
                    objSecurity.ServerMapPath = Server.MapPath("~");
                    objSecurity.ConnectionString = objDatabase.ConnectionString;
                    objSecurity.LicenceFilePath = "";
                    objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";
                    // The result "0" means the menu is updated and the user is redirected. Any
                    // other code is shown through ShowTablePage on this same response.
                    string licenceFlag = objSecurity.ActiveLicence();

                    if (licenceFlag != "0")
                    {
                        objDatabase.CloseConnection();
                        objDatabase.Dispose();
                        ShowTablePage(licenceFlag);
                    }
                    else
                    {
                        // Sets PageDefault and PageEditor to 0 on the menu row whose URL is the
                        // activation script call. This runs only after ActiveLicence returns "0",
                        // and before the connection is closed.
                        objDatabase.ExecuteNonQuery("UPDATE tabSUP_MenuApplicativo SET PageDefault=0, PageEditor=0 WHERE URL='ActivateSymeZa();'");
                        objDatabase.CloseConnection();
                        objDatabase.Dispose();

                        string redirectDefault = "../../../Default.aspx?RND=" + new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond).NextDouble().ToString();
                        Response.Redirect(redirectDefault);
                    }
                }
                catch (Exception ex)
                {
                    // On any exception the connection is released and no warning table is chosen,
                    // so the page renders with the visibility set in the markup.
                    objDatabase.CloseConnection();
                    objDatabase.Dispose();
                }
            }

            else
            {
                try
                {
                    // A missing CF key throws on ToString, and the catch then shows table "3". For
                    // example, a first visit with no query string shows tableWarning3.
                    string licenceFlag = Request.QueryString["CF"].ToString();
                    ShowTablePage(licenceFlag);
                }
                catch (Exception ex)
                {
                    ShowTablePage("3");
                }
            }
        }//fine if 9999
        else
        {
            NVe.Visible = false;
            TVe.Visible = true;
            // Language 1 selects the _IT image and every other language selects the _EN image.
            if (strIDLanguage == "1") { imgTrial = "../../../Page/DemoWin01_IT.jpg"; } else { imgTrial = "../../../Page/DemoWin01_EN.jpg"; }
            string strMsg = string.Empty;
            string strMsg1 = string.Empty;
            string strarg2 = string.Empty;
            StringBuilder strQueryBD03 = new StringBuilder();
            strQueryBD03.Append("SELECT NomeControllo, L");
            strQueryBD03.Append(strIDLanguage);
            strQueryBD03.Append(" FROM tabSUP_Testo ");
            // Reads all LicenceTr.aspx texts plus the single lblUploadDesc13 text from
            // Licence.aspx.
            strQueryBD03.Append("WHERE WebForm='LicenceTr.aspx' OR (WebForm='Licence.aspx' AND NomeControllo = 'lblUploadDesc13') ");
            strQueryBD03.Append("AND NomeControllo IS NOT NULL ");
            dtrDataReader = objDatabase.ExecuteQuery(strQueryBD03.ToString());
            while (dtrDataReader.Read())
            {
                // Each text is matched by control name, not by position, so row order does not
                // matter here. A later row with the same name overwrites an earlier one.
                string campo = dtrDataReader.GetString(0);
                switch (campo)
                {
                    case "lblMsgTr0":
                        strMsg1 = dtrDataReader.GetString(1);
                        break;
                    case "lblMsgTr1":
                        lblMsgTr1.Text = dtrDataReader.GetString(1);
                        break;
                    case "lblMsgTr2":
                        strMsg = dtrDataReader.GetString(1);
                        break;
                    case "lblMsgTr3":
                        lblMsgTr.Text = dtrDataReader.GetString(1);
                        break;
                    case "lblUploadDesc13":
                        // Wraps the text in a paragraph with the LicenceWindowArgument class. The
                        // result is used only when CF is "13".
                        strarg2 = "<p Class=\"LicenceWindowArgument\">" + dtrDataReader.GetString(1) + "</p>";
                        break;
                    case "cmdCloseTr3":
                        btnTrCl.InnerText = dtrDataReader.GetString(1);
                        break;
                    case "cmdExportTr3":
                        btnTrEx.InnerText = dtrDataReader.GetString(1);
                        break;
                }
            }
            dtrDataReader.Close();
            dtrDataReader.Dispose();

            string pg = null;
            try
            { pg = Request.QueryString["CF"].ToString(); }
            catch (Exception ex)
            { pg = "3"; }
            switch (pg)
            {
                // The value "13" shows the wrapped lblUploadDesc13 text and hides both export
                // buttons and the cnt1 and cnt2 containers.
                case "13":
                    {
                        lblMsgTr0.Text = strarg2;
                        btnTrEx.Visible = false;
                        btnTrExCl.Visible = false;
                        cnt1.Visible = false;
                        cnt2.Visible = false;
                        break;
                    }
                // The values "14", "6" and "7" show the lblMsgTr0 text and make the export buttons
                // and both containers visible.
                case "14":
                case "6":
                case "7":
                    {
                        lblMsgTr0.Text = strMsg1;
                        btnTrEx.Visible = true;
                        btnTrExCl.Visible = true;
                        cnt1.Visible = true;
                        cnt2.Visible = true;
                        break;
                    }
                // Any other value, including "3", shows the lblMsgTr2 text with the export
                // controls hidden.
                default:
                    {
                        lblMsgTr0.Text = strMsg;
                        btnTrEx.Visible = false;
                        btnTrExCl.Visible = false;
                        cnt1.Visible = false;
                        cnt2.Visible = false;
                        break;
                    }
            }
        }//fine if 
        objDatabase.CloseConnection();
    }






    /// <summary>
    /// Maps the ordered Licence.aspx texts onto the page controls by fixed position. If a row is
    /// added or removed in tabSUP_Testo, the positions shift and the wrong text lands on a control.
    /// A list shorter than 25 entries throws ArgumentOutOfRangeException.
    /// </summary>
    private void SetHTMLText(ArrayList arrTextList)
    {
        lblTitle.Text = arrTextList[10].ToString();
        lblInfo.Text = arrTextList[19].ToString();
        // Position 3 is a format string whose {0} becomes the text at position 0. The same text
        // also labels cmdAuthorize1.
        lblUploadDesc1.Text = string.Format(arrTextList[3].ToString(), arrTextList[0].ToString());
        cmdAuthorize1.InnerHtml = arrTextList[0].ToString();
        // Position 4 needs up to three placeholders: {0} is the activation day, {1} is the text at
        // position 2 (also used on cmdDemo2), and {2} is property 31 read again. A brace that is
        // not a valid placeholder throws FormatException.
        lblUploadDesc2.Text = string.Format(arrTextList[4].ToString(), strActivationDay, arrTextList[2].ToString(), objDatabase.GetPropertyValue(31));
        cmdAuthorize2.InnerHtml = arrTextList[7].ToString();
        cmdDemo2.InnerHtml = arrTextList[2].ToString();
        lblUploadDesc3.Text = arrTextList[11].ToString();
        cmdClose3.InnerHtml = arrTextList[12].ToString();
        lblUploadDesc5.Text = arrTextList[13].ToString();
        cmdClose5.InnerHtml = arrTextList[14].ToString();
        // The {0} in position 5 takes the position 6 text, which also labels cmdAuthorize6.
        lblUploadDesc6.Text = string.Format(arrTextList[5].ToString(), arrTextList[6].ToString());
        cmdAuthorize6.InnerHtml = arrTextList[6].ToString();
        lblUploadDesc8.Text = arrTextList[9].ToString();
        cmdClose8.InnerHtml = arrTextList[8].ToString();
        lblUploadDesc9.Text = arrTextList[15].ToString();
        cmdClose9.InnerHtml = arrTextList[16].ToString();
        lblUploadDesc10.Text = arrTextList[17].ToString();
        cmdClose10.InnerHtml = arrTextList[18].ToString();
        lblUploadDesc13.Text = arrTextList[20].ToString();
        cmdClose13.InnerHtml = arrTextList[21].ToString();
        lblUploadDesc14.Text = arrTextList[22].ToString();
        cmdClose14.InnerHtml = arrTextList[23].ToString();
        cmdExport14.InnerHtml = arrTextList[24].ToString();
        // Position 1 goes into a hidden field, not onto a visible label.
        hiddenError1.Value = arrTextList[1].ToString();
    }


    /// <summary>
    /// Saves the posted file into the given folder and creates the folder first if needed. Any
    /// exception is swallowed, so the caller always goes on to the check.
    /// </summary>
    protected void UploadFile(string strPathUploadFile)
    {
        HtmlInputFile infile = txtUploadFile;
        try
        {
            if (!Directory.Exists(strPathUploadFile))
            {
                Directory.CreateDirectory(strPathUploadFile);
            }
            // GetFileName keeps only the last path segment, so a posted name such as
            // C:\docs\lic.dat is saved as lic.dat inside the folder.
            string fn = System.IO.Path.GetFileName(infile.PostedFile.FileName);
            infile.PostedFile.SaveAs(strPathUploadFile + "\\" + fn);

        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Shows one warning table chosen by a code string and hides the others in the switch. The code
    /// "14" also shows the trial container and tableWarning14, hides tableContainer, and then falls
    /// to the default case, which shows tableWarning6.
    /// </summary>
    private void ShowTablePage(string ShowTableID)
    {
        // tableWarning14 is only ever made visible here. The switch below never hides it.
        if (ShowTableID.Equals("14"))
        {
            tableContainerTrial.Visible = true;
            tableContainer.Visible = false;
            tableWarning14.Visible = true;
        }
        switch (ShowTableID)
        {
            // The codes "0" and "4" hide every table the switch controls.
            case "0":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "1":
                {
                    tableWarning1.Visible = true;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "2":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = true;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "3":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = true;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "4":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "5":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = true;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            // The codes "6" and "7" share tableWarning6.
            case "6":
            case "7":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = true;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "8":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = true;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            case "9":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = true;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
            // The codes "10", "11" and "12" all show tableWarning10.
            case "10":
            case "11":
            case "12":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = true;
                    tableWarning13.Visible = false;
                    break;
                }
            case "13":
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = false;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = true;
                    break;
                }
            // Any unlisted code, including "14", shows tableWarning6.
            default:
                {
                    tableWarning1.Visible = false;
                    tableWarning2.Visible = false;
                    tableWarning3.Visible = false;
                    tableWarning5.Visible = false;
                    tableWarning6.Visible = true;
                    tableWarning8.Visible = false;
                    tableWarning9.Visible = false;
                    tableWarning10.Visible = false;
                    tableWarning13.Visible = false;
                    break;
                }
        }
    }

    /// <summary>
    /// Fills placeholders {0} to {2} of the stored title with empty strings. For example, "Title
    /// {0}" becomes "Title ". A title with a placeholder above {2} throws FormatException.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            return string.Format(strApplicationTitle, string.Empty, string.Empty, string.Empty);
        }
    }

}
