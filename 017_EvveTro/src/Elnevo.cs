using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using System.Runtime.InteropServices; // for dll call in isconnectedonline






/// <summary>
/// Manage Log Events
/// </summary>
public class ManageLog
{
    private const string strChiave1 = "REPLACE_WITH_32_CHAR_KEY_000000A";
    private const string strChiave2 = "REPLACE_WITH_32_CHAR_IV_0000000B";

    private string strLogPath = string.Empty;


    /// <summary>
    /// Constructor
    /// </summary>
    public ManageLog()
	{
	}

    /// <summary>
    /// LogPath
    /// </summary>
    public string LogPath
    {
        get { return strLogPath; }
        set { strLogPath = value; }
    }

    /// <summary>
    /// Write a line in log file
    /// </summary>
    public void WriteLine(string FormName, string RoutineName, string ErrorString)
    {        
        // An empty LogPath turns logging off.
        if (strLogPath == string.Empty)
            return;

        try
        {
            if (!Directory.Exists(strLogPath))
                Directory.CreateDirectory(strLogPath);
            // The folder and the file are created first so that the Append stream opens on an
            // existing file.
            if (!File.Exists(strLogPath + "\\SymeZaLog.log"))
                File.CreateText(strLogPath + "\\SymeZaLog.log").Close();            

            FileStream fileStream = new FileStream(strLogPath + "\\SymeZaLog.log", FileMode.Append, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            // Each entry is one line: time - form - routine - message.
            streamWriter.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " - " + FormName + " - " + RoutineName + " - " + ErrorString);

            streamWriter.Close();
            streamWriter.Dispose();
            fileStream.Dispose();
        }
        catch (Exception Ex)
        {
            // Any error is swallowed, so writing a log line never throws to the caller.
            string Dummy = Ex.Message;
        }
    }



    /// <summary>
    /// Encode String
    /// </summary>
    private string Encode(string EncodeString)
    {
        System.Security.Cryptography.RijndaelManaged crypt = new System.Security.Cryptography.RijndaelManaged();

        // A 256-bit block size is allowed by Rijndael. The 32-character ASCII constants give the
        // 32 bytes needed for the key and the IV.
        crypt.KeySize = 256;
        crypt.BlockSize = 256;

        crypt.Key = System.Text.Encoding.ASCII.GetBytes(strChiave1);
        crypt.IV = System.Text.Encoding.ASCII.GetBytes(strChiave2);

        byte[] plainByte = System.Text.Encoding.UTF8.GetBytes(EncodeString);

        byte[] encryptedByte = crypt.CreateEncryptor().TransformFinalBlock(plainByte, 0, plainByte.Length);

        return Convert.ToBase64String(encryptedByte);
    }

