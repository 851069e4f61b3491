using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
	public class GridPagerStyle : TableItemStyle
	{
	}

	/// <summary>
	/// The detail tables of a table view.
	/// </summary>
	public class GridTableViewCollection : CollectionBase
	{
		private GridTableView owner;

		public GridTableViewCollection(GridTableView owner)
		{
			this.owner = owner;
		}

		internal GridTableView Owner
		{
			get { return owner; }
		}

		public GridTableView this[int index]
		{
			get { return (GridTableView)List[index]; }
		}

		public void Add(GridTableView tableView)
		{
			List.Add(tableView);
		}

		public int IndexOf(GridTableView tableView)
		{
			return List.IndexOf(tableView);
		}

		public void Insert(int index, GridTableView tableView)
		{
			List.Insert(index, tableView);
		}

		public void Remove(GridTableView tableView)
		{
			List.Remove(tableView);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GridTableView)value).OwnerCollection = this;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((GridTableView)value).OwnerCollection = null;
		}
	}

	/// <summary>
	/// A table of the grid. Binding sorts the rows obtained from the grid's DataSource by the
	/// group-by expressions and then by the sort expressions, takes the current page, and makes
	/// the GridTable: header, a group header wherever a group value changes, the data items,
	/// footer, pager. Settings, sort, groups and column order are kept in the view state; the
	/// rows are made again on each binding. The run time binds the master table only.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public class GridTableView : WebControl, INamingContainer
	{
		private LanreVan ownerGrid;
		private GridTableViewCollection ownerCollection;
		private GridTableViewCollection detailTables;
		private GridColumnCollection columns;
		private GridStateManager stateManager = new GridStateManager();
		private TableItemStyle headerStyle, itemStyle, alternatingItemStyle, selectedItemStyle, editItemStyle, footerStyle, groupHeaderItemStyle;
		private GridPagerStyle pagerStyle;
		private List<GridGroupByExpression> groupByExpressions = new List<GridGroupByExpression>();
		private ArrayList dataRows;
		private GridTable gridTable;
		private List<GridDataItem> items = new List<GridDataItem>();
		private GridColumn[] renderColumns = new GridColumn[0];
		private int pageCount;

		public GridTableView()
		{
		}

		internal GridTableView(LanreVan ownerGrid)
		{
			this.ownerGrid = ownerGrid;
		}

		#region hierarchy

		public LanreVan OwnerGrid
		{
			get { return ownerGrid != null || ownerCollection == null ? ownerGrid : ownerCollection.Owner.OwnerGrid; }
		}

		public GridTableViewCollection OwnerCollection
		{
			get { return ownerCollection; }
			internal set { ownerCollection = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableViewCollection DetailTables
		{
			get
			{
				if (detailTables == null)
				{
					detailTables = new GridTableViewCollection(this);
				}
				return detailTables;
			}
		}

		/// <summary>
		/// "0" for the master table, then the position in each DetailTables down to this one.
		/// </summary>
		public string HierarchyIndex
		{
			get { return ownerCollection == null ? "0" : ownerCollection.Owner.HierarchyIndex + "_" + ownerCollection.IndexOf(this); }
		}

		/// <summary>
		/// The run time makes no copies of a table view, so each is its own original.
		/// </summary>
		public GridTableView OriginalTableView
		{
			get { return this; }
		}

		public bool IsClone
		{
			get { return OriginalTableView != this; }
		}

		/// <summary>
		/// Whether the grid's client script works on this table (row selection).
		/// </summary>
		public bool ShouldRenderClient
		{
			get { return Visible && OwnerGrid.ClientSettings.AllowRowSelect; }
		}

		#endregion

		#region settings

		private bool GetBool(string key, bool defaultValue)
		{
			return ViewState[key] == null ? defaultValue : (bool)ViewState[key];
		}

		public bool AllowSorting
		{
			get { return GetBool("AllowSorting", false); }
			set { ViewState["AllowSorting"] = value; }
		}

		/// <summary>
		/// Sorting by a column then keeps the sorts by the other columns.
		/// </summary>
		public bool AllowMultiColumnSorting
		{
			get { return GetBool("AllowMultiColumnSorting", false); }
			set { ViewState["AllowMultiColumnSorting"] = value; }
		}

		public bool AllowPaging
		{
			get { return GetBool("AllowPaging", false); }
			set { ViewState["AllowPaging"] = value; }
		}

		/// <summary>
		/// Kept for the designer: the run time pages the rows it is given.
		/// </summary>
		public bool AllowCustomPaging
		{
			get { return GetBool("AllowCustomPaging", false); }
			set { ViewState["AllowCustomPaging"] = value; }
		}

		/// <summary>
		/// Kept for the designer: the run time renders no filter row.
		/// </summary>
		public bool AllowFilteringByColumn
		{
			get { return GetBool("AllowFilteringByColumn", false); }
			set { ViewState["AllowFilteringByColumn"] = value; }
		}

		/// <summary>
		/// Besides Columns, a column for each bindable field of the first row (or one for the
		/// rows themselves when they are plain values).
		/// </summary>
		public bool AutoGenerateColumns
		{
			get { return GetBool("AutoGenerateColumns", true); }
			set { ViewState["AutoGenerateColumns"] = value; }
		}

		public bool ShowHeader
		{
			get { return GetBool("ShowHeader", true); }
			set { ViewState["ShowHeader"] = value; }
		}

		public bool ShowFooter
		{
			get { return GetBool("ShowFooter", false); }
			set { ViewState["ShowFooter"] = value; }
		}

		public int PageSize
		{
			get { return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		/// <summary>
		/// Pages of the last binding: at least 1, and 1 without paging.
		/// </summary>
		public int PageCount
		{
			get { return pageCount; }
		}

		/// <summary>
		/// The table of a DataSet the rows come from.
		/// </summary>
		public string DataMember
		{
			get { return (string)ViewState["DataMember"] ?? String.Empty; }
			set { ViewState["DataMember"] = value; }
		}

		[TypeConverter(typeof(StringArrayConverter))]
		public string[] DataKeyNames
		{
			get { return (string[])ViewState["DataKeyNames"] ?? new string[0]; }
			set { ViewState["DataKeyNames"] = value; }
		}

		protected override Style CreateControlStyle()
		{
			return new TableStyle(ViewState);
		}

		public GridLines GridLines
		{
			get { return ((TableStyle)ControlStyle).GridLines; }
			set { ((TableStyle)ControlStyle).GridLines = value; }
		}

		public int CellPadding
		{
			get { return ((TableStyle)ControlStyle).CellPadding; }
			set { ((TableStyle)ControlStyle).CellPadding = value; }
		}

		public int CellSpacing
		{
			get { return ((TableStyle)ControlStyle).CellSpacing; }
			set { ((TableStyle)ControlStyle).CellSpacing = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridColumnCollection Columns
		{
			get
			{
				if (columns == null)
				{
					columns = new GridColumnCollection(this);
					stateManager.AddManager(columns, "_col");
				}
				return columns;
			}
		}

		private TableItemStyle GetStyle(ref TableItemStyle style, string key)
		{
			if (style == null)
			{
				style = new TableItemStyle();
				stateManager.AddManager(style, key);
			}
			return style;
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle HeaderStyle
		{
			get { return GetStyle(ref headerStyle, "_hs"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle ItemStyle
		{
			get { return GetStyle(ref itemStyle, "_is"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle AlternatingItemStyle
		{
			get { return GetStyle(ref alternatingItemStyle, "_ais"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle SelectedItemStyle
		{
			get { return GetStyle(ref selectedItemStyle, "_sis"); }
		}

		/// <summary>
		/// Kept for the designer: the run time has no edit mode.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle EditItemStyle
		{
			get { return GetStyle(ref editItemStyle, "_eis"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle FooterStyle
		{
			get { return GetStyle(ref footerStyle, "_fs"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle GroupHeaderItemStyle
		{
			get { return GetStyle(ref groupHeaderItemStyle, "_ghs"); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridPagerStyle PagerStyle
		{
			get
			{
				if (pagerStyle == null)
				{
					pagerStyle = new GridPagerStyle();
					stateManager.AddManager(pagerStyle, "_ps");
				}
				return pagerStyle;
			}
		}

		public List<GridGroupByExpression> GroupByExpressions
		{
			get { return groupByExpressions; }
		}

		/// <summary>
		/// Field names to sort by, in order; " DESC" after a name sorts it descending.
		/// </summary>
		public string[] SortExpressions
		{
			get { return (string[])ViewState["_sort"] ?? new string[0]; }
		}

		#endregion

		#region view state

		protected override void TrackViewState()
		{
			base.TrackViewState();
			stateManager.TrackViewState();
		}

		protected override object SaveViewState()
		{
			if (groupByExpressions.Count > 0 || ViewState["_grp"] != null)
			{
				string[] groups = new string[groupByExpressions.Count * 2];
				for (int i = 0; i < groupByExpressions.Count; i++)
				{
					groups[2 * i] = groupByExpressions[i].FieldName;
					groups[2 * i + 1] = groupByExpressions[i].HeaderText;
				}
				ViewState["_grp"] = groups;
			}
			object baseState = base.SaveViewState();
			object managedState = stateManager.SaveViewState();
			return (baseState == null && managedState == null) ? null : new Pair(baseState, managedState);
		}

		protected override void LoadViewState(object savedState)
		{
			Pair pair = (Pair)savedState;
			if (pair == null)
			{
				return;
			}
			base.LoadViewState(pair.First);
			stateManager.LoadViewState(pair.Second);
			string[] groups = (string[])ViewState["_grp"];
			groupByExpressions.Clear();
			for (int i = 0; groups != null && i < groups.Length; i += 2)
			{
				groupByExpressions.Add(new GridGroupByExpression(groups[i], groups[i + 1]));
			}
		}

		#endregion

		#region binding

		/// <summary>
		/// Takes the rows of the grid's DataSource: a list, a DataTable or DataView, or the table
		/// of a DataSet that DataMember names (the first one without it).
		/// </summary>
		public void ObtainDataSource(GridRebindReason rebindReason)
		{
			dataRows = new ArrayList();
			object source = OwnerGrid.DataSource;
			IListSource listSource = source as IListSource;
			if (listSource != null)
			{
				IList list = listSource.GetList();
				source = list;
				if (listSource.ContainsListCollection)
				{
					PropertyDescriptorCollection members = ((ITypedList)list).GetItemProperties(new PropertyDescriptor[0]);
					PropertyDescriptor member = DataMember.Length > 0 ? members.Find(DataMember, true) : members[0];
					source = member.GetValue(list[0]);
				}
			}
			IEnumerable rows = source as IEnumerable;
			if (rows != null)
			{
				foreach (object row in rows)
				{
					dataRows.Add(row);
				}
			}
		}

		public void Rebind()
		{
			ObtainDataSource(GridRebindReason.ExplicitRebind);
			BindAllInHierarchyLevel();
		}

		public void BindAllInHierarchyLevel()
		{
			if (dataRows == null)
			{
				ObtainDataSource(GridRebindReason.ExplicitRebind);
			}
			Controls.Clear();
			items.Clear();
			gridTable = new GridTable();
			gridTable.EnableViewState = false;
			Controls.Add(gridTable);

			object[] rows = dataRows.ToArray();
			List<string> order = new List<string>();
			foreach (GridGroupByExpression groupBy in groupByExpressions)
			{
				order.Add(groupBy.FieldName);
			}
			order.AddRange(SortExpressions);
			SortRows(rows, order);
			renderColumns = MakeRenderColumns(rows);

			int first = 0;
			int last = rows.Length;
			pageCount = 1;
			if (AllowPaging)
			{
				pageCount = Math.Max(1, (rows.Length + PageSize - 1) / PageSize);
				CurrentPageIndex = Math.Max(0, Math.Min(CurrentPageIndex, pageCount - 1));
				first = CurrentPageIndex * PageSize;
				last = Math.Min(rows.Length, first + PageSize);
			}

			if (ShowHeader)
			{
				AddItem(new GridItem(this, GridItemType.Header, -1, null));
			}
			int levels = groupByExpressions.Count;
			object[] groupValues = new object[levels];
			GridGroupHeaderItem[] headers = new GridGroupHeaderItem[levels];
			for (int i = first; i < last; i++)
			{
				// A change at one level starts a new group at every level under it.
				bool newGroup = (i == first);
				for (int level = 0; level < levels; level++)
				{
					object value = GridColumn.Eval(rows[i], groupByExpressions[level].FieldName);
					if (newGroup || !Object.Equals(value, groupValues[level]))
					{
						newGroup = true;
						groupValues[level] = value;
						headers[level] = new GridGroupHeaderItem(this);
						TableCell cell = new TableCell();
						cell.ColumnSpan = renderColumns.Length;
						cell.Text = groupByExpressions[level].HeaderText + ": " + HttpUtility.HtmlEncode(Convert.ToString(value));
						headers[level].Cells.Add(cell);
						AddRow(headers[level]);
						if (level > 0)
						{
							headers[level - 1].GroupItems.Add(headers[level]);
						}
					}
				}
				GridDataItem item = new GridDataItem(this, (i - first) % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem, i - first, rows[i]);
				AddItem(item);
				items.Add(item);
				if (levels > 0)
				{
					headers[levels - 1].GroupItems.Add(item);
				}
			}
			if (ShowFooter)
			{
				AddItem(new GridItem(this, GridItemType.Footer, -1, null));
			}
			if (AllowPaging)
			{
				GridItem pager = new GridItem(this, GridItemType.Pager, -1, null);
				TableCell cell = new TableCell();
				cell.ColumnSpan = renderColumns.Length;
				cell.Text = PagerLinks();
				pager.Cells.Add(cell);
				AddRow(pager);
			}
			foreach (GridDataItem item in items)
			{
				item.DataBind();
			}
		}

		/// <summary>
		/// Sorts by the fields in order (a stable sort): nulls first, then by the values'
		/// own order, or by their text when they are not comparable.
		/// </summary>
		private static void SortRows(object[] rows, List<string> order)
		{
			if (order.Count == 0)
			{
				return;
			}
			int[] positions = new int[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				positions[i] = i;
			}
			object[] sorted = (object[])rows.Clone();
			Array.Sort(positions, delegate(int a, int b)
			{
				foreach (string expression in order)
				{
					bool descending = expression.EndsWith(" DESC");
					string field = descending ? expression.Substring(0, expression.Length - 5) : expression;
					int result = Compare(GridColumn.Eval(sorted[a], field), GridColumn.Eval(sorted[b], field));
					if (result != 0)
					{
						return descending ? -result : result;
					}
				}
				return a.CompareTo(b);
			});
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = sorted[positions[i]];
			}
		}

		private static int Compare(object x, object y)
		{
			bool xNull = x == null || x is DBNull;
			bool yNull = y == null || y is DBNull;
			if (xNull || yNull)
			{
				return (xNull ? 0 : 1) - (yNull ? 0 : 1);
			}
			if (x is IComparable && x.GetType() == y.GetType())
			{
				return ((IComparable)x).CompareTo(y);
			}
			return String.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
		}

		private GridColumn[] MakeRenderColumns(object[] rows)
		{
			List<GridColumn> all = new List<GridColumn>();
			foreach (GridColumn column in Columns)
			{
				all.Add(column);
			}
			if (AutoGenerateColumns && rows.Length > 0)
			{
				if (BaseDataList.IsBindableType(rows[0].GetType()))
				{
					all.Add(AutoColumn(String.Empty));
				}
				else
				{
					foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(rows[0]))
					{
						if (BaseDataList.IsBindableType(property.PropertyType))
						{
							all.Add(AutoColumn(property.Name));
						}
					}
				}
			}
			GridColumn[] result = all.ToArray();
			int[] columnOrder = (int[])ViewState["_order"];
			if (columnOrder != null && columnOrder.Length == result.Length)
			{
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = all[columnOrder[i]];
				}
			}
			return result;
		}

		private GridColumn AutoColumn(string field)
		{
			GridBoundColumn column = new GridBoundColumn();
			column.DataField = field;
			column.HeaderText = field;
			column.SetOwner(this);
			return column;
		}

		private void AddItem(GridItem item)
		{
			foreach (GridColumn column in renderColumns)
			{
				TableCell cell = item.ItemType == GridItemType.Header ? new TableHeaderCell() : new TableCell();
				column.InitializeCell(cell, item);
				item.Cells.Add(cell);
			}
			AddRow(item);
		}

		private void AddRow(GridItem item)
		{
			// Fixed ids, so that the controls in the cells keep their names from one binding to
			// the next.
			item.ID = "i" + gridTable.Rows.Count;
			gridTable.Rows.Add(item);
		}

		private string PagerLinks()
		{
			if (Page == null)
			{
				return String.Empty;
			}
			StringBuilder links = new StringBuilder();
			if (CurrentPageIndex > 0)
			{
				links.Append(PagerLink("PrevPage", "&lt;"));
			}
			for (int page = 1; page <= pageCount; page++)
			{
				links.Append(page == CurrentPageIndex + 1 ? page + " " : PagerLink("Page:" + page, page.ToString()));
			}
			if (CurrentPageIndex < pageCount - 1)
			{
				links.Append(PagerLink("NextPage", "&gt;"));
			}
			return links.ToString();
		}

		private string PagerLink(string argument, string text)
		{
			return "<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(OwnerGrid, argument) + "\">" + text + "</a> ";
		}

		#endregion

		#region items and commands

		/// <summary>
		/// The data items of the page shown.
		/// </summary>
		public List<GridDataItem> Items
		{
			get { return items; }
		}

		public GridItem[] GetItems(GridItemType itemType)
		{
			List<GridItem> found = new List<GridItem>();
			if (gridTable != null)
			{
				foreach (GridItem item in gridTable.Rows)
				{
					if (item.ItemType == itemType)
					{
						found.Add(item);
					}
				}
			}
			return found.ToArray();
		}

		public GridTable GetGridTable()
		{
			return gridTable;
		}

		/// <summary>
		/// The columns in the order shown, auto-generated ones included.
		/// </summary>
		public GridColumn[] RenderColumns
		{
			get { return renderColumns; }
		}

		/// <summary>
		/// Swaps two columns, given by their positions among RenderColumns.
		/// </summary>
		public void SwapColumns(string columnIndex1, string columnIndex2)
		{
			int[] columnOrder = (int[])ViewState["_order"];
			if (columnOrder == null || columnOrder.Length != renderColumns.Length)
			{
				columnOrder = new int[renderColumns.Length];
				for (int i = 0; i < columnOrder.Length; i++)
				{
					columnOrder[i] = i;
				}
			}
			int index1 = int.Parse(columnIndex1);
			int index2 = int.Parse(columnIndex2);
			int swapped = columnOrder[index1];
			columnOrder[index1] = columnOrder[index2];
			columnOrder[index2] = swapped;
			ViewState["_order"] = columnOrder;
			BindAllInHierarchyLevel();
		}

		/// <summary>
		/// Sorts by the field: ascending, then descending, then not at all. Without multi-column
		/// sorting the other sorts are dropped.
		/// </summary>
		public void Sort(string expression)
		{
			string next = expression;
			List<string> sorts = new List<string>();
			foreach (string sort in SortExpressions)
			{
				if (sort == expression)
				{
					next = expression + " DESC";
				}
				else if (sort == expression + " DESC")
				{
					next = null;
				}
				else if (AllowMultiColumnSorting)
				{
					sorts.Add(sort);
				}
			}
			if (next != null)
			{
				sorts.Add(next);
			}
			ViewState["_sort"] = sorts.ToArray();
			BindAllInHierarchyLevel();
		}

		/// <summary>
		/// A command fired on an item (item is null for the grid's own header and pager links):
		/// the grid's ItemCommand, then Page (1-based page number), Sort (field) or Select.
		/// </summary>
		internal void HandleCommand(GridItem item, string commandName, object commandArgument)
		{
			OwnerGrid.CallOnItemCommand(item, new CommandEventArgs(commandName, commandArgument));
			switch (commandName)
			{
				case "Page":
					CurrentPageIndex = Math.Max(0, int.Parse(commandArgument.ToString()) - 1);
					BindAllInHierarchyLevel();
					break;
				case "Sort":
					Sort(commandArgument.ToString());
					break;
				case "Select":
					if (item is GridDataItem)
					{
						OwnerGrid.SelectedIndexes.Clear();
						((GridDataItem)item).Selected = true;
						OwnerGrid.CallOnSelectedIndexChanged(EventArgs.Empty);
					}
					break;
			}
		}

		public void ExportToExcel(string fileName)
		{
			Export(fileName + ".xls", "application/vnd.ms-excel");
		}

		public void ExportToWord(string fileName)
		{
			Export(fileName + ".doc", "application/msword");
		}

		/// <summary>
		/// Sends the table alone as an attachment the office program opens, and ends the request.
		/// </summary>
		private void Export(string fileName, string contentType)
		{
			StringWriter text = new StringWriter();
			RenderControl(new HtmlTextWriter(text));
			HttpResponse response = Page.Response;
			response.Clear();
			response.ContentType = contentType;
			response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
			response.Write(text.ToString());
			response.End();
		}

		#endregion

		/// <summary>
		/// Renders the GridTable with this view's id and style, each row with the style of its
		/// type (a selected item with SelectedItemStyle over it), hidden columns' cells as
		/// display:none, and the client's row selection on the items when the grid allows it.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (gridTable == null)
			{
				return;
			}
			gridTable.ApplyStyle(ControlStyle);
			gridTable.Attributes["id"] = ClientID;
			foreach (GridItem item in gridTable.Rows)
			{
				switch (item.ItemType)
				{
					case GridItemType.Header: item.ApplyStyle(HeaderStyle); break;
					case GridItemType.Item: item.ApplyStyle(ItemStyle); break;
					case GridItemType.AlternatingItem: item.ApplyStyle(ItemStyle); item.ApplyStyle(AlternatingItemStyle); break;
					case GridItemType.GroupHeader: item.ApplyStyle(GroupHeaderItemStyle); break;
					case GridItemType.Footer: item.ApplyStyle(FooterStyle); break;
					case GridItemType.Pager: item.ApplyStyle(PagerStyle); break;
				}
				if (item is GridDataItem && ((GridDataItem)item).Selected)
				{
					item.ApplyStyle(SelectedItemStyle);
				}
				if (item is GridDataItem && ShouldRenderClient)
				{
					item.Attributes["onclick"] = "LanreVanSelectRow('" + OwnerGrid.ClientID + "', this)";
				}
				if (item.ItemType <= GridItemType.AlternatingItem || item.ItemType == GridItemType.Footer)
				{
					for (int i = 0; i < renderColumns.Length; i++)
					{
						if (item.ItemType == GridItemType.Header)
						{
							item.Cells[i].ApplyStyle(renderColumns[i].HeaderStyle);
						}
						if (!renderColumns[i].Display)
						{
							item.Cells[i].Style["display"] = "none";
						}
					}
				}
			}
			gridTable.RenderControl(writer);
		}
	}
}
