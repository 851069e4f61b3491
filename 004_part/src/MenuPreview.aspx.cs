/*
 * Builds a menu preview from the tabSUP_MenuDemo rows with IDMenu=1, linking rows to their parents
 * through a DataRelation and turning top-level rows into root items with nested submenus. When the
 * CSS query value is the text "null", it also looks up a stylesheet title by CSSId, writes the
 * generated stylesheet under IUC_Menu, copies it to a folder named after that title and points the
 * menu at it. The mtype query value chooses whether submenus appear and whether the root group
 * flows horizontally or vertically. The database connection is opened first and closed at the end
 * of Page_Load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.IO;

public partial class Public_MenuPreview : System.Web.UI.Page {
	/// <summary>
	/// Supplies the connection string that Page_Load hands to objDatabase before OpenConnection is
	/// called.
	/// </summary>
	ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
	ManageDatabase objDatabase = new ManageDatabase();

	/// <summary>
	/// Physical application root without a trailing separator, set in Page_Load and set again by
	/// createMenuPath, and used to build the stylesheet paths.
	/// </summary>
	protected string ServerMapPath = String.Empty;

	protected void Page_Load(object sender, EventArgs e) {
		objApplication.ApplicationPath = Server.MapPath("~");
		objDatabase.ConnectionString = objApplication.ConnectionString;
		objDatabase.OpenConnection();

		// MAP IUCUNDE ADMIN PATH AND REMOVE TRAILING \ IF EXISTS
		ServerMapPath = Server.MapPath("~");
		try {
			// For example "C:\site\" becomes "C:\site", so appended paths that begin with "\" get
			// a single separator.
			if (ServerMapPath.EndsWith("\\") || ServerMapPath.EndsWith("/")) {
				ServerMapPath = ServerMapPath.Substring(0, ServerMapPath.Length - 1);
			}
		} catch { }
		String menutype = Request.QueryString["mtype"];
		
		// CREATE A DEMO PATH TO APPLY CSS
		try {
			// Only the IUC_Menu folder is checked, so the subfolders and the empty menu.css are
			// created only when that folder is missing.
			if (!System.IO.Directory.Exists(Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu")) {
				System.IO.Directory.CreateDirectory(Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu");
				objApplication.ApplicationDoEvents();
				System.IO.Directory.CreateDirectory(Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu\NormeLor");
				objApplication.ApplicationDoEvents();
				System.IO.Directory.CreateDirectory(Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu\NormeLor\styles");
				objApplication.ApplicationDoEvents();
				StreamWriter SW;
				SW = System.IO.File.CreateText(Server.MapPath("~") + @"\SymeZaControls\Menu\Schemes\IUC_Menu\NormeLor\styles\menu.css");
				SW.Close();
				SW.Dispose();
				objApplication.ApplicationDoEvents();
			}
		} catch { }

		// GET MENU NODE FOR IUC_Menu (NODE 1)
		String SQLinc = "SELECT IDNode,IDNodePadre,VoceNode FROM tabSUP_MenuDemo WHERE IDMenu=1";
		System.Data.OleDb.OleDbDataAdapter incDa = new System.Data.OleDb.OleDbDataAdapter(SQLinc, objDatabase.ConnectionString);
		DataSet incDs = new DataSet();
		incDa.Fill(incDs);
		// Parent column IDNode, child column IDNodePadre, so GetChildRows returns the rows whose
		// IDNodePadre equals this row's IDNode. By default Add also creates constraints, so a
		// duplicate IDNode or an IDNodePadre matching no IDNode makes it throw.
		incDs.Relations.Add("NodeRelation", incDs.Tables[0].Columns["IDNode"], incDs.Tables[0].Columns["IDNodePadre"]);

		SymeZa.WebControls.MenuGroup rootGroup = new SymeZa.WebControls.MenuGroup();
		rootGroup.CssClass = "MainGroup";
		menu.RootGroup = rootGroup;
		foreach (DataRow row in incDs.Tables[0].Rows) {
			// Rows with a null parent are top-level. Column lookup on a DataRow ignores case, so
			// this finds IDNodePadre.
			if (row.IsNull("IdNodePadre")) {
				SymeZa.WebControls.MenuItem item = new SymeZa.WebControls.MenuItem();
				item.Text = row["VoceNode"].ToString();
				item.CssClass = "MainItem";
				item.CssClassOver = "MainItemOver";
				item.CssClassClicked = "MainItemClicked";
				item.OnClientClick = "var iucundetempmenu1 = '';";
				rootGroup.AddItem(item);
				// mtype 1 and 3 show only the top level. For example, mtype=4 gives a horizontal
				// menu with submenus.
				if ((menutype != "1") && (menutype != "3")) {
					RecursivelyPopulate(row, item);
				}
			}
		}

		string cssfile = string.Empty;

		// CREATE CSS FILE
		if (Request.QueryString["CSS"] != "null") {
			cssfile = @"";
		} else {
			// A missing CSSId converts to 0.
			Int32 id = Convert.ToInt32(Request.QueryString["CSSId"]);
			String CssName = Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + id));
			ManageFileCss mfc = new ManageFileCss(Resources.Resource.ConnectionString);
			if (!CssName.Equals(String.Empty)) {
				try {
					// Also refreshes ServerMapPath, which destpath below relies on.
					createMenuPath(CssName);
					String destpath = ServerMapPath +
						@"\SymeZaControls\Menu\Schemes\IUC_Menu\NormeLor\styles\menu.css";
					mfc.CreateMenuCssFile(destpath, Convert.ToString(id), objDatabase, "-1", "");
					objApplication.ApplicationDoEvents();
					// SET CSS FILE
					cssfile = @"~/SymeZaControls/Menu/Schemes/IUC_Menu/NormeLor/styles/menu.css?RND=" + Math.Floor(new Random().NextDouble() * 10000000);
					objApplication.ApplicationDoEvents();
					// COPY GENERATED CSS FILE TO PROPER PATH USED BY CALLING PAGE
					System.IO.File.Copy(destpath,
						ServerMapPath + @"\SymeZaControls\Menu\Schemes\" + CssName.Trim() + @"\NormeLor\styles\menu.css", true);
					objApplication.ApplicationDoEvents();
				} catch { }
			} else {
				cssfile = "";
			}
		}
		
		menu.CssFile = cssfile;
		// mtype 3 and 4 flow horizontally; every other value, including a missing one, flows
		// vertically.
		if ((menutype == "3") || (menutype == "4")) {
			menu.RootGroup.Flow = SymeZa.WebControls.PresentationDirection.Horizontal;
		} else {
			menu.RootGroup.Flow = SymeZa.WebControls.PresentationDirection.Vertical;
		}

		menu.Dispose();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		objDatabase.CloseConnection();
		objDatabase.Dispose();
	}

	/// <summary>
	/// Builds the submenu depth-first: each child row becomes an item and is recursed into before
	/// its next sibling. The group is attached only when it has items, so leaf items get no empty
	/// child group.
	/// </summary>
	private void RecursivelyPopulate(DataRow dbRow, SymeZa.WebControls.MenuItem item) {
		SymeZa.WebControls.MenuGroup subGroup = new SymeZa.WebControls.MenuGroup();
		subGroup.CssClass = "MenuGroupDown";
		foreach (DataRow childRow in dbRow.GetChildRows("NodeRelation")) {
			SymeZa.WebControls.MenuItem childItem = new SymeZa.WebControls.MenuItem();
			childItem.Text = childRow["VoceNode"].ToString();
			childItem.CssClass = "MenuItem";
			childItem.CssClassOver = "MenuItemOver";
			childItem.CssClassDisabled = "MenuItemDisabled";
			childItem.CssClassClicked = "MenuItemClicked";
			childItem.OnClientClick = "var iucundetempmenu1 = '';";
			subGroup.AddItem(childItem);
			RecursivelyPopulate(childRow, childItem);
		}
		if (subGroup.Items.Count > 0) {
			item.ChildGroup = subGroup;
		}
	}

   /// <summary>
   /// Ensures the three nested folders under Schemes for the trimmed title exist. Errors are
   /// swallowed, so an unusable title leaves them missing and the caller's later File.Copy fails
   /// inside its own try.
   /// </summary>
   private void createMenuPath(String CssName) {
		ServerMapPath = Server.MapPath("~");
		CssName = CssName.Trim();
		// MAP IUCUNDE ADMIN PATH AND REMOVE TRAILING \ IF EXISTS
		try {
			if (ServerMapPath.EndsWith("\\") || ServerMapPath.EndsWith("/")) {
				ServerMapPath = ServerMapPath.Substring(0, ServerMapPath.Length - 1);
			}
		} catch { }

		// CREATE MENU PATH TO APPLY CSS 
		try {
			String tempPath = @"\SymeZaControls\Menu\Schemes\";
			String cssPath = ServerMapPath + tempPath + CssName + @"\";
			if (!Directory.Exists(cssPath)) {
				Directory.CreateDirectory(cssPath);
			}
			String cssPath2 = ServerMapPath + tempPath + CssName + @"\NormeLor";
			if (!Directory.Exists(cssPath2)) {
				Directory.CreateDirectory(cssPath2);
			}
			String cssPath3 = ServerMapPath + tempPath + CssName + @"\NormeLor\styles";
			if (!Directory.Exists(cssPath3)) {
				Directory.CreateDirectory(cssPath3);
			}
		} catch { }
	}
}
