using System.IO;

/// <summary>
/// Finestra della pubblicazione FTP (WindowFTP.aspx): preparazione della coda dei comandi
/// </summary>
public partial class Page_Script_WindowFTP
{
    /// <summary>
    /// Avvia la pubblicazione: azzera i log e accoda in tabWRK_FTP i comandi FTP del sito
    /// (ManageImportExport.Publication), con Public\File\Temp\db_path che dice dove sta data0.mdb.
    /// La ripresa (tipo 3) esegue la coda rimasta.
    /// </summary>
    /// <param name="idSito">ID del sito</param>
    /// <param name="objDatabase">Database dell'applicazione, aperto</param>
    /// <returns>true se la coda è pronta</returns>
    private bool setFTPCommands(string idSito, ManageDatabase objDatabase)
    {
        strFtpServer = hdntxtPath.Value;
        SetLogFile("1", true);
        if (hdnPblType.Value == "3")
            return true;

        //totale, o solo le modifiche dall'ultima pubblicazione
        string pubblica = "*";
        if (hdnPblType.Value == "2" && hdnDtUltimaPubblicazione.Value != "")
            pubblica = hdnDtUltimaPubblicazione.Value;
        else if (hdnPblType.Value == "2" && hdnDtPrimaPubblicazione.Value != "")
            pubblica = hdnDtPrimaPubblicazione.Value;

        //cartella di data0.mdb relativa alla radice del sito pubblicato
        File.WriteAllText(Server.MapPath("~") + "\\Public\\File\\Temp\\db_path", hdntxtDBSourceOther.Value.Trim('/', '\\'));

        System.Data.OleDb.OleDbCommand cmdCoda = new System.Data.OleDb.OleDbCommand("DELETE FROM tabWRK_FTP WHERE IDSito=?", objDatabase.GetCurrentConnection);
        cmdCoda.Parameters.AddWithValue("?", System.Convert.ToInt32(idSito));
        cmdCoda.ExecuteNonQuery();
        ManageImportExport objManageImportExport = new ManageImportExport(Server.MapPath("~"), Resources.Resource.ConnectionString);
        return objManageImportExport.Publication(idSito, pubblica, hdntxtPath.Value, hdntxtDBSourceOther.Value, true, out listaDaValidare, out strList) == 0;
    }
}
