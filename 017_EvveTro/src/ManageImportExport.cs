/*
 * Copies one site between the application's Jet database and file tree and three destinations: an
 * export folder, an unpacked import package, or a publication target. Export, Import and
 * Publication are the entry points, and each runs a fixed chain of steps in which the first
 * failure stops the chain and becomes the returned code. Import usually returns three fields
 * separated by char(1). UpdateDBSite moves the site's rows between the application database and a
 * side data0.mdb as DELETE/INSERT pairs, renumbering IDs on import, while ReplaceLink and
 * ReplaceLinkValue rewrite site numbers inside stored HTML and paths. CopyAllDirsFiles walks
 * folders recursively: it copies files on import and export, and on publication it only queues
 * Create and Upload rows in tabWRK_FTP through archiveFTPoperation. Instance fields carry state
 * between steps (plugInListXml, importIDSite, nomeSitoImp, mpf), so the calls must run in the
 * order the entry points use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Text;
using System.Text.RegularExpressions;

using System.Collections;
using System.Collections.Generic;
using SymeZaSecurity;
using System.IO;

/// <summary>
/// Gestisce esportazione, importazione e pubblicazione dei siti
/// </summary>
public partial class ManageImportExport
{
    //*VARIAIBILI*********************************************************************************
    #region variabili
    private string pathBase_ = string.Empty;        // campo privato contenente il percorso completo alla directory principale del sito
    /// <summary>
    /// Virtual subfolder under which the site is served. Case 0 of UpdateDBSite adds any missing
    /// slashes when it builds PercorsoLocale on import, while ReplaceLink and the CSS property
    /// rewrite prepend "/" to it as it is.
    /// </summary>
    private string subpathBase_ = @"";              // campo privato contenente il percorso relativo alla directory principale del sito
    /// <summary>
    /// When true, export and publication write the site under S0, and UpdateDBSite and
    /// ReplaceLinkValue store 0 as the site number in the copied rows and links. Defaults to true.
    /// </summary>
    private bool isidsito0 = true;                  // campo privato contenente l'informazione se IDSito = 0
    /// <summary>
    /// Jet database password used in every data0.mdb connection string built here and passed to
    /// ManageApplication and ManageFileCss.
    /// </summary>
    protected string pwd = string.Empty;            // campo privato contenente la password del database         
    /// <summary>
    /// New site ID chosen by GetNewImportDirPath. UpdateDBSite reads it in import mode as the
    /// target IDSito, so GetNewImportDirPath must run first.
    /// </summary>
    private string importIDSite = string.Empty;     // campo privato contenente l'ID del sito importato
    /// <summary>
    /// Connection string of the application database, built once in the constructor through
    /// ManageApplication. Parameter reads, site lookups and the FTP queue all use it.
    /// </summary>
    private string strConnectionStringIuc = string.Empty;       // campo privato contenente la stringa di connessione  
    /// <summary>
    /// Connection string of the side data0.mdb, rebuilt by UpdateDBSite from its DB argument on
    /// every call.
    /// </summary>
    private string strConnectionString = string.Empty;
    /// <summary>
    /// Shared published-files list manager. cloneExpSiteDir and PublicatinSite set its paths and
    /// flags, and CopyAllDirsFiles passes paths to its WriteList, so its state belongs to whichever
    /// operation configured it last.
    /// </summary>
    private ManagePublishedFiles mpf = new ManagePublishedFiles();
    /// <summary>
    /// Scratch value for the publication walk. It holds the list form of the entry being processed
    /// (a path relative to the site folder, or a |*PLUGINS*| entry), or null when the entry lies
    /// outside both.
    /// </summary>
    private string textToList = string.Empty;
    /// <summary>
    /// Decoded parameter 28 of the application database. Only Export fills it; UpdateDBSite
    /// compares it with "9999" when mapping flgSito 1. It stays empty on an instance that never ran
    /// Export.
    /// </summary>
    private string strEdizFrom = string.Empty;
    private DataTable plugInListXml = new DataTable();   // vuota finché UpdateDBSite non carica PlugIn.xml
    /// <summary>
    /// Paths already published for the site, as returned by mpf.ReadList. Incremental publication
    /// sends an entry when it is newer than the last publication date or absent from this list.
    /// </summary>
    private string[] PublishedFilesList;
    /// <summary>
    /// Final name of the imported site produced by NewSiteName, possibly with a _n suffix.
    /// cloneImpSiteDir clears it before UpdateDBSite and treats it as a failure if it is still
    /// empty afterwards.
    /// </summary>
    private string nomeSitoImp;
    /// <summary>
    /// Same value as importIDSite, set by GetNewImportDirPath. cloneImpSiteDir uses it to query the
    /// new site's CSS rows and to regenerate its style files.
    /// </summary>
    private string IdSitoImp;
    /// <summary>
    /// Count of FTP operations this instance has queued. It is incremented once per
    /// archiveFTPoperation call, including calls that return early for skipped file names.
    /// </summary>
    private int LogProgress;
    /// <summary>
    /// Last row ID generated by archiveFTPoperation. A new candidate equal to it is rejected,
    /// because two calls within the same clock tick could otherwise produce the same value.
    /// </summary>
    private string OldIDRow = string.Empty;
    #endregion

    //*PROPRIETA'*********************************************************************************
    #region proprieta
    public string pathBase
    {
        get { return pathBase_; }
        set
        {
            // Stores the path without a trailing backslash because every path here is built by
            // appending segments that start with one. For example "C:\sites\" becomes "C:\sites",
            // so pathBase + @"\File" gives "C:\sites\File".
            if (value.EndsWith("\\"))
                pathBase_ = value.Substring(0, value.Length - 1);
            else
                pathBase_ = value;
        }
    }
    /// <summary>
    /// Write-only. Set it before Import so that the new site's PercorsoLocale and its rewritten
    /// links include the subfolder.
    /// </summary>
    public string subpathBase
    {
        set { subpathBase_ = value; }
    }
    /// <summary>
    /// Write-only switch for isidsito0. It affects destination folder names and the IDs written
    /// into exported and published data, so set it before Export or Publication.
    /// </summary>
    public bool isIdSito0
    {
        set { isidsito0 = value; }
    }
    #endregion

    //*COSTRUTTORI********************************************************************************
    public ManageImportExport(string pb, string pw)
    {
        // Strips one trailing backslash as the pathBase setter does. It then asks
        // ManageApplication for the application database connection string, based on that path and
        // the password.
        pathBase_ = (pb.EndsWith("\\")) ? pathBase_ = pb.Substring(0, pb.Length - 1) : pb;
        pwd = pw;

        ManageApplication mApplication = new ManageApplication(pwd);
        mApplication.ApplicationPath = pathBase_;
        this.strConnectionStringIuc = mApplication.ConnectionString;
    }

    //*PUBLIC_INTERNAL_METODI*********************************************************************
    #region OLEDB
    private OleDbConnection OpenConnection(OleDbConnection objConnToOpen, string strConnectionString)
    {
        // With an empty connection string the passed object is returned untouched. Otherwise the
        // passed connection is discarded and a new one is created and opened, so callers must use
        // the return value.
        if (strConnectionString.Equals(string.Empty))
            return objConnToOpen;

        objConnToOpen = new OleDbConnection(strConnectionString);
        try
        {
            if (objConnToOpen.State != System.Data.ConnectionState.Open)
                objConnToOpen.Open();
        }
        catch (Exception ex)
        {
            // A failure to open only writes the message to the console. The unopened connection is
            // still returned, and the first command run on it throws.
            System.Console.WriteLine(ex.Message);
        }
        return objConnToOpen;
    }
    private void CloseConnection(OleDbConnection objConnToClose)
    {
        // Closes and disposes a connection only if it is not already closed. A connection that
        // never opened is left as it is.
        if (objConnToClose.State != System.Data.ConnectionState.Closed)
        {
            objConnToClose.Close();
            objConnToClose.Dispose();
        }
    }
    #endregion

    /// <summary>
    /// Makes sure Public\File\Temp exists, because the published list, the temporary data0.mdb,
    /// tempWebC.xml and menu.css are all written there. Directory.CreateDirectory leaves an
    /// existing folder untouched.
    /// </summary>
    private void TempDirCheck()
    {
        if (File.Exists(pathBase + @"\Public\File\Temp"))
        {
            // Directory TempEXPPBL presente
        }
        else
        {
            // Directory TempEXPPBL non presente
            DirectoryInfo dtemp = Directory.CreateDirectory(pathBase + @"\Public\File\Temp");
        }
    }

    /// <summary>
    /// Esportazione: crea la directory di export con sotto tutte le DLL e i DATA0.
    /// </summary>
    /// <param name="IDSite">IDSito da esportare</param>
    /// <param name="pubblica">Data di ultima pubblicazione</param>
    /// <returns></returns>
    public int Export(string IDSite, string pubblica)
    {
        #region EdizioneDa
        // Before cloning, reads parameter 28 from the application database and decodes it with
        // ManageSecurity into strEdizFrom, which UpdateDBSite uses when mapping flgSito. A read or
        // decode error is ignored and leaves the field as it was.
        SymeZaSecurity.ManageSecurity sec = new SymeZaSecurity.ManageSecurity();
        string cQuery1 = string.Empty;
        OleDbConnection objConn1 = new OleDbConnection();

        sec.ConnectionString = this.strConnectionStringIuc;
        sec.LicenceFilePath = this.pathBase + @"\Licence\";

        cQuery1 = "SELECT Valore FROM tabSUP_Parametro " +
                 "WHERE IDParametro = {0} ";
        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
        OleDbCommand objCmd1 = new OleDbCommand(String.Format(cQuery1, "28"), objConn1);

        try { strEdizFrom = sec.DecodeString(Convert.ToString(objCmd1.ExecuteScalar())); }
        catch { }

        CloseConnection(objConn1);
        #endregion

        // Refreshes the site's temporary CSS and the Temp folder before cloneExpSiteDir. Its code
        // is returned unchanged: 0 for success, or the number of the step that failed.
        ManageFileCss mF = new ManageFileCss(pwd);
        mF.CloneCssTemp(pathBase + @"\", IDSite);
        TempDirCheck();
        return cloneExpSiteDir(IDSite, pubblica);
    }

    /// <summary>
    /// Importazione: verifica versione ed edizione e importa il sito dalla cartella indicata.
    /// </summary>
    /// <param name="IDSiteName">Nome Cartella da importare</param>
    /// <returns></returns>
    public string Import(string IDSiteName)
    {
        // Works in three stages. It reads version parameters from the application database and
        // from import\<name>\data0.mdb, compares them, and then either refuses the package or
        // hands it to cloneImpSiteDir. Err3 and Err2 stop the import. Err1 is only a warning that
        // is passed on and appended to cloneImpSiteDir's result.
        string 
            cImportSiteNameResult = string.Empty;

        OleDbConnection 
            objConnIuc = new OleDbConnection(),
            objConnData0 = new OleDbConnection();

        SymeZaSecurity.ManageSecurity sec = new SymeZaSecurity.ManageSecurity();

        #region Passaggio 1: Data0.mdb di SymeZa e di Default
        // The package database is opened with the same Jet password as the application database.
        string mPathDB = this.pathBase + @"\import\" + IDSiteName + @"\data0.mdb",
                    cConnectionStringData0 = 
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ 
                    mPathDB + ";Jet OLEDB:Database Password=" + 
                    this.pwd + ";";
        ManageApplication mApplicationData0 = new ManageApplication(pwd);
        //
        mApplicationData0.ApplicationPath = this.pathBase;
        //
        // Lettura data0.mdb di SymeZa
        sec.ConnectionString = this.strConnectionStringIuc;
        sec.LicenceFilePath = this.pathBase + @"\Licence\";
        string cQuery1 = "SELECT Valore FROM tabSUP_Parametro " +
                 "WHERE IDParametro = {0} ";

        objConnIuc = OpenConnection(objConnIuc, this.strConnectionStringIuc);
        // Edizione
        OleDbCommand objCmd1 = new OleDbCommand(String.Format(cQuery1, "20"), objConnIuc);
        // Parameter 20 of the application database is the reference for both version checks.
        // Unlike the reads that follow, a failure here is not caught and reaches the caller.
        string cEdizionePrincipale = Convert.ToString(objCmd1.ExecuteScalar());
        // Edizione Provenienza
        OleDbCommand objCmdEdizioneDa = new OleDbCommand(String.Format(cQuery1, "28"), objConnIuc);
        string EdizioneDa = string.Empty;
        // Decoded parameter 28. An error leaves EdizioneDa empty, which skips the flgSito check
        // further down.
        try{ EdizioneDa = sec.DecodeString(Convert.ToString(objCmdEdizioneDa.ExecuteScalar())); }
        catch { }

        CloseConnection(objConnIuc);
        //
        // data0.mdb di SymeZa locale - Lettura Versione
        objConnData0 = OpenConnection(objConnData0, cConnectionStringData0);
        OleDbCommand objCmdVersData0 = new OleDbCommand(String.Format(cQuery1, "20"), objConnData0);
        // Parameter 20 of the package, compared below with the application's value; a higher value
        // gives Err1.
        string cVersionDB = Convert.ToString(objCmdVersData0.ExecuteScalar());
        // data0.mdb di SymeZa locale - Lettura ID Versione
        string cVersionDB2 = string.Empty;
        // Parameter 49 is optional. An error or a missing row leaves cVersionDB2 empty, and the
        // Err3 check is then skipped.
        try
        {
            objCmdVersData0 = new OleDbCommand(String.Format(cQuery1, "49"), objConnData0);
            cVersionDB2 = Convert.ToString(objCmdVersData0.ExecuteScalar());
        }
        catch { }
        #endregion

        #region Passaggio 2: predo l'IDSito
        OleDbCommand objCmd5 = new OleDbCommand("SELECT IDSito FROM tabWRK_Sito", objConnData0);
        int nIDSito;
        // The first tabWRK_Sito row of the package gives the source site ID. A missing or
        // non-numeric value leaves strIDSito empty.
        string strIDSito = int.TryParse(Convert.ToString(objCmd5.ExecuteScalar()), out nIDSito) ? nIDSito.ToString() : string.Empty;
        #endregion

        #region Passaggio 3: Verifico la versione e l'edizione
        // Verifico se la versione di SymeZa su cui esportare e' superiore a quella di provenienza.
        // Verifico anche se sono dello stessa edizione.
        // Nei due casi precedenti procedo all'importazione. Informo altrimenti l'utente.
        string Result = string.Empty;

        // Normalizes a version by upper-casing it, removing "V.", spaces and any remaining "V",
        // then splitting on dots. For example "v. 3.2.1" gives ["3","2","1"].
        string[] cVersionProd = cEdizionePrincipale.ToUpper().Replace("V.", "").Replace(" ", "").Replace("V","").Split(new char[] {'.'});

        // The while acts as an if: its body always ends with break, so it runs at most once, and
        // only when parameter 49 was read.
        while (cVersionDB2 != null && cVersionDB2 != "" && cVersionDB2 != System.String.Empty)
        {
            string[] cDbVersion2 = cVersionDB2.ToUpper().Replace("V.", "").Replace(" ", "").Replace("V","").Split(new char[] {'.'});
            
            // Compares the first three parts from left to right, and missing or non-numeric parts
            // count as -1. The product being higher at the first differing part accepts the
            // package; the package being higher rejects it. Example: product 3.2.1 against package
            // 3.3.0 is equal at index 0 and lower at index 1, so Err3. A package with more parts
            // than the product is rejected at index 0.
            for (int idx = 0; idx < 3; idx++)
            {
                int cDbVersionElement = -1;
                try { cDbVersionElement = Convert.ToInt32(cDbVersion2[idx]); }
                catch { }
                int cVersionProdElement = -1;
                try { cVersionProdElement = Convert.ToInt32(cVersionProd[idx]); }
                catch { }

                if (cDbVersionElement > cVersionProdElement || cDbVersion2.Length > cVersionProd.Length)
                {
                    Result = "Err3";
                    break;
                }
                if (cVersionProdElement > cDbVersionElement) break;
            }
            break;
        }  // data0.mdb di SymeZa locale

        // The parameter 20 check runs only if the parameter 49 check passed. It uses the same
        // rules and sets the non-blocking Err1.
        if (Result != "Err3")
        {
            while (cVersionDB != null && cVersionDB != "" && cVersionDB != System.String.Empty)
            {
                string[] cDbVersion = cVersionDB.ToUpper().Replace("V.", "").Replace(" ", "").Replace("V","").Split(new char[] { '.' });

                for (int idx = 0; idx < 3; idx++)
                {
                    int cDbVersionElement = -1;
                    try { cDbVersionElement = Convert.ToInt32(cDbVersion[idx]); }
                    catch { }
                    int cVersionProdElement = -1;
                    try { cVersionProdElement = Convert.ToInt32(cVersionProd[idx]); }
                    catch { }

                    if (cDbVersionElement > cVersionProdElement || cDbVersion.Length > cVersionProd.Length)
                    {
                        Result = "Err1";
                        break;
                    }
                    if (cVersionProdElement > cDbVersionElement) break;
                }
                break;
            }  // data0.mdb di SymeZa locale
        }

        // When the application's decoded parameter 28 is "9999", a package whose site has flgSito
        // 2 is refused with Err2, which replaces any Err1. A failed read leaves flgSito at 0 and
        // the import goes on.
        if (EdizioneDa == "9999")
        {
            DirectoryInfo impDir = new DirectoryInfo(this.pathBase + @"\import\" + IDSiteName + @"\File");
            DirectoryInfo[] dirs = impDir.GetDirectories();
            int flgSito = 0;
            try
            {
                objCmd5 = new OleDbCommand("SELECT flgSito FROM tabWRK_Sito WHERE IDSito=" + strIDSito, objConnData0);
                flgSito = Convert.ToInt32(objCmd5.ExecuteScalar());
            }
            catch { }

            if (flgSito == 2)
            {
                Result = "Err2";
            }
        }

        #endregion

        // The package connection is closed only after its last read, the flgSito query.
        CloseConnection(objConnData0);

        if (Result == "Err2" || Result == "Err3")
        {
            // Two leading char(1) separators give the same three-field layout as cloneImpSiteDir's
            // result: empty code, empty name, and the error in the third field.
            return "" + Convert.ToChar(1) + "" + Convert.ToChar(1) + Result;
        }
            
        else
        {
            // Result is empty or Err1 at this point; it becomes the third field of the returned
            // string.
            return cloneImpSiteDir(IDSiteName, strIDSito, Result);
        }
    }  

    /// <summary>
    /// Esegue la pubblicazione del sito, in locale o tramite la coda delle operazioni FTP
    /// </summary>
    /// <param name="IDSite">ID del sito</param>
    /// <param name="pubblica">"*" se la pubblicazione è totale, altrimenti data dell'ultima pubblicazione</param>
    /// <param name="path">Directory di destinazione</param>
    /// <param name="DBpath">Percorso relativo del database nella destinazione</param>
    /// <param name="mFtp">True se utilizzare il ftp nella pubblicazione, False altrimenti</param>
    /// <param name="listaDaValidare">Percorso della lista dei file pubblicati</param>
    /// <param name="strList">Lista dei file già pubblicati</param>
    /// <returns></returns>
    public int Publication(string IDSite, string pubblica, string path, string DBpath, bool mFtp, out string listaDaValidare, out string[] strList)
    {
        // Refreshes the temporary CSS and the Temp folder, then delegates to PublicatinSite. The
        // out values are the temporary list folder and the list of files already published.
        ManageFileCss mF = new ManageFileCss(pwd);
        mF.CloneCssTemp(pathBase + @"\", IDSite);
        TempDirCheck();
        return PublicatinSite(IDSite, pubblica, path, DBpath, mFtp, out listaDaValidare, out strList);
    }

    /// <summary>
    /// Returns the Nome of the given site, or an empty string when no row matches, since
    /// Convert.ToString turns a null scalar into an empty string. idSite is concatenated into the
    /// SQL, so it must be a number.
    /// </summary>
    public string getSiteName(string idSite)
    {
        OleDbConnection objConn1 = new OleDbConnection();
        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
        string cQuery1 = "SELECT Nome FROM tabWRK_Sito WHERE IDSito=" + idSite; 
        
        OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
        string cSiteName = Convert.ToString(objCmd1.ExecuteScalar());

        CloseConnection(objConn1);

        return cSiteName;
    }

    /// <summary>
    /// Looks up a site's ID by name through a positional parameter, sending a null name as an empty
    /// string. Returns an empty string when no site has that name.
    /// </summary>
    public string getSiteID(string SiteName)
    {
        OleDbConnection objConn1 = new OleDbConnection();
        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
        string cQuery1 = "SELECT IDSito FROM tabWRK_Sito WHERE Nome=?";

        OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
        objCmd1.Parameters.AddWithValue("Nome", (object)SiteName ?? string.Empty);
        string cIDSito = Convert.ToString(objCmd1.ExecuteScalar());

        CloseConnection(objConn1);

        return cIDSito;
    }

    /// <summary>
    /// Clona la directory del sito da esportare.
    /// </summary>
    /// <param name="IDSite">ID del Sito</param>
    /// <param name="pubblica">Data di ultima pubblicazione</param>
    /// <returns>Codice numerico dell'operazione</returns>
    private int cloneExpSiteDir(string IDSite, string pubblica)
    {
        // Builds export\<site name> as a standalone copy: database, site files under File\S0 or
        // File\S<id>, Web.Config and DLLs, controls, menu scheme, scripts and plugins. mpf is
        // configured first because CopyAllDirsFiles passes every exported path to mpf.WriteList.
        // Each step runs only while result is 0. Failure codes: 2 database copy, 3 database
        // update, 1 site files, 4 copyPubblFiles, 5 Web.Config and DLLs, 6 controls, 8 menu
        // scheme, 9 scripts, 10 plugins. Code 7 means a source folder is missing or the folders
        // could not be created.
        mpf.LocalPath = pathBase;
        mpf.TempListPath = pathBase + @"\Public\File\Temp";
        this.PublishedFilesList = mpf.ReadList(IDSite);
        mpf.IsNewList = false;
        mpf.IsToClear = true;

        string siteName = this.getSiteName(IDSite);
        int result = 7; // Errore sconosciuto o non specificato 
        
        // toDir is the export root; fromDir is the destination folder export\<site name>.
        string toDir = pathBase + @"\export";
        string fromDir = toDir + @"\" + siteName;

        DirectoryInfo toDirInfo = new DirectoryInfo(toDir);
        if (!toDirInfo.Exists)
        {
            toDirInfo.Create();
        }

        DirectoryInfo fromFile = new DirectoryInfo(pathBase + @"\File" + @"\S" + IDSite);
        DirectoryInfo fromDLLdir = new DirectoryInfo(pathBase + @"\Public\File\SymeZaControls");
        // Nothing is exported unless both the site's File\S<id> folder and the shared controls
        // folder under Public\File exist; otherwise result stays 7.
        if (fromFile.Exists && fromDLLdir.Exists)
        {
            //Cancellazione vecchia cartella di export
            if (System.IO.Directory.Exists(fromDir))
            {
                // A previous export under the same site name is removed completely, so none of its
                // files remain in the new export.
                ManageDelete mDelete = new ManageDelete();
                mDelete.DeleteDirectory(fromDir, true);
            }

            //Creazione cartella del sito specificato
            DirectoryInfo toDirDef = new DirectoryInfo(".");
            if (!File.Exists(fromDir))
            {
                // result becomes 0 only after <dest>\File and <dest>\File\S0 (or S<id> when
                // isidsito0 is false) are created. Any creation error is swallowed and leaves 7.
                try
                {
                    DirectoryInfo toDirSite = System.IO.Directory.CreateDirectory(fromDir);
                    toDirDef = new DirectoryInfo(toDirSite.FullName + @"\File");
                    if (!toDirDef.Exists)
                    {
                        // devo creare la directory
                        try
                        {
                            toDirDef.Create();
                            toDirDef = new DirectoryInfo(toDirDef.FullName + @"\S" + ((isidsito0) ? "0" : IDSite));
                            if (!toDirDef.Exists)
                            {
                                // devo creare la directory
                                try
                                {
                                    toDirDef.Create();
                                    result = 0;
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
                catch { }
            }

            if (result == 0)
            {
                string origDir = fromDir;

                //il data0 viene copiato nella dir principale
                if (result == 0)
                {
                    // Copies the application's Public\File\data0.mdb into the export root;
                    // UpdateDBSite then writes this site's rows into that copy.
                    if (copyExpDB(IDSite, origDir, "Public\\File\\data0.mdb", false))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 2;
                    }
                }

                #region aggiorno database
                if (result == 0)
                {
                    // EXP mode reads from the application database and writes into the exported
                    // copy. It also loads PlugIn.xml and marks the plugins referenced by pages,
                    // which the plugin steps below depend on.
                    if (UpdateDBSite(origDir + "\\data0.mdb", IDSite, "EXP"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 3;
                    }
                }
                #endregion

                //Salva dir da esportare
                if (result == 0)
                {
                    // Copies the whole site folder into File\S0 or File\S<id>, except its
                    // templates subfolder, which CopyAllDirsFiles skips for EXP.
                    if (CopyAllDirsFiles(true, fromFile, toDirDef.ToString(), IDSite, "EXP", pubblica, ""))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }

                if (result == 0)
                {
                    if (copyPubblFiles(origDir, IDSite, "index.html", "Public\\File\\db_path", false, pubblica))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 4;
                    }
                }

                if (result == 0)
                {
                    string DefaultAspx = @"Default.aspx",
                           WebConfig = @"Web.Config",
                           PrecompiledApp = @"PrecompiledApp.config";
                    // Writes Web.Config from a generated template and copies Default.aspx and the
                    // Bin DLLs into the export. pubblica is null here because only the FTP branch
                    // reads it.
                    if (copyPubDLL(origDir, IDSite, DefaultAspx, @"FirstPageHeader.gif", WebConfig, PrecompiledApp, "Public\\File\\Bin", null, false))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 5;
                    }
                }

                if (result == 0)
                {
                    // Copies the shared controls tree into the export's controls folder with
                    // FolderType set to that tree.
                    if (CopyAllDirsFiles(true, fromDLLdir, origDir + "\\SymeZaControls", "", "EXP", pubblica, "SymeZaControls"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 6;
                    }
                }

                // Copio il CSS Menu selezionato
                if (result == 0)
                {
                    try
                    {
                        // Uses the last non-null StileMenu among the site's menus. Its type-4 CSS
                        // row with the same title gives cCSS. When the scheme folder exists
                        // locally, menu.css is regenerated inside that local folder, and the whole
                        // folder is then copied into the export. Any exception in this block gives
                        // code 8.
                        OleDbConnection objConn1 = new OleDbConnection();
                        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
                        
                        string cQuery1 = "SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + IDSite;
                        OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
                        OleDbDataReader objDS1 = objCmd1.ExecuteReader();
                        string cStileMenu = string.Empty;
                        while (objDS1.Read())
                            if (!objDS1.IsDBNull(0))
                                cStileMenu = objDS1.GetString(0);
                        objDS1.Close();
                        objDS1.Dispose();

 

                        string cCSS = string.Empty;
                        if (cStileMenu != string.Empty && cStileMenu != "" && cStileMenu != null)
                        {
                            cQuery1 = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + IDSite + " AND TitoloCSS=? AND FlagTipoCSS=4";
                            objCmd1 = new OleDbCommand(cQuery1, objConn1);
                            objCmd1.Parameters.AddWithValue("TitoloCSS", cStileMenu);
                            objDS1 = objCmd1.ExecuteReader();
                            while (objDS1.Read())
                                if (!objDS1.IsDBNull(0))
                                    cCSS = Convert.ToString(objDS1.GetInt32(0));
                            objDS1.Close();
                            objDS1.Dispose();
                        }
                        CloseConnection(objConn1);

                        if (cStileMenu != string.Empty && cStileMenu != "" && cStileMenu != null)
                        {
                            string cPathS = @"\" + @"SymeZaControls" + @"\" +
                                          @"Menu" + @"\" +
                                          @"Schemes" + @"\" + cStileMenu;

                            if (System.IO.Directory.Exists(pathBase + cPathS))
                            {
                                if (cCSS != string.Empty && cCSS != "" && cCSS != null)
                                {
                                    // A separate ManageDatabase connection feeds
                                    // CreateMenuCssFile. A generation error is ignored, so the
                                    // folder copy below still runs.
                                    ManageApplication mApplication = new ManageApplication(pwd);
                                    ManageDatabase mDB = new ManageDatabase();

                                    mApplication.ApplicationPath = pathBase;
                                    mDB.ConnectionString = mApplication.ConnectionString;
                                    mDB.OpenConnection();
                                    try
                                    {
                                        ManageFileCss MgF = new ManageFileCss(pwd);
                                        // Mg1 follows the same 0-or-ID rule as the export folder
                                        // names.
                                        string Mg1 = (isidsito0) ? "0" : IDSite, Mg2 = "";
                                        MgF.CreateMenuCssFile((pathBase + cPathS).Replace(@"\", @"/") + @"/" + @"NormeLor" + @"/" + @"styles" + @"/" + @"menu.css", cCSS, mDB, Mg1, Mg2);
                                    }
                                    catch { }
                                    mDB.CloseConnection();
                                }
                                DirectoryInfo fromDLLdir2 = new DirectoryInfo(pathBase + cPathS);
                                if (CopyAllDirsFiles(true, fromDLLdir2, origDir + cPathS, "", "EXP", pubblica, "Menu"))
                                {
                                    result = 0;
                                }
                                else
                                {
                                    result = 8;
                                }
                            }
                        }
                    }
                    catch
                    {
                        result = 8;
                    }
                }
                // -- fine copio il CSS Menu selezionato

                if (result == 0)
                {
                    DirectoryInfo fromDLLdirJ = new DirectoryInfo(pathBase + @"\Javascripts");
                    // CopyAllDirsFiles crea solo le sottocartelle, e Javascripts può avere solo file
                    Directory.CreateDirectory(origDir + "\\Javascripts");
                    if (CopyAllDirsFiles(true, fromDLLdirJ, origDir + "\\Javascripts", "", "EXP", pubblica, "Javascripts"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 9;
                    }
                }


                #region PlugIn
                // Plugins are copied only when some PlugIn.xml row is marked pbl, since slot 0 of
                // getPlugInParameters is null otherwise. Inside the walk only the listed plugin
                // folders are copied.
                string[] fromPlugIn = getPlugInParameters(false);
                if (fromPlugIn[0] != null && fromPlugIn[0] != string.Empty && result == 0)
                {
                    DirectoryInfo fromDLLdirP = new DirectoryInfo(pathBase + "\\PlugIns");
                    if (CopyAllDirsFiles(true, fromDLLdirP, origDir + "\\PlugIns", "", "EXP", pubblica, "PlugIn"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 10;
                    }
                }
                #endregion

                //Scrittura del file di Log con la lista dei file esportati
                //Copio questo file nella cartella del sito esportato per poterne avere memoria quando faccio la pubblica
                if (result == 0 && mpf.ValidateList(IDSite, PublishedFilesList))
                {
                    // The list is written into the export only when every step succeeded and
                    // mpf.ValidateList accepts the list loaded at the start. The return code does
                    // not depend on this step.
                    mpf.ListToExport(IDSite, origDir);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Pubblica il sito clonando solo la directory principale del sito indicato.
    /// </summary>
    /// <param name="IDSite">Codice identificativo sito</param>
    /// <param name="pubblica">"*" = Sito in pubblicazione totale, altrimenti data dell'ultima pubblicazione</param>
    /// <param name="path">Directory di destinazione</param>
    /// <param name="DBpath">Percorso relativo del database nella destinazione</param>
    /// <param name="mFtp">True = Sito in invio Ftp, False = Sito non in invio Ftp</param>
    /// <param name="listaDaValidare">Percorso della lista dei file pubblicati</param>
    /// <param name="strList">Lista dei file già pubblicati</param>
    /// <returns>Codice numerico dell'operazione</returns>
    private int PublicatinSite(string IDSite, string pubblica, string path, string DBpath, bool mFtp, out string listaDaValidare, out string[] strList)
    {
        // Publishes a site to a target path. CopyAllDirsFiles in PBL mode does not copy the site
        // files, controls, menu scheme, scripts or plugins; it turns them into Create/Upload rows
        // in tabWRK_FTP. Only copyExpDB and copyPubDLL copy locally, and only when mFtp is false.
        // Failure codes: 8 ClearDirs, 7 temporary database copy, 2 update, 3 database copy, 1 site
        // files, 4 copyPubblFiles, 5 Web.Config and DLLs, 6 controls, 10 menu, 11 scripts, 12
        // plugins. Code 9 means a source folder is missing.
        mpf.LocalPath = pathBase;
        mpf.TempListPath = pathBase + @"\Public\File\Temp";
        listaDaValidare = mpf.TempListPath;

        // A full publication does not read the list, so strList holds whatever PublishedFilesList
        // already contains, which is null on a new instance.
        if(pubblica != "*")
            this.PublishedFilesList = mpf.ReadList(IDSite);
        strList = this.PublishedFilesList;
        mpf.IsNewList = true;
        mpf.IsToClear = false;

        // Code 9 also serves as the "not yet failed" state for an incremental publication, which
        // skips ClearDirs; that is why the next step accepts both 0 and 9.
        int result = 9; // Errore sconosciuto o non specificato 

        DirectoryInfo fromFile = new DirectoryInfo(pathBase + @"\File" + @"\S" + IDSite);
        DirectoryInfo fromDLLdir = new DirectoryInfo(pathBase + @"\Public\File\SymeZaControls");
        if (fromFile.Exists && fromDLLdir.Exists)
        {
            if (pubblica == "*")
            {
                // A full publication first queues deletion of db_path and Web.Config at the
                // target.
                if (ClearDirs(IDSite, path))
                {
                    result = 0;
                }
                else
                {
                    result = 8;
                }
            }

            //il data0 viene copiato nella dir temporanea
            if (result == 0 || result == 9)
            {
                // The application's data0.mdb is copied into Temp and updated there, so
                // publication writes the site rows into the copy and not into the application
                // database.
                if (copyExpDBTemp(pathBase + @"\Public\File\Temp", "Public\\File\\data0.mdb"))
                {
                    result = 0;
                }
                else
                {
                    result = 7;
                }
            }

            #region aggiorno database
            if (result == 0)
            {
                // PBL mode copies only pages with FlagPubblicazione 0 and IDPagina above 0. It
                // also loads PlugIn.xml, which the plugin steps below read.
                if (UpdateDBSite(pathBase + @"\Public\File\Temp\data0.mdb", IDSite, "PBL"))
                {
                    result = 0;
                }
                else
                {
                    result = 2;
                }
            }
            #endregion
            //il data0 viene copiato nella dir principale
            if (result == 0)
            {
                // path + DBpath receives data0.mdb: it is copied there when mFtp is false and
                // queued as an upload otherwise.
                if (copyExpDB(IDSite, path + DBpath, "Public\\File\\Temp\\data0.mdb", mFtp))
                {
                    result = 0;
                }
                else
                {
                    result = 3;
                }
            }

            if (result == 0)
            {
                // At the top level, CopyAllDirsFiles appends File\S0 or File\S<id> to path. For a
                // full publication it also queues creation of both folders.
                if (CopyAllDirsFiles(true, fromFile, path, IDSite, "PBL", pubblica, ""))
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }

            if (result == 0)
            {
                // copyPubblFiles receives the db_path file in Temp and the mFtp choice; a false
                // return gives code 4.
                if (copyPubblFiles(path, IDSite, "index.html", "Public\\File\\Temp\\db_path", mFtp, pubblica))
                {
                    result = 0;
                }
                else
                {
                    result = 4;
                }
            }

           
            if (result == 0)
            {
                string DefaultAspx = @"Default.aspx",
                WebConfig = @"Web.Config",
                PrecompiledApp = @"PrecompiledApp.config";

                // pubblica decides whether the FTP branch also queues creation of Public and Bin
                // (full publication) or only queues the uploads.
                if (copyPubDLL(path, IDSite, DefaultAspx, @"FirstPageHeader.gif", WebConfig, PrecompiledApp, "Public\\File\\Bin", pubblica, mFtp))
                {
                    result = 0;
                }
                else
                {
                    result = 5;
                }
            }

            if (result == 0)
            {
                if (CopyAllDirsFiles(true, fromDLLdir, path + "\\SymeZaControls", IDSite, "PBL", pubblica, "SymeZaControls"))
                {
                    result = 0;
                }
                else
                {
                    result = 6;
                }
            }

            // Copio il CSS Menu selezionato
            if (result == 0)
            {
                try
                {
                    // Same menu lookup as export, but menu.css is generated into Public\File\Temp.
                    // When the Menu walk later meets menu.css, this temporary file is uploaded in
                    // its place and no list entry is written for it.
                    OleDbConnection objConn1 = new OleDbConnection();
                    objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
                    
                    string cQuery1 = "SELECT StileMenu FROM tabWRK_Menu WHERE IDSito=" + IDSite;
                    OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
                    OleDbDataReader objDS1 = objCmd1.ExecuteReader();
                    string cStileMenu = string.Empty;
                    while (objDS1.Read())
                        if (!objDS1.IsDBNull(0))
                            cStileMenu = objDS1.GetString(0);
                    objDS1.Close();
                    objDS1.Dispose();

 

                    string cCSS = string.Empty;
                    if (cStileMenu != string.Empty && cStileMenu != "" && cStileMenu != null)
                    {
                        cQuery1 = "SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=" + IDSite + " AND TitoloCSS=? AND FlagTipoCSS=4";
                        objCmd1 = new OleDbCommand(cQuery1, objConn1);
                        objCmd1.Parameters.AddWithValue("TitoloCSS", cStileMenu);
                        objDS1 = objCmd1.ExecuteReader();
                        while (objDS1.Read())
                            if (!objDS1.IsDBNull(0))
                                cCSS = Convert.ToString(objDS1.GetInt32(0));
                        objDS1.Close();
                        objDS1.Dispose();
                    }
                    CloseConnection(objConn1);

                    if (cStileMenu != string.Empty && cStileMenu != "" && cStileMenu != null)
                    {
                        string cPathS = @"\" + @"SymeZaControls" + @"\" +
                                      @"Menu" + @"\" +
                                      @"Schemes" + @"\" + cStileMenu;

                        if (System.IO.Directory.Exists(pathBase + cPathS))
                        {
                            if (cCSS != string.Empty && cCSS != "" && cCSS != null)
                            {
                                ManageApplication mApplication = new ManageApplication(pwd);
                                ManageDatabase mDB = new ManageDatabase();

                                mApplication.ApplicationPath = pathBase;
                                mDB.ConnectionString = mApplication.ConnectionString;
                                mDB.OpenConnection();
                                try
                                {
                                    ManageFileCss MgF = new ManageFileCss(pwd);
                                    string Mg1 = (isidsito0) ? "0" : IDSite, Mg2 = "";
                                    MgF.CreateMenuCssFile((pathBase + @"\" + @"Public" + @"\" + @"File" + @"\" + @"Temp" + @"\" + @"menu.css").Replace(@"\", @"/"), cCSS, mDB, Mg1, Mg2);
                                }
                                catch { }
                                mDB.CloseConnection();

                            }
                            DirectoryInfo fromDLLdir2 = new DirectoryInfo(pathBase + cPathS);
                            if (CopyAllDirsFiles(true, fromDLLdir2, path + cPathS, IDSite, "PBL", pubblica, "Menu"))
                            {
                                result = 0;
                            }
                            else
                            {
                                result = 10;
                            }
                        }
                    }
                }
                catch
                {
                    result = 10;
                }
            }
            // -- fine copio il CSS Menu selezionato

            if (result == 0)
            {
                DirectoryInfo fromDLLdirJ = new DirectoryInfo(pathBase + @"\Javascripts");
                if (CopyAllDirsFiles(true, fromDLLdirJ, path + "\\Javascripts", IDSite, "PBL", pubblica, "Javascripts"))
                {
                    result = 0;
                }
                else
                {
                    result = 11;
                }
            }

            #region PlugIn
            // Slot 1 is non-null exactly when at least one row is marked pbl, so this test behaves
            // like the slot 0 test used by export.
            string[] fromPlugIn = getPlugInParameters(false);
            if (fromPlugIn[1] != string.Empty && fromPlugIn[1] != null && result == 0)
            {
                DirectoryInfo fromDLLdir1 = new DirectoryInfo(pathBase + "\\PlugIns");
                if (CopyAllDirsFiles(true, fromDLLdir1, path + "\\PlugIns", IDSite, "PBL", pubblica, "PlugIn"))
                {
                    result = 0;
                }
                else
                {
                    result = 12;
                }
            }

            #endregion

        }
        return result;
    }

    

    /// <summary>
    /// Clona la directory del sito da importare, rinominando il sito se esiste già un sito con lo stesso nome.
    /// </summary>
    /// <param name="SiteName">Nome Sito</param>
    /// <param name="idSiteFrom">ID del Sito di provenienza</param>
    /// <returns>Codice numerico della funzione con eventuale nome cartella e singola lettera che le divide</returns>
    private string cloneImpSiteDir(string SiteName, string idSiteFrom, string Alert)
    {
        // Imports import\<SiteName> as a new site. GetNewImportDirPath runs first because it picks
        // the new ID and creates File\S<new>, which UpdateDBSite needs; that folder remains if
        // later steps fail. Failure codes: 2 database rows (also when no name was produced), 1
        // site files, 3 scripts, 4 menu CSS, 5 site CSS. Returns the code, the new name and Alert
        // joined by char(1), for example "0", char(1), "Sito_2", char(1), "Err1". When the package
        // has no File\S<idSiteFrom> folder, only "6" is returned.
        string result = "6"; // Errore sconosciuto o non specificato
        string toDir = GetNewImportDirPath();
        string fromDir = pathBase + @"\import" + @"\" + SiteName;
        DirectoryInfo fromFile = new DirectoryInfo(pathBase + @"\import" + @"\" + SiteName + @"\File");
        DirectoryInfo[] diArrF = fromFile.GetDirectories();

        string fromFiles = pathBase + @"\import" + @"\" + SiteName + @"\" + @"File" + @"\" + @"S" + idSiteFrom;
        DirectoryInfo fromDir2 = new DirectoryInfo(pathBase + @"\import");
        if (!fromDir2.Exists)
        {
            fromDir2.Create();
        }

        DirectoryInfo fromDLLdir = new DirectoryInfo(fromFiles);
        if (fromDLLdir.Exists)
        {
            ManageApplication manApp = new ManageApplication(pwd);
            ManageDatabase manDB = new ManageDatabase();
            manApp.ApplicationPath = pathBase;
            manDB.ConnectionString = manApp.ConnectionString;
            DirectoryInfo di = new DirectoryInfo(toDir);
            string toDir1 = di.ToString();

            #region aggiorno applicazione
            if (result == "0" || result == "6")
            {
                this.nomeSitoImp = string.Empty;
                // IMP mode reads the package's data0.mdb and writes into the application database
                // under the new ID, renumbering editions, menus, CSS, news and menu entries above
                // the current maxima. NewSiteName fills nomeSitoImp while the site row is built.
                if (UpdateDBSite(fromDir + "\\data0.mdb", idSiteFrom, "IMP"))
                {
                    if (this.nomeSitoImp != string.Empty)
                        result = "0";
                    else
                        result = "2";
                }
                else
                {
                    result = "2";
                }
            }
            #endregion

            //Salva dir da importare
            if (result == "0")
            {
                // At the top level of an import, only the Link, Media, Templates and PlugIn
                // subfolders and the files default.css and pblfiles.pl are taken from the source
                // site folder.
                if (CopyAllDirsFiles(true, fromDLLdir, toDir1, idSiteFrom, "IMP", "", ""))
                    result = "0";
                else
                    result = "1";
            }

            if (result == "0")
            {
                DirectoryInfo fromDLLdirJ = new DirectoryInfo(pathBase + @"\import" + @"\" + SiteName + @"\Javascripts");
                // The package's scripts go into the application's shared Javascripts folder. Files
                // that already exist there are kept, not overwritten.
                if (CopyAllDirsFiles(true, fromDLLdirJ, pathBase + @"\Javascripts", idSiteFrom, "IMP", "", "Javascripts"))
                    result = "0";
                else
                    result = "3";
            }

            if (result == "0")
            {
                try
                {
                    OleDbConnection objConn1 = new OleDbConnection();
                    objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);

                    try
                    {
                        // Makes sure Menu and Menu\Schemes exist under the controls folder of the
                        // unpacked package; errors are ignored.
                        if (!System.IO.Directory.Exists(fromDir + @"\SymeZaControls" + @"\" + @"Menu"))
                        {
                            System.IO.Directory.CreateDirectory(fromDir + @"\SymeZaControls" + @"\" + @"Menu");
                        }
                    }
                    catch { }

                    try
                    {
                        if (!System.IO.Directory.Exists(fromDir + @"\SymeZaControls" + @"\" + @"Menu" + @"\" + @"Schemes"))
                        {
                            System.IO.Directory.CreateDirectory(fromDir + @"\SymeZaControls" + @"\" + @"Menu" + @"\" + @"Schemes");
                        }
                    }
                    catch { }

                    // For every type-4 CSS row of the new site, its scheme folder and the styles
                    // subfolders are created in the application and menu.css is regenerated.
                    // Folder and generation errors are ignored per row, while a query error gives
                    // code 4.
                    string cQuery1 = "SELECT IDCSS, TitoloCSS FROM tabWRK_CSS WHERE IDSito=" + IdSitoImp + " AND FlagTipoCSS=4";
                    ManageFileCss MgF = new ManageFileCss(pwd);

                    OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
                    OleDbDataReader objDS1 = objCmd1.ExecuteReader();
                    // manDB is opened only when there are rows and closed under the same test, so
                    // CreateMenuCssFile always gets an open connection.
                    if (objDS1 != null && objDS1.HasRows)
                        manDB.OpenConnection();
                    while (objDS1.Read())
                    {
                        string cCSS = Convert.ToString(objDS1.GetInt32(0));
                        string cTitleStyle = objDS1.GetString(1);

                        if (cCSS != string.Empty && cCSS != "" && cCSS != null && cTitleStyle != string.Empty && cTitleStyle != "" && cTitleStyle != null)
                        {
                            string cPathS = @"\" + @"SymeZaControls" + @"\" +
                                          @"Menu" + @"\" +
                                          @"Schemes" + @"\" + cTitleStyle;

                            try
                            {
                                if (!System.IO.Directory.Exists(pathBase + cPathS))
                                {
                                    System.IO.Directory.CreateDirectory(pathBase + cPathS);
                                }
                            }
                            catch { }

                            try
                            {
                                if (!System.IO.Directory.Exists(pathBase + cPathS + @"\" + @"NormeLor"))
                                {
                                    System.IO.Directory.CreateDirectory(pathBase + cPathS + @"\" + @"NormeLor");
                                }
                            }
                            catch { }

                            try
                            {
                                if (!System.IO.Directory.Exists(pathBase + cPathS + @"\" + @"NormeLor" + @"\" + @"styles"))
                                {
                                    System.IO.Directory.CreateDirectory(pathBase + cPathS + @"\" + @"NormeLor" + @"\" + @"styles");
                                }
                            }
                            catch { }

                            try
                            {
                                // Import passes the new site number and subpathBase_, while export
                                // and publication pass the 0-or-ID value and an empty string.
                                MgF.CreateMenuCssFile((pathBase + cPathS + @"\" + @"NormeLor" + @"\" + @"styles" + @"\" + @"menu.css").Replace("/", @"\"), cCSS, manDB, IdSitoImp, subpathBase_);
                            }
                            catch { }
                        }
                    }
                    if (objDS1 != null && objDS1.HasRows)
                        manDB.CloseConnection();

                    objDS1.Close();
                    objDS1.Dispose();
                    CloseConnection(objConn1);
                }
                catch
                {
                    result = "4";
                }
            }

            if (result == "0")
            {
                try
                {
                    // Regenerates the new site's main CSS file from the rows just imported; any
                    // error gives code 5.
                    manApp.ApplicationPath = pathBase;
                    manDB.OpenConnection();
                    ManageFileCss MgF = new ManageFileCss(pwd);
                    MgF.CreateCssFile(pathBase, IdSitoImp, manDB);
                    manDB.CloseConnection();
                    result = "0";
                }
                catch
                {
                    result = "5";
                }
            }

            #region SiteName No Only New Different SiteName
            // The name and Alert are appended only when NewSiteName produced a name; otherwise
            // both extra fields are empty and Alert is dropped.
            if (this.nomeSitoImp != string.Empty)
                result = result + Convert.ToChar(1) + this.nomeSitoImp + Convert.ToChar(1) + Alert;
            else
                result = result + Convert.ToChar(1) + "" + Convert.ToChar(1) + "";
            #endregion
        }

        return result;
    }

    #region Metodi Privati
    /// <summary>
    /// Prende il pathLocale del nuovo sito dell'import
    /// </summary>
    /// <returns></returns>
    private string GetNewImportDirPath()
    {
        // Picks the next site ID as max(IDSito) + 1, or 1 when tabWRK_Sito is empty, because the
        // iif turns a null maximum into -1. For example a maximum of 4 gives 5 and the folder
        // File\S5. Stores the ID in both importIDSite and IdSitoImp, creates the folder if needed
        // and returns its path.
        OleDbConnection objConn1 = new OleDbConnection();
        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);

        string cQuery1 = "SELECT iif(max(tabWRK_Sito.IDSito) is null, -1, max(tabWRK_Sito.IDSito)) " +
                       "FROM tabWRK_Sito ";

        OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
        string cIDSito = Convert.ToString((int)objCmd1.ExecuteScalar());

        CloseConnection(objConn1);

        if (cIDSito != "-1")
        {
            cIDSito = Convert.ToString(Convert.ToInt32(cIDSito) + 1);
        }
        else
        {
            cIDSito = "1";
        }
        IdSitoImp = cIDSito;
        string newPathBase = pathBase + @"\File" + @"\S" + cIDSito;
        DirectoryInfo diNew = new DirectoryInfo(newPathBase);
        if (!diNew.Exists)
        {
            diNew.Create();
        }

        this.importIDSite = cIDSito;

        return newPathBase;
    }

    /// <summary>
    /// Restituisce il numero successivo al massimo tra le directory S[numero]
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    private string GetNextDirSite(DirectoryInfo dir)
    {
        // Scans only the direct subfolders. Every name starting with S must be S followed by
        // digits, otherwise Convert.ToInt32 throws; a folder named just S is ignored. For S1, S3
        // and Temp it returns "4", and with no S folders it returns "1".
        int higherNumber = 0;
        DirectoryInfo[] diArr = dir.GetDirectories();
        for (int idx = 0; idx < diArr.Length; idx++)
        {
            string NamePath = string.Empty;
            if (diArr[idx].Name.StartsWith("S"))
            {
                NamePath = diArr[idx].Name;
                NamePath = NamePath.Substring(1);
            }
            if (NamePath != string.Empty)
            {
                int analyzedNumber = Convert.ToInt32(NamePath);
                if (higherNumber < analyzedNumber)
                {
                    higherNumber = analyzedNumber;
                }
            }
        }
        return Convert.ToString(higherNumber + 1);
    }

    /// <summary>
    /// Only queues deletion of db_path and Web.Config at the target as FTP rows. It does not touch
    /// the rest of the target and always returns true.
    /// </summary>
    private bool ClearDirs (string IDSite, string path)
    {
        archiveFTPoperation(IDSite, "Delete", "f", "", path.Replace(@"\", @"/") + @"/" + @"db_path", "");
        archiveFTPoperation(IDSite, "Delete", "f", "", path.Replace(@"\", @"/") + @"/" + @"Web.Config", "");

        return true;
    }

    /// <summary>
    /// Recursive folder walk shared by the three modes selected by tipo. IMP and EXP copy folders
    /// and files to the local path to; PBL copies nothing and queues Create/Upload rows. firstTime
    /// is true only for the top-level call and enables the per-mode filters. FolderType names the
    /// tree being walked: empty for the site folder, the controls, Menu, Javascripts or PlugIn
    /// trees, and PlugIn_Files below a listed plugin. Returns false on any exception or when a
    /// subfolder walk failed.
    /// </summary>
    private bool CopyAllDirsFiles(bool firstTime, DirectoryInfo from, string to, string IDSite, string tipo, string pubblica, string FolderType)
    {
        bool result = false,
             buttonResult = false,
             usePlugInFile = false;

        #region M. DA N. Condizioni particolari
        // For EXP and PBL, the site's templates folder (\file\s<IDSite>\templates,
        // case-insensitive) is skipped entirely and reported as success.
        if (tipo == "PBL" || tipo == "EXP")
            if ((from.FullName.Replace(@"/", @"\").ToLower()).IndexOf(@"\" + @"file" + @"\" + @"s" + IDSite + @"\" + @"templates") > -1)
                return true;
        #endregion

        #region STANDARD TO N.
        if (tipo == "IMP" || tipo == "EXP")
        {
            try
            {
                DirectoryInfo[] diArr = from.GetDirectories();
                bool isFilePresent = false,
                     isDirFailed = false;   // una sottocartella non copiata fa fallire la copia, anche se le seguenti riescono
                for (int idx = 0; idx < diArr.Length; idx++)
                {
                    #region Import
                    // Operator precedence groups this test as (IMP, top level, and the name is
                    // LINK, MEDIA, TEMPLATES or PLUGIN), or any deeper level, or EXP, or an import
                    // of Javascripts. So only the top level of a site import is filtered.
                    if (tipo == "IMP" && firstTime != false &&
                        ((diArr[idx].Name.ToUpper() == "LINK") ||
                         (diArr[idx].Name.ToUpper() == "MEDIA") ||
                         (diArr[idx].Name.ToUpper() == "TEMPLATES") ||
                         (diArr[idx].Name.ToUpper() == "PLUGIN")
                         ) ||
                        firstTime != true || tipo == "EXP" ||
                        (tipo == "IMP" && FolderType.ToUpper() == "JAVASCRIPTS"))
                    {
                        isFilePresent = true;
                        DirectoryInfo diTo = new DirectoryInfo(to + "\\" + diArr[idx].Name);

                        #region PlugIn
                        // Inside the PlugIn tree a folder is used only when its lower-case name
                        // appears as <start>name<end> in slot 0, which means its PlugIn.xml row is
                        // marked pbl.
                        if (FolderType.ToUpper() == "PLUGIN")
                        {
                            string[] fromPlugIn = getPlugInParameters(false);
                            if (fromPlugIn[0].ToLower().IndexOf("<start>" + diArr[idx].Name.ToLower() + "<end>") > -1)
                            {
                                usePlugInFile = true;
                            }
                            else
                            {
                                usePlugInFile = false;
                            }
                        }
                        #endregion

                        if (!diTo.Exists)
                        {
                            if (!(FolderType.ToUpper() == "PLUGIN") || usePlugInFile == true)
                                diTo.Create();

                            #region Personale per l'exp che aggiunge alla lista dei file da pubblicare le nuove directory
                            // On export, every newly created folder under \FILE\S is written to
                            // the list as its path after \FILE\S<IDSite>\. A failing Substring
                            // leaves null, which is still written.
                            if (tipo == "EXP" && diTo.FullName.ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") > -1)
                            {
                                string TextPath0 = null;
                                try { TextPath0 = diTo.FullName.Substring(diTo.FullName.ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") + (@"\" + @"FILE" + @"\" + @"S" + IDSite + @"\").Length); }
                                catch { }
                                mpf.WriteList(TextPath0 + "\n");
                            }
                            #endregion
                        }
                        #region PlugIn
                        // Listed plugin folders are walked with FolderType PlugIn_Files, which
                        // turns off the plugin filters for their contents. Unlisted plugin folders
                        // are neither created nor walked.
                        if ((FolderType.ToUpper() == "PLUGIN") && usePlugInFile != false)
                        {
                            DirectoryInfo dbDir1 = new DirectoryInfo(diArr[idx].FullName);
                            result = CopyAllDirsFiles(false, dbDir1, to + "\\" + diArr[idx].Name, IDSite, tipo, pubblica, "PlugIn_Files");
                            if (!result) isDirFailed = true;
                        }
                        #endregion
                        else if (!(FolderType.ToUpper() == "PLUGIN") || usePlugInFile == true)
                        {
                            DirectoryInfo dbDir = new DirectoryInfo(diArr[idx].FullName);
                            result = CopyAllDirsFiles(false, dbDir, to + "\\" + diArr[idx].Name, IDSite, tipo, pubblica, FolderType);
                            if (!result) isDirFailed = true;
                        }
                    }
                    #endregion
                }

                // Files pass the same top-level filter as folders; default.css and pblfiles.pl are
                // the only names a top-level import takes.
                FileInfo[] fiArr = from.GetFiles();
                for (int idx = 0; idx < fiArr.Length; idx++)
                {
                    #region Import
                    if (tipo == "IMP" && firstTime != false &&
                            ((fiArr[idx].Name.ToUpper() == "DEFAULT.CSS") ||
                             (fiArr[idx].Name.ToUpper() == "PBLFILES.PL")
                             ) ||
                            firstTime != true || tipo == "EXP" ||
                            (tipo == "IMP" && FolderType.ToUpper() == "JAVASCRIPTS"))
                    {
                        // An import into Javascripts keeps a file that already exists. thumbs.db
                        // and vssver2.scc are never copied.
                        if (!(tipo == "IMP" && (FolderType.ToUpper() == "JAVASCRIPTS") && File.Exists(to + "\\" + fiArr[idx].Name)))
                        {

                            if (fiArr[idx].Name.ToLower() != "thumbs.db" && fiArr[idx].Name.ToLower() != "vssver2.scc")
                            {
                                bool isPreLoginFile = false,
                                     isPlugInFile = false;

                                string OriginalFullDirectory = (fiArr[idx].FullName.ToLower()).Replace(@"/", @"\").ToLower();

                                // Two protected cases. preLogin.aspx in the PlugIn tree is copied
                                // only when slot 1 is "true". A file in a \plugin\ folder that
                                // follows \file\ is skipped when its path contains a plugin name
                                // from slot 3 with that plugin's DB name at or after it, so those
                                // databases are not overwritten.
                                if ((FolderType.ToUpper() == "PLUGIN" && fiArr[idx].Name.ToLower() == "prelogin.aspx") || 
                                    (OriginalFullDirectory.LastIndexOf(@"\plugin\") > -1 && 
                                     OriginalFullDirectory.ToLower().IndexOf(@"\file\") > -1 && 
                                     OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") > OriginalFullDirectory.IndexOf(@"\file\")))
                                {
                                    string[] fromPlugIn = new string[0];
                                    try { fromPlugIn = getPlugInParameters(false); }
                                    catch { }

                                    if (FolderType.ToUpper() == "PLUGIN" && fiArr[idx].Name.ToLower() == "prelogin.aspx")
                                    {
                                        if (fromPlugIn[1].ToLower() == "true")
                                            isPreLoginFile = true;
                                    }
                                    else if (OriginalFullDirectory.LastIndexOf(@"\plugin\") > -1 && 
                                             OriginalFullDirectory.ToLower().IndexOf(@"\file\") > -1 && 
                                             OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") > OriginalFullDirectory.IndexOf(@"\file\"))
                                    {
                                        try
                                        {
                                            // Slot 3 holds entries of name + char(3) + DB joined
                                            // by char(1). When it is null the Split throws, the
                                            // catch leaves isPlugInFile false, and the file is
                                            // copied.
                                            string[] plugInList = fromPlugIn[3].Split(new char[] { Convert.ToChar(1) });
                                            for (int i = 0; i < plugInList.Length; i++)
                                            {
                                                if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[0]).ToLower()) > -1)
                                                {
                                                    if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[1]).ToLower()) > -1)
                                                    {
                                                        if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[1]).ToLower()) >= OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[0]).ToLower()))
                                                        {
                                                            isPlugInFile = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }



                                if (!(FolderType.ToUpper() == "PLUGIN") || fiArr[idx].Name.ToLower() != "prelogin.aspx" || isPreLoginFile == true)
                                {
                                    if (OriginalFullDirectory.LastIndexOf(@"\plugin\") <= -1 || 
                                        OriginalFullDirectory.ToLower().IndexOf(@"\file\") <= -1 || 
                                        OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") <= OriginalFullDirectory.IndexOf(@"\file\") || 
                                        isPlugInFile == false)
                                    {
                                        // An existing destination file is overwritten.
                                        fiArr[idx].CopyTo(to + "\\" + fiArr[idx].Name, true);
                                    }
                                }
                            }

                            #region Personale per l'exp che aggiunge alla lista dei file da pubblicare
                            // Exported plugin files are listed as |*PLUGINS*| followed by their
                            // path after \PLUGINS\, and site files by their path after
                            // \FILE\S<IDSite>\.
                            if (tipo == "EXP")
                            {
                                if (fiArr[idx].FullName.ToUpper().IndexOf(@"\" + @"PLUGINS" + @"\") > -1)
                                {
                                    string TextPath0 = null;
                                    try { TextPath0 = "|*PLUGINS*|" + fiArr[idx].FullName.Substring(fiArr[idx].FullName.ToUpper().IndexOf(@"\" + @"PLUGINS" + @"\") + (@"\" + @"PLUGINS" + @"\").Length); }
                                    catch { }
                                    mpf.WriteList(TextPath0 + "\n");
                                }
                                else if (fiArr[idx].FullName.ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") > -1)
                                {
                                    string TextPath0 = null;
                                    try { TextPath0 = fiArr[idx].FullName.Substring(fiArr[idx].FullName.ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") + (@"\" + @"FILE" + @"\" + @"S" + IDSite + @"\").Length); }
                                    catch { }
                                    mpf.WriteList(TextPath0 + "\n");
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                }

                // result holds only the last subfolder walk, so isDirFailed is what records an
                // earlier failure. With no processed subfolder the walk counts as a success, and
                // the file loop can only fail it through an exception.
                if (isFilePresent == true)
                {
                    if (result == true && !isDirFailed)
                        buttonResult = true;
                    else
                        buttonResult = false;
                }
                else
                {
                    buttonResult = true;
                }
                return buttonResult;
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region PUBLICATION N.
        else if (tipo == "PBL")
        {
            #region Condizioni preliminari
            // useListFile1 is true when some plugin is marked pbl. It decides whether the PlugIn
            // folder is created on the target during an incremental publication.
            bool useListFile1 = false;
            string[] fromPlugIn = new string[0];
            if (FolderType.ToUpper() == "PLUGIN")
            {
                fromPlugIn = getPlugInParameters(false);
                if (fromPlugIn[0] != null && fromPlugIn[0] != string.Empty)
                {
                    useListFile1 = true;
                }
            }

            // For the top-level site walk, the remote target is redirected to File\S0 or
            // File\S<id>. A full publication also queues creation of File and of that folder.
            if (firstTime == true && IDSite != "" && FolderType == "")
            {
                if (pubblica == "*")
                { 
                    archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/File", "");
                    archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/File/S" + ((isidsito0) ? "0" : IDSite), "");
                }
                to = to + @"\" + @"File" + @"\" + @"S" + ((isidsito0) ? "0" : IDSite);
            }

            if (firstTime == true)
            {
                // For the other top-level trees, the target folder is queued on every publication
                // for Menu, and for PlugIn when some plugin is published; for the others it is
                // queued only on a full publication. Precedence reads MENU || (PLUGIN &&
                // useListFile1).
                if (FolderType.ToUpper() == "SYMEZACONTROLS" ||
                    FolderType.ToUpper() == "MENU" ||
                    FolderType.ToUpper() == "JAVASCRIPTS" ||
                    FolderType.ToUpper() == "PLUGIN")
                {
                    if (IDSite != "")
                    {
                        if (FolderType.ToUpper() == "MENU" ||
                            FolderType.ToUpper() == "PLUGIN" && useListFile1 != false)
                        {
                            archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/"), "");
                        }
                        else if (pubblica == "*")
                        {
                            archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/"), "");
                        }
                    }
                }
            }
            #endregion

            try
            {
                DirectoryInfo[] diArr = from.GetDirectories();
                bool isFilePresent = false,
                     isDirFailed = false;   // una sottocartella non copiata fa fallire la copia, anche se le seguenti riescono

                for (int idx = 0; idx < diArr.Length; idx++)
                {
                    #region PlugIn
                    if (FolderType.ToUpper() == "PLUGIN")
                    {
                        if (fromPlugIn[0].ToLower().IndexOf("<start>" + diArr[idx].Name.ToLower() + "<end>") > -1)
                        {
                            usePlugInFile = true;
                        }
                        else
                        {
                            usePlugInFile = false;
                        }
                    }
                    #endregion

                    isFilePresent = true;

                    #region Listato pubblicazione

                    // su Mono FullName separa le cartelle con "/": la lista le vuole con "\" come su Windows
                    if (diArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") > -1)
                    {
                        // textToList becomes the folder path after \FILE\S<IDSite>\, the same form
                        // the published list stores. Folders outside a site folder get null.
                        try { textToList = diArr[idx].FullName.Replace("/", @"\").Substring(diArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") + (@"\" + @"FILE" + @"\" + @"S" + IDSite + @"\").Length); }
                        catch { textToList = null; }
                    }
                    else {
                        textToList = null;
                    }
                    #endregion
                    
                    #region Creare Directory
                    string nextFolderType = FolderType;

                    if (pubblica != "*")
                    {
                        // In the incremental case, the round trip through "dd/MM/yyyy HH:mm:ss"
                        // cuts the folder time to whole seconds, which is then compared with
                        // pubblica parsed in the same culture. A folder written in the same second
                        // as pubblica is not newer, so it is created only if it is missing from
                        // the list.
                        if (DateTime.Parse(diArr[idx].LastWriteTime.ToString("dd/MM/yyyy HH:mm:ss")) > DateTime.Parse(pubblica) || 
                            mpf.FindInList(this.PublishedFilesList, textToList) == false)
                        {
                            #region PlugIn
                            // A listed plugin folder switches the recursion to PlugIn_Files; an
                            // unlisted one is neither created nor walked.
                            if (FolderType.ToUpper() == "PLUGIN" && usePlugInFile != false)
                            {
                                nextFolderType = "PlugIn_Files";
                                archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/" + diArr[idx].Name, "");
                                mpf.WriteList(textToList + "\n");
                            }
                            else if (!(FolderType.ToUpper() == "PLUGIN") || usePlugInFile == true)
                            {
                                archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/" + diArr[idx].Name, "");
                                mpf.WriteList(textToList + "\n");
                            }
                            #endregion
                        }
                    }
                    else
                    { 
                        #region PlugIn
                        if (FolderType.ToUpper() == "PLUGIN" && usePlugInFile != false)
                        {
                            nextFolderType = "PlugIn_Files";
                            archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/" + diArr[idx].Name, "");
                            mpf.WriteList(textToList + "\n");
                        }
                        else if (!(FolderType.ToUpper() == "PLUGIN") || usePlugInFile == true)
                        {
                            archiveFTPoperation(IDSite, "Create", "d", "", to.Replace(@"\", @"/") + @"/" + diArr[idx].Name, "");
                            mpf.WriteList(textToList + "\n");
                        }
                        #endregion
                    }
                    #endregion

                    #region PlugIn
                    // The recursion runs for every folder, new or not, so changed files inside an
                    // unchanged folder are still found.
                    if (!(FolderType.ToUpper() == "PLUGIN") || usePlugInFile == true)
                    {
                        DirectoryInfo dbDir = new DirectoryInfo(diArr[idx].FullName);
                        result = CopyAllDirsFiles(false, dbDir, to + "\\" + diArr[idx].Name, IDSite, tipo, pubblica, nextFolderType);
                        if (!result) isDirFailed = true;
                    }
                    #endregion
                }

                FileInfo[] fiArr = from.GetFiles();
                for (int idx = 0; idx < fiArr.Length; idx++)
                {
                    #region Listato pubblicazione
                    // File entries use the same list format as export: a |*PLUGINS*| prefix for
                    // plugin files, the path after \FILE\S<IDSite>\ for site files, and null
                    // otherwise.
                    if (fiArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"PLUGINS" + @"\") > -1)
                    {
                        try { textToList = "|*PLUGINS*|" + fiArr[idx].FullName.Replace("/", @"\").Substring(fiArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"PLUGINS" + @"\") + (@"\" + @"PLUGINS" + @"\").Length); }
                        catch { textToList = null; }
                    }
                    else if (fiArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") > -1)
                    {
                        try { textToList = fiArr[idx].FullName.Replace("/", @"\").Substring(fiArr[idx].FullName.Replace("/", @"\").ToUpper().IndexOf(@"\" + @"FILE" + @"\" + @"S") + (@"\" + @"FILE" + @"\" + @"S" + IDSite + @"\").Length); }
                        catch { textToList = null; }
                    }
                    else {
                        textToList = null;
                    }
                    #endregion

                    #region PlugIn
                    bool isPreLoginFile = false,
                         isPlugInFile = false;

                    string OriginalFullDirectory = (fiArr[idx].FullName.ToLower()).Replace(@"/", @"\").ToLower();

                    // Same protection rules as in the copy branch: preLogin.aspx needs slot 1 to
                    // be "true", and a plugin's non-overwritable database file under a site's
                    // plugin folder is not uploaded.
                    if ((FolderType.ToUpper() == "PLUGIN" && fiArr[idx].Name.ToLower() == "prelogin.aspx") || (OriginalFullDirectory.LastIndexOf(@"\plugin\") > -1 && OriginalFullDirectory.ToLower().IndexOf(@"\file\") > -1 && OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") > OriginalFullDirectory.IndexOf(@"\file\")))
                    {
                        if (FolderType.ToUpper() == "PLUGIN" && fiArr[idx].Name.ToLower() == "prelogin.aspx")
                        {
                            if (fromPlugIn[1].ToLower() == "true")
                                isPreLoginFile = true;
                        }
                        else if (OriginalFullDirectory.LastIndexOf(@"\plugin\") > -1 && OriginalFullDirectory.ToLower().IndexOf(@"\file\") > -1 && OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") > OriginalFullDirectory.IndexOf(@"\file\"))
                        {
                            #region Verifica parametri PlugIn abilitato e Parametri DataBase
                            try
                            {
                                // fromPlugIn is filled only when FolderType is PlugIn. In other
                                // trees, reading slot 3 throws, the catch leaves isPlugInFile
                                // false, and the file is uploaded.
                                string[] plugInList = fromPlugIn[3].Split(new char[] { Convert.ToChar(1) });
                                for (int i = 0; i < plugInList.Length; i++)
                                {
                                    if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[0]).ToLower()) > -1)
                                    {
                                        if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[1]).ToLower()) > -1)
                                        {
                                            if (OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[1]).ToLower()) >= OriginalFullDirectory.IndexOf((plugInList[i].Split(new char[] { Convert.ToChar(3) })[0]).ToLower()))
                                            {
                                                isPlugInFile = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                            #endregion
                        }
                    }
                    #endregion

                    #region PlugIn
                    if (!(FolderType.ToUpper() == "PLUGIN") || fiArr[idx].Name.ToLower() != "prelogin.aspx" || isPreLoginFile == true)
                    {
                        if (OriginalFullDirectory.LastIndexOf(@"\plugin\") <= -1 || OriginalFullDirectory.ToLower().IndexOf(@"\file\") <= -1 || OriginalFullDirectory.ToLower().LastIndexOf(@"\plugin\") <= OriginalFullDirectory.IndexOf(@"\file\") || isPlugInFile == false)
                        {
                            #region Creare File e Listato Pubblicazioni
                            // Incremental uploads use the same newer-or-unlisted test as folders.
                            // In the Menu tree, menu.css is replaced by Public\File\Temp\menu.css
                            // when that file exists, and then no list entry is written.
                            if (pubblica != "*")
                            {
                                if (DateTime.Parse(fiArr[idx].LastWriteTime.ToString("dd/MM/yyyy HH:mm:ss")) > DateTime.Parse(pubblica) || 
                                    mpf.FindInList(this.PublishedFilesList, textToList) == false)
                                {
                                    //Caso previsto per gestire i file di template in sostituzione a quelli esistenti sul prodotto
                                    if (FolderType.ToUpper() == "MENU" && fiArr[idx].Name.ToLower() == "menu.css" && System.IO.File.Exists(pathBase + @"\Public\File\Temp\menu.css"))
                                        archiveFTPoperation(IDSite, "Upload", "f", pathBase + @"\Public\File\Temp\menu.css", to.Replace(@"\", @"/") + @"/" + fiArr[idx].Name, "");
                                    else
                                    {
                                        archiveFTPoperation(IDSite, "Upload", "f", fiArr[idx].FullName, to.Replace(@"\", @"/") + @"/" + fiArr[idx].Name, "");
                                        mpf.WriteList(textToList + "\n");
                                    }
                                }
                            }
                            else
                            {
                                if (FolderType.ToUpper() == "MENU" && fiArr[idx].Name.ToLower() == "menu.css" && System.IO.File.Exists(pathBase + @"\Public\File\Temp\menu.css"))
                                    archiveFTPoperation(IDSite, "Upload", "f", pathBase + @"\Public\File\Temp\menu.css", to.Replace(@"\", @"/") + @"/" + fiArr[idx].Name, "");
                                else
                                {
                                    archiveFTPoperation(IDSite, "Upload", "f", fiArr[idx].FullName, to.Replace(@"\", @"/") + @"/" + fiArr[idx].Name, "");
                                    mpf.WriteList(textToList + "\n");
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                }

                // Same outcome rule as in the copy branch: a subfolder failure fails the walk, and
                // a folder with no subfolders succeeds.
                if (isFilePresent == true)
                    if (result == true && !isDirFailed)
                        buttonResult = true;
                    else
                        buttonResult = false;
                else
                    buttonResult = true;

                return buttonResult;
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region su nessun N.
        else
        {
            // An unknown tipo returns false without touching anything.
            return result;
        }
        #endregion
    }

    /// <summary>
    /// newDBname is relative to pathBase. With mFtp false the file is copied into pathto,
    /// overwriting, and the copy's attributes are reset to Normal so a read-only source does not
    /// give a read-only copy. With mFtp true an upload is queued instead. Returns false only when
    /// the source is missing; copy errors reach the caller.
    /// </summary>
    private bool copyExpDB(string IDSite, string pathto, string newDBname, bool mFtp)
    {
        FileInfo fi1 = new FileInfo(pathBase + "\\" + newDBname);
        if (fi1.Exists)
        {
            if (!mFtp)
            {
                fi1.CopyTo(pathto + "\\" + fi1.Name, true);
                File.SetAttributes(pathto + "\\" + fi1.Name, FileAttributes.Normal);
            }
            else
            {
                archiveFTPoperation(IDSite, "Upload", "f", fi1.FullName, pathto.Replace(@"\", @"/") + @"/" + fi1.Name, "");
            }
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Local-only variant used by publication. It copies into pathto and clears the copy's
    /// attributes so that UpdateDBSite can write into it.
    /// </summary>
    private bool copyExpDBTemp(string pathto, string newDBname)
    {
        FileInfo fi1 = new FileInfo(pathBase + "\\" + newDBname);
        if (fi1.Exists)
        {
            fi1.CopyTo(pathto + "\\" + fi1.Name, true);
            File.SetAttributes(pathto + "\\" + fi1.Name, FileAttributes.Normal);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Writes a Web.Config template to Public\File\Temp\tempWebC.xml, then installs it with
    /// Default.aspx and the Bin DLLs, either locally or as FTP rows. The template is written before
    /// checking Public\Default.aspx; without that page nothing is copied or queued and the method
    /// returns false. Local copy errors also give false.
    /// </summary>
    private bool copyPubDLL(string pathto, string idSito, string defaultaspx, string FirstPageHeader, string WebConf, string PrecompiledApp, string dllDir, string pubblica, bool mFtp)
    {
        bool result = false;
        FileInfo fi1 = new FileInfo(pathBase + @"\Public" + @"\" + defaultaspx);

        string cFileName = "tempWebC.xml";

        string xmlText1 = string.Empty,
               cAuthenticationMode = string.Empty,
               cWebServices = string.Empty;

        bool plugInAccess = false,
             ajaxAccess = false;


        string newline = Convert.ToChar(10).ToString();

        // Slot 0 adds the plugin DLL. Slot 2 "true" adds the AJAX handlers and
        // System.Web.Extensions.dll. Slot 1 "true" sets forms authentication with
        // PlugIns/preLogin.aspx as the login page; otherwise Windows authentication is written.
        string[] fromPlugIn = getPlugInParameters(false);
        if (fromPlugIn[0] != null && fromPlugIn[0] != string.Empty)
        {
            plugInAccess = true;
        }
        if (fromPlugIn[2] == "true")
        {
            ajaxAccess = true;
            cWebServices = @"<compilation debug=""false""/>" + 
                           newline +
                           @"<httpHandlers>" +
                               @"<remove verb=""*"" path=""*.asmx""/>" +
                               newline +
                               @"<add verb=""*"" path=""*.asmx"" " +
                                   @"type=""System.Web.Script.Services.ScriptHandlerFactory"" " +
                                   @"validate=""false""/>" +
                               newline +
                               @"<add verb=""GET"" path=""ScriptResource.axd"" " +
                                   @"type=""System.Web.Handlers.ScriptResourceHandler"" " +
                                   @"validate=""false""/>" +
                            "</httpHandlers>" + 
                            newline;

        }

        if (fromPlugIn[1] == "true")
        {
            cAuthenticationMode = @"<authentication mode=""Forms"">" +
                                      @"<forms loginUrl=""PlugIns/preLogin.aspx""></forms>" +
                                  @"</authentication>" +
                                  newline;
        }
        // The result is an XML declaration and a configuration element with empty appSettings and
        // connectionStrings, plus system.web holding the optional handlers and one authentication
        // element.
        xmlText1 = @"<?xml version=""1.0""?>" +
                   newline +
                   @"<configuration xmlns=""http://schemas.microsoft.com/.NetConfiguration/v2.0"">" +
                       newline +
                       @"<appSettings/>" +
                       newline +
                       @"<connectionStrings/>" +
                       newline +
                       @"<system.web>" +
                           newline +
                           cWebServices +
                           (cAuthenticationMode == string.Empty ? @"<authentication mode=""Windows"" />" + 
                            newline : cAuthenticationMode) +
                       @"</system.web>" +
                       newline +
                   @"</configuration>";

        // Written as UTF-8 on every call, replacing any previous template.
        File.WriteAllText(pathBase + @"\Public" + @"\File" + @"\Temp" + @"\" + cFileName, xmlText1, System.Text.Encoding.UTF8);
        FileInfo fi3 = new FileInfo(pathBase + @"\Public" + @"\File" + @"\Temp" + @"\" + cFileName);

        if (fi1.Exists)
        {
            if (!mFtp)
            {
                try
                {
                    // Local layout: Web.Config at the root of pathto, Default.aspx in Public, the
                    // DLLs in Bin; any missing folder is created.
                    DirectoryInfo diTo = new DirectoryInfo(pathto);
                    if (!diTo.Exists)
                        diTo.Create();

                    DirectoryInfo diPub = new DirectoryInfo(diTo.FullName + @"\Public");
                    if (!diPub.Exists)
                        diPub.Create();

                    fi1.CopyTo(diPub.FullName + @"\" + defaultaspx, true);
                    fi3.CopyTo(diTo.FullName + @"\" + WebConf, true);

                    DirectoryInfo diBin = new DirectoryInfo(diTo.FullName + @"\Bin");
                    if (!diBin.Exists)
                        diBin.Create();

                    // The product assemblies are always copied; a missing one throws and makes the
                    // local branch return false.
                    FileInfo fi5 = new FileInfo(pathBase + @"\" + @"Bin" + @"\" + @"EvveTro.Net2.dll");
                    fi5.CopyTo(diBin.FullName + @"\" + fi5.Name, true);

                    FileInfo fi6 = new FileInfo(pathBase + @"\" + @"Bin" + @"\" + @"NormeLor.Net2.dll");
                    fi6.CopyTo(diBin.FullName + @"\" + fi6.Name, true);

                    // il provider Jet sostituito (System.Data.OleDb su SQLite) va con le DLL del prodotto
                    FileInfo fi7 = new FileInfo(pathBase + @"\" + @"Bin" + @"\" + @"Jet.OleDb.dll");
                    fi7.CopyTo(diBin.FullName + @"\" + fi7.Name, true);
                    
                    if (plugInAccess)
                    { 
                        FileInfo fi9 = new FileInfo(pathBase + @"\" + @"Bin" + @"\" + @"ZensaRix.Net2.dll");
                        fi9.CopyTo(diBin.FullName + @"\" + fi9.Name, true);
                    }

                    if (ajaxAccess)
                    {
                        FileInfo fi10 = new FileInfo(pathBase + @"\" + @"Bin" + @"\" + @"System.Web.Extensions.dll");
                        fi10.CopyTo(diBin.FullName + @"\" + fi10.Name, true);
                    }

                    result = true;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                // An incremental FTP publication only uploads Web.Config and the DLLs. A full one
                // also queues creation of Public and Bin.
                if (pubblica != "*")
                {
                    archiveFTPoperation(idSito, "Upload", "f", fi3.FullName, pathto.Replace(@"\", @"/") + @"/" + WebConf, "");

                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"EvveTro.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/EvveTro.Net2.dll", "");
                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"NormeLor.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/NormeLor.Net2.dll", "");
                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"Jet.OleDb.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/Jet.OleDb.dll", "");

                    if (plugInAccess)
                        archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"ZensaRix.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/ZensaRix.Net2.dll", "");

                    if (ajaxAccess)
                        archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"System.Web.Extensions.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/System.Web.Extensions.dll", "");

                    result = true;
                }
                else
                {
                    archiveFTPoperation(idSito, "Upload", "f", fi3.FullName, pathto.Replace(@"\", @"/") + @"/" + WebConf, "");

                    archiveFTPoperation(idSito, "Create", "d", "", pathto.Replace(@"\", @"/") + @"/" + @"Public", "");
                    archiveFTPoperation(idSito, "Create", "d", "", pathto.Replace(@"\", @"/") + @"/" + @"Bin", "");

                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"EvveTro.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/EvveTro.Net2.dll", "");
                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"NormeLor.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/NormeLor.Net2.dll", "");
                    archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"Jet.OleDb.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/Jet.OleDb.dll", "");
                    if (plugInAccess)
                        archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"ZensaRix.Net2.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/ZensaRix.Net2.dll", "");

                    if (ajaxAccess)
                        archiveFTPoperation(idSito, "Upload", "f", pathBase + @"\" + @"Bin" + @"\" + @"System.Web.Extensions.dll", pathto.Replace(@"\", @"/") + @"/" + @"Bin/System.Web.Extensions.dll", "");

                    result = true;
                }
            }

            return result;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Restituisce un array di 4 posizioni relativo ai plugin da pubblicare.
    /// Elenco dei plugin
    /// Login richiesto
    /// Ajax richiesto
    /// Elenco dei plugin con database da non sovrascrivere
    /// </summary>
    /// <returns></returns>
    private string[] getPlugInParameters(bool isPreload)
    {
        // Builds four slots from the PlugIn.xml rows whose pbl is "true". Slot 0 concatenates
        // <start>name<end> for each row. Slot 3 joins name + char(3) + DB with char(1) for rows
        // with a DB and NOoverwriteDB "1". Slots 1 and 2 hold "true" or "false" from the login and
        // ajax columns of the last such row. With no marked rows, or before UpdateDBSite has
        // loaded the table, all four slots are null.
        string[] cPlugInParameters = new string[4];

        for (int idx = 0; idx <= plugInListXml.Rows.Count - 1; idx++)
        {
            if (plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["pbl"].Ordinal].ToString() == "true")
            {
                cPlugInParameters[0] = cPlugInParameters[0] + @"<start>" + plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["name"].Ordinal].ToString().ToLower().Trim() + @"<end>";
                try
                {
                    if (plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["DB"].Ordinal] != null &&
                        plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["DB"].Ordinal].ToString().ToLower().Trim() != "" &&
                        plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["NOoverwriteDB"].Ordinal] != null &&
                        plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["NOoverwriteDB"].Ordinal].ToString().ToLower().Trim() == "1")
                    {
                        // The char(1) separator is added only between entries, so a single entry
                        // has none.
                        cPlugInParameters[3] = cPlugInParameters[3] + (cPlugInParameters[3] == null || cPlugInParameters[3] == "" ? "" : (Convert.ToChar(1).ToString())) + plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["name"].Ordinal].ToString().ToLower().Trim() + Convert.ToChar(3).ToString() + plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["DB"].Ordinal].ToString().ToLower().Trim();
                    }
                }
                catch
                {
                    cPlugInParameters[3] = cPlugInParameters[3] + "";
                }
                #region Login
                try
                {
                    if ((string)plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["login"].Ordinal] == "true")
                    {
                        cPlugInParameters[1] = "true";
                    }
                    else
                    {
                        cPlugInParameters[1] = "false";
                    }
                }
                catch { cPlugInParameters[1] = "false"; }
                #endregion
                #region Ajax
                try
                {
                    if ((string)plugInListXml.Rows[idx].ItemArray[plugInListXml.Columns["ajax"].Ordinal] == "true")
                    {
                        cPlugInParameters[2] = "true";
                    }
                    else
                    {
                        cPlugInParameters[2] = "false";
                    }
                }
                catch { cPlugInParameters[2] = "false"; }
                #endregion
            }
        }

        return cPlugInParameters;
    }

    /// <summary>
    /// Copia i dati del sito tra il database passato per parametro e quello dell'applicazione, aggiornando gli identificativi.
    /// </summary>
    /// <param name="DB">DataBase per cui aggiornare l'identificativo del sito</param>
    /// <returns></returns>
    private bool UpdateDBSite(string DB, string SiteIDFrom, string tipo)
    {
        // Copies one site's rows between two databases, reading through objConn1 and writing
        // through objConn2. For IMP the source is the package database and the target is the
        // application database; for EXP and PBL the source is the application database and the
        // target is the copy at DB. Statements are collected as DELETE-then-INSERT pairs and run
        // at the end, with each failure ignored, so true only means that nothing in the reading
        // and building phases threw.
        try
        {
            #region Variabili...
            string IDSite = string.Empty,
                   EdizProdotto = string.Empty;
            OleDbConnection objConn1 = new OleDbConnection();
            OleDbConnection objConn2 = new OleDbConnection();
            string[] cQuery = new string[10];
            ArrayList QueryArr = new ArrayList(), CntArray = new ArrayList(), MenuLinkArr = new ArrayList(), CssLinkArr = new ArrayList(),
                      NotizieLinkArr = new ArrayList(), VoceMenuLinkArr = new ArrayList(), ProprCssLinkArr = new ArrayList();
            Dictionary<string, string> mLicence = new Dictionary<string, string>();

            int maxEditioneIuc = 0, maxMenuIuc = 0, maxCSSIuc = 0, maxNotiziaIuc = 0, maxVoceMenuIuc = 0;
            bool Alert = false;
            #endregion
            this.strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DB + ";Jet OLEDB:Database Password=" + pwd + ";";

            if (tipo == "IMP")
            {
                #region Determino se devo setterare il flgSito a 2 o a 1 in import
                string campo1 = string.Empty;
                // OpenConnection ignores the connection passed in and creates a new one, so only
                // the connection strings set the direction. Here objConn1 is the package and
                // objConn2 the application database.
                objConn1 = OpenConnection(objConn2, this.strConnectionString);
                objConn2 = OpenConnection(objConn1, this.strConnectionStringIuc);

                IDSite = this.importIDSite;

                #region Query per capire se sono in treeView o Legacy
                // Alert is set when the package's site row has a flgSito column; only then is
                // flgSito selected and kept in the imported row. A missing row leaves Alert false.
                OleDbCommand objCmd3 = new OleDbCommand("SELECT * FROM tabWRK_Sito WHERE IDSito=" + SiteIDFrom, objConn1);
                OleDbDataReader objReader1 = objCmd3.ExecuteReader();
                if (objReader1.Read())
                {
                    for (int idx = 0; idx < objReader1.FieldCount; idx++)
                    {
                        string TempString = objReader1.GetName(idx);
                        if (TempString == "flgSito")
                        {
                            campo1 = TempString;
                            break;
                        }
                    }
                }
                objReader1.Close(); objReader1.Dispose(); objCmd3.Dispose();
                #endregion

                if (campo1 != null && campo1 != "" && campo1 != string.Empty && campo1 == "flgSito")
                {
                    Alert = true;
                }
                #endregion
            }
            else if (tipo == "EXP" || tipo == "PBL")
            {
                #region Parametri globali da leggere
                // The direction is reversed for export and publication: objConn1 reads the
                // application database and objConn2 writes the copy at DB.
                objConn1 = OpenConnection(objConn2, this.strConnectionStringIuc);
                objConn2 = OpenConnection(objConn1, this.strConnectionString);

                // Under isidsito0 the site row in the copy gets ID 0, matching the File\S0 folder
                // written by export and publication.
                IDSite = (isidsito0) ? "0" : SiteIDFrom;

                SymeZaSecurity.ManageSecurity sec = new SymeZaSecurity.ManageSecurity();
                sec.ConnectionString = this.strConnectionStringIuc;
                sec.LicenceFilePath = this.pathBase + @"\Licence\";
                // License values that overwrite some tabSUP_Parametro rows of the copy in case 9.
                mLicence = sec.GetParameter();

                try
                {
                    string cQuery1 = "SELECT Valore FROM tabSUP_Parametro " +
                                     "WHERE IDParametro = 28";
                    OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
                    sec.LicenceFilePath = "";
                    sec.LicenceFilePath = this.pathBase + @"\Licence\";
                    string cEdizProdotto0 = Convert.ToString(objCmd1.ExecuteScalar());
                    EdizProdotto = sec.DecodeString(cEdizProdotto0);
                }
                catch { }

                // PlugIn.xml is loaded before the pages are processed, because ReplaceLink marks
                // the plugins referenced by pages as pbl in this table and the plugin steps read
                // it afterwards.
                ManageXml mXml = new ManageXml();
                this.plugInListXml = mXml.loadXmldt(this.pathBase + @"\PlugIns\PlugIn.xml", "PlugIn");
                #endregion
            }

            #region Elenco campi
            string cFlgSitoLogic = string.Empty;
            if (tipo == "IMP")
                cFlgSitoLogic = (Alert) ? ",flgSito" : "";
            else
                cFlgSitoLogic = ",flgSito";

            // The column positions in these SELECT lists are the indexes nvl reads below, so
            // adding or reordering a column shifts every index in the matching case. flgSito is
            // index 32 only when cFlgSitoLogic is not empty.
            cQuery[0] = "SELECT IDSito,Nome,Descrizione,IDHomePage,Larghezza,Allineamento,UserFTP,PswFTP,HostFTP,TextFont,BackgroundAudio,AudioLoop,StileCSSLink,StileCSSScrollBar,SetCaratteri,DataCreazione,DataPrimaPubblicazione,DataUltimaPubblicazione,DataUltimaApertura,DataModifica,FlagModifica,PercorsoLocale,StileTabelle,IDtrnsIn,IDtrnsOut,TimetrnsEnter,TimetrnsExit,ParoleChiave,Mail,Autore,Generatore,AlignVAlignCell" + cFlgSitoLogic + " FROM tabWRK_Sito WHERE IDSito=" + SiteIDFrom;
            cQuery[1] = "SELECT IDPagina,IDSito,TitoloPagina,Contenuto,Larghezza,Allineamento,TextFont,BackgroundAudio,AudioLoop,StileCSSLink,StileCSSScrollBar,DataCreazione,DataPrimaPubblicazione,DataUltimaPubblicazione,DataModifica,FlagPubblicazione,FlagModifica,IDtrnsIn,IDtrnsOut,TimetrnsEnter,TimetrnsExit,StileTabelle,AlignVAlignCell " +
                         "FROM tabWRK_Pagina WHERE IDSito=" + SiteIDFrom + " AND FlagModifica <> -1";
            // Pages with FlagModifica -1 are never copied; publication also skips pages with
            // FlagPubblicazione other than 0 and IDPagina 0 or below.
            if (tipo == "PBL")
                cQuery[1] += " AND FlagPubblicazione=0 AND IDPagina>0 ";
            cQuery[2] = "SELECT IDEdizione,IDSito,Notizia,DataNotizia FROM tabWRK_Edizione WHERE IDSito=" + SiteIDFrom;
            cQuery[3] = "SELECT IDMenu,IDSito,Nome,StileMenu,Orientamento,FlagModifica,DataModifica,FlagTendina,FlagTooltip,FlagInserisciAutomaticamente FROM tabWRK_Menu WHERE IDSito=" + SiteIDFrom;
            cQuery[4] = "SELECT IDCSS,TitoloCSS,IDSito,FlagModifica,DataModifica,FlagTipoCSS,FlagSemplificato FROM tabWRK_CSS WHERE IDSito=" + SiteIDFrom;
            cQuery[5] = "SELECT IDJavascript,NomeJavascript,Script,Campo FROM tabSUP_Javascript";
            cQuery[6] = "SELECT tabWRK_Notizie.IDNotizia,tabWRK_Notizie.IDEdizione,tabWRK_Notizie.FlagPosizione,tabWRK_Notizie.Titolo,tabWRK_Notizie.Sottotitolo,tabWRK_Notizie.Corpo,tabWRK_Notizie.Immagine " +
                         "FROM tabWRK_Notizie, tabWRK_Edizione " +
                         "WHERE tabWRK_Notizie.IDEdizione = tabWRK_Edizione.IDEdizione AND tabWRK_Edizione.IDSito=" + SiteIDFrom;
            cQuery[7] = "SELECT tabWRK_VoceMenu.IDNode,tabWRK_VoceMenu.IDMenu,tabWRK_VoceMenu.VoceNode,tabWRK_VoceMenu.IDNodePadre,tabWRK_VoceMenu.IDPagina,tabWRK_VoceMenu.URL,tabWRK_VoceMenu.Target " +
                         "FROM tabWRK_VoceMenu, tabWRK_Menu " +
                         "WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu AND tabWRK_Menu.IDSito=" + SiteIDFrom;
            cQuery[8] = "SELECT tabJOI_ProprietaCSS_CSS.IDProprietaCSS,tabJOI_ProprietaCSS_CSS.IDCSS,tabJOI_ProprietaCSS_CSS.Valore,tabJOI_ProprietaCSS_CSS.FlagModifica,tabJOI_ProprietaCSS_CSS.DataModifica,tabJOI_ProprietaCSS_CSS.FlagStatoLink,tabJOI_ProprietaCSS_CSS.FlagTipoCss " +
                         "FROM tabJOI_ProprietaCSS_CSS, tabWRK_CSS " +
                         "WHERE tabJOI_ProprietaCSS_CSS.IDCSS = tabWRK_CSS.IDCSS AND tabWRK_CSS.IDSito=" + SiteIDFrom;
            if (tipo == "EXP" || tipo == "PBL")
            {
                // Query 9 exists only for EXP and PBL; for IMP its slot stays null and the loop
                // skips it.
                cQuery[9] = "SELECT IDParametro, Valore " +
                            " FROM tabSUP_Parametro " +
                            " WHERE IDParametro IN (3, 20, 23, 28, 29, 30, 46, 47, 48, 49)";
            }
            #endregion

            #region CONVERSIONE ID da altro pc
            // For import, each table whose IDs are renumbered gets the sorted list of the source
            // site's IDs. A record's new ID is its position in this list, plus one, plus the
            // application's current maximum.
            if (tipo == "IMP")
            {
                //Lista IDEdizione
                string cProdQuery1 = "SELECT DISTINCT IDEdizione FROM tabWRK_Edizione " +
                                   "WHERE IDSito=" + SiteIDFrom + " ORDER BY IDEdizione";
                OleDbCommand objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                OleDbDataReader objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    CntArray.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();

                //Lista menu       
                cProdQuery1 = "SELECT DISTINCT IDMenu FROM tabWRK_Menu " +
                             "WHERE IDSito=" + SiteIDFrom + " ORDER BY IDMenu";
                objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    MenuLinkArr.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();

                //Lista CSS
                cProdQuery1 = "SELECT DISTINCT IDCSS FROM tabWRK_CSS " +
                              "WHERE IDSito=" + SiteIDFrom + " ORDER BY IDCSS";
                objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    CssLinkArr.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();

                //Lista Notizie
                cProdQuery1 = "SELECT DISTINCT tabWRK_Notizie.IDNotizia " +
                              "FROM tabWRK_Notizie, tabWRK_Edizione " +
                              "WHERE tabWRK_Notizie.IDEdizione = tabWRK_Edizione.IDEdizione AND tabWRK_Edizione.IDSito=" + SiteIDFrom + " ORDER BY tabWRK_Notizie.IDNotizia";
                objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    NotizieLinkArr.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();

                //Lista VoceMenu
                cProdQuery1 = "SELECT DISTINCT tabWRK_VoceMenu.IDNode " +
                              " FROM tabWRK_VoceMenu, tabWRK_Menu " +
                              "WHERE tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu AND tabWRK_Menu.IDSito=" + SiteIDFrom + " ORDER BY tabWRK_VoceMenu.IDNode";
                objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    VoceMenuLinkArr.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();

                //Lista tabJOI_ProprietaCSS_CSS
                cProdQuery1 = "SELECT DISTINCT tabJOI_ProprietaCSS_CSS.IDProprietaCSS " +
                              "FROM tabJOI_ProprietaCSS_CSS, tabWRK_CSS WHERE tabJOI_ProprietaCSS_CSS.IDCSS = tabWRK_CSS.IDCSS AND tabWRK_CSS.IDSito=" + SiteIDFrom + " ORDER BY tabJOI_ProprietaCSS_CSS.IDProprietaCSS";
                objCmd3 = new OleDbCommand(cProdQuery1, objConn1);
                objReader1 = objCmd3.ExecuteReader();
                objCmd3.Dispose();
                while (objReader1.Read())
                    ProprCssLinkArr.Add(objReader1.GetInt32(0));
                objReader1.Close(); objReader1.Dispose();
            }
            #endregion

            #region Incremento i valori tabelle locali in caso di import
            if (tipo == "IMP")
            {
                // Current maxima in the application database. On an empty table max returns NULL,
                // the cast throws and -1 is stored, which makes IDConversion keep the source IDs.
                string cQuery1x = "SELECT max(IDEdizione) FROM tabWRK_Edizione";
                OleDbCommand objCmdx = new OleDbCommand(cQuery1x, objConn2);
                try
                { maxEditioneIuc = (int)objCmdx.ExecuteScalar(); }
                catch
                { maxEditioneIuc = -1; }
                objCmdx.Dispose();

                cQuery1x = "SELECT max(IDMenu) FROM tabWRK_Menu";
                objCmdx = new OleDbCommand(cQuery1x, objConn2);
                try
                { maxMenuIuc = (int)objCmdx.ExecuteScalar(); }
                catch
                { maxMenuIuc = -1; }
                objCmdx.Dispose();

                cQuery1x = "SELECT max(IDCSS) FROM tabWRK_CSS";
                objCmdx = new OleDbCommand(cQuery1x, objConn2);
                try
                { maxCSSIuc = (int)objCmdx.ExecuteScalar(); }
                catch
                { maxCSSIuc = -1; }
                objCmdx.Dispose();

                cQuery1x = "SELECT max(IDNotizia) FROM tabWRK_Notizie";
                objCmdx = new OleDbCommand(cQuery1x, objConn2);
                try
                { maxNotiziaIuc = (int)objCmdx.ExecuteScalar(); }
                catch
                { maxNotiziaIuc = -1; }
                objCmdx.Dispose();

                cQuery1x = "SELECT max(IDNode) FROM tabWRK_VoceMenu";
                objCmdx = new OleDbCommand(cQuery1x, objConn2);
                try
                { maxVoceMenuIuc = (int)objCmdx.ExecuteScalar(); }
                catch
                { maxVoceMenuIuc = -1; }
                objCmdx.Dispose();
            }
            #endregion

            #region Importa dati
            // Reads each query's rows from the source and turns them into statements; the switch
            // index is the cQuery slot.
            for (int idx1 = 0; idx1 < cQuery.Length; idx1++)
            {
                //Raccolgo i record del sito da cui sono arrivato
                if (cQuery[idx1] != null && cQuery[idx1] != "" && cQuery[idx1] != string.Empty)
                {
                    OleDbCommand objCmd1 = new OleDbCommand(cQuery[idx1], objConn1);
                    OleDbDataReader objReader1 = objCmd1.ExecuteReader();
                    objCmd1.Dispose();

                    while (objReader1.Read())
                    {
                        switch (idx1)
                        {
                            case 0: //Sito
                                #region Eseguo import
                                string cPathSite = string.Empty;
                                // Import sets PercorsoLocale to "/" + subpath + "/File/S<new>/"
                                // and adds any missing slashes: for site 7, "" gives "/File/S7/",
                                // and "app", "/app", "app/" and "/app/" all give "/app/File/S7/".
                                // Export and publication keep the source value from column 21. The
                                // leading comma lets the value follow the literal 2 of
                                // FlagModifica.
                                if (tipo == "IMP")
                                {
                                    if (subpathBase_.StartsWith("/"))
                                        if (subpathBase_.EndsWith("/"))
                                            cPathSite = subpathBase_;
                                        else if (subpathBase_ == "/")
                                            cPathSite = subpathBase_;
                                        else
                                            cPathSite = subpathBase_ + "/";
                                    else
                                        if (subpathBase_.EndsWith("/"))
                                            cPathSite = "/" + subpathBase_;
                                        else if (subpathBase_ != null && subpathBase_ != string.Empty && subpathBase_ != "")
                                            cPathSite = @"/" + subpathBase_ + @"/";
                                        else cPathSite = @"/";

                                    cPathSite = cPathSite + @"File/S" + IDSite + @"/";
                                    // Single quotes are doubled because the path is inserted as a
                                    // SQL literal.
                                    cPathSite = @",'" + cPathSite.Replace("'","''") + @"'";
                                }
                                else
                                    cPathSite = @"," + nvl(objReader1, 21, "str");

                                string cLogicalFlgSito = string.Empty;
                                // Import keeps the package's flgSito only when that column exists
                                // and writes 1 otherwise; it also queues removal of any FTP rows
                                // for the new site ID. Export and publication map flgSito 0 or
                                // null to 1, map 1 to 2 when strEdizFrom is "9999" and to 1
                                // otherwise, and map any other value to 2.
                                if (tipo == "IMP")
                                {
                                    cLogicalFlgSito = (Alert) ? "," + nvl(objReader1, 32, "int") : ",1";

                                    QueryArr.Add("DELETE FROM tabWRK_FTP WHERE IDSito = " + IDSite);
                                }
                                else
                                {
                                    cLogicalFlgSito = nvl(objReader1, 32, "int");
                                    if (cLogicalFlgSito == "0" || cLogicalFlgSito == string.Empty || cLogicalFlgSito == "null")
                                        cLogicalFlgSito = ",1";
                                    else if (cLogicalFlgSito == "1")
                                    {
                                        if (strEdizFrom == "9999")
                                            cLogicalFlgSito = ",2";
                                        else
                                            cLogicalFlgSito = ",1";
                                    }
                                    else
                                        cLogicalFlgSito = ",2";
                                }

                                QueryArr.Add("DELETE FROM tabWRK_Sito WHERE IDSito = " + IDSite);
                                // Only the listed columns are written, so the FTP account and date
                                // fields selected above are not carried over. NewSiteName renames
                                // the site on import, and CSS references are renumbered except the
                                // value 0.
                                QueryArr.Add("INSERT INTO tabWRK_Sito" +
                                    @"(IDSito," +
                                    @"Nome," +
                                    @"Descrizione," +
                                    @"IDHomePage," +
                                    @"Larghezza," +
                                    @"Allineamento," +
                                    @"TextFont," +
                                    @"BackgroundAudio," +
                                    @"AudioLoop," +
                                    @"StileCSSLink," +
                                    @"StileCSSScrollBar," +
                                    @"SetCaratteri," +
                                    @"FlagModifica," +
                                    @"PercorsoLocale," +
                                    @"StileTabelle," +
                                    @"IDtrnsIn," +
                                    @"IDtrnsOut," +
                                    @"TimetrnsEnter," +
                                    @"TimetrnsExit," +
                                    @"ParoleChiave," +
                                    @"Mail," +
                                    @"Autore," +
                                    @"Generatore," +
                                    @"AlignVAlignCell,flgSito) " +
                                    "VALUES (" +
                                    IDSite + "," +
                                    NewSiteName(nvl(objReader1, 1, "str"), IDSite, tipo) + "," +
                                    nvl(objReader1, 2, "str") + "," +
                                    nvl(objReader1, 3, "int") + "," +
                                    nvl(objReader1, 4, "str") + "," +
                                    nvl(objReader1, 5, "str") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 9, "int"), "0") + "," +
                                    nvl(objReader1, 10, "str") + "," +
                                    nvl(objReader1, 11, "int") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 12, "int"), "0") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 13, "int"), "0") + "," +
                                    nvl(objReader1, 14, "str") + "," +
                                    "2" + cPathSite + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 22, "int"), "0") + "," +
                                    nvl(objReader1, 23, "int") + "," +
                                    nvl(objReader1, 24, "int") + "," +
                                    nvl(objReader1, 25, "int") + "," +
                                    nvl(objReader1, 26, "int") + "," +
                                    nvl(objReader1, 27, "str") + "," +
                                    nvl(objReader1, 28, "str") + "," +
                                    nvl(objReader1, 29, "str") + "," +
                                    nvl(objReader1, 30, "str") + "," +
                                    nvl(objReader1, 31, "str") +
                                    cLogicalFlgSito + ")");
                                #endregion
                                break;
                            case 1: //tabWRK_Pagina
                                #region Eseguo import
                                // Page IDs are kept and the DELETE is scoped by IDSito. Contenuto
                                // passes through ReplaceLink so that embedded site numbers and
                                // paths match the target. FlagModifica is forced to 2.
                                QueryArr.Add("DELETE FROM tabWRK_Pagina WHERE IDSito = " + IDSite + " AND IDPagina = " + nvl(objReader1, 0, "int"));
                                QueryArr.Add("INSERT INTO tabWRK_Pagina" +
                                    @"(IDPagina," +
                                    @"IDSito," +
                                    @"TitoloPagina," +
                                    @"Contenuto," +
                                    @"Larghezza," +
                                    @"Allineamento," +
                                    @"TextFont," +
                                    @"BackgroundAudio," +
                                    @"AudioLoop," +
                                    @"StileCSSLink," +
                                    @"StileCSSScrollBar," +
                                    @"FlagPubblicazione," +
                                    @"FlagModifica," +
                                    @"IDtrnsIn," +
                                    @"IDtrnsOut," +
                                    @"TimetrnsEnter," +
                                    @"TimetrnsExit," +
                                    @"StileTabelle," +
                                    @"AlignVAlignCell) " +
                                    "VALUES (" +
                                    nvl(objReader1, 0, "int") + "," +
                                    IDSite + "," +
                                    nvl(objReader1, 2, "str") + "," +
                                    ReplaceLink(nvl(objReader1, 3, "str"), tipo, IDSite) + "," +
                                    nvl(objReader1, 4, "str") + "," +
                                    nvl(objReader1, 5, "str") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 6, "int"), "0") + "," +
                                    nvl(objReader1, 7, "str") + "," +
                                    nvl(objReader1, 8, "int") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 9, "int"), "0") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 10, "int"), "0") + "," +
                                    nvl(objReader1, 15, "int") + ",2," +
                                    nvl(objReader1, 17, "int") + "," +
                                    nvl(objReader1, 18, "int") + "," +
                                    nvl(objReader1, 19, "int") + "," +
                                    nvl(objReader1, 20, "int") + "," +
                                    IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 21, "int"), "0") + "," +
                                    nvl(objReader1, 22, "str") + ")");
                                #endregion
                                break;
                            case 2: //tabWRK_Edizione
                                #region Eseguo import
                                // Editions are renumbered, and case 6 applies the same mapping to
                                // the IDEdizione of news rows so they still point to their
                                // edition.
                                string cIDEdizione = IDConversion(CntArray, maxEditioneIuc, tipo, nvl(objReader1, 0, "int"));

                                QueryArr.Add("DELETE FROM tabWRK_Edizione WHERE IDSito = " + IDSite + " AND IDEdizione = " + cIDEdizione);
                                QueryArr.Add("INSERT INTO tabWRK_Edizione" +
                                    @"(IDEdizione," +
                                    @"IDSito," +
                                    @"Notizia," +
                                    @"DataNotizia) " +
                                    "VALUES (" +
                                    cIDEdizione + "," +
                                    IDSite + "," +
                                    nvl(objReader1, 2, "str") + "," +
                                    nvl(objReader1, 3, "str") + ")");
                                #endregion
                                break;
                            case 3: //TabWRK_Menu
                                #region Eseguo import
                                // Menus are renumbered, and case 7 applies the same mapping to the
                                // IDMenu of menu entries.
                                string cIDMenu = IDConversion(MenuLinkArr, maxMenuIuc, tipo, nvl(objReader1, 0, "int"));

                                QueryArr.Add("DELETE FROM tabWRK_Menu WHERE IDSito = " + IDSite + " AND IDMenu = " + cIDMenu);
                                QueryArr.Add("INSERT INTO tabWRK_Menu" +
                                    @"(IDMenu," +
                                    @"IDSito," +
                                    @"Nome," +
                                    @"StileMenu," +
                                    @"Orientamento," +
                                    @"FlagModifica," +
                                    @"DataModifica," +
                                    @"FlagTendina," +
                                    @"FlagTooltip," +
                                    @"FlagInserisciAutomaticamente) " +
                                    "VALUES (" +
                                    cIDMenu + "," +
                                    IDSite + "," +
                                    nvl(objReader1, 2, "str") + "," +
                                    nvl(objReader1, 3, "str") + "," +
                                    nvl(objReader1, 4, "int") + ",2," +
                                    nvl(objReader1, 6, "str") + "," +
                                    nvl(objReader1, 7, "int") + "," +
                                    nvl(objReader1, 8, "int") + "," +
                                    nvl(objReader1, 9, "int") + ")");
                                #endregion
                                break;
                            case 4: //tabWRK_CSS
                                #region Eseguo import
                                string cIDCSS = IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 0, "int"));

                                QueryArr.Add("DELETE FROM tabWRK_CSS WHERE IDSito = " + IDSite + " AND IDCSS = " + cIDCSS);
                                QueryArr.Add("INSERT INTO tabWRK_CSS" +
                                    @"(IDCSS," +
                                    @"TitoloCSS," +
                                    @"IDSito," +
                                    @"FlagModifica," +
                                    @"DataModifica," +
                                    @"FlagTipoCSS," +
                                    @"FlagSemplificato) " +
                                    "VALUES (" +
                                    cIDCSS + "," +
                                    nvl(objReader1, 1, "str") + "," +
                                    IDSite + ",2," +
                                    nvl(objReader1, 4, "str") + "," +
                                    nvl(objReader1, 5, "int") + "," +
                                    nvl(objReader1, 6, "int") + ")");
                                #endregion
                                break;
                            case 5: //tabSUP_Javascript
                                #region Eseguo import
                                string cIDJavascript = nvl(objReader1, 0, "int");

                                // tabSUP_Javascript is not per site. Import only inserts IDs
                                // missing from the application database and never replaces
                                // existing scripts, while export and publication replace each row
                                // in the copy.
                                if (tipo == "IMP")
                                {
                                    string myQuery = "SELECT count(1) FROM tabSUP_Javascript WHERE IDJavascript=" + cIDJavascript;
                                    OleDbCommand objCmdV = new OleDbCommand(myQuery, objConn2);
                                    int myInt1 = 0;
                                    try { myInt1 = (int)objCmdV.ExecuteScalar(); } catch { }
                                    objCmdV.Dispose();
                                    if (myInt1 < 1)
                                    { 
                                        QueryArr.Add("INSERT INTO tabSUP_Javascript" +
                                            @"(IDJavascript," +
                                            @"NomeJavascript," +
                                            @"Script," +
                                            @"Campo) " +
                                            "VALUES (" +
                                            cIDJavascript + "," +
                                            nvl(objReader1, 1, "str") + "," +
                                            nvl(objReader1, 2, "str") + "," +
                                            nvl(objReader1, 3, "str") + ")");
                                    }
                                }
                                else
                                {
                                    QueryArr.Add("DELETE FROM tabSUP_Javascript WHERE IDJavascript=" + cIDJavascript);
                                    QueryArr.Add("INSERT INTO tabSUP_Javascript" +
                                        @"(IDJavascript," +
                                        @"NomeJavascript," +
                                        @"Script," +
                                        @"Campo) " +
                                        "VALUES (" +
                                        cIDJavascript + "," +
                                        nvl(objReader1, 1, "str") + "," +
                                        nvl(objReader1, 2, "str") + "," +
                                        nvl(objReader1, 3, "str") + ")");
                                }
                                #endregion
                                break;
                            case 6: //tabWRK_Notizie
                                #region Eseguo import
                                // News IDs are renumbered above the application's maximum; the
                                // DELETE uses IDNotizia alone.
                                string cIDNotizia = IDConversion(NotizieLinkArr, maxNotiziaIuc, tipo, nvl(objReader1, 0, "int"));

                                QueryArr.Add("DELETE FROM tabWRK_Notizie WHERE IDNotizia = " + cIDNotizia);
                                QueryArr.Add("INSERT INTO tabWRK_Notizie" +
                                    @"(IDNotizia," +
                                    @"IDEdizione," +
                                    @"FlagPosizione," +
                                    @"Titolo," +
                                    @"Sottotitolo," +
                                    @"Corpo," +
                                    @"Immagine) " +
                                    "VALUES (" +
                                    cIDNotizia + "," +
                                    IDConversion(CntArray, maxEditioneIuc, tipo, nvl(objReader1, 1, "int")) + "," +
                                    nvl(objReader1, 2, "int") + "," +
                                    nvl(objReader1, 3, "str") + "," +
                                    nvl(objReader1, 4, "str") + "," +
                                    nvl(objReader1, 5, "str") + "," +
                                    nvl(objReader1, 6, "str") + ")");
                                #endregion
                                break;
                            case 7: //tabWRK_VoceMenu
                                #region Eseguo import
                                // Menu entries are renumbered, including the parent node
                                // reference, so the tree shape is kept. An IDSito=<n> inside URL
                                // is replaced with the target site number.
                                string cIDVoceMenu = IDConversion(VoceMenuLinkArr, maxVoceMenuIuc, tipo, nvl(objReader1, 0, "int"));

                                QueryArr.Add("DELETE FROM tabWRK_VoceMenu WHERE IDNode = " + cIDVoceMenu);
                                QueryArr.Add("INSERT INTO tabWRK_VoceMenu" +
                                    @"(IDNode," +
                                    @"IDMenu," +
                                    @"VoceNode," +
                                    @"IDNodePadre," +
                                    @"IDPagina," +
                                    @"URL," +
                                    @"Target) " +
                                    "VALUES (" +
                                    cIDVoceMenu + "," +
                                    IDConversion(MenuLinkArr, maxMenuIuc, tipo, nvl(objReader1, 1, "int")) + "," +
                                    nvl(objReader1, 2, "str") + "," +
                                    IDConversion(VoceMenuLinkArr, maxVoceMenuIuc, tipo, nvl(objReader1, 3, "int")) + "," +
                                    nvl(objReader1, 4, "int") + "," +
                                    ReplaceLinkValue(nvl(objReader1, 5, "str"), "IDSito", IDSite, tipo, "=") + "," +
                                    nvl(objReader1, 6, "str") + ")");
                                #endregion
                                break;
                            case 8: //tabJOI_ProprietaCSS_CSS
                                #region Eseguo import
                                // Property rows keep IDProprietaCSS and get the renumbered IDCSS;
                                // the DELETE matches all four key columns.
                                string cIDProprietaCSS = nvl(objReader1, 0, "int"),
                                       cIDCSSXProCSS = IDConversion(CssLinkArr, maxCSSIuc, tipo, nvl(objReader1, 1, "int")),
                                       cFlgStatoLink = nvl(objReader1, 5, "int"),
                                       cFlgTipoCss = nvl(objReader1, 6, "int");
                                string cValore = nvl(objReader1, 2, "str");
                                // On import, the value of property 15 is rewritten when it points
                                // into a Media folder under File: it is cut from /file on,
                                // prefixed with the subpath, and given the new site number.
                                // Example: '/x/File/S3/Media/bg.gif' with subpath app and site 7
                                // becomes '/app/File/S7/Media/bg.gif'.
                                if (tipo == "IMP" && cIDProprietaCSS == "15" && cValore != "" && cValore != string.Empty && cValore != null)
                                { 
                                    string tempcValore = cValore;
                                    tempcValore = (tempcValore.StartsWith("'")) ? tempcValore.Substring(1) : tempcValore;
                                    tempcValore = (tempcValore.EndsWith("'")) ? tempcValore.Substring(0, tempcValore.Length - 1) : tempcValore;
                                    tempcValore = tempcValore.Replace("''", "'").Replace(@"\", "/");

                                    if (tempcValore.ToLower().LastIndexOf(@"/media/") > -1 && tempcValore.ToLower().IndexOf(@"/file/") > -1 && tempcValore.ToLower().LastIndexOf(@"/media/") > tempcValore.ToLower().IndexOf(@"/file/"))
                                    {
                                        tempcValore = tempcValore.Substring(tempcValore.ToLower().IndexOf(@"/file"));
                                        if (subpathBase_ != "" && subpathBase_ != null && subpathBase_ != string.Empty)
                                            tempcValore = "/" + subpathBase_ + tempcValore;

                                        tempcValore = ReplaceLinkValue(tempcValore, "/File", IDSite, tipo, "/S");
                                    }
                                    // The value is quoted again with doubled single quotes for the
                                    // INSERT.
                                    cValore = "'" + tempcValore.Replace("'","''") + "'";
                                }

                                QueryArr.Add("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS = " + cIDCSSXProCSS + " AND IDProprietaCSS = " + cIDProprietaCSS + " AND FlagTipoCss = " + cFlgTipoCss + " AND FlagStatoLink = " + cFlgStatoLink);
                                QueryArr.Add("INSERT INTO tabJOI_ProprietaCSS_CSS" +
                                    @"(IDProprietaCSS," +
                                    @"IDCSS," +
                                    @"Valore," +
                                    @"FlagModifica," +
                                    @"DataModifica," +
                                    @"FlagStatoLink," +
                                    @"FlagTipoCss) " +
                                    "VALUES (" +
                                    cIDProprietaCSS + "," +
                                    cIDCSSXProCSS + "," +
                                    cValore + ",2," +
                                    nvl(objReader1, 4, "str") + "," +
                                    cFlgStatoLink + "," +
                                    cFlgTipoCss + ")");
                                #endregion
                                break;
                            case 9:
                                #region Eseguo import
                                // Parameters 23, 28, 29, 30, 46 and 47 in the copy are replaced by
                                // the license dictionary entries named in the switch. Parameter 48
                                // is replaced by the decoded parameter 28 when that is not empty;
                                // the others keep their source value. A missing dictionary key
                                // throws and makes UpdateDBSite return false.
                                if (tipo == "EXP" || tipo == "PBL")
                                {
                                    string cIDParametro = nvl(objReader1, 0, "int");
                                    string cValoreParametro = nvl(objReader1, 1, "str");
                                    if (cIDParametro == "23" || cIDParametro == "28" || cIDParametro == "29" || cIDParametro == "30" || cIDParametro == "46" || cIDParametro == "47")
                                    {
                                        switch (cIDParametro)
                                        {
                                            case "23":
                                                cValoreParametro = "'" + mLicence["DeltaGiorni"].Replace("'", "''") + "'";
                                                break;
                                            case "28":
                                                cValoreParametro = "'" + mLicence["EdizioneProdotto"].Replace("'", "''") + "'";
                                                break;
                                            case "29":
                                                cValoreParametro = "'" + mLicence["DataPrimoAvvio"].Replace("'", "''") + "'";
                                                break;
                                            case "30":
                                                cValoreParametro = "'" + mLicence["DataUltimoAvvio"].Replace("'", "''") + "'";
                                                break;
                                            case "46":
                                                cValoreParametro = "'" + mLicence["DataMorte"].Replace("'", "''") + "'";
                                                break;
                                            case "47":
                                                cValoreParametro = "'" + mLicence["DurataTrial"].Replace("'", "''") + "'";
                                                break;

                                        }
                                    }
                                    if (cIDParametro == "48" && EdizProdotto != null && EdizProdotto != "" && EdizProdotto != string.Empty)
                                    {
                                        cValoreParametro = "'" + EdizProdotto.Replace("'", "''") + "'";
                                    }

                                    QueryArr.Add("UPDATE tabSUP_Parametro SET Valore = " + cValoreParametro + " WHERE IDParametro = " + cIDParametro);
                                }
                                #endregion
                                break;
                        }
                    }
                    objReader1.Close();
                    objReader1.Dispose();
                }
            }
            #endregion

            #region Query importate
            // Statements run in the order they were collected, each DELETE before its INSERT. A
            // failing statement is skipped silently and the rest still run.
            for (int idx1 = 0; idx1 < QueryArr.Count; idx1++)
            {
                OleDbCommand objCmd2 = new OleDbCommand((string)QueryArr[idx1], objConn2);
                try
                {
                    objCmd2.ExecuteNonQuery();
                }
                catch
                { }
                objCmd2.Dispose();
            }

            CloseConnection(objConn1);
            CloseConnection(objConn2);
            #endregion

            #region Abilito la pubblicazione del plugin SendMail se in uso
            // For export and publication, when File\S<id>\PlugIn\SendMail holds any .xml file, the
            // sendmail row is marked pbl. ItemArray returns a copy, so a whole new array is built
            // and assigned back; setting one element would not change the row.
            if (tipo != "IMP")
            {
                try
                {
                    string[] plugInDir = Directory.GetFiles(pathBase + "\\File\\S" + SiteIDFrom + "\\PlugIn\\SendMail", "*.xml");
                    if (plugInDir.Length > 0)
                    {
                        try
                        {
                            for (int i = 0; i <= plugInListXml.Rows.Count - 1; i++)
                            {
                                if (plugInListXml.Rows[i].ItemArray[plugInListXml.Columns["name"].Ordinal].ToString().ToLower() == "sendmail")
                                {
                                    object[] values = new object[plugInListXml.Rows[i].ItemArray.Length];
                                    for (int j = 0; j < plugInListXml.Rows[i].ItemArray.Length; j++)
                                    {
                                        if (j == plugInListXml.Columns["pbl"].Ordinal)
                                            values[j] = "true";
                                        else
                                            values[j] = plugInListXml.Rows[i].ItemArray[j];
                                    }
                                    plugInListXml.Rows[i].ItemArray = values;
                                }
                            }
                        }
                        catch { }
                    }
                }
                catch { }
            }
            #endregion

            return true;
            
        }
        catch
        {
            return false;
        }

    }

    /// <summary>
    /// Turns column idx into a SQL literal for the statements UpdateDBSite builds. "int" gives the
    /// value as text, "str" a quoted string with single quotes doubled (O'Neil becomes 'O''Neil'),
    /// and "dta" a quoted dd/MM/yyyy HH:mm:ss date. NULL gives null for int and dta but '' for str,
    /// so string columns never get NULL. An unknown type gives an empty string.
    /// </summary>
    public string nvl(OleDbDataReader ReadTableFrom, int idx, string type)
    {
        string result = "";
        if (!ReadTableFrom.IsDBNull(idx))
        {
            switch (type)
            {
                case "int":
                    result = Convert.ToString(ReadTableFrom.GetValue(idx));
                    break;
                case "str":
                    result = "'" + ReadTableFrom.GetString(idx).Replace("'", "''") + "'";
                    break;
                case "dta":
                    result = "'" + ReadTableFrom.GetDateTime(idx).ToString("dd/MM/yyyy HH:mm:ss") + "'";
                    break;
            }
        }
        else
        {
            switch (type)
            {
                case "int":
                    result = "null";
                    break;
                case "str":
                    result = "''";
                    break;
                case "dta":
                    result = "null";
                    break;
            }

        }
        return result;
    }

    /// <summary>
    /// Takes a quoted literal from nvl and rewrites the links in the BODY, A, IFRAME, EMBED, IMG,
    /// TABLE and TD tags that ManageTAG finds, then returns the text quoted again. Only links
    /// without "://" or that start with a local host prefix are rewritten generically. They must
    /// also point into a site's Link, Media, Templates or PlugIn folder under File, into the
    /// controls' program images, or to Public/default.aspx with IDSito.
    /// </summary>
    public string ReplaceLink(string contenuto, string tipo, string NewSite)
    {
        // Removes the outer quotes and undoubles the inner ones, the inverse of nvl's "str"
        // format; the last lines reverse this.
        contenuto = contenuto.Substring(1, contenuto.Length - 2);
        contenuto = contenuto.Replace("''", "'");
        ManageTAG MgT = new ManageTAG();
        ArrayList MgTA = new ArrayList();
        MgTA.Add("BODY");
        MgTA.Add("A");
        MgTA.Add("IFRAME");
        MgTA.Add("EMBED");
        MgTA.Add("IMG");
        MgTA.Add("TABLE");
        MgTA.Add("TD");
        MgT.FiltriTAG = MgTA;

        ArrayList TAGarr = MgT.TAGList(contenuto);
        for (int i = 0; i < TAGarr.Count; i++)
        {
            string Tag = ((ManageTAG.TAGStruct)TAGarr[i]).TagName;
            string TagValue = ((ManageTAG.TAGStruct)TAGarr[i]).value;
            string cSrc = string.Empty,
                   cType = string.Empty,
                   cChng = string.Empty,
                   cNewSrc = string.Empty,
                   cRep = string.Empty;
            switch (Tag.ToUpper())
            {
                case "BODY":
                    cSrc = MgT.getAttribute(TagValue, "background");
                    break;
                case "A":
                    cSrc = MgT.getAttribute(TagValue, "href");
                    break;
                case "IFRAME":
                    cSrc = MgT.getAttribute(TagValue, "src");
                    cType = MgT.getAttribute(TagValue, "iucType");
                    cChng = MgT.getAttribute(TagValue, "iucChng");
                    // During export and publication, an iframe with iucType 3 and an iucPlugIn
                    // name marks that plugin pbl in plugInListXml, which later decides which
                    // plugins are copied or published.
                    if (tipo == "EXP" || tipo == "PBL")
                    {
                        string cPlugIn = MgT.getAttribute(TagValue, "iucPlugIn");

                        #region PlugIn Set to Publish
                        if (cType == "3" && cPlugIn != null && cPlugIn != string.Empty && cPlugIn != "")
                        {
                            try
                            {
                                for (int j = 0; j <= plugInListXml.Rows.Count - 1; j++)
                                {
                                    if (plugInListXml.Rows[j].ItemArray[plugInListXml.Columns["name"].Ordinal].ToString().ToLower() == cPlugIn.ToLower())
                                    {
                                        object[] values = new object[plugInListXml.Rows[j].ItemArray.Length];
                                        for (int jj = 0; jj < plugInListXml.Rows[j].ItemArray.Length; jj++)
                                        {
                                            if (jj == plugInListXml.Columns["pbl"].Ordinal)
                                                values[jj] = "true";
                                            else
                                                values[jj] = plugInListXml.Rows[j].ItemArray[jj];
                                        }
                                        plugInListXml.Rows[j].ItemArray = values;
                                    }
                                }
                            }
                            catch { }
                        }
                        #endregion
                    }

                    #region Da rinominare
                    // iframes of type 1 or 3 that carry iucChng get the number after "<iucChng>="
                    // replaced with the target site. cSrc is then set to "://" to exclude them
                    // from the generic rewrite. Other iframes are excluded too, unless they are
                    // type 2 and point to one of the internal locations.
                    if ((cType == "1" || cType == "3") && cChng != null && cChng != string.Empty && cChng != "")
                    {
                        try
                        {
                            cNewSrc = ReplaceLinkValue(cSrc, cChng, NewSite, tipo, "=");
                            cRep = TagValue.Replace(cSrc, cNewSrc);
                            contenuto = contenuto.Replace(TagValue, cRep);
                        }
                        catch { }
                        cSrc = "://";
                    }
                    else if (!(cType == "2"
                        && (cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"public" + @"\" + @"default.aspx") > -1 && cSrc.Replace(@"/", @"\").ToUpper().IndexOf("IDSITO") > -1 || cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"link" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"link" + @"\") > cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") || cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"media" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"media" + @"\") > cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") || cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"templates" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"templates" + @"\") > cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") || cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"plugin" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cSrc.Replace(@"/", @"\").ToLower().LastIndexOf(@"\" + @"plugin" + @"\") > cSrc.Replace(@"/", @"\").ToLower().IndexOf(@"\" + @"file" + @"\"))))
                    {
                        cSrc = "://";
                    }
                    #endregion
                    break;
                case "EMBED":
                    cSrc = MgT.getAttribute(TagValue, "src");
                    break;
                case "TABLE":
                    cSrc = MgT.getAttribute(TagValue, "background");
                    break;
                case "TD":
                    cSrc = MgT.getAttribute(TagValue, "background");
                    break;
                case "IMG":
                    cSrc = MgT.getAttribute(TagValue, "src");
                    string cSrc1 = MgT.getAttribute(TagValue, "name");

                    #region In caso sia un'immagine del MENU o di un inner OnClick
                    // For menu images, the part of the name before the first underscore is
                    // replaced by the site number: 3_IucWebMenu1 becomes 7_IucWebMenu1 for site 7.
                    // Page images do the same with the part before the first "|".
                    if (cSrc1.ToUpper().IndexOf("IucWebMenu".ToUpper()) > -1)
                    {
                        try
                        {
                            string cName = cSrc1.Substring(cSrc1.IndexOf("_") + 1);
                            cName = NewSite + "_" + cName;
                            string RepKeyVal = TagValue.Replace(cSrc1, cName);
                            contenuto = contenuto.Replace(TagValue, RepKeyVal);
                            TagValue = RepKeyVal;
                        }
                        catch { }
                    }
                    else if (cSrc1.ToUpper().IndexOf("_IucWebPage".ToUpper()) > -1)
                    {
                        try
                        {
                            string cName = cSrc1.Substring(cSrc1.IndexOf("|") + 1);
                            cName = NewSite + "|" + cName;
                            string RepKeyVal = TagValue.Replace(cSrc1, cName);
                            contenuto = contenuto.Replace(TagValue, RepKeyVal);
                            TagValue = RepKeyVal;
                        }
                        catch { }
                    }
                    #endregion
                    break;
                default:
                    break;
            }

            // The generic rewrite applies to relative links and to links that start with the local
            // host; the host prefix is first cut from cSrc.
            if (cSrc.ToUpper().IndexOf("://".ToUpper()) < 0 || cSrc.ToUpper().StartsWith("http://localhost".ToUpper()) || cSrc.ToUpper().StartsWith("http://127.0.0.1".ToUpper()))
            {
                #region Controllo e preparazione del path
                int cIdxLoc = cSrc.ToUpper().IndexOf("http://localhost".ToUpper());
                if (cIdxLoc > -1)
                { cSrc = cSrc.Substring(cIdxLoc + "http://localhost".Length); }

                cIdxLoc = cSrc.ToUpper().IndexOf("http://127.0.0.1".ToUpper());
                if (cIdxLoc > -1)
                { cSrc = cSrc.Substring(cIdxLoc + "http://127.0.0.1".Length); }

                string cCalcSubDir = string.Empty;
                string cEvalDir = cSrc.Replace(@"/", @"\");
                bool FileOK1 = false;
                bool isPublicPage = false;

                // cCalcSubDir is the local folder prefix that must exist for the link to count as
                // internal. It runs up to \file for Link, Media, Templates or PlugIn under File,
                // up to the controls' program\img, or up to \public for default.aspx with IDSITO.
                // Later matches override earlier ones.
                if (/* Media di Link */cEvalDir.ToLower().LastIndexOf(@"\" + @"link" + @"\") > -1 && cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cEvalDir.ToLower().LastIndexOf(@"\" + @"link" + @"\") > cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\"))
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                if (/* Media di Media */cEvalDir.ToLower().LastIndexOf(@"\" + @"media" + @"\") > -1 && cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cEvalDir.ToLower().LastIndexOf(@"\" + @"media" + @"\") > cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\"))
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                if (/* Media di Template */cEvalDir.ToLower().LastIndexOf(@"\" + @"templates" + @"\") > -1 && cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cEvalDir.ToLower().LastIndexOf(@"\" + @"templates" + @"\") > cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\"))
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                if (/* Media di Plugin */cEvalDir.ToLower().LastIndexOf(@"\" + @"plugin" + @"\") > -1 && cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\") > -1 && cEvalDir.ToLower().LastIndexOf(@"\" + @"plugin" + @"\") > cEvalDir.ToLower().IndexOf(@"\" + @"file" + @"\"))
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                if (/* Media di SymeZaControls */cEvalDir.ToLower().LastIndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img" + @"\") > -1)
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img") + (@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img").Length);
                if (/* Media di Public */cEvalDir.ToLower().IndexOf(@"\" + @"public" + @"\" + @"default.aspx") > -1 && cEvalDir.ToUpper().IndexOf("IDSITO") > -1)
                {
                    cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().IndexOf(@"\" + @"public") + (@"\" + @"public").Length);
                    isPublicPage = true;
                }

                if (cCalcSubDir != string.Empty)
                {
                    string cOldPath = string.Empty;
                    string cNewPath = cSrc;
                    // Except during publication, a non-empty subpath is put in front of the link
                    // after cutting it at /public, /file or the controls' image folder. Example
                    // with subpath app: /app/File/S3/Media/a.jpg is cut to /File/S3/Media/a.jpg,
                    // becomes /app/File/S3/Media/a.jpg again, and cCalcSubDir becomes \File.
                    // Without a subpath, or during publication, the link is only cut.
                    if (subpathBase_.Trim() != "" && tipo != "PBL")
                    {
                        try
                        {
                            string cWTemp = string.Empty;
                            if (isPublicPage)
                                cWTemp = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/public"));
                            else if (cNewPath.ToLower().IndexOf(@"/file") > -1)
                                cWTemp = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/file"));
                            else if (cNewPath.ToLower().IndexOf(@"/symezacontrols/program/img") > -1)
                                cWTemp = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/symezacontrols/program/img"));
                            
                            cNewPath = cWTemp;
                            cEvalDir = cNewPath.Replace(@"/", @"\");
                            cNewPath = @"/" + subpathBase_ + cNewPath;
                            if (isPublicPage)
                                cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"public") + (@"\" + @"public").Length);
                            else if (cEvalDir.ToLower().LastIndexOf(@"\" + @"file") > -1)
                                cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                            else if (cEvalDir.ToLower().LastIndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img") > -1)
                                cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img") + (@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img").Length);

                        }
                        catch { }
                    }
                    else
                    {
                        if (isPublicPage)
                            cNewPath = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/public"));
                        else if (cNewPath.ToLower().IndexOf(@"/file") > -1)
                            cNewPath = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/file"));
                        else if (cNewPath.ToLower().IndexOf(@"/symezacontrols/program/img") > -1)
                            cNewPath = cNewPath.Substring(cNewPath.ToLower().IndexOf(@"/symezacontrols/program/img"));
                        
                        cEvalDir = cNewPath.Replace(@"/", @"\");
                        if (isPublicPage)
                            cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"public") + (@"\" + @"public").Length);
                        else if (cEvalDir.ToLower().LastIndexOf(@"\" + @"file") > -1)
                            cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"file") + (@"\" + @"file").Length);
                        else if (cEvalDir.ToLower().LastIndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img") > -1)
                            cCalcSubDir = cEvalDir.Substring(0, cEvalDir.ToLower().LastIndexOf(@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img") + (@"\" + @"symezacontrols" + @"\" + @"program" + @"\" + @"img").Length);
                    }
                    cOldPath = pathBase + cCalcSubDir;
                    #endregion

                    #region Controllo se l'immagine è valida e se si lo rinomino con il nuovo IDSito e il nuovo percorso
                    // The existence check is on pathBase + cCalcSubDir, a folder such as
                    // pathBase\File, not on the linked file.
                    DirectoryInfo dirCompare = new DirectoryInfo(cOldPath);
                    if (dirCompare.Exists)
                        FileOK1 = true;
                    else
                        FileOK1 = false;

                    if (FileOK1)
                    {
                        // Public pages get IDSito=<n> replaced and File links get /File/S<n>
                        // replaced; for site 7 the example becomes /app/File/S7/Media/a.jpg.
                        // Controls images keep the cut path. Every occurrence of the old tag text
                        // in the content is replaced.
                        string newSpathVal = cNewPath;
                        if (isPublicPage)
                            cNewSrc = ReplaceLinkValue(newSpathVal, "IDSito", NewSite, tipo, "=");
                        else if (newSpathVal.ToLower().IndexOf(@"/file") > -1)
                            cNewSrc = ReplaceLinkValue(newSpathVal, "/File", NewSite, tipo, "/S");
                        else
                            cNewSrc = newSpathVal;

                        cRep = TagValue.Replace(cSrc, cNewSrc);
                        contenuto = contenuto.Replace(TagValue, cRep);
                    }
                    #endregion
                }
            }
        }
        contenuto = "'" + contenuto.Replace("'", "''") + "'";
        return contenuto;
    }

    /// <summary>
    /// Finds the first case-insensitive valoreIn, moves to the next separatore after it, takes the
    /// digits and spaces that follow, and replaces every occurrence of that slice with valoreIn +
    /// separatore + NewSite. Example: "Default.aspx?idsito=12&amp;p=3" with IDSito, "=" and site 7
    /// gives "Default.aspx?IDSito=7&amp;p=3". For EXP and PBL under isidsito0 the number written is
    /// 0. Empty input gives empty output, and no match returns the input unchanged.
    /// </summary>
    private string ReplaceLinkValue(string stringa, string valoreIn, string NewSite, string tipo, string separatore)
    {
        if (stringa == "" || stringa == string.Empty)
        {
            return "";
        }
        if (tipo == "PBL" || tipo == "EXP")
        {
            NewSite = (isidsito0) ? "0" : NewSite;
        }
        string stringaMaiuscola = stringa.ToUpper();
        if (stringaMaiuscola.IndexOf(valoreIn.ToUpper()) > -1)
        {
            int idxFrom = stringaMaiuscola.IndexOf(valoreIn.ToUpper());
            int idxTo = idxFrom + valoreIn.Length;
            #region cSTAT e normaliaazione
            string cSTAT = string.Empty;
            try
            { cSTAT = stringa.Substring(idxTo); }
            catch { }
            bool cSTATb = false;
            string cSTAT1 = string.Empty;
            int cSTAT3 = cSTAT.IndexOf(separatore) + separatore.Length;
            try
            {
                cSTAT1 = cSTAT.Substring(cSTAT3);
                cSTATb = true;
            }
            catch
            {
                cSTAT3 = cSTAT3 - separatore.Length;
                cSTATb = false;
            }
            cSTAT3 = idxTo + cSTAT3;
            #endregion
            #region Contorllo se l'id è giusto ed è un numero
            if (cSTATb)
            {
                System.Text.RegularExpressions.Regex cRegEx1 = new System.Text.RegularExpressions.Regex("^[0-9]*$");
                // Spaces do not stop the scan, so "IDSito= 12" is replaced as a whole.
                for (int i = 0; i < cSTAT1.Length; i++)
                {
                    if (!cRegEx1.IsMatch(cSTAT1[i].ToString()))
                    {
                        if (cSTAT1[i].ToString() != " ")
                            break;
                    }
                    cSTAT3++;
                }
            }
            #endregion
            #region Replace stringa
            string cSTNRepl = string.Empty;

            try
            {
                cSTNRepl = stringa.Substring(idxFrom, cSTAT3 - idxFrom);
                stringa = stringa.Replace(cSTNRepl, valoreIn + separatore + NewSite);
            }
            catch
            { }
            #endregion
        }
        return stringa;
    }

    /// <summary>
    /// Uses the same scan as ReplaceLinkValue but returns the characters found after the separator
    /// instead of replacing them, spaces included. For example "IDSito=12&amp;p" with IDSito and
    /// "=" gives "12". Returns an empty string when valoreIn is absent.
    /// </summary>
    private string SearchNumber(string stringa, string valoreIn, string separatore)
    {
        string numero = string.Empty;
        if (stringa == "" || stringa == string.Empty)
        {
            return "";
        }
        string stringaMaiuscola = stringa.ToUpper();
        if (stringaMaiuscola.IndexOf(valoreIn.ToUpper()) > -1)
        {
            int idxFrom = stringaMaiuscola.IndexOf(valoreIn.ToUpper());
            int idxTo = idxFrom + valoreIn.Length;
            #region cSTAT e normaliaazione
            string cSTAT = string.Empty;
            try
            { cSTAT = stringa.Substring(idxTo); }
            catch { }
            bool cSTATb = false;
            string cSTAT1 = string.Empty;
            int cSTAT3 = cSTAT.IndexOf(separatore) + separatore.Length;
            try
            {
                cSTAT1 = cSTAT.Substring(cSTAT3);
                cSTATb = true;
            }
            catch
            {
                cSTAT3 = cSTAT3 - separatore.Length;
                cSTATb = false;
            }
            cSTAT3 = idxTo + cSTAT3;
            #endregion
            #region Contorllo se l'id è giusto ed è un numero
            if (cSTATb)
            {
                System.Text.RegularExpressions.Regex cRegEx1 = new System.Text.RegularExpressions.Regex("^[0-9]*$");
                for (int i = 0; i < cSTAT1.Length; i++)
                {
                    if (!cRegEx1.IsMatch(cSTAT1[i].ToString()))
                    {
                        if (cSTAT1[i].ToString() != " ")
                            break;
                    }
                    cSTAT3++;
                    numero = numero + cSTAT1[i];
                }
            }
            #endregion
        }
        return numero;
    }

    /// <summary>
    /// On import, makes the quoted site name unique. It reads the names that contain it
    /// (case-insensitive, ignoring FlagModifica -1). If one equals it, it finds the highest n among
    /// names ending in name_&lt;digits&gt; and uses name_&lt;n+1&gt;. Example: with Sito, Sito_1
    /// and Sito_4 present, Sito becomes Sito_5; if only Sito_2 exists, Sito is kept. The result
    /// goes into nomeSitoImp and is returned quoted; other modes return the input unchanged.
    /// </summary>
    private string NewSiteName(string stringa, string NewSite, string tipo)
    {
        if (tipo == "IMP")
        {
            stringa = stringa.Substring(1, stringa.Length - 2);
            stringa = stringa.Replace("''", "'");
            OleDbConnection objConn1 = new OleDbConnection();
            objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);
            string str, temp;
            ArrayList appUINT32 = new ArrayList();
            bool NewNameSite = false, SameNameFound = false;
            int delta1;

            #region Query
            string cQuery1 = "SELECT Nome FROM tabWRK_Sito WHERE instr(ucase(Nome),'" + stringa.ToUpper().Replace("'", "''") + "') > 0 AND FlagModifica <> -1";

            OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
            OleDbDataReader objReader1 = objCmd1.ExecuteReader();
            while (objReader1.Read())
            {
                if (!objReader1.IsDBNull(0))
                {
                    bool cSTATb = false;
                    string delta0 = "";
                    if (stringa.ToUpper() == objReader1.GetString(0).ToUpper())
                    {
                        SameNameFound = true;
                        NewNameSite = true;
                    }
                    if (objReader1.GetString(0).ToUpper().IndexOf(stringa.ToUpper() + "_") > -1)
                    {
                        #region cSTAT e normaliaazione
                        string cSTAT = string.Empty;
                        delta1 = objReader1.GetString(0).ToUpper().IndexOf(stringa.ToUpper() + "_") + stringa.Length + 1;
                        try
                        {
                            cSTAT = objReader1.GetString(0).ToUpper().Substring(delta1);
                            cSTATb = true;
                        }
                        catch
                        {
                            delta1--;
                            cSTATb = false;
                        }
                        #endregion
                        #region Contorllo se l'id è giusto ed è un numero
                        if (cSTATb)
                        {
                            for (int i = 0; i < cSTAT.Length; i++)
                            {
                                System.Text.RegularExpressions.Regex cRegEx1 = new System.Text.RegularExpressions.Regex("^[0-9]*$");
                                if (!cRegEx1.IsMatch(cSTAT[i].ToString()))
                                    break;
                                delta1++;
                                delta0 = delta0 + cSTAT[i];
                            }
                        }
                        #endregion

                        // temp equals the whole name only when the digits after name_ run to its
                        // end, so a name such as Sito_2_old is not counted. An empty digit run is
                        // stored as -1 and ignored.
                        temp = objReader1.GetString(0).Substring(0, delta1);
                        if (temp == objReader1.GetString(0))
                        {
                            if (delta0 == "")
                                delta0 = "-1";
                            appUINT32.Add(Convert.ToInt32(delta0));
                            NewNameSite = true;
                        }
                    }
                }
            }
            objReader1.Close();
            objReader1.Dispose();

            if (NewNameSite)
            {
                if (SameNameFound)
                {
                    #region Determino l'ultimo codice del nome del sito
                    int higherNumber = 0;
                    for (int i = 0; i < appUINT32.Count; i++)
                    {
                        if (Convert.ToInt32(appUINT32[i]) != -1)
                        {
                            if (higherNumber < Convert.ToInt32(appUINT32[i]))
                            {
                                higherNumber = Convert.ToInt32(appUINT32[i]);
                            }
                        }
                    }
                    #endregion
                    // With an exact match and no numbered names, higherNumber stays 0 and the
                    // suffix is _1.
                    stringa = stringa + "_" + Convert.ToString(Convert.ToUInt32(higherNumber) + 1);
                }
            }
            this.nomeSitoImp = stringa;
            stringa = "'" + stringa.Replace("'", "''") + "'";
            CloseConnection(objConn1);
        }
        #endregion
        return stringa;
    }

    /// <summary>
    /// Import renumbering: the position of value in the sorted source ID list, plus 1, plus the
    /// application's maximum. Source IDs [4, 7, 9] with maximum 20 become 21, 22 and 23. A value
    /// not in the list gets position 0. null, modes other than import, and a maximum of -1 return
    /// value unchanged.
    /// </summary>
    private string IDConversion(ArrayList al, int delta, string tipo, string value)
    {
        if (tipo == "IMP" && delta != -1)
        {
            if (value != "null")
            {
                int idxFound = 0;
                for (int i = 0; i < al.Count; i++)
                {
                    if (value == al[i].ToString())
                    {
                        idxFound = i;
                        break;
                    }
                }
                return Convert.ToString(idxFound + 1 + delta);
            }
            else
            {
                return value;
            }
        }
        else
        {
            return value;
        }

    }

    /// <summary>
    /// Same as the other overload, except that a value equal to condizione is kept. The callers
    /// pass "0", so a CSS reference of 0 stays 0.
    /// </summary>
    private string IDConversion(ArrayList al, int delta, string tipo, string value, string condizione)
    {
        if (tipo == "IMP" && delta != -1)
        {
            if (value != "null")
            {
                int idxFound = 0;
                for (int i = 0; i < al.Count; i++)
                {
                    if (value == al[i].ToString())
                    {
                        idxFound = i;
                        break;
                    }
                }
                if (condizione != string.Empty && condizione != "" && condizione != null)
                {
                    if (condizione == value)
                        return value;
                    else
                        return Convert.ToString(idxFound + 1 + delta);
                }
                else
                {
                    return Convert.ToString(idxFound + 1 + delta);
                }
            }
            else
            {
                return value;
            }
        }
        else
        {
            return value;
        }
    }

    /// <summary>
    /// Appends one operation to the tabWRK_FTP queue of the application database: the command, d or
    /// f, the local source, the remote path relative to the FTP root, the rename target, fixed
    /// values 3 and 0 in Tentativi and Risultato, and a row ID. Each call opens and closes its own
    /// connection.
    /// </summary>
    private void archiveFTPoperation(string IDSite, string cmd, string DirFile, string pathLocale, string pathFTP, string pathFTPrename)
    {
        #region Salvataggio ed esecuzione

        OleDbConnection objConn1 = new OleDbConnection();
        objConn1 = OpenConnection(objConn1, this.strConnectionStringIuc);

        LogProgress++;

        #region Determinazione ID univoco
        string cIDrow = string.Empty;

        // The row ID is the current ticks followed by a random integer below 10,000,000. A
        // candidate is accepted when it differs from the previous ID and no row of the same site
        // has it. After 10,000 tries the last candidate is used.
        for (int i = 0; i < 10000; i++)
        {
            DateTime myDT = DateTime.Now;
            cIDrow = myDT.Ticks.ToString() + Math.Floor(new Random().NextDouble() * 10000000);
            if (OldIDRow != cIDrow)
            {
                #region Dal database
                string cQuery1 = "SELECT count(1) FROM tabWRK_FTP WHERE IDrow='" + cIDrow + "' AND IDSito=" + IDSite;
                OleDbCommand objCmd1 = new OleDbCommand(cQuery1, objConn1);
                if ((int)objCmd1.ExecuteScalar() == 0)
                {
                    break;
                }
                objCmd1.Dispose();
                #endregion
            }
        }

        OldIDRow = cIDrow;
        #endregion

        #region Elimino se non fosse corretto il nome
        // Entries for thumbs.db and vssver2.scc are dropped only after the ID is generated, so the
        // ID still becomes OldIDRow.
        if (pathFTP.ToLower().IndexOf(@"thumbs.db") > -1 || pathFTP.ToLower().IndexOf(@"vssver2.scc") > -1) { CloseConnection(objConn1); return; }
        #endregion

        #region Elimino dalla stringa se si è verificata la presenza di un backslash a lato sx
        try
        {
            // Removes up to two leading slashes or backslashes so the stored path is relative;
            // "//x" becomes "x".
            pathFTP = (pathFTP.StartsWith("/") || pathFTP.StartsWith(@"\")) ? pathFTP.Substring(1) : pathFTP;
            pathFTP = (pathFTP.StartsWith("/") || pathFTP.StartsWith(@"\")) ? pathFTP.Substring(1) : pathFTP;
        }
        catch { }
        #endregion

        string cQuery = "INSERT INTO tabWRK_FTP" +
                    @"(IDSito," +
                    @"Comando," +
                    @"DirFile," +
                    @"pathLocale," +
                    @"pathFTP," +
                    @"pathFTPrename," +
                    @"Tentativi," +
                    @"Risultato," +
                    @"IDrow) " +
                    "VALUES (" +
                    IDSite + ",'" +
                    cmd + "','" +
                    DirFile.Replace("'", "''") + "','" +
                    pathLocale.Replace("'", "''") + "','" +
                    pathFTP.Replace("'", "''") + "','" +
                    pathFTPrename.Replace("'", "''") + "',3,0,'" +
                    cIDrow + "')";

        OleDbCommand objCmdInsert = new OleDbCommand(cQuery, objConn1);

        objCmdInsert.ExecuteNonQuery(); objCmdInsert.Dispose();

        CloseConnection(objConn1);

        #endregion
    }

    /// <summary>
    /// Appends one line to ManageImportExport.log in Public\File\Temp: a dd/MM/yyyy HH:mm:ss
    /// timestamp, " - ", the text, and a line feed. Write errors are ignored.
    /// </summary>
    public void SaveOnLogFile(string strValue)
    {
        string FilePath = this.pathBase + @"\Public\File\Temp\" + "ManageImportExport.log";

        string Value = string.Empty;
        Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + Convert.ToChar(10);

        try
        {
            File.AppendAllText(FilePath, Value);
        }
        catch
        {

        }

    
    }

    #endregion
}
