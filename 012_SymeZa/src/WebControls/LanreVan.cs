using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
	/// <summary>
	/// A control that shows the rows of a data source.
	/// </summary>
	public abstract class GridBaseDataList : WebControl, INamingContainer
	{
		private object dataSource;

		/// <summary>
		/// The rows to show: a list, a DataTable or DataView, or a DataSet. It is not kept between
		/// requests: the page sets it on each request it binds the grid in.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridScrolling
	{
		private bool allowScroll;
		private string scrollTop = String.Empty;
		private string scrollLeft = String.Empty;
		private string ajaxScrollTop = String.Empty;
		private Unit scrollWidth = Unit.Empty;
		private Unit scrollBarWidth = Unit.Empty;

		/// <summary>
		/// The grid's area scrolls within its Width and Height.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool AllowScroll
		{
			get { return allowScroll; }
			set { allowScroll = value; }
		}

		public string ScrollTop
		{
			get { return scrollTop; }
			set { scrollTop = value; }
		}

		public string ScrollLeft
		{
			get { return scrollLeft; }
			set { scrollLeft = value; }
		}

		public string AJAXScrollTop
		{
			get { return ajaxScrollTop; }
			set { ajaxScrollTop = value; }
		}

		public Unit ScrollWidth
		{
			get { return scrollWidth; }
			set { scrollWidth = value; }
		}

		public Unit ScrollBarWidth
		{
			get { return scrollBarWidth; }
			set { scrollBarWidth = value; }
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridClientSettings
	{
		private bool allowRowSelect;
		private GridScrolling scrolling = new GridScrolling();

		/// <summary>
		/// A click on an item selects it on the client; the selection is posted back with the
		/// grid's client changes.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool AllowRowSelect
		{
			get { return allowRowSelect; }
			set { allowRowSelect = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridScrolling Scrolling
		{
			get { return scrolling; }
		}
	}

	/// <summary>
	/// The grid. Its settings are those of its master table, which it renders in a div with the
	/// hidden field "&lt;ClientID&gt;PostDataValue" where the client collects its changes
	/// ("type,f1,f2;..."). On a postback they are applied after the page's Load, on the rows of
	/// that binding; the pager's and headers' links post back NextPage, PrevPage, Page:n and
	/// Sort:field.
	/// </summary>
	[Designer("SymeZa.LanreVanDesign.GridDesigner, LanreVan.Net2")]
	[ParseChildren(true), PersistChildren(false)]
	public class LanreVan : GridBaseDataList, IPostBackEventHandler
	{
		private const string SelectRowScript =
			"function LanreVanSelectRow(gridId, row)\n{\n" +
			"\tvar field = document.getElementById(gridId + 'PostDataValue');\n" +
			"\tvar table = row.parentNode;\n" +
			"\twhile (table.tagName != 'TABLE') table = table.parentNode;\n" +
			"\tfield.value = field.value.replace(/SelectedRows,[^;]*;/g, '') + 'SelectedRows,' + table.id + ',' + row.rowIndex + ';';\n}\n";

		private GridTableView masterTableView;
		private GridClientSettings clientSettings = new GridClientSettings();
		private GridGroupPanel groupPanel;
		private GridClientChangesLoader changesLoader;
		private List<int> selectedIndexes = new List<int>();

		public event EventHandler<GridGroupsChangingEventArgs> GroupsChanging;
		public event EventHandler SelectedIndexChanged;
		/// <summary>
		/// A command fired on an item; the sender is the item.
		/// </summary>
		public event CommandEventHandler ItemCommand;

		public LanreVan()
		{
			masterTableView = new GridTableView(this);
			masterTableView.ID = "Master";
			Controls.Add(masterTableView);
			groupPanel = new GridGroupPanel(this);
			changesLoader = new GridClientChangesLoader(this);
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableView MasterTableView
		{
			get { return masterTableView; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridClientSettings ClientSettings
		{
			get { return clientSettings; }
		}

		public GridGroupPanel GroupPanel
		{
			get { return groupPanel; }
		}

		/// <summary>
		/// Indexes of the selected items among the master table's items.
		/// </summary>
		public List<int> SelectedIndexes
		{
			get { return selectedIndexes; }
		}

		public void Rebind()
		{
			masterTableView.Rebind();
		}

		#region the master table's settings

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridColumnCollection Columns { get { return masterTableView.Columns; } }
		public int CurrentPageIndex { get { return masterTableView.CurrentPageIndex; } set { masterTableView.CurrentPageIndex = value; } }
		public int PageCount { get { return masterTableView.PageCount; } }
		public int PageSize { get { return masterTableView.PageSize; } set { masterTableView.PageSize = value; } }
		public bool AllowPaging { get { return masterTableView.AllowPaging; } set { masterTableView.AllowPaging = value; } }
		public bool AllowCustomPaging { get { return masterTableView.AllowCustomPaging; } set { masterTableView.AllowCustomPaging = value; } }
		public bool AllowSorting { get { return masterTableView.AllowSorting; } set { masterTableView.AllowSorting = value; } }
		public bool AllowFilteringByColumn { get { return masterTableView.AllowFilteringByColumn; } set { masterTableView.AllowFilteringByColumn = value; } }
		public bool AutoGenerateColumns { get { return masterTableView.AutoGenerateColumns; } set { masterTableView.AutoGenerateColumns = value; } }
		public bool ShowHeader { get { return masterTableView.ShowHeader; } set { masterTableView.ShowHeader = value; } }
		public bool ShowFooter { get { return masterTableView.ShowFooter; } set { masterTableView.ShowFooter = value; } }
		public GridLines GridLines { get { return masterTableView.GridLines; } set { masterTableView.GridLines = value; } }
		public int CellPadding { get { return masterTableView.CellPadding; } set { masterTableView.CellPadding = value; } }
		public int CellSpacing { get { return masterTableView.CellSpacing; } set { masterTableView.CellSpacing = value; } }
		public string DataMember { get { return masterTableView.DataMember; } set { masterTableView.DataMember = value; } }
		[TypeConverter(typeof(StringArrayConverter))]
		public string[] DataKeyNames { get { return masterTableView.DataKeyNames; } set { masterTableView.DataKeyNames = value; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle HeaderStyle { get { return masterTableView.HeaderStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle ItemStyle { get { return masterTableView.ItemStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle AlternatingItemStyle { get { return masterTableView.AlternatingItemStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle SelectedItemStyle { get { return masterTableView.SelectedItemStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle EditItemStyle { get { return masterTableView.EditItemStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle FooterStyle { get { return masterTableView.FooterStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle GroupHeaderItemStyle { get { return masterTableView.GroupHeaderItemStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridPagerStyle PagerStyle { get { return masterTableView.PagerStyle; } }

		#endregion

		#region events

		internal void CallOnGroupsChanging(GridGroupsChangingEventArgs e)
		{
			if (GroupsChanging != null)
			{
				GroupsChanging(this, e);
			}
		}

		internal void CallOnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, e);
			}
		}

		internal void CallOnItemCommand(GridItem item, CommandEventArgs e)
		{
			if (ItemCommand != null)
			{
				ItemCommand(item, e);
			}
		}

		/// <summary>
		/// Applies the client changes posted in the hidden field, each type once in the order
		/// first posted; a grid the page has not bound yet is bound first.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			string posted = Page.Request.Form[ClientID + "PostDataValue"];
			if (!Page.IsPostBack || String.IsNullOrEmpty(posted))
			{
				return;
			}
			if (masterTableView.GetGridTable() == null)
			{
				Rebind();
			}
			List<string> types = new List<string>();
			foreach (string action in posted.Split(';'))
			{
				string type = action.Split(',')[0];
				if (type.Length > 0 && !types.Contains(type))
				{
					types.Add(type);
				}
			}
			foreach (string type in types)
			{
				changesLoader.LoadChanges(type, Page.Request.Form);
			}
		}

		/// <summary>
		/// "Command:argument" (Page:n, Sort:field) goes to the master table as a command; anything
		/// else (NextPage, PrevPage) to the client changes.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			int colon = eventArgument.IndexOf(':');
			if (colon > 0)
			{
				masterTableView.HandleCommand(null, eventArgument.Substring(0, colon), eventArgument.Substring(colon + 1));
			}
			else
			{
				changesLoader.LoadChanges(eventArgument, Page.Request.Form);
			}
		}

		#endregion

		protected override object SaveViewState()
		{
			ViewState["SelectedIndexes"] = selectedIndexes.ToArray();
			return base.SaveViewState();
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			int[] selected = (int[])ViewState["SelectedIndexes"];
			selectedIndexes = selected != null ? new List<int>(selected) : new List<int>();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (clientSettings.AllowRowSelect)
			{
				Page.ClientScript.RegisterClientScriptBlock(typeof(LanreVan), "SelectRow", SelectRowScript, true);
			}
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (clientSettings.Scrolling.AllowScroll)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<input type=\"hidden\" name=\"" + ClientID + "PostDataValue\" id=\"" + ClientID + "PostDataValue\" value=\"\" />");
			masterTableView.RenderControl(writer);
		}
	}
}