    /// <summary>
    /// Decode String
    /// </summary>
    private string Decode(string DecodeString)
    {
        System.Security.Cryptography.RijndaelManaged crypt = new System.Security.Cryptography.RijndaelManaged();
        
        crypt.KeySize = 256;
        crypt.BlockSize = 256;
        
        crypt.Key = System.Text.Encoding.ASCII.GetBytes(strChiave1);
        crypt.IV = System.Text.Encoding.ASCII.GetBytes(strChiave2);

        try
        {
            byte[] encryptedByte = Convert.FromBase64String(DecodeString);
            byte[] plainByte = crypt.CreateDecryptor().TransformFinalBlock(encryptedByte, 0, encryptedByte.Length);

            return System.Text.Encoding.UTF8.GetString(plainByte);
        }
        catch
        {
            // Input that is not valid Base64 or does not decrypt is returned as it is.
            return DecodeString;
        }
    }
}
/// <summary>
/// Various things
/// </summary>
public class ManageApplication
{
    /// <summary>
    /// wininet.dll exists only on Windows, so this call ties the class to that platform.
    /// </summary>
    [DllImport("wininet.dll")]
    private extern static bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);



    private string strAppTitle = "SymeZa";
    private string strAppVersion = "2.0.0";
    private string strAppCopyright = "Elnevo S.r.l.";
    private string strAppYear = "2006";
    private string strAppEMail1 = "support@webportal.example";
    private string strAppEMail2 = "";
    private string strAppSiteHomePage = "SymeZa Home Page";
    private string strAppSiteURL = "http://www.webportal.example";
    private string strAppAuthor = "Elnevo S.r.l.";

    private string strApplicationPath = string.Empty;
    

    protected string pwd = string.Empty;

    /// <summary>
    /// Constructor without the database password
    /// </summary>
    public ManageApplication()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ManageApplication(string pw)
	{
        // The password is kept and put into both connection strings.
        pwd = pw;
       

	}

    public string strWWWConnectionString()
    {
        // In db_path, lines starting with "#" are ignored and the last other line wins, including
        // a blank one. A value of "sites" gives <ApplicationPath>\sites\data0.mdb, and no value
        // gives <ApplicationPath>\data0.mdb.
        string[] folder_path = System.IO.File.ReadAllLines(strApplicationPath + "\\db_path");
        string path = "";
        for (int i = 0; i < folder_path.Length; i++)
        {
            if (!folder_path[i].StartsWith("#"))
                path = folder_path[i];
        }
        if (path != "")
            path = "\\" + path;

        string cnn = string.Empty;
        // ApplicationPath must be set before this call, because the database path is built from
        // it.
        cnn="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strApplicationPath + path + "\\data0.mdb;Jet OLEDB:Database Password=" + pwd + ";";
        
        return cnn;
    }


    public bool IsConnectedToInternet()
    {
        int Desc = 0;
        // The connection flags are not read; only the true or false result is used.
        return InternetGetConnectedState(ref Desc, 0);
    }




    /// <summary>
    /// Application Title
    /// </summary>
    public string ApplicationTitle
    {
        get { return strAppTitle; }
    }

    /// <summary>
    /// Application Version
    /// </summary>
    public string ApplicationVersion
    {
        get { return strAppVersion; }
    }

    /// <summary>
    /// Application Year
    /// </summary>
    public string ApplicationYear
    {
        get { return strAppYear; }
    }

    /// <summary>
    /// Application Copyright
    /// </summary>
    public string ApplicationCopyright
    {
        get { return strAppCopyright; }
    }

    /// <summary>
    /// Application email 1
    /// </summary>
    public string ApplicationEMail1
    {
        get { return strAppEMail1; }
    }

    /// <summary>
    /// Application email 2
    /// </summary>
    public string ApplicationEMail2
    {
        get { return strAppEMail2; }
    }

    /// <summary>
    /// Application site HomePage
    /// </summary>
    public string ApplicationSiteHomePage
    {
        get { return strAppSiteHomePage; }
    }

    /// <summary>
    /// Application site URL
    /// </summary>
    public string ApplicationSiteURL
    {
        get { return strAppSiteURL; }
    }

    /// <summary>
    /// Application Author Info
    /// </summary>
    public string ApplicationAuthor
    {
        get { return strAppAuthor; }
    }



    /// <summary>
    /// Return ConnectionString
    /// </summary>
    public string ConnectionString
    {
        get
        {
            string cnn = string.Empty;
            string strcnn = string.Empty;

            // The database is always App_Data\data.mdb under ApplicationPath, opened with the
            // password given to the constructor.
            strcnn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\App_Data\\data.mdb;Jet OLEDB:Database Password={1};";
            cnn = string.Format(strcnn, strApplicationPath,pwd);

            return cnn;
        }
    }

    /// <summary>
    /// Get/Set Application Path
    /// </summary>
    public string ApplicationPath
    {
        get { return strApplicationPath; }
        set { strApplicationPath = value; }
    }


    /// <summary>
    /// Application.DoEvent
    /// </summary>
    public void ApplicationDoEvents()
    {
        // Processes pending Windows Forms messages so the UI keeps responding during long work.
        Application.DoEvents();
    }





}
/// <summary>
/// Mantiene la lista dei file correttamente pubblicati
/// </summary>
public class ManagePublishedFiles
{
    
    private bool isnewlist = false;
    private bool istoclear = false;

    private string templistpathName = "";
    private string localpath = "";

