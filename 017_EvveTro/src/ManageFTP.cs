/*
 * Runs FTP transfers and directory commands through FtpWebRequest and reports failures as text
 * instead of exceptions. A caller first runs createFtpRequest, which builds one request for a host
 * and path. It then calls one operation method, which sets the request's Method and sends it. On a
 * WebException the method stores the reason in ErrorStatusDescription, usually the server reply
 * without its three-digit code, and returns a fallback value such as false, -1, DateTime.MinValue,
 * an empty string or a one-element empty array. Progress and error lines go through SaveOnLogFile
 * to two log files under pathBase, optionally wrapped in HTML colour tags. UploadFile can hand the
 * request to the nested ManageFTPstate, whose callbacks copy the file while the caller waits on an
 * event, and FileListDirectory turns the raw lines of ListDirectoryDetails into parallel arrays of
 * kinds and names.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Summary description for ManageFTP
/// </summary>
public class ManageFTP
{
    // FTP Client
    /// <summary>
    /// FTP Request Object
    /// </summary>
    private FtpWebRequest FtpRequest_;
    //errore nello scrivere il file di log non interrompe la procedura
    private string _pathBase;
    /// <summary>
    /// When true, SaveOnLogFile wraps each line in an HTML font tag coloured with the name the
    /// caller passes: "blue" for a start, "green" for success, "red" for errors.
    /// </summary>
    private bool _LogColor;
    /// <summary>
    /// Timeout in milliseconds given to createFtpRequest. It is kept so UploadFile can pass it to
    /// the asynchronous upload, where it bounds stream reads and writes and each progress wait.
    /// </summary>
    private int TimeOut;
    /// <summary>
    /// Text of the latest failure. createFtpRequest resets it to empty, failing operations
    /// overwrite it and successful ones leave it unchanged, so read it right after a call that
    /// reported failure.
    /// </summary>
    private string _ErrorStatusDescription = string.Empty;

    /// <summary>
    /// Constructores
    /// </summary>
    public ManageFTP()
    {
    }

    /// <summary>
    /// Folder under which SaveOnLogFile writes Public\File\Temp\httpLOG.log and httpLOGglb.log. One
    /// trailing backslash or slash is dropped so the log path does not get a doubled separator:
    /// "C:\site\" is stored as "C:\site". A null value throws NullReferenceException from EndsWith.
    /// </summary>
    public string pathBase
    {
        get { return this._pathBase; }
        set
        {
            if (value.EndsWith("\\") || value.EndsWith("/"))
            {
                this._pathBase = value.Substring(0, (int)value.Length - 1);
            }
            else
            {
                this._pathBase = value;
            }
        }
    }

    /// <summary>
    /// Read-only view of _ErrorStatusDescription; only this class's methods write the backing
    /// field.
    /// </summary>
    public string ErrorStatusDescription
    {
        get { return this._ErrorStatusDescription; }
    }

    /// <summary>
    /// Write-only; the value is read only inside SaveOnLogFile and handed on to ManageFTPstate by
    /// UploadFile.
    /// </summary>
    public bool LogColor
    {
        set { this._LogColor = value; }
    }

    /// <summary>
    /// Builds the request that the next operation method sends, so call it before each operation:
    /// an FtpWebRequest that has already been sent refuses a new Method, and without any call
    /// FtpRequest_ is null. UriBuilder joins scheme ftp, url as the host, an optional port and
    /// pathDirFile as the path on the server. timeOut is in milliseconds and bounds both the wait
    /// for a reply and each stream read or write. Passive mode is chosen only for the exact string
    /// "1"; any other pasv value means active mode.
    /// </summary>
    public void createFtpRequest(string url, string pathDirFile, string usr, string pwd, string port, int timeOut, string pasv)
    {
        UriBuilder builder = new UriBuilder();
        builder.Scheme = "ftp";
        builder.Host = url;
        builder.Path = pathDirFile;
        // port must not be null, because Trim runs before the null test. A blank or
        // whitespace-only port keeps the ftp default, and a non-numeric one throws FormatException
        // from Convert.ToInt32 straight to the caller.
        if (port.Trim() != "" && port.Trim() != null)
        {
             builder.Port = Convert.ToInt32(port);
        }

        // WebRequest.Create picks FtpWebRequest from the ftp scheme, so the cast holds.
        FtpRequest_ = (FtpWebRequest)WebRequest.Create(builder.Uri);
        FtpRequest_.Credentials = new NetworkCredential(usr, pwd);
        FtpRequest_.Timeout = timeOut;
        FtpRequest_.ReadWriteTimeout = timeOut;
        // Binary mode sends bytes unchanged, with no line-ending translation.
        FtpRequest_.UseBinary = true;
        if (pasv == "1")
        {
            FtpRequest_.UsePassive = true;
        }
        else
        {
            FtpRequest_.UsePassive = false;
        }
        // With KeepAlive false the control connection closes after this request, so each new
        // request connects and logs in again.
        FtpRequest_.KeepAlive = false;

        TimeOut = timeOut;
        // Clears an earlier error so ErrorStatusDescription describes only the operation that
        // follows.
        _ErrorStatusDescription = string.Empty;
    }

    /// <summary>
    /// Add data to file (Append).
    /// </summary>
    public void AppendFile()
    {
        // Only switches the request to append mode; this method sends nothing.
        FtpRequest_.Method = WebRequestMethods.Ftp.AppendFile;
    }

    /// <summary>
    /// Delete a File
    /// </summary>
    public bool DeleteFile(bool showLog)
    {
        // Returns true only when the server accepts the delete. On a WebException it returns false
        // with the reason in ErrorStatusDescription, and that error is not logged, even with
        // showLog true.
        bool risposta = false;
        FtpRequest_.Method = WebRequestMethods.Ftp.DeleteFile;
        try
        {
            if (showLog) { this.SaveOnLogFile("DELETING " + FtpRequest_.RequestUri.LocalPath, "blue"); }
            // GetResponse sends the command and waits for the reply; a refusal reply or a network
            // failure surfaces as WebException.
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            risposta = true;
            if (showLog) { this.SaveOnLogFile("File " + FtpRequest_.RequestUri.LocalPath + " deleted", "green"); }
        }
        catch (WebException ex)
        {
            // Every operation uses this reduction. A reply such as "550 File unavailable" loses
            // its code and the space and becomes "File unavailable", with CR and LF removed. A
            // reply shorter than four characters makes Substring(4) throw, so the inner catch
            // keeps the whole text. With no reply at all, as after a timeout or a failed name
            // lookup, the exception message is used.
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
        }
        return risposta;
    }

    /// <summary>
    /// Download File to Directory mentioned in the Parameter
    /// </summary>
    /// <param name="FullFileName"></param>
    /// <returns></returns>
    public bool DownloadFile(string FullFileName)
    {
        // Becomes true only after the whole server stream has been copied and both streams closed.
        bool risposta = false;

        FtpRequest_.Method = WebRequestMethods.Ftp.DownloadFile;

        //Download a File.
        bool inTry_OpenDestinationFile = false;
        // Name after the last backslash, used only in log lines. With no backslash, LastIndexOf
        // returns -1 and the whole path is used.
        string fileNameToDownload = FullFileName.Substring((int)FullFileName.LastIndexOf(@"\") + 1);
        FileStream outputStream = null;
        Stream ftpStream = null;
        
        try
        {
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            // The flag marks the local file step, so a failure while creating FullFileName is
            // reported as a local problem and not as a server reply. FileMode.Create replaces an
            // existing file of that name.
            inTry_OpenDestinationFile = true;
            outputStream = new FileStream(FullFileName, FileMode.Create, FileAccess.Write);
            inTry_OpenDestinationFile = false;

            SaveOnLogFile("DOWNLOAD starting for " + fileNameToDownload, "blue");

            Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            ftpStream = Resp.GetResponseStream();
            // Copies in 1024-byte chunks until Read returns 0, which marks the end of the server's
            // data.
            byte[] buffer = new byte[1024];
            int readCount = ftpStream.Read(buffer, 0, 1024);
            while (readCount != 0)
            {
                // Set again before each write, so any exception raised from here on inside the
                // loop is reported with the "not possible to create" message.
                inTry_OpenDestinationFile = true;
                outputStream.Write(buffer, 0, readCount);
                readCount = ftpStream.Read(buffer, 0, 1024);
            }

            outputStream.Close();
            ftpStream.Close();

            SaveOnLogFile("File " + fileNameToDownload + " downloaded in " + FullFileName, "green");            

            risposta = true;
        }
        catch (Exception exc)
        {
            // A local file that can't be created throws an I/O error, which is reported with its message.
            WebException ex = exc as WebException ?? new WebException(exc.Message);
            // Either stream may still be null, depending on where the failure happened; the empty
            // catches absorb that NullReferenceException as well as any close error.
            try { outputStream.Close(); }
            catch { }
            try { ftpStream.Close(); }
            catch { }

            // The local-file message replaces the exception text, which is not kept anywhere in
            // this case.
            if (inTry_OpenDestinationFile)
            {
                this._ErrorStatusDescription = "It's not possible to create " + FullFileName;
                SaveOnLogFile(this._ErrorStatusDescription, "red");
            }
            else
            {

                // A non-web exception wrapped above has no Response, so it falls to the branch
                // that uses its message.
                if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
                {
                    try
                    {
                        this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                    }
                    catch
                    {
                        this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                    }
                }
                else
                {
                    this._ErrorStatusDescription = ex.Message;
                }
                SaveOnLogFile(this._ErrorStatusDescription, "red");
            }
        }
        // false on any failure; a partly written local file is left in place.
        return risposta;
    }

    /// <summary>
    /// Returns the date and time a file was last modified.
    /// </summary>
    public DateTime GetDateTimestamp()
    {
        // Sends MDTM for the file in the request path.
        FtpRequest_.Method = WebRequestMethods.Ftp.GetDateTimestamp;

        //the date and time a file was last modified
        DateTime dataFile = new DateTime();
        try
        {
            // Only WebException is caught here. A reply with fewer than fourteen characters after
            // the code, or with non-digits, throws from Substring or ParseExact and reaches the
            // caller.
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            string dataFileAppoggio_yyyyMMddHHmmss = Resp.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
            // MDTM answers with "yyyyMMddHHmmss" after the code. Example: "213 20090226110200"
            // becomes "26/02/2009 11.02.00", which is read with that pattern whatever the culture.
            // On failure the result stays DateTime.MinValue.
            dataFileAppoggio_yyyyMMddHHmmss = dataFileAppoggio_yyyyMMddHHmmss.Substring(6, 2) + "/" + dataFileAppoggio_yyyyMMddHHmmss.Substring(4, 2) + "/" +
                                              dataFileAppoggio_yyyyMMddHHmmss.Substring(0, 4) + " " + dataFileAppoggio_yyyyMMddHHmmss.Substring(8, 2) + "." + dataFileAppoggio_yyyyMMddHHmmss.Substring(10, 2) + "." +
                                              dataFileAppoggio_yyyyMMddHHmmss.Substring(12, 2);
            dataFile = DateTime.ParseExact(dataFileAppoggio_yyyyMMddHHmmss, "dd/MM/yyyy HH.mm.ss", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            this.SaveOnLogFile(this._ErrorStatusDescription, "red");
        }
        return dataFile;
    }

    /// <summary>
    /// Determines the size, in bytes, of a specified file.
    /// </summary>
    public long GetFileSize()
    {
        // Sends SIZE; the reply carries the byte count after the code.
        FtpRequest_.Method = WebRequestMethods.Ftp.GetFileSize;
        
        // the size, in bytes, of a specified file
        long risposta = -1;
        try
        {
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            // A reply "213 1048576" becomes 1048576. Only WebException is caught, so a reply that
            // is not a number throws FormatException to the caller. -1 signals failure, since no
            // real size is negative.
            risposta = Int64.Parse(Resp.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", ""));
        }
        catch (WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            this.SaveOnLogFile(this._ErrorStatusDescription, "red");
        }
        return risposta;
    }

    /// <summary>
    /// Returns string array containing file/directory listing for the directory Request in FTP site
    /// </summary>
    public string[] ListDirectory(bool showLog)
    {
        // One slot, so the catch can store an empty string at index 0; the success path replaces
        // the whole array.
        string[] risposta = new string[1];
        FtpRequest_.Method = WebRequestMethods.Ftp.ListDirectory;

        StreamReader reader = null;
        try
        {
            FtpWebResponse response = (FtpWebResponse)FtpRequest_.GetResponse();
            // Names are decoded with Encoding.Default. In the split that follows, CR and LF are
            // separate separators and empty pieces are dropped, so "a.txt\r\nb.txt\r\n" gives
            // ["a.txt", "b.txt"]. An empty directory gives an empty array, unlike the one-element
            // array of the failure case.
            reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);
            // NLST returns one name per line, ended by CR LF. On failure the result is a single
            // empty string, never null.
            risposta = (reader.ReadToEnd()).Split(new char[] { (Char)13, (Char)10 }, StringSplitOptions.RemoveEmptyEntries);
            reader.Close();

            if (showLog) { SaveOnLogFile("List Directory Ok", "green"); }
        }
        catch (WebException ex)
        {
            // reader is null when GetResponse failed; the empty catch absorbs that.
            try { reader.Close(); }
            catch { }
            risposta[0] = "";
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            if (showLog) { this.SaveOnLogFile(this._ErrorStatusDescription, "red"); }
        }

        return risposta;
    }

    /// <summary>
    /// Returns string array containing file/directory listing for the directory Request in FTP site along with Details
    /// </summary>
    public string[] ListDirectoryDetails(bool fullName, bool AddPath, bool showLog)
    {
        // Same one-slot fallback as ListDirectory.
        string[] risposta = new string[1];
        FtpRequest_.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

        StreamReader reader = null;
        try
        {
            FtpWebResponse response = (FtpWebResponse)FtpRequest_.GetResponse();
            reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);
            string appoggio_risposta = reader.ReadToEnd();
            
            // The split is on LF only. Each line keeps its trailing CR, and text ending in LF
            // leaves a final empty entry: "a\r\nb\r\n" gives ["a\r", "b\r", ""]. FileListDirectory
            // removes both. With fullName false, these raw lines are returned unchanged.
            risposta = appoggio_risposta.Split((Char)10); //10 line feed
            reader.Close();

            //è un aggiunta
            if (fullName)
            {
                //Ex:ftp://192.168.0.50/fileProva.txt
                //pathRequest_LocalPath="/fileProva.txt              (DOVE C'E' IL FILE)
                //pathDirectorioDoveSiTrovanoIFile="/"
                string pathRequest_LocalPath = FtpRequest_.RequestUri.LocalPath;
                
                // Prefix set in front of each name. It is the request's directory path ending in
                // one slash, or nothing when AddPath is false, so with fullName true and AddPath
                // false the lines come back unchanged. LocalPath "/pub" and "/pub/" both give
                // "/pub/", and "/" gives "/".
                string pathDirectorioDoveSiTrovanoIFile;
                if (AddPath) 
                {
                    if (pathRequest_LocalPath.EndsWith("\\") || pathRequest_LocalPath.EndsWith("/"))
                    {
                        pathDirectorioDoveSiTrovanoIFile = pathRequest_LocalPath.Substring(0, pathRequest_LocalPath.Length - 1) + "/"; //lo stesso
                    }
                    else
                    {
                        pathDirectorioDoveSiTrovanoIFile = pathRequest_LocalPath + "/";
                    }
                }
                else
                {
                    pathDirectorioDoveSiTrovanoIFile = "";
                }

                // Matches a Unix long-listing mode field such as "drwxr-xr-x": a type character of
                // -, d or l, then nine characters that are each -, r, w or x. It is applied to
                // exactly the first ten characters, and the ten one-character groups ending at $
                // must cover all of them, so it acts as a whole-field test.
                Regex checkStringaCheArriva = new Regex(@"(\-|d|l)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)$");
                for (int i = 0; i < risposta.Length; i++)
                {
                    // Lines under 55 characters never take the Unix path. A shorter line is
                    // changed only when it is a non-Unix line of at least 39 characters, so short
                    // Unix entries get no prefix, and lines such as "total 4" or the final empty
                    // entry pass through untouched.
                    if (risposta[i].Length >= 55)
                    {
                        if (checkStringaCheArriva.Match(risposta[i].Substring(0, 10)).Success)
                        {
                            int spazioDove_NomeFileInizia = -1;
                            int appoggio_numSpaziINTestazioneTrovati = 0;
                            // Counts the starts of whitespace-separated tokens, where a start is a
                            // non-blank character at index 0 or after a blank. The loop stops on
                            // the ninth token, which in a Unix listing follows mode, links, owner,
                            // group, size, month, day and time or year. Everything from there to
                            // the end of the line is the name, so names that contain spaces stay
                            // whole.
                            for (int j = 0; j < risposta[i].Length; j++)
                            {

                                if (risposta[i][j].ToString().Trim() != string.Empty)
                                {
                                    int spazioPrimaSQ = j - 1;
                                    if (spazioPrimaSQ != -1)
                                    {
                                        if (risposta[i][spazioPrimaSQ].ToString().Trim() == string.Empty)
                                        {
                                            appoggio_numSpaziINTestazioneTrovati++;
                                        }
                                    }
                                    else
                                    {
                                        appoggio_numSpaziINTestazioneTrovati++;
                                    }
                                }

                                // Checked after every character, so the loop stops on the first
                                // character of the ninth token.
                                if (appoggio_numSpaziINTestazioneTrovati == 9)
                                {
                                    spazioDove_NomeFileInizia = j;
                                    break;
                                }
                            }

                            // With fewer than nine tokens the index stays -1, and column 55 is
                            // used instead.
                            if (spazioDove_NomeFileInizia != -1)
                            {
                                risposta[i] = risposta[i].Insert(spazioDove_NomeFileInizia, pathDirectorioDoveSiTrovanoIFile);
                            }
                            else
                            {
                                risposta[i] = risposta[i].Insert(55, pathDirectorioDoveSiTrovanoIFile);
                            }
                            //0rw-rw-rw-   1 ftp      ftp             0 Dec 14 23:53 Nuova Cartella 2
                        }
                        else
                        {
                            //02/26/2009  11:02 AM    <DIR>          04.03.09
                            risposta[i] = risposta[i].Insert(39, pathDirectorioDoveSiTrovanoIFile);
                        }
                    }
                    else if (risposta[i].Length >= 39 && !checkStringaCheArriva.Match(risposta[i].Substring(0, 10)).Success)
                    {
                        // DOS-style lines put the name at column 39: the date, the time, the AM/PM
                        // marker and the <DIR> or size field fill columns 0 to 38. This branch
                        // covers such lines of 39 to 54 characters; longer ones are handled in the
                        // else above.
                        risposta[i] = risposta[i].Insert(39, pathDirectorioDoveSiTrovanoIFile);
                    }
                }
            }
        }
        catch (WebException ex)
        {
            // reader is null when GetResponse failed; the empty catch absorbs that.
            try { reader.Close(); }
            catch { }
            risposta[0] = "";
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            if (showLog) { this.SaveOnLogFile(this._ErrorStatusDescription, "red"); }
        }
        // Raw or prefixed lines on success; a single empty string on failure.
        return risposta;
    }

    /// <summary>
    /// Returns string array containing file/directory listing for the directory Request in FTP site along with Details
    /// </summary>
    public DirFileList FileListDirectory(bool fullName, bool AddPath, bool showLog)
    {
        // The struct's arrays stay null until they are sized below.
        DirFileList risposta = new DirFileList();

        // When fullName and AddPath are true, the lines already carry the path prefix, and Name
        // then includes it. The prefix was inserted exactly where the name starts, and the token
        // count or column 39 finds that same start again here. A failed listing returns one empty
        // string, which gives two empty arrays.
        string[] appoggiorisposta = this.ListDirectoryDetails(fullName, AddPath, showLog);
        int aggiunto = 0;
        // Counts non-blank lines to size both arrays. Trim also removes the CR left by the LF
        // split, so a lone "\r" is not counted.
        for (int i = 0; i < appoggiorisposta.Length; i++)
        {
            if (appoggiorisposta[i].Trim() != "")
            {
                aggiunto += 1;
            }
        }
        risposta.DirFile = new string[aggiunto];
        risposta.Name = new string[aggiunto];

        Regex checkStringaCheArriva = new Regex(@"(\-|d|l)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)(\-|r|w|x)$");
        // Restarts at -1 so each pre-increment fills the next slot from index 0. A counted line
        // that fits no branch below, such as "total 4" or a Unix line under 55 characters, fills
        // no slot, so trailing entries of both arrays can stay null and callers should skip null
        // names.
        aggiunto = -1;
        for (int i = 0; i < appoggiorisposta.Length; i++)
        {
            if (appoggiorisposta[i].Trim() != "")
            {
                if (appoggiorisposta[i].Length >= 55)
                {
                    if (checkStringaCheArriva.Match(appoggiorisposta[i].Substring(0, 10)).Success)
                    {
                        int spazioDove_NomeFileInizia = -1;
                        int appoggio_numSpaziINTestazioneTrovati = 0;
                        for (int j = 0; j < appoggiorisposta[i].Length; j++)
                        {

                            char c = appoggiorisposta[i][j];
                            if (c.ToString().Trim() != string.Empty)
                            {
                                int spazioPrimaSQ = j - 1;
                                if (spazioPrimaSQ != -1)
                                {
                                    if (appoggiorisposta[i][spazioPrimaSQ].ToString().Trim() == string.Empty)
                                    {
                                        appoggio_numSpaziINTestazioneTrovati++;
                                    }
                                }
                                else
                                {
                                    appoggio_numSpaziINTestazioneTrovati++;
                                }
                            }

                            if (appoggio_numSpaziINTestazioneTrovati == 9)
                            {
                                spazioDove_NomeFileInizia = j;
                                break;
                            }
                        }

                        // The first character sets the kind: "d" for a directory, and "-" or "l"
                        // for a regular file or symbolic link, both recorded as "f".
                        if (appoggiorisposta[i].StartsWith("d"))
                        {
                            aggiunto += 1;
                            risposta.DirFile[aggiunto] = "d";
                            if (spazioDove_NomeFileInizia != -1)
                            {
                                // Replace strips the CR left at the end of the line by the LF
                                // split.
                                risposta.Name[aggiunto] = appoggiorisposta[i].Substring(spazioDove_NomeFileInizia).Replace("\r", "");
                            }
                            else
                            {
                                risposta.Name[aggiunto] = appoggiorisposta[i].Substring(55).Replace("\r", "");
                            }
                            //0rw-rw-rw-   1 ftp      ftp             0 Dec 14 23:53 Nuova Cartella 2
                        }
                        else if (appoggiorisposta[i].StartsWith("-") || appoggiorisposta[i].StartsWith("l"))
                        {
                            aggiunto += 1;
                            risposta.DirFile[aggiunto] = "f";
                            if (spazioDove_NomeFileInizia != -1)
                            {
                                risposta.Name[aggiunto] = appoggiorisposta[i].Substring(spazioDove_NomeFileInizia).Replace("\r", "");
                            }
                            else
                            {
                                risposta.Name[aggiunto] = appoggiorisposta[i].Substring(55).Replace("\r", "");
                            }
                            //-rw-rw-rw-   1 ftp      ftp             0 Dec 14 23:53 nuovo.txt
                        }
                    }
                    else
                    {
                        // For a DOS line, the item is a directory whenever "<DIR>" appears
                        // anywhere in the line and a file otherwise; the name is everything from
                        // column 39.
                        if (appoggiorisposta[i].IndexOf("<DIR>") > -1) //cartella
                        {
                            aggiunto += 1;
                            risposta.DirFile[aggiunto] = "d";
                            risposta.Name[aggiunto] = appoggiorisposta[i].Substring(39).Replace("\r", "");
                            //02/26/2009  11:02 AM    <DIR>          04.03.09
                        }
                        else //file
                        {
                            aggiunto += 1;
                            risposta.DirFile[aggiunto] = "f";
                            risposta.Name[aggiunto] = appoggiorisposta[i].Substring(39).Replace("\r", "");
                        }
                    }
                }
                else if (appoggiorisposta[i].Length >= 39 && !checkStringaCheArriva.Match(appoggiorisposta[i].Substring(0, 10)).Success)
                {
                    // Same DOS handling for lines of 39 to 54 characters.
                    if (appoggiorisposta[i].IndexOf("<DIR>") > -1) //cartella
                    {
                        aggiunto += 1;
                        risposta.DirFile[aggiunto] = "d";
                        risposta.Name[aggiunto] = appoggiorisposta[i].Substring(39).Replace("\r", "");
                    }
                    else //file
                    {
                        aggiunto += 1;
                        risposta.DirFile[aggiunto] = "f";
                        risposta.Name[aggiunto] = appoggiorisposta[i].Substring(39).Replace("\r", "");
                    }
                }
            }
        }
        return risposta;
    }

    /// <summary>
    /// Create a New Directory on FTP Server
    /// </summary>
    public bool MakeDirectory(bool showLog, bool catchLog)
    {
        // showLog controls the start and success lines, and catchLog controls the error line, so
        // either can be logged without the other.
        bool risposta = false;
        FtpRequest_.Method = WebRequestMethods.Ftp.MakeDirectory;
        try
        {
            if (showLog) { this.SaveOnLogFile("MAKING " + FtpRequest_.RequestUri.LocalPath, "blue"); }
            FtpWebResponse response = (FtpWebResponse)FtpRequest_.GetResponse();
            if (showLog) { this.SaveOnLogFile(FtpRequest_.RequestUri.LocalPath + " created", "green"); }
            risposta = true;
        }
        catch (WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            if (catchLog) { this.SaveOnLogFile(this._ErrorStatusDescription, "red"); }
        }
        return risposta;
    }

    /// <summary>
    /// Resource information.
    /// </summary>
    public string PrintWorkingDirectory(bool showLog)
    {
        string risposta = string.Empty;
        FtpRequest_.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
        try
        {
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            // Returns the reply text after its three-digit code, with CR and LF removed; the
            // string stays empty on failure.
            risposta = Resp.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
        }
        catch(WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            if (showLog) { this.SaveOnLogFile(this._ErrorStatusDescription, "red"); }
        }
        return risposta;
    }

    /// <summary>
    /// Remove directory from an FTP server.
    /// </summary>
    public bool RemoveDirectory(bool showLog)
    {
        // As in DeleteFile, a failure sets ErrorStatusDescription but is not logged.
        bool risposta = false;
        FtpRequest_.Method = WebRequestMethods.Ftp.RemoveDirectory;
        try
        {
            if (showLog) { this.SaveOnLogFile("REMOVING " + FtpRequest_.RequestUri.LocalPath, "blue"); }
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            if (showLog) { this.SaveOnLogFile(FtpRequest_.RequestUri.LocalPath + " removed", "green"); }
            risposta = true;
        }
        catch (WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
        }
        return risposta;
    }

    /// <summary>
    /// Rename a file or directory.
    /// </summary>
    public bool Rename(string FileName)
    {
        bool risposta = false;
        FtpRequest_.Method = WebRequestMethods.Ftp.Rename;
        try
        {
            // Directory part of the current path, up to and including the last slash:
            // "/pub/old.txt" gives "/pub/". It is used only in the log lines; RenameTo gets
            // FileName exactly as passed.
            string daPath_nonRenamedFileName = FtpRequest_.RequestUri.LocalPath.Substring(0, FtpRequest_.RequestUri.LocalPath.LastIndexOf("/") + 1);
            this.SaveOnLogFile("RENAMING file " + FtpRequest_.RequestUri.LocalPath + " in " + daPath_nonRenamedFileName + FileName, "blue");
            FtpRequest_.RenameTo = FileName;
            FtpWebResponse Resp = (FtpWebResponse)FtpRequest_.GetResponse();
            SaveOnLogFile("File renamed in " + daPath_nonRenamedFileName + FileName, "green");
            risposta = true;
        }
        catch(WebException ex)
        {
            if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
            {
                try
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                }
                catch
                {
                    this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                }
            }
            else
            {
                this._ErrorStatusDescription = ex.Message;
            }
            this.SaveOnLogFile(this._ErrorStatusDescription, "red");
        }
        return risposta;
    }

    /// <summary>
    /// Upload a File.
    /// </summary>
    public bool UploadFile(string FullFileName, bool asincrono)
    {
        bool risposta = false;
        FtpRequest_.Method = WebRequestMethods.Ftp.UploadFile;

        // asincrono selects the callback-based upload in ManageFTPstate. That object gets its own
        // copy of the log settings and timeout, because its log calls and stream timeouts read its
        // own fields.
        if (asincrono)
        {
            ManageFTPstate state = new ManageFTPstate();
            state.pathBase = this.pathBase;
            state.LogColor = this._LogColor;
            state.timeOut = this.TimeOut;
            risposta = state.AsynchronousUpload(FtpRequest_, FullFileName);
            if (!risposta)
            {
                // StatusDescription here returns the text that AsynchronousUpload or one of its
                // callbacks stored, for example "Error getting response.".
                this._ErrorStatusDescription = state.StatusDescription;
            }
        }
        else
        {
            // Starts true so that any failure up to the end of the local read is reported as an
            // unreadable local file.
            bool inTry_OpenFile = true;
            FileInfo fileInfo = new FileInfo(FullFileName);
            string fileName = FullFileName.Substring((int)FullFileName.LastIndexOf(@"\") + 1);

            FileStream fileStream = null;
            Stream requestStream = null;

            try
            {
                // The whole file is held in memory before sending. A file too big for one byte
                // array fails here and is reported as unreadable.
                byte[] fileContents = new byte[fileInfo.Length]; //Read the file to be written to the FTP server upload stream

                fileStream = fileInfo.OpenRead();
                fileStream.Read(fileContents, 0, Convert.ToInt32(fileInfo.Length));
                fileStream.Close();
                inTry_OpenFile = false;

                SaveOnLogFile("UPLOAD starting for " + fileName, "blue");

                // The data connection opens only here, after the local file has been read and
                // closed.
                requestStream = FtpRequest_.GetRequestStream(); //Open the file and copy it to the FTP server upload stream
                requestStream.Write(fileContents, 0, fileContents.Length);
                requestStream.Close();

                SaveOnLogFile("File " + fileName + " uploaded in " + FullFileName, "green");
                risposta = true;
            }
            catch (Exception exc)
            {
                // A local file that can't be read throws an I/O error, which is reported with its message.
                WebException ex = exc as WebException ?? new WebException(exc.Message);
                // Either stream may still be null; the empty catches absorb that as well as any
                // close error.
                try { fileStream.Close(); }
                catch { }
                try { requestStream.Close(); }
                catch { }

                if (inTry_OpenFile)
                {
                    this._ErrorStatusDescription = "It's not possible to read " + FullFileName;
                    SaveOnLogFile(this._ErrorStatusDescription, "red");
                }
                else
                {
                    if (ex.Response != null && ((FtpWebResponse)ex.Response).StatusDescription != "" && ((FtpWebResponse)ex.Response).StatusDescription != null && ((FtpWebResponse)ex.Response).StatusDescription != string.Empty)
                    {
                        try
                        {
                            this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                        }
                        catch
                        {
                            this._ErrorStatusDescription = ((FtpWebResponse)ex.Response).StatusDescription.Replace("\n", "").Replace("\r", "");
                        }
                    }
                    else
                    {
                        this._ErrorStatusDescription = ex.Message;
                    }
                    SaveOnLogFile(this._ErrorStatusDescription, "red");
                }
            }
        }
        return risposta;
    }

    /// <summary>
    /// Upload a File.
    /// </summary>
    public void UploadFileWithUniqueName()
    {
        FtpRequest_.Method = WebRequestMethods.Ftp.UploadFileWithUniqueName;
    }

    /// <summary>
    /// Each line is "timestamp - text", ended by a single "\n", with the timestamp as
    /// day/month/year and 24-hour time; "/" and ":" in that format become the current culture's
    /// separators. The same line is appended to both httpLOG.log and httpLOGglb.log. Each write has
    /// its own empty catch, so a missing Temp folder or a locked file neither stops the FTP
    /// operation nor blocks the other write. If pathBase was never set it is null, and the path
    /// then starts with a backslash, at the root of the current drive.
    /// </summary>
    public void SaveOnLogFile(string strValue, string color)
    {
        string LogPath = this.pathBase + "\\Public\\File\\Temp\\httpLOG.log";
        string LogPathGlb = this.pathBase + "\\Public\\File\\Temp\\httpLOGglb.log";

        string appoggio = string.Empty;

        #region CODICE SCRITTO PER LA SCRITTURA SUL FILE DI LOG
        if (_LogColor)
        {
            appoggio = "<font color=\"" + color + "\">" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "</font>\n";
        }
        else
        {
            appoggio = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "\n";
        }

        try { System.IO.File.AppendAllText(LogPath, appoggio); }
        catch{}

        try { System.IO.File.AppendAllText(LogPathGlb, appoggio); }
        catch { }
        #endregion
    }

    #region ULTIME CLASSI
    /// <summary>
    /// Holds the state of a callback
    /// </summary>
    public class ManageFTPstate
    {
        /// <summary>
        /// Manual-reset event, created unsignalled. A callback sets it once the upload ends,
        /// whether it succeeded or not, and it stays set, so every later WaitOne returns at once.
        /// </summary>
        private ManualResetEvent wait;
        private FtpWebRequest request;
        private string fileName;
        /// <summary>
        /// File name without its folder, set in AsynchronousUpload and used in the callbacks'
        /// progress lines; both run on the same instance.
        /// </summary>
        private string fileNameNoPath;
        /// <summary>
        /// Byte counters written by EndGetStreamCallback and polled by AsynchronousUpload.
        /// long.MinValue means "not yet known"; the saved counter starts one higher so the first
        /// comparison in the wait loop cannot match.
        /// </summary>
        private long _currentUploadFileSize = long.MinValue;
        private long _savedUploadFileSize = long.MinValue + 1;
        private long _totalUploadFileSize = long.MinValue;
        /// <summary>
        /// Non-null when either callback failed; AsynchronousUpload checks it to pick the result.
        /// </summary>
        private Exception operationException = null;
        /// <summary>
        /// Backs StatusDescription. On the instance passed to the callbacks it holds the raw server
        /// reply. On the instance UploadFile created it holds the trimmed outcome text written by
        /// AsynchronousUpload or by a callback.
        /// </summary>
        private string status;
        private bool _LogColor;
        private string _pathBase;
        /// <summary>
        /// Milliseconds, used for the data stream timeouts and for each wait in the polling loop.
        /// </summary>
        private int _timeOut;

        public ManageFTPstate()
        {
            wait = new ManualResetEvent(false);
        }

        public ManualResetEvent OperationComplete
        {
            get { return wait; }
        }

        public FtpWebRequest Request
        {
            get { return request; }
            set { request = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Exception OperationException
        {
            get { return operationException; }
            set { operationException = value; }
        }

        public string StatusDescription
        {
            get { return status; }
            set { status = value; }
        }

        public bool LogColor
        {
            set { this._LogColor = value; }
        }

        /// <summary>
        /// Same trimming of one trailing separator as ManageFTP.pathBase.
        /// </summary>
        public string pathBase
        {
            get { return this._pathBase; }
            set
            {
                if (value.EndsWith("\\") || value.EndsWith("/"))
                {
                    this._pathBase = value.Substring(0, (int)value.Length - 1);
                }
                else
                {
                    this._pathBase = value;
                }
            }
        }

        public int timeOut
        {
            set { this._timeOut = value; }
        }

        /// <summary>
        /// Works with two instances. This one, set up by UploadFile, supplies the callback methods,
        /// so the timeout, counters, log settings and status come from it. A new state object
        /// carries the request, the file path and the completion event to those callbacks through
        /// AsyncState. Returns true when the server's final reply arrives without error, false
        /// otherwise.
        /// </summary>
        public bool AsynchronousUpload(FtpWebRequest request, string FullFileName)
        {
            bool risposta = false;

            try
            {
                ManageFTPstate state = new ManageFTPstate();
                request.Method = WebRequestMethods.Ftp.UploadFile;
                state.Request = request;
                state.FileName = FullFileName;
                ManualResetEvent waitObject = state.OperationComplete;
                // BeginGetRequestStream returns at once; EndGetStreamCallback runs once the
                // connection is ready and copies the file.
                request.BeginGetRequestStream(new AsyncCallback(EndGetStreamCallback), state);

                string fileNameToUpload = string.Empty;
                try
                {
                    // Name after the last backslash, kept for the callbacks' progress lines.
                    fileNameToUpload = FullFileName.Substring((int)FullFileName.LastIndexOf(@"\") + 1);
                    this.fileNameNoPath = fileNameToUpload;
                }
                catch { }

                SaveOnLogFile("UPLOAD starting for " + fileNameToUpload, "blue");

                // Polls while the total is unknown or the copy is incomplete, waiting up to
                // _timeOut milliseconds per pass, and leaves as soon as a pass sees no change in
                // the byte count. Both counters start at long.MinValue and the saved one one
                // higher, so the first pass stores MinValue and waits. If copying has not begun by
                // the second pass, it sees the same value and leaves. Once the event is set, waits
                // return at once, so the loop ends after the next pass without progress.
                while ((_currentUploadFileSize != _totalUploadFileSize) || (_totalUploadFileSize == long.MinValue))
                {
                    if (_savedUploadFileSize == _currentUploadFileSize) { break; }

                    _savedUploadFileSize = _currentUploadFileSize;
                    waitObject.WaitOne(_timeOut, true);
                }
                // l'esito lo danno i callback (risposta del server o errore, anche di login): li si aspetta
                waitObject.WaitOne();

                // On failure the state object's StatusDescription stays null, because only a
                // successful reply sets it. The block below is then skipped, and status keeps the
                // callback's message, such as "Could not get the request stream.".
                if (state.OperationException != null)
                {
                    try
                    {
                        if (state.StatusDescription != null && state.StatusDescription != "" && state.StatusDescription != string.Empty && state.StatusDescription.Length >= 4)
                        {
                            status = state.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                            SaveOnLogFile(state.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", ""), "red");
                        }
                    }
                    catch
                    {
                        status = state.StatusDescription.Replace("\n", "").Replace("\r", "");
                        SaveOnLogFile(state.StatusDescription.Replace("\n", "").Replace("\r", ""), "red");
                    }
                    risposta = false;
                }
                else
                {
                    try
                    {
                        // On success, a reply such as "226 Transfer complete." is logged and
                        // stored as "Transfer complete.".
                        if (state.StatusDescription != null && state.StatusDescription != "" && state.StatusDescription != string.Empty && state.StatusDescription.Length >= 4)
                        {
                            SaveOnLogFile(String.Format("The operation completed - {0}", state.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "")), "green");
                            status = state.StatusDescription.Substring(4).Replace("\n", "").Replace("\r", "");
                        }
                    }
                    catch
                    {
                        SaveOnLogFile(String.Format("The operation completed - {0}", state.StatusDescription.Replace("\n", "").Replace("\r", "")), "green");
                        status = state.StatusDescription.Replace("\n", "").Replace("\r", "");
                    }
                    risposta = true;
                }
            }
            catch { }

            // Stays false when any step above threw, for example BeginGetRequestStream. status may
            // then still be null, and UploadFile copies that into ErrorStatusDescription.
            return risposta;
        }

        /// <summary>
        /// Runs on this instance, so the counters and log settings are the uploader's, while the
        /// request and path come from the state object in AsyncState. It copies the file and then
        /// asks for the server's reply. On any failure it records the exception and sets the event
        /// itself, so the waiting thread wakes.
        /// </summary>
        private void EndGetStreamCallback(IAsyncResult ar)
        {
            ManageFTPstate state = (ManageFTPstate)ar.AsyncState;
            Stream requestStream = null;
            FileStream stream = null;
            try
            {
                int appoggioNuovo = 0;

                requestStream = state.Request.EndGetRequestStream(ar);
                // Each read or write on the data stream may block for at most _timeOut
                // milliseconds.
                requestStream.ReadTimeout = _timeOut;
                requestStream.WriteTimeout = _timeOut;
                byte[] buffer = new byte[2 * 1024]; //Copy the contents of the file to the request stream.

                int bytesRead = 0;
                int readersizeBytes = 0;
                stream = File.OpenRead(state.FileName);
                long totalByteSentToTheRequestStreamToUploadOnFtp_be_Read = stream.Length;
                // Publishing the total lets the wait loop in AsynchronousUpload tell when the copy
                // is complete.
                _totalUploadFileSize = totalByteSentToTheRequestStreamToUploadOnFtp_be_Read;
                _currentUploadFileSize = long.MinValue;
                // The final pass reads 0 bytes, writes nothing and ends the loop.
                do
                {
                    readersizeBytes = stream.Read(buffer, 0, 2 * 1024);
                    requestStream.Write(buffer, 0, readersizeBytes);
                    bytesRead += readersizeBytes;
                    _currentUploadFileSize = bytesRead; 

                    // Logs progress each time the running total is an exact multiple of 1048576
                    // bytes, that is, every 512 full buffers. The percentage uses integer division
                    // before rounding: 1048576 of 3000000 bytes gives 104857600 / 3000000 = 34,
                    // logged as "34%". An empty file reaches this check with 0 and logs "0%"
                    // through the zero-size branch.
                    if (Math.IEEERemainder(bytesRead, 1048576) == 0) //un mega
                    {
                        appoggioNuovo = bytesRead;
                        if (totalByteSentToTheRequestStreamToUploadOnFtp_be_Read != 0)
                        {
                            SaveOnLogFile(String.Format("Writing {0} to the " + fileNameNoPath, Math.Round((decimal)(((long)bytesRead * 100) / totalByteSentToTheRequestStreamToUploadOnFtp_be_Read)) + "%"), "green");    
                        }
                        else
                        {
                            SaveOnLogFile(String.Format("Writing {0} to the " + fileNameNoPath, "0%"), "green");
                        }
                    }
                } while (readersizeBytes != 0);

                // Logs the final percentage when the last milestone was not the end. For 3000000
                // bytes the milestones are 1048576 and 2097152, so "100%" is logged here.
                if (appoggioNuovo != bytesRead)
                {
                    if (totalByteSentToTheRequestStreamToUploadOnFtp_be_Read != 0)
                    {
                        SaveOnLogFile(String.Format("Writing {0} to the " + fileNameNoPath, Math.Round((decimal)(((long)bytesRead * 100) / totalByteSentToTheRequestStreamToUploadOnFtp_be_Read)) + "%"), "green");
                    }
                    else
                    {
                        SaveOnLogFile(String.Format("Writing {0} to the " + fileNameNoPath, "0%"), "green");
                    }
                }

                // Closing the request stream ends the data transfer; only then is the reply
                // requested, through EndGetResponseCallback.
                requestStream.Close();
                stream.Close();
                state.Request.BeginGetResponse(new AsyncCallback(EndGetResponseCallback), state);
            }
            catch (Exception e)
            {
                // Either stream may still be null; the empty catches absorb that as well as any
                // close error.
                try { requestStream.Close(); }
                catch { }

                try { stream.Close(); }
                catch { }

                SaveOnLogFile("Could not get the request stream.", "red");
                status = "Could not get the request stream.";
                state.OperationException = e;
                state.OperationComplete.Set();
            }
        }

        /// <summary>
        /// Receives the server's final reply. On success the raw StatusDescription goes to the
        /// state object before the event is set, so AsynchronousUpload sees it as soon as WaitOne
        /// returns. On failure only the exception is stored.
        /// </summary>
        private void EndGetResponseCallback(IAsyncResult ar)
        {
            ManageFTPstate state = (ManageFTPstate)ar.AsyncState;
            FtpWebResponse response = null;
            try
            {
                response = (FtpWebResponse)state.Request.EndGetResponse(ar);
                response.Close();
                state.StatusDescription = response.StatusDescription;
                //Signal the main application thread that the operation is complete.
                state.OperationComplete.Set();
            }
            catch (Exception e)
            {
                SaveOnLogFile("Error getting response.", "red");
                status = "Error getting response.";

                //Return exception to main application thread.
                state.OperationException = e;

                //Signal the main application thread that the operation is complete.
                state.OperationComplete.Set();
            }
        }

        /// <summary>
        /// Same format and targets as ManageFTP.SaveOnLogFile, but reads this instance's pathBase
        /// and _LogColor, which UploadFile copies in.
        /// </summary>
        public void SaveOnLogFile(string strValue, string color)
        {
            string LogPath = this.pathBase + "\\Public\\File\\Temp\\httpLOG.log";
            string LogPathGlb = this.pathBase + "\\Public\\File\\Temp\\httpLOGglb.log";

            string appoggio = string.Empty;

            #region CODICE SCRITTO PER LA SCRITTURA SUL FILE DI LOG
            if (this._LogColor)
            {
                appoggio = "<font color=\"" + color + "\">" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "</font>\n";
            }
            else
            {
                appoggio = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + strValue + "\n";
            }

            try { System.IO.File.AppendAllText(LogPath, appoggio); }
            catch { }

            try { System.IO.File.AppendAllText(LogPathGlb, appoggio); }
            catch { }
            #endregion
        }
    }
    #endregion

    /// <summary>
    /// Items List Struct
    /// </summary>
    public struct DirFileList
    {
        /// <summary>
        /// One entry per listed item: "d" for a directory and "f" for a file or link, at the same
        /// index as Name.
        /// </summary>
        public string[] DirFile;
        /// <summary>
        /// Item name, including the path prefix when the listing was requested with fullName and
        /// AddPath; null for any slot no line filled.
        /// </summary>
        public string[] Name;
    }
}
