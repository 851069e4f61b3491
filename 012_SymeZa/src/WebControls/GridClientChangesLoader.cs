/*
 * Applies changes that a grid's client script recorded in the browser to the server-side grid
 * after a postback, then handles next-page and previous-page requests. LoadChanges reads one
 * posted field, keyed by the owner's ClientID plus "PostDataValue". That field holds
 * semicolon-terminated entries whose first comma-separated field names the action.
 * GetCollectedActionsByType keeps only the entries for the current action and strips that name,
 * and a switch hands the result to the matching Load method. For per-table changes, each Load
 * method splits its entries into fields and starts a recursive search at the master table view,
 * walking nested detail tables until it reaches the view whose ClientID matches the entry.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
	internal class GridClientChangesLoader
	{
		/// <summary>
		/// The grid whose properties, columns and rows these methods change; every search for a
		/// table view starts from its MasterTableView.
		/// </summary>
		private LanreVan owner;

		internal GridClientChangesLoader(LanreVan owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// argument names one action type and is used twice: to pick out the matching posted
		/// entries, and to detect the NextPage and PrevPage requests, which need no posted entries.
		/// </summary>
		internal void LoadChanges(string argument, NameValueCollection collection)
		{
			string actionTypes;
			// For example, with argument "HidedColumns" and a posted value
			// "HidedColumns,G_ctl01,3;ResizedGrid,600px;" this yields "G_ctl01,3;". It yields an
			// empty string when no entry matches or the posted field is missing.
			actionTypes = GetCollectedActionsByType(argument, collection[this.owner.ClientID + "PostDataValue"]);
			// An empty result skips the switch, so every Load method below receives a non-empty
			// string that ends in ";".
			if(actionTypes != "")
			{
				switch(argument)
				{
					case "ResizedGrid":
						LoadResizedGrid(actionTypes);
						break;
					case "ResizedGridHeight":
						LoadResizedGridHeight(actionTypes);
						break;
					case "ResizedScrollArea":
						LoadResizedScrollArea(actionTypes);
						break;
					case "ScrollBarWidth":
						LoadScrollBarWidth(actionTypes);
						break;
					case "ResizedColumns":
						LoadResizedColumns(actionTypes);
						break;
					case "HidedColumns":
						LoadHidedColumns(actionTypes);
						break;
					case "ShowedColumns":
						LoadShowedColumns(actionTypes);
						break;
					case "HidedRows":
						LoadHidedRows(actionTypes);
						break;
					case "ShowedRows":
						LoadShowedRows(actionTypes);
						break;
					case "ExpandedRows":
						LoadExpandedRows(actionTypes);
						break;
					case "CollapsedRows":
						LoadCollapsedRows(actionTypes);
						break;
					case "ExpandedGroupRows":
						LoadExpandedGroupRows(actionTypes);
						break;
					case "CollapsedGroupRows":
						LoadCollapsedGroupRows(actionTypes);
						break;
					case "ResizedRows":
						LoadResizedRows(actionTypes);
						break;
					case "ResizedControl":
						// Resizing of table views is applied only when the master table view
						// renders on the client; otherwise the posted entries are ignored.
						if (!this.owner.MasterTableView.ShouldRenderClient) { break; }
						LoadResizedControl(actionTypes);
						break;
					case "ScrolledControl":
						LoadScrolledControl(actionTypes);
						break;
					case "AJAXScrolledControl":
						LoadAJAXScrolledControl(actionTypes);
						break;
					case "ReorderedColumns":
						LoadReorderedColumns(actionTypes);
						break;
					case "GroupByColumn":
						LoadGroupedColumns(actionTypes);
						break;
					case "UnGroupByExpression":
						LoadUnGroupByExpression(actionTypes);
						break;
					case "ReorderGroupByExpression":
						LoadReorderGroupByExpression(actionTypes);
						break;
					case "SelectedRows":
						LoadSelectedRows(actionTypes);
						break;
					case "ExportToExcel":
						LoadExportToExcel(actionTypes);
						break;
					case "ExportToWord":
						LoadExportToWord(actionTypes);
						break;
					default:
						break;
				}
			}

			// Runs even when no posted entries matched, because the paging arguments come without
			// data.
			if (argument != null && argument != "")
			{
				switch(argument)
				{
					case "NextPage":
						// The last page's index is PageCount - 1: a next page request there stays on it.
						if (this.owner.CurrentPageIndex < this.owner.PageCount - 1)
						{
							this.owner.CurrentPageIndex = this.owner.CurrentPageIndex + 1;
							this.owner.Rebind();
						}
						break;
					// Index 0 is the first page, so a previous-page request there changes nothing
					// and skips the rebind.
					case "PrevPage":
						if (this.owner.CurrentPageIndex > 0)
						{
							this.owner.CurrentPageIndex = this.owner.CurrentPageIndex - 1;
							this.owner.Rebind();
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Each entry is "tableViewClientID,fileName". The trailing ";" is cut first so that Split
		/// does not yield an empty last entry, whose missing fields would make items[1] throw.
		/// </summary>
		protected void LoadExportToWord(string tables)
		{
			tables = tables.Remove(tables.Length - 1, 1);
			foreach(string singleTable in tables.Split(';'))
			{
				string[] items = singleTable.Split(',');
				string controlId = items[0];
				string fileName = items[1];

				GridTableView currTableView = this.owner.MasterTableView;
				ExecuteExportToWord(currTableView, controlId, fileName);
			}
		}

		/// <summary>
		/// Depth-first search: a table view whose ClientID matches is exported and its own children
		/// are not visited; otherwise every nested table view under each data item with child items
		/// is searched. A match ends only its own branch, so sibling branches are still visited;
		/// when no view matches, nothing is exported.
		/// </summary>
		private void ExecuteExportToWord(GridTableView currTableView, string controlId, string fileName)
		{
			if(currTableView.ClientID == controlId)
			{
				currTableView.ExportToWord(fileName);
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						ExecuteExportToWord(tableView, controlId, fileName);
					}
				}
			}
		}

		/// <summary>
		/// Uses the same "tableViewClientID,fileName" entry format and the same search as the Word
		/// export, but calls ExportToExcel on the matching table view.
		/// </summary>
		protected void LoadExportToExcel(string tables)
		{
			tables = tables.Remove(tables.Length - 1, 1);
			foreach(string singleTable in tables.Split(';'))
			{
				string[] items = singleTable.Split(',');
				string controlId = items[0];
				string fileName = items[1];

				GridTableView currTableView = this.owner.MasterTableView;
				ExecuteExportToExcel(currTableView, controlId, fileName);
			}
		}

		private void ExecuteExportToExcel(GridTableView currTableView, string controlId, string fileName)
		{
			if(currTableView.ClientID == controlId)
			{
				currTableView.ExportToExcel(fileName);
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						ExecuteExportToExcel(tableView, controlId, fileName);
					}
				}
			}
		}


		/// <summary>
		/// Each entry is "expression,newIndex". Both fields go to the owner's group panel as
		/// strings, and entries are applied in posted order.
		/// </summary>
		protected void LoadReorderGroupByExpression(string unGroupExpressions)
		{
			unGroupExpressions = unGroupExpressions.Remove(unGroupExpressions.Length - 1, 1);
			foreach(string singleExpression in unGroupExpressions.Split(';'))
			{
				string[] items = singleExpression.Split(',');
				string expression = items[0];
				string newIndex = items[1];

				this.owner.GroupPanel.Swap(expression, newIndex);
			}
		}


		/// <summary>
		/// Each entry's first field is an expression to ungroup on the owner's group panel; any
		/// further fields are ignored.
		/// </summary>
		protected void LoadUnGroupByExpression(string unGroupExpressions)
		{
			unGroupExpressions = unGroupExpressions.Remove(unGroupExpressions.Length - 1, 1);
			foreach(string unGroupExpression in unGroupExpressions.Split(';'))
			{
				string[] items = unGroupExpression.Split(',');
				string expression = items[0];
				this.owner.GroupPanel.Ungroup(expression);
			}
		}

		/// <summary>
		/// Entries are "controlId,scrollTop,scrollLeft". The control id is not used, and because
		/// every entry writes the same two scrolling settings, the last entry's values win.
		/// </summary>
		protected void LoadScrolledControl(string scrolledControls)
		{
			scrolledControls = scrolledControls.Remove(scrolledControls.Length - 1, 1);
			foreach(string controlScrollTop in scrolledControls.Split(';'))
			{
				string[] items = controlScrollTop.Split(',');
				string ScrollTop = items[1];
				string ScrollLeft = items[2];

				this.owner.ClientSettings.Scrolling.ScrollTop = ScrollTop;
				this.owner.ClientSettings.Scrolling.ScrollLeft = ScrollLeft;
			}
		}

		/// <summary>
		/// Expects a single entry "scrollLeft,scrollTop,ajaxScrollTop,pageIndex" with no control
		/// id; the scroll values are stored as strings before paging.
		/// </summary>
		protected void LoadAJAXScrolledControl(string scrolledControl)
		{
			scrolledControl = scrolledControl.Remove(scrolledControl.Length - 1, 1);
			
			string[] items = scrolledControl.Split(',');

			string ScrollLeft = items[0];
			string ScrollTop = items[1];
			string AJAXScrollTop = items[2];
			int pageIndex = int.Parse(items[3]);

			this.owner.ClientSettings.Scrolling.ScrollTop = ScrollTop;
			this.owner.ClientSettings.Scrolling.ScrollLeft = ScrollLeft;
			this.owner.ClientSettings.Scrolling.AJAXScrollTop = AJAXScrollTop;
			
			// Fires a command event named "Page" from the first pager item of the master table
			// view, so at least one pager item must exist. The argument is pageIndex + 1, so a
			// posted index of 2 is sent as "3".
			this.owner.MasterTableView.GetItems(GridItemType.Pager)[0].FireCommandEvent("Page", (pageIndex + 1).ToString());
		}

		/// <summary>
		/// For example, "300px;" becomes "300", which Unit.Parse reads as 300 pixels. A value
		/// without "px" leaves the scroll width unchanged.
		/// </summary>
		protected void LoadResizedScrollArea(string resizedScrollArea)
		{
			if(resizedScrollArea.IndexOf("px") != -1)
			{
				this.owner.ClientSettings.Scrolling.ScrollWidth = Unit.Parse(resizedScrollArea.Replace("px;", ""));
			}
		}

		/// <summary>
		/// A width set in percent is kept as it is, so a client resize does not replace a relative
		/// width with a fixed one. The value is expected as one entry such as "600px;", from which
		/// the ";" is removed before parsing.
		/// </summary>
		protected void LoadResizedGrid(string resizedGrid)
		{
			if(this.owner.Width.ToString().IndexOf("%") == -1)
			{
				this.owner.Width = (Unit.Parse(resizedGrid.Replace(";", "")));	
			}
		}

		/// <summary>
		/// Applies the same rule as LoadResizedGrid to the grid's height: a percent height is left
		/// unchanged.
		/// </summary>
		protected void LoadResizedGridHeight(string resizedGrid)
		{
			if(this.owner.Height.ToString().IndexOf("%") == -1)
			{
				this.owner.Height = (Unit.Parse(resizedGrid.Replace(";", "")));	
			}
		}
		
		/// <summary>
		/// Unlike width and height, this has no percent check; the ";" is removed and the rest is
		/// parsed, so "17px;" gives 17 pixels.
		/// </summary>
		protected void LoadScrollBarWidth(string scrollBarWidth)
		{
			this.owner.ClientSettings.Scrolling.ScrollBarWidth = (Unit.Parse(scrollBarWidth.Replace(";", "")));
		}
 
		/// <summary>
		/// Entries are "controlId,width" with an optional third field, the scroll width. That third
		/// field is read only for a header id, and only while the grid's width is not in percent.
		/// </summary>
		protected void LoadResizedControl(string resizedControls)
		{
			resizedControls = resizedControls.Remove(resizedControls.Length - 1, 1);
			foreach(string singleControl in resizedControls.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				Unit newWidth = Unit.Parse(items[1]);

				// An id containing the master table view's ClientID followed by "_Header" marks
				// the header. Its width goes to the master table view and, when the grid's width
				// is fixed, to the scroll area too.
				if(controlId.IndexOf(this.owner.MasterTableView.ClientID + "_Header") != -1)
				{
					this.owner.MasterTableView.Width = newWidth;
					
					if(this.owner.Width.ToString().IndexOf("%") == -1)
					{
						this.owner.ClientSettings.Scrolling.ScrollWidth = Unit.Parse(items[2]);
					}
				}
				else
				{
					// Without scrolling, the grid's own width follows the resize; with scrolling,
					// only the table view width changes, so the scroll area keeps its size.
					if(!this.owner.ClientSettings.Scrolling.AllowScroll)
					{
						this.owner.Width = newWidth;
					}
					this.owner.MasterTableView.Width = newWidth;
				}

				// Runs for both header and non-header ids; when the id names a table view, that
				// view's width is set as well.
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateResizedControls(currTableView, controlId, newWidth);
			}
		}

		/// <summary>
		/// Uses the same recursive search as the export methods. On a match the view's width
		/// changes, and when scrolling is off, so does the width of the grid that owns it.
		/// </summary>
		private void UpdateResizedControls(GridTableView currTableView, string controlId, Unit newWidth)
		{
			if(currTableView.ClientID == controlId)
			{
				if(!this.owner.ClientSettings.Scrolling.AllowScroll)
				{
					currTableView.OwnerGrid.Width = newWidth;
				}
				currTableView.Width = newWidth;
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
							UpdateResizedControls(tableView, controlId, newWidth);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,columnIndex", where the index points into the matching
		/// view's RenderColumns.
		/// </summary>
		protected void LoadGroupedColumns(string groupedColumns)
		{
			groupedColumns = groupedColumns.Remove(groupedColumns.Length - 1, 1);
			foreach(string singleGroup in groupedColumns.Split(';'))
			{
				string[] items = singleGroup.Split(',');
				string controlId = items[0];
				int colIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateGroupedColumns(currTableView, controlId, colIndex);
			}
		}

		private void UpdateGroupedColumns(GridTableView currTableView, string controlId, int colIndex)
		{
			if(currTableView.ClientID == controlId)
			{
				// A column that is not groupable is ignored without raising the event.
				if(!currTableView.RenderColumns[colIndex].Groupable)
				{
					return;
				}

				if(!currTableView.RenderColumns[colIndex].Groupable)
				{
					return;
				}

				GridGroupByExpression expression = new GridGroupByExpression(currTableView.RenderColumns[colIndex]);
				GridGroupsChangingEventArgs e = new GridGroupsChangingEventArgs(currTableView, expression, GridGroupsChangingAction.Group);
				// Handlers can cancel the grouping or replace the expression, so the expression is
				// read back from the event arguments after the call.
				this.owner.CallOnGroupsChanging(e);
				
				if(e.Canceled)
				{
					return;
				}
				
				expression = e.Expression;
				// A cloned view, such as a detail table, adds DetailTableBinding to the reason
				// passed to ObtainDataSource.
				GridRebindReason rebindReason = GridRebindReason.PostBackEvent;
				if(currTableView.IsClone)
				{
					rebindReason = rebindReason | GridRebindReason.DetailTableBinding;
				}
				// The data source is obtained before the expression is added, and the hierarchy
				// level is bound afterwards, so binding uses the new grouping.
				currTableView.ObtainDataSource(rebindReason);
				
				currTableView.GroupByExpressions.Add(expression);
				currTableView.BindAllInHierarchyLevel();

				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateGroupedColumns(tableView, controlId, colIndex);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,rowIndex,height"; for example, "G_ctl01,2,40px" sets the
		/// third row of that view's table to 40 pixels.
		/// </summary>
		protected void LoadResizedRows(string resizedRows)
		{
			resizedRows = resizedRows.Remove(resizedRows.Length - 1, 1);
			string[] singleControls = resizedRows.Split(';');
			foreach(string singleControl in singleControls)
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				Unit rowHeight = Unit.Parse(items[2]);

				GridTableView currTableView = this.owner.MasterTableView;
				UpdateRowHeights(currTableView, controlId, rowHeight, rowIndex);
			}
		}

		private void UpdateRowHeights(GridTableView currTableView, string controlId, Unit rowHeight, int rowIndex)
		{
			if(currTableView.ClientID == controlId)
			{
				// rowIndex indexes the rows of the rendered table returned by GetGridTable, not
				// the data items, so header and other rows count too.
				GridTable gridTable = currTableView.GetGridTable();
				gridTable.Rows[rowIndex].Height = rowHeight;
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateRowHeights(tableView, controlId, rowHeight, rowIndex);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,columnIndex,width"; for example, "G_ctl01,1,120px" makes
		/// the second render column 120 pixels wide.
		/// </summary>
		protected void LoadResizedColumns(string resizedColumns)
		{
			resizedColumns = resizedColumns.Remove(resizedColumns.Length - 1, 1);
			foreach(string singleControl in resizedColumns.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int colIndex = int.Parse(items[1]);
				Unit colWidth = Unit.Parse(items[2]);

				GridTableView currTableView = this.owner.MasterTableView;
				UpdateColumnWidths(currTableView, controlId, colWidth, colIndex);
			}
		}

		private void UpdateColumnWidths(GridTableView currTableView, string controlId, Unit colWidth, int colIndex)
		{
			if(currTableView.ClientID == controlId)
			{
				// The width is set on both this view's column and the matching column of its
				// OriginalTableView, so the original view keeps the change too.
				currTableView.RenderColumns[colIndex].HeaderStyle.Width = colWidth;
				currTableView.OriginalTableView.RenderColumns[colIndex].HeaderStyle.Width = colWidth;
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateColumnWidths(tableView, controlId, colWidth, colIndex);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,columnIndex"; the column is hidden by setting Display to
		/// false.
		/// </summary>
		protected void LoadHidedColumns(string hidedColumns)
		{
			hidedColumns = hidedColumns.Remove(hidedColumns.Length - 1, 1);
			foreach(string singleControl in hidedColumns.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int colIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateColumnDislpay(currTableView, controlId, colIndex, false);
			}
		}

		/// <summary>
		/// Uses the same entry format as LoadHidedColumns, but sets Display to true.
		/// </summary>
		protected void LoadShowedColumns(string showedColumns)
		{
			showedColumns = showedColumns.Remove(showedColumns.Length - 1, 1);
			foreach(string singleControl in showedColumns.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int colIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateColumnDislpay(currTableView, controlId, colIndex, true);
			}
		}

		private void UpdateColumnDislpay(GridTableView currTableView, string controlId, int colIndex, bool display)
		{
			if(currTableView.ClientID == controlId)
			{
				// Only the OriginalTableView's column changes.
				currTableView.OriginalTableView.RenderColumns[colIndex].Display = display;
				return;
			}
	
			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateColumnDislpay(tableView, controlId, colIndex, display);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,rowIndex", where rowIndex indexes the rendered table's
		/// rows; that row's Display becomes false.
		/// </summary>
		protected void LoadHidedRows(string hidedRows)
		{
			hidedRows = hidedRows.Remove(hidedRows.Length - 1, 1);
			foreach(string singleControl in hidedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateRowDislpay(currTableView, controlId, rowIndex, false);
			}
		}

		/// <summary>
		/// Uses the same format as LoadHidedRows, but Display becomes true.
		/// </summary>
		protected void LoadShowedRows(string showedRows)
		{
			showedRows = showedRows.Remove(showedRows.Length - 1, 1);
			foreach(string singleControl in showedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateRowDislpay(currTableView, controlId, rowIndex, true);
			}
		}

		private void UpdateRowDislpay(GridTableView currTableView, string controlId, int rowIndex, bool display)
		{
			if(currTableView.ClientID == controlId)
			{
				TableRow tableRow = currTableView.GetGridTable().Rows[rowIndex];
				
				// Rows that are not data items, such as header or group rows, are left unchanged.
				if (tableRow is GridDataItem)
				{
					(tableRow as GridDataItem).Display = display;
					return;
				}
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateRowDislpay(tableView, controlId, rowIndex, display);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,rowIndex"; the data item at that table row is collapsed.
		/// </summary>
		protected void LoadCollapsedRows(string collapsedRows)
		{
			collapsedRows = collapsedRows.Remove(collapsedRows.Length - 1, 1);
			foreach(string singleControl in collapsedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateRowExpandState(currTableView, controlId, rowIndex, false);
			}
		}

		protected void LoadExpandedRows(string expandedRows)
		{
			expandedRows = expandedRows.Remove(expandedRows.Length - 1, 1);
			foreach(string singleControl in expandedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateRowExpandState(currTableView, controlId, rowIndex, true);
			}
		}
            

		/// <summary>
		/// Only a GridDataItem at the given table row index takes the new Expanded value; other row
		/// types are ignored.
		/// </summary>
		private void UpdateRowExpandState(GridTableView currTableView, string controlId, int rowIndex, bool expanded)
		{
			if(currTableView.ClientID == controlId)
			{
				TableRow tableRow = currTableView.GetGridTable().Rows[rowIndex];
			
				if (tableRow is GridDataItem)
				{
					GridDataItem dataItem = tableRow as GridDataItem;	
					dataItem.Expanded = expanded;

					return;
				}
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateRowExpandState(tableView, controlId, rowIndex, expanded);
					}
				}

			}
		}

		/// <summary>
		/// Entries are "tableViewClientID,rowIndex" naming group header rows, which are collapsed.
		/// </summary>
		protected void LoadCollapsedGroupRows(string collapsedRows)
		{
			collapsedRows = collapsedRows.Remove(collapsedRows.Length - 1, 1);
			foreach(string singleControl in collapsedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateGroupRowExpandState(currTableView, controlId, rowIndex, false);
			}
		}

		protected void LoadExpandedGroupRows(string expandedRows)
		{
			expandedRows = expandedRows.Remove(expandedRows.Length - 1, 1);
			foreach(string singleControl in expandedRows.Split(';'))
			{
				string[] items = singleControl.Split(',');
				string controlId = items[0];
				int rowIndex = int.Parse(items[1]);
				GridTableView currTableView = this.owner.MasterTableView;
				UpdateGroupRowExpandState(currTableView, controlId, rowIndex, true);
			}
		}
            

		/// <summary>
		/// Works like UpdateRowExpandState, but changes only a GridGroupHeaderItem at that row
		/// index.
		/// </summary>
		private void UpdateGroupRowExpandState(GridTableView currTableView, string controlId, int rowIndex, bool expanded)
		{
			if(currTableView.ClientID == controlId)
			{
				TableRow tableRow = currTableView.GetGridTable().Rows[rowIndex];
			
				if (tableRow is GridGroupHeaderItem)
				{
					GridGroupHeaderItem groupItem = tableRow as GridGroupHeaderItem;
					groupItem.Expanded = expanded;
					return;
				}
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateGroupRowExpandState(tableView, controlId, rowIndex, expanded);
					}
				}

			}
		}

		/// <summary>
		/// Each entry is "tableViewClientID" followed by any number of row indexes. For example,
		/// "G_ctl01,3,5," selects rows 3 and 5 of that view; empty fields, such as the one after
		/// the last comma, are skipped.
		/// </summary>
		protected void LoadSelectedRows(string selectedRows)
		{
			selectedRows = selectedRows.Remove(selectedRows.Length - 1, 1);
			string[] singleControls = selectedRows.Split(';');

			for(int i = 0; i < singleControls.Length; i++)
			{
				string[] items = singleControls[i].Split(',');
				string controlId = items[0];
				GridTableView currTableView = this.owner.MasterTableView;
				// The owner grid's selected indexes are cleared once, before the first entry's rows
				// are marked, so that every entry's rows stay selected.
				if(i == 0) currTableView.OwnerGrid.SelectedIndexes.Clear();

				int rowIndex;
				for(int j = 1; j < items.Length; j++)
				{
					if(items[j] != "")
					{
						rowIndex = int.Parse(items[j]);
						UpdateSelectedRows(currTableView, controlId, rowIndex);
					}
				}
			}
			// String.Split returns at least one element, so the selection-changed event is raised
			// once, after all entries are applied.
			if(singleControls.Length > 0)
			{
				this.owner.CallOnSelectedIndexChanged(EventArgs.Empty);
			}
		}
            

		/// <summary>
		/// Only marks rows as selected; clearing earlier selections is left to LoadSelectedRows.
		/// </summary>
		private void UpdateSelectedRows(GridTableView currTableView, string controlId, int rowIndex)
		{
			if(currTableView.ClientID == controlId)
			{
				TableRow tableRow = currTableView.GetGridTable().Rows[rowIndex];
			
				if (tableRow is GridDataItem)
				{
					GridDataItem dataItem = tableRow as GridDataItem;
					dataItem.Selected = true;
					return;
				}
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateSelectedRows(tableView, controlId, rowIndex);
					}
				}

			}
		}

		/// <summary>
		/// Traced with actionType "A" and "A,x,1;B,y;A,z,2;": the trailing ";" is cut, and the
		/// first match gives ",x,1;", whose leading comma is removed to leave "x,1;". The second
		/// match appends ",z,2;", giving "x,1;,z,2;" and then "x,1;z,2;". The type must match
		/// exactly, and a null or empty posted string returns "".
		/// </summary>
		internal string GetCollectedActionsByType(string actionType, string collectedActionsString)
		{
			string retValue = "";
			
			if(collectedActionsString != "" && collectedActionsString != null && actionType != "")
			{
				collectedActionsString = collectedActionsString.Remove(collectedActionsString.Length - 1, 1);
				foreach(string singleAction in collectedActionsString.Split(';'))
				{
					string[] items = singleAction.Split(',');
					if(items[0] == actionType)
					{
						items[0] = "";
						retValue = retValue + string.Join(",", items) + ";";
						// Blanking items[0] and joining leaves a leading comma, and only the first
						// match ends up at position 0.
						if(retValue.IndexOf(",") == 0)
						{
							retValue = retValue.Remove(0, 1);
						}
						// Each later match joins as ";,", and the comma after the last such ";" is
						// removed; earlier ones were removed on earlier passes.
						if(retValue.LastIndexOf(";,") != -1)
						{
							retValue = retValue.Remove(retValue.LastIndexOf(";,") + 1, 1);
						}
					}
				}
			}
			return retValue;
		}
		
		/// <summary>
		/// Entries are "tableViewClientID,index1,index2"; both indexes go to SwapColumns as
		/// unparsed strings.
		/// </summary>
		internal void LoadReorderedColumns(string reorderedColumns)
		{
			reorderedColumns = reorderedColumns.Remove(reorderedColumns.Length - 1, 1);
			foreach(string singleColumn in reorderedColumns.Split(';'))
			{
				string[] items = singleColumn.Split(',');
				string controlId = items[0];
				string colIndex1 = items[1];
				string colIndex2 = items[2];

				GridTableView currTableView = this.owner.MasterTableView;
				UpdateColumnsOrder(currTableView, controlId, colIndex1, colIndex2);
			}
		}

		/// <summary>
		/// Uses the same recursive search; the matching view swaps the two columns named by the
		/// posted values.
		/// </summary>
		private void UpdateColumnsOrder(GridTableView currTableView, string controlId, string columnIndex1, string columnIndex2)
		{
			if(currTableView.ClientID == controlId)
			{
				currTableView.SwapColumns(columnIndex1, columnIndex2);
				return;
			}

			foreach(GridItem item in currTableView.Items)
			{
				if(item.HasChildItems && item is GridDataItem)
				{
					foreach(GridTableView tableView in (item as GridDataItem).ChildItem.NestedTableViews)
					{
						UpdateColumnsOrder(tableView, controlId, columnIndex1, columnIndex2);
					}
				}

			}
		}
	}
}
