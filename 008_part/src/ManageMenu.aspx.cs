/*
 * Code-behind for a dialog that edits one site's navigation menu as a tree. Pages are dragged from
 * a list of the site's pages into a menu tree, then reordered, retargeted or deleted through
 * context menus, and the result is written to tabWRK_Menu and tabWRK_VoceMenu on save. Page_Load
 * reads captions and settings over the shared ManageDatabase connection and fills the page list;
 * on first load only, it rebuilds the menu tree from the database. The tree event handlers change
 * only the trees held in memory, and nothing is stored until btnSalva_Click runs. Menu nodes keep
 * their data in Value as '+'-separated parts whose second part is the page ID, and hidden fields
 * carry the site ID, menu ID and option codes across postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using SymeZa.WebControls;
using JaltaTorContextMenu = SymeZa.WebControls.JaltaTorContextMenu; // a namespace is not imported by "using SymeZa.WebControls;"

public partial class SymeZaControls_Program_Dialogs_ManageMenu : System.Web.UI.Page
{
    #region Attributes

    /// <summary>
    /// Supplies the connection string. Each handler sets ApplicationPath first, then copies
    /// ConnectionString into objDatabase, then opens the connection.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    /// <summary>
    /// One connection shared by every handler and helper in a request. CreaNodi, insertNode,
    /// RecursionDelete and RecursionInsertSave run queries on it and assume the calling handler has
    /// already opened it.
    /// </summary>
    private ManageDatabase objDatabase = new ManageDatabase();
    public string strGetSiteStyle = string.Empty;
    /// <summary>
    /// Context-menu captions in IDTesto order, refilled by Page_Load on every request. Positions
    /// are fixed by that order: 0 move up, 1 move down, 2 the entry with the rename image, 3
    /// delete, and 4, 5 and 6 the _blank, _self and _search choices. NodeContextClick identifies an
    /// action by comparing its text with these entries, so at least seven ContextMenu rows must
    /// exist.
    /// </summary>
    private System.Collections.ArrayList objContextMenuItem = new System.Collections.ArrayList();
    /// <summary>
    /// Caption of the placeholder root node whose Value is "rootMenu". It is shown whenever the
    /// menu has no page at its root.
    /// </summary>
    protected string strHomePage = string.Empty;
    public string strTab;
    public string strBtnChiudi;
    public string strVoceNessuno;
    public string PathIcon;
    /// <summary>
    /// Alert script set by IucTreeMenu_NodeEdit when a new node name holds a rejected character; it
    /// stays null otherwise.
    /// </summary>
    public string msg;
    /// <summary>
    /// Alert text taken from the CarattereRiservato caption row and used in msg.
    /// </summary>
    public string strErrNode;
    public string strTitle;
    private int objHomePage;
    public string SchemePath;
    /// <summary>
    /// Caption of context-menu entry 2, copied out in Page_Load.
    /// </summary>
    public string strRinomina;

    #endregion

    #region Events

    /// <summary>
    /// Runs on every request in a fixed order: open the connection, settle the site ID, load
    /// captions, build the dropdowns and skin paths, then the first-load work (page list, context
    /// menus, menu tree). Most of that first-load work is skipped on postbacks, which rely on the
    /// controls' own postback state instead. The outer catch turns any failure into a disabled save
    /// button.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            objApplication.ApplicationPath = Server.MapPath("~");
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();

            // Captions for the four dropdown entries, filled from caption rows below; any that are
            // missing stay empty.
            string strUrlOrizzontale = string.Empty;
            string strUrlOrizzontaleTendina = string.Empty;
            string strUrlVerticale = string.Empty;
            string strUrlVerticaleTendina = string.Empty;
            #region ID Sito

            // The hidden field keeps the site ID across postbacks, so the query string is read
            // only while the field is empty. Every later Convert.ToInt32(hdnIdSito.Value) throws
            // if the value is not an integer, which lands in the outer catch.
            if (hdnIdSito.Value == "") hdnIdSito.Value = Convert.ToString(Request.QueryString["IDSito"]);

            #endregion

            #region Lingua

            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            // The language value picks the caption column: a value X selects column "LX" in
            // tabSUP_Testo.
            string strLCDefault = objDatabase.GetLanguageValue();
            string strNomeLingua = "L" + strLCDefault;

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT NomeControllo,");
            objStringBuilder.Append(strNomeLingua);
            // Only rows for this WebForm that have both a control name and a text in the chosen
            // language column are returned.
            objStringBuilder.Append(" FROM tabSUP_Testo WHERE WebForm='ManageMenu.aspx'");
            objStringBuilder.Append(" AND NomeControllo IS NOT NULL AND ");
            objStringBuilder.Append(strNomeLingua);
            objStringBuilder.Append(" IS NOT NULL ORDER BY IDTesto");
            OleDbDataReader dtr = null;

            try
            {
                // A failure while reading captions is shown as a browser alert by the catch below,
                // and loading continues with whatever captions were already set.
                dtr = objDatabase.ExecuteQuery(objStringBuilder.ToString());

                while (dtr.Read())
                {
                    // Each row's NomeControllo selects where its text goes, and names not listed
                    // are ignored. A repeated name overwrites the earlier text, except
                    // ContextMenu, whose rows are appended in IDTesto order to build
                    // objContextMenuItem.
                    switch (dtr.GetString(0))
                    {
                        case "Tab":
                            LabelManageMenu.Text = dtr.GetString(1);
                            break;
                        case "lblElencoPag":
                            lblElencoPag.Text = dtr.GetString(1);
                            break;
                        case "btnSalva":
                            btnSalva.Text = dtr.GetString(1);
                            break;
                        case "lblAntemprima":
                            lblAntemprima.Text = dtr.GetString(1);
                            break;
                        case "btnChiudi":
                            strBtnChiudi = dtr.GetString(1);
                            break;
                        case "VoceNessuno":
                            strVoceNessuno = dtr.GetString(1);
                            break;
                        case "CarattereRiservato":
                            strErrNode = dtr.GetString(1);
                            break;
                        case "ContextMenu":
                            objContextMenuItem.Add(dtr.GetString(1));
                            break;
                        case "HeaderPage":
                            strTitle = dtr.GetString(1);
                            break;
                        case "StrutturaSito":
                            lblStrutturaSito.Text = dtr.GetString(1);
                            break;
                        case "lblVisualizzaTool":
                            lblVisualizzaTool.Text = dtr.GetString(1);
                            break;
                        case "lblInserisciAutomaticamente":
                            lblInserisciAutomaticamente.Text = dtr.GetString(1);
                            break;
                        case "strHomePage":
                            strHomePage = dtr.GetString(1);
                            break;
                        case "lblStileTesto":
                            lblStileTesto.Text= dtr.GetString(1);
                            break;

                        case "lblFoglioStile":
                            lblFoglioStile.Text = dtr.GetString(1);
                            break;
                        case "cboMenuOrizzontale":
                            strUrlOrizzontale = dtr.GetString(1);
                            break;
                        case "cboMenuOrizzTend":
                            strUrlOrizzontaleTendina = dtr.GetString(1);
                            break;
                        case "cboMenuVerticale":
                            strUrlVerticale = dtr.GetString(1);
                            break;
                        case "cboMenuVertTend":
                            strUrlVerticaleTendina = dtr.GetString(1);
                            break;



                    }
                }

                dtr.Close();
                dtr.Dispose();
            }
            catch (Exception ex) { Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>"); }

            #endregion

            #region Dropdown Orientamento

            drpTendina.Items.Clear();
            // Item values 1 to 4 are the same codes kept in hdnIsChecked. The first-load branch
            // below selects an item from FlagTendina and Orientamento, and btnSalva_Click decodes
            // hdnIsChecked back into those two flags.
            drpTendina.Items.Add(new SolviNexItem(strUrlOrizzontale, "1"));
            drpTendina.Items.Add(new SolviNexItem(strUrlOrizzontaleTendina, "2"));
            drpTendina.Items.Add(new SolviNexItem(strUrlVerticale, "3"));
            drpTendina.Items.Add(new SolviNexItem(strUrlVerticaleTendina, "4"));

            #endregion

            #region Skin

            strGetSiteStyle = objDatabase.GetSiteStyle;
            // Icon and scheme paths are relative to this dialog and depend on the site style read
            // from the database.
            PathIcon = "../../Editor/Schemes/" + strGetSiteStyle + "/Dialogs/TabIcons/NavigationMenuStructureIcon.gif";
            SchemePath = "../../Editor/Schemes/" + strGetSiteStyle + "/";
            #endregion

            #region Load Tree

            if (!IsPostBack)
            {
                // The page list is built only on first load. Afterwards it is rebuilt only by
                // RefreshIucTreePage after a delete.
                LoadIucTreePage(Convert.ToInt32(hdnIdSito.Value));
            }

            #endregion

            objStringBuilder.Remove(0, objStringBuilder.Length);
            #region Dropdown

            // Rebuilt on every request. A "Default" item captioned with strVoceNessuno comes
            // first, then each tabWRK_CSS row with FlagTipoCSS 4 for this site, ordered by title,
            // with IDCSS as the item value.
            drpStileTabelle.Items.Clear();
            SolviNexItem uText1 = new SolviNexItem(strVoceNessuno, "Default");
            drpStileTabelle.Items.Add(uText1);
            objStringBuilder.Append("SELECT TitoloCSS, IDCSS FROM tabWRK_CSS WHERE FlagTipoCSS=4 AND IDSito=" + Convert.ToInt32(hdnIdSito.Value) + " ORDER BY TitoloCSS");
            OleDbDataReader drCSSTab = objDatabase.ExecuteQuery(objStringBuilder.ToString());

            while (drCSSTab.Read())
            {
                // The IDCSS integer is stored as the item's string value.
                SolviNexItem DItem = new SolviNexItem(drCSSTab.GetString(0), Convert.ToString(drCSSTab.GetInt32(1)));
                drpStileTabelle.Items.Add(DItem);
                DItem.Dispose();
            }

            drCSSTab.Close();
            drCSSTab.Dispose();

            // Both dropdowns take the site style as their skin.
            drpStileTabelle.Skin = strGetSiteStyle;
            drpTendina.Skin = strGetSiteStyle;
            if (!IsPostBack)
            {
                // Looks up the IDCSS of the style whose title equals the menu's StileMenu for this
                // site and has FlagTipoCSS 4.
                string stmSqlStileVis = " SELECT tabWRK_CSS.IDCSS  FROM tabWRK_CSS INNER JOIN tabWRK_Menu ON (tabWRK_Menu.StileMenu = tabWRK_CSS.TitoloCSS)" +
                                            " AND (tabWRK_CSS.IDSito = tabWRK_Menu.IDSito)" +
                                            " WHERE (((tabWRK_CSS.FlagTipoCSS)=4) AND ((tabWRK_Menu.IDSito)=" + Convert.ToInt32(hdnIdSito.Value) + ")) ";

                Object objStyle = objDatabase.ExecuteScalar(stmSqlStileVis);
                if (objStyle != null)
                {
                    // The ID is written only when a match exists; with no match,
                    // hdnCaricaStileCorrente keeps its previous value.
                    hdnCaricaStileCorrente.Value = Convert.ToString(Convert.ToInt32(objStyle));
                }
                         
                
            }
            #endregion

            // This index is read on every request, so a caption table with fewer than three
            // ContextMenu rows throws here into the outer catch.
            strRinomina = objContextMenuItem[2].ToString();
            #region LoadContextMenu

            if (!IsPostBack)
            {
                ArrayList arrayList = new ArrayList();

                // Four menus carrying the same seven captions in the same order. They differ only
                // in which of entries 4, 5 and 6 shows FlagCheck.gif: none, 4, 5 or 6
                // respectively. Assigning a node one of these names therefore marks its current
                // target. The names match those set by AddContextMenuReference and by the target
                // handlers.
                JaltaTorContextMenu.ContextMenu contextMenu = new JaltaTorContextMenu.ContextMenu();
                JaltaTorContextMenu.ContextMenu contextMenu2 = new JaltaTorContextMenu.ContextMenu();
                JaltaTorContextMenu.ContextMenu contextMenu3 = new JaltaTorContextMenu.ContextMenu();
                JaltaTorContextMenu.ContextMenu contextMenu4 = new JaltaTorContextMenu.ContextMenu();
                IucTreeMenu.Skin = strGetSiteStyle;
                IucTreePagine.Skin = strGetSiteStyle;
                contextMenu.Name = "ManageMenuContext";
                contextMenu2.Name = "ManageMenuContextBlank";
                contextMenu3.Name = "ManageMenuContextSelf";
                contextMenu4.Name = "ManageMenuContextSearch";
                arrayList.Add(contextMenu);
                arrayList.Add(contextMenu2);
                arrayList.Add(contextMenu3);
                arrayList.Add(contextMenu4);

                // CONTEXT MENU 1
                JaltaTorContextMenu.ContextMenuItem contextMenuItem = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[0].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem2 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[1].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem3 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[2].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem4 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[3].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem5 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[4].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem6 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[5].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem7 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[6].ToString());

                // Every entry posts back except index 2, so the server never receives that choice
                // and NodeContextClick has no branch for it.
                contextMenuItem.PostBack = true;
                contextMenuItem2.PostBack = true;
                contextMenuItem3.PostBack = false;
                contextMenuItem4.PostBack = true;
                contextMenuItem5.PostBack = true;
                contextMenuItem6.PostBack = true;
                contextMenuItem7.PostBack = true;


                // Entries 4 to 6 show a transparent image in this menu, so no target appears
                // checked.
                contextMenuItem.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveUp.gif";
                contextMenuItem2.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveDown.gif";
                contextMenuItem3.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/RenameMenuItem.gif";
                contextMenuItem4.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/DeleteMenuItem.gif";
                contextMenuItem5.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                contextMenuItem6.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                contextMenuItem7.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";

                contextMenu.Items.Add(contextMenuItem);
                contextMenu.Items.Add(contextMenuItem2);
                contextMenu.Items.Add(contextMenuItem3);
                contextMenu.Items.Add(contextMenuItem4);
                contextMenu.Items.Add(contextMenuItem5);
                contextMenu.Items.Add(contextMenuItem6);
                contextMenu.Items.Add(contextMenuItem7);

                // CONTEXT MENU 2
                JaltaTorContextMenu.ContextMenuItem contextMenuItem8 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[0].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem9 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[1].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem10 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[2].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem11 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[3].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem12 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[4].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem13 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[5].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem14 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[6].ToString());

                contextMenuItem8.PostBack = true;
                contextMenuItem9.PostBack = true;
                contextMenuItem10.PostBack = false;
                contextMenuItem11.PostBack = true;
                contextMenuItem12.PostBack = true;
                contextMenuItem13.PostBack = true;
                contextMenuItem14.PostBack = true;

                contextMenuItem8.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveUp.gif";
                contextMenuItem9.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveDown.gif";
                contextMenuItem10.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/RenameMenuItem.gif";
                contextMenuItem11.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/DeleteMenuItem.gif";
                // This menu checks entry 4, the _blank choice.
                contextMenuItem12.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/FlagCheck.gif";
                contextMenuItem13.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                contextMenuItem14.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";

                contextMenu2.Items.Add(contextMenuItem8);
                contextMenu2.Items.Add(contextMenuItem9);
                contextMenu2.Items.Add(contextMenuItem10);
                contextMenu2.Items.Add(contextMenuItem11);
                contextMenu2.Items.Add(contextMenuItem12);
                contextMenu2.Items.Add(contextMenuItem13);
                contextMenu2.Items.Add(contextMenuItem14);




                // CONTEXT MENU 3
                JaltaTorContextMenu.ContextMenuItem contextMenuItem15 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[0].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem16 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[1].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem17 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[2].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem18 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[3].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem19 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[4].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem20 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[5].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem21 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[6].ToString());



                contextMenuItem15.PostBack = true;
                contextMenuItem16.PostBack = true;
                contextMenuItem17.PostBack = false;
                contextMenuItem18.PostBack = true;
                contextMenuItem19.PostBack = true;
                contextMenuItem20.PostBack = true;
                contextMenuItem21.PostBack = true;

                contextMenuItem15.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveUp.gif";
                contextMenuItem16.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveDown.gif";
                contextMenuItem17.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/RenameMenuItem.gif";
                contextMenuItem18.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/DeleteMenuItem.gif";
                contextMenuItem19.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                // This menu checks entry 5, the _self choice.
                contextMenuItem20.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/FlagCheck.gif";
                contextMenuItem21.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";


                contextMenu3.Items.Add(contextMenuItem15);
                contextMenu3.Items.Add(contextMenuItem16);
                contextMenu3.Items.Add(contextMenuItem17);
                contextMenu3.Items.Add(contextMenuItem18);
                contextMenu3.Items.Add(contextMenuItem19);
                contextMenu3.Items.Add(contextMenuItem20);
                contextMenu3.Items.Add(contextMenuItem21);


                // CONTEXT MENU 4
                JaltaTorContextMenu.ContextMenuItem contextMenuItem22 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[0].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem23 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[1].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem24 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[2].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem25 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[3].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem26 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[4].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem27 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[5].ToString());
                JaltaTorContextMenu.ContextMenuItem contextMenuItem28 = new JaltaTorContextMenu.ContextMenuItem(objContextMenuItem[6].ToString());

                contextMenuItem22.PostBack = true;
                contextMenuItem23.PostBack = true;
                contextMenuItem24.PostBack = false;
                contextMenuItem25.PostBack = true;
                contextMenuItem26.PostBack = true;
                contextMenuItem27.PostBack = true;
                contextMenuItem28.PostBack = true;

                contextMenuItem22.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveUp.gif";
                contextMenuItem23.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/MoveDown.gif";
                contextMenuItem24.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/RenameMenuItem.gif";
                contextMenuItem25.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/DeleteMenuItem.gif";
                contextMenuItem26.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                contextMenuItem27.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/Transparent.gif";
                // This menu checks entry 6, the _search choice.
                contextMenuItem28.Image = "../../Editor/Schemes/" + strGetSiteStyle + "/Buttons/FlagCheck.gif";

                contextMenu4.Items.Add(contextMenuItem22);
                contextMenu4.Items.Add(contextMenuItem23);
                contextMenu4.Items.Add(contextMenuItem24);
                contextMenu4.Items.Add(contextMenuItem25);
                contextMenu4.Items.Add(contextMenuItem26);
                contextMenu4.Items.Add(contextMenuItem27);
                contextMenu4.Items.Add(contextMenuItem28);


                // The list is assigned only on first load, just like the node structure.
                IucTreeMenu.ContextMenus = arrayList;
            }


            #endregion

            #region Retrieve Id Menu

            // The menu ID goes into ViewState so that btnSalva_Click can update or delete this
            // menu while hdnIDMenu is still empty. When the site has no menu, numMenu stays empty
            // and ViewState keeps its previous content.
            object IdMenu = objDatabase.ExecuteScalar("SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=" + Convert.ToInt32(hdnIdSito.Value));
            string numMenu = string.Empty;

            if (IdMenu != null)
            {
                numMenu = Convert.ToString(IdMenu);
                ViewState["MenuID"] = numMenu;
            }
            else numMenu = "";

            #endregion


            #region Load First Menu Node

            if (numMenu == "")
            {
                if (!IsPostBack)
                {
                    // With no stored menu, the tree starts on first load with just the placeholder
                    // root.
                    RadTreeNode treeNode = new RadTreeNode(strHomePage, "rootMenu");
                    treeNode.ContextMenuName = "ManageMenuContext";

                    IucTreeMenu.Nodes.Add(treeNode);
                }
            }

            #endregion
            else
            {
                #region Funzionalità gestione

                if (!IsPostBack)
                {


                    if (numMenu != "")
                    {
                        #region Orientamento menu

                        objStringBuilder.Remove(0, objStringBuilder.Length);
                        objStringBuilder.Append("SELECT FlagTendina, Orientamento FROM tabWRK_Menu WHERE IDMenu=");
                        objStringBuilder.Append(numMenu);

                        OleDbDataReader DrOrientamento = objDatabase.ExecuteQuery(objStringBuilder.ToString());

                        // Maps the two stored flags to a 1-to-4 code. FlagTendina 0 with
                        // Orientamento 0 gives 1, 1/0 gives 2, 0/1 gives 3, and 1/1 gives 4. The
                        // code goes into hdnIsChecked, and the dropdown item at code minus one is
                        // selected. A null flag or any other combination leaves both unchanged.
                        while (DrOrientamento.Read())
                        {
                            if (!DrOrientamento.IsDBNull(0) && !DrOrientamento.IsDBNull(1))
                            {
                                string strOrientamentoTend = DrOrientamento.GetInt32(0).ToString();
                                string strOrientamento = DrOrientamento.GetDecimal(1).ToString();
                                if (strOrientamentoTend == "0" && strOrientamento == "0")
                                {
                                    hdnIsChecked.Value = "1";
                                    drpTendina.Items[0].Selected = true;
                                }
                                else if (strOrientamentoTend == "1" && strOrientamento == "0")
                                {
                                    hdnIsChecked.Value = "2";
                                    drpTendina.Items[1].Selected = true;
                                }
                                else if (strOrientamentoTend == "0" && strOrientamento == "1")
                                {
                                    hdnIsChecked.Value = "3";
                                    drpTendina.Items[2].Selected = true;
                                }
                                else if (strOrientamentoTend == "1" && strOrientamento == "1")
                                {
                                    hdnIsChecked.Value = "4";
                                    drpTendina.Items[3].Selected = true;
                                }
                            }

                        }
                        #endregion

                        #region Checkbox Tooltip

                        objStringBuilder.Remove(0, objStringBuilder.Length);
                        objStringBuilder.Append("SELECT FlagTooltip FROM tabWRK_Menu WHERE IDMenu=");
                        objStringBuilder.Append(numMenu);
                        // A stored flag of exactly 1 sets the hidden field to "1", and any other
                        // value clears it. btnSalva_Click applies the same empty or non-empty test
                        // when writing 0 or 1 back.
                        int iFlagToolTip = Convert.ToInt32(objDatabase.ExecuteScalar(objStringBuilder.ToString()));
                        if (iFlagToolTip == 1) hdnIsCheckedToolTip.Value = "1";
                        else hdnIsCheckedToolTip.Value = "";

                        #endregion

                        #region Checkbox Inserisci Automaticamente

                        objStringBuilder.Remove(0, objStringBuilder.Length);
                        objStringBuilder.Append("SELECT FlagInserisciAutomaticamente FROM tabWRK_Menu WHERE IDMenu=");
                        objStringBuilder.Append(numMenu);
                        int iFlagInserisciAutomaticamente = Convert.ToInt32(objDatabase.ExecuteScalar(objStringBuilder.ToString()));
                        if (iFlagInserisciAutomaticamente == 1) hdnIsCheckedInserisciAutomatic.Value = "1";
                        else hdnIsCheckedInserisciAutomatic.Value = "";

                        #endregion

                        objStringBuilder.Remove(0, objStringBuilder.Length);
                        // Loads every item of this menu. Ordering by IDNode restores siblings in
                        // the order btnSalva_Click inserted them, because that method gives out
                        // rising IDs while walking the tree in order.
                        objStringBuilder.Append("SELECT tabWRK_VoceMenu.IDNode, tabWRK_VoceMenu.IDNodePadre, tabWRK_VoceMenu.VoceNode, tabWRK_VoceMenu.IDPagina, tabWRK_VoceMenu.Target, tabWRK_Menu.IDSito FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_VoceMenu.IDMenu=");
                        objStringBuilder.Append(numMenu);
                        objStringBuilder.Append(" AND tabWRK_Menu.IDSito = " + Convert.ToInt32(hdnIdSito.Value));
                        objStringBuilder.Append(" AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu ORDER BY IDNode, IDNodePadre");
                        OleDbDataAdapter DAMenuNodes = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
                        DataSet DTSetMenuNodes = new DataSet();
                        DAMenuNodes.Fill(DTSetMenuNodes);

                        // Rows with an empty IDNodePadre are roots; insertNode stores the menu
                        // root with a null parent.
                        foreach (DataRow DRow in DTSetMenuNodes.Tables[0].Rows)
                        {
                            if (DRow["IDNodePadre"].ToString() == "")
                            {
                                objStringBuilder.Remove(0, objStringBuilder.Length);
                                objStringBuilder.Append("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=");
                                objStringBuilder.Append(Convert.ToInt32(hdnIdSito.Value));
                                objHomePage = Convert.ToInt32(objDatabase.ExecuteScalar(objStringBuilder.ToString()));

                                // A root page ID of -1 marks a menu without a home page and is
                                // shown as the placeholder. Otherwise the root's value becomes
                                // IDNode+IDPagina+0 with the page title as tooltip; for example,
                                // row 41 with page 7 gives "41+7+0". The root's stored target is
                                // never read.
                                int idPageIDRootNull = Convert.ToInt32(objDatabase.ExecuteScalar("SELECT IDPagina FROM tabWRK_VoceMenu WHERE IDNodePadre is null AND IDMenu=" + numMenu));
                                RadTreeNode rootNodeMenu;
                                if (idPageIDRootNull == -1)
                                {
                                    rootNodeMenu = new RadTreeNode(strHomePage, "rootMenu");
                                    rootNodeMenu.ContextMenuName = "ManageMenuContext";
                                }
                                else
                                {
                                    rootNodeMenu = new RadTreeNode(DRow["VoceNode"].ToString(), DRow["IDNode"].ToString() + "+" + DRow["IDPagina"].ToString() + "+0");
                                    rootNodeMenu.ToolTip = (string)objDatabase.ExecuteScalar("SELECT TitoloPagina FROM tabWRK_Pagina WHERE IDPagina=" + DRow["IDPagina"].ToString() + " AND IDSito=" + DRow["IDSito"].ToString());
                                    rootNodeMenu.ContextMenuName = "ManageMenuContext";
                                }

                                IucTreeMenu.Nodes.Add(rootNodeMenu);

                                // Each row whose IDNodePadre equals the root's IDNode starts a
                                // recursive build through CreaNodi.
                                foreach (DataRow Row in DTSetMenuNodes.Tables[0].Rows)
                                {
                                    if (DRow["IDNode"].ToString() == Row["IDNodePadre"].ToString())
                                    {
                                        CreaNodi(rootNodeMenu, DTSetMenuNodes, Row);
                                    }
                                }
                            }
                        }


                        // Context-menu names are assigned only after the whole tree exists,
                        // because they depend on each node's third value part.
                        RadTreeNodeCollection iutRoot = IucTreeMenu.Nodes;
                        AddContextMenuReference(iutRoot, 1);

                    }

                    // Marks the menu as already stored, so the next save takes the update branch.
                    // hdnSelectedCSS receives the menu's current StileMenu title.
                    hdnIsSaved.Value = "1";
                    hdnSelectedCSS.Value = (string)objDatabase.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=" + numMenu);

                }
                #endregion
            }

            objDatabase.CloseConnection();
        }
        catch (Exception exp)
        {
            // Any exception in the steps above disables the save button for this response, and the
            // trees stay as far as they had been built.
            btnSalva.Enabled = false;
        }

    }


    #endregion

    #region Functions

    /// <summary>
    /// Fills the page list with the site's pages, leaving out pages with FlagModifica -1 and pages
    /// used by any item of any of the site's menus in the database. All site rows are loaded, but
    /// only the row equal to intIDSito gets a root node, with Value "rootPagineSito" and the site
    /// name as text. Page nodes show the title and carry IDPagina as their value, ordered by title.
    /// </summary>
    private void LoadIucTreePage(int intIDSito)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;


        System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
        try
        {
            IucTreePagine.Nodes.Clear();

            DataSet DTSetPagina = new DataSet();
            DataTable DTTableSito = new DataTable();
            DataTable DTTablePagina = new DataTable();

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT * FROM tabWRK_Sito");
            OleDbDataAdapter DASito = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
            DASito.Fill(DTTableSito);

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT *  FROM tabWRK_Pagina WHERE IDSito =");
            objStringBuilder.Append(intIDSito);
            objStringBuilder.Append(" and FlagModifica<>-1");
            objStringBuilder.Append(" ORDER BY TitoloPagina");
            OleDbDataAdapter DAPagina = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
            DAPagina.Fill(DTTablePagina);

            DTSetPagina.Tables.Add(DTTableSito);
            DTSetPagina.Tables.Add(DTTablePagina);
            // The relation named "IDSito" lets GetChildRows return the page rows belonging to a
            // site row.
            DTSetPagina.Relations.Add("IDSito", DTSetPagina.Tables[0].Columns["IDSito"], DTSetPagina.Tables[1].Columns["IDSito"]);

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT tabWRK_VoceMenu.IDPagina FROM tabWRK_VoceMenu, tabWRK_Menu WHERE tabWRK_Menu.IDSito = " + intIDSito + " AND tabWRK_VoceMenu.IDMenu = tabWRK_Menu.IDMenu");
            OleDbDataAdapter DAIDPaginaInMenu = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
            DataTable dtTableIDSito = new DataTable();
            DAIDPaginaInMenu.Fill(dtTableIDSito);

            foreach (DataRow drSito in DTSetPagina.Tables[0].Rows)
            {
                if (drSito["IDSito"].ToString() == Convert.ToString(intIDSito))
                {
                    RadTreeNode parent = new RadTreeNode(drSito["Nome"].ToString(), "rootPagineSito");
                    IucTreePagine.Nodes.Add(parent);

                    foreach (DataRow drPagina in drSito.GetChildRows("IDSito"))
                    {
                        int flagZeroOne = 0;
                        // Every menu item is scanned for each page, and flagZeroOne becomes 1 when
                        // the page ID appears in any of them, which hides that page.
                        foreach (DataRow drNotInMenu in dtTableIDSito.Rows)
                        {
                            if (drPagina["IDPagina"].ToString() == drNotInMenu["IDPagina"].ToString())
                                flagZeroOne = 1;
                        }

                        if (flagZeroOne == 0)
                        {
                            RadTreeNode nodePagina = new RadTreeNode(drPagina["TitoloPagina"].ToString(), drPagina["IDPagina"].ToString());
                            parent.Nodes.Add(nodePagina);
                            // Expanding the site root keeps the remaining pages visible.
                            nodePagina.Parent.Expanded = true;
                        }

                    }

                }

            }


        }
        catch (Exception exp) { Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(exp.Message) + "\")</script>"); }
    }

    /// <summary>
    /// Builds the same list as LoadIucTreePage, but takes the pages to hide from the menu tree now
    /// in memory, so unsaved drops and deletes count. It needs IucTreeMenu to have at least one
    /// node.
    /// </summary>
    private void RefreshIucTreePage(int intIDSito)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;


        System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
        try
        {
            IucTreePagine.Nodes.Clear();

            DataSet DTSetPagina = new DataSet();
            DataTable DTTableSito = new DataTable();
            DataTable DTTablePagina = new DataTable();

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT * FROM tabWRK_Sito");
            OleDbDataAdapter DASito = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
            DASito.Fill(DTTableSito);

            objStringBuilder.Remove(0, objStringBuilder.Length);
            objStringBuilder.Append("SELECT *  FROM tabWRK_Pagina WHERE IDSito =");
            objStringBuilder.Append(intIDSito);
            objStringBuilder.Append(" and FlagModifica<>-1");
            objStringBuilder.Append(" ORDER BY TitoloPagina");
            OleDbDataAdapter DAPagina = new OleDbDataAdapter(objStringBuilder.ToString(), objDatabase.GetCurrentConnection);
            DAPagina.Fill(DTTablePagina);

            DTSetPagina.Tables.Add(DTTableSito);
            DTSetPagina.Tables.Add(DTTablePagina);
            DTSetPagina.Relations.Add("IDSito", DTSetPagina.Tables[0].Columns["IDSito"], DTSetPagina.Tables[1].Columns["IDSito"]);

            List<string> IDPaginesInMenu = new List<string>();
            // Starting at the menu root with root set to true collects every value in the menu
            // tree, including the root's own.
            IDPaginesInMenu = getMenuPages(IDPaginesInMenu, IucTreeMenu.Nodes[0], true);

            foreach (DataRow drSito in DTSetPagina.Tables[0].Rows)
            {
                if (drSito["IDSito"].ToString() == Convert.ToString(intIDSito))
                {
                    RadTreeNode parent = new RadTreeNode(drSito["Nome"].ToString(), "rootPagineSito");
                    IucTreePagine.Nodes.Add(parent);

                    foreach (DataRow drPagina in drSito.GetChildRows("IDSito"))
                    {
                        int flagZeroOne = 0;
                        for (int i = 0; i < IDPaginesInMenu.Count; i++)
                        {
                            try
                            {
                                // The second '+' part is the page ID: for "0+7" or "41+7+0" it is
                                // "7". A value with no '+', such as "rootMenu", throws an index
                                // error that the empty catch ignores, so it never matches a page.
                                if (drPagina["IDPagina"].ToString() == IDPaginesInMenu[i].Split('+')[1])
                                    flagZeroOne = 1;
                            }
                            catch { }
                        }
                        if (flagZeroOne == 0)
                        {
                            RadTreeNode nodePagina = new RadTreeNode(drPagina["TitoloPagina"].ToString(), drPagina["IDPagina"].ToString());
                            parent.Nodes.Add(nodePagina);
                            nodePagina.Parent.Expanded = true;
                        }
                    }

                }

            }

        }
        catch (Exception exp) { Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(exp.Message) + "\")</script>"); }
    }

    /// <summary>
    /// Collects node values in pre-order: the starting node only when root is true, then each child
    /// followed by that child's descendants. The same list is passed down and returned, so the
    /// result is inVal with the values appended.
    /// </summary>
    protected List<string> getMenuPages(List<string> inVal, RadTreeNode rtn, bool root)
    {
        if (root)
        {
            inVal.Add(rtn.Value);
        }
        for (int i = 0; i < rtn.Nodes.Count; i++)
        {
            inVal.Add(rtn.Nodes[i].Value);
            inVal = getMenuPages(inVal, rtn.Nodes[i], false);
        }
        return inVal;
    }

    /// <summary>
    /// On data binding, takes the node text from the row's VoceNode and the node value from its
    /// IDNode.
    /// </summary>
    protected void IucTreeMenu_NodeBound(Object o, RadTreeNodeEventArgs e)
    {
        System.Data.DataRow objDataRow = e.NodeBoundDataRow;
        RadTreeNode objTreeView = e.NodeBound;

        objTreeView.Text = objDataRow["VoceNode"].ToString();
        objTreeView.Value = objDataRow["IDNode"].ToString();

    }


    /// <summary>
    /// Moves nodes between the page list and the menu tree, or within the menu tree. Only the trees
    /// in memory change here. Drops from the menu onto the page list, and drops within the page
    /// list, change nothing.
    /// </summary>
    protected void IucTreeMenu_NodeDrop(Object sender, RadTreeNodeEventArgs NodeEvent)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        RadTreeNode sourceNode = NodeEvent.SourceDragNode;
        RadTreeNode destNode = NodeEvent.DestDragNode;
        string sourceNodeRoot = string.Empty;
        string destNodeRoot = string.Empty;

        // The names are crossed: sourceNodeRoot holds the root value of the drop target's tree,
        // and destNodeRoot holds that of the dragged node's tree. So destNodeRoot equal to
        // "rootPagineSito" means the node came from the page list.
        sourceNodeRoot = GetRootValue(destNode);
        destNodeRoot = GetRootValue(sourceNode);

        // The page-list root itself is never moved.
        if (sourceNode.Value != "rootPagineSito")
        {

            // A page dropped onto the menu either turns a placeholder target into this page or
            // becomes a new child of any other target. In both cases the value is "0+IDPagina"
            // (page 7 becomes "0+7"), the title becomes the tooltip, and the page is removed from
            // the list.
            if (destNodeRoot == "rootPagineSito" && sourceNodeRoot != "rootPagineSito")
            {
                if (destNode.Value == "rootMenu")
                {
                    destNode.Text = sourceNode.Text;
                    destNode.Value = "0+" + sourceNode.Value;
                    destNode.ToolTip = sourceNode.Text;
                }
                else
                {
                    RadTreeNode radTreeNode = new RadTreeNode(sourceNode.Text, "0+" + sourceNode.Value);
                    radTreeNode.ContextMenuName = "ManageMenuContext";
                    radTreeNode.ToolTip = sourceNode.Text;
                    destNode.AddNode(radTreeNode);
                }
                destNode.Expanded = true;
                // The node is taken from its parent's collection, or from the tree's top level
                // when it has no parent.
                RadTreeNodeCollection itnSource = (sourceNode.Parent != null) ? sourceNode.Parent.Nodes : sourceNode.TreeViewParent.Nodes;
                itnSource.Remove(sourceNode);

            }
            else if (destNodeRoot != "rootPagineSito" && sourceNodeRoot != "rootPagineSito")
            {
                // A non-root menu node moves under the target unless IsParent finds it among the
                // target's ancestors; that move would place the node inside its own subtree.
                if (sourceNode.Parent != null)
                {
                    RadTreeNode padre = destNode.Parent;

                    if (!IsParent(padre, sourceNode))
                    {
                        RadTreeNodeCollection itnSource = (sourceNode.Parent != null) ? sourceNode.Parent.Nodes : sourceNode.TreeViewParent.Nodes;
                        itnSource.Remove(sourceNode);
                        destNode.AddNode(sourceNode);
                        destNode.Expanded = true;

                    }
                }
                else
                {
                    // Dragging the menu root adds a copy with "0+" in front of its value under the
                    // target, and the root itself reverts to the placeholder with the home
                    // caption.
                    RadTreeNode radTreeNode = new RadTreeNode(sourceNode.Text, "0+" + sourceNode.Value);
                    radTreeNode.ContextMenuName = "ManageMenuContext";
                    radTreeNode.ToolTip = sourceNode.Text;
                    destNode.AddNode(radTreeNode);

                    sourceNode.Text = strHomePage;
                    sourceNode.Value = "rootMenu";
                    destNode.Expanded = true;

                }
            }

        }

        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Writes the context-menu item ID straight into the response.
    /// </summary>
    protected void IucTreeMenu_NodeClick(Object o, RadTreeNodeEventArgs e)
    {
        Page.Response.Write(e.ContextMenuItemID);

    }

    #endregion

    #region Context Menu

    /// <summary>
    /// Applies the chosen context-menu action to the clicked menu node by matching
    /// e.ContextMenuItemText against the captions Page_Load loaded in this same request. Only the
    /// tree in memory changes; btnSalva_Click stores it.
    /// </summary>
    protected void IucTreeMenu_NodeContextClick(Object o, RadTreeNodeEventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        //SPOSTA SU
        #region Move Up
        if (e.ContextMenuItemText == objContextMenuItem[0].ToString())
        {
            // Swaps the clicked node with its previous sibling by exchanging Text, Value and
            // ContextMenuName, resetting both tooltips to the text, and then exchanging the child
            // lists. A first child has no Prev, so nothing happens.
            RadTreeNode nodeToChange = e.NodeClicked.Prev;

            if (nodeToChange != null)
            {
                RadTreeNode nodeClicked = new RadTreeNode();

                nodeClicked.Text = nodeToChange.Text;
                nodeClicked.Value = nodeToChange.Value;
                nodeClicked.ContextMenuName = nodeToChange.ContextMenuName;

                nodeToChange.Text = e.NodeClicked.Text;
                nodeToChange.Value = e.NodeClicked.Value;
                nodeToChange.ToolTip = e.NodeClicked.Text;
                nodeToChange.ContextMenuName = e.NodeClicked.ContextMenuName;

                e.NodeClicked.Text = nodeClicked.Text;
                e.NodeClicked.Value = nodeClicked.Value;
                e.NodeClicked.ToolTip = nodeClicked.Text;
                e.NodeClicked.ContextMenuName = nodeClicked.ContextMenuName;

                // When only one side has children, they are moved across and that side's list is
                // cleared. When neither side has children, there is nothing more to do.
                if (e.NodeClicked.Nodes.Count != 0 && nodeToChange.Nodes.Count == 0)
                {
                    RadTreeNodeCollection rtnClicked = e.NodeClicked.Nodes;
                    foreach (RadTreeNode rtn in rtnClicked)
                    {
                        nodeToChange.AddNode(rtn);
                    }
                    e.NodeClicked.Nodes.Clear();
                    nodeToChange.Expanded = true;

                }
                else if (e.NodeClicked.Nodes.Count == 0 && nodeToChange.Nodes.Count != 0)
                {
                    RadTreeNodeCollection rtnPrev = e.NodeClicked.Prev.Nodes;
                    foreach (RadTreeNode rtn in rtnPrev)
                    {
                        e.NodeClicked.AddNode(rtn);
                    }
                    e.NodeClicked.Prev.Nodes.Clear();
                    e.NodeClicked.Expanded = true;
                }
                else if (e.NodeClicked.Nodes.Count != 0 && nodeToChange.Nodes.Count != 0)
                {
                    // When both sides have children, the counts are taken before appending so
                    // nodes just added are not copied back. Each side's original child values are
                    // recorded and, after copying, nodes with those values are removed from the
                    // side they came from. Example: clicked children a and b with previous child c
                    // end as c under the clicked node and a, b under the previous one. The removal
                    // relies on the values telling the nodes apart.
                    RadTreeNodeCollection rtnClicked = e.NodeClicked.Nodes;
                    RadTreeNodeCollection rtnPrev = e.NodeClicked.Prev.Nodes;

                    int clckMax = rtnClicked.Count;
                    int prevMax = rtnPrev.Count;

                    ArrayList arrayNodeClicked = new ArrayList();
                    ArrayList arrayNodePrev = new ArrayList();


                    for (int i = 0; i < clckMax; i++)
                    {
                        e.NodeClicked.Prev.AddNode(rtnClicked[i]);
                        arrayNodeClicked.Add(rtnClicked[i].Value);

                    }

                    for (int i = 0; i < prevMax; i++)
                    {
                        e.NodeClicked.AddNode(rtnPrev[i]);
                        arrayNodePrev.Add(rtnPrev[i].Value);

                    }


                    // Walking backwards means a removal cannot shift positions that are still to
                    // be visited.
                    for (int i = rtnClicked.Count; i > 0; i--)
                    {
                        for (int j = 0; j < arrayNodeClicked.Count; j++)
                        {
                            if (rtnClicked[i - 1].Value == (string)arrayNodeClicked[j])
                            {
                                rtnClicked.Remove(rtnClicked[i - 1]);
                            }
                        }
                    }


                    for (int i = rtnPrev.Count; i > 0; i--)
                    {
                        for (int j = 0; j < arrayNodePrev.Count; j++)
                        {
                            if (rtnPrev[i - 1].Value == (string)arrayNodePrev[j])
                            {
                                rtnPrev.Remove(rtnPrev[i - 1]);
                            }
                        }
                    }


                    e.NodeClicked.Expanded = true;


                }
            }
        }
        #endregion

        //SPOSTA GIU
        #region Move Down
        else if (e.ContextMenuItemText == objContextMenuItem[1].ToString())
        {
            // Mirrors move up with the next sibling in place of the previous one; the tooltips are
            // left as they are.
            RadTreeNode nodeToChange = e.NodeClicked.Next;

            if (nodeToChange != null)
            {
                RadTreeNode nodeClicked = new RadTreeNode();

                nodeClicked.Text = nodeToChange.Text;
                nodeClicked.Value = nodeToChange.Value;
                nodeClicked.ContextMenuName = nodeToChange.ContextMenuName;

                nodeToChange.Text = e.NodeClicked.Text;
                nodeToChange.Value = e.NodeClicked.Value;
                nodeToChange.ContextMenuName = e.NodeClicked.ContextMenuName;

                e.NodeClicked.Text = nodeClicked.Text;
                e.NodeClicked.Value = nodeClicked.Value;
                e.NodeClicked.ContextMenuName = nodeClicked.ContextMenuName;


                if (e.NodeClicked.Nodes.Count != 0 && nodeToChange.Nodes.Count == 0)
                {
                    RadTreeNodeCollection rtnClicked = e.NodeClicked.Nodes;
                    foreach (RadTreeNode rtn in rtnClicked)
                    {
                        nodeToChange.AddNode(rtn);
                    }
                    e.NodeClicked.Nodes.Clear();
                    nodeToChange.Expanded = true;

                }
                else if (e.NodeClicked.Nodes.Count == 0 && nodeToChange.Nodes.Count != 0)
                {
                    RadTreeNodeCollection rtnNext = e.NodeClicked.Next.Nodes;
                    foreach (RadTreeNode rtn in rtnNext)
                    {
                        e.NodeClicked.AddNode(rtn);
                    }
                    e.NodeClicked.Next.Nodes.Clear();
                    e.NodeClicked.Expanded = true;
                }
                else if (e.NodeClicked.Nodes.Count != 0 && nodeToChange.Nodes.Count != 0)
                {
                    RadTreeNodeCollection rtnClicked = e.NodeClicked.Nodes;
                    RadTreeNodeCollection rtnNext = e.NodeClicked.Next.Nodes;

                    int clckMax = rtnClicked.Count;
                    int nextMax = rtnNext.Count;

                    ArrayList arrayNodeClicked = new ArrayList();
                    ArrayList arrayNodeNext = new ArrayList();

                    for (int i = 0; i < clckMax; i++)
                    {
                        e.NodeClicked.Next.AddNode(rtnClicked[i]);
                        arrayNodeClicked.Add(rtnClicked[i].Value);
                    }

                    for (int i = 0; i < nextMax; i++)
                    {
                        e.NodeClicked.AddNode(rtnNext[i]);
                        arrayNodeNext.Add(rtnNext[i].Value);
                    }

                    for (int i = rtnClicked.Count; i > 0; i--)
                    {
                        for (int j = 0; j < arrayNodeClicked.Count; j++)
                        {
                            if (rtnClicked[i - 1].Value == (string)arrayNodeClicked[j])
                            {
                                rtnClicked.Remove(rtnClicked[i - 1]);
                            }
                        }
                    }

                    for (int i = rtnNext.Count; i > 0; i--)
                    {
                        for (int j = 0; j < arrayNodeNext.Count; j++)
                        {
                            if (rtnNext[i - 1].Value == (string)arrayNodeNext[j])
                            {
                                rtnNext.Remove(rtnNext[i - 1]);
                            }
                        }
                    }

                    e.NodeClicked.Expanded = true;

                }
            }
        }
        #endregion

        //ELIMINA
        #region Delete
        else if (e.ContextMenuItemText == objContextMenuItem[3].ToString())
        {
            // Delete sends pages back to the page list: the clicked node's page and, through
            // RecursionDelete, every descendant's page. Each returns as a node whose text is the
            // stored tooltip (the page title) and whose value is the page ID. The placeholder root
            // cannot be deleted.
            string[] paramValue = e.NodeClicked.Value.Split('+');

            if (e.NodeClicked.Value != "rootMenu")
            {
                // The page-list root is found by the site's Nome, which is the text
                // LoadIucTreePage gave it.
                RadTreeNode elemReaded = IucTreePagine.FindNodeByText((string)objDatabase.ExecuteScalar("SELECT Nome FROM tabWRK_Sito WHERE IDSito=" + Convert.ToInt32(hdnIdSito.Value)));

                // A leaf whose page part is "0" matches neither branch and stays in the tree.
                if (e.NodeClicked.Nodes.Count == 0 && paramValue[1] != "0")
                {
                    e.NodeClicked.Remove();
                    RadTreeNode radTreeNode = new RadTreeNode(e.NodeClicked.ToolTip, paramValue[1]);
                    elemReaded.AddNode(radTreeNode);
                    IucTreePagine.ExpandAllNodes();
                    IucTreePagine.Sort = JaltaTorSort.Ascending;
                }
                else if (e.NodeClicked.Nodes.Count != 0)
                {
                    RadTreeNodeCollection rtnNodeClicked = e.NodeClicked.Nodes;
                    foreach (RadTreeNode rtn in rtnNodeClicked)
                    {
                        RecursionDelete(rtn);
                    }

                    RadTreeNode radTreeNode = new RadTreeNode(e.NodeClicked.ToolTip, paramValue[1]);
                    elemReaded.AddNode(radTreeNode);
                    IucTreePagine.Sort = JaltaTorSort.Ascending;
                    e.NodeClicked.Remove();
                }

                // A clicked node with no parent was the menu root, so a new placeholder root is
                // added and the menu tree keeps a node.
                if (e.NodeClicked.Parent == null)
                {

                    RadTreeNode rootNodeMenu = new RadTreeNode(strHomePage, "rootMenu");
                    rootNodeMenu.ContextMenuName = "ManageMenuContext";
                    IucTreeMenu.Nodes.Add(rootNodeMenu);
                }
                IucTreePagine.ExpandAllNodes();
            }

            // The page list is rebuilt from the menu nodes that remain, so it ends matching the
            // tree whatever was added above.
            RefreshIucTreePage(Convert.ToInt32(hdnIdSito.Value));
        }
        #endregion

        //IMPOSTA _BLANK
        #region Apertura test page a Blank
        else if (e.ContextMenuItemText == objContextMenuItem[4].ToString())
        {
            // Sets the third value part to _blank: "0+7" becomes "0+7+_blank" and "41+7+0" becomes
            // "41+7+_blank". Placeholder roots and nodes whose page part is "0" are skipped. The
            // new ContextMenuName puts the check on entry 4.
            if (e.NodeClicked.Value != "rootMenu" && e.NodeClicked.Value != "rootPagineSito")
            {
                string[] values = e.NodeClicked.Value.Split('+');
                if (values[1] != "0")
                {
                    if (values.Length == 2)
                        e.NodeClicked.Value += "+_blank";
                    else
                    {
                        values[2] = "_blank";
                        e.NodeClicked.Value = values[0] + "+" + values[1] + "+" + values[2];
                    }
                    e.NodeClicked.ContextMenuName = "ManageMenuContextBlank";
                }
            }

        }
        #endregion

        //IMPOSTA _SELF
        #region Apertura test page a Self
        else if (e.ContextMenuItemText == objContextMenuItem[5].ToString())
        {
            // Same rule as _blank with the target _self, moving the check to entry 5.
            if (e.NodeClicked.Value != "rootMenu" && e.NodeClicked.Value != "rootPagineSito")
            {
                string[] values = e.NodeClicked.Value.Split('+');
                if (values[1] != "0")
                {
                    if (values.Length == 2)
                        e.NodeClicked.Value += "+_self";
                    else
                    {
                        values[2] = "_self";
                        e.NodeClicked.Value = values[0] + "+" + values[1] + "+" + values[2];
                    }
                    e.NodeClicked.ContextMenuName = "ManageMenuContextSelf";
                }
            }

        }
        #endregion

        //IMPOSTA _SEARCH
        #region Apertura test page a Search
        else if (e.ContextMenuItemText == objContextMenuItem[6].ToString())
        {
            // Same rule with the target _search, moving the check to entry 6.
            if (e.NodeClicked.Value != "rootMenu" && e.NodeClicked.Value != "rootPagineSito")
            {
                string[] values = e.NodeClicked.Value.Split('+');
                if (values[1] != "0")
                {
                    if (values.Length == 2)
                        e.NodeClicked.Value += "+_search";
                    else
                    {
                        values[2] = "_search";
                        e.NodeClicked.Value = values[0] + "+" + values[1] + "+" + values[2];
                    }
                    e.NodeClicked.ContextMenuName = "ManageMenuContextSearch";
                }
            }

        }
        #endregion

        objDatabase.CloseConnection();
    }

    #endregion

    /// <summary>
    /// Writes the menu tree in memory to the database in one of three ways, chosen by hdnIsSaved
    /// and the root node. With no stored menu and a real root, it inserts a new tabWRK_Menu row and
    /// every item. With a stored menu and a real root, it updates the row, deletes all its items
    /// and reinserts the tree. With a stored menu whose root is a bare placeholder, it deletes the
    /// menu and its items. Any other combination writes nothing.
    /// </summary>
    protected void btnSalva_Click(object sender, EventArgs e)
    {

        #region Carica Id_E
        int IdMenu;
        // hdnIDMenu is filled only after this page has inserted a new menu; before that, the ID
        // that Page_Load kept in ViewState is used.
        if (hdnIDMenu.Value == "")
        {
            IdMenu = Convert.ToInt32(ViewState["MenuID"]);
        }
        else
        {
            IdMenu = Convert.ToInt32(hdnIDMenu.Value);
        }

        #endregion

        #region Connection Parameters

        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        #endregion

        #region common field

        int idSito = 0;
        idSito = Convert.ToInt32(Convert.ToInt32(hdnIdSito.Value));
        // The root's text becomes the menu name, with single quotes doubled for the SQL literal.
        string Nome = IucTreeMenu.Nodes[0].Text.Replace("'", "''");
        string StileMenu = string.Empty;

        if (hdnSelectedCSS.Value != "")
            StileMenu = hdnSelectedCSS.Value.Replace("'", "''");
        else
            StileMenu = "";

        string strData;
        DateTime dtmNow = DateTime.Now;
        // The modification date is stored as day/month/year text in 24-hour time.
        strData = dtmNow.ToString("dd/MM/yyyy HH:mm:ss");

        int FlagTendina=0;
        int Orientamento=0;
        int FlagTooltip=0;
        int FlagInserisciAutomaticamente=0;

        // Reverses the Page_Load mapping; for example, "3" gives FlagTendina 0 and Orientamento 1.
        // Any other value leaves both flags at 0.
        switch (hdnIsChecked.Value)
        {
            case  "1":
                FlagTendina = 0;
                Orientamento = 0;
                break;
            case  "2":                     
                FlagTendina = 1;
                Orientamento = 0;
                break;
            case  "3":
                FlagTendina = 0;
                Orientamento = 1;
                break;
            case  "4": 
                FlagTendina = 1;
                Orientamento = 1;
                break;
        }
        // Any non-empty hidden value counts as checked.
        if (hdnIsCheckedToolTip.Value == "")
        {
            FlagTooltip = 0;
        }
        else
        {
            FlagTooltip = 1;
        }

        if (hdnIsCheckedInserisciAutomatic.Value == "")
        {
            FlagInserisciAutomaticamente = 0;
        }
        else
        {
            FlagInserisciAutomaticamente = 1;
        }


        #endregion

        #region New Menu And New Tree

        // First save of a new menu: the page has no stored menu yet and the root holds a real
        // page.
        if (hdnIsSaved.Value == "" && IucTreeMenu.Nodes[0].Value != "rootMenu")
        {
            // New IDs are the current maximum plus one, read just before the insert; a maximum of
            // 9 gives menu 10.
            int NewIdxMenu = objDatabase.GetMaxValue("tabWRK_Menu", "IDMenu");
            int IDNewMenu = NewIdxMenu + 1;

            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            objStringBuilder.Append("INSERT INTO tabWRK_Menu (IDMenu,IDSito,Nome,StileMenu,Orientamento,FlagModifica,DataModifica,FlagTendina,FlagTooltip,FlagInserisciAutomaticamente) VALUES(");
            objStringBuilder.Append(IDNewMenu);
            objStringBuilder.Append(",");
            objStringBuilder.Append(idSito);
            objStringBuilder.Append(",'");
            objStringBuilder.Append(Nome);
            objStringBuilder.Append("','");
            objStringBuilder.Append(StileMenu);
            objStringBuilder.Append("',");
            objStringBuilder.Append(Orientamento);
            objStringBuilder.Append(",");
            // FlagModifica is written as 2 on insert, and the update branch leaves it unchanged.
            objStringBuilder.Append("2");
            objStringBuilder.Append(",'");
            objStringBuilder.Append(strData);
            objStringBuilder.Append("',");
            objStringBuilder.Append(FlagTendina);
            objStringBuilder.Append(",");
            objStringBuilder.Append(FlagTooltip);
            objStringBuilder.Append(",");
            objStringBuilder.Append(FlagInserisciAutomaticamente);
            objStringBuilder.Append(")");

            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            //INSERISCO LA VOCE 'ROOT' DEL MENU e inizio la ricorsione per le voci necessarie
            RadTreeNode rootNodeMenu = IucTreeMenu.Nodes[0];

            //massima chiave primaria su IDNode
            int IdxNode = objDatabase.GetMaxValue("tabWRK_VoceMenu", "IDNode");
            int IDNewNode = IdxNode + 1;

            string[] paramValue = rootNodeMenu.Value.Split('+');
            string NodeName = rootNodeMenu.Text;

            // The root is inserted with parent 0, which insertNode writes as null, and its page
            // becomes the site's IDHomePage; root value "0+7" sets IDHomePage to 7.
            insertNode(IDNewNode, IDNewMenu, NodeName, 0, paramValue);
            objStringBuilder.Remove(0, objStringBuilder.Length);

            objStringBuilder.Append("UPDATE tabWRK_Sito SET IDHomePage=");
            objStringBuilder.Append(Convert.ToInt32(paramValue[1]));
            objStringBuilder.Append(" WHERE IDSito=");
            objStringBuilder.Append(idSito);

            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            RadTreeNodeCollection theNodeChilds = rootNodeMenu.Nodes;

            if (theNodeChilds.Count != 0)
            {
                foreach (RadTreeNode nodeChild in theNodeChilds)
                {
                    // Children are inserted depth-first, each taking the next maximum ID: with a
                    // maximum of 40 the root gets 41, its first child 42, that child's first child
                    // 43 and the root's second child 44. Each row stores its parent's new ID.
                    RecursionInsertSave(nodeChild, IDNewMenu, IDNewNode);
                }

            }


            // Later saves on this page then take the update branch with this ID.
            hdnIsSaved.Value = "1";
            hdnIDMenu.Value = Convert.ToString(IDNewMenu);

        }


        #endregion

        #region Update Tree and Menu

        else if (hdnIsSaved.Value == "1" && IucTreeMenu.Nodes[0].Value != "rootMenu")
        {



            // Update branch: the stored menu row keeps its ID while its options and name are
            // overwritten.
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            objStringBuilder.Append("UPDATE tabWRK_Menu SET Nome='");
            objStringBuilder.Append(Nome);
            objStringBuilder.Append("',StileMenu='");
            objStringBuilder.Append(StileMenu);
            objStringBuilder.Append("', Orientamento=");
            objStringBuilder.Append(Orientamento);
            objStringBuilder.Append(", DataModifica='");
            objStringBuilder.Append(strData);
            objStringBuilder.Append("', FlagTendina=");
            objStringBuilder.Append(FlagTendina);
            objStringBuilder.Append(", FlagTooltip=");
            objStringBuilder.Append(FlagTooltip);
            objStringBuilder.Append(", FlagInserisciAutomaticamente=");
            objStringBuilder.Append(FlagInserisciAutomaticamente);
            objStringBuilder.Append(" WHERE IDMenu=");
            objStringBuilder.Append(IdMenu);
            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());


            objStringBuilder.Remove(0, objStringBuilder.Length);
            // All items are deleted and rewritten, so stored IDNode values change on every save.
            objStringBuilder.Append("DELETE FROM tabWRK_VoceMenu WHERE IDMenu=");
            objStringBuilder.Append(IdMenu);
            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            //INSERISCO LA VOCE 'ROOT' DEL MENU e inizio la ricorsione per le voci necessarie
            RadTreeNode rootNodeMenu = IucTreeMenu.Nodes[0];

            //massima chiave primaria su IDNode
            int IdxNode = objDatabase.GetMaxValue("tabWRK_VoceMenu", "IDNode");
            int IDNewNode = IdxNode + 1;

            string[] paramValue = rootNodeMenu.Value.Split('+');
            string NodeName = rootNodeMenu.Text;

            // The root is written again with a null parent, and the site home page follows the
            // root's page as on insert.
            insertNode(IDNewNode, IdMenu, NodeName, 0, paramValue);
            objStringBuilder.Remove(0, objStringBuilder.Length);

            objStringBuilder.Append("UPDATE tabWRK_Sito SET IDHomePage=");
            objStringBuilder.Append(Convert.ToInt32(paramValue[1]));
            objStringBuilder.Append(" WHERE IDSito=");
            objStringBuilder.Append(idSito);

            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            RadTreeNodeCollection theNodeChilds = rootNodeMenu.Nodes;

            if (theNodeChilds.Count != 0)
            {
                foreach (RadTreeNode nodeChild in theNodeChilds)
                {
                    RecursionInsertSave(nodeChild, IdMenu, IDNewNode);
                }
            }

            hdnIsSaved.Value = "1";
        }
        #endregion

        #region Drop Menu and Tree
        else if (hdnIsSaved.Value == "1" && IucTreeMenu.Nodes[0].Value == "rootMenu" && IucTreeMenu.Nodes[0].Nodes.Count == 0)
        {


            // Only an empty placeholder root deletes the menu; a placeholder with children writes
            // nothing.
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            objStringBuilder.Append("DELETE FROM tabWRK_Menu WHERE IDMenu=");
            objStringBuilder.Append(IdMenu);
            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            objStringBuilder.Remove(0, objStringBuilder.Length);

            objStringBuilder.Append("DELETE FROM tabWRK_VoceMenu WHERE IDMenu=");
            objStringBuilder.Append(IdMenu);
            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());

            objStringBuilder.Remove(0, objStringBuilder.Length);

            // IDHomePage -1 is the value Page_Load later reads as "no home page" for a menu root.
            objStringBuilder.Append("UPDATE tabWRK_Sito SET IDHomePage='-1' WHERE IDSito=" + idSito);
            objDatabase.ExecuteNonQuery(objStringBuilder.ToString());


            // Clearing hdnIsSaved lets a later save insert a fresh menu.
            hdnIsSaved.Value = "";

        }
        #endregion

        objDatabase.CloseConnection();
    }


    /// <summary>
    /// Renames the edited node in memory; the name is stored only by the next save.
    /// </summary>
    protected void IucTreeMenu_NodeEdit(object sender, RadTreeNodeEventArgs NodeEvents)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        // Blank or whitespace-only names are ignored and the node keeps its text.
        if (NodeEvents.NewText.Trim() != "")
        {
            if (NodeEvents.NewText.Length > 255)
                NodeEvents.NewText = NodeEvents.NewText.Substring(0, 255);

            // Names containing any of < > | ? * / \ : . + or a double quote are rejected: the node
            // keeps its text, and msg is set to an alert showing strErrNode. Text longer than 255
            // characters has already been cut, so 300 characters keep the first 255.
            if (!NodeEvents.NewText.Contains("<") && !NodeEvents.NewText.Contains(">") && !NodeEvents.NewText.Contains("|") && !NodeEvents.NewText.Contains("?") && !NodeEvents.NewText.Contains("*") &&
                !NodeEvents.NewText.Contains("/") && !NodeEvents.NewText.Contains("\\") && !NodeEvents.NewText.Contains(":") && !NodeEvents.NewText.Contains(".") && !NodeEvents.NewText.Contains("+") && !NodeEvents.NewText.Contains("\""))
            {
                if (NodeEvents.NewText.Length > 255)
                {
                    NodeEvents.NewText = NodeEvents.NewText.Substring(0, 255);
                }
                NodeEvents.NodeEdited.Text = NodeEvents.NewText;
            }
            else
                msg = "<script type=\"text/javascript\">alert(\" " + strErrNode + " \");</script>";
        }

        objDatabase.CloseConnection();
    }


    #region Funzioni

    /// <summary>
    /// Inserts nodeMenu under IDParent with a freshly read maximum-plus-one ID, then recurses into
    /// its children with that ID as their parent. This produces the pre-order numbering traced in
    /// btnSalva_Click.
    /// </summary>
    protected void RecursionInsertSave(RadTreeNode nodeMenu, int IDNewMenu, int IDParent)
    {
        //massima chiave primaria su IDNode
        int IdxNode = objDatabase.GetMaxValue("tabWRK_VoceMenu", "IDNode");
        int IDNewNode = IdxNode + 1;

        string NodeName = nodeMenu.Text;
        string[] paramValue = nodeMenu.Value.Split('+');

        insertNode(IDNewNode, IDNewMenu, NodeName, IDParent, paramValue);

        if (nodeMenu.Nodes.Count != 0)
        {
            RadTreeNodeCollection theNodeChilds = nodeMenu.Nodes;

            foreach (RadTreeNode nodeChild in theNodeChilds)
            {
                RecursionInsertSave(nodeChild, IDNewMenu, IDNewNode);
            }

        }

    }

    /// <summary>
    /// Returns the pages of a node and its descendants to the page list before the caller removes
    /// the subtree, descendants first and then the node itself.
    /// </summary>
    protected void RecursionDelete(RadTreeNode node)
    {
        // The page-list root is looked up again by site name for every node visited.
        RadTreeNode elemReaded = IucTreePagine.FindNodeByText((string)objDatabase.ExecuteScalar("SELECT Nome FROM tabWRK_Sito WHERE IDSito=" + Convert.ToInt32(hdnIdSito.Value)));

        string[] paramValue = node.Value.Split('+');

        // A leaf with page part "0" adds nothing, while a node with children adds its page part
        // even when it is "0".
        if (node.Nodes.Count == 0 && paramValue[1] != "0")
        {
            RadTreeNode radTreeNode = new RadTreeNode(node.ToolTip, paramValue[1]);
            elemReaded.AddNode(radTreeNode);
            IucTreePagine.Sort = JaltaTorSort.Ascending;
        }
        else if (node.Nodes.Count != 0)
        {
            RadTreeNodeCollection rtnNode = node.Nodes;
            foreach (RadTreeNode rtn in rtnNode)
            {
                RecursionDelete(rtn);
            }

            RadTreeNode radTreeNode = new RadTreeNode(node.ToolTip, paramValue[1]);
            elemReaded.AddNode(radTreeNode);
            IucTreePagine.Sort = JaltaTorSort.Ascending;

        }


    }

    /// <summary>
    /// Builds the menu node for a row under RootNode, then recurses for each row whose IDNodePadre
    /// equals this row's IDNode, scanning the whole table each time. The page title, fetched once
    /// per node, becomes the tooltip that Delete later uses as the returned page's text.
    /// </summary>
    protected void CreaNodi(RadTreeNode RootNode, DataSet objDataSet, DataRow row)
    {
        RadTreeNode childNode = null;


        // Both branches need a page ID and differ only in the third value part: IDNode 42, page 7
        // and target _blank give "42+7+_blank", while an empty target gives "42+7+0".
        if (row["IDPagina"].ToString() != "" && row["Target"].ToString() != "")
        {
            string ptitolo = (string)objDatabase.ExecuteScalar("SELECT TitoloPagina FROM tabWRK_Pagina WHERE IDPagina=" + row["IDPagina"].ToString() + " AND IDSito=" + row["IDSito"].ToString());
            childNode = new RadTreeNode(row["VoceNode"].ToString(), row["IDNode"].ToString() + "+" + row["IDPagina"].ToString() + "+" + row["Target"].ToString());
            childNode.ToolTip = ptitolo;


        }
        else if (row["IDPagina"].ToString() != "" && row["Target"].ToString() == "")
        {
            string ptitolo = (string)objDatabase.ExecuteScalar("SELECT TitoloPagina FROM tabWRK_Pagina WHERE IDPagina=" + row["IDPagina"].ToString() + " AND IDSito=" + row["IDSito"].ToString());
            childNode = new RadTreeNode(row["VoceNode"].ToString(), row["IDNode"].ToString() + "+" + row["IDPagina"].ToString() + "+0");
            childNode.ToolTip = ptitolo;


        }

        RootNode.AddNode(childNode);

        // Children are attached in table order, which is IDNode order, so siblings keep their
        // saved sequence.
        foreach (DataRow drRow in objDataSet.Tables[0].Rows)
        {
            if (row["IDNode"].ToString() == drRow["IDNodePadre"].ToString())
            {
                CreaNodi(childNode, objDataSet, drRow);

            }

        }
    }
    /// <summary>
    /// Assigns each node's ContextMenuName from its third value part, recursing through the whole
    /// tree. _blank, _self and _search pick the matching checked menu; placeholders and any other
    /// part get the plain menu. Values other than the placeholders must have three parts, as
    /// CreaNodi and Page_Load build them.
    /// </summary>
    protected void AddContextMenuReference(RadTreeNodeCollection nodeCollection, int FirstLevel)
    {
        if (nodeCollection != null)
        {

            foreach (RadTreeNode node in nodeCollection)
            {
                if (node.Value == "rootMenu" || node.Value == "rootPagineSito")
                {
                    node.ContextMenuName = "ManageMenuContext";
                }
                else
                {
                    string[] val = node.Value.Split('+');

                    if (val[2] == "_blank")
                    {
                        node.ContextMenuName = "ManageMenuContextBlank";
                    }
                    else if (val[2] == "_self")
                    {
                        node.ContextMenuName = "ManageMenuContextSelf";
                    }
                    else if (val[2] == "_search")
                    {
                        node.ContextMenuName = "ManageMenuContextSearch";
                    }
                    else
                    {
                        node.ContextMenuName = "ManageMenuContext";
                    }
                }

                // FirstLevel is 1 only for the top collection; deeper levels also expand their
                // parent, so the loaded tree opens fully.
                if (FirstLevel == 0)
                {
                    node.Parent.Expanded = true;
                }

                RadTreeNodeCollection nodeCollect = node.Nodes;
                AddContextMenuReference(nodeCollect, 0);

            }
        }

    }

    /// <summary>
    /// Follows Parent links up and returns the Value of the top node of the tree that holds the
    /// node. This is "rootPagineSito" for any page-list node, and "rootMenu" or the root's own
    /// value for a menu node.
    /// </summary>
    protected string GetRootValue(RadTreeNode node)
    {
        string nodeValue = string.Empty;
        RadTreeNode nodeChild = node.Parent;

        if (nodeChild == null)
        {
            nodeValue = node.Value;
            return nodeValue;
        }
        else
        {
            string result = GetRootValue(nodeChild);
            return result;
        }
    }

    /// <summary>
    /// Writes one tabWRK_VoceMenu row using positional VALUES, so the order must follow the table's
    /// columns: node ID, menu ID, name, parent, page, click script, target. Example: 42, 3, "News",
    /// 41, ["0","7","_blank"] on site 2 gives
    /// VALUES(42,3,'News',41,7,'window.location("Default.aspx?IDSito=2&amp;IDPagina=7");','_blank').
    /// </summary>
    protected void insertNode(int IDNewNode, int IDNewMenu, string NodeName, int Parent, string[] paramValue)
    {
        System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
        objStringBuilder.Append("INSERT INTO tabWRK_VoceMenu VALUES(");
        objStringBuilder.Append(IDNewNode);
        objStringBuilder.Append(",");
        objStringBuilder.Append(IDNewMenu);
        objStringBuilder.Append(",'");
        objStringBuilder.Append(NodeName.Replace("'", "''"));

        // Parent 0 marks the menu root and is written as null, which Page_Load uses to find the
        // root again.
        if (Parent == 0)
        {
            objStringBuilder.Append("',null,");
        }
        else
        {
            objStringBuilder.Append("',");
            objStringBuilder.Append(Parent);
            objStringBuilder.Append(",");
        }

        // A page part of "0" is written as a null page with an empty click script.
        if (paramValue[1] != "0")
        {
            objStringBuilder.Append(Convert.ToInt32(paramValue[1]));
        }
        else
        {
            objStringBuilder.Append("null");
        }
        objStringBuilder.Append(",");
        if (paramValue[1] != "0")
        {
            // The click script opens Default.aspx for this site and page.
            string strOnClick = "window.location(\"Default.aspx?IDSito=" + Convert.ToInt32(hdnIdSito.Value) + "&IDPagina=" + Convert.ToInt32(paramValue[1]) + "\");";
            objStringBuilder.Append("'");
            objStringBuilder.Append(strOnClick);
            objStringBuilder.Append("'");
        }
        else
        {
            objStringBuilder.Append("''");
        }

        objStringBuilder.Append(",");
        // The target is stored only for non-root nodes whose value has three parts; two-part
        // values such as "0+7" and the root always get an empty target.
        if (paramValue.Length == 3 && Parent != 0)
        {
            objStringBuilder.Append("'");
            objStringBuilder.Append(paramValue[2].Replace("'", "''"));
            objStringBuilder.Append("'");
        }
        else
        {
            objStringBuilder.Append("''");
        }
        objStringBuilder.Append(")");

        objDatabase.ExecuteNonQuery(objStringBuilder.ToString());
    }

    /// <summary>
    /// Returns true when sourceNode is Padre or any ancestor of Padre, following Parent links until
    /// null. NodeDrop passes the drop target's parent, so this finds a move of a node beneath one
    /// of its own descendants.
    /// </summary>
    protected bool IsParent(RadTreeNode Padre, RadTreeNode sourceNode)
    {
        bool result = false;
        if (Padre == sourceNode)
        {
            result = true;
            return result;
        }
        else if (Padre != null)
        {
            bool IsSon = IsParent(Padre.Parent, sourceNode);
            return IsSon;
        }
        else
            return result;

    }

    #endregion


}
