/*
 * Localizes and fills a static page. It chooses a text column named "L" plus the stored language
 * code, reads the browser.aspx rows of tabSUP_Testo, and applies only the "msg" entry to txt. It
 * then sets the source, size and alt text of four images, and closes the connection it opened at
 * the start.
 */
using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class Page_browser : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        string strCodiceLingua = objDatabase.GetLanguageValue();
        // A language code of "1" would select column L1. The column name goes straight into the
        // SQL, so that column must exist in tabSUP_Testo.
        string strNomeColonnaLingua = "L" + strCodiceLingua;

        string sqlLanguage = "SELECT NomeControllo," + strNomeColonnaLingua;
        // Rows with a null control name or a null text in that column are filtered out, so
        // GetString never receives a null here.
        sqlLanguage = sqlLanguage + " FROM tabSUP_Testo WHERE WebForm='browser.aspx' AND NomeControllo IS NOT NULL AND " + strNomeColonnaLingua + " IS NOT NULL";

        OleDbDataReader drLanguage = objDatabase.ExecuteQuery(sqlLanguage);

        while (drLanguage.Read())
        {
            string campoL;
            campoL = drLanguage.GetString(0);
            // Rows for other control names are ignored; if several rows are named "msg", the last
            // one read wins.
            switch (campoL)
            {
                case "msg":
                    // The text is set as InnerHtml, so any markup in the stored text is rendered.
                    txt.InnerHtml = drLanguage.GetString(1);
                    break;
            }
        }
        
        
        img1.Src = "browser1.jpg";
        img1.Style.Add(HtmlTextWriterStyle.Width, "352px");
        img1.Style.Add(HtmlTextWriterStyle.Height, "48px");
        img1.Alt = "SymeZa";

        // img2 and img3 show the same image stretched to a 2px-high strip.
        img2.Src = "browser3.jpg";
        img2.Style.Add(HtmlTextWriterStyle.Width, "417px");
        img2.Style.Add(HtmlTextWriterStyle.Height, "2px");
        img2.Alt = "SymeZa";

        img3.Src = "browser3.jpg";
        img3.Style.Add(HtmlTextWriterStyle.Width, "417px");
        img3.Style.Add(HtmlTextWriterStyle.Height, "2px");
        img3.Alt = "SymeZa";

        img4.Src = "browser2.jpg";
        img4.Style.Add(HtmlTextWriterStyle.Width, "256px");
        img4.Style.Add(HtmlTextWriterStyle.Height, "105px");
        img4.Alt = "SymeZa";
        
        
        objDatabase.CloseConnection();
    }
}
