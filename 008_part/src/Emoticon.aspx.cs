using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Data.OleDb;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_Emoticon : System.Web.UI.Page
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();

    public string strSiteStyle = string.Empty;
    public string strTitle = string.Empty;
    public string strTabTitle = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
       hdnSiteID.Value = Request.QueryString["idsite"];

        // Assegna i valori alle proprietà
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;

        objDatabase.OpenConnection();
        strSiteStyle = objDatabase.GetSiteStyle;
        // interrogo il DB per l'attuale cultura
        string culture = objDatabase.GetLanguageValue();
        // recupero le traduzioni della maschera
        string prefix = "L" + culture;
        string strQuery = string.Empty;
        // The column name comes from the culture. For example, culture "IT" reads column "LIT".
        // Rows whose control name matches no case below are ignored.
        strQuery = "SELECT NomeControllo,"
                 + prefix
                 + " FROM tabSUP_Testo WHERE WebForm='Emoticon.aspx'"
                 + " AND NomeControllo IS NOT NULL AND "
                 + prefix
                 + " IS NOT NULL";
        OleDbDataReader objReader = objDatabase.ExecuteQuery(strQuery);
        string widgetID;

        while (objReader.Read())
        {
            widgetID = objReader.GetString(0);
            switch (widgetID)
            {
                case "strTitle":
                    strTitle = objReader.GetString(1);
                    break;

                case "btnCancel":
                    ButtonCancel.InnerText = objReader.GetString(1);
                    break;

                case "HdnErrorSel":
                    HdnErrorSel.Value = objReader.GetString(1);
                    break;
                case "strTabTitle":
                    strTabTitle = objReader.GetString(1);
                    break;
            }
        }
        // chiudo il reader
        objReader.Close();
        objReader.Dispose();

        //////////////////////////////////////
        //Preleva e Visualizza le emoticon///
        ////////////////////////////////////

        //Se non è presente la cartella emoticon all'interno della root la creo
        if (!System.IO.Directory.Exists(iuc_mapPath() + "\\emoticon"))
        {
            // Creating the folder lets GetFiles succeed. An empty folder then leads to the alert
            // instead of an exception.
            System.IO.Directory.CreateDirectory(iuc_mapPath() + "\\emoticon");
        }

        //prelevo il percorso assoluto
        DirectoryInfo di = new DirectoryInfo(iuc_mapPath() + "\\emoticon");
        FileInfo[] rgFiles = di.GetFiles("*.gif");

        double quantita = Convert.ToDouble(rgFiles.Length);//prelevo il numero totale delle gif
        double divide = Convert.ToDouble(5);//le divido in 5 colonne e ottengo n righe in base al numero di emoticon presenti
        // Five columns per row, so rows round up: 12 pictures give 12/5 = 2.4, which becomes 3
        // rows with only 2 cells in the last one.
        double result = Math.Ceiling(quantita / divide);

        //se non è presente nessuna emoticon stampo un messaggio di allerta
        if (quantita == 0)
        {
            // The alert text is the translated HdnErrorSel value, so it is empty if that row was
            // not read. Returning here skips both the grid and the copy step below.
            Response.Write("<script type='text/javascript'>alert('" + HdnErrorSel.Value + "');</script>");
            objDatabase.CloseConnection();
            return;
        }

        //stampo le emoticon in un tabella
        StringBuilder strHTML = new StringBuilder();

        //costruisco la griglia totale nella quale inserirò le emoticon
        strHTML.Append("<table width='1px' cellspacing='2px' cellpadding='0'>");
        int i = 0;
        for (int y = 0; y < result; y++)
        {
            strHTML.Append("<tr>");
            for (int e2 = 0; e2 < divide; e2++)
            {
                // Keeps the last row short when the count is not a multiple of 5; the loop still
                // runs five times but adds no cells past the last file.
                if (i < quantita)
                {
                    // Each picture cell is followed by an empty cell, so a full row holds 10
                    // cells. The cell id is the index i, the same value passed to MHover, MOut and
                    // MSelect.
                    strHTML.Append("<td valign='middle' align='center' id='" + i + "'class='EmoticonPickerTD' onmouseover=\"MHover('" + i + "')\" onmouseout=\"MOut('" + i + "')\" onclick=\"MSelect('" + i + "')\">" + "<div style='overflow:hidden ; width:50px ; height:50px'>" + "<table cellpadding='0' cellspacing='0'>" + "<tr>" + "<td valign='middle' align='center' width='50px' height='50px'>" + "<img src='../../../emoticon/" + rgFiles[i].Name + "' onclick=\"iuc_selEmoticon('" + rgFiles[i].Name + "');\" align='center'/>" + "</td>" + "</tr>" + "</table>" + "</div></td>" + "<td></td>"); // Mono: a FileInfo's ToString() is the full path, Name the name
                    i++;
                }
            }
            strHTML.Append("</tr>");
        }
        strHTML.Append("</table>");
        literalEmoticon.Text = strHTML.ToString();
        objDatabase.CloseConnection();


        //////////////////////////
        //Copio l'immagine //////
        ////////////////////////



        //prelevo il path assoluto e relativo della directory interna a quella del sito, destinata ai media

        int intSiteID;
        // The copy runs only when a selection was posted back and idsite parses as an integer.
        if (HdnEmoticonSel.Value != "" && int.TryParse(hdnSiteID.Value, out intSiteID))
        {
            // Only the file name of the posted value is kept, so the source is always read from
            // the emoticon folder and the target always lands in the site's Media folder.
            string emoticonName = System.IO.Path.GetFileName(HdnEmoticonSel.Value);
            string Path = iuc_mapPath() + "\\emoticon\\" + emoticonName;
            string PathMedia = iuc_mapPath()  + @"\File\S" + intSiteID.ToString() + @"\Media\" + emoticonName;
            // This path is relative to the dialog's caller, unlike PathMedia, which is a disk
            // path.
            string RelativePath = "../File/S" + intSiteID.ToString() + "/Media/" + emoticonName;

            // A file already in Media is left as it is. File.Copy without overwrite would throw if
            // the target existed.
            if (!System.IO.File.Exists(PathMedia))
            {
                System.IO.File.Copy(Path, PathMedia);
            }
            
            // These values tell the client side that the picture is ready and give the path to
            // insert.
            HdnEmoticonOk.Value = "1";
            HdnPath.Value = RelativePath;
         }
    }
    /// <summary>
    /// Strips one trailing separator so that appending "\\emoticon" does not double it: "C:\site\"
    /// becomes "C:\site".
    /// </summary>
    private string iuc_mapPath()
    {
        string path = Server.MapPath("~");
        if (path.EndsWith("\\") || path.EndsWith("/"))
        {
            path = path.Substring(0, path.Length - 1);
        }
        return path;
    }
}
