using System;
using System.IO;
using System.Text;

/// <summary>
/// Gestisce esportazione, importazione e pubblicazione dei siti: file d'ingresso del sito pubblicato
/// </summary>
public partial class ManageImportExport
{
    /// <summary>
    /// Mette nella radice del sito esportato o pubblicato la pagina d'ingresso (indexFile, che apre
    /// Public/Default.aspx del sito) e il file db_path (dove si trova data0.mdb)
    /// </summary>
    /// <param name="pathto">Radice del sito esportato o pubblicato</param>
    /// <param name="IDSite">ID del sito</param>
    /// <param name="indexFile">Nome della pagina d'ingresso</param>
    /// <param name="dbPathFile">File db_path da copiare, relativo a pathBase</param>
    /// <param name="mFtp">true: le copie sono accodate come operazioni FTP</param>
    /// <param name="pubblica">Tipo di pubblicazione</param>
    /// <returns>true se i file sono stati copiati o accodati</returns>
    private bool copyPubblFiles(string pathto, string IDSite, string indexFile, string dbPathFile, bool mFtp, string pubblica)
    {
        try
        {
            FileInfo fiDbPath = new FileInfo(pathBase + "\\" + dbPathFile);
            if (!fiDbPath.Exists)
                return false;

            string cIndex = pathBase + @"\Public\File\Temp\" + indexFile;
            File.WriteAllText(cIndex, "<html><head><meta http-equiv=\"refresh\" content=\"0;url=Public/Default.aspx?IDSito=" +
                ((isidsito0) ? "0" : IDSite) + "\"></head><body></body></html>", Encoding.UTF8);
            FileInfo fiIndex = new FileInfo(cIndex);

            if (!mFtp)
            {
                Directory.CreateDirectory(pathto);
                fiIndex.CopyTo(pathto + "\\" + indexFile, true);
                fiDbPath.CopyTo(pathto + "\\db_path", true);
            }
            else
            {
                archiveFTPoperation(IDSite, "Upload", "f", fiIndex.FullName, pathto.Replace(@"\", @"/") + @"/" + indexFile, "");
                archiveFTPoperation(IDSite, "Upload", "f", fiDbPath.FullName, pathto.Replace(@"\", @"/") + @"/db_path", "");
            }
            return true;
        }
        catch (Exception ex)
        {
            SaveOnLogFile("copyPubblFiles: " + ex.Message);
            return false;
        }
    }
}
