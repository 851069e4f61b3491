/*
 * Code-behind for a page that lists shared CSS styles in a tree and deletes one when asked. On
 * each request, Page_Load opens the database connection and reads the page's texts in the user's
 * language into public string fields. It then rebuilds the tree from tabWRK_CSSCondivisi and, when
 * the delete hidden field is set, removes the selected style's image folder and its rows before
 * rebuilding the tree again. The connection must stay open from the start of Page_Load until
 * LoadTreeStiliCondivisi and the delete queries have run, and it is closed only at the end.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Text;
using System.Data.OleDb;
using System.IO;
using SymeZa.WebControls;
using System.Drawing;
using System.Collections.Generic;

public class SymeZaControls_Program_Dialogs_CSSShared : System.Web.UI.Page, IRequiresSessionState
{
    #region "Attributi di pagina"
    /// <summary>
    /// Casts the context profile to DefaultProfile, so it only works when the configured profile
    /// type is DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected HttpApplication ApplicationInstance { get { return Context.ApplicationInstance; } }
    private string strApplicationTitle = string.Empty;
    /// <summary>
    /// Formats the title text read from the "tabTitle" row: placeholder {0} gets an empty string,
    /// {1} the application year and {2} the version. It stays empty if no such row was found.
    /// </summary>
    public string GetApplicationTitle { get { return string.Format(this.strApplicationTitle, string.Empty, this.objApplication.ApplicationYear, this.objApplication.ApplicationVersion); } }

    /// <summary>
    /// Built from the resource connection string; Page_Load sets its ApplicationPath and copies its
    /// ConnectionString into objDatabase before any query runs.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Shared builder for the text query in Page_Load, which empties it before appending.
    /// </summary>
    StringBuilder sb = new StringBuilder();

    /// <summary>
    /// The public strings below are filled only by the switch in Page_Load and stay null when no
    /// row matches their control name.
    /// </summary>
    public string GetSiteStyle;
    public string SchemePath;
    public string btnAggiorna;
    public string btnAnnul;
    public string btnAggiorna1;
    public string AddCustomColor;
    public string AddHexColor;
    public string InserisciValoreEx;
    public string strErrorAlfaNumerico;
    public string strBtnSfoglia;
    public string strErrorTraZeroCento;
    public string btnSeleziona;
    public string strErrorSelezinaTipo;
    public string strErrorModificaCampi;
    public string strErrorInsertCSSName;
    public string strErrorNomeEsisteGia;
    public string strStilePagina;
    public string strStileContenuto;
    public string strErrSelectElementBefore;
    public string strSeiSicuro;
    public string strErrorRegExp;
    public string strStileCondivisi;
    public string strMenuNavigazione;
    public string strAnteprima;
    public string strErrorAlfaNumerico2;
    public string strApportateModifiche;
    public string lblCollegamentoDaVisitare;
    public string lblCollegamentoVisitato;
    public string lblMouseOver;

    public string strAltRefresh;
    public string strAltdeleteIcon;

    #endregion


    #region " Hidden dichiarati "

    /// <summary>
    /// Holds the IDCSS of the shared style that the deletion branch in Page_Load removes.
    /// </summary>
    protected HiddenField hdnCssCondivisoSelezionato;
    /// <summary>
    /// Any non-empty value makes Page_Load run the deletion. Page_Load then clears it so the next
    /// postback does not delete again.
    /// </summary>
    protected HiddenField hdnDeleteCssCondivisi;
    protected HiddenField hdnNameCSS;
    protected HiddenField hdnIDCSS;
    protected HiddenField hdnIDCSSCond;
    protected HiddenField hdnSaveCSS;
    protected HiddenField hdnSecondTime;
    protected HiddenField hdnSovrascriviCSSSito;
    protected HiddenField hdnSovrascriviCSSCondivisi;
    protected HiddenField hdnCSSIDDaCaricare;
    protected HiddenField hdnCSSDaModificare;

    protected HiddenField hdnTabPressed;
    protected HiddenField hdnTabHolder0;
    protected HiddenField hdnTabHolder1;
    protected HiddenField hdnTabHolder2;
    protected HiddenField hdnTabHolder3;
    protected HiddenField hdnTabellaCopiaCss;
    /// <summary>
    /// A non-empty value makes Page_Load clear the current CSS selection fields and then this field
    /// itself.
    /// </summary>
    protected HiddenField hdnNuovoCss;
    protected HiddenField hdnDeleteCss;
    protected HiddenField hdnSelectedCss;
    protected HiddenField hdnTipoStileCss;

    protected HiddenField hdnIdSito;
    protected HiddenField hdnModificato;

    #endregion


    #region " Zone pagina "
    protected HtmlGenericControl lblStilePagina;
    protected HtmlGenericControl lblStileContenuto;
    protected HtmlGenericControl lblMenuNavigazione;
    protected HtmlGenericControl lblStiliCondivisi;
    protected HtmlButton Button4;
    protected HtmlButton Button3;
    protected JaltaTor IucTreeStiliCondivisi;
    protected Label lblDescrizione;
    protected HtmlTableRow StileCondivisi;
    protected HtmlForm form1;

    #endregion



    #region "Page_Load"
    protected void Page_Load(object sender, EventArgs e)
    {

        // Copied on every request, including postbacks, so the page needs IDSito in the query
        // string each time.
        hdnIdSito.Value = Request.QueryString["IDSito"];

        if (Page.IsPostBack == false)
        {
            // Only the first request takes Modificato from the query string; on postbacks the
            // hidden field keeps whatever value was posted.
            hdnModificato.Value = Request.QueryString["Modificato"];
        }

        objApplication.ApplicationPath = MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        // The language value picks the text column: a value of "1" gives the column name L1, which
        // goes into both the SELECT list and the IS NOT NULL filter.
        string l = objDatabase.GetLanguageValue();
        string f = "L" + l;

        // Clears the shared builder so the query does not repeat earlier text.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(f);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='ManageStileCSS.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(f);
        sb.Append(" IS NOT NULL");

        OleDbDataReader myReader = null;
        string sControl = string.Empty;

        try
        {
            myReader = objDatabase.ExecuteQuery(sb.ToString());
            while (myReader.Read())
            {
                // Each row pairs a control name with its text. The switch copies the text into the
                // matching field, and names it does not list are skipped.
                sControl = myReader.GetString(0);
                switch (sControl)
                {
                    case "drpNuovoStile":

                        myReader.GetString(1);
                        break;
                    case "btnAggiorna":
                        btnAggiorna = myReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        btnAnnul = myReader.GetString(1);
                        break;
                    case "AddCustomColor":
                        AddCustomColor = myReader.GetString(1);
                        break;
                    case "AddHexColor":
                        AddHexColor = myReader.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        InserisciValoreEx = myReader.GetString(1);
                        break;
                    case "lblCollegamentoDaVisitare":
                        lblCollegamentoDaVisitare = myReader.GetString(1);
                        break;
                    case "lblCollegamentoVisitato":
                        lblCollegamentoVisitato = myReader.GetString(1);
                        break;
                    case "lblMouseOver":
                        lblMouseOver = myReader.GetString(1);
                        break;
                    case "ErrorAlfaNumerico":
                        strErrorAlfaNumerico = myReader.GetString(1);
                        break;
                    case "btnSfoglia":
                        strBtnSfoglia = myReader.GetString(1);
                        break;

                    case "ErrorTraZeroCento":
                        strErrorTraZeroCento = myReader.GetString(1);
                        break;
                    case "btnSeleziona":
                        btnSeleziona = myReader.GetString(1);
                        break;
                    case "ErrorSelezinaTipo":
                        strErrorSelezinaTipo = myReader.GetString(1);
                        break;
                    case "ErrorModificaCampi":
                        strErrorModificaCampi = myReader.GetString(1);
                        break;
                    case "ErrorInsertCSSName":
                        strErrorInsertCSSName = myReader.GetString(1);
                        break;
                    case "ErrorNomeEsisteGia":
                        strErrorNomeEsisteGia = myReader.GetString(1);
                        break;
                    case "strStilePagina":
                        strStilePagina = myReader.GetString(1);
                        break;
                    case "strStileContenuto":
                        strStileContenuto = myReader.GetString(1);
                        break;
                    case "errSelectElementBefore":
                        strErrSelectElementBefore = myReader.GetString(1);
                        break;
                    case "strSeiSicuro":
                        strSeiSicuro = myReader.GetString(1);
                        break;
                    case "strErrorRegExp":
                        strErrorRegExp = myReader.GetString(1);
                        break;
                    case "strStileCondivisi":
                        strStileCondivisi = myReader.GetString(1);
                        break;
                    case "strMenuNavigazione":
                        strMenuNavigazione = myReader.GetString(1);
                        break;
                    case "tabTitle":
                        strApplicationTitle = myReader.GetString(1);
                        break;
                    case "btnAggiorna1":
                        btnAggiorna1 = myReader.GetString(1);
                        break;
                    case "strErrorAlfaNumerico2":
                        strErrorAlfaNumerico2 = myReader.GetString(1);
                        break;
                    case "lblDescrizione":
                        // Unlike the other cases, this one writes straight into the label control
                        // instead of a string field.
                        lblDescrizione.Text = myReader.GetString(1);
                        break;
                    case "strApportateModifiche":
                        strApportateModifiche = myReader.GetString(1);
                        break;

                    case "strAltRefresh":
                        strAltRefresh = myReader.GetString(1);
                        break;

                    case "strAltdeleteIcon":
                        strAltdeleteIcon = myReader.GetString(1);
                        break;

                }
            }
            // The reader is closed before later queries run on the same connection.
            myReader.Close();
            myReader.Dispose();
        }
        catch (Exception ex)
        {
            // Shows the error message as a browser alert. JavaScriptStringEncode escapes quotes so
            // the message cannot break the script string. Loading then continues, and the fields
            // not yet read stay null.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");

        }

        // A non-empty value clears the previous selection so the next steps start with no CSS
        // chosen.
        if (this.hdnNuovoCss.Value != "")
        {
            hdnIDCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";
            hdnNuovoCss.Value = "";
        }



        //******** Rimesso visibili i tab al Postback attenzione, se quelli nascosi sono introdotti
        //******** con il javascript è di intralcio
        if (!(IsPostBack))
        {
            // Only the first request selects the fourth tab and shows the shared-styles row. The
            // same tab values are set again at the end of Page_Load on every request.
            hdnTabHolder0.Value = "";
            hdnTabHolder1.Value = "";
            hdnTabHolder2.Value = "";
            hdnTabHolder3.Value = "Selected";
            StileCondivisi.Visible = true;
        }

        //Reimposta TreeView quando fanno il post back come ad esempio avviene quando una CSS viene copiata
        int DefProp = Convert.ToInt32(hdnIdSito.Value);


        // Clearing first keeps nodes from doubling when the tree control has restored its nodes on
        // a postback.
        IucTreeStiliCondivisi.Nodes.Clear();
        LoadTreeStiliCondivisi();


        GetSiteStyle = objDatabase.GetSiteStyle;
        // Relative path to the scheme folder for the site style, for example
        // "../../Editor/Schemes/Blue/" for a style named Blue.
        SchemePath = "../../Editor/Schemes/" + GetSiteStyle + "/";
        IucTreeStiliCondivisi.Skin = GetSiteStyle;

        /************************** Cancellazioni dati dalle */
        if (this.hdnDeleteCssCondivisi.Value != "")
        {

            /********************** Delete prima della tabella directory delle immagini */
            int IDCSSSelezionato = Convert.ToInt32(hdnCssCondivisoSelezionato.Value);
            // IDSito and TitoloCSS are read before the row is deleted, because the row is the only
            // source for the image folder name.
            string IDSito = Convert.ToString(objDatabase.ExecuteScalar("SELECT IDSito FROM tabWRK_CSSCondivisi WHERE IDCSS=" + IDCSSSelezionato));
            string TitoloCSS = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=" + IDCSSSelezionato));
            // The folder name joins site id and title: IDSito 3 and TitoloCSS "Titoli" give "<app
            // root>\StyleImg\3_Titoli".
            string ImagePathChild = Server.MapPath("~") + "\\StyleImg\\" + IDSito + "_" + TitoloCSS;
            DirectoryInfo di1 = new DirectoryInfo(ImagePathChild);
            try
            {
                if (di1.Exists)
                {
                    // A recursive delete removes the folder together with its files and
                    // subfolders.
                    di1.Delete(true); ;
                }
            }
            catch
            {
            }
            // Removes the style row first and then its property links in
            // tabJOI_ProprietaCSS_CSSCondivisi; both use the same IDCSS.
            DeleteFromWRK_CSSCondivisi(IDCSSSelezionato);
            DeleteFromJOI_ProprietaCSS_CSSCondivisi(IDCSSSelezionato);

            // Resetting these fields stops a later postback from repeating the delete or keeping
            // the removed style selected.
            hdnDeleteCssCondivisi.Value = "";
            hdnCssCondivisoSelezionato.Value = "";

            hdnIDCSS.Value = "";
            hdnNameCSS.Value = "";
            hdnSecondTime.Value = "";
            hdnSelectedCss.Value = "";

            // The tree was already built earlier in this request with the deleted style still in
            // it, so it is cleared and loaded again.
            IucTreeStiliCondivisi.Nodes.Clear();
            this.LoadTreeStiliCondivisi();



        }



        // The fourth tab is forced to be the selected one after every request, whatever tab was
        // posted back.
        hdnTabHolder0.Value = "";
        hdnTabHolder1.Value = "";
        hdnTabHolder2.Value = "";
        hdnTabHolder3.Value = "Selected";

        // The connection closes only after all queries, including the tree loads, have run.
        objDatabase.CloseConnection();
    }
    #endregion

    #region "DeleteFromWRK_CSSCondivisi"
    /// <summary>
    /// Builds a DELETE statement from the integer id, so it can remove at most the rows with that
    /// IDCSS.
    /// </summary>
    protected void DeleteFromWRK_CSSCondivisi(int IDCSS)
    {
        StringBuilder oSb = new StringBuilder();

        oSb.Append("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS=");
        oSb.Append(IDCSS);
        objDatabase.ExecuteNonQuery(oSb.ToString());

    }
    #endregion

    #region "DeleteFromJOI_ProprietaCSS_CSSCondivisi"
    /// <summary>
    /// Removes the property links of one shared style; a style with no links deletes nothing.
    /// </summary>
    protected void DeleteFromJOI_ProprietaCSS_CSSCondivisi(int IDCSS)
    {
        StringBuilder oSb = new StringBuilder();

        oSb.Append("DELETE FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS=");
        oSb.Append(IDCSS);
        objDatabase.ExecuteNonQuery(oSb.ToString());

    }
    #endregion

    #region "SearchComboIndexElement"
    /// <summary>
    /// Returns the position of the first item whose Value equals itemValue, or 0 when there is no
    /// match or no items, so "not found" looks the same as the first item.
    /// </summary>
    protected int SearchComboIndexElement(SolviNex cbo, string itemValue)
    {
        int tmpIndex = 0;
        for (int itm = 0; itm < cbo.Items.Count; itm++)
        {
            if (cbo.Items[itm].Value == itemValue)
            {
                tmpIndex = itm;
                break;
            }
        }
        return tmpIndex;
    }
    #endregion

    #region "LoadTreeStiliCondivisi"
    protected void LoadTreeStiliCondivisi()
    {
        StringBuilder oSbStili = new StringBuilder();
        oSbStili.Append("SELECT * FROM tabWRK_CSSCondivisi ORDER BY FlagTipoCSS, TitoloCSS");
        // The adapter uses the connection opened in Page_Load, so this method must run between
        // OpenConnection and CloseConnection.
        OleDbDataAdapter oAdapterStili = new OleDbDataAdapter(oSbStili.ToString(), objDatabase.GetCurrentConnection);
        DataTable oTableStili = new DataTable();
        oAdapterStili.Fill(oTableStili);

        //creazione Nodo Stili Comuni


        foreach (DataRow oTableRow in oTableStili.Rows)
        {
            // Each node shows the title as its text and carries the IDCSS as its value. Because of
            // the ORDER BY, nodes are grouped by FlagTipoCSS and sorted by title within each
            // group.
            RadTreeNode ChildNode = new RadTreeNode(oTableRow["TitoloCSS"].ToString(), oTableRow["IDCSS"].ToString());
            // FlagTipoCSS values 0 to 4 pick the text, table, link, page and navigation-menu icons
            // from the current site style's scheme. Any other value leaves the node without an
            // image.
            if (oTableRow["FlagTipoCSS"].ToString() == "0")
            {
                ChildNode.Image = "../../Editor/Schemes/" + objDatabase.GetSiteStyle + "/Img/ClassText.gif";
            }
            else if (oTableRow["FlagTipoCSS"].ToString() == "1")
            {
                ChildNode.Image = "../../Editor/Schemes/" + objDatabase.GetSiteStyle + "/Img/ClassTable.gif";
            }
            else if (oTableRow["FlagTipoCSS"].ToString() == "2")
            {
                ChildNode.Image = "../../Editor/Schemes/" + objDatabase.GetSiteStyle + "/Img/ClassLink.gif";
            }
            else if (oTableRow["FlagTipoCSS"].ToString() == "3")
            {
                ChildNode.Image = "../../Editor/Schemes/" + objDatabase.GetSiteStyle + "/Img/ClassPage.gif";
            }
            else if (oTableRow["FlagTipoCSS"].ToString() == "4")
            {
                ChildNode.Image = "../../Editor/Schemes/" + objDatabase.GetSiteStyle + "/Img/ClassNavigationMenu.gif";
            }

            // All nodes are added at root level, with no parent nodes.
            IucTreeStiliCondivisi.Nodes.Add(ChildNode);

        }
    }
    #endregion

}
