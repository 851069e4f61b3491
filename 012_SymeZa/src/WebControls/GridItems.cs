using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
	public enum GridItemType
	{
		Header,
		Item,
		AlternatingItem,
		GroupHeader,
		NestedView,
		Footer,
		Pager
	}

	/// <summary>
	/// The table a table view renders: its rows are the view's items in the order shown, so a
	/// row index posted by the client names the same item here.
	/// </summary>
	public class GridTable : Table
	{
	}

	/// <summary>
	/// A row of a table view. Commands of the controls in its cells bubble up to it and go to the
	/// table view as FireCommandEvent does.
	/// </summary>
	public class GridItem : TableRow, INamingContainer
	{
		private GridTableView ownerTableView;
		private GridItemType itemType;
		private int itemIndex;
		private object dataItem;

		public GridItem(GridTableView ownerTableView, GridItemType itemType, int itemIndex, object dataItem)
		{
			this.ownerTableView = ownerTableView;
			this.itemType = itemType;
			this.itemIndex = itemIndex;
			this.dataItem = dataItem;
		}

		public GridTableView OwnerTableView
		{
			get { return ownerTableView; }
		}

		public GridItemType ItemType
		{
			get { return itemType; }
		}

		/// <summary>
		/// Position among the data items of the page shown; -1 for the other rows.
		/// </summary>
		public int ItemIndex
		{
			get { return itemIndex; }
		}

		public object DataItem
		{
			get { return dataItem; }
		}

		public virtual bool HasChildItems
		{
			get { return false; }
		}

		/// <summary>
		/// A hidden row stays in the table (so row indexes keep) and renders as display:none.
		/// </summary>
		public bool Display
		{
			get { return Style["display"] != "none"; }
			set
			{
				if (value)
				{
					Style.Remove("display");
				}
				else
				{
					Style["display"] = "none";
				}
			}
		}

		public void FireCommandEvent(string commandName, object commandArgument)
		{
			ownerTableView.HandleCommand(this, commandName, commandArgument);
		}

		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			CommandEventArgs e = args as CommandEventArgs;
			if (e == null)
			{
				return false;
			}
			FireCommandEvent(e.CommandName, e.CommandArgument);
			return true;
		}
	}

	public class GridDataItem : GridItem
	{
		private GridNestedViewItem childItem;
		private bool expanded = true;

		public GridDataItem(GridTableView ownerTableView, GridItemType itemType, int itemIndex, object dataItem) : base(ownerTableView, itemType, itemIndex, dataItem)
		{
		}

		/// <summary>
		/// The row holding the item's detail tables; the run time binds no detail tables, so
		/// there is none.
		/// </summary>
		public GridNestedViewItem ChildItem
		{
			get { return childItem; }
		}

		public override bool HasChildItems
		{
			get { return childItem != null; }
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (childItem != null)
				{
					childItem.Display = value;
				}
			}
		}

		/// <summary>
		/// An item is selected when its index is among the grid's SelectedIndexes.
		/// </summary>
		public bool Selected
		{
			get { return OwnerTableView.OwnerGrid.SelectedIndexes.Contains(ItemIndex); }
			set
			{
				List<int> selected = OwnerTableView.OwnerGrid.SelectedIndexes;
				selected.Remove(ItemIndex);
				if (value)
				{
					selected.Add(ItemIndex);
				}
			}
		}
	}

	public class GridNestedViewItem : GridItem
	{
		private GridTableView[] nestedTableViews = new GridTableView[0];

		public GridNestedViewItem(GridTableView ownerTableView) : base(ownerTableView, GridItemType.NestedView, -1, null)
		{
		}

		public GridTableView[] NestedTableViews
		{
			get { return nestedTableViews; }
		}
	}

	/// <summary>
	/// The row over a group; collapsing it hides the rows of the group, nested groups included.
	/// </summary>
	public class GridGroupHeaderItem : GridItem
	{
		private List<GridItem> groupItems = new List<GridItem>();
		private bool expanded = true;

		public GridGroupHeaderItem(GridTableView ownerTableView) : base(ownerTableView, GridItemType.GroupHeader, -1, null)
		{
		}

		/// <summary>
		/// The rows right under this header: data items, or the headers of the nested groups.
		/// </summary>
		internal List<GridItem> GroupItems
		{
			get { return groupItems; }
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				ShowItems(value);
			}
		}

		private void ShowItems(bool visible)
		{
			foreach (GridItem item in groupItems)
			{
				item.Display = visible;
				GridGroupHeaderItem header = item as GridGroupHeaderItem;
				if (header != null)
				{
					header.ShowItems(visible && header.expanded);
				}
			}
		}
	}
}
