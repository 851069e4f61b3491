/// <summary>
/// Appends one timestamped line per call to a log file in the directory set through LogPath,
/// creating the directory and file if needed. Logging is skipped while LogPath is empty, and any
/// error while writing is swallowed, so a call never throws to its caller. Two private helpers turn
/// a string into Base64 Rijndael ciphertext and back, using fixed key and IV constants.
/// </summary>
public class ManageLog
{
    //Private
    private const string strChiave1 = "KEY_PLACEHOLDER_0000000000000000";
    private const string strChiave2 = "IV_PLACEHOLDER_00000000000000000";

    /// <summary>
    /// Empty means logging is off; WriteLine checks this before touching the file system.
    /// </summary>
    private string strLogPath = string.Empty;

    //Public
    public ManageLog()
    {
    }
    public string LogPath
    {
        get
        {
            return strLogPath;
        }
        set
        {
            strLogPath = value;
        }
    }
    public void WriteLine(string FormName, string RoutineName, string ErrorString)
    {
        if (strLogPath == string.Empty)
        {
            return;
        }
        try
        {
            if (!System.IO.Directory.Exists(strLogPath)) {
                System.IO.Directory.CreateDirectory(strLogPath);
            }
            // The file name is joined with a backslash, so the path assumes Windows-style
            // separators.
            if (!System.IO.File.Exists(strLogPath + @"\SymeZaLog.log"))
            {
                System.IO.File.CreateText(strLogPath + @"\SymeZaLog.log").Dispose();
            }
            // Append mode positions each write at the end of the file, keeping earlier entries.
            System.IO.FileStream oFileStream = new System.IO.FileStream(strLogPath + @"\SymeZaLog.log", System.IO.FileMode.Append, System.IO.FileAccess.Write);
            System.IO.StreamWriter oStreamWriter = new System.IO.StreamWriter(oFileStream);
            // Each entry is the local time, form, routine and message, joined by " - ".
            oStreamWriter.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " - " + FormName + " - " + RoutineName + " - " + ErrorString);
            oStreamWriter.Close();
            oStreamWriter.Dispose();
            oFileStream.Dispose();
        }
        catch (System.Exception ex)
        {
            // The message is only read into a local, so the exception goes no further.
            string strErrorMessage = ex.Message;
        }
    }
    private string Encode(string EncodeString)
    {
        System.Security.Cryptography.RijndaelManaged rijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
        // A 256-bit block size is Rijndael beyond AES, so the ASCII bytes of each constant must
        // number exactly 32 to fit the key and IV.
        rijndaelCipher.KeySize = 256;
        rijndaelCipher.BlockSize = 256;
        rijndaelCipher.Key = System.Text.Encoding.ASCII.GetBytes(strChiave1);
        rijndaelCipher.IV = System.Text.Encoding.ASCII.GetBytes(strChiave2);
        // Convert the plaintext string to a byte array.
        byte[] plainText = System.Text.Encoding.UTF8.GetBytes(EncodeString);

        // Use encryptor to perform the actual transformation.
        byte[] cipherBytes = rijndaelCipher.CreateEncryptor().TransformFinalBlock(plainText, 0, plainText.Length);

        // Convert the result byte array to base64-encoded string.
        return System.Convert.ToBase64String(cipherBytes);
    }

    private string Decode(string DecodeString)
    {
        // Create Rijndael object using our key and iv.
        System.Security.Cryptography.RijndaelManaged rijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
        rijndaelCipher.KeySize = 256;
        rijndaelCipher.BlockSize = 256;
        rijndaelCipher.Key = System.Text.Encoding.ASCII.GetBytes(strChiave1);
        rijndaelCipher.IV = System.Text.Encoding.ASCII.GetBytes(strChiave2);
        // Convert base64 encoded input into byte array.
        try
        {
            // Input that is not Base64, or fails to decrypt, lands in the catch and comes back
            // unchanged.
            byte[] encryptedData = System.Convert.FromBase64String(DecodeString);

            // Decrypt the input and return result as string.
            byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return System.Text.Encoding.UTF8.GetString(plainText);
        }
        catch
        {
            //Restituisco il valore cosi com'è.
            return DecodeString;
        }     
    }
}
