/*
 * Renders the FTP publishing log into one table cell. A request with onload=1 leaves the cell
 * empty. Otherwise it writes a header with the HTML-encoded site name and the current time, then
 * appends the lines of httpLOGglb.log in reverse order. If the file is missing the cell ends
 * empty, and a read error leaves only the header.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.IO;

using Resources;

public partial class SymeZaControls_Program_Dialogs_PubblWinLog : System.Web.UI.Page
{
	protected  HtmlTableCell txtlog;
	protected  HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		//chiamata ajax per aggiornare la pagina
		string SiteNameDialog = Request.QueryString["SiteName"];

		// al primo caricamento il log resta vuoto
		if (Request.QueryString["onload"] == "1")
		{
			// Returns before the header is built, so the first load shows nothing at all.
			txtlog.InnerHtml = "";
			return;
		}

		// intestazione del log con nome del sito e data
		txtlog.InnerHtml = "<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\"><tr><td align:\"left\" width=\"100%\"><b style=\"font-size:13px;\">"
			+ HttpUtility.HtmlEncode(SiteNameDialog)
			+ " - FTP Log<br>"
			+ DateTime.Now.ToString("dd/MM/yyyy - HH:mm:ss")
			+ "</b></td><td style=\"width:100%;height:35px;vertical-align:top; text-align:right; border:0 0 0 0; margin:0 0 0 0;\"><p id=\"imgLogo\" style=\"border:0 0 0 0; margin:0 0 0 0;\"><font style=\"color:#0d6fd5;font-family:Tahoma;font-weight:bold;font-size:15px;\">iucunde</font><sup><font style=\"color:#000000;font-family:Tahoma;font-weight:bold;font-size:10px;\">&reg;</font></sup><font style=\"color:#ff8a13;font-family:Tahoma;font-weight:bold;font-size:15px;\">web</font></p></td></tr></table><br><br>";
		
		//reperisco il percorso http logs/glb.log
		String strLogSignalPath = Server.MapPath("~") + "\\Public\\File\\Temp\\httpLOGglb.log";
		FileInfo fileLogSignalPath = new System.IO.FileInfo(strLogSignalPath);

		if (fileLogSignalPath.Exists)
		{
            try
            {
			    string[] datalog = File.ReadAllLines(Server.MapPath("~") + "\\Public\\File\\Temp\\httpLOGglb.log");
			    // Walks from the last line back to the first, so the newest entry is shown at the
			    // top; for example, lines a, b, c render as c, b, a.
			    for (int i = datalog.Length - 1; i > -1; i -- )
			    {
				    // Strips the literal two-character sequence backslash-n from each line and
				    // ends every line with a <br> tag.
				    txtlog.InnerHtml += datalog[i].Replace("\\n", "") + "<br>";
			    }
            }
            catch
            {
            }
		}
		else
		{
			// This also erases the header written above.
			txtlog.InnerHtml = "";
		}

	}

}
