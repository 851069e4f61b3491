/*
 * Prepares the dialog for creating a new style: it opens a database connection, fills the page's
 * labels and public message strings from the tabSUP_Testo rows for the current language, and
 * builds a list of excluded CSS names in a hidden field. Then, depending on the Stile query-string
 * value and on the first request only, it loads the site's styles into drpStiliCssSito and the
 * shared styles into drpCssCondivisi. It also records the existing site style names in
 * hdnExistedName and stores the chosen type in hdnTipoStile. The single StringBuilder sb is
 * cleared before each query, and the connection opened at the start stays open until the final
 * CloseConnection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls;
using System.Data.OleDb;
using System.Text;

public partial class SymeZaControls_Program_Dialogs_CreateNewStile : System.Web.UI.Page
{
    ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Shared by every query in Page_Load; each use starts with Remove(0, sb.Length) so text from
    /// the previous query is not carried over.
    /// </summary>
    StringBuilder sb = new StringBuilder();

    /// <summary>
    /// These public strings receive localized texts from the switch below; any whose row is absent
    /// stays null.
    /// </summary>
    public string strBtnCrea;
    public string strBtnAnnulla;
    public string GetSiteStyle;
    public string EsisteGia;
    public string InserireNome;
    public string strTitle;
    public string SelezionareElemento;
    public string CarattereRiservato;
    public string AttenzioneSpazio;
    public string NomeTroppoLungo;
    public string NomeRiservato;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        //imposto stringa di connessione
        this.objApplication.ApplicationPath = Server.MapPath("~");
        this.objDatabase.ConnectionString = objApplication.ConnectionString;
        this.objDatabase.OpenConnection();
        // Convert.ToInt32 turns a missing IDSito into 0 and throws FormatException for non-numeric
        // text; the value is appended directly into the style queries below.
        int IDSito = Convert.ToInt32(Request.QueryString["IDSito"]);
        string strLanguage1 = null;

        #region get languages
        this.GetSiteStyle = objDatabase.GetSiteStyle;
        string LanguageValue = objDatabase.GetLanguageValue();
        // The text table has one column per language, named L plus the language value, e.g. value
        // 2 selects column L2.
        string strLanguageField = "L" + LanguageValue;

        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strLanguageField);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='CreateNewStile.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(strLanguageField);
        // Rows with a null in either column are filtered out, which lets the loop call GetString
        // without an IsDBNull check.
        sb.Append(" IS NOT NULL");
        OleDbDataReader objReader = null;
        try
        {
            objReader = this.objDatabase.ExecuteQuery(sb.ToString());
            #region while
            while (objReader.Read())
            {
                strLanguage1 = objReader.GetString(0);
                string strControlName = strLanguage1;
                // Rows whose control name matches no case are ignored; if two rows share a name,
                // the last one read wins.
                switch (strControlName)
                {
                    case "lblNome":
                        lblNome.Text = objReader.GetString(1);
                        break;
                    case "lblCopiaSito":
                        // The row name lblCopiaSito fills the control lblCopiaCSSSito, so the two
                        // names differ here.
                        lblCopiaCSSSito.Text = objReader.GetString(1);
                        break;
                    case "lblCopiaCssCondivisi":
                        lblCopiaCssCondivisi.Text = objReader.GetString(1);
                        break;
                    case "btnCrea":
                        strBtnCrea = objReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        strBtnAnnulla = objReader.GetString(1);
                        break;
                    case "ExistedName":
                        EsisteGia = objReader.GetString(1);
                        break;
                    case "InsertNamePageJs":
                        InserireNome = objReader.GetString(1);
                        break;
                    case "Title":
                        strTitle = objReader.GetString(1);
                        break;
                    case "SelezionareElemento":
                        SelezionareElemento = objReader.GetString(1);
                        break;
                    case "CarattereRiservato":
                        CarattereRiservato = objReader.GetString(1);
                        break;
                    case "AttenzioneSpazio":
                        AttenzioneSpazio = objReader.GetString(1);
                        break;
                    case "lblResetCampi":
                        lblResetCampi.Text = objReader.GetString(1);
                        break;
                    case "NomeTroppoLungo":
                        NomeTroppoLungo = objReader.GetString(1);
                        break;
                    case "NomeRiservato":
                        NomeRiservato = objReader.GetString(1);
                        break;
                }
            }
            #endregion
            objReader.Close();
            objReader.Dispose();
        }
        catch (Exception ex)
        {
            // A failure in the text query is shown as a browser alert, with the message encoded
            // for a JavaScript string, and loading continues with whatever texts were already set.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }
        #endregion

        #region CssToExclude
        //preparo stile esclusi
        string strQuery = "SELECT CssName FROM tabSUP_CssToExclude";
        // This query is not inside a try, so an error here ends the page load before the
        // connection is closed.
        OleDbDataReader Toexlude = objDatabase.ExecuteQuery(strQuery);
        this.hdnCssToExclude.Value = "";
        int iCount = 0;
        while (Toexlude.Read())
        {
            if (!Toexlude.IsDBNull(0))
            {
                iCount += 1;
                // Each non-null name is followed by the character with code 1 as a separator; e.g.
                // names a and b give a, separator, b, separator.
                this.hdnCssToExclude.Value += Toexlude.GetString(0) + Convert.ToChar(1).ToString();
            }
        }
        Toexlude.Close();
        Toexlude.Dispose();
        // The trailing separator is removed, leaving separators only between names; with no rows
        // the field stays empty and nothing is cut.
        if ((this.hdnCssToExclude.Value != "") && (iCount > 0))
        {
            try
            {
                this.hdnCssToExclude.Value = this.hdnCssToExclude.Value.Substring(0, this.hdnCssToExclude.Value.Length - 1);
            }
            catch
            {
            }
        }
        #endregion

        // Both dropdowns use the site style as skin, set on every request, not only the first.
        this.drpStiliCssSito.Skin = this.GetSiteStyle;
        this.drpCssCondivisi.Skin = this.GetSiteStyle;

        string typeStile = Request.QueryString["Stile"];//prendo tipo di stile

        #region creo stile Contenuto
        // Only the exact values Contenuto, Pagina and Menu load lists; any other or missing Stile
        // value leaves both dropdowns and hdnTipoStile as they are.
        if (typeStile == "Contenuto")
        {
            if (!IsPostBack)
            {
                sb.Remove(0, sb.Length);
                // Rows with FlagModifica -1 are excluded; this type takes FlagTipoCSS 0, 1 and 2,
                // while Pagina uses 3 and Menu uses 4.
                sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
                sb.Append(IDSito);
                sb.Append(" AND FlagTipoCSS IN(0,1,2) ORDER BY TitoloCSS");

                // The adapter runs on the connection already opened by objDatabase.
                OleDbDataAdapter cmdStyle = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt = new DataTable();
                cmdStyle.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    drpStiliCssSito.Items.Add(drpList);
                    // Each site style title is appended with a trailing +, e.g. titles A and B
                    // give A+B+; only site styles, not shared ones, go into this list.
                    this.hdnExistedName.Value = this.hdnExistedName.Value + dr["TitoloCSS"].ToString() + "+";
                }

                sb.Remove(0, sb.Length);
                // Shared styles are not filtered by IDSito, so every site sees the same list.
                sb.Append("SELECT * FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS IN(0,1,2) ORDER BY TitoloCSS");
                OleDbDataAdapter cmdStyle2 = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt2 = new DataTable();
                cmdStyle2.Fill(dt2);
                foreach (DataRow dr in dt2.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    this.drpCssCondivisi.Items.Add(drpList);
                }
                // Records which style type the lists were built for.
                this.hdnTipoStile.Value = "Contenuto";
            }
        }
        #endregion

        #region Pagina
        // Same steps as the Contenuto block, but both queries take FlagTipoCSS=3.
        if (typeStile == "Pagina")
        {
            if (!IsPostBack)
            {
                sb.Remove(0, sb.Length);
                sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
                sb.Append(IDSito);
                sb.Append(" AND FlagTipoCSS=3 ORDER BY TitoloCSS");

                OleDbDataAdapter cmdStyle = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt = new DataTable();
                cmdStyle.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    drpStiliCssSito.Items.Add(drpList);
                    this.hdnExistedName.Value = this.hdnExistedName.Value + dr["TitoloCSS"].ToString() + "+";
                }

                sb.Remove(0, sb.Length);
                sb.Append("SELECT * FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS=3 ORDER BY TitoloCSS");

                OleDbDataAdapter cmdStyle2 = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt2 = new DataTable();
                cmdStyle2.Fill(dt2);
                foreach (DataRow dr in dt2.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    this.drpCssCondivisi.Items.Add(drpList);
                }
                this.hdnTipoStile.Value = "Pagina";
            }
        }
        #endregion
        #region Menu
        // Same steps again, with FlagTipoCSS=4 in both queries.
        if (typeStile == "Menu")
        {
            if (!IsPostBack)
            {
                sb.Remove(0, sb.Length);
                sb.Append("SELECT * FROM tabWRK_CSS WHERE FlagModifica<>-1 AND IDSito=");
                sb.Append(IDSito);
                sb.Append(" AND FlagTipoCSS=4 ORDER BY TitoloCSS");

                OleDbDataAdapter cmdStyle = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt = new DataTable();
                cmdStyle.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    drpStiliCssSito.Items.Add(drpList);
                    this.hdnExistedName.Value = this.hdnExistedName.Value + dr["TitoloCSS"].ToString() + "+";
                }

                sb.Remove(0, sb.Length);
                sb.Append("SELECT * FROM tabWRK_CSSCondivisi WHERE FlagModifica<>-1 AND FlagTipoCSS=4 ORDER BY TitoloCSS");

                OleDbDataAdapter cmdStyle2 = new OleDbDataAdapter(sb.ToString(), objDatabase.GetCurrentConnection);
                DataTable dt2 = new DataTable();
                cmdStyle2.Fill(dt2);
                foreach (DataRow dr in dt2.Rows)
                {
                    SolviNexItem drpList = new SolviNexItem(dr["TitoloCSS"].ToString(), dr["IDCSS"].ToString());
                    this.drpCssCondivisi.Items.Add(drpList);
                }
                this.hdnTipoStile.Value = "Menu";
            }
        }
        #endregion

        // Closes the connection opened at the start of Page_Load; an exception thrown outside the
        // try blocks skips this call.
        this.objDatabase.CloseConnection();
    }
}
