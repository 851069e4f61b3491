using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Text;

using System.Web.Profile;


/// <summary>
/// Implementing IRequiresSessionState makes ASP.NET give this page handler read and write access to
/// session state.
/// </summary>
public class SymeZaControls_Program_Dialogs_Publication : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden hdnPath;
    protected HtmlInputHidden hdnSelectedNodeClientID;
    protected HtmlInputHidden hdnBeforeChange;
    protected HtmlInputHidden hdnChanges;
    protected HtmlInputHidden hdnPasswd;
    protected HtmlInputHidden hdnDtPrimaPubblicazione;
    protected HtmlInputHidden hdnDtUltimaPubblicazione;
    protected HtmlInputHidden hdnStartStop;
    protected Label lblLocalPath;
    protected HtmlInputText txtLocalPath;
    protected Label lblPblAll;
    protected HtmlInputCheckBox chkPblAll;
    protected Label lblNSite;
    protected HtmlInputText txtNSite;
    protected SymeZa.WebControls.JaltaTor IucTreeSite;
    protected Label lblparam;
    protected Label lblUser;
    protected HtmlInputText txtUser;
    protected Label lblPass;
    protected HtmlInputPassword txtPass;
    protected Label lblHost;
    protected HtmlInputText txtHost;
    protected Label lblDominio;
    protected HtmlInputText txtDominio;
    protected Label lblPath;
    protected HtmlInputText txtPath;
    protected Label lblDBSource;
    protected HtmlInputText txtDBSourceOther;
    protected Label lblmod;
    protected Label lblPorta;
    protected HtmlInputText txtPorta;
    protected Label lblTimeOut;
    protected HtmlInputText txtTimeOut;
    protected HtmlButton ButtonSaveParameter;
    protected HtmlButton ButtonConfirms;
    protected HtmlButton ButtonCancel;
    protected SymeZa.WebControls.DaldaVex windowPubl;
    protected SymeZa.WebControls.DaldaVexManager DaldaVexManager1;
    protected HtmlForm form1;

    //Instance Connection String and Object declaration
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// Has no connection string until Page_Load copies it from objApplication, so it must not be
    /// used before that step.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Helper that is bound to IucTreeSite and fed the open connection in Page_Load before it loads
    /// the tree.
    /// </summary>
    private ManageElnevoTreeView IucTV = new ManageElnevoTreeView();

    /// <summary>
    /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// These strings start empty and keep that value when no text row in tabSUP_Testo names them.
    /// </summary>
    public string strSiteStyle = System.String.Empty;
    public string strSuccess = System.String.Empty;

    public string strTitle = System.String.Empty;
    protected string altro = System.String.Empty;
    public string strVerifColl = System.String.Empty;
    public string strAlert = System.String.Empty;

    // This event runs a subroutines that load at the first time the defined procedures
    protected void Page_Load(object sender, EventArgs e)
    {
        // Map the path 
        objApplication.ApplicationPath = Server.MapPath("~");

        // Store into a hiddent field the LOCAL / VIRTUAL DIRECTORY setted in the IIS enviroment 
        //  (it must be, for the moment, the same) This parameter will be the root for publishing
        this.hdnPath.Value = Server.MapPath("~").Substring(Server.MapPath("~").LastIndexOf(@"\") + 1, (Server.MapPath("~").Length - (Server.MapPath("~").LastIndexOf(@"\") + 1)));

        // The connection opened here is shared by every query below and by the tree through
        // GetCurrentConnection, and is closed only at the end of Page_Load.
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        // Only label loading is inside this try: a failure shows its message in a browser alert
        // and the request goes on, with unfilled labels keeping their markup text.
        try
        {
            // Retrieve Property (languages chosen)
            objDatabase.GetPropertyValue(5);

            // Retrieve Skin Style
            strSiteStyle = objDatabase.GetSiteStyle;

            DaldaVexManager1.Skin = strSiteStyle;

            // Build WebInterface Labels
            StringBuilder strQuery = new StringBuilder();
            // The column name is L followed by GetLanguageValue(), so a value of 2 reads column
            // L2; rows with a null name or null text are filtered out, so GetString never meets
            // DBNull.
            strQuery.Append("SELECT NomeControllo, L");
            strQuery.Append(objDatabase.GetLanguageValue());
            strQuery.Append(" FROM tabSUP_Testo ");
            strQuery.Append("WHERE WebForm='Publication.aspx' ");
            strQuery.Append("AND NomeControllo IS NOT NULL AND L");
            strQuery.Append(objDatabase.GetLanguageValue());
            strQuery.Append(" IS NOT NULL");
            OleDbDataReader dtrTesto = objDatabase.ExecuteQuery(strQuery.ToString());

            while (dtrTesto.Read())
            {
                // Control names not listed are ignored; if the same name comes back in two rows,
                // the later row's text wins.
                switch (dtrTesto.GetString(0))
                {
                    case "strTitle":
                        {
                            strTitle = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblIndirizzo":
                        {
                            lblLocalPath.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "btnChiudi":
                        {
                            ButtonCancel.InnerText = dtrTesto.GetString(1);
                            break;
                        }
                    case "btnOk":
                        {
                            ButtonConfirms.InnerText = dtrTesto.GetString(1);
                            break;
                        }
                    case "btnSlvParam":
                        {
                            ButtonSaveParameter.InnerText = dtrTesto.GetString(1);
                            break;
                        }
                    case "strSuccess":
                        {
                            strSuccess = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblUser":
                        {
                            lblUser.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblPass":
                        {
                            lblPass.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblHost":
                        {
                            lblHost.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblDominio":
                        {
                            lblDominio.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblDBSource":
                        {
                            lblDBSource.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblPorta":
                        {
                            lblPorta.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblTimeOut":
                        {
                            lblTimeOut.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblparam":
                        {
                            lblparam.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblmod":
                        {
                            lblmod.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "strAltro":
                        {
                            altro = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblPath":
                        {
                            lblPath.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "lblPblAll":
                        {
                            lblPblAll.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "strNSite":
                        {
                            lblNSite.Text = dtrTesto.GetString(1);
                            break;
                        }
                    case "strVerifColl":
                        {
                            strVerifColl = dtrTesto.GetString(1);
                            break;
                        }
                    case "strAlert":
                        {
                            strAlert = dtrTesto.GetString(1);
                            break;
                        }
                }
            }
            dtrTesto.Close();
            dtrTesto.Dispose();
        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode escapes quotes and line breaks so the message fits inside the
            // double-quoted JavaScript string.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\");</script>");
        }

        string[] tag;
        // A value with no separator gives one element that matches no prefix and goes to
        // SelectNode as it stands; an empty value gives a single empty element, so SelectNode is
        // skipped.
        tag = hdnSelectedNodeClientID.Value.Split('\u0003');


        // If the actuale TAG is SITEFTPINFO (Project)
        if (tag[0] == "SERVER1")
        {
            // If the actual node is Site need to save data
            SaveParameter(objDatabase, tag[1]);

            hdnSelectedNodeClientID.Value = tag[1] + System.Convert.ToString('\u0003') + tag[2];
        }
        else
        {
            // SERVER2 changes no data; it only turns the command into a plain selection for the
            // tree below.
            if (tag[0] == "SERVER2")
            {
                // Just assign the string into the hidden field hdnSelectedNodeClientID
                hdnSelectedNodeClientID.Value = tag[1] + System.Convert.ToString('\u0003') + tag[2];
            }
            else
            {
                // If the node is something else like the site node
                if (tag[0] == "SERVER3")
                {
                    // Load Parameter
                    LoadParameter(objDatabase, tag[1]);
                    // Freshly loaded values match the stored row, so the change marker is reset to
                    // "0".
                    hdnChanges.Value = "0";

                    hdnSelectedNodeClientID.Value = tag[1] + System.Convert.ToString('\u0003') + tag[2];
                }
            }
        }

        // Call the fn Tree Component
        IucTV.TreeView = IucTreeSite;
        // The tree is cleared and rebuilt on every request, so the selection has to be applied
        // after LoadTree.
        IucTV.ClearTree();
        IucTV.DBConnection = objDatabase.GetCurrentConnection;
        IucTV.FlgPgAttive = true;
        IucTV.LoadTree();

        if (hdnSelectedNodeClientID.Value != "")
        {
            // The stripped value, id and third part, is what SelectNode receives after any of the
            // three commands.
            IucTV.SelectNode(hdnSelectedNodeClientID.Value);
        }

        // The skin is set again here because strSiteStyle stays empty if the label query failed
        // before reading it.
        IucTreeSite.Skin = strSiteStyle;

        // Closing here ends the shared connection; nothing after this line may query the database.
        objDatabase.CloseConnection();
    }

    // subroutine of save data INCLUDE HOST FTP PORT TIMEOUT PATH
    private void SaveParameter(ManageDatabase objDatabase, string idSito)
    {
        // The id comes from the hidden field; text that is not an integer ends the save with no
        // update and no message.
        int intIdSito;
        if (!int.TryParse(idSito, out intIdSito))
        {
            return;
        }

        // Single quotes in each input are doubled to keep them inside their SQL literal, while the
        // id goes in as the parsed integer; Porta and TimeOut are written as quoted text, just as
        // LoadParameter reads them back as strings.
        string strQuery = "UPDATE tabWRK_Sito SET UserFTP = '" + txtUser.Value.Replace("'", "''") +
                        "', PswFTP = '" + txtPass.Value.Replace("'", "''") +
                        "', HostFTP = '" + txtHost.Value.Replace("'", "''") +
                        "', Dominio = '" + txtDominio.Value.Replace("'", "''") +
                        "', PercorsoDB = '" + txtDBSourceOther.Value.Replace("'", "''") +
                        "', Porta = '" + txtPorta.Value.Replace("'", "''") +
                        "', TimeOut = '" + txtTimeOut.Value.Replace("'", "''") +
                        "', PercorsoFTP = '" + txtPath.Value.Replace("'", "''") +
                        "' WHERE IDSito = " + intIdSito;

        // Runs on the connection opened in Page_Load, which must still be open when Page_Load
        // calls this method.
        objDatabase.ExecuteNonQuery(strQuery);
    }

    private void SaveDate(string idSito, string pblDate)
    {
        // When no first date is known yet, pblDate becomes both first and last date; otherwise
        // only the last date moves, so the first one is kept across later publications.
        if (hdnDtPrimaPubblicazione.Value == "")
        {
            hdnDtPrimaPubblicazione.Value = pblDate;
            hdnDtUltimaPubblicazione.Value = hdnDtPrimaPubblicazione.Value;
        }
        else
        {
            hdnDtUltimaPubblicazione.Value = pblDate;
        }

        // The hidden date fields are already updated before this check, so a non-integer id still
        // changes them but skips the database.
        int intIdSito;
        if (!int.TryParse(idSito, out intIdSito))
        {
            return;
        }

        // The date strings are stored as quoted text with single quotes doubled; a null field
        // value becomes an empty literal.
        string strQuery = "UPDATE tabWRK_Sito SET DataPrimaPubblicazione = '" + (hdnDtPrimaPubblicazione.Value ?? "").Replace("'", "''") + "', " +
            "DataUltimaPubblicazione = '" + (hdnDtUltimaPubblicazione.Value ?? "").Replace("'", "''") +
                        "' WHERE IDSito = " + intIdSito;

        objDatabase.ExecuteNonQuery(strQuery);
    }

    // subroutine of load data INCLUDE HOST FTP PORT TIMEOUT PATH
    private void LoadParameter(ManageDatabase objDatabase, string idSito)
    {
        // Same guard as SaveParameter: a non-integer id leaves every input as it was posted.
        int intIdSito;
        if (!int.TryParse(idSito, out intIdSito))
        {
            return;
        }

        // Column ordinals used below follow this SELECT list, from 0 for UserFTP to 10 for
        // DataUltimaPubblicazione.
        string strQuery = "SELECT UserFTP, PswFTP, HostFTP, Dominio, PercorsoDBCombo, PercorsoDB, Porta, TimeOut, PercorsoFTP, " +
            " DataPrimaPubblicazione, DataUltimaPubblicazione " +
            "FROM tabWRK_Sito WHERE IDSito = " + intIdSito;

        OleDbDataReader objDataReader = objDatabase.ExecuteQuery(strQuery);

        // If no row matches the id, the loop body never runs and the inputs keep their posted
        // values.
        while (objDataReader.Read())
        {
            if (!objDataReader.IsDBNull(0))
            {
                txtUser.Value = objDataReader.GetString(0);
            }
            else
            {
                txtUser.Value = "";
            }

            // The stored password fills both the password box and hdnPasswd, and a null clears
            // both.
            if (!objDataReader.IsDBNull(1))
            {
                txtPass.Value = objDataReader.GetString(1);
                hdnPasswd.Value = objDataReader.GetString(1);
            }
            else
            {
                txtPass.Value = "";
                hdnPasswd.Value = "";
            }

            if (!objDataReader.IsDBNull(2))
            {
                txtHost.Value = objDataReader.GetString(2);
            }
            else
            {
                txtHost.Value = "";
            }

            if (!objDataReader.IsDBNull(3))
            {
                txtDominio.Value = objDataReader.GetString(3);
            }
            else
            {
                txtDominio.Value = "";
            }

            if (!objDataReader.IsDBNull(5))
            {
                txtDBSourceOther.Value = objDataReader.GetString(5);
            }
            else
            {
                txtDBSourceOther.Value = "";
            }

            // Port falls back to "21" when the column is null or an empty string.
            if (!objDataReader.IsDBNull(6))
            {
                txtPorta.Value = objDataReader.GetString(6);
                if (txtPorta.Value == "")
                {
                    txtPorta.Value = "21";
                }
            }
            else
            {
                txtPorta.Value = "21";
            }

            // Timeout falls back to "60" when the column is null or an empty string.
            if (!objDataReader.IsDBNull(7))
            {
                txtTimeOut.Value = objDataReader.GetString(7);
                if (txtTimeOut.Value == "")
                {
                    txtTimeOut.Value = "60";
                }
            }
            else
            {
                txtTimeOut.Value = "60";
            }

            if (!objDataReader.IsDBNull(8))
            {
                txtPath.Value = objDataReader.GetString(8);
            }
            else
            {
                txtPath.Value = "";
            }

            if (!objDataReader.IsDBNull(9))
            {
                // Dates are formatted day first with a 24-hour clock and two-digit fields, the
                // same text that SaveDate would later write back.
                hdnDtPrimaPubblicazione.Value = objDataReader.GetDateTime(9).ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                hdnDtPrimaPubblicazione.Value = "";
            }

            // A null last-publication date clears the hidden field, the same as for the first
            // date.
            if (!objDataReader.IsDBNull(10))
            {
                hdnDtUltimaPubblicazione.Value = objDataReader.GetDateTime(10).ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                hdnDtUltimaPubblicazione.Value = "";
            }
        }
    }
}
