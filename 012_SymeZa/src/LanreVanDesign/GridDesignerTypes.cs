using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{
	/// <summary>
	/// The grid's designer: the data source component's name, the change notices, and the verb that
	/// opens the property builder on the grid.
	/// </summary>
	public class GridDesigner : ControlDesigner
	{
		public string DataSource
		{
			get
			{
				DataBinding binding = DataBindings["DataSource"];
				return binding != null ? binding.Expression : null;
			}
		}

		public void OnColumnsChanged()
		{
			OnComponentChanged(this, new ComponentChangedEventArgs(Component, null, null, null));
		}

		public override DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Property Builder...", new EventHandler(OnPropertyBuilder)) }); }
		}

		private void OnPropertyBuilder(object sender, EventArgs e)
		{
			new GridEditorForm().EditComponent((LanreVan)Component, this);
		}
	}

	internal interface IGridEditorForm
	{
		EditObject CurrEditObject { get; }
		GridDesigner GridDesignerInstance { get; }
		LanreVan ComponentToEdit { get; }
		void EnterLoadingMode();
		void ExitLoadingMode();
		bool IsLoading();
		void SetDirty();
	}

	internal interface IGridPropertyPageControl
	{
		void SetGridEditor(IGridEditorForm gridEditor);
		System.Windows.Forms.UserControl GetControl();
		void LoadComponent();
		void SaveComponent();
		void ChangesApplied();
	}

	/// <summary>
	/// A property page of the builder: it loads the edited object's settings and saves them back.
	/// </summary>
	internal class GridPropertyPageControlBase : System.Windows.Forms.UserControl, IGridPropertyPageControl
	{
		private IGridEditorForm gridEditor;

		internal IGridEditorForm GridEditor
		{
			get { return gridEditor; }
		}

		public void SetGridEditor(IGridEditorForm gridEditor)
		{
			this.gridEditor = gridEditor;
		}

		public System.Windows.Forms.UserControl GetControl()
		{
			return this;
		}

		public virtual void LoadComponent()
		{
		}

		public virtual void SaveComponent()
		{
		}

		public virtual void ChangesApplied()
		{
		}

		private int nextTop = 8;

		/// <summary>
		/// Lays a page's fields out one under another, each after its caption. An edit of a check box,
		/// text box or combo box marks the editor dirty unless the page is being loaded; other fields
		/// report their own edits.
		/// </summary>
		protected T AddField<T>(string caption, T field) where T : System.Windows.Forms.Control
		{
			if (caption != null)
			{
				Label label = new Label();
				label.Text = caption;
				label.SetBounds(8, nextTop + 3, 120, 16);
				Controls.Add(label);
			}
			field.SetBounds(caption != null ? 132 : 8, nextTop, caption != null ? 160 : 284, field is ListBox ? 120 : 20);
			Controls.Add(field);
			nextTop += field.Height + 6;
			CheckBox check = field as CheckBox;
			if (check != null)
			{
				check.CheckedChanged += new EventHandler(OnFieldChanged);
			}
			else if (field is TextBoxBase || field is ComboBox)
			{
				field.TextChanged += new EventHandler(OnFieldChanged);
			}
			return field;
		}

		protected void OnFieldChanged(object sender, EventArgs e)
		{
			if (!gridEditor.IsLoading())
			{
				gridEditor.SetDirty();
			}
		}
	}

	/// <summary>
	/// The caption over a group of fields on a page.
	/// </summary>
	internal class GroupLabel : Label { }

	/// <summary>
	/// A combo box of the web colours; the colour can also be typed as HTML writes it.
	/// </summary>
	internal class ColorComboBox : ComboBox
	{
		public ColorComboBox()
		{
			foreach (System.Drawing.KnownColor known in Enum.GetValues(typeof(System.Drawing.KnownColor)))
			{
				if (!System.Drawing.Color.FromKnownColor(known).IsSystemColor)
				{
					Items.Add(known.ToString());
				}
			}
		}

		/// <summary>
		/// The colour as HTML writes it (a name or #rrggbb).
		/// </summary>
		public string Color
		{
			get { return Text; }
			set { Text = value; }
		}
	}

	/// <summary>
	/// A text box that takes digits only, with a sign or a decimal point where allowed.
	/// </summary>
	internal class NumberEdit : TextBox
	{
		private bool allowDecimal;
		private bool allowNegative;

		public bool AllowDecimal
		{
			get { return allowDecimal; }
			set { allowDecimal = value; }
		}

		public bool AllowNegative
		{
			get { return allowNegative; }
			set { allowNegative = value; }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			e.Handled = !(Char.IsDigit(c) || Char.IsControl(c) || (c == '-' && allowNegative) || (c == '.' && allowDecimal));
			base.OnKeyPress(e);
		}
	}

	/// <summary>
	/// A text box for a web Unit; a bare number takes the default unit.
	/// </summary>
	internal class UnitControl : TextBox
	{
		public enum DefaultUnitKind
		{
			Pixel,
			Point,
			Percent
		}

		private DefaultUnitKind defaultUnit;
		public bool AllowNegativeValues, AllowNonUnitValues, AllowPercentValues, ValidateMinMax;
		public int MaxValue, MinValue;
		public event EventHandler Changed;

		public DefaultUnitKind DefaultUnit
		{
			get { return defaultUnit; }
			set { defaultUnit = value; }
		}

		public string Value
		{
			get
			{
				string text = Text.Trim();
				if (text.Length == 0)
				{
					return null;
				}
				double number;
				if (Double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
				{
					text += defaultUnit == DefaultUnitKind.Pixel ? "px" : defaultUnit == DefaultUnitKind.Point ? "pt" : "%";
				}
				return text;
			}
			set { Text = value ?? String.Empty; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Changed != null)
			{
				Changed(this, e);
			}
		}
	}

	internal enum BoundType
	{
		Bound,
		Button,
		HyperLink,
		Template,
		EditCommand,
		Custom
	}

	/// <summary>
	/// A column in the builder's list of selected columns, showing its header text.
	/// </summary>
	internal abstract class ColumnItem : ListViewItem
	{
		private GridColumn runtimeColumn;
		private BoundType boundType;
		private string headerText = String.Empty;

		protected ColumnItem(GridColumn runtimeColumn, BoundType boundType)
		{
			this.runtimeColumn = runtimeColumn;
			this.boundType = boundType;
		}

		public GridColumn RuntimeColumn
		{
			get { return runtimeColumn; }
		}

		protected virtual string GetDefaultHeaderText()
		{
			return boundType + " Column";
		}

		public virtual bool CanBeTempletized
		{
			get { return false; }
		}

		public virtual GridTemplateColumn GetTemplateColumn(LanreVan lanreVan)
		{
			GridTemplateColumn column = new GridTemplateColumn();
			column.HeaderText = headerText;
			return column;
		}

		public virtual void LoadColumnInfo()
		{
			headerText = runtimeColumn.HeaderText;
			UpdateDisplayText();
		}

		public virtual void SaveColumnInfo()
		{
			runtimeColumn.HeaderText = headerText;
		}

		public void UpdateDisplayText()
		{
			Text = headerText.Length > 0 ? headerText : GetDefaultHeaderText();
		}

		/// <summary>
		/// Parses template markup in the grid's designer host.
		/// </summary>
		protected ITemplate GetTemplate(LanreVan lanreVan, string text)
		{
			return ControlParser.ParseTemplate((IDesignerHost)lanreVan.Site.GetService(typeof(IDesignerHost)), text);
		}
	}

	internal class BoundColumnItem : ColumnItem
	{
		public BoundColumnItem(GridBoundColumn runtimeColumn) : base(runtimeColumn, BoundType.Bound) { }
	}

	internal class HyperLinkColumnItem : ColumnItem
	{
		public HyperLinkColumnItem(GridHyperLinkColumn runtimeColumn) : base(runtimeColumn, BoundType.HyperLink) { }
	}

	internal class TemplateColumnItem : ColumnItem
	{
		public TemplateColumnItem(GridTemplateColumn runtimeColumn) : base(runtimeColumn, BoundType.Template) { }
	}

	internal class EditCommandColumnItem : ColumnItem
	{
		public EditCommandColumnItem(GridEditCommandColumn runtimeColumn) : base(runtimeColumn, BoundType.EditCommand) { }
	}

	internal class CustomColumnItem : ColumnItem
	{
		public CustomColumnItem(GridColumn runtimeColumn) : base(runtimeColumn, BoundType.Custom) { }
	}

	/// <summary>
	/// A node of the builder's tree of available columns; a column creator makes the column the
	/// user adds.
	/// </summary>
	internal class AvailableColumnNode : TreeNode
	{
		protected AvailableColumnNode(string text) : base(text)
		{
		}

		public virtual bool CreatesMultipleColumns
		{
			get { return false; }
		}

		public virtual bool IsColumnCreator
		{
			get { return true; }
		}

		public virtual ColumnItem CreateColumn()
		{
			return null;
		}

		public virtual ColumnItem[] CreateColumns(PropertyDescriptorCollection fields)
		{
			return new ColumnItem[0];
		}

		protected static ColumnItem Loaded(ColumnItem item)
		{
			item.LoadColumnInfo();
			return item;
		}
	}

	internal class DataSourceNode : AvailableColumnNode
	{
		public DataSourceNode() : base("Data Source") { }

		public override bool IsColumnCreator
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A bound column of one field; with no field name, of the field the user enters. The node
	/// without a name argument adds a column for every field.
	/// </summary>
	internal class DataFieldNode : AvailableColumnNode
	{
		private string fieldName;
		private bool allFields;

		public DataFieldNode() : base("(All Fields)")
		{
			allFields = true;
		}

		public DataFieldNode(string fieldName) : base(fieldName ?? "Bound Column")
		{
			this.fieldName = fieldName ?? String.Empty;
		}

		public override bool CreatesMultipleColumns
		{
			get { return allFields; }
		}

		public override ColumnItem CreateColumn()
		{
			return Loaded(new BoundColumnItem(NewColumn(fieldName)));
		}

		public override ColumnItem[] CreateColumns(PropertyDescriptorCollection fields)
		{
			System.Collections.Generic.List<ColumnItem> created = new System.Collections.Generic.List<ColumnItem>();
			foreach (PropertyDescriptor field in fields)
			{
				if (System.Web.UI.WebControls.BaseDataList.IsBindableType(field.PropertyType))
				{
					created.Add(Loaded(new BoundColumnItem(NewColumn(field.Name))));
				}
			}
			return created.ToArray();
		}

		private static GridBoundColumn NewColumn(string field)
		{
			GridBoundColumn column = new GridBoundColumn();
			column.DataField = field;
			column.HeaderText = field;
			return column;
		}
	}

	internal class ButtonNode : AvailableColumnNode
	{
		private string command = String.Empty;
		private string buttonText = String.Empty;

		public ButtonNode() : base("Button Column") { }

		public ButtonNode(string command, string buttonText, string text) : base(text)
		{
			this.command = command;
			this.buttonText = buttonText;
		}

		public override ColumnItem CreateColumn()
		{
			GridButtonColumn column = new GridButtonColumn();
			column.CommandName = command;
			column.Text = buttonText;
			return Loaded(new ButtonColumnItem(column));
		}
	}

	internal class EditCommandNode : AvailableColumnNode
	{
		public EditCommandNode() : base("Edit, Update, Cancel") { }

		public override ColumnItem CreateColumn()
		{
			return Loaded(new EditCommandColumnItem(new GridEditCommandColumn()));
		}
	}

	internal class HyperLinkNode : AvailableColumnNode
	{
		public HyperLinkNode() : base("HyperLink Column") { }

		public override ColumnItem CreateColumn()
		{
			return Loaded(new HyperLinkColumnItem(new GridHyperLinkColumn()));
		}
	}

	internal class TemplateNode : AvailableColumnNode
	{
		public TemplateNode() : base("Template Column") { }

		public override ColumnItem CreateColumn()
		{
			return Loaded(new TemplateColumnItem(new GridTemplateColumn()));
		}
	}
}