    // to encrypt/decrypt
    private string CryptKeyA = "REPLACE_WITH_32_CHAR_KEY_000000C";
    private string CryptKeyB = "REPLACE_WITH_32_CHAR_IV_0000000D";


    /// <summary>
    /// Constructor
    /// </summary>
    public ManagePublishedFiles() 
	{
        
	}

    /// <summary>
    /// To indicate a new list
    /// </summary>
    public bool IsNewList
    {
        get { return isnewlist; }
        set { isnewlist = value; }
    }

    /// <summary>
    /// To indicate trat the temporary list file was to be removed
    /// </summary>
    public bool IsToClear
    {
        get { return istoclear; }
        set { istoclear = value; }
    }


    /// <summary>
    /// Path della lista temporanea dei file scaricati (ci scrivo sopra!!!)
    /// </summary>
    public string TempListPath
    {
        get { return templistpathName; }
        set
        {
            string _templistpathName = value;

            #region calcolo il pathname
            // A null or empty value is stored unchanged.
            if (_templistpathName != null && _templistpathName != "" && _templistpathName != string.Empty)
            {
                _templistpathName = _templistpathName.Replace("/", "\\");
                // One trailing backslash is removed before the name is added. For example,
                // "C:/tmp/" becomes "C:\tmp\1234567".
                _templistpathName = (_templistpathName.EndsWith("\\") ? _templistpathName.Substring(0, _templistpathName.Length - 1) : _templistpathName);

                // Each assignment picks a new random number from 0 to 10000000 as the file name.
                // For example, 0.1234567 gives "1234567".
                string rndName = Convert.ToString(System.Math.Round((new Random().NextDouble() * 10000000), 0));
                
                _templistpathName = _templistpathName + "\\" + rndName;
            }
            #endregion            
            
            templistpathName = _templistpathName;
        }
    }


    /// <summary>
    /// LocalPath (dove salvo i file)
    /// </summary>
    public string LocalPath
    {
        get { return localpath; }
        set 
        { 
            localpath = value; 
            localpath = localpath.Replace("/", "\\");
            // One trailing backslash is removed so that "\\File\\S" and "\\Public" join without
            // doubling. For example, "C:/site/" becomes "C:\site".
            localpath = (localpath.EndsWith("\\") ? localpath.Substring(0, localpath.Length - 1) : localpath);
        }
    }



    /// <summary>
    /// Read the file list
    /// </summary>
    public string[] ReadList(string idSito)
    {
        #region controllo se ho un pathname e se il file esiste, al caso restituisco 'null'
        string[] retVal;

        // The list lives at localpath\File\S<idSito>\pblFiles.pl. A missing path, a missing file
        // and a read error all return null.
        if (localpath != null && localpath != "" && localpath != string.Empty &&
            File.Exists(localpath + "\\File\\S" + idSito + "\\pblFiles.pl"))
        {
            try
            {
                string[] temp_lines;
                temp_lines=File.ReadAllLines(localpath + "\\File\\S" + idSito + "\\pblFiles.pl", System.Text.Encoding.Default);
                retVal = temp_lines;
            }
            catch
            {
                retVal = null;
            }
        }
        else
        {
            return null;
        }
        #endregion

        return retVal;
    }


