/*
 * Builds the horizontal menu of the NormeLor1 control from the tabSUP_MenuApplicativo table when
 * the page loads. Page_Load opens the connection and starts a reader over the sites, most recently
 * used first. It then loads every menu row into a DataSet linked by parent id and adds each
 * top-level row to the root group. RecursivelyPopulate then builds the submenus depth-first. Each
 * submenu entry whose text is "-" takes the next site row from the shared reader and links to the
 * editor for that site. The connection is closed only after the whole tree is built.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using SymeZa.WebControls;

// Mono's System.Web.Mobile has no MobileUserControl: its base UserControl instead.
public partial class TesterMenu : System.Web.UI.UserControl
{
  /******************************************
  * Variables
  *****************************************/

  //Variables Object
  ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
  /// <summary>
  /// Shared by Page_Load and RecursivelyPopulate, so its connection must stay open until the
  /// recursion ends.
  /// </summary>
  ManageDatabase objDatabaseMenu = new ManageDatabase();
  /// <summary>
  /// Read one row at a time by the "-" entries and never rewound: once it runs out, any later "-"
  /// entries stay hidden.
  /// </summary>
  OleDbDataReader objReader;

  //Variables
  string strSiteStyle = string.Empty;
  string strApplicationTitle = string.Empty;
  protected int intNumSites;
  protected string DefaultDSN = string.Empty; 

  protected void Page_Load(object sender, EventArgs e)
  {
    // Server.MapPath("~") gives the physical folder of the application root.
    objApplication.ApplicationPath = Server.MapPath("~");
    objDatabaseMenu.ConnectionString = objApplication.ConnectionString;
    objDatabaseMenu.OpenConnection();

    //Elenco dei siti impostati, escludo il default e quelli eliminati.
    StringBuilder strControllo = new StringBuilder();
    // Column order Nome, IDSito, IDHomePage matches GetString(0), GetInt32(1) and GetInt32(2) in
    // RecursivelyPopulate. Names longer than 25 characters keep their first 25 and gain "...".
    strControllo.Append("SELECT iif(len(Nome)>25,Mid(Nome,1,25)&'...',Nome) as Nome, IDSito, IDHomePage ");
    strControllo.Append("FROM tabWRK_Sito WHERE IDSito>0 AND FlagModifica<>-1 ");
    // Sorts on the later of DataUltimaApertura and DataModifica, using DataUltimaApertura when the
    // formatted DataModifica is empty. Descending order gives the most recent site to the first
    // "-" entry.
    strControllo.Append("ORDER BY  iif(DataUltimaApertura < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica),  ");
    strControllo.Append("iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica), DataUltimaApertura) DESC");
    objReader = objDatabaseMenu.ExecuteQuery(strControllo.ToString());

    NormeLor NormeLor1 = this.NormeLor1;

    StringBuilder strSelect = new StringBuilder();
    // The caption column name is "L" plus the language value, so a value of 1 selects column L1.
    strSelect.Append("SELECT IDNode,IDNodePadre,L" + objDatabaseMenu.GetLanguageValue());
    strSelect.Append(",FlagSeparatore,ValoreShortCut,URL,ImgMenu,ShortCutImage,");
    strSelect.Append("LeftLogoDisabled,RightLogoDisabled,PageDefault,PageEditor, CSS, CSSOver, CSSDisabled, CSSClicked ");
    strSelect.Append("FROM tabSUP_MenuApplicativo ORDER BY IDNode");
    OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(strSelect.ToString(), objDatabaseMenu.GetCurrentConnection);

    DataSet objDataSet = new DataSet();
    objDataAdapter.Fill(objDataSet);
    // By default this relation also adds constraints, so a row whose IDNodePadre matches no IDNode
    // makes Add throw.
    objDataSet.Relations.Add("NodeRelation", objDataSet.Tables[0].Columns["IDNode"], objDataSet.Tables[0].Columns["IDNodePadre"]);
    MenuGroup group = new MenuGroup();
    group.Flow = PresentationDirection.Horizontal;
    group.CssClass = "MainGroup";
    NormeLor1.RootGroup = group;
    NormeLor1.ClickToOpen = true;
    NormeLor1.GroupHideDelay = 200;
    NormeLor1.Overlay = false;
    strSiteStyle = objDatabaseMenu.GetSiteStyle;
    string Stile = strSiteStyle;

    foreach (DataRow dr in objDataSet.Tables[0].Rows)
    {
      // Column lookup falls back to case-insensitive matching, so "IdNodePadre" finds IDNodePadre.
      // A null parent marks a top-level item.
      if (dr.IsNull("IdNodePadre"))
      {
        MenuItem gerarchy = new MenuItem();
        gerarchy.Text = dr["L" + objDatabaseMenu.GetLanguageValue()].ToString();
        gerarchy.CssClass = dr["CSS"].ToString();
        gerarchy.CssClassOver = dr["CSSOver"].ToString();
        gerarchy.CssClassDisabled = dr["CSSDisabled"].ToString();
        gerarchy.CssClassClicked = dr["CSSClicked"].ToString();
        // Top-level items get only a caption and CSS classes. Their URL, logo and enable settings
        // are not read.
        group.AddItem(gerarchy);
        RecursivelyPopulate(dr, gerarchy, Stile);
      }
    }
    NormeLor1.RootGroup.Flow = PresentationDirection.Horizontal;
    // With a style of "Blue", for example, the CSS path is
    // ~/SymeZaControls/Menu/Schemes/Blue/NormeLor/styles/menu.css.
    NormeLor1.CssFile = "~/SymeZaControls/Menu/Schemes/" + Stile + "/NormeLor/styles/menu.css";
    NormeLor1.ImagesBaseDir = "~/SymeZaControls/Editor/Schemes/" + Stile + "/Buttons/";
    // Closed only here because RecursivelyPopulate runs scalar queries on this same connection.
    objDatabaseMenu.CloseConnection();
  }

  /// <summary>
  /// Adds one item for each child row of dbRow to a new group, recursing into each child before
  /// filling any "-" entry. Because of this, a "-" entry's own descendants take sites from the
  /// reader before that entry does.
  /// </summary>
  private void RecursivelyPopulate(DataRow dbRow, MenuItem item, string stile)
  {
    MenuItem child;
    MenuGroup childgroup = new MenuGroup();
    childgroup.CssClass = "MenuGroupDown";

    foreach (DataRow dr in dbRow.GetChildRows("NodeRelation"))
    {
      child = new MenuItem();
      
      // Only the string "1" makes a separator. Separators keep their CSS and get a fixed separator
      // image, but no text or link.
      if (dr["FlagSeparatore"].ToString().Equals("1"))
      {
        child.Text = string.Empty;
        child.CssClass = dr["CSS"].ToString();
        child.CssClassOver = dr["CSSOver"].ToString();
        child.CssClassDisabled = dr["CSSDisabled"].ToString();
        child.CssClassClicked = dr["CSSClicked"].ToString();
        child.IsSeparator = true;
        child.Image = "~/SymeZaControls/Menu/Schemes/" + stile + "/NormeLor/Img/SeparatorHorizontal.gif";
      }
      else
      {
        child.Text = dr["L" + objDatabaseMenu.GetLanguageValue()].ToString(); 
        child.LeftLogo = dr["ImgMenu"].ToString();
        child.LeftLogoOver = dr["ImgMenu"].ToString();
        child.RightLogo = dr["ShortCutImage"].ToString();
        child.RightLogoOver = dr["ShortCutImage"].ToString();
        child.OnClientItemSelect = dr["URL"].ToString();
        child.LeftLogoDisabled = dr ["LeftLogoDisabled"].ToString();
        child.RightLogoDisabled = dr ["RightLogoDisabled"].ToString();
        child.CssClass = dr["CSS"].ToString();
        child.CssClassOver = dr["CSSOver"].ToString();
        child.CssClassDisabled = dr["CSSDisabled"].ToString();
        child.CssClassClicked = dr["CSSClicked"].ToString();
        
        //attiva o disattiva il menu item in caso di aggiunta pagina
        if (Request.QueryString["IDSito"] == null)
        {
          // Without IDSito in the query string, PageDefault decides whether the item is enabled;
          // with it, PageEditor decides. Only "0" disables, so a null value (empty string) leaves
          // the item enabled.
          if (dr["PageDefault"].ToString().Equals("0"))
          {
            child.Enabled = false;
          }
        }
        else
        {
          if (dr["PageEditor"].ToString().Equals("0"))
          {
            child.Enabled = false;
          }
        }

      }
      childgroup.AddItem(child);
      // Runs before the "-" check below, which gives depth-first order for reading sites.
      RecursivelyPopulate(dr, child, stile);
      
      
      //carica le voci del menu con l'elenco dei siti
      if (dr["L" + objDatabaseMenu.GetLanguageValue()].ToString().Equals("-"))
      {
        // Hidden by default and shown only when a site row is left to fill it.
        child.Visible = false;
        if (objReader.Read())
        {
          child.Visible = true;
          int intIDSito = 0;
          int intIDPagina = 0;
          child.Text = objReader.GetString(0);
          intIDSito = objReader.GetInt32(1);
          intIDPagina = objReader.GetInt32(2);


          //Vado a controllare se c'è una pagina associata al sito
          string strSQL;
          strSQL = "SELECT IDPagina FROM tabWRK_Pagina ";
          strSQL += "WHERE IDSito > 0 AND IDPagina > 0 AND FlagModifica<>-1 AND IDSito=" + intIDSito + " ";
          strSQL += "ORDER BY  ";
          strSQL += "iif(DataCreazione < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica),  ";
          strSQL += "iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica), DataCreazione) DESC";
          // When the site has a page, its most recently created or modified IDPagina replaces the
          // IDHomePage read from the site row.
          object objtmpModificato = objDatabaseMenu.ExecuteScalar(strSQL);
          if (objtmpModificato != null)
          {
            intIDPagina = Convert.ToInt32(objtmpModificato.ToString());
          }

          //Valorizzo ONCLICK del menu
          if (intIDPagina == 0)
          {
            child.OnClientClick = "window.parent.location='Page/Editor.aspx?IDSito=" + intIDSito + "';";
          }
          else if (intIDPagina == -1)
          {
            child.OnClientClick = "window.parent.location='Page/Editor.aspx?IDSito=" + intIDSito + "&IDPagina=';";
          }
          else
          {
            child.OnClientClick = "window.parent.location='Page/Editor.aspx?IDSito=" + intIDSito + "&IDPagina=" + intIDPagina + "';";
          }

        }

      }

    }
    // Only attached when it has items, so leaf items have no ChildGroup.
    if (childgroup.Items.Count > 0)
      item.ChildGroup = childgroup;
  }
}
