 /*
  * Fills a web tree control (Jtv) with sites and their pages read from tabWRK_Sito and
  * tabWRK_Pagina, or with folder names from an import directory, then selects nodes by prefix.
  * Callers set DBConnection and any filters (FilterSite, NoNegativePage, FlgPgAttive,
  * FlgLoadLatestPage, DBpathBase), call one Load method, then one of the Select methods. Node
  * values pack fields separated by char 3; LoadTree and LoadTreeExport also build name lists
  * separated by chars 2 and 1. Load methods add nodes without removing existing ones, so ClearTree
  * must come first to rebuild, and each Load method swallows its own errors.
  */
 using System;
 using System.Data;
 using System.Data.OleDb;
 using System.IO;
 
 
 /// <summary>
 /// Summary description for ManageElnevoTreeView.
 /// </summary>
 public class ManageElnevoTreeView
 {
 
	 /// <summary>
	 /// The tree being filled; the TreeView setter can swap in another control so the Load methods
	 /// write into it.
	 /// </summary>
	 private SymeZa.WebControls.JaltaTor Jtv = new SymeZa.WebControls.JaltaTor();
	 private OleDbConnection objConn = new OleDbConnection();
	 /// <summary>
	 /// Site ID filter kept as text. Empty means all sites; otherwise it must parse as an integer,
	 /// or the Load method stops in its catch.
	 /// </summary>
	 private string SiteID = "";
	 /// <summary>
	 /// Each site adds its name, char 2, its ID and char 1, and the last char 1 is removed at the
	 /// end: sites A (1) and B (2) give A, char 2, 1, char 1, B, char 2, 2.
	 /// </summary>
	 private string SiteNameList = "";
	 private string PageNameList = "";
	 /// <summary>
	 /// SelectNodePage sets this to the site ID, char 3 and the page ID of the matched page; it
	 /// stays unchanged when nothing matches.
	 /// </summary>
	 private string SitePage = "";
	 /// <summary>
	 /// When true, LoadTree leaves out pages whose IDPagina is 0 or less.
	 /// </summary>
	 private bool NegativePage;
	 private string DBpathBase_;
	 private bool FlgPgAttive_;
	 private bool FlgLoadLatestPage_;

	 public ManageElnevoTreeView()
	 {
		
	 }
	 public SymeZa.WebControls.JaltaTor TreeView
	 {
		 set
		 {
			Jtv=value;
		 }
		 get
		 {
			 return Jtv;
		 }
	 }
	 public OleDbConnection DBConnection
	 {
		 set
		 {
			 objConn=value;
		 }
	 }
	 public string FilterSite
	 {
		 set
		 {
			 SiteID=value;
		 }
		 get
		 {
			 return SiteID;
		 }
	 }
	 public string SiteNameListLoaded
	 {
		 get
		 {
			 return SiteNameList;
		 }
	 }
	 public string PageNameListLoaded
	 {
		 get
		 {
			 return PageNameList;
		 }
	 }
	 public string SitePageSelected
	 {
		 get
		 {
			 return SitePage;
		 }
	 }
	 public bool NoNegativePage
	 {
		 set
		 {
			 NegativePage=value;
		 }
	 }
	 public string DBpathBase
	 {
		set { DBpathBase_=value; }
		get { return DBpathBase_; }
	 }
	 public bool FlgPgAttive
	 {
		set { FlgPgAttive_=value; }
		get { return FlgPgAttive_; }
	 }
	 public bool FlgLoadLatestPage
	 {
		set { FlgLoadLatestPage_=value; }
		get { return FlgLoadLatestPage_; }
	 }
	 public void ClearTree()
	 {
		Jtv.Nodes.Clear();
	 }

 /// <summary>
 /// Loads sites not flagged -1 and their pages not flagged -1, links them through a DataSet
 /// relation on IDSito, and fills the tree, SiteNameList and PageNameList.
 /// </summary>
 public void LoadTree()
 {
		 try
		 {
			 string SQLString_Site;
			 SQLString_Site = "SELECT Nome, IDSito FROM tabWRK_Sito WHERE FlagModifica <> -1";

			 if (SiteID != "")
			 {
				 // The int conversion keeps the filter numeric, and the page query below gets the
				 // same filter.
				 SQLString_Site += " AND IDSito=" + Convert.ToInt32(SiteID) + " AND IDSito > 0";
			 }
			 SQLString_Site += " ORDER BY Nome";

			 string SQLString_Page;
			 // FlagPubblicazione is selected only here, and the node styling reads it only under
			 // the same flag.
			 if ( FlgPgAttive ) {
				 SQLString_Page = "SELECT IDPagina, TitoloPagina, IDSito, FlagPubblicazione FROM tabWRK_Pagina WHERE FlagModifica <> -1 ";
			 } else {
				 SQLString_Page = "SELECT IDPagina, TitoloPagina, IDSito FROM tabWRK_Pagina WHERE FlagModifica <> -1 ";
			 }

			 if (SiteID != "")
			 {
				 SQLString_Page += " AND IDSito=" + Convert.ToInt32(SiteID) + " AND IDSito > 0 ";
			 }
			 if ( NegativePage )
			 {
				 SQLString_Page += " AND IDPagina > 0";
			 }
			 SQLString_Page += " ORDER BY TitoloPagina";

			 
			 //fill dataset
			 DataSet objData = new DataSet();
			 DataTable tblSite = new DataTable();
			 DataTable tblZone = new DataTable();

			 // create data adapter
			 OleDbDataAdapter objAdapter_Site = new OleDbDataAdapter(SQLString_Site, objConn);
			 OleDbDataAdapter objAdapter_Zone = new OleDbDataAdapter(SQLString_Page, objConn);

			 // add tables to DataSet
			 objAdapter_Site.Fill(tblSite);
			 objAdapter_Zone.Fill(tblZone);
			 objData.Tables.Add(tblSite);
			 // Adding the relation also creates key constraints, so each loaded page's IDSito must
			 // match a loaded site. Otherwise the add throws and the catch ends the load before
			 // any node is added.
			 objData.Tables.Add(tblZone);

			 // create data table relation
			 objData.Relations.Add("IDSito", objData.Tables[0].Columns["IDSito"],objData.Tables[1].Columns["IDSito"] );

			 //fill tree
			 // collapse all nodes and initialize list
			 Jtv.CollapseAllNodes();
			 // The lists are rebuilt from empty on each load; the tree nodes are not.
			 SiteNameList = "";
			 PageNameList = "";

			 foreach (DataRow rowSite in objData.Tables[0].Rows)
			 {
				 SiteNameList = SiteNameList + rowSite["Nome"].ToString() + (char)2 + rowSite["IDSito"].ToString() + (char)1;

				 //Set new node with site name
				 SymeZa.WebControls.RadTreeNode nodeSite;

				 //Set Home Page
				 string HomePageID = string.Empty;
				 // First takes the site's IDHomePage. If that is empty or -1, it falls back to the
				 // site's page with the latest date, using the later of DataCreazione and
				 // DataModifica, or DataCreazione when DataModifica formats as empty.
				 if ( FlgLoadLatestPage_ == true )
				 {
					string SQLString_SearchHomePage = "SELECT IDHomePage FROM tabWRK_Sito WHERE FlagModifica<>-1 AND IDSito=" + rowSite["IDSito"].ToString() + " AND IDSito > 0 ORDER BY " +
						" iif(DataUltimaApertura < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica), " +
						" iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica), DataUltimaApertura) DESC";
					string SQLString_SearchHomePage2 = "SELECT IDPagina FROM tabWRK_Pagina WHERE FlagModifica<>-1 AND IDSito=" + rowSite["IDSito"].ToString() + " AND IDSito > 0 ORDER BY " +
						" iif(DataCreazione < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica), " +
						" iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica), DataCreazione) DESC";
					try
					{
						OleDbCommand objComm = new OleDbCommand(SQLString_SearchHomePage, objConn);
						// Convert.ToString turns a null or DBNull result into an empty string, and
						// a failed query leaves HomePageID unchanged.
						HomePageID = Convert.ToString(objComm.ExecuteScalar());
					}
					catch 
					{
					} 

					if ( HomePageID  == string.Empty || HomePageID == null || HomePageID == "" || HomePageID == "-1") 
					{
						try
						{
							OleDbCommand objComm2 = new OleDbCommand(SQLString_SearchHomePage2, objConn);
							HomePageID = Convert.ToString(objComm2.ExecuteScalar());
						}
						catch 
						{
						} 
					}
				 }

				 // The site value is the ID, char 3, "SITE", char 3 and the name, plus char 3 and
				 // the home page ID when one was found; for example, site 5 "Demo" with home page
				 // 12 gives 5, SITE, Demo, 12 joined by char 3.
				 if ( HomePageID == string.Empty || HomePageID == null ) 
				 {

					 nodeSite = new SymeZa.WebControls.RadTreeNode(
					 rowSite["Nome"].ToString(),
					 rowSite["IDSito"].ToString() + (char)3 + "SITE"  + (char)3 + rowSite["Nome"].ToString());
				 } 
				 else 
				 {						
					 nodeSite = new SymeZa.WebControls.RadTreeNode(
					 rowSite["Nome"].ToString(),
					 rowSite["IDSito"].ToString() + (char)3 + "SITE"  + (char)3 + rowSite["Nome"].ToString() + (char)3 + HomePageID);
				 }

				 Jtv.Nodes.Add(nodeSite);

				 //fill node with zones
				 DataRow[] rowPage = rowSite.GetChildRows("IDSito");

				 // GetChildRows follows the IDSito relation, so pages come in the TitoloPagina
				 // order of the page query.
				 foreach (DataRow rowZone in rowPage)
				 {
					 PageNameList = PageNameList + rowZone["TitoloPagina"].ToString() + (char)2 + rowZone["IDPagina"].ToString() + (char)1;

					 //Set new node with page name
					 SymeZa.WebControls.RadTreeNode nodeZone;

					 // The page value is the site ID, page ID, page title and site name separated
					 // by char 3; SelectNodePage reads the first two fields.
					 nodeZone = new SymeZa.WebControls.RadTreeNode(
						 rowZone["TitoloPagina"].ToString(),
						 rowZone["IDSito"].ToString() + (char)3 + rowZone["IDPagina"].ToString() + (char)3 + rowZone["TitoloPagina"].ToString() + (char)3 + rowSite["Nome"].ToString() );

					 // Published pages get their own CSS classes only when FlgPgAttive is on.
					 if ( FlgPgAttive && rowZone["FlagPubblicazione"].ToString() == "1" )
					 {
						 nodeZone.CssClass = "TreeNodePubbl";
						 nodeZone.CssClassOver = "TreeNodeOverPubbl";
						 nodeZone.CssClassSelect = "TreeNodeSelectPubbl";
					 }

					 nodeSite.Nodes.Add(nodeZone);
				 }
			 }

			 // Strip last all special char
			 if (SiteNameList != "")
			 {
				// Drops the trailing char 1 separator.
				SiteNameList = SiteNameList.Substring(0, SiteNameList.Length-1);
			 }
			 if (PageNameList != "")
			 {
				 PageNameList = PageNameList.Substring(0, PageNameList.Length-1);
			 }
		 }
		 catch
		 {}
	 }

 	 /// <summary>
 	 /// Shows only sites flagged -1 or having at least one page flagged -1, each with its -1 pages.
 	 /// Sites and pages are matched by comparing ID text in nested loops, not through a relation.
 	 /// </summary>
 	 public void LoadTreeFlgModify()
	 {
		 try
		 {
			 string SQLString_Site;
			 SQLString_Site = "SELECT Nome, IDSito, FlagModifica FROM tabWRK_Sito ";

			 if (SiteID != "")
			 {
				 // With a filter, the site query gets a WHERE, and the page query also drops
				 // IDPagina of 0 or less, which it does not do without a filter.
				 SQLString_Site += " WHERE IDSito=" + Convert.ToInt32(SiteID) + " AND IDSito > 0";
			 }
			 SQLString_Site += " ORDER BY Nome";

			 string SQLString_Page;
			 SQLString_Page = "SELECT tabWRK_Pagina.IDPagina AS IDPagina, tabWRK_Pagina.TitoloPagina AS TitoloPagina, " +
			 "tabWRK_Sito.Nome AS NomeSite, tabWRK_Pagina.IDSito AS IDSitoP, tabWRK_Pagina.FlagModifica AS FlagModifica " +
			 "FROM tabWRK_Pagina, tabWRK_Sito WHERE tabWRK_Pagina.FlagModifica=-1 AND tabWRK_Pagina.IDSito = " +
			 "tabWRK_Sito.IDSito ";

			 if (SiteID != "")
			 {
				 SQLString_Page += " AND tabWRK_Sito.IDSito=" + Convert.ToInt32(SiteID) + " AND tabWRK_Sito.IDSito > 0 " +
					 "AND tabWRK_Pagina.IDPagina > 0";
			 }
			 SQLString_Page += " ORDER BY tabWRK_Pagina.TitoloPagina";

			 //fill dataset
			 DataTable tblSite = new DataTable();
			 DataTable tblZone = new DataTable();

			 // create data adapter
			 OleDbDataAdapter objAdapter_Site = new OleDbDataAdapter(SQLString_Site, objConn);
			 OleDbDataAdapter objAdapter_Zone = new OleDbDataAdapter(SQLString_Page, objConn);

			 // fill tables
			 objAdapter_Site.Fill(tblSite);
			 objAdapter_Zone.Fill(tblZone);

			 Jtv.CollapseAllNodes();

			 foreach (DataRow rowSite in tblSite.Rows)
			 {
				 int SiteHasModifyPage;
				 SiteHasModifyPage = 0;

				 foreach (DataRow rowZone in tblZone.Rows)
				 {
					 // Stops at the first page of this site; the second loop below then adds all
					 // of them.
					 if ( rowSite["IDSito"].ToString() == rowZone["IDSitoP"].ToString() )
					 {
						 SiteHasModifyPage = 1;
						 break;
					 }
				 }

				 if ( SiteHasModifyPage == 1 || rowSite["FlagModifica"].ToString() == "-1" )
				 {
					 //Set new node with site name
					 SymeZa.WebControls.RadTreeNode nodeSite;

					 // The site value holds the ID, "SITE", the site's FlagModifica and a trailing
					 // char 3; page values also carry the site's FlagModifica, not the page's.
					 nodeSite = new SymeZa.WebControls.RadTreeNode(
						 rowSite["Nome"].ToString(),
						 rowSite["IDSito"].ToString() + (char)3 + "SITE"  + (char)3 + rowSite["FlagModifica"].ToString() + (char)3);

					 Jtv.Nodes.Add(nodeSite);

					 foreach (DataRow rowZone in tblZone.Rows)
					 {
						 if ( rowSite["IDSito"].ToString() == rowZone["IDSitoP"].ToString() )
						 {
							 // fill node with zones
							 SymeZa.WebControls.RadTreeNode nodeZone;

							 nodeZone = new SymeZa.WebControls.RadTreeNode(
								 rowZone["TitoloPagina"].ToString(),
								 rowZone["IDSitoP"].ToString() + (char)3 + rowZone["IDPagina"].ToString() + (char)3 + rowSite["FlagModifica"].ToString() + (char)3 + rowZone["NomeSite"].ToString() );

							 nodeSite.Nodes.Add(nodeZone);
						 }
					 }
				 }
			 }
		 }
		 catch
		 {}
	 }

 	 /// <summary>
 	 /// Adds one node per site not flagged -1, without pages, and rebuilds SiteNameList while
 	 /// leaving PageNameList empty.
 	 /// </summary>
 	 public void LoadTreeExport()
	 {
		 try
		 {
			 string SQLString;

			 // load site
			 SQLString = "SELECT Nome, IDSito FROM tabWRK_Sito WHERE FlagModifica <> -1";

			 if (SiteID != "")
			 {
				 SQLString += " AND IDSito=" + Convert.ToInt32(SiteID) + " AND IDSito > 0";
			 }
			 SQLString += " ORDER BY Nome";
		
			 //fill dataset
			 DataSet objData = new DataSet();
			 DataTable tblSite = new DataTable();

			 // create data adapter
			 OleDbDataAdapter objAdapter_Site = new OleDbDataAdapter(SQLString,objConn);

			 // add tables to DataSet
			 objAdapter_Site.Fill(tblSite);
			 objData.Tables.Add(tblSite);

			 //fill tree
			 //collapse all nodes and initialize list
			 Jtv.CollapseAllNodes();
			 SiteNameList = "";
			 PageNameList = "";

			 foreach (DataRow rowSite in objData.Tables[0].Rows)
			 {
				 SiteNameList = SiteNameList + rowSite["Nome"].ToString() + (char)2 + rowSite["IDSito"].ToString() + (char)1;

				 //Set new node with site name
				 SymeZa.WebControls.RadTreeNode nodeSite;

				 nodeSite = new SymeZa.WebControls.RadTreeNode(
					 rowSite["Nome"].ToString(),
					 rowSite["IDSito"].ToString() + (char)3 + "SITE"  + (char)3 + rowSite["Nome"].ToString());

				 Jtv.Nodes.Add(nodeSite);

			 }

			 // Strip last all special char
			 if (SiteNameList != "")
			 {
				SiteNameList = SiteNameList.Substring(0, SiteNameList.Length-1);
			 }
		 }
		 catch{}
	 }

	 /// <summary>
	 /// Adds one node per subfolder of DBpathBase\import, with the folder name as both text and
	 /// value; a missing folder ends in the catch with no nodes added.
	 /// </summary>
	 public void LoadTreeImport()
	 {
		 try 
		 {
			 // init
			 string path = DBpathBase + "\\import";
			 DirectoryInfo dir = new DirectoryInfo(path);
			 DirectoryInfo[] DirectoryArray;

			 //collapse all nodes
			 Jtv.CollapseAllNodes();

			 // get all directories
			 DirectoryArray = dir.GetDirectories();
			 for (int i = 0; i < DirectoryArray.Length; i++)
			 {
				 SymeZa.WebControls.RadTreeNode nodeDir = new SymeZa.WebControls.RadTreeNode(
					 DirectoryArray[i].Name,
					 DirectoryArray[i].Name);
				 Jtv.Nodes.Add(nodeDir);
			 }
		 }
		 catch{}
	 }

	 /// <summary>
	 /// Clears the selection, then selects the first node whose value starts with nodeToSelect,
	 /// checking each site and then its pages before moving on. Because the match is a prefix, "1"
	 /// also matches a node whose value begins "12" if that node comes first.
	 /// </summary>
	 public void SelectNode(string nodeToSelect)
	 {
		 if (nodeToSelect != "")
		 {
			 Jtv.ClearSelectedNodes();
			 bool boFound=false;
			 for (int i=0;i<Jtv.Nodes.Count;i++)
			 {
				 // Set by a page match in the previous site's inner loop, which ends the search.
				 if (boFound)
				 {
					 break;
				 }

				 if (Jtv.Nodes[i].Value.IndexOf(nodeToSelect)==0)
				 {
					 Jtv.Nodes[i].Selected=true;
					 Jtv.Nodes[i].ExpandChildNodes();
					 Jtv.Nodes[i].ExpandParentNodes();
					 boFound=true;
					 break;
				 }

				 for (int j=0;j<Jtv.Nodes[i].Nodes.Count;j++)
				 {
					 if (boFound)
					 {
						 break;
					 }

					 if (Jtv.Nodes[i].Nodes[j].Value.IndexOf(nodeToSelect)==0)
					 {
						 Jtv.Nodes[i].Nodes[j].Selected=true;
						 Jtv.Nodes[i].Nodes[j].ExpandChildNodes();
						 Jtv.Nodes[i].Nodes[j].ExpandParentNodes();
						 boFound=true;
						 break;
					 }
				 }
			 }
		 }
	 }

	 /// <summary>
	 /// Clears the selection, matches page nodes by a prefix of their text, and records the site
	 /// and page IDs of the first match in SitePage.
	 /// </summary>
	 public void SelectNodePage(string PageToSelect)
	 {
		 if (PageToSelect != "")
		 {
			 Jtv.ClearSelectedNodes();
			 bool boFound=false;
			 for (int i=0;i<Jtv.Nodes.Count;i++)
			 {
				 if (boFound)
				 {
					 return;
				 }

				 //search site by page
				 for (int j=0;j<Jtv.Nodes[i].Nodes.Count;j++)
				 {
					 if (boFound)
					 {
						 break;
					 }

					 if (Jtv.Nodes[i].Nodes[j].Text.IndexOf(PageToSelect)==0)
					 {
						 // Expects at least two char 3 fields, as LoadTree and LoadTreeFlgModify
						 // build page values.
						 string[] sListPage = Jtv.Nodes[i].Nodes[j].Value.Split((char)3);
						 SitePage = sListPage[0] + (char)3 + sListPage[1];

						 Jtv.Nodes[i].Nodes[j].Selected=true;
						 Jtv.Nodes[i].Nodes[j].ExpandChildNodes();
						 Jtv.Nodes[i].Nodes[j].ExpandParentNodes();
						 boFound=true;
						 break;
					 }
				 }
			 }
		 }
	 }

	 /// <summary>
	 /// Clears the selection, matches site nodes by a prefix of their text, selects the first match
	 /// and also expands each of its pages.
	 /// </summary>
	 public void SelectNodeSite(string SiteToSelect)
	 {
		 if (SiteToSelect != "")
		 {
			 Jtv.ClearSelectedNodes();
			 bool boFound=false;
			 for (int i=0;i<Jtv.Nodes.Count;i++)
			 {
				 if (boFound)
				 {
					 break;
				 }

				 //search site by name
				 if (Jtv.Nodes[i].Text.IndexOf(SiteToSelect)==0)
				 {
					 Jtv.Nodes[i].Selected=true;
					 Jtv.Nodes[i].ExpandChildNodes();
					 Jtv.Nodes[i].ExpandParentNodes();
					 boFound=true;
					 for (int j=0;j<Jtv.Nodes[i].Nodes.Count;j++)
					 {
						 Jtv.Nodes[i].Nodes[j].ExpandChildNodes();
						 Jtv.Nodes[i].Nodes[j].ExpandParentNodes();
					 }
					 break;
				 }
			 }
		 }
	 }
 }
