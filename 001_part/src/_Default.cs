/*
 * Serves the editor's start page. Each load checks the browser and the installed mshtml.dll
 * version, asks the security object for the licence state and may redirect to a licence or check
 * dialog. Otherwise it fills localized labels, the edition and registration text and up to nine
 * recent-site links from the database. The fields objDatabase and objSecurity are shared across
 * Page_Load: the connection must be open before any GetPropertyValue, ExecuteQuery or
 * ExecuteScalar call, and it is closed at the end of the try or in its catch.
 * ViewAgain_CheckedChanged writes the same property 6 that Page_Load reads to decide whether the
 * ExternalTable block is shown.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SymeZa.WebControls;
using System.Data.OleDb;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using SymeZaSecurity;
using SymeZa;
using System.Globalization;

/// <summary>
/// Page class that also implements IRequiresSessionState, so session state is available to its
/// handlers.
/// </summary>
public class @_Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Posted-back flag: when Page_Load finds "1" here, it flips stored property 6 between "1" and
    /// "2" and then sets this back to "0".
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSplashValue;
    
    /// <summary>
    /// Receives the decoded value of property 28, the same string Page_Load stores in
    /// IntFruibilita.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnVersion;
    
    /// <summary>
    /// Filled from the tabSUP_Testo row whose NomeControllo is "errVersioning"; nothing else in
    /// this class reads it.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden errVersioning;
    
    /// <summary>
    /// Receives CodLocale from tabSUP_Lingua for the current language id; it keeps its previous
    /// value if no row matches.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLangHelp;
    
    protected global::TesterMenu TesterMenu1;
    
    protected global::System.Web.UI.WebControls.Label LabelNewSite;
    
    protected global::System.Web.UI.HtmlControls.HtmlAnchor HyperLinkNewSite;
    
    protected global::System.Web.UI.WebControls.Label LabelOpenSite;
    
    /// <summary>
    /// HyperLinkRecentSite1 to HyperLinkRecentSite9 are filled in row order by the recent-site
    /// loop, so link 1 gets the first row of the ordered query.
    /// </summary>
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite1;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite2;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite3;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite4;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite5;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite6;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite7;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite8;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkRecentSite9;
    
    protected global::System.Web.UI.HtmlControls.HtmlAnchor HyperLinkOpen;
    
    protected global::System.Web.UI.WebControls.Label LabelInfo1;
    
    protected global::System.Web.UI.WebControls.Label LabelInfo2;
    
    protected global::System.Web.UI.WebControls.Label LabelInfo3;
    
    protected global::System.Web.UI.WebControls.Label LabelEdition;
    
    protected global::System.Web.UI.WebControls.Label LicenceNumber;
    
    protected global::System.Web.UI.WebControls.Label LicenceNumberActivationKey;
    
    protected global::System.Web.UI.WebControls.Label Registered;
    
    protected global::System.Web.UI.WebControls.Literal Literal2;
    
    protected global::System.Web.UI.WebControls.Literal Literal1;
    
    protected global::System.Web.UI.HtmlControls.HtmlAnchor HyperLinkTutorial;
    
    protected global::System.Web.UI.HtmlControls.HtmlAnchor HyperLinkPracticeWith;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkFAQ;
    
    protected global::System.Web.UI.WebControls.CheckBox chbxViewAgain;
    
    protected global::System.Web.UI.WebControls.Label LabelViewAgain;
    
    /// <summary>
    /// Hidden when property 6 is "2", either on load or after the view-again box is checked.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTable ExternalTable;
    
    protected global::SymeZa.WebControls.DaldaVex WindowOpenSite;
    
    protected global::SymeZa.WebControls.DaldaVex DeletePage;
    
    protected global::SymeZa.WebControls.DaldaVex WindowCreateNewSite;
    
    protected global::SymeZa.WebControls.DaldaVex WindowSiteProperty;
    
    protected global::SymeZa.WebControls.DaldaVex GetFilePath;
    
    protected global::SymeZa.WebControls.DaldaVex Publication;
    
    protected global::SymeZa.WebControls.DaldaVex Export;
    
    protected global::SymeZa.WebControls.DaldaVex Import;
    
    protected global::SymeZa.WebControls.DaldaVex RestorePage;
    
    protected global::SymeZa.WebControls.DaldaVex DaldaVexSkinLanguageSettings;
    
    protected global::SymeZa.WebControls.DaldaVex Help;
    
    protected global::SymeZa.WebControls.DaldaVex AboutDialog;
    
    protected global::SymeZa.WebControls.DaldaVex TechnicalSupport;
    
    protected global::SymeZa.WebControls.DaldaVex ReportBrokenLink;
    
    protected global::SymeZa.WebControls.DaldaVex PubblWinLog;
    
    protected global::SymeZa.WebControls.DaldaVex DaldaVexHelpGuide;
    
    protected global::SymeZa.WebControls.DaldaVex DaldaVexTraining;
    
    /// <summary>
    /// Its Skin is set to strSiteStyle and its Language to "it-IT" or "en-US" at the end of
    /// Page_Load.
    /// </summary>
    protected global::SymeZa.WebControls.DaldaVexManager WindowManagerOpenSite;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Built from the resource connection string; Page_Load sets its ApplicationPath before copying
    /// its ConnectionString into objDatabase, and ViewAgain_CheckedChanged reads the same
    /// ConnectionString.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// One connection per request: opened near the start of Page_Load's try and closed at its end
    /// or in the catch.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Receives ServerMapPath, ConnectionString, PreLicenceFilePath and LicenceFilePath before
    /// CheckLicence, GetParameter or the decode calls are made.
    /// </summary>
    private SymeZaSecurity.ManageSecurity objSecurity = new SymeZaSecurity.ManageSecurity();
    /// <summary>
    /// Set from objDatabase.GetSiteStyle. It replaces the "&lt;***&gt;" marker in Literal2 and
    /// chooses the window manager's skin and language.
    /// </summary>
    public string strSiteStyle = string.Empty;
    
    /// <summary>
    /// Holds property 1 and is read only through GetApplicationTitle.
    /// </summary>
    private string strApplicationTitle = string.Empty;

    /// <summary>
    /// This field and strHyperLinkOpen are public and are filled from the text table rows of the
    /// same name; this class does not read them back.
    /// </summary>
    public string strHyperLinkNewSite = string.Empty;

    public string strHyperLinkOpen = string.Empty;

    /// <summary>
    /// This field and the next three hold localized texts read from tabSUP_Testo. After the text
    /// loop they are copied into LabelEdition or Registered.
    /// </summary>
    private string strEdizStandard = string.Empty;

    private string strEdizAvanzata = string.Empty;

    private string lblRegistered = string.Empty;

    private string strEdizDemo = string.Empty;
    
    /// <summary>
    /// Win32 call that writes the system directory path into lpBuffer, which is used to locate
    /// mshtml.dll.
    /// </summary>
    [DllImport("kernel32.dll")]
    private static extern uint GetSystemDirectory([Out] StringBuilder lpBuffer, uint uSize);
    
    /// <summary>
    /// Casts the context profile to DefaultProfile; an explicit cast throws InvalidCastException if
    /// the profile is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    
    /// <summary>
    /// Returns the HttpApplication that is serving the current request.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Runs the checks in a fixed order: browser, mshtml version, licence edition, trial dates,
    /// splash toggle, texts, edition label, recent sites and skin. Any redirect stops the rest. Any
    /// other exception inside the try is shown as a script alert instead of failing the page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        /*Funzione volta a togliere il Browser no IE*/
        if ((Request.Browser.Browser.ToUpper().IndexOf("IE") <= -1))
        {
            // Placed outside the try, so this redirect is not handled by the catch that writes the
            // alert.
            Response.Redirect("Page/browser.aspx");
        }

        // Every step from here on shares one catch, which alerts the exception message and closes
        // the connection.
        try
        {
            /*inserimento path applicazione*/
            objApplication.ApplicationPath = Server.MapPath("~");

            /*richiamo connection string per accedere al database localizzato nella sottocartella DATA del path dell'applicazione*/
            objDatabase.ConnectionString = objApplication.ConnectionString;

            /*apertura connessione */
            objDatabase.OpenConnection();

            // Stays 0 when the mshtml block below must redirect to Page; it is set to 1 where the
            // block lets the load continue.
            int Int_CnrAlertMsgTrial = 0;

            // 256-character buffer passed to GetSystemDirectory with the matching size.
            System.Text.StringBuilder lpBuffer = new System.Text.StringBuilder(256);
            GetSystemDirectory(lpBuffer, 256);

            // Reads mshtml.dll's version from the system directory; if the file is missing,
            // GetVersionInfo throws FileNotFoundException, which the outer catch turns into an
            // alert.
            System.Diagnostics.FileVersionInfo OFile = System.Diagnostics.FileVersionInfo.GetVersionInfo(String.Concat(lpBuffer.ToString(), "\\mshtml.dll"));

            // Target URL reused by every redirect below.
            String Page = string.Empty;

            /*verifica file Intranet: incomincia*/
            if (OFile.ProductVersion.Equals("6.00.2900.2963"))
            {
                // Entered only when the product version string is an exact match; any other
                // version skips the whole block.
                Page = string.Empty;
                // Both named cultures lead to the same Licence.aspx?CF=13 target. Any other
                // culture depends on property 44 and the CNT query value.
                if (System.Globalization.CultureInfo.CurrentCulture.EnglishName.Equals("Italian (Italy)"))
                {
                    // RND is a pseudo-random double from a Random seeded with
                    // hour+minute+second+millisecond; for example 10+20+30+400 seeds 460. The same
                    // pattern builds RND in every redirect below.
                    Page = "SymeZaControls/Program/Dialogs/Licence.aspx?CF=13&PG=0&RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.EnglishName.Equals("English (United States)"))
                {
                    Page = "SymeZaControls/Program/Dialogs/Licence.aspx?CF=13&PG=0&RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                }
                else
                {

                    // Only when property 44 is exactly "1" is the CNT query value examined;
                    // otherwise the flag is set to 1 and no redirect happens.
                    if (objDatabase.GetPropertyValue(44).Equals("1"))
                    {
                        string CNT_S = string.Empty;
                        try
                        {
                            // The QueryString indexer returns null when CNT is absent, which the
                            // branch below handles.
                            CNT_S = Request.QueryString["CNT"];
                        }
                        catch
                        {
                        }

                        // Trace: no CNT parameter or "CNT=" with an empty value both go to
                        // CheckMshtmlDLL.aspx. Any non-empty CNT, for example "CNT=1", sets the
                        // flag to 1 and the load continues.
                        if (CNT_S != null)
                        {

                            if (CNT_S.Equals(string.Empty))
                            {
                                Page = "SymeZaControls/Program/Dialogs/CheckMshtmlDLL.aspx?RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                            }
                            else
                            {
                                Int_CnrAlertMsgTrial = 1;
                            }
                        }
                        else
                        {
                            Page = "SymeZaControls/Program/Dialogs/CheckMshtmlDLL.aspx?RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                        }

                    }
                    else
                    {
                        Int_CnrAlertMsgTrial = 1;
                    }
                }

                // Redirects only when no branch above set the flag, and then returns before any
                // licence check.
                if (Int_CnrAlertMsgTrial == 0)
                {
                    Response.Redirect(Page);
                    return;
                }
            }
            /*verifica file Intranet: finisce*/

            /*il middleware viene disegnato nella cartella dell'applicazione perchè il server MapPath(~) non lavora bene nel constructor del securityManager*/
            objSecurity.ServerMapPath = Server.MapPath("~");
            /*localizza il database nella sottocartella DATA del path dell'applicazione*/
            objSecurity.ConnectionString = objDatabase.ConnectionString;
            /*almeno il path di un file (file principale di attivazione in unità C:\) va comunicato al middleware: importante se il file si trova in locale come nel caso dell'internet web*/
            objSecurity.PreLicenceFilePath = "c:\\";

            // LicenceFilePath must be set before CheckLicence, which returns the edition code as a
            // string.
            objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano

            /*metodo che ritorna un valore numerico che indica la modalità di gestione della licenza*/
            String Edition = objSecurity.CheckLicence();

            // Clears and reassigns the same licence path before the next security call; the same
            // pair of lines precedes each GetParameter and DecodeString2 call below.
            objSecurity.LicenceFilePath = String.Empty;
            objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano

            // Stays empty if reading or decoding property 28 throws, because the catch below
            // swallows the error.
            string IntFruibilita = String.Empty;
            try
            {
                IntFruibilita = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
                hdnVersion.Value = IntFruibilita;
            }
            catch
            {
            }

            // Edition "0" skips these redirects. Any other code goes to Licence.aspx when
            // IntFruibilita is "9999" and to Licence1.aspx otherwise.
            if (!Edition.Equals("0"))
            {
                if (IntFruibilita == "9999")
                {
                    Page = "SymeZaControls/Program/Dialogs/Licence.aspx?CF=" + Edition + "&PG=0&RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                    // With IntFruibilita "9999", codes 2, 3, 4, 8, 9, 10 and 12 continue to the
                    // trial-date check, while any other code, for example "5", redirects.
                    if (!Edition.Equals("2") && !Edition.Equals("3") && !Edition.Equals("4") && !Edition.Equals("8") && !Edition.Equals("9") && !Edition.Equals("10") && !Edition.Equals("12"))
                    {
                        Response.Redirect(Page);
                    }
                }
                else
                {
                    // Any non-"0" edition reaches this branch when IntFruibilita is not "9999",
                    // and it always redirects.
                    Page = "SymeZaControls/Program/Dialogs/Licence1.aspx?CF=" + Edition + "&PG=0&RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                    Response.Redirect(Page);
                }
            }

            // The trial-date check runs only for "9999", so it is reached with Edition "0" or one
            // of the listed codes.
            if (IntFruibilita == "9999")
            {
                objSecurity.LicenceFilePath = string.Empty;
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano                            
                // Indexing a key that is missing from the returned dictionary throws
                // KeyNotFoundException, which the outer catch turns into an alert.
                Dictionary<string, string> Parameter = objSecurity.GetParameter();

                String DataMorte = Parameter["DataMorte"];
                String DurataTrial = Parameter["DurataTrial"];
                String DataPrimoAvvio = Parameter["DataPrimoAvvio"];

                objSecurity.LicenceFilePath = String.Empty;
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano
                // Each of the three values is decoded separately, after the licence path is reset
                // again.
                DataMorte = objSecurity.DecodeString2(DataMorte);

                objSecurity.LicenceFilePath = String.Empty;
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano
                DurataTrial = objSecurity.DecodeString2(DurataTrial);

                objSecurity.LicenceFilePath = String.Empty;
                objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\"; //Path dell'applicazione: passare a mano
                DataPrimoAvvio = objSecurity.DecodeString2(DataPrimoAvvio);

                // Parses fixed positions: characters 0–3 for the year, 5–6 month, 8–9 day, 11–12
                // hour, 14–15 minute and 17–18 second, with any separator between them. If the
                // time parts fail it falls back to the date alone, and if that fails too it stays
                // MinValue.
                DateTime DTM = DateTime.MinValue;
                try
                {
                    DTM = new DateTime(Convert.ToInt32(DataMorte.Substring(0, 4)), Convert.ToInt32(DataMorte.Substring(5, 2)), Convert.ToInt32(DataMorte.Substring(8, 2)), Convert.ToInt32(DataMorte.Substring(11, 2)), Convert.ToInt32(DataMorte.Substring(14, 2)), Convert.ToInt32(DataMorte.Substring(17, 2)));
                }
                catch
                {
                    try
                    {
                        DTM = new DateTime(Convert.ToInt32(DataMorte.Substring(0, 4)), Convert.ToInt32(DataMorte.Substring(5, 2)), Convert.ToInt32(DataMorte.Substring(8, 2)));
                    }
                    catch
                    {
                        /*Bad data for DataMorte*/
                    }
                }

                // Same fixed-position parse and fallback as DTM, applied to DataPrimoAvvio.
                DateTime DTP = DateTime.MinValue;
                try
                {
                    DTP = new DateTime(Convert.ToInt32(DataPrimoAvvio.Substring(0, 4)), Convert.ToInt32(DataPrimoAvvio.Substring(5, 2)), Convert.ToInt32(DataPrimoAvvio.Substring(8, 2)), Convert.ToInt32(DataPrimoAvvio.Substring(11, 2)), Convert.ToInt32(DataPrimoAvvio.Substring(14, 2)), Convert.ToInt32(DataPrimoAvvio.Substring(17, 2)));
                }
                catch
                {
                    try
                    {
                        DTP = new DateTime(Convert.ToInt32(DataPrimoAvvio.Substring(0, 4)), Convert.ToInt32(DataPrimoAvvio.Substring(5, 2)), Convert.ToInt32(DataPrimoAvvio.Substring(8, 2)));
                    }
                    catch
                    {
                        /*Bad data for DataPrimoAvvio*/
                    }
                }

                // TimeSpan built from ticks, so TotalDays counts days from DateTime.MinValue and
                // the two spans can be subtracted directly.
                System.TimeSpan DataMorteTimeSpan = new TimeSpan(DTM.Ticks);
                System.TimeSpan DataPrimoAvvioTimeSpan = new TimeSpan(DTP.Ticks);

                if (DataMorteTimeSpan.TotalDays - Convert.ToDouble(DurataTrial) - DataPrimoAvvioTimeSpan.TotalDays < 0)
                {
                    Page = "SymeZaControls/Program/Dialogs/Licence.aspx?CF=14&RND=" + new Random(System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond).NextDouble();
                    Response.Redirect(Page);
                }
            }

            /*Visibilità/Invisibilità dell'argomento alert*/
            string Version = string.Empty;
            // Property 6 decides whether the ExternalTable block is shown; "2" hides it.
            Version = objDatabase.GetPropertyValue(6);
            // A posted "1" flips the stored value: "2" becomes "1" and "1" becomes "2", and both
            // are persisted. Any other stored value is left as it is. The hidden field is then
            // reset so the flip happens once.
            if (hdnSplashValue.Value == "1")
            {
                if (Version.Equals("2"))
                {
                    Version = "1";
                    objDatabase.SetPropertyValue(6, "1");
                }
                else if (Version.Equals("1"))
                {
                    Version = "2";
                    objDatabase.SetPropertyValue(6, "2");
                }
                hdnSplashValue.Value = "0";
            }

            // Any value other than "2", including empty, shows the table and restores the opener
            // ids of the two windows.
            if (Version.Equals("2"))
            {
                WindowOpenSite.OpenerElementId = string.Empty;
                WindowCreateNewSite.OpenerElementId = string.Empty;
                ExternalTable.Visible = false;
            }
            else
            {
                WindowOpenSite.OpenerElementId = "HyperLinkOpen";
                WindowCreateNewSite.OpenerElementId = "HyperLinkNewSite";
                ExternalTable.Visible = true;
                // Cleared whenever the table is shown.
                hdnSplashValue.Value = "";
            }


            // The language id is placed directly into the SQL text; only the first row's CodLocale
            // is used.
            string IntLanguageId = objDatabase.GetLanguageValue();
            string strLingua = "SELECT CodLocale FROM tabSUP_Lingua WHERE IDLingua=" + IntLanguageId;
            OleDbDataReader objReader1 = objDatabase.ExecuteQuery(strLingua);
            if (objReader1.Read())
            {
                hdnLangHelp.Value = objReader1.GetString(0);
            }
            objReader1.Close();
            objReader1.Dispose();

            strSiteStyle = objDatabase.GetSiteStyle;

            // Property 20 is appended after the LabelInfo1 text inside bold italic tags.
            string ApplicationCurrency = objDatabase.GetPropertyValue(20);

            OleDbDataReader MenuReader;
            StringBuilder Instruction = new StringBuilder();
            // The text column is named "L" plus the language id, for example id 2 selects column
            // L2. Rows are limited to Default.aspx with a non-null name and a non-null text.
            Instruction.Append("SELECT NomeControllo, L");
            Instruction.Append(objDatabase.GetLanguageValue());
            Instruction.Append(" FROM tabSUP_Testo ");
            Instruction.Append("WHERE WebForm='Default.aspx' ");
            Instruction.Append("AND NomeControllo IS NOT NULL AND L");
            Instruction.Append(objDatabase.GetLanguageValue());
            Instruction.Append(" IS NOT NULL");
                            
            MenuReader = objDatabase.ExecuteQuery(Instruction.ToString());
            StringBuilder SbGridMenuHeader1 = new StringBuilder();

            // Each row is routed by its NomeControllo value; names that match no case are ignored.
            while (MenuReader.Read())
            {
                // The query already excludes null names, so this test matches every row it reads.
                if (MenuReader.GetString(0) != null)
                {
                    switch (MenuReader.GetString(0))
                    {
                        // LabelConsult1, LabelConsult2 and HyperLinkConsult append to one buffer,
                        // and LabelConsult3 appends and then copies the whole buffer into
                        // Literal1. Text from rows read after LabelConsult3 never reaches
                        // Literal1. The query has no ORDER BY, so the order the rows are returned
                        // decides the result.
                        case "LabelConsult1":
                            SbGridMenuHeader1.Append(MenuReader.GetString(1));
                            break;
                        case "LabelConsult3":
                            SbGridMenuHeader1.Append(MenuReader.GetString(1));
                            Literal1.Text = SbGridMenuHeader1.ToString();
                            break;
                        case "LabelConsult2":
                            SbGridMenuHeader1.Append(MenuReader.GetString(1));
                            break;
                        // The "<***>" marker in this text is replaced with strSiteStyle after the
                        // loop.
                        case "LabelCopyright":
                            Literal2.Text = MenuReader.GetString(1);
                            break;

                        case "LabelInfo1":
                            LabelInfo1.Text = "<b><i>" + MenuReader.GetString(1) + " " + ApplicationCurrency + "</i></b>";
                            break;
                        case "LabelInfo2":
                            LabelInfo2.Text = MenuReader.GetString(1);
                            break;
                        case "LabelInfo3":
                            LabelInfo3.Text = MenuReader.GetString(1);
                            break;
                        case "LabelNewSite":
                            LabelNewSite.Text = MenuReader.GetString(1);
                            break;
                        case "LabelOpenSite":
                            LabelOpenSite.Text = MenuReader.GetString(1);
                            break;
                        case "LabelViewAgain":
                            LabelViewAgain.Text = MenuReader.GetString(1);
                            break;
                        case "HyperLinkConsult":
                            SbGridMenuHeader1.Append(MenuReader.GetString(1));
                            break;

                        case "HyperLinkNewSite":
                            strHyperLinkNewSite = MenuReader.GetString(1);
                            break;
                        case "HyperLinkOpen":
                            strHyperLinkOpen = MenuReader.GetString(1);
                            break;
                        case "HyperLinkPracticeWith":
                            HyperLinkPracticeWith.InnerText = MenuReader.GetString(1);
                            break;
                        case "HyperLinkTutorial":
                            HyperLinkTutorial.InnerText = MenuReader.GetString(1);
                            break;
                        case "HyperLinkFAQ":
                            HyperLinkFAQ.Text = MenuReader.GetString(1);
                            break;
                        case "HyperLinkFAQURL":
                            HyperLinkFAQ.NavigateUrl = MenuReader.GetString(1);
                            break;
                        case "LicenceNumber":
                            LicenceNumber.Text = MenuReader.GetString(1);
                            break;
                        case "errVersioning":
                            errVersioning.Value = MenuReader.GetString(1);
                            break;

                        // These four cases only store text in fields; it is applied after the
                        // loop, once IntFruibilita is known.
                        case "lblRegistered":
                            lblRegistered = MenuReader.GetString(1);
                            break;
                        case "strEdizStandard":
                            strEdizStandard = MenuReader.GetString(1);
                            break;
                        case "strEdizAvanzata":
                            strEdizAvanzata = MenuReader.GetString(1);
                            break;
                        case "strEdizDemo":
                            strEdizDemo = MenuReader.GetString(1);
                           break;
                    }
                }
            }

            // The reader is closed before the next query reuses the connection.
            MenuReader.Close();
            MenuReader.Dispose();

            // "1", "2" and "9999" pick the standard, advanced and demo text. Any other value,
            // including empty after a failed decode, leaves LabelEdition unchanged.
            switch(IntFruibilita)
            {
                case "1":
                    LabelEdition.Text = strEdizStandard;
                    break;
                case "2":
                    LabelEdition.Text = strEdizAvanzata;
                    break;
                case "9999":
                    LabelEdition.Text = strEdizDemo;
                    break;
            }

            // Property 16 is shown as is; property 17 only decides whether the registered text
            // appears.
            LicenceNumberActivationKey.Text = objDatabase.GetPropertyValue(16);
            string strLicenceNumberActivationKey = objDatabase.GetPropertyValue(17);

            // Any non-null, non-empty value shows lblRegistered; "" and string.Empty compare
            // equal, so two of the three tests are the same check.
            if (strLicenceNumberActivationKey != "" && strLicenceNumberActivationKey != null && strLicenceNumberActivationKey != string.Empty)
            {
                Registered.Text = lblRegistered;
            }
            else
            {
                Registered.Text = "";
            }

            Literal2.Text = Literal2.Text.Replace("<***>", this.strSiteStyle);

            System.Text.StringBuilder instructionWRK = new System.Text.StringBuilder();

            String Per25 = string.Empty;
            // Access SQL that cuts names longer than 25 characters to 25 and appends "...": a
            // 30-character name comes back as 28 characters.
            Per25 = "iif(len(Nome)>25,Mid(Nome,1,25)&'...',Nome) as Nome";

            instructionWRK.Append("SELECT ");
            instructionWRK.Append(Per25);
            // Sites with FlagModifica -1 or IDSito at or below 0 are left out. The rest are
            // ordered newest first by the later of DataUltimaApertura and DataModifica, using
            // DataUltimaApertura when the formatted DataModifica is empty.
            instructionWRK.Append(", IDSito, IDHomePage FROM tabWRK_Sito WHERE FlagModifica<>-1 AND IDSito>0 ORDER BY  iif(DataUltimaApertura < iif(");
            instructionWRK.Append("format(" + "DataModifica" + ",'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica)");
            instructionWRK.Append(",  iif(format(" + "DataModifica" + ",'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica");
            instructionWRK.Append("), DataUltimaApertura) DESC");

            // Fallback page query. The site id is appended later and strOrderBy sorts pages by the
            // later of creation and modification, so ExecuteScalar returns the most recent page's
            // id.
            System.Text.StringBuilder instructionWRK2 = new System.Text.StringBuilder("SELECT IDPagina FROM tabWRK_Pagina WHERE IDSito > 0 AND IDPagina > 0 AND FlagModifica<>-1 AND IDSito=");
            String strOrderBy = " ORDER BY  iif(DataCreazione < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica),  iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica), DataCreazione) DESC";

            OleDbDataReader MyReader;

            MyReader = objDatabase.ExecuteQuery(instructionWRK.ToString());
            // One-based row counter. Rows past the ninth are still read but match no case, so they
            // get no link.
            int intRow = 1;
            while (MyReader.Read())
            {
                string strIDSito = System.Convert.ToString(MyReader.GetInt32(1));
                string strHomePage;
                // A stored home page of -1 becomes empty and triggers the fallback query below.
                if (MyReader.GetInt32(2) == -1)
                {
                    strHomePage = "";
                }
                else
                {
                    strHomePage = System.Convert.ToString(MyReader.GetInt32(2));
                }


                switch (intRow)
                {
                    // Each case sets the text and visibility of one link and falls back to the
                    // site's most recent page when there is no home page. Errors from the fallback
                    // query are swallowed, which leaves IDPagina empty in the URL.
                    case 1:
                        HyperLinkRecentSite1.Text = MyReader.GetString(0);
                        HyperLinkRecentSite1.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                // StringBuilder plus string concatenates the builder's text, so
                                // site 7 produces "...AND IDSito=7 ORDER BY ...". Convert.ToString
                                // of a null result gives an empty string.
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }

                        // For example, site 7 with page 12 produces
                        // "Page/Editor.aspx?IDSito=7&IDPagina=12".
                        HyperLinkRecentSite1.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    // Cases 2 to 9 repeat case 1 exactly, each for its own link.
                    case 2:
                        HyperLinkRecentSite2.Text = MyReader.GetString(0);
                        HyperLinkRecentSite2.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite2.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 3:
                        HyperLinkRecentSite3.Text = MyReader.GetString(0);
                        HyperLinkRecentSite3.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite3.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 4:
                        HyperLinkRecentSite4.Text = MyReader.GetString(0);
                        HyperLinkRecentSite4.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite4.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 5:
                        HyperLinkRecentSite5.Text = MyReader.GetString(0);
                        HyperLinkRecentSite5.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite5.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 6:
                        HyperLinkRecentSite6.Text = MyReader.GetString(0);
                        HyperLinkRecentSite6.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite6.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 7:
                        HyperLinkRecentSite7.Text = MyReader.GetString(0);
                        HyperLinkRecentSite7.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite7.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 8:
                        HyperLinkRecentSite8.Text = MyReader.GetString(0);
                        HyperLinkRecentSite8.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite8.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                    case 9:
                        HyperLinkRecentSite9.Text = MyReader.GetString(0);
                        HyperLinkRecentSite9.Visible = true;
                        if (strHomePage == "")
                        {
                            try
                            {
                                strHomePage = System.Convert.ToString(objDatabase.ExecuteScalar(instructionWRK2 + strIDSito + strOrderBy));
                            }
                            catch
                            {
                            }
                        }
                        HyperLinkRecentSite9.NavigateUrl = "Page/Editor.aspx?IDSito=" + strIDSito + "&IDPagina=" + strHomePage;
                        break;
                }
                // Advances on every row, so link n always shows the nth row of the ordered query.
                intRow++;
            }

            // The recent-site reader is closed before property 1 is read on the same connection.
            MyReader.Close();
            MyReader.Dispose();
            // Stored for GetApplicationTitle.
            strApplicationTitle = objDatabase.GetPropertyValue(1);

            /*inserimento proprietà skin per l'interfaccia js di default*/
            this.WindowManagerOpenSite.Skin = strSiteStyle;
            // A case-insensitive "iuc_it" anywhere in the style name selects Italian; any other
            // style selects US English.
            if (strSiteStyle.ToLower().IndexOf("iuc_it") > -1)
            {
                this.WindowManagerOpenSite.Language = "it-IT";
            }
            else
            {
                this.WindowManagerOpenSite.Language = "en-US";
            }

            // Reached only when nothing above threw; the catch closes the connection on the error
            // path.
            objDatabase.CloseConnection();
        }
        catch (Exception ee)
        {
            // The message is JavaScript-string encoded before it goes into the alert, and the rest
            // of the page still renders.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ee.Message) + "\");</script>");
            objDatabase.CloseConnection();
        }

    }
    
    /// <summary>
    /// Formats the stored title with three empty arguments, so {0}, {1} and {2} disappear; for
    /// example "Editor {0}" becomes "Editor ". A placeholder of {3} or higher makes String.Format
    /// throw FormatException.
    /// </summary>
    public string GetApplicationTitle
    {
        get
        {
            return String.Format(this.strApplicationTitle, string.Empty, string.Empty, string.Empty);
        }
    }
    
    /// <summary>
    /// Postback handler that opens its own connection through a local objDatabase, which hides the
    /// field of the same name. It takes the connection string from the objApplication field, which
    /// Page_Load has already prepared, since Page_Load runs before control events.
    /// </summary>
    protected void ViewAgain_CheckedChanged(object sender, EventArgs e)
    {
        ManageDatabase objDatabase = new ManageDatabase();
        ManageApplication objPageApplication = new ManageApplication(Resources.Resource.ConnectionString);
        objPageApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        // Only a checked box writes anything: it persists "2", hides the table and clears the
        // opener ids. An unchecked box just opens and closes the connection.
        if (chbxViewAgain.Checked)
        {
            objDatabase.SetPropertyValue(6, "2");
            ExternalTable.Visible = false;
            WindowOpenSite.OpenerElementId = string.Empty;
            WindowCreateNewSite.OpenerElementId = string.Empty;
            // Resets the box so it renders unchecked.
            chbxViewAgain.Checked = false;
        }
         objDatabase.CloseConnection();
    }
}

#pragma warning restore 1591
