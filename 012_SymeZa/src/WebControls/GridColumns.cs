using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
	/// <summary>
	/// A column of a table view: its header, and the cell it makes for each item. Its settings are
	/// kept in the view state.
	/// </summary>
	public abstract class GridColumn : IStateManager
	{
		private GridStateManager stateManager = new GridStateManager();
		private TableItemStyle headerStyle;
		private GridTableView owner;

		protected StateBag ViewState
		{
			get { return stateManager.ViewState; }
		}

		public GridTableView OwnerTableView
		{
			get { return owner; }
		}

		internal void SetOwner(GridTableView owner)
		{
			this.owner = owner;
		}

		[DefaultValue("")]
		public string HeaderText
		{
			get { return (string)ViewState["_ht"] ?? String.Empty; }
			set { ViewState["_ht"] = value; }
		}

		/// <summary>
		/// The field the header sorts and groups by; a column without one does not sort.
		/// </summary>
		public virtual string SortExpression
		{
			get { return (string)ViewState["_se"] ?? String.Empty; }
			set { ViewState["_se"] = value; }
		}

		/// <summary>
		/// A hidden column keeps its cells, which render as display:none.
		/// </summary>
		[DefaultValue(true)]
		public bool Display
		{
			get { return ViewState["_d"] == null || (bool)ViewState["_d"]; }
			set { ViewState["_d"] = value; }
		}

		[DefaultValue(true)]
		public bool Groupable
		{
			get { return ViewState["_g"] == null || (bool)ViewState["_g"]; }
			set { ViewState["_g"] = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableItemStyle HeaderStyle
		{
			get
			{
				if (headerStyle == null)
				{
					headerStyle = new TableItemStyle();
					stateManager.AddManager(headerStyle, "_hs");
				}
				return headerStyle;
			}
		}

		/// <summary>
		/// Fills the column's cell of an item. The header shows HeaderText, as a link that sorts
		/// by the column when the table view allows sorting.
		/// </summary>
		public virtual void InitializeCell(TableCell cell, GridItem item)
		{
			if (item.ItemType != GridItemType.Header)
			{
				return;
			}
			if (owner.AllowSorting && SortExpression.Length > 0 && owner.Page != null)
			{
				cell.Text = "<a href=\"" + owner.Page.ClientScript.GetPostBackClientHyperlink(owner.OwnerGrid, "Sort:" + SortExpression) + "\">" + HeaderText + "</a>";
			}
			else
			{
				cell.Text = HeaderText;
			}
		}

		/// <summary>
		/// A field's value in a data item; an empty field names the data item itself.
		/// </summary>
		internal static object Eval(object dataItem, string field)
		{
			return field.Length == 0 ? dataItem : DataBinder.Eval(dataItem, field);
		}

		void IStateManager.LoadViewState(object state)
		{
			stateManager.LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return stateManager.SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			stateManager.TrackViewState();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return stateManager.IsTrackingViewState; }
		}
	}

	/// <summary>
	/// The columns of a table view; their view state is kept by position.
	/// </summary>
	public class GridColumnCollection : CollectionBase, IStateManager
	{
		private GridTableView owner;
		private bool tracking;

		public GridColumnCollection(GridTableView owner)
		{
			this.owner = owner;
		}

		public GridColumn this[int index]
		{
			get { return (GridColumn)List[index]; }
		}

		public void Add(GridColumn column)
		{
			List.Add(column);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			GridColumn column = (GridColumn)value;
			column.SetOwner(owner);
			if (tracking)
			{
				((IStateManager)column).TrackViewState();
			}
		}

		void IStateManager.LoadViewState(object state)
		{
			object[] states = (object[])state;
			for (int i = 0; states != null && i < states.Length && i < Count; i++)
			{
				if (states[i] != null)
				{
					((IStateManager)this[i]).LoadViewState(states[i]);
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[Count];
			bool saved = false;
			for (int i = 0; i < Count; i++)
			{
				states[i] = ((IStateManager)this[i]).SaveViewState();
				saved |= states[i] != null;
			}
			return saved ? states : null;
		}

		void IStateManager.TrackViewState()
		{
			tracking = true;
			foreach (IStateManager column in List)
			{
				column.TrackViewState();
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return tracking; }
		}
	}

	/// <summary>
	/// Shows a field of the data item as text; with no DataField, the data item itself. It sorts
	/// by its DataField unless given another SortExpression.
	/// </summary>
	public class GridBoundColumn : GridColumn
	{
		[DefaultValue("")]
		public string DataField
		{
			get { return (string)ViewState["_df"] ?? String.Empty; }
			set { ViewState["_df"] = value; }
		}

		public override string SortExpression
		{
			get { return (string)ViewState["_se"] ?? DataField; }
		}

		public override void InitializeCell(TableCell cell, GridItem item)
		{
			base.InitializeCell(cell, item);
			if (item is GridDataItem)
			{
				cell.Text = HttpUtility.HtmlEncode(Convert.ToString(Eval(item.DataItem, DataField)));
			}
		}
	}

	public class GridHyperLinkColumn : GridColumn
	{
		[DefaultValue("")]
		public string DataTextField
		{
			get { return (string)ViewState["_dtf"] ?? String.Empty; }
			set { ViewState["_dtf"] = value; }
		}

		[DefaultValue("")]
		public string DataNavigateUrlField
		{
			get { return (string)ViewState["_duf"] ?? String.Empty; }
			set { ViewState["_duf"] = value; }
		}

		public override void InitializeCell(TableCell cell, GridItem item)
		{
			base.InitializeCell(cell, item);
			if (item is GridDataItem)
			{
				HyperLink link = new HyperLink();
				link.Text = HttpUtility.HtmlEncode(Convert.ToString(Eval(item.DataItem, DataTextField)));
				link.NavigateUrl = Convert.ToString(Eval(item.DataItem, DataNavigateUrlField));
				cell.Controls.Add(link);
			}
		}
	}

	public enum GridButtonColumnType
	{
		LinkButton,
		PushButton
	}

	/// <summary>
	/// A button in each item that fires CommandName on the item (Select selects it).
	/// </summary>
	public class GridButtonColumn : GridColumn
	{
		[DefaultValue("")]
		public string CommandName
		{
			get { return (string)ViewState["_cmd"] ?? String.Empty; }
			set { ViewState["_cmd"] = value; }
		}

		[DefaultValue("")]
		public string Text
		{
			get { return (string)ViewState["_t"] ?? String.Empty; }
			set { ViewState["_t"] = value; }
		}

		/// <summary>
		/// When set, the button shows this field of the data item (through DataTextFormatString)
		/// instead of Text.
		/// </summary>
		[DefaultValue("")]
		public string DataTextField
		{
			get { return (string)ViewState["_dtf"] ?? String.Empty; }
			set { ViewState["_dtf"] = value; }
		}

		[DefaultValue("")]
		public string DataTextFormatString
		{
			get { return (string)ViewState["_dtfs"] ?? String.Empty; }
			set { ViewState["_dtfs"] = value; }
		}

		[DefaultValue(typeof(GridButtonColumnType), "LinkButton")]
		public GridButtonColumnType ButtonType
		{
			get { return ViewState["_bt"] == null ? GridButtonColumnType.LinkButton : (GridButtonColumnType)ViewState["_bt"]; }
			set { ViewState["_bt"] = value; }
		}

		public override void InitializeCell(TableCell cell, GridItem item)
		{
			base.InitializeCell(cell, item);
			if (item is GridDataItem)
			{
				string text = Text;
				if (DataTextField.Length > 0)
				{
					object value = Eval(item.DataItem, DataTextField);
					text = DataTextFormatString.Length > 0 ? String.Format(DataTextFormatString, value) : Convert.ToString(value);
				}
				IButtonControl button = ButtonType == GridButtonColumnType.LinkButton ? (IButtonControl)new LinkButton() : new Button();
				button.Text = text;
				button.CommandName = CommandName;
				button.CausesValidation = false;
				cell.Controls.Add((Control)button);
			}
		}
	}

	public class GridTemplateColumn : GridColumn
	{
		private ITemplate itemTemplate;

		/// <summary>
		/// Instantiated in each item's cell and bound to the item (Container.DataItem).
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false), DefaultValue(null)]
		public ITemplate ItemTemplate
		{
			get { return itemTemplate; }
			set { itemTemplate = value; }
		}

		public override void InitializeCell(TableCell cell, GridItem item)
		{
			base.InitializeCell(cell, item);
			if (item is GridDataItem && itemTemplate != null)
			{
				itemTemplate.InstantiateIn(cell);
			}
		}
	}

	/// <summary>
	/// A link in each item that fires the Edit command on the item.
	/// </summary>
	public class GridEditCommandColumn : GridColumn
	{
		public override void InitializeCell(TableCell cell, GridItem item)
		{
			base.InitializeCell(cell, item);
			if (item is GridDataItem)
			{
				LinkButton edit = new LinkButton();
				edit.Text = "Edit";
				edit.CommandName = "Edit";
				edit.CausesValidation = false;
				cell.Controls.Add(edit);
			}
		}
	}
}
