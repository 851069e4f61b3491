using System;
using System.Globalization;
using System.Windows.Forms;

namespace SymeZa.LanreVanDesign
{
	/// <summary>
	/// The page of the tree's root node: it holds no settings.
	/// </summary>
	internal class GridEmptyEditorControl : GridPropertyPageControlBase
	{
	}

	/// <summary>
	/// The grid's general settings: header and footer, sorting, filtering, the columns made at run
	/// time, the data member and the data keys (comma separated).
	/// </summary>
	internal class GridGeneralPageControl : GridPropertyPageControlBase
	{
		private CheckBox showHeader, showFooter, allowSorting, allowFiltering, autoGenerate;
		private TextBox dataMember, dataKeyNames;

		public GridGeneralPageControl()
		{
			showHeader = AddField(null, new CheckBox());
			showHeader.Text = "Show &header";
			showFooter = AddField(null, new CheckBox());
			showFooter.Text = "Show &footer";
			allowSorting = AddField(null, new CheckBox());
			allowSorting.Text = "Allow &sorting";
			allowFiltering = AddField(null, new CheckBox());
			allowFiltering.Text = "Allow filtering by &column";
			autoGenerate = AddField(null, new CheckBox());
			autoGenerate.Text = "Create columns &automatically at run time";
			dataMember = AddField("Data &member:", new TextBox());
			dataKeyNames = AddField("Data &key names:", new TextBox());
		}

		public override void LoadComponent()
		{
			EditObject editObject = GridEditor.CurrEditObject;
			showHeader.Checked = editObject.ShowHeader;
			showFooter.Checked = editObject.ShowFooter;
			allowSorting.Checked = editObject.AllowSorting;
			allowFiltering.Checked = editObject.AllowFilteringByColumn;
			autoGenerate.Checked = editObject.AutoGenerateColumns;
			dataMember.Text = editObject.DataMember;
			dataKeyNames.Text = editObject.DataKeyNames;
		}

		public override void SaveComponent()
		{
			EditObject editObject = GridEditor.CurrEditObject;
			editObject.ShowHeader = showHeader.Checked;
			editObject.ShowFooter = showFooter.Checked;
			editObject.AllowSorting = allowSorting.Checked;
			editObject.AllowFilteringByColumn = allowFiltering.Checked;
			editObject.AutoGenerateColumns = autoGenerate.Checked;
			editObject.DataMember = dataMember.Text.Trim();
			editObject.DataKeyNames = dataKeyNames.Text.Trim();
		}
	}

	/// <summary>
	/// A table view's settings: the grid's general ones and sorting by more than one column, which
	/// only a table view has.
	/// </summary>
	internal class GridTableSettingsPageControl : GridGeneralPageControl
	{
		private CheckBox multiColumnSorting;

		public GridTableSettingsPageControl()
		{
			multiColumnSorting = AddField(null, new CheckBox());
			multiColumnSorting.Text = "Allow sorting by &more columns";
		}

		public override void LoadComponent()
		{
			base.LoadComponent();
			multiColumnSorting.Checked = GridEditor.CurrEditObject.AllowMultiColumnSorting;
		}

		public override void SaveComponent()
		{
			base.SaveComponent();
			GridEditor.CurrEditObject.AllowMultiColumnSorting = multiColumnSorting.Checked;
		}
	}

	/// <summary>
	/// Paging: on or off, custom paging and the page size. An empty or unreadable page size keeps
	/// the stored one.
	/// </summary>
	internal class GridPagingPageControl : GridPropertyPageControlBase
	{
		private CheckBox allowPaging, allowCustomPaging;
		private NumberEdit pageSize;

		public GridPagingPageControl()
		{
			allowPaging = AddField(null, new CheckBox());
			allowPaging.Text = "Allow &paging";
			allowCustomPaging = AddField(null, new CheckBox());
			allowCustomPaging.Text = "Allow &custom paging";
			pageSize = AddField("Page &size:", new NumberEdit());
		}

		public override void LoadComponent()
		{
			EditObject editObject = GridEditor.CurrEditObject;
			allowPaging.Checked = editObject.AllowPaging;
			allowCustomPaging.Checked = editObject.AllowCustomPaging;
			pageSize.Text = editObject.PageSize.ToString(CultureInfo.InvariantCulture);
		}

		public override void SaveComponent()
		{
			EditObject editObject = GridEditor.CurrEditObject;
			editObject.AllowPaging = allowPaging.Checked;
			editObject.AllowCustomPaging = allowCustomPaging.Checked;
			int size;
			if (Int32.TryParse(pageSize.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out size) && size > 0)
			{
				editObject.PageSize = size;
			}
			pageSize.Text = editObject.PageSize.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The styles manager: the list of the edited object's styles, and a property grid that edits
	/// the chosen one in place.
	/// </summary>
	internal class GridFormatPageControl : GridPropertyPageControlBase
	{
		private static readonly string[] styleNames = { "ControlStyle", "HeaderStyle", "FooterStyle", "ItemStyle", "AlternatingItemStyle", "SelectedItemStyle", "EditItemStyle", "GroupHeaderItemStyle", "PagerStyle" };
		private ListBox styles;
		private PropertyGrid styleGrid;

		public GridFormatPageControl()
		{
			styles = AddField("S&tyles:", new ListBox());
			styles.Items.AddRange(styleNames);
			styles.SelectedIndexChanged += new EventHandler(OnStyleSelected);
			styleGrid = AddField(null, new PropertyGrid());
			styleGrid.Height = 260;
			styleGrid.HelpVisible = false;
			styleGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnFieldChanged);
		}

		public override void LoadComponent()
		{
			styles.SelectedIndex = -1;
			styles.SelectedIndex = 0;
		}

		private void OnStyleSelected(object sender, EventArgs e)
		{
			EditObject editObject = GridEditor.CurrEditObject;
			styleGrid.SelectedObject = styles.SelectedIndex < 0 ? null : typeof(EditObject).GetProperty((string)styles.SelectedItem).GetValue(editObject, null);
		}
	}
}
