/*
 * Runs a file-upload dialog for images or audio; the query string's Type ("Img" or "Aud") picks
 * which title and allowed-extension list to show. Each request reads the localized texts, computes
 * the site's upload folder under File\S{IDSito}\{property 15}, and shows that folder as a URL
 * path. When the client sets SalvaPg to "1", Cntrl checks the chosen file's extension against the
 * displayed list, and Upload saves the file. The result is reported back through hidden fields:
 * ReturnPathFile holds the saved relative path, and ClosePage is "1" on success or "2" with an
 * error message shown.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Web.UI.HtmlControls;

public partial class SymeZaControls_Program_Dialogs_GetFilePath : System.Web.UI.Page 
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Public strings that receive the localized texts for this dialog.
    /// </summary>
    public string strTitolo = string.Empty;
    public string strTabTitolo = string.Empty;
    public string btnSfoglia = string.Empty;
    public string strIDSito = string.Empty;
    //variabili protette
    protected String strUpload = string.Empty;
    public string errFileNonValido = string.Empty;
    public string errErroreAcq = string.Empty;
    public string strSiteStyle = string.Empty ;
    /// <summary>
    /// A shared query builder, emptied before use.
    /// </summary>
    protected StringBuilder sb = new StringBuilder();
        
    //variabili private
    private string strApplicationTitle = string.Empty;

    /// <summary>
    /// The texts are read before the upload is handled, because Cntrl compares against
    /// lblEstensioniC and the error messages come from the same rows.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        string Language = objDatabase.GetLanguageValue();
        string strLanguage = "L" + Language;
       

        strSiteStyle = objDatabase.GetSiteStyle;
        strApplicationTitle = objDatabase.GetPropertyValue(1);

        // The WinCal query value is copied into a hidden field on every request.
        WinCal.Value = Request.QueryString["WinCal"];

        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strLanguage);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='GetFilePath.aspx'");
        sb.Append("AND NomeControllo IS NOT NULL AND ");
        sb.Append(strLanguage);
        sb.Append(" IS NOT NULL");

        OleDbDataReader objReader = null;
        // If reading the texts fails, the exception message is encoded and shown in an alert, and
        // the page carries on with any texts not yet read left at their defaults.
        try
        {
            objReader = objDatabase.ExecuteQuery(sb.ToString());
            while (objReader.Read())
            {
                string name = objReader.GetString(0);
                // For the paired rows (tabTitolo1/2, lblEstensioniImg/Aud), only the one matching
                // Type is used; with any other Type, this loop sets neither strTabTitolo nor
                // lblEstensioniC.
                switch (name)
                { 
                    case "lblSelezionaFile":
                        strTitolo = objReader.GetString(1);
                        break;
                    case "tabTitolo1":
                        if (Request.QueryString["Type"] == "Img")
                        strTabTitolo = objReader.GetString(1);
                        break;
                    case "tabTitolo2":
                        if (Request.QueryString["Type"] == "Aud")
                            strTabTitolo = objReader.GetString(1);
                        break; 
                    case "lblPath":
                        lblpath.Text = objReader.GetString(1);
                        break;
                    case "lblFile":
                        lblFile.Text = objReader.GetString(1);
                        break; 
                    case "btnOk":
                        ButtonConfirms.InnerText  = objReader.GetString(1);
                        break; 
                    case "btnAnnulla":
                        ButtonCancel.InnerText  = objReader.GetString(1);
                        break; 
                    case "btnSfoglia":
                        btnSfoglia = objReader.GetString(1);
                        break;
                    case "lblEstensioni":
                        lblEstensioni.Text = objReader.GetString(1) + " ";
                        break;
                    case "lblEstensioniImg":
                        if (Request.QueryString["Type"] == "Img")
                            lblEstensioniC.Text = objReader.GetString(1);
                        break;
                    case "lblEstensioniAud":
                        if (Request.QueryString["Type"] == "Aud")
                            lblEstensioniC.Text = objReader.GetString(1);
                        break;
                    case "errFileNonValido":
                        errFileNonValido = objReader.GetString(1);
                        break;
                    case "errErroreAcq":
                        errErroreAcq = objReader.GetString(1);
                        break;
                    
                    
                }
            }
            objReader.Close();
            objReader.Dispose();
        }
        catch (System.Exception ex)
        {
            Response.Write("<script type=\"text/javascript\">alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }

        // "0" means no upload outcome yet, so the error label is hidden.
        if (ClosePage.Value == "0")
        {
            lblError.Visible = false;
        }

        strIDSito = Request.QueryString["IDSito"];
        // Property 15 names the upload subfolder inside the site's File\S{IDSito} folder.
        strUpload = objDatabase.GetPropertyValue(15);
        //Creo il path di lavoro e lo valorizzo nella textbox
        int CntDir = Server.MapPath("~").LastIndexOf(Path.DirectorySeparatorChar); // Mono: MapPath separates folders with "/"
        int NumChar = Server.MapPath("~").Length;
        // Keeps only the last segment of the application folder. For example, if MapPath returns
        // C:\web\App, IDSito is 7 and the upload folder is img, then LocalPath is \App\File\S7\img
        // and txtpath becomes /App/File/S7/img/.
        String LocalPath = Server.MapPath("~").Substring(CntDir, NumChar - CntDir) + "\\File\\S" + strIDSito + "\\" + strUpload;
        // The physical destination folder; it ends with a separator so Upload can append the file
        // name directly.
        String LocationPath = Server.MapPath("~") + "\\File\\S" + strIDSito + "\\" + strUpload + "\\";
        txtpath.Value = LocalPath.Replace("\\", "/") + "/";
        // Cntrl must pass before Upload runs. Either failure sets ClosePage to "2" and shows the
        // matching localized error.
        if (SalvaPg.Value == "1")
        {
            if (Cntrl())
            {
               
                ReturnPathFile.Value = Upload(LocationPath);
                if(ReturnPathFile.Value!="-1")
                {
                    ClosePage.Value = "1";
                    lblError.Visible = false;
                }
                else
                {
                    ClosePage.Value = "2";
                    lblError.Text = errErroreAcq;
                    lblError.Visible = true;
                }
            }
            else
            { 
            
                ClosePage.Value="2";
                lblError.Text=errFileNonValido;
                lblError.Visible = true;
            }
        }
        objDatabase.CloseConnection();
    }   
    
    /// <summary>
    /// Accepts the file only if its extension matches one entry of the displayed extension list,
    /// ignoring case. Any exception while parsing, such as an empty file name, leaves the result
    /// false.
    /// </summary>
    protected bool Cntrl()
    {
        //Faccio il controllo ingresso file
        bool boolret = false;
        try
        {
            // Takes the text after the last dot; a name with no dot yields the whole name, which
            // then matches no entry.
            string FileExt = txtFile.Value.Substring(txtFile.Value.LastIndexOf(".") + 1);
            string strCntrl = lblEstensioniC.Text;
            string[] parti;
            // A list such as "*.gif, *.jpg" splits into "*.gif" and " *.jpg". The text after "*."
            // gives "gif" and "jpg", so "Photo.JPG" is accepted through "jpg".
            parti = strCntrl.Split(',');
            for (int i = 0; i < parti.Length; i++)
            {
                if (FileExt.ToLower() == parti[i].Substring(parti[i].LastIndexOf("*.") + 2).ToLower() )
                {
                    boolret = true;
                    break; ;
                }
            }
        }
        catch { }
        return boolret;
    }
    
    /// <summary>
    /// Saves the posted file into baseLocation and returns its path relative to the application
    /// folder, or "-1" on any failure.
    /// </summary>
    protected string Upload(string baseLocation)
    {
        HtmlInputFile hif = this.txtFile;
        try
        {
            // Only the file-name part of the client-supplied name is kept.
            string fileName = Path.GetFileName(hif.PostedFile.FileName);

            // The resolved destination must lie under the application's File folder; otherwise
            // nothing is saved and "-1" is returned.
            string fullFilePath = Path.GetFullPath(baseLocation + fileName);
            string fileRoot = Path.GetFullPath(Server.MapPath("~") + "\\File\\");
            if (!fullFilePath.StartsWith(fileRoot, StringComparison.OrdinalIgnoreCase))
            {
                return "-1";
            }

            hif.PostedFile.SaveAs(baseLocation + fileName);

            string strPath = baseLocation + fileName;
            // Strips the application folder and adds a parent prefix. For example,
            // C:\web\App\File\S7\img\a.gif becomes ..\File\S7\img\a.gif when MapPath gives
            // C:\web\App.
            strPath = @"..\" + strPath.Substring((Server.MapPath("~") + "\\").Length);
            return strPath;
        }
        catch
        {
            return "-1";
        }
    }
    /// <summary>
    /// Fills placeholder {0} with an empty string, {1} with the application year and {2} with the
    /// version.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion);
        }
    }
}
