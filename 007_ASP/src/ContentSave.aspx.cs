/*
 * Drives a publish run that mirrors a site's local content to an FTP server, in steps chosen by
 * the hidden field hdnStartStop across postbacks. With state "2" and all connection fields filled,
 * Page_Load calls setFTPCommands and CompleteFTPtable, which lists five remote folders and queues
 * their entries as Delete rows in tabWRK_FTP. State "1" marks the site as running in
 * tabWRK_Sito.pblStartStop and starts executeCommand on a new thread, which carries out the queued
 * Delete, Create, Upload and Rename rows and, when nothing is left pending, re-uploads
 * Public/Default.aspx and stores the publish dates. The thread writes its outcome back to
 * pblStartStop, which the page callback returns to the client, and the text file
 * httpLogStartStop.log stops the run between rows whenever it holds "0".
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Resources;
using System.Threading;
using System.Data.OleDb;
using System.Text;
using System.Net.Mail;
using System.Drawing.Imaging;

public partial class Page_Script_WindowFTP : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    #region Private variables

    /// <summary>
    /// Page_Load, GetCallbackResult and executeCommand each set ApplicationPath on such an object
    /// and copy its ConnectionString into a ManageDatabase before opening the connection.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    /// <summary>
    /// Localized texts filled by Page_Load from tabSUP_Testo; a text with no row for the current
    /// language stays empty. strPblOk and strPblKo become the text part of hdnErrorMessage on
    /// success and on failure.
    /// </summary>
    private string strPblOk = string.Empty;
    private string strPblKo = string.Empty;
    private string strErr1 = string.Empty;
    private string strErr2 = string.Empty;
    private string strErr3 = string.Empty;
    private string strErrNoHomeP = string.Empty;
    private string strDBPath = string.Empty;

    /// <summary>
    /// Set by the first failure message, so later failures in the same page instance, including the
    /// worker thread, neither overwrite hdnErrorMessage nor rewrite the stop file.
    /// </summary>
    private bool ErrYesNo;

    /// <summary>
    /// Entries collected by ListAllFileDirectory and read by archiveFTPoperation; CompleteFTPtable
    /// replaces it with a new list after each folder.
    /// </summary>
    ArrayList ListAll = new ArrayList();

    /// <summary>
    /// Static, so shared by every request and thread of the application; when not empty after a
    /// successful run, listaDaValidare and strList are passed to ManagePublishedFiles.ValidateList.
    /// </summary>
    private static string listaDaValidare = string.Empty;
    private static string[] strList = null;
    /// <summary>
    /// Static prefix joined with /Public/Default.aspx to form the remote path that executeCommand
    /// deletes and re-uploads at the end of a run.
    /// </summary>
    private static string strFtpServer = string.Empty;
    
    #endregion

    /// <summary>
    /// One entry of a remote listing: DirFile holds "d" for a folder, and any other value is
    /// handled as a file; Name is the remote path.
    /// </summary>
    public struct DirFileList
    {
        public string DirFile;
        public string Name;
    }

    #region Protected Property

    protected DefaultProfile Profile
    {
        get
        {
            return Context.Profile as DefaultProfile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    #endregion

    #region ICallback implementation

    String varIn;

    void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(String stringaEvento)
    {
        varIn = stringaEvento;
    }

    #endregion
    
    #region Page Events
    
    #region ICallback Implementation
    
    /// <summary>
    /// Answers client callbacks with the site's current pblStartStop value: "3" while
    /// executeCommand runs, and at the end "0" followed by the hdnErrorMessage text, for example
    /// "01" plus the separator and strPblOk after a successful run. It opens its own connection
    /// since Page_Load closes the one it used.
    /// </summary>
    String System.Web.UI.ICallbackEventHandler.GetCallbackResult()
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;

        objDatabase.OpenConnection();

        // Query errors are swallowed by GetPblStartStop, which then returns an empty string.
        string ret = GetPblStartStop(hdnIDSite.Value, objDatabase);
        
        objDatabase.CloseConnection();

        return ret;
    }

    #endregion

    /// <summary>
    /// Runs on each request: loads the texts, reads idSite, then advances the publish state held in
    /// hdnStartStop. The connection opened here is closed at the end, which is why the worker
    /// started for state "1" opens its own.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        
        objDatabase.OpenConnection();

        //gestione msg multilingua
        #region testi multilingua
        string strSQL = "SELECT NomeControllo, L"
                                   + objDatabase.GetLanguageValue()
                                   + " FROM tabSUP_Testo "
                                   + " WHERE WebForm='WindowFTP.aspx'"
                                   + " AND NomeControllo IS NOT NULL"
                                   + " AND L"
                                   + objDatabase.GetLanguageValue()
                                   + " IS NOT NULL";
                  
        // Each row pairs a control key with its text in the current language; the language column
        // name is built from GetLanguageValue, so the same suffix appears in the SELECT list and
        // in the NOT NULL filter.
        OleDbDataReader dr = objDatabase.ExecuteQuery(strSQL);
        while (dr.Read())
        {
            // Keys not listed here are ignored; a key present in several rows keeps the text of
            // the last row read.
            switch (dr.GetString(0))
            {
                case "strPblOk":
                    strPblOk = dr.GetString(1);
                    break;
                case "strPblKo":
                    strPblKo = dr.GetString(1);
                    break;
                case "strErr1":
                    strErr1 = dr.GetString(1);
                    break;
                case "strErr2":
                    strErr2 = dr.GetString(1);
                    break;
                case "strErr3":
                    strErr3 = dr.GetString(1);
                    break;
                case "strErrNoHomeP":
                    strErrNoHomeP = dr.GetString(1);
                    break;
                case "strDBPath":
                    strDBPath = dr.GetString(1);
                    break;
            }
        }
        dr.Close();
        dr.Dispose();
        #endregion

        // Get values from query string
        int idSite;
        // Only an integer is copied, so hdnIDSite holds digits or nothing when the SQL statements
        // below concatenate it.
        hdnIDSite.Value = int.TryParse(Request.QueryString["idSite"], out idSite) ? idSite.ToString() : "";
        
        // Cleared on each request so only an error raised in this request is posted back.
        hdnErrorMessage.Value = "";

        try
        {//carica variabili
            // Any value outside 0 to 3, including the empty value of a first visit, becomes "2",
            // which prepares a new run on the next postback instead of starting one now.
            if (hdnStartStop.Value != "0" &&
                hdnStartStop.Value != "1" &&
                hdnStartStop.Value != "2" &&
                hdnStartStop.Value != "3")
            {
                hdnStartStop.Value = "2";
            }
            else
            {
                // "2" builds the queue and moves to "1"; "1" starts the worker and moves to "3";
                // "3" is left unchanged while the run is in progress; "0" means stopped. A failure
                // sets "0" and an error text made of a code digit, the separator character U+0003
                // and strPblKo.
                switch (hdnStartStop.Value)
                {
                    case "3":
                        break;

                    // All connection fields and the publish type must be filled; a single empty
                    // one stops the run with code "0" and nothing queued.
                    case "2":
                        if (hdntxtUser.Value != "" && hdntxtUser.Value != null &&
                            hdntxtPass.Value != "" && hdntxtPass.Value != null &&
                            hdntxtHost.Value != "" && hdntxtHost.Value != null &&
                            hdntxtPorta.Value != "" && hdntxtPorta.Value != null &&
                            hdntxtTimeOut.Value != "" && hdntxtTimeOut.Value != null &&
                            hdnPblType.Value != "" && hdnPblType.Value != null)
                        {
                            // CompleteFTPtable runs only after setFTPCommands succeeds; a
                            // setFTPCommands failure is reported with code "2" instead of "0".
                            if (setFTPCommands(hdnIDSite.Value, objDatabase))
                            {
                                if (CompleteFTPtable(hdnIDSite.Value, objDatabase))
                                {
                                    hdnStartStop.Value = "1";
                                }
                                else
                                {
                                    hdnStartStop.Value = "0";
                                    if (!ErrYesNo)
                                    {
                                        // Besides the message, SetLogFile writes "0" to
                                        // httpLogStartStop.log, the file executeCommand checks
                                        // before each row.
                                        hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                                        SetLogFile("0", false);
                                        ErrYesNo = true;
                                    }
                                }
                            }
                            else
                            {
                                hdnStartStop.Value = "0";
                                if (!ErrYesNo)
                                {
                                    hdnErrorMessage.Value = "2" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                                    SetLogFile("0", false);
                                    ErrYesNo = true;
                                }
                            }
                        }
                        else
                        {
                            hdnStartStop.Value = "0";
                            if (!ErrYesNo)
                            {
                                hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                                SetLogFile("0", false);
                                ErrYesNo = true;
                            }
                        }
                        break;

                    // The site is marked "3" in tabWRK_Sito before the thread starts, so a
                    // callback that arrives meanwhile already sees the run as active.
                    case "1":
                        SetPblStartStop(hdnIDSite.Value, "3", objDatabase);
                        // executeCommand may still be running after this response is sent; it
                        // works from the hidden field values of this page instance and reports its
                        // outcome through pblStartStop.
                        Thread thrd2 = new Thread(executeCommand);
                        thrd2.Start();
                        hdnStartStop.Value = "3";
                        break;

                    case "0":
                        hdnStartStop.Value = "0";
                        break;

                    default:
                        hdnStartStop.Value = "0";
                        break;
                }
            }
        }
        catch
        {
            // Any exception in the state handling stops the run with code "0", unless an earlier
            // error already set the message.
            if (!ErrYesNo)
            {
                hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                SetLogFile("0", false);
                ErrYesNo = true;
            }
            hdnStartStop.Value = "0";
        }

        objDatabase.CloseConnection();
    }

    #endregion

    #region Api Functions
    /// <summary>
    /// Queues as Delete rows in tabWRK_FTP every entry found under five fixed remote folders, so
    /// the following run can clear those folders before uploading. Returns false only when an
    /// exception reaches this method; listing and insert errors are swallowed in the called methods
    /// and still give true.
    /// </summary>
    private bool CompleteFTPtable(string idSito, ManageDatabase objDatabase)
    {
        bool CompleteFTP = true;

        // Publish types "1" and "3" skip the queueing and return true; any other type may list the
        // server.
        if (hdnPblType.Value != "3" && hdnPblType.Value != "1")
        {
            try
            {
                // Default timeout is 3000 ms; hdntxtTimeOut is in seconds, so "15" becomes 15000.
                // A non-numeric value throws and makes the method return false.
                int TimeOut = 3000;
                //imposta variabili di ftp
                if (hdntxtTimeOut.Value != "" && hdntxtTimeOut.Value != null)
                {
                    TimeOut = Convert.ToInt32(hdntxtTimeOut.Value) * 1000;
                }

                //imposta date per nuova pubblicazione
                string selectDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                string dateFilter = "*";
                // The type is already known not to be 1 or 3; unless it is 4, a stored last
                // publish date, or failing that the first one, replaces the "*" filter. With no
                // date at all the filter stays "*".
                if (hdnPblType.Value != "1" && hdnPblType.Value != "4")
                {
                    if (hdnDtUltimaPubblicazione.Value != "")
                    {
                        selectDate = hdnDtUltimaPubblicazione.Value;
                        dateFilter = selectDate;
                    }
                    else if (hdnDtPrimaPubblicazione.Value != "")
                    {
                        selectDate = hdnDtPrimaPubblicazione.Value;
                        dateFilter = selectDate;
                    }
                }

                //carica file
                ManageFTP objFTP = new ManageFTP();
                objFTP.pathBase = Server.MapPath("~");
                objFTP.LogColor = true;

                // Counts Delete rows already queued for the site whose pathLocale is not the
                // literal 'Delete'.
                string strSQL1 = "SELECT count(1) FROM tabWRK_FTP WHERE IDSito=" + idSito
                               + " AND Comando='Delete' AND pathLocale <> 'Delete'";

                int totDelFTP = Convert.ToInt32(objDatabase.ExecuteScalar(strSQL1));

                // Listing happens when such Delete rows exist or when the filter is still "*". For
                // example, a type "2" run with a last publish date and no queued Delete rows
                // queues nothing and returns true.
                if (totDelFTP > 0 || dateFilter == "*")
                {
                    //scrivi file e cartelle
                    string pathFTP = string.Empty;
                    if (hdntxtPath.Value != null && hdntxtPath.Value != "" && hdntxtPath.Value != string.Empty)
                    {
                        pathFTP = hdntxtPath.Value;
                    }

                    // Leading separators are stripped inside ListAllFileDirectory, so with an
                    // empty hdntxtPath the folder listed is "File", and with "site" it is
                    // "site/File".
                    ListAllFileDirectory
                    (
                        hdntxtHost.Value, 
                        pathFTP + "/File", 
                        hdntxtUser.Value, 
                        hdntxtPass.Value, 
                        hdntxtPorta.Value, 
                        TimeOut, 
                        hdntxtPasv.Value
                    );
                    // The root folder is added after its contents; executeCommand deletes in
                    // descending pathFTP order, which removes "File/a/x" and "File/a" before
                    // "File".
                    DirFileList ele1 = new DirFileList();
                    ele1.DirFile = "d";
                    ele1.Name = pathFTP + "/File";
                    ListAll.Add(ele1);
                    archiveFTPoperation(idSito, objDatabase);

                    // A new list per folder keeps archiveFTPoperation from inserting the previous
                    // folder's entries again.
                    ListAll = new ArrayList();
                    ListAllFileDirectory
                    (
                        hdntxtHost.Value,
                        pathFTP + "/Bin",
                        hdntxtUser.Value,
                        hdntxtPass.Value,
                        hdntxtPorta.Value,
                        TimeOut,
                        hdntxtPasv.Value
                    );
                    DirFileList ele2 = new DirFileList();
                    ele2.DirFile = "d";
                    ele2.Name = pathFTP + "/Bin";
                    ListAll.Add(ele2);
                    archiveFTPoperation(idSito, objDatabase);

                    ListAll = new ArrayList();
                    ListAllFileDirectory
                    (
                        hdntxtHost.Value,
                        pathFTP + "/SymeZaControls",
                        hdntxtUser.Value,
                        hdntxtPass.Value,
                        hdntxtPorta.Value,
                        TimeOut,
                        hdntxtPasv.Value
                    );
                    DirFileList ele3 = new DirFileList();
                    ele3.DirFile = "d";
                    ele3.Name = pathFTP + "/SymeZaControls";
                    ListAll.Add(ele3);
                    archiveFTPoperation(idSito, objDatabase);

                    ListAll = new ArrayList();
                    ListAllFileDirectory
                    (
                        hdntxtHost.Value,
                        pathFTP + "/Javascripts",
                        hdntxtUser.Value,
                        hdntxtPass.Value,
                        hdntxtPorta.Value,
                        TimeOut,
                        hdntxtPasv.Value
                    );
                    DirFileList ele4 = new DirFileList();
                    ele4.DirFile = "d";
                    ele4.Name = pathFTP + "/Javascripts";
                    ListAll.Add(ele4);
                    archiveFTPoperation(idSito, objDatabase);

                    ListAll = new ArrayList();
                    ListAllFileDirectory
                    (
                        hdntxtHost.Value,
                        pathFTP + "/PlugIns",
                        hdntxtUser.Value,
                        hdntxtPass.Value,
                        hdntxtPorta.Value,
                        TimeOut,
                        hdntxtPasv.Value
                    );
                    DirFileList ele5 = new DirFileList();
                    ele5.DirFile = "d";
                    ele5.Name = pathFTP + "/PlugIns";
                    ListAll.Add(ele5);
                    archiveFTPoperation(idSito, objDatabase);

                    ListAll = new ArrayList();
                }
            }
            catch
            {
                CompleteFTP = false;
            }
        }

        return CompleteFTP;
    }

    /// <summary>
    /// Worker thread body that carries out the queued commands for hdnIDSite. It uses its own
    /// ManageApplication and ManageDatabase, and if opening the connection fails it returns without
    /// writing pblStartStop, which then keeps "3".
    /// </summary>
    private void executeCommand()
    {
        string idSito = hdnIDSite.Value;
        bool executed = false;

        ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
        ManageDatabase objDatabase = new ManageDatabase();

        try
        {
            objApplication.ApplicationPath = Server.MapPath("~");
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
        }
        catch
        {
            return;
        }

        try
        {
            int count = 0;

            // Default timeout here is 30000 ms, ten times the one in CompleteFTPtable; a value in
            // hdntxtTimeOut, in seconds, overrides both.
            int TimeOut = 30000;
            //imposta variabili di ftp
            if (hdntxtTimeOut.Value != "" && hdntxtTimeOut.Value != null)
            {
                TimeOut = Convert.ToInt32(hdntxtTimeOut.Value) * 1000;
            }

            string PublicPath = string.Empty;

            // Drops one trailing separator from the application root so the "\\Public\\..."
            // suffixes below do not double it.
            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                PublicPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                PublicPath = Server.MapPath("~");
            }

            //carica file
            ManageFTP objFTP = new ManageFTP();
            objFTP.pathBase = Server.MapPath("~");
            objFTP.LogColor = true;

            //** COMANDI DI DELETE **//
            if (hdnPblType.Value == "3")
            {
                // Publish type "3" resumes an earlier run: rows already marked Risultato=1 are
                // written to the log first, and only the remaining rows are then executed.
                string strSQLdel = "SELECT 'DELETED ' + pathFTP AS strLOG FROM tabWRK_FTP WHERE IDSito=" + idSito
                   + " AND Comando='Delete' AND Risultato=1 ORDER BY pathFTP DESC";

                string strSQL1 = " SELECT 'UPLOADED ' + pathFTP AS strLOG, pathFTP, Comando FROM tabWRK_FTP WHERE IDSito=" + idSito
                   + " AND Comando='Upload' AND Risultato=1"
                   + " UNION SELECT 'RENAMED ' + pathFTP + ' IN ' + pathFTPrename AS strLOG, pathFTP, Comando FROM tabWRK_FTP WHERE IDSito=" + idSito
                   + " AND Comando='Rename' AND Risultato=1"
                   + " UNION SELECT 'CREATED ' + pathFTP AS strLOG, pathFTP, Comando FROM tabWRK_FTP WHERE IDSito=" + idSito
                   + " AND Comando='Create' AND Risultato=1"
                   + "  ORDER BY pathFTP ASC, Comando DESC";

                // Each text is appended with a colour tag to httpLOG.log and httpLOGglb.log
                // through SaveOnLogFile; NULL texts are skipped.
                OleDbDataReader drpubl = objDatabase.ExecuteQuery(strSQLdel);
                while (drpubl.Read())
                {
                    if (!drpubl.IsDBNull(0))
                    {
                        SaveOnLogFile(drpubl.GetString(0), "#ff8a13;", true);
                    }
                }

                drpubl.Close();
                drpubl.Dispose();

                //uploaded, rename e create
                drpubl = objDatabase.ExecuteQuery(strSQL1);
                while (drpubl.Read())
                {
                    //scrive log
                    if (!drpubl.IsDBNull(0))
                    {
                        SaveOnLogFile(drpubl.GetString(0), "#ff8a13;", true);
                    }
                }
                drpubl.Close();
                drpubl.Dispose();
            }

            // Delete rows are handled before all other commands, in descending pathFTP order so
            // the contents of a folder go before the folder itself.
            string strSQL2 = "SELECT DirFile, pathFTP, IDrow FROM tabWRK_FTP WHERE IDSito=" + idSito
               + " AND Comando='Delete'";

               if (hdnPblType.Value == "3")
               {
                   strSQL2 += " AND Risultato<>1 ORDER BY pathFTP DESC";
               }
               else
               {
                   strSQL2 += " ORDER BY pathFTP DESC";
               }

            string Result = string.Empty;
            
            // Rows with an empty DirFile, pathFTP or IDrow are counted but not executed.
            OleDbDataReader dr = objDatabase.ExecuteQuery(strSQL2);
            while (dr.Read())
            {
                // count includes every row read, executed or not; a run that reads no rows at all
                // ends with the failure message.
                count++;

                string DirFile = string.Empty;
                string pathFTP = string.Empty;
                string IDrow = string.Empty;

                if (!dr.IsDBNull(0))
                {
                    DirFile = dr.GetString(0);
                }
                if (!dr.IsDBNull(1))
                {
                    pathFTP = dr.GetString(1);
                }
                if (!dr.IsDBNull(2))
                {
                    IDrow = dr.GetString(2);
                }

                if (DirFile != string.Empty && pathFTP != string.Empty && IDrow != string.Empty)
                {
                    // File.Exists is false for a folder path, so CreateDirectory is reached each
                    // time; it has no effect when the folder already exists.
                    if (!System.IO.File.Exists(PublicPath + "\\Public\\File\\Temp"))
                        Directory.CreateDirectory(PublicPath + "\\Public\\File\\Temp");

                    // The stop file is read before each command; if it is missing, ReadAllText
                    // throws and the whole run ends as failed through the outer catch.
                    Result = File.ReadAllText(PublicPath + "\\Public\\File\\Temp\\httpLogStartStop.log");
                    // Exactly "0" stops the run between rows: the outcome is recorded,
                    // pblStartStop receives "0" plus the message, and the thread exits leaving the
                    // remaining rows at Risultato=0 for a resumed run.
                    if (Result == "0")
                    {
                        if (executed)
                        {
                            hdnErrorMessage.Value = "1" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblOk;
                            SetLogFile("0", false);
                        }
                        else if (!ErrYesNo)
                        {
                            hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                            SetLogFile("0", false);
                            ErrYesNo = true;
                        }
                        hdnStartStop.Value = "0";
                        SetPblStartStop(idSito, "0" + hdnErrorMessage.Value, objDatabase);
                        objDatabase.CloseConnection();
                        return;
                    }

                    //prepara per connesisone
                    objFTP.createFtpRequest(
                        hdntxtHost.Value, 
                        pathFTP, 
                        hdntxtUser.Value, 
                        hdntxtPass.Value, 
                        hdntxtPorta.Value, 
                        TimeOut, 
                        hdntxtPasv.Value
                    );
                    
                    // Folders use RemoveDirectory, anything else DeleteFile; in both cases the row
                    // is then marked Risultato=1, so a resumed run skips it.
                    if (DirFile == "d")
                    {
                        objFTP.RemoveDirectory(true);
                        updateFTProw(idSito, IDrow, objDatabase);
                    }
                    else  //file
                    {
                        objFTP.DeleteFile(true);
                        updateFTProw(idSito, IDrow, objDatabase);
                    }
                }
            }
            dr.Close();
            dr.Dispose();

            // Ascending pathFTP puts a folder before its contents, so Create of "File/a" runs
            // before Upload of "File/a/x.txt". For the same path, Comando DESC orders Upload, then
            // Rename, then Create.
            string strSQL3 = "SELECT DirFile, pathFTP, Tentativi, pathFTPrename, Comando, pathLocale, IDrow FROM tabWRK_FTP WHERE IDSito=" + idSito
               + " AND (Comando='Upload' OR Comando='Rename' OR Comando='Create')";

            if (hdnPblType.Value == "3")
            {
                strSQL3 += " AND Risultato<>1 ORDER BY pathFTP ASC, Comando DESC";
            }
            else
            {
                strSQL3 += " ORDER BY pathFTP ASC, Comando DESC";
            }

            // Set when an Upload or Rename still fails after all attempts; it keeps Default.aspx
            // from being replaced and the run from counting as successful.
            bool filesPending = false;
            Result = string.Empty;

            dr = objDatabase.ExecuteQuery(strSQL3);
            while (dr.Read())
            {
                count++;

                string DirFile = string.Empty;
                string pathFTP = string.Empty;
                int Tentativi = 0;
                string pathFTPrename = string.Empty;
                string Comando = string.Empty;
                string PathLocale = string.Empty;
                string IDrow = string.Empty;

                if (!dr.IsDBNull(0))
                {
                    DirFile = dr.GetString(0);
                }
                if (!dr.IsDBNull(1))
                {
                    pathFTP = dr.GetString(1);
                }
                if (!dr.IsDBNull(2))
                {
                    Tentativi = dr.GetInt32(2);
                }
                if (!dr.IsDBNull(3))
                {
                    pathFTPrename = dr.GetString(3);
                }
                if (!dr.IsDBNull(4))
                {
                    Comando = dr.GetString(4);
                }
                if (!dr.IsDBNull(5))
                {
                    PathLocale = dr.GetString(5);
                }
                if (!dr.IsDBNull(6))
                {
                    IDrow = dr.GetString(6);
                }

                bool checkFile = false;

                // Tentativi must be non-zero; it is the number of attempts for Upload and Rename,
                // and archiveFTPoperation stores 3.
                if (DirFile != string.Empty && pathFTP != string.Empty && Tentativi != 0 && Comando != string.Empty && IDrow != string.Empty)
                {
                    if (!File.Exists(PublicPath + "\\Public\\File\\Temp"))
                        Directory.CreateDirectory(PublicPath + "\\Public\\File\\Temp");

                    Result = File.ReadAllText(PublicPath + "\\Public\\File\\Temp\\httpLogStartStop.log");
                    if (Result == "0")
                    {
                        if (executed)
                        {
                            hdnErrorMessage.Value = "1" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblOk;
                            SetLogFile("0", false);
                        }
                        else if (!ErrYesNo)
                        {
                            hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
                            SetLogFile("0", false);
                            ErrYesNo = true;
                        }
                        hdnStartStop.Value = "0";
                        SetPblStartStop(idSito, "0" + hdnErrorMessage.Value, objDatabase);
                        objDatabase.CloseConnection();
                        return;
                    }

                    //prepara per connesisone
                    objFTP.createFtpRequest(
                        hdntxtHost.Value, 
                        pathFTP, 
                        hdntxtUser.Value, 
                        hdntxtPass.Value, 
                        hdntxtPorta.Value, 
                        TimeOut, 
                        hdntxtPasv.Value
                    );

                    // Create is attempted directly; the row is marked done only when MakeDirectory
                    // reports success, and a failed Create does not set filesPending.
                    if (Comando == "Create")
                    {
                        // su Mono PWD non entra nella cartella e non dice se esiste: la si crea, e se c'è già il server rifiuta
                        string PWDpath = "";
                        if (PWDpath == null || PWDpath == "" || PWDpath == string.Empty)
                        {
                            objFTP.createFtpRequest(hdntxtHost.Value,
                            pathFTP, 
                            hdntxtUser.Value, 
                            hdntxtPass.Value, 
                            hdntxtPorta.Value, 
                            TimeOut, 
                            hdntxtPasv.Value);

                            if (objFTP.MakeDirectory(true, false))
                            {
                                updateFTProw(idSito, IDrow, objDatabase);
                            }
                        }
                        else
                        {
                            updateFTProw(idSito, IDrow, objDatabase);
                        }
                    }
                    else if (Comando == "Upload")
                    {
                        // Each attempt calls createFtpRequest again before UploadFile. With
                        // Tentativi 3, two failures then a success leave checkFile false and mark
                        // the row; three failures leave checkFile set and the row at Risultato=0.
                        for (int i = 0; i < Tentativi; i++)
                        {
                            objFTP.createFtpRequest(
                                hdntxtHost.Value,
                                pathFTP, 
                                hdntxtUser.Value, 
                                hdntxtPass.Value, 
                                hdntxtPorta.Value, 
                                TimeOut, 
                                hdntxtPasv.Value
                            );

                            if (objFTP.UploadFile(PathLocale, true))
                            {
                                checkFile = false;
                                updateFTProw(idSito, IDrow, objDatabase);
                                break;
                            }
                            checkFile = true;
                            if (i == Tentativi - 1)
                            {
                                Result = Result + objFTP.ErrorStatusDescription + "\n";
                            }
                        }
                    }
                    else if (Comando == "Rename")
                    {
                        // Rename follows the same attempt rule as Upload, moving pathFTP to
                        // pathFTPrename.
                        for (int i = 0; i < Tentativi; i++)
                        {
                            objFTP.createFtpRequest(
                                hdntxtHost.Value,
                                pathFTP, 
                                hdntxtUser.Value, 
                                hdntxtPass.Value, 
                                hdntxtPorta.Value, 
                                TimeOut, 
                                hdntxtPasv.Value
                            );
                            if (objFTP.Rename(pathFTPrename))
                            {
                                checkFile = false;
                                updateFTProw(idSito, IDrow, objDatabase);
                                break;
                            }
                            checkFile = true;
                            if (i == Tentativi - 1)
                            {
                                Result = Result + objFTP.ErrorStatusDescription + "\n";
                            }
                        }
                    }
                    if (checkFile)
                    {
                        filesPending = true;
                    }
                }
            }
            dr.Close();
            dr.Dispose();

            // The final steps run only when at least one row was read and no Upload or Rename is
            // left failing.
            if (!filesPending && count > 0)
            {
                //aggiorna il default.aspx (Public\Default.aspx: su Linux e sui server FTP come questo i nomi distinguono le maiuscole)
                objFTP.createFtpRequest(
                    hdntxtHost.Value,
                    strFtpServer + "/Public/Default.aspx", 
                    hdntxtUser.Value, 
                    hdntxtPass.Value, 
                    hdntxtPorta.Value, 
                    TimeOut, 
                    hdntxtPasv.Value
                );
                // The result of this delete is not checked, so a missing Default.aspx does not
                // stop the upload that follows.
                objFTP.DeleteFile(false);

                objFTP.createFtpRequest(
                    hdntxtHost.Value,
                    strFtpServer + "/Public/Default.aspx", 
                    hdntxtUser.Value, 
                    hdntxtPass.Value, 
                    hdntxtPorta.Value, 
                    TimeOut, 
                    hdntxtPasv.Value
                );

                // A failed upload leaves executed false and keeps tabWRK_FTP, so the queued rows
                // and their Risultato marks remain for a resumed run.
                if (objFTP.UploadFile(PublicPath + "\\Public\\Default.aspx", true))
                {
                    //aggiorna le date
                    string selectDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    
                    // The date is stored as text in dd/MM/yyyy HH:mm:ss form; if SaveDate fails
                    // the run counts as failed and the queue is kept.
                    if (SaveDate(idSito, selectDate, objDatabase))
                    {
                        //modifica lo stato della lista utenti
                        if (listaDaValidare != null && listaDaValidare != string.Empty && listaDaValidare != "")
                        {
                            // Runs only when the static listaDaValidare holds a value; it receives
                            // the application root and the static strList.
                            ManagePublishedFiles mngPubFile = new ManagePublishedFiles();
                            mngPubFile.LocalPath = Server.MapPath("~");
                            mngPubFile.TempListPath = null;
                            mngPubFile.IsNewList = true;
                            mngPubFile.IsToClear = true;
                            mngPubFile.ValidateList(idSito, strList, listaDaValidare);
                        }

                        // The site's queue is emptied only after a complete run; a failure here is
                        // ignored and the run still counts as successful.
                        try
                        {
                            //azzera tabWRK_FTP
                            objDatabase.ExecuteNonQuery("DELETE * FROM tabWRK_FTP WHERE IDSito=" + idSito);
                        }
                        catch
                        {
                        }

                        executed = true;
                    }
                    else
                        executed = false;
                }
                else
                    executed = false;
            }
            else
                executed = false;
        }
        catch
        {
            // Any exception, such as a missing stop file or a database error, ends the run as
            // failed.
            executed = false;
        }

        // Success writes code "1" with strPblOk; failure writes code "0" with strPblKo unless an
        // error was already recorded. Both paths write "0" to the stop file through SetLogFile.
        if (executed)
        {
            hdnErrorMessage.Value = "1" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblOk;
            SetLogFile("0", false);
        }
        else if (!ErrYesNo)
        {
            hdnErrorMessage.Value = "0" + Convert.ToString(char.ConvertFromUtf32(3)) + strPblKo;
            SetLogFile("0", false);
            ErrYesNo = true;
        }
        hdnStartStop.Value = "0";
        // The leading "0" marks the site as stopped, followed by the message, so after a failure
        // the callback returns "00" plus the separator and strPblKo.
        SetPblStartStop(idSito, "0" + hdnErrorMessage.Value, objDatabase);
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Depth-first listing of one remote folder into ListAll: each subfolder's contents are added
    /// before the subfolder itself. Every error is swallowed, so an unreachable folder adds nothing
    /// and the caller carries on.
    /// </summary>
    public void ListAllFileDirectory(string url, string pathDirFile, string usr, string pwd, string port, int timeOut, string pasv)
    {
        try
        {
            ManageFTP objFTP = new ManageFTP();
            objFTP.pathBase = Server.MapPath("~");
            objFTP.LogColor = true;
            //scorre la cartella attuale
            try
            {
                // Strips up to two leading separators, so "//File" and "/File" both become "File";
                // Substring on a lone "/" gives an empty path rather than throwing.
                pathDirFile = pathDirFile.StartsWith("/") || pathDirFile.StartsWith("\\") ? pathDirFile.Substring(1) : pathDirFile;
                pathDirFile = pathDirFile.StartsWith("/") || pathDirFile.StartsWith("\\") ? pathDirFile.Substring(1) : pathDirFile;
            }
            catch
            {
            }
            
            objFTP.createFtpRequest(
                url, 
                pathDirFile, 
                usr, 
                pwd, 
                port, 
                timeOut, 
                pasv
            );
            // The result holds parallel Name and DirFile arrays that share the same index.
            ManageFTP.DirFileList DirFileDir = objFTP.FileListDirectory(true, true, false);

            for (int i = 0; i < DirFileDir.Name.Length; i++)
            {
                // Names ending in "/." or "/.." are skipped so the recursion does not revisit the
                // current or parent folder.
                if (!DirFileDir.Name[i].EndsWith("/.") && !DirFileDir.Name[i].EndsWith("/.."))
                {
                    // The returned name is passed on unchanged as the path of the recursive call.
                    if (DirFileDir.DirFile[i] == "d")
                    {
                        //richiama sé stesso 
                        ListAllFileDirectory(url, DirFileDir.Name[i], usr, pwd, port, timeOut, pasv);
                    }
                    DirFileList ele = new DirFileList();
                    ele.DirFile = DirFileDir.DirFile[i];
                    ele.Name = DirFileDir.Name[i];
                    ListAll.Add(ele);
                }
            }
        }
        catch
        {
        }
    }
    
    /// <summary>
    /// Inserts one Delete row into tabWRK_FTP per ListAll entry, each with a new IDrow, Tentativi 3
    /// and Risultato 0. An exception ends the loop silently and leaves the rows inserted so far in
    /// place.
    /// </summary>
    private void archiveFTPoperation(string IDSite, ManageDatabase objDatabase)
    {
        string IDrowOld = string.Empty;
        try
        {
            //carica tutto su tabella di scrittura
            for (int i = 0; i < ListAll.Count; i++)
            {
                string IDrowNew = string.Empty;
                // Up to 10000 attempts to find an IDrow that differs from the previous row's and
                // is not yet used for this site; if every attempt fails, the last value generated
                // is used anyway.
                for (int I = 0; I < 10000; I++)
                {
                    // The tick count and a random number below 10000000 are joined as text, for
                    // example ticks 638000000000000000 and 4521 give "6380000000000000004521". A
                    // new Random on each attempt can repeat a value for attempts close in time,
                    // which the checks below reject.
                    IDrowNew = DateTime.Now.Ticks + Math.Floor(new Random().NextDouble() * 10000000).ToString();
                    if (IDrowOld != IDrowNew)
                    {
                        string strSQL1 = "SELECT count(1) FROM tabWRK_FTP WHERE IDrow='" + IDrowNew + "' AND IDSito=" + IDSite;
                        int totPubllUpd = Convert.ToInt32(objDatabase.ExecuteScalar(strSQL1));
                        if (totPubllUpd == 0)
                        {
                            break;
                        }
                    }
                }

                // Remembered so the next entry cannot receive the same IDrow even before its own
                // row is inserted.
                IDrowOld = IDrowNew;
                string Name = ((DirFileList)ListAll[i]).Name;

                try
                {
                    // Up to two leading separators are removed so the stored pathFTP is relative,
                    // for example "/File/a" becomes "File/a".
                    Name = Name.StartsWith("/") || Name.StartsWith("\\") ? Name.Substring(1) : Name;
                    Name = Name.StartsWith("/") || Name.StartsWith("\\") ? Name.Substring(1) : Name;
                }
                catch { }

                // pathLocale is stored empty and Progressivo 0; single quotes in DirFile and in
                // the name are doubled inside the SQL literals.
                string strSQL = "INSERT INTO tabWRK_FTP(IDSito,Comando,DirFile,pathLocale,pathFTP,pathFTPrename,Tentativi,Risultato,Progressivo,IDrow) VALUES ("
                                    + IDSite + ",'Delete','" + ((DirFileList)ListAll[i]).DirFile.Replace("'", "''")
                                    + "','','" + Name.Replace("'", "''") + "','',3,0,0,'"
                                    + IDrowNew + "')";
                objDatabase.ExecuteNonQuery(strSQL);
            }
        }
        catch
        {
        }
    }
    
    /// <summary>
    /// Records a publish date in tabWRK_Sito and, for pages whose FlagPubblicazione is not 1, in
    /// tabWRK_Pagina. With no first date yet, pblDate becomes both the first and the last date;
    /// otherwise only the last date changes. Returns false only when the site update fails; a
    /// failed page update is ignored.
    /// </summary>
    private bool SaveDate(string idSito, string pblDate, ManageDatabase objDB)
    {
        string strSQL1, strSQL2;
        bool updated;

        try
        {
            //scrive le date
            if (hdnDtPrimaPubblicazione.Value == "")
            {
                hdnDtPrimaPubblicazione.Value = pblDate;
                hdnDtUltimaPubblicazione.Value = hdnDtPrimaPubblicazione.Value;
            }
            else
            {
                hdnDtUltimaPubblicazione.Value = pblDate;
            }

            // Both dates are written as quoted text with single quotes doubled, in the form
            // produced by the caller.
            strSQL1 = "UPDATE tabWRK_Sito SET DataPrimaPubblicazione = '" + hdnDtPrimaPubblicazione.Value.Replace("'", "''") 
                + "', DataUltimaPubblicazione = '" + hdnDtUltimaPubblicazione.Value.Replace("'", "''") 
                + "' WHERE IDSito = " + idSito;

            strSQL2 = "UPDATE tabWRK_Pagina SET DataPrimaPubblicazione = '" + hdnDtPrimaPubblicazione.Value.Replace("'", "''") 
                + "', DataUltimaPubblicazione = '" + hdnDtUltimaPubblicazione.Value.Replace("'", "''") 
                + "' WHERE IDSito = " + idSito + " AND FlagPubblicazione <> 1";

            objDB.ExecuteNonQuery(strSQL1);
            try
            {
                objDB.ExecuteNonQuery(strSQL2);
            }
            catch
            {
            }

            updated = true;
        }
        catch
        {
            updated = false;
        }

        return updated;
    }
    
    /// <summary>
    /// Writes start_stop as the whole content of httpLogStartStop.log, the file executeCommand
    /// reads before each row; with clearLog it first empties httpLOG.log and httpLOGglb.log. Every
    /// error is swallowed, so callers cannot tell whether a write happened.
    /// </summary>
    private void SetLogFile(string start_stop, bool clearLog)
    {//scrive la fine
        try
        {
            string PublicPath = string.Empty;

            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                PublicPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                PublicPath = Server.MapPath("~");
            }

            if (!System.IO.File.Exists(PublicPath + "\\Public\\File\\Temp"))
                Directory.CreateDirectory(PublicPath + "\\Public\\File\\Temp");

            if (clearLog)
            {
                try
                {
                    File.WriteAllText(PublicPath + "\\Public\\File\\Temp\\httpLOG.log", "");
                    File.WriteAllText(PublicPath + "\\Public\\File\\Temp\\httpLOGglb.log", "");
                }
                catch
                {
                }
            }

            try
            {
                // Any earlier content is replaced, so the file holds only the last value written.
                File.WriteAllText(PublicPath + "\\Public\\File\\Temp\\httpLogStartStop.log", start_stop);
            }
            catch
            {
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Appends one timestamped line to httpLogTEST.log; errors are ignored.
    /// </summary>
    private void SaveOnLogFileForTest(string strValue)
    {
        try
        {
            string PublicPath = string.Empty;

            if (Server.MapPath("~").EndsWith("\\") || Server.MapPath("~").EndsWith("/"))
            {
                PublicPath = Server.MapPath("~").Substring(0, Server.MapPath("~").Length - 1);
            }
            else
            {
                PublicPath = Server.MapPath("~");
            }

            string logPath = PublicPath + "\\Public\\File\\Temp\\httpLogTEST.log";

            string ContFile = string.Empty;
            ContFile = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "\n"; 

            File.AppendAllText(logPath, ContFile);
        }
        catch { }
    }

    /// <summary>
    /// Returns the site's pblStartStop, or an empty string when the query or the cast to string
    /// throws.
    /// </summary>
    private string GetPblStartStop(string idSito, ManageDatabase objDB)
    {
        string strInUse = "";
        string strSQL = "SELECT pblStartStop FROM tabWRK_Sito WHERE IDSito=" + idSito;
        try
        {
            strInUse = (string)objDB.ExecuteScalar(strSQL);
        }
        catch
        {
        }

        return strInUse;
    }

    /// <summary>
    /// Stores value in pblStartStop with single quotes doubled; errors are ignored, so a failed
    /// write leaves the earlier state for the callback to report.
    /// </summary>
    private void SetPblStartStop(string idSito, string value, ManageDatabase objDB)
    {
        string strSQL = "UPDATE tabWRK_Sito SET pblStartStop = '" + value.Replace("'", "''") + "' WHERE IDSito = " + idSito;
        try
        {
            objDB.ExecuteNonQuery(strSQL);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Risultato=1 marks a row done; resumed runs of type "3" select only rows with
    /// Risultato&lt;&gt;1. Errors are ignored.
    /// </summary>
    private void updateFTProw(string idSito, string IDRow, ManageDatabase objDB)
    {
        try
        {
            string strSQL = "UPDATE tabWRK_FTP SET Risultato=1 WHERE IDRow='" + IDRow + "' AND IDSito=" + idSito;
            objDB.ExecuteNonQuery(strSQL);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Appends the same timestamped line to httpLOG.log and httpLOGglb.log; each append is tried on
    /// its own, so a failure on one file does not stop the other.
    /// </summary>
    public void SaveOnLogFile(string strValue, string color, bool LogColor)
    {
        try
        {
            string PublicPath = Server.MapPath("~");

            if (PublicPath.EndsWith("\\") || PublicPath.EndsWith("/"))
            {
                PublicPath = PublicPath.Substring(0, PublicPath.Length - 1);
            }

            string logPath = PublicPath + "\\Public\\File\\Temp\\httpLOG.log";
            string logPathG = PublicPath + "\\Public\\File\\Temp\\httpLOGglb.log";

            string ContFile = string.Empty;
            // With LogColor the line is wrapped in an HTML font element whose color attribute is
            // the color argument as passed; without it the plain line is written.
            if (LogColor)
            {
                ContFile = "<font color=\"" + color + "\">" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "</font>\n"; 
            }
            else
            {
                ContFile = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "\n"; 
            }
            try
            {
                File.AppendAllText(logPath, ContFile);
            }
            catch { }
            try
            {
                File.AppendAllText(logPathG, ContFile);
            }
            catch { }
        }
        catch { }
    }

    #endregion
}
