/*
 * A designer page for editing a grid's column list. LoadComponent runs first: it finds the data
 * source, builds a tree of column kinds that can be added, fills in data fields, and wraps each
 * existing runtime column in a ColumnItem shown in selColumnsList. The user then adds, reorders,
 * deletes or converts items, and edits the current item's runtime column in PropertyGrid1; each
 * change calls GridEditor.SetDirty. SaveComponent then writes the list order back into the edited
 * object's Columns. While GridEditor is in loading mode, the property and checkbox change handlers
 * return early, so code-driven updates do not count as user edits.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{
	/// <summary>
	/// ToolboxItem(false) keeps this control out of the designer toolbox.
	/// </summary>
	[ToolboxItem(false)]
    internal class GridColumnsPageControl : GridPropertyPageControlBase, IGridPropertyPageControl
	{
        private Button addColumnButton;
        internal CheckBox autoColumnCheck;
        internal TreeView availableColumnsTree;
        private GroupLabel columnPropsGroup;
        /// <summary>
        /// Set once by LoadDataSourceItem and kept after that. It is null when the grid has no data
        /// source that can be found, and then the tree gets a placeholder field node.
        /// </summary>
        internal GridBaseDataListPage.DataSourceItem currentDataSource;
        private Button deleteColumnButton;
        private Button moveColumnDownButton;
        private Button moveColumnUpButton;
        /// <summary>
        /// Set by user edits in PropertyGrid1. It is cleared by SaveColumnProperties and by delete;
        /// every handler that changes which item is current checks it first.
        /// </summary>
        internal bool propChangesPending;
        internal ListView selColumnsList;
        private LinkLabel templatizeLink;
        private GroupLabel label1;
        private Label label2;
        private ImageList list1;
        private Label label3;
        private ColumnHeader header1;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// The item whose RuntimeColumn is shown in PropertyGrid1, or null when nothing is
        /// selected. The move, delete and templatize handlers read it without a null check.
        /// </summary>
        public ColumnItem currentColumnItem;

		public GridColumnsPageControl()
		{
			this.InitializeComponent();
		}        

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rebuilds the tree roots: a data source node (only when currentDataSource is set, and
		/// kept in selectedDataSourceNode), a button group holding Select, edit command and Delete,
		/// then hyperlink and template nodes. It must run before LoadDataSourceFields, which adds
		/// children to selectedDataSourceNode.
		/// </summary>
		private void LoadAvailableColumnsTree()
		{
			this.availableColumnsTree.Nodes.Clear();
            if (this.currentDataSource != null)
            {
                this.selectedDataSourceNode = new DataSourceNode();
                this.availableColumnsTree.Nodes.Add(this.selectedDataSourceNode);
            }
			ButtonNode node = new ButtonNode();
			this.availableColumnsTree.Nodes.Add(node);
			ButtonNode node2 = new ButtonNode("Select", "Select", "Select");
			node.Nodes.Add(node2);
			EditCommandNode node3 = new EditCommandNode();
			node.Nodes.Add(node3);
			ButtonNode node4 = new ButtonNode("Delete", "Delete", "Delete");
			node.Nodes.Add(node4);
			HyperLinkNode node5 = new HyperLinkNode();
			this.availableColumnsTree.Nodes.Add(node5);
			TemplateNode node6 = new TemplateNode();
			this.availableColumnsTree.Nodes.Add(node6);
		}

		private void LoadColumnProperties()
		{
			string str = "Column properties";
            if (this.currentColumnItem != null)
            {
                // Loading mode makes the change handlers return early while the grid is being
                // filled, so showing a column does not set propChangesPending.
                GridEditor.EnterLoadingMode();
                    this.PropertyGrid1.SelectedObject = this.currentColumnItem.RuntimeColumn;
                    this.PropertyGrid1.Visible = true;
                    this.PropertyGrid1.Refresh();
                GridEditor.ExitLoadingMode();
			}
			else
			{
                this.PropertyGrid1.Visible = false;
                this.PropertyGrid1.Refresh();
			}
			this.columnPropsGroup.Text = str;
		}

		/// <summary>
		/// Rebuilds the list from the edited object's columns, with one ColumnItem per column. The
		/// first type test that matches picks the wrapper, and any other type becomes a
		/// CustomColumnItem. If Columns is null the list stays empty.
		/// </summary>
		private void LoadColumns()
		{
			this.selColumnsList.Items.Clear();
			EditObject itemToEdit = GridEditor.CurrEditObject;
			GridColumnCollection columns = itemToEdit.Columns;
			if (columns == null)
			{
				return;
			}
			int count = columns.Count;
			for (int i = 0; i < count; i++)
			{
				GridColumn column = columns[i];
				ColumnItem item = null;
				if (column is GridBoundColumn)
				{
					item = new BoundColumnItem((GridBoundColumn) column);
				}
				else if (column is GridButtonColumn)
				{
					item = new ButtonColumnItem((GridButtonColumn) column);
				}
				else if (column is GridHyperLinkColumn)
				{
					item = new HyperLinkColumnItem((GridHyperLinkColumn) column);
				}
				else if (column is GridTemplateColumn)
				{
					item = new TemplateColumnItem((GridTemplateColumn) column);
				}
				else if (column is GridEditCommandColumn)
				{
					item = new EditCommandColumnItem((GridEditCommandColumn) column);
				}
				else
				{
					item = new CustomColumnItem(column);
				}
				item.LoadColumnInfo();
                this.selColumnsList.Items.Add(item);
			}
			// With at least one column, the first item becomes current and selected.
			if (this.selColumnsList.Items.Count != 0)
			{
                this.currentColumnItem = (ColumnItem)this.selColumnsList.Items[0];
                this.currentColumnItem.Selected = true;
			}
		}

		/// <summary>
		/// Order matters: the data source must be resolved before the tree is built, and the tree
		/// must exist before fields are added to it. Button states are computed last, once the list
		/// and the checkbox reflect the edited object.
		/// </summary>
		public override void LoadComponent()
		{
			EditObject itemToEdit = GridEditor.CurrEditObject;
			LoadDataSourceItem();
			LoadAvailableColumnsTree();
			LoadDataSourceFields();
			this.autoColumnCheck.Checked = itemToEdit.AutoGenerateColumns;
			LoadColumns();
			UpdateEnabledVisibleState();
		}
         

		/// <summary>
		/// With a data source, adds one DataFieldNode with no name, then one per property whose
		/// type IsBindableType accepts, and selects the unnamed node. A null or empty field
		/// collection adds nothing and selects nothing. Without a data source, a
		/// DataFieldNode(null) is inserted at the top and selected.
		/// </summary>
		private void LoadDataSourceFields()
		{
			GridEditor.EnterLoadingMode();
			if (this.currentDataSource != null)
			{
                PropertyDescriptorCollection descriptors = this.currentDataSource.Fields;
				if ((descriptors != null) && (descriptors.Count > 0))
				{
					DataFieldNode node = new DataFieldNode();
                    this.selectedDataSourceNode.Nodes.Add(node);
					IEnumerator enumerator = descriptors.GetEnumerator();
					while (enumerator.MoveNext())
					{
						PropertyDescriptor descriptor = (PropertyDescriptor) enumerator.Current;
						if (System.Web.UI.WebControls.BaseDataList.IsBindableType(descriptor.PropertyType))
						{
							string name = descriptor.Name;
							DataFieldNode node2 = new DataFieldNode(name);
                            this.selectedDataSourceNode.Nodes.Add(node2);
						}
					}
                    this.availableColumnsTree.SelectedNode = node;
					node.EnsureVisible();
				}
			}
			else
			{
				DataFieldNode node3 = new DataFieldNode(null);
                this.availableColumnsTree.Nodes.Insert(0, node3);
                this.availableColumnsTree.SelectedNode = node3;
				node3.EnsureVisible();
			}
			GridEditor.ExitLoadingMode();
		}

        /// <summary>
        /// Returns at once if a data source is already resolved, so the lookup happens once per
        /// control. The grid's DataSource name is looked up in the design container. IListSource is
        /// tested before IEnumerable, and only a list source copies the edited object's DataMember.
        /// Any other component type leaves currentDataSource null.
        /// </summary>
        private void LoadDataSourceItem()
        {
            if (currentDataSource != null)
            {
                return;
            }

            GridDesigner grid = GridEditor.GridDesignerInstance;
            string dataSource = grid.DataSource;
            if (dataSource == null) return;
            System.ComponentModel.IContainer container = (IContainer)GridEditor.ComponentToEdit.Site.GetService(typeof(IContainer));
            if (container == null) return;
            System.ComponentModel.IComponent comp = container.Components[dataSource];
            if (comp == null) return;

            if (comp is IListSource) {
                GridBaseDataListPage.ListSourceDataSourceItem item = new GridBaseDataListPage.ListSourceDataSourceItem(dataSource, (IListSource)comp);
                item.CurrentDataMember = GridEditor.CurrEditObject.DataMember;
                currentDataSource = item;
            } else if (comp is IEnumerable) { 
                currentDataSource = new GridBaseDataListPage.DataSourceItem(dataSource, (IEnumerable)comp);
            } 
        }

        public PropertyGrid PropertyGrid1;
        public DataSourceNode selectedDataSourceNode;
        /// <summary>
        /// Only user edits reach the flag and SetDirty; calls made in loading mode are ignored.
        /// </summary>
        private void OnChangedColumnProperties(object source, EventArgs e)
		{
			if (GridEditor.IsLoading())
			{
				return;
			}
            this.propChangesPending = true;
			GridEditor.SetDirty();
		}

		/// <summary>
		/// Only marks the page dirty and refreshes buttons. The checkbox value is written to
		/// AutoGenerateColumns in SaveComponent.
		/// </summary>
		private void OnCheckChangedAutoColumn(object source, EventArgs e)
		{
			if (GridEditor.IsLoading())
			{
				return;
			}
			GridEditor.SetDirty();
            UpdateEnabledVisibleState();
		}

		/// <summary>
		/// Casts the selected tree node to AvailableColumnNode, then saves pending edits before the
		/// current item changes.
		/// </summary>
		private void OnClickAddColumn(object source, EventArgs e)
		{
			AvailableColumnNode selectedNode = (AvailableColumnNode) this.availableColumnsTree.SelectedNode;
            if (this.propChangesPending)
            {
                this.SaveColumnProperties();
            }
			if (!selectedNode.CreatesMultipleColumns)
			{
				ColumnItem item = selectedNode.CreateColumn();
				this.selColumnsList.Items.Add(item);
                this.currentColumnItem = item;
                this.currentColumnItem.Selected = true;
                this.currentColumnItem.EnsureVisible();
			}
			else
			{
				// Multi-column nodes build items from the data source fields. All of them are
				// appended and the last one becomes current; for example, three fields add three
				// items and select the third.
				ColumnItem[] itemArray = selectedNode.CreateColumns(this.currentDataSource.Fields);
				int length = itemArray.Length;
				for (int i = 0; i < length; i++)
				{
                    this.selColumnsList.Items.Add(itemArray[i]);
				}
                this.currentColumnItem = itemArray[length - 1];
                this.currentColumnItem.Selected = true;
				this.currentColumnItem.EnsureVisible();
			}
			this.selColumnsList.Focus();
			GridEditor.SetDirty();
			this.UpdateEnabledVisibleState();
		}

		/// <summary>
		/// Chooses which item to select next. With 4 items, deleting index 3 selects index 2, while
		/// deleting index 1 selects the item that moves up into index 1. With a single item,
		/// nothing is selected afterwards.
		/// </summary>
		private void OnClickDeleteColumn(object source, EventArgs e)
		{
            int currentIndex = this.currentColumnItem.Index;
            int newIndex = -1;
            int count = this.selColumnsList.Items.Count;
            if (count > 1)
            {
                if (currentIndex == (count - 1))
                {
                    newIndex = currentIndex - 1;
                }
                else
                {
                    newIndex = currentIndex;
                }
            }
            // Pending edits are dropped, not saved, because their column is being removed.
            this.propChangesPending = false;
            this.currentColumnItem.Remove();
            this.currentColumnItem = null;
            if (newIndex != -1)
            {
                this.currentColumnItem = (ColumnItem)this.selColumnsList.Items[newIndex];
                this.currentColumnItem.Selected = true;
                this.currentColumnItem.EnsureVisible();
            }
			GridEditor.SetDirty();
			this.UpdateEnabledVisibleState();
		}

		private void OnClickMoveColumnDown(object source, EventArgs e)
		{
            if (this.propChangesPending)
            {
                this.SaveColumnProperties();
            }
            // Removes the item and inserts it one place later. For example, with 4 items, index 1
            // is removed and then inserted at 2. The down button is enabled only when index <
            // count - 1, which keeps the insert position in range.
            int currentIndex = this.currentColumnItem.Index;
            ListViewItem item = this.selColumnsList.Items[currentIndex];
            this.selColumnsList.Items.RemoveAt(currentIndex);
            this.selColumnsList.Items.Insert(currentIndex + 1, item);
            this.currentColumnItem = (ColumnItem)this.selColumnsList.Items[currentIndex + 1];
            this.currentColumnItem.Selected = true;
            this.currentColumnItem.EnsureVisible();
			GridEditor.SetDirty();
			this.UpdateEnabledVisibleState();
		}

		private void OnClickMoveColumnUp(object source, EventArgs e)
		{
			if (this.propChangesPending)
			{
				this.SaveColumnProperties();
			}
            // Same as moving down but one place earlier; the up button is enabled only when index
            // > 0.
            int currentIndex = this.currentColumnItem.Index;
            ListViewItem item = this.selColumnsList.Items[currentIndex];
            this.selColumnsList.Items.RemoveAt(currentIndex);
            this.selColumnsList.Items.Insert(currentIndex - 1, item);
            this.currentColumnItem = (ColumnItem)this.selColumnsList.Items[currentIndex - 1];
            this.currentColumnItem.Selected = true;
            this.currentColumnItem.EnsureVisible();
            GridEditor.SetDirty();
            this.UpdateEnabledVisibleState();
		}

		private void OnClickTemplatize(object source, LinkLabelLinkClickedEventArgs e)
		{
            if (this.propChangesPending)
            {
                this.SaveColumnProperties();
            }
            // Column info is saved before the template column is built from it. The new item
            // replaces the old one at the same index, so the column order is kept.
            this.currentColumnItem.SaveColumnInfo();
            GridTemplateColumn col = this.currentColumnItem.GetTemplateColumn(GridEditor.ComponentToEdit);
            TemplateColumnItem item = new TemplateColumnItem(col);
            item.LoadColumnInfo();
            this.selColumnsList.Items[this.currentColumnItem.Index] = item;
            this.currentColumnItem = item;
            this.currentColumnItem.Selected = true;
            GridEditor.SetDirty();
            this.UpdateEnabledVisibleState();
		}

		private void OnSelChangedAvailableColumns(object source, TreeViewEventArgs e)
		{
            this.UpdateEnabledVisibleState();
		}

		private void OnSelIndexChangedSelColumnsList(object source, EventArgs e)
		{
			// Saves edits for the item that is losing the selection before the current item is
			// switched.
			if (this.propChangesPending)
			{
				this.SaveColumnProperties();
			}
            if (this.selColumnsList.SelectedItems.Count == 0)
            {
                this.currentColumnItem = null;
            }
            else
            {
                this.currentColumnItem = (ColumnItem)this.selColumnsList.SelectedItems[0];
            }
            this.LoadColumnProperties();
			this.UpdateEnabledVisibleState();
		}

		/// <summary>
		/// Only clears the flag. PropertyGrid1 edits RuntimeColumn directly, and SaveComponent
		/// reads that same object.
		/// </summary>
		private void SaveColumnProperties()
		{
            this.propChangesPending = false;
		}

		public override void SaveComponent()
		{
            if (this.propChangesPending)
			{
				this.SaveColumnProperties();
			}
			EditObject itemToEdit = GridEditor.CurrEditObject;
			GridDesigner designerInstance = GridEditor.GridDesignerInstance;
			itemToEdit.AutoGenerateColumns = this.autoColumnCheck.Checked;
			GridColumnCollection columns = itemToEdit.Columns;
			// The collection is cleared and refilled in list order, so the list order becomes the
			// column order. OnColumnsChanged is called once, after all columns are added.
			columns.Clear();
            int count = this.selColumnsList.Items.Count;
			for (int i = 0; i < count; i++)
			{
                ColumnItem item = (ColumnItem)this.selColumnsList.Items[i];
                columns.Add(item.RuntimeColumn);
			}
			designerInstance.OnColumnsChanged();
		}

		/// <summary>
		/// Reads the ListView's actual selection, not currentColumnItem. For example, with 3
		/// columns and index 2 selected, up is enabled and down is disabled because 2 &lt; 2 is
		/// false. With no selection, index stays -1 and move, delete and templatize are all off.
		/// The cast assumes every tree node is an AvailableColumnNode.
		/// </summary>
		private void UpdateEnabledVisibleState()
		{
			AvailableColumnNode selectedNode = (AvailableColumnNode) this.availableColumnsTree.SelectedNode;
            int numColumns = this.selColumnsList.Items.Count;
            int numSel = this.selColumnsList.SelectedItems.Count;
            ColumnItem selColumn = null;
            int index = -1;
            if (numSel != 0)
            {
                selColumn = (ColumnItem)this.selColumnsList.SelectedItems[0];
            }
            if (selColumn != null)
            {
                index = selColumn.Index;
            }
            bool curColOK = (index != -1);
            this.addColumnButton.Enabled = ((selectedNode != null) && selectedNode.IsColumnCreator);
            this.moveColumnUpButton.Enabled = index > 0;
            this.moveColumnDownButton.Enabled = (index >= 0) && (index < (numColumns - 1));
            this.deleteColumnButton.Enabled = curColOK;
            this.templatizeLink.Visible = (selColumn != null) && selColumn.CanBeTempletized;
		}

		#region component
		/// <summary>
		/// Owns the ImageList created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GridColumnsPageControl));
			this.autoColumnCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new SymeZa.LanreVanDesign.GroupLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.availableColumnsTree = new System.Windows.Forms.TreeView();
			this.list1 = new System.Windows.Forms.ImageList(this.components);
			this.addColumnButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.selColumnsList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.header1 = new System.Windows.Forms.ColumnHeader();
			this.moveColumnUpButton = new System.Windows.Forms.Button();
			this.moveColumnDownButton = new System.Windows.Forms.Button();
			this.deleteColumnButton = new System.Windows.Forms.Button();
            this.columnPropsGroup = new SymeZa.LanreVanDesign.GroupLabel();
			this.templatizeLink = new System.Windows.Forms.LinkLabel();
			this.PropertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// autoColumnCheck
			// 
			this.autoColumnCheck.Location = new System.Drawing.Point(4, 4);
			this.autoColumnCheck.Name = "autoColumnCheck";
			this.autoColumnCheck.Size = new System.Drawing.Size(400, 16);
			this.autoColumnCheck.TabIndex = 0;
			this.autoColumnCheck.Text = "&Create columns automatically at run time";
			this.autoColumnCheck.CheckedChanged += new System.EventHandler(this.OnCheckChangedAutoColumn);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(431, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Column list";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Available columns:";
			// 
			// availableColumnsTree
			// 
			this.availableColumnsTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.availableColumnsTree.HideSelection = false;
			this.availableColumnsTree.ImageIndex = -1;
			this.availableColumnsTree.Indent = 5;
			this.availableColumnsTree.Location = new System.Drawing.Point(12, 58);
			this.availableColumnsTree.Name = "availableColumnsTree";
			this.availableColumnsTree.SelectedImageIndex = -1;
			this.availableColumnsTree.Size = new System.Drawing.Size(170, 88);
			this.availableColumnsTree.TabIndex = 3;
            this.availableColumnsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelChangedAvailableColumns);
			// 
			// list1
			// 
			this.list1.ImageSize = new System.Drawing.Size(25, 25);
			this.list1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("list1.ImageStream")));
			this.list1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			// 
			// addColumnButton
			// 
			this.addColumnButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.addColumnButton.Location = new System.Drawing.Point(187, 80);
			this.addColumnButton.Name = "addColumnButton";
			this.addColumnButton.Size = new System.Drawing.Size(24, 24);
			this.addColumnButton.TabIndex = 4;
			this.addColumnButton.Text = ">";
			this.addColumnButton.Click += new System.EventHandler(this.OnClickAddColumn);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(216, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 14);
			this.label3.TabIndex = 5;
			this.label3.Text = "&Selected columns:";
			// 
			// selColumnsList
			// 
			this.selColumnsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.selColumnsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeader1});
			this.selColumnsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.selColumnsList.HideSelection = false;
			this.selColumnsList.LabelWrap = false;
			this.selColumnsList.Location = new System.Drawing.Point(216, 58);
			this.selColumnsList.MultiSelect = false;
			this.selColumnsList.Name = "selColumnsList";
			this.selColumnsList.Size = new System.Drawing.Size(155, 88);
			this.selColumnsList.TabIndex = 6;
			this.selColumnsList.View = System.Windows.Forms.View.Details;
            this.selColumnsList.SelectedIndexChanged += new System.EventHandler(this.OnSelIndexChangedSelColumnsList);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 150;
			// 
			// header1
			// 
			this.header1.Width = 176;
			// 
			// moveColumnUpButton
			// 
			this.moveColumnUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.moveColumnUpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.moveColumnUpButton.ImageIndex = 0;
			this.moveColumnUpButton.ImageList = this.list1;
			this.moveColumnUpButton.Location = new System.Drawing.Point(376, 58);
			this.moveColumnUpButton.Name = "moveColumnUpButton";
			this.moveColumnUpButton.Size = new System.Drawing.Size(28, 28);
			this.moveColumnUpButton.TabIndex = 7;
			this.moveColumnUpButton.Click += new System.EventHandler(this.OnClickMoveColumnUp);
			// 
			// moveColumnDownButton
			// 
			this.moveColumnDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.moveColumnDownButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.moveColumnDownButton.ImageIndex = 1;
			this.moveColumnDownButton.ImageList = this.list1;
			this.moveColumnDownButton.Location = new System.Drawing.Point(376, 88);
			this.moveColumnDownButton.Name = "moveColumnDownButton";
			this.moveColumnDownButton.Size = new System.Drawing.Size(28, 28);
			this.moveColumnDownButton.TabIndex = 8;
			this.moveColumnDownButton.Click += new System.EventHandler(this.OnClickMoveColumnDown);
			// 
			// deleteColumnButton
			// 
			this.deleteColumnButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.deleteColumnButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deleteColumnButton.ImageIndex = 2;
			this.deleteColumnButton.ImageList = this.list1;
			this.deleteColumnButton.Location = new System.Drawing.Point(376, 118);
			this.deleteColumnButton.Name = "deleteColumnButton";
			this.deleteColumnButton.Size = new System.Drawing.Size(28, 28);
			this.deleteColumnButton.TabIndex = 9;
			this.deleteColumnButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.deleteColumnButton.Click += new System.EventHandler(this.OnClickDeleteColumn);
			// 
			// columnPropsGroup
			// 
			this.columnPropsGroup.Location = new System.Drawing.Point(8, 150);
			this.columnPropsGroup.Name = "columnPropsGroup";
			this.columnPropsGroup.Size = new System.Drawing.Size(431, 14);
			this.columnPropsGroup.TabIndex = 10;
			this.columnPropsGroup.Text = "Column properties";
			// 
			// templatizeLink
			// 
			this.templatizeLink.Location = new System.Drawing.Point(18, 417);
			this.templatizeLink.Name = "templatizeLink";
			this.templatizeLink.Size = new System.Drawing.Size(400, 16);
			this.templatizeLink.TabIndex = 25;
			this.templatizeLink.TabStop = true;
			this.templatizeLink.Text = "Convert this column into a Template Column";
			this.templatizeLink.Visible = false;
			this.templatizeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnClickTemplatize);
			// 
			// PropertyGrid1
			// 
			this.PropertyGrid1.BackColor = System.Drawing.SystemColors.Control;
			this.PropertyGrid1.CommandsBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid1.CommandsVisibleIfAvailable = true;
			this.PropertyGrid1.HelpVisible = false;
			this.PropertyGrid1.LargeButtons = false;
			this.PropertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid1.Location = new System.Drawing.Point(7, 167);
			this.PropertyGrid1.Name = "PropertyGrid1";
			this.PropertyGrid1.Size = new System.Drawing.Size(440, 247);
			this.PropertyGrid1.TabIndex = 27;
			this.PropertyGrid1.Text = "PropertyGrid";
			this.PropertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.PropertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.PropertyGrid1_PropertyValueChanged);
			// 
			// GridColumnsPageControl
			// 
			this.Controls.Add(this.PropertyGrid1);
			this.Controls.Add(this.templatizeLink);
			this.Controls.Add(this.columnPropsGroup);
			this.Controls.Add(this.deleteColumnButton);
			this.Controls.Add(this.moveColumnDownButton);
			this.Controls.Add(this.moveColumnUpButton);
			this.Controls.Add(this.selColumnsList);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.addColumnButton);
			this.Controls.Add(this.availableColumnsTree);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.autoColumnCheck);
			this.Name = "GridColumnsPageControl";
			this.Size = new System.Drawing.Size(456, 432);
			this.Load += new System.EventHandler(this.GridColumnsPageControl_Load);
			this.ResumeLayout(false);

		}
		#endregion component

        private void GridColumnsPageControl_Load(object sender, EventArgs e)
        {

        }

        private void PropertyGrid1_PropertyValueChanged(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Sends PropertyGrid1 edits to the shared handler, which ignores them in loading mode.
            OnChangedColumnProperties(sender, e);
        }
	}
}
