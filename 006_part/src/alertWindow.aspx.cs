/*
 * Shows a demo notice in a page hosted by a parent window and records when the user closes it.
 * Page_Load opens the database, reads the user's language and loads that language's texts for
 * three named controls from tabSUP_Testo. It fills a placeholder with a stored property value,
 * writes the notice straight into the response and labels the button. A button postback runs
 * Page_Load again before btn_Click, which calls a function on the parent window and stores a
 * property flag.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Page_alertWindow : System.Web.UI.Page, IRequiresSessionState
{
    protected Button btn;
    protected HtmlForm alertWindow;

    //Inizializzazione delle classi tramite new
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// A new instance is created with each page request, so connection state is never shared
    /// between requests.
    /// </summary>
    ManageDatabase objDatabase = new ManageDatabase();
    SymeZaSecurity.ManageSecurity objSecurity = new SymeZaSecurity.ManageSecurity();
    StringBuilder sb = new StringBuilder();

    /// <summary>
    /// These stay empty if the query returns no matching row, and Replace on an empty string gives
    /// an empty string.
    /// </summary>
    public string btnDemoClose = string.Empty;
    protected string strContenutoDemo = string.Empty;
    protected string strExpireDays = string.Empty;

    #region Properties

    /// <summary>
    /// Profile corrente
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Application corrente
    /// </summary>
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    #endregion Properties


    protected void Page_Load(object sender, EventArgs e)
    {
        //Inizializzazione della classe ManageApplication
        objApplication.ApplicationPath = Server.MapPath("~");

        //Inizializzazione della classe ManageDatabase
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        //Inizializzazione della classe ManageSecurity
        objSecurity.ServerMapPath = Server.MapPath("~");
        objSecurity.ConnectionString = objDatabase.ConnectionString; //Stringa di connessione se progetto personalizzato
        objSecurity.PreLicenceFilePath = @"c:\";  //Impostazione della path del Licence vecchio
        objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";  //Impostazione della path del Licence

        //Determinazione della lingua in uso da parte dell'utente loggato
        string intPosizioneLingua = objDatabase.GetLanguageValue();
        // The language value picks the text column, e.g. value "2" selects column L2.
        string strNomeLingua = "L" + intPosizioneLingua;

        //Query di Caricamento dati
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strNomeLingua);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='EditorPage.aspx'");
        sb.Append("AND NomeControllo IS NOT NULL AND ");
        sb.Append(strNomeLingua);
        sb.Append(" IS NOT NULL");
        OleDbDataReader OleDbdr = null;
        OleDbdr = objDatabase.ExecuteQuery(sb.ToString());

        //Caricamento dati
        while (OleDbdr.Read())
        {
            //Caricamento dati PRESENTI SU DATABASE
            string strNomeControllo = OleDbdr.GetString(0);
            // Rows for other control names are ignored. If a name repeats, the last row read wins.
            switch (strNomeControllo)
            {
                case "btnDemoClose": btnDemoClose = OleDbdr.GetString(1); break;
                case "strContenutoDemo": strContenutoDemo = OleDbdr.GetString(1); break;
                case "strExpireDays": strExpireDays = OleDbdr.GetString(1); break;
            }

        }
        OleDbdr.Close();
        OleDbdr.Dispose();

        //tempi di scadenza
        string days = objDatabase.GetPropertyValue(31);
        // The "<**1>" placeholder is filled in twice. Here the days value goes into the expiry
        // text, e.g. "10" turns "expires in <**1> days" into "expires in 10 days". That result is
        // wrapped as a table row.
        string strCaricaGiorni = "<tr><td width=\"380px\" height=\"25px\" align=\"center\" valign=\"middle\"><strong><font face=\"Verdana\" style=\"font-size:9px\">" + strExpireDays.Replace("<**1>", days) + "</font></strong></td></tr>";

        Response.Write("<table valign=\"middle\" width=\"100%\" height=\"200px\" border=0 bgcolor=\"white\" cellpadding=\"0\" cellspacing=\"0\">");
        // This row replaces the placeholder in the main text, so the expiry row appears inside the
        // notice.
        Response.Write("<tr><td align=\"center\">" + strContenutoDemo.Replace("<**1>", strCaricaGiorni) + "</td></tr>");
        Response.Write("</table>");

        // This runs on every load, including the postback from the button.
        btn.Text = btnDemoClose;
        //Chiusura Connessione
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// btn_Click
    /// </summary>
    protected void btn_Click(object sender, EventArgs e)
    {
        // Page_Load closed the connection before this handler runs, so it has to be opened again.
        objDatabase.OpenConnection();

        // close the timer
        Response.Write("<script type=\"text/javascript\">");
        // This only works if the parent window defines iuc_closeDemo.
        Response.Write(" parent.iuc_closeDemo();");
        Response.Write("</script>");

        // set flag demo is ok
        objDatabase.SetPropertyValue(45, "1");

        objDatabase.CloseConnection();
    }
}
