/*
 * Backs a popup dialog for choosing link style settings: cursor, font, size, typeface, alignment,
 * decoration and colour. Page_Load copies the incoming query-string values into hidden fields and
 * opens a database connection. It then reads localized texts from tabSUP_Testo, using the column
 * for the current language, into labels and public string fields. On the first request only, it
 * fills four combo boxes from the same table and selects either the item matching the incoming
 * value, found by SearchComboIndexElement, or a fixed default index. After the connection is
 * closed it applies the site skin to the combos and builds SchemePath with forward slashes.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Resources;
using SymeZa.WebControls;

public partial class SymeZaControls_Program_Dialogs_PopupLinkStyle : System.Web.UI.Page
{
    /// <summary>
    /// Set from objDatabase.GetSiteStyle near the end of the try block, then used both as the
    /// combos' skin and as the folder name inside SchemePath.
    /// </summary>
    public string GetSiteStyle;
    /// <summary>
    /// These public strings are filled with localized text in Page_Load and stay null when no row
    /// with the matching NomeControllo is read.
    /// </summary>
    public string strBtnOK;
    public string btnAnnul;
    public string AddCustomColor;
    public string AddHexColor;
    public string InserisciValoreEx;
    public string btnSeleziona;

    /// <summary>
    /// Assigned only at the end of Page_Load, so it is empty until that method has run to
    /// completion.
    /// </summary>
    public string SchemePath;

    public string strStileLink;
    public string testoTipoCollegamento;
    public string strBtnSfoglia;

    /// <summary>
    /// Page_Load sets ApplicationPath before it reads this object's ConnectionString.
    /// </summary>
    ManageApplication objApplication = new ManageApplication(Resource.ConnectionString);
    ManageDatabase objDatabase = new ManageDatabase();
    /// <summary>
    /// Reused for every query, so each build first clears it with Remove(0, Length).
    /// </summary>
    StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Caption for the fixed 'none' decoration entry; it stays empty when no strNovalue row is
    /// read, and the entry then has an empty caption.
    /// </summary>
    string strNovalue = string.Empty;


    protected void Page_Load(object sender, EventArgs e)
    {
        // Tipo decides which link-state text goes into testoTipoCollegamento: "1", "2" or "3".
        hdnTipoLink.Value = Convert.ToString(Request.QueryString["Tipo"]);

        hdnCaricaCursore.Value = Convert.ToString(Request.QueryString["Cursore"]);
        // The "#" is always prepended, so a missing Colore parameter yields just "#".
        hdnCaricaColore.Value = "#" + Convert.ToString(Request.QueryString["Colore"]);
        hdnCaricaCarattere.Value = Convert.ToString(Request.QueryString["Carattere"]);
        hdnCaricaDimensione.Value = Convert.ToString(Request.QueryString["Dimensione"]);
        hdnCaricaTipografico.Value = Convert.ToString(Request.QueryString["Tipografico"]);
        hdnCaricaAllineamento.Value = Convert.ToString(Request.QueryString["Allineamento"]);
        hdnCaricaEffetti.Value = Convert.ToString(Request.QueryString["Effetti"]);

        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        // The connection opened here is closed in the finally block below, so it is released even
        // when a later query throws.
        objDatabase.OpenConnection();
        try
        {

        // A missing IDSito converts to 0, while non-numeric text throws a FormatException.
        int intIDSito = Convert.ToInt32(Request.QueryString["IDSito"]);

        string strLanguageValue = objDatabase.GetLanguageValue();
        // The text column name is built from the language value; for example, a value of "1"
        // selects column "L1".
        string strLingua = "L" + strLanguageValue;

        // Rows whose control name or text is NULL are excluded, so GetString below never meets a
        // DBNull in this reader.
        sb.Remove(0, sb.Length);
        sb.Append("SELECT NomeControllo,");
        sb.Append(strLingua);
        sb.Append(" FROM tabSUP_Testo WHERE WebForm='PopupLinkStyle.aspx'");
        sb.Append(" AND NomeControllo IS NOT NULL AND ");
        sb.Append(strLingua);
        sb.Append(" IS NOT NULL");

        OleDbDataReader drTesto = null;
        string str;
        string strCampo = string.Empty;
                

        // Any exception while reading the label texts is discarded, and loading carries on with
        // the combo lists.
        try
        {
            drTesto = objDatabase.ExecuteQuery(sb.ToString());

            while (drTesto.Read())
            {
                // Column 0 holds the control name and column 1 holds the localized text.
                str = drTesto.GetString(0);

                // Names that match no case are ignored by the switch, but they are still tested
                // against the link-type names below.
                switch (str)
                {
                    case "lblTipoCursore":
                        lblTipoCursore.Text = drTesto.GetString(1);
                        break;
                    case "lblTipoCarattereCollegamento":
                        lblTipoCarattereCollegamento.Text = drTesto.GetString(1);
                        break;
                    case "lblColore":
                        lblColore.Text = drTesto.GetString(1);
                        break;
                    case "btnOK":
                        strBtnOK = drTesto.GetString(1);
                        break;
                    case "btnAnnul":
                        btnAnnul = drTesto.GetString(1);
                        break;
                    case "AddCustomColor":
                        AddCustomColor = drTesto.GetString(1);
                        break;
                    case "AddHexColor":
                        AddHexColor = drTesto.GetString(1);
                        break;
                    case "InserisciValoreEx":
                        InserisciValoreEx = drTesto.GetString(1);
                        break;
                    case "lblDimensioneCarattereCollegamento":
                        lblDimensioneCarattereCollegamento.Text = drTesto.GetString(1);
                        break;
                    case "lblCarattereTipograficoCarattereCollegamento":
                        lblCarattereTipograficoCarattereCollegamento.Text = drTesto.GetString(1);
                        break;
                    case "lblAllineamentoCarattereCollegamento":
                        lblAllineamentoCarattereCollegamento.Text = drTesto.GetString(1);
                        break;
                    case "lblEffettiCarattereCollegamento":
                        lblEffettiCarattereCollegamento.Text = drTesto.GetString(1);
                        break;
                    case "strStileLink":
                        strStileLink = drTesto.GetString(1);
                        break;
                    case "strNovalue":
                        strNovalue = drTesto.GetString(1);
                        break;
                }

                // Only one name can match for each Tipo; for example, Tipo "2" takes the text of
                // lblCollegamentoVisitato. Any other Tipo leaves testoTipoCollegamento null.
                if (hdnTipoLink.Value == "1" && str == "lblCollegamentoDaVisitare")
                {
                    testoTipoCollegamento = drTesto.GetString(1);
                }
                else if (hdnTipoLink.Value == "2" && str == "lblCollegamentoVisitato")
                {
                    testoTipoCollegamento = drTesto.GetString(1);
                }
                else if (hdnTipoLink.Value == "3" && str == "lblMouseOver")
                {
                    testoTipoCollegamento = drTesto.GetString(1);
                }
            }
            drTesto.Close();
            drTesto.Dispose();
        }
        catch
        {
        }

        // On postbacks the lists are not reloaded and the selections and hidden fields are not
        // reset here.
        if (!Page.IsPostBack)
        {
            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strLingua);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='cursor'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strLingua);
            sb.Append(" IS NOT NULL");
            SolviNexItem item = null;
            OleDbDataReader drCursore = null;
            // Unlike the label query, these queries are not inside the inner try. A failure here
            // propagates after the finally block has closed the connection.
            drCursore = objDatabase.ExecuteQuery(sb.ToString());
            while (drCursore.Read())
            {
                // Each item receives the localized text and the control name.
                // SearchComboIndexElement compares the items' Value with the incoming query
                // values.
                item = new SolviNexItem(drCursore.GetString(1), drCursore.GetString(0));
                cboTipoCursore.Items.Add(item);
            }
            drCursore.Close();
            drCursore.Dispose();



            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strLingua);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='fontStyle'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strLingua);
            sb.Append(" IS NOT NULL");
            SolviNexItem item1 = null;
            OleDbDataReader drCarattere = null;
            drCarattere = objDatabase.ExecuteQuery(sb.ToString());
            while (drCarattere.Read())
            {
                item1 = new SolviNexItem(drCarattere.GetString(1), drCarattere.GetString(0));
                cboCarettereTipografico.Items.Add(item1);
            }
            drCarattere.Close();
            drCarattere.Dispose();


            sb.Remove(0, sb.Length);
            sb.Append("SELECT NomeControllo,");
            sb.Append(strLingua);
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textAlign'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strLingua);
            sb.Append(" IS NOT NULL");
            SolviNexItem item2 = null;
            OleDbDataReader drAllineamento = null;
            drAllineamento = objDatabase.ExecuteQuery(sb.ToString());
            while (drAllineamento.Read())
            {
                item2 = new SolviNexItem(drAllineamento.GetString(1), drAllineamento.GetString(0));
                cboAllineamentoCarattere.Items.Add(item2);
            }
            drAllineamento.Close();
            drAllineamento.Dispose();


            sb.Remove(0, sb.Length);
            // A UNION puts a constant 'none' row, captioned with strNovalue, before the decoration
            // rows: ord 0 against 1 with ORDER BY sorts it first. Single quotes are doubled so an
            // apostrophe in the caption cannot end the SQL literal. The constant row is produced
            // once for each row with IDTesto=1.
            sb.Append("SELECT 'none' AS NomeControllo, '" + strNovalue.Replace("'", "''") + "' AS " + strLingua + ", 0 AS ord");
            sb.Append(" FROM tabSUP_Testo WHERE IDTesto=1 UNION ");
            sb.Append("SELECT NomeControllo,");
            sb.Append(strLingua + ", 1 AS ord");
            sb.Append(" FROM tabSUP_Testo WHERE WebForm='textDecoration'");
            sb.Append(" AND NomeControllo IS NOT NULL AND ");
            sb.Append(strLingua);
            sb.Append(" IS NOT NULL ORDER BY ord");
            SolviNexItem item3 = null;
            OleDbDataReader dreffetti = null;
            dreffetti = objDatabase.ExecuteQuery(sb.ToString());
            while (dreffetti.Read())
            {
                item3 = new SolviNexItem(dreffetti.GetString(1), dreffetti.GetString(0));
                cboEffetti.Items.Add(item3);
            }
            dreffetti.Close();
            dreffetti.Dispose();


            // With an incoming value, the matching index is selected and the hidden field keeps
            // the incoming value unchanged. If no item matches, SearchComboIndexElement returns 0,
            // so the first item shows while the hidden field still holds the unmatched value.
            if (hdnCaricaCursore.Value != "")
            {
                cboTipoCursore.SelectedIndex = SearchComboIndexElement(cboTipoCursore, hdnCaricaCursore.Value);
                hdnTipoCursore.Value = hdnCaricaCursore.Value;
            }
            else
            {
                // Without an incoming value, a fixed index is selected and the hidden field takes
                // that item's value, so both stay consistent.
                cboTipoCursore.SelectedIndex = 2;
                hdnTipoCursore.Value = cboTipoCursore.SelectedValue;
            }

            if (hdnCaricaCarattere.Value != "")
            {
                cboCarattereCollegamento.SelectedIndex = SearchComboIndexElement(cboCarattereCollegamento, hdnCaricaCarattere.Value);
                hdnTipoCarattereCollegamento.Value = hdnCaricaCarattere.Value;
            }
            else
            {
                // cboCarattereCollegamento and cboDimensioneCarattere are not filled in this
                // method, so their default indexes refer to items the controls already hold.
                cboCarattereCollegamento.SelectedIndex = 14;
                hdnTipoCarattereCollegamento.Value = cboCarattereCollegamento.SelectedValue;
            }

            if (hdnCaricaDimensione.Value != "")
            {
                cboDimensioneCarattere.SelectedIndex = SearchComboIndexElement(cboDimensioneCarattere, hdnCaricaDimensione.Value);
                hdnDimensioneCarattere.Value = hdnCaricaDimensione.Value;
            }
            else
            {
                cboDimensioneCarattere.SelectedIndex = 2;
                hdnDimensioneCarattere.Value = cboDimensioneCarattere.SelectedValue;
            }

            if (hdnCaricaTipografico.Value != "")
            {
                cboCarettereTipografico.SelectedIndex = SearchComboIndexElement(cboCarettereTipografico, hdnCaricaTipografico.Value);
                hdnCarattereTipografico.Value = hdnCaricaTipografico.Value;
            }
            else
            {
                cboCarettereTipografico.SelectedIndex = 0;
                hdnCarattereTipografico.Value = cboCarettereTipografico.SelectedValue;
            }

            if (hdnCaricaAllineamento.Value != "")
            {
                cboAllineamentoCarattere.SelectedIndex = SearchComboIndexElement(cboAllineamentoCarattere, hdnCaricaAllineamento.Value);
                hdnAllineamentoCarattere.Value = hdnCaricaAllineamento.Value;
            }
            else
            {
                cboAllineamentoCarattere.SelectedIndex = 2;
                hdnAllineamentoCarattere.Value = cboAllineamentoCarattere.SelectedValue;
            }

            if (hdnCaricaEffetti.Value != "")
            {
                cboEffetti.SelectedIndex = SearchComboIndexElement(cboEffetti, hdnCaricaEffetti.Value);
                hdnEffettiCarattere.Value = hdnCaricaEffetti.Value;
            }
            else
            {
                // Index 3 counts the 'none' row, which the query above places at index 0.
                cboEffetti.SelectedIndex = 3;
                hdnEffettiCarattere.Value = cboEffetti.SelectedValue;
            }
        }


        // Read inside the try so it comes from the still-open connection.
        GetSiteStyle = objDatabase.GetSiteStyle;
        }
        finally
        {
            objDatabase.CloseConnection();
        }

        // Skins are applied on every request, postbacks included, after the connection has been
        // closed.
        cboCarattereCollegamento.Skin = GetSiteStyle;
        cboTipoCursore.Skin = GetSiteStyle;

        cboAllineamentoCarattere.Skin = GetSiteStyle;
        cboCarettereTipografico.Skin = GetSiteStyle;
        cboDimensioneCarattere.Skin = GetSiteStyle;
        cboEffetti.Skin = GetSiteStyle;


        // Builds the theme folder path and turns its backslashes into forward slashes. The path
        // ends with a backslash, so the split's last element is empty and the result ends with
        // "/". For example, "C:\site" with style "Blue" gives
        // "C:/site/SymeZaControls/Editor/Schemes/Blue/".
        SchemePath = Server.MapPath("~") + @"\SymeZaControls\Editor\Schemes\" + GetSiteStyle + @"\";
        string[] path = SchemePath.Split('\\');
        SchemePath = "";
        for (int j = 0; j < path.Length; j++)
        {
            if (j == path.Length - 1)
            {
                SchemePath += path[j];
            }
            else
            {
                SchemePath += path[j] + "/";
            }
        }

    }

    /// <summary>
    /// Scans the items in order and returns the index of the first item whose Value equals
    /// itemValue exactly (case-sensitive). It returns 0 when nothing matches or the list is empty,
    /// so a miss cannot be told apart from a match on the first item. For example, with values "a",
    /// "b", "c", the value "c" gives 2 and the value "z" gives 0.
    /// </summary>
    protected int SearchComboIndexElement(SolviNex cbo, string itemValue)
    {
        int i = 0;

        for (int iCount = 0; iCount < cbo.Items.Count; iCount++)
        {
            if (cbo.Items[iCount].Value == itemValue)
            {
                i = iCount;
                break;
            }
        }
        return i;
    }

}