    /// <summary>
    /// Aggiunge una STRINGA nuova all'esistente o al nuovo file temporaneo con la lista
    /// </summary>
    /// <param name="textToWrite">Cosa scrivere</param>
    public bool WriteList(string textToWrite)
    {
        try
        {
            // Empty text, a lone newline and the list's own name are skipped. No line break is
            // added, so the caller has to supply it.
            if (textToWrite != null && textToWrite != "" && textToWrite != string.Empty &&
                textToWrite.ToLower() != "\n" && textToWrite.ToLower() != "pblfiles.pl")
            {                
                // AppendAllText creates the file if it does not exist yet.
                System.IO.File.AppendAllText(templistpathName, textToWrite, System.Text.Encoding.Default);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }


    /// <summary>
    /// Effettua il confronto lista File list e Old File list e salva in File Publish List e Valida al fine della chiusura JOB
    /// </summary>
    /// <param name="idSito">Conf Site ID</param>
    /// <param name="oldList">Array con i path dei file vecchi da cancellare</param>
    public bool ValidateList(string idSito, string[] oldList)
    {
        #region controllo se devo salvare il file (solo se è differente)
        bool saveFile = false;
        // A new list is always saved. Otherwise it is saved only when no list exists yet for the
        // site, so an existing pblFiles.pl is kept as it is.
        if (isnewlist)       //se nuova lista salvo e basta
        {
            saveFile = true;
        }
        else                 //se la lista non esiste ancora la salvo
        {            
            // If localpath is empty and this is not a new list, saveFile stays false and the
            // method returns true without writing anything.
            if (localpath != null && localpath != "" && localpath != string.Empty)
            {
                if (!File.Exists(localpath + "\\File\\S" + idSito + "\\pblFiles.pl"))
                {
                    saveFile = true;
                }
            }
        }    
        #endregion

        #region se i controlli sono giusti e la lista è da salvare salvo
        
        if (saveFile)
        {
            // Saving needs an existing temporary list, a site id and a local path. If any is
            // missing, the method returns false.
            if (File.Exists(templistpathName) && idSito != null && idSito != "" && idSito != string.Empty &&
                localpath != null && localpath != "" && localpath != string.Empty)
            {
                try
                {
                    // Elimina elementi duplicati
                    System.Collections.ArrayList newList = new System.Collections.ArrayList(); ;
                    string[] fileContent;
                    fileContent = File.ReadAllLines(templistpathName, System.Text.Encoding.Default);

                    for (int i = 0; i < fileContent.Length; i++)
                    {
                        // Entries are lowercased here so that the same path written in different
                        // case is merged by clearPath. The saved list is always in lower case.
                        newList.Add(fileContent[i].ToLower());
                    }

                    if (oldList != null)
                    {
                        for (int i = 0; i < oldList.Length; i++)
                        {
                            // Old entries are merged into the new ones, and the saved file holds
                            // the sorted union of both lists.
                            newList.Add(oldList[i].ToLower());
                        }
                    }

                    newList = clearPath(newList);

                    fileContent = new string[newList.Count];
                    for (int i = 0; i < newList.Count; i++)
                    {
                        fileContent[i] = (string)newList[i];
                    }

                    File.WriteAllLines(localpath + "\\File\\S" + idSito + "\\pblFiles.pl", fileContent, System.Text.Encoding.Default);
                    // Temporary downloads are cleared only after the list has been written. If the
                    // Temp folder is missing, GetFiles throws and the method returns false even
                    // though the list was already saved.
                    if (istoclear)                  // ho finito , cancello il temporaneo
                        clearTempFile();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }               
        }
        else
        {
            // Having nothing to save counts as success.
            return true;
        }
        #endregion
    }
    /// <summary>
    /// Effettua il confronto lista File list e Old File list e Temporanea e salva in File Publish e Valida al fine della chiusura JOB
    /// </summary>
    /// <param name="idSito">Conf Site ID</param>
    /// <param name="oldList">Array con i path dei file vecchi da cancellare</param>
    /// <param name="TempFile">File temporaneo</param>
    public bool ValidateList(string idSito, string[] oldList, string TempFile)
    {
        // The field is set directly, so the TempListPath setter is skipped and no random name is
        // added. This path is also used by later WriteList calls.
        templistpathName = TempFile;
        return ValidateList(idSito, oldList);
    }

    /// <summary>
    /// Copia (da sovrascrivere) il file publish list del sito dato nel path dato per esportarlo verso altri siti
    /// </summary>
    public bool ListToExport(string idSitoFrom, string pathNameTo)
    {        
        try
        {
            // The target file is overwritten and always has the name pblFiles.pl. Any failure
            // returns false.
            System.IO.File.Copy(localpath + "\\File\\S" + idSitoFrom + "\\pblFiles.pl", pathNameTo + "\\pblFiles.pl", true);
            return true;
        }
        catch
        {
            return false;
        }        
    }


    /// <summary>
    /// Ordina la lista ed elimina i duplicati e gli elementi vuoti
    /// </summary>
    private System.Collections.ArrayList clearPath(System.Collections.ArrayList inputArray)
    {
        System.Collections.ArrayList newArray = new System.Collections.ArrayList();
        // Duplicates are removed only between neighbours, so this sort has to come first. For
        // example, ["b","a","b",""] sorts to ["","a","b","b"] and comes out as ["a","b"].
        inputArray.Sort();

        string arrItem = "";
        for (int i = 0; i < inputArray.Count; i++)
        {
            // The comparison ignores case. arrItem starts as "", so empty entries never match an
            // earlier item and are dropped by the check below.
            if (arrItem.ToLower() != ((string)inputArray[i]).ToLower())
            {
                if (inputArray[i] != null && (string)inputArray[i] != "" && (string)inputArray[i] != string.Empty)
                {
                    newArray.Add(inputArray[i]);
                    arrItem = (string)inputArray[i];
                }
            }
        }

        return newArray;
    }

    /// <summary>
    /// Verifica se un dato elemento è contenuto in una lista di elementi (array)
    /// </summary>
    public bool FindInList(string[] ListIn, string textToFind)
    {
        // A null list or empty text returns false. The match ignores case and compares whole
        // strings.
        if (ListIn == null || textToFind == "" || textToFind == null || textToFind == string.Empty)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < ListIn.Length; i++)
            {
                if (ListIn[i].ToLower() == textToFind.ToLower())
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// cancellazionr dei file temporanei nella cartella Public\File\Temp (faccio le mie belle eccezioni, evito di cancellare gli httplog)
    /// </summary>
    private void clearTempFile()
    {
        #region cancello i file scaricati in Public\File\Temp
        string pathDownload = localpath + "\\Public\\File\\Temp";
        string[] files = Directory.GetFiles(pathDownload);
        for (int i = 0; i < files.Length; i++)
        {
            try
            {
                // Files whose path contains one of these log names are kept. A failure on one file
                // is ignored so the remaining files are still deleted.
                if (files[i].ToLower().IndexOf("httplogstartstop.log") < 0 && files[i].ToLower().IndexOf("httplog.log") < 0 && files[i].ToLower().IndexOf("httplogglb.log") < 0)
                    File.Delete(files[i]);
            }
            catch
            {
            }
        }
        #endregion
    }



    private string Decrypt(string DecodeString)
    {
        System.Security.Cryptography.RijndaelManaged crypt = new System.Security.Cryptography.RijndaelManaged();
        crypt.KeySize = 256;
        crypt.BlockSize = 256;
        // Default encoding is used here, while ManageLog uses ASCII and UTF8. Text encrypted by
        // one class cannot be decrypted by the other.
        crypt.Key = System.Text.Encoding.Default.GetBytes(CryptKeyA);
        crypt.IV = System.Text.Encoding.Default.GetBytes(CryptKeyB);
        try
        {
            byte[] encryptedByte = Convert.FromBase64String(DecodeString);
            byte[] plainByte = crypt.CreateDecryptor().TransformFinalBlock(encryptedByte, 0, encryptedByte.Length);
            return System.Text.Encoding.Default.GetString(plainByte);
        }
        catch
        {
            // Input that cannot be decoded is returned unchanged, so a caller cannot tell plain
            // text from a failed decode.
            return DecodeString;
        }
    }
    private string Encrypt(string EncodeString)
    {
        System.Security.Cryptography.RijndaelManaged crypt = new System.Security.Cryptography.RijndaelManaged();
        crypt.KeySize = 256;
        crypt.BlockSize = 256;

        crypt.Key = System.Text.Encoding.Default.GetBytes(CryptKeyA);
        crypt.IV = System.Text.Encoding.Default.GetBytes(CryptKeyB);

        byte[] plainByte = System.Text.Encoding.Default.GetBytes(EncodeString);

        byte[] encryptedByte = crypt.CreateEncryptor().TransformFinalBlock(plainByte, 0, plainByte.Length);

        return Convert.ToBase64String(encryptedByte);
    }











}
