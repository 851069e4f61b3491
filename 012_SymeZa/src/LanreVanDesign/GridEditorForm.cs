/*
 * Provides a modal editor for a LanreVan component and the tree of table views below it. The upper
 * tree lists the master table view and its nested detail tables, and each node's Tag holds its
 * GridTableView. The lower tree lists the property pages for the selected node, and the panel
 * hosts one page control at a time. Edits on a page mark the form dirty, and any change of
 * selection first asks whether to apply them. Applying saves the active page and raises a
 * component-changed notification on the GridDesigner. The toolbar buttons add, delete and reorder
 * detail tables, then apply and rebuild both trees.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{	
	/// <summary>
	/// The dialog returns OK only when some change was made, and that result reaches the caller
	/// through EditComponent.
	/// </summary>
	internal class GridEditorForm : System.Windows.Forms.Form, IGridEditorForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TreeView treeViewPropertyPages;
		private System.Windows.Forms.TreeView treeViewHierarchy;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lProperties;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ImageList list1;
		private System.Windows.Forms.Button btnTableMoveDown;
		private System.Windows.Forms.Button btnTableMoveUp;
		private System.Windows.Forms.Button btnTableNew;
		private System.Windows.Forms.Button btnTableDelete;

    /// <summary>
    /// This is a counter rather than a flag, so nested Enter/Exit pairs stay balanced and IsLoading
    /// stays true until the outermost exit.
    /// </summary>
    private int _loadingCount = 0;
		/// <summary>
		/// SetDirty sets this and nothing here clears it, so once any edit happens, OK closes with
		/// DialogResult.OK even if the edits were already applied.
		/// </summary>
		private bool componentChanged = false;
		/// <summary>
		/// Marks unapplied edits on the active page. ApplyChanges clears it, and it decides whether
		/// selection changes must prompt.
		/// </summary>
		private bool _isDirty = false;

    private GridDesigner _gridDesignerInstance = null;
    private LanreVan _componentToEdit = null;

    /// <summary>
    /// Taken from the Tag of the hierarchy node last selected. A node without a Tag leaves the
    /// previous value in place.
    /// </summary>
    private GridTableView _currTableView = null;

    #region Construction

    public GridEditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion
    
    #region Properties

    /// <summary>
    /// Callers never get null. An empty panel yields a new GridEmptyEditorControl, otherwise the
    /// first hosted control is cast to the page interface.
    /// </summary>
    private IGridPropertyPageControl ActiveEditorPage
    {
      get
      {
        if (this.panel1.Controls.Count > 0)
          return (IGridPropertyPageControl) this.panel1.Controls[0];
        else
          return new GridEmptyEditorControl();
      }
    }

    #endregion

    #region LoadingCount

    public void EnterLoadingMode()
    {
      this._loadingCount++;
    }

    public void ExitLoadingMode()
    {
      this._loadingCount--;
    }

    public bool IsLoading()
    {
      return this._loadingCount > 0;
    }

    #endregion Loading

		#region Dirty stuff

		public bool IsDirty
		{
			get
			{
				return this._isDirty;
			}
		}

		/// <summary>
		/// Also enables the Apply button, so Apply is clickable only while edits are pending.
		/// </summary>
		public void SetDirty()
		{
			this.componentChanged = true;
			this.btnApply.Enabled = true;
			this._isDirty = true;
		}

		/// <summary>
		/// Leaves componentChanged untouched, so OK still reports a change after an apply.
		/// </summary>
		public void SetNotDirty()
		{
			this.btnApply.Enabled = false;
			this._isDirty = false;
		}

		#endregion Dirty

    #region IGridEditorForm Members

    public void SetGridDesignerInstance(GridDesigner designerInstanace)
    {
      this._gridDesignerInstance = designerInstanace;
    }

    public GridDesigner GridDesignerInstance
    {
      get
      {
        return this._gridDesignerInstance;
      }
    }

    public LanreVan ComponentToEdit
    {
      get
      {
        return _componentToEdit;
      }
    }

    public GridTableView CurrTableView
    {
      get
      {        
        return this._currTableView;
      }
    }

    /// <summary>
    /// Any node other than the top root, including the "Master table" node, edits a table view. The
    /// root node edits the LanreVan itself. A new wrapper is created on every read.
    /// </summary>
    public EditObject CurrEditObject
    {
      get
      {        
        if (this.SelectedIsGridTableView)
          return new EditObjectFromDataView(this.CurrTableView);
        else
          return new EditObjectFromLanreVan(this.ComponentToEdit);        
      }
    }

    #endregion

    #region Component to edit, designer etc

    private void SetComponentToEdit(LanreVan component)
    {
      this._componentToEdit = component;
    }
		
    /// <summary>
    /// The designer and component must be set before ShowDialog, because the Load handler builds
    /// the trees from ComponentToEdit. Returns true only when OK closed the dialog after a change.
    /// </summary>
    public bool EditComponent(LanreVan component, GridDesigner designer)
    {
      this.SetGridDesignerInstance(designer);
      this.SetComponentToEdit(component);

      DialogResult result = this.ShowDialog();
      return (result == DialogResult.OK);
    }

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GridEditorForm));
			this.treeViewPropertyPages = new System.Windows.Forms.TreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.treeViewHierarchy = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lProperties = new System.Windows.Forms.Label();
			this.btnTableDelete = new System.Windows.Forms.Button();
			this.list1 = new System.Windows.Forms.ImageList(this.components);
			this.btnTableMoveDown = new System.Windows.Forms.Button();
			this.btnTableMoveUp = new System.Windows.Forms.Button();
			this.btnTableNew = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeViewPropertyPages
			// 
			this.treeViewPropertyPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewPropertyPages.HideSelection = false;
			this.treeViewPropertyPages.ImageIndex = -1;
			this.treeViewPropertyPages.Indent = 15;
			this.treeViewPropertyPages.Location = new System.Drawing.Point(4, 169);
			this.treeViewPropertyPages.Name = "treeViewPropertyPages";
			this.treeViewPropertyPages.SelectedImageIndex = -1;
			this.treeViewPropertyPages.Size = new System.Drawing.Size(208, 287);
			this.treeViewPropertyPages.TabIndex = 0;
			this.treeViewPropertyPages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPropertyPages_AfterSelect);
			this.treeViewPropertyPages.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewPropertyPages_BeforeSelect);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(216, 18);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(504, 438);
			this.panel1.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(512, 465);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(64, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(584, 465);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(408, 465);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(68, 23);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// treeViewHierarchy
			// 
			this.treeViewHierarchy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewHierarchy.HideSelection = false;
			this.treeViewHierarchy.ImageIndex = -1;
			this.treeViewHierarchy.Indent = 15;
			this.treeViewHierarchy.Location = new System.Drawing.Point(5, 17);
			this.treeViewHierarchy.Name = "treeViewHierarchy";
			this.treeViewHierarchy.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																									   new System.Windows.Forms.TreeNode("Node0", new System.Windows.Forms.TreeNode[] {
																																														   new System.Windows.Forms.TreeNode("Node1", new System.Windows.Forms.TreeNode[] {
																																																																		   new System.Windows.Forms.TreeNode("Node2")})})});
			this.treeViewHierarchy.SelectedImageIndex = -1;
			this.treeViewHierarchy.Size = new System.Drawing.Size(175, 127);
			this.treeViewHierarchy.TabIndex = 2;
			this.treeViewHierarchy.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewHierarchy_AfterSelect);
			this.treeViewHierarchy.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewHierarchy_BeforeSelect);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Grid hierarchy objects:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 150);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Property pages of selected object:";
			// 
			// lProperties
			// 
			this.lProperties.Location = new System.Drawing.Point(217, 0);
			this.lProperties.Name = "lProperties";
			this.lProperties.Size = new System.Drawing.Size(415, 16);
			this.lProperties.TabIndex = 8;
			this.lProperties.Text = "Available properties:";
			// 
			// btnTableDelete
			// 
			this.btnTableDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTableDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnTableDelete.ImageIndex = 2;
			this.btnTableDelete.ImageList = this.list1;
			this.btnTableDelete.Location = new System.Drawing.Point(186, 107);
			this.btnTableDelete.Name = "btnTableDelete";
			this.btnTableDelete.Size = new System.Drawing.Size(23, 23);
			this.btnTableDelete.TabIndex = 9;
			this.btnTableDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnTableDelete.Click += new System.EventHandler(this.btnDeleteTable_Click);
			// 
			// list1
			// 
			this.list1.ImageSize = new System.Drawing.Size(25, 25);
			this.list1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("list1.ImageStream")));
			this.list1.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			// 
			// btnTableMoveDown
			// 
			this.btnTableMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTableMoveDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnTableMoveDown.ImageIndex = 1;
			this.btnTableMoveDown.ImageList = this.list1;
			this.btnTableMoveDown.Location = new System.Drawing.Point(187, 75);
			this.btnTableMoveDown.Name = "btnTableMoveDown";
			this.btnTableMoveDown.Size = new System.Drawing.Size(23, 23);
			this.btnTableMoveDown.TabIndex = 8;
			this.btnTableMoveDown.Click += new System.EventHandler(this.btnTableMoveDown_Click);
			// 
			// btnTableMoveUp
			// 
			this.btnTableMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTableMoveUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnTableMoveUp.ImageIndex = 0;
			this.btnTableMoveUp.ImageList = this.list1;
			this.btnTableMoveUp.Location = new System.Drawing.Point(187, 51);
			this.btnTableMoveUp.Name = "btnTableMoveUp";
			this.btnTableMoveUp.Size = new System.Drawing.Size(23, 23);
			this.btnTableMoveUp.TabIndex = 7;
			this.btnTableMoveUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnTableMoveUp.Click += new System.EventHandler(this.btnTableMoveUp_Click);
			// 
			// btnTableNew
			// 
			this.btnTableNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTableNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnTableNew.ImageIndex = 3;
			this.btnTableNew.ImageList = this.list1;
			this.btnTableNew.Location = new System.Drawing.Point(187, 18);
			this.btnTableNew.Name = "btnTableNew";
			this.btnTableNew.Size = new System.Drawing.Size(23, 23);
			this.btnTableNew.TabIndex = 6;
			this.btnTableNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnTableNew.Click += new System.EventHandler(this.btnTableNew_Click);
			// 
			// GridEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(726, 500);
			this.Controls.Add(this.btnTableNew);
			this.Controls.Add(this.btnTableDelete);
			this.Controls.Add(this.btnTableMoveDown);
			this.Controls.Add(this.btnTableMoveUp);
			this.Controls.Add(this.lProperties);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.treeViewHierarchy);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.treeViewPropertyPages);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "GridEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LanreVan Property Builder";
			this.Load += new System.EventHandler(this.GridEditorForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// SetNotDirty must run first so the selection events fired while the trees are built do
		/// not prompt.
		/// </summary>
		private void GridEditorForm_Load(object sender, System.EventArgs e)
		{
			// Init the dirty state to false
			this.SetNotDirty();
      // Build the hierarchy tree and property page tree
			this.RebuildTrees();
		}

    /// <summary>
    /// The root node carries the master view in its Tag, and BuildHierarchyTree adds a "Master
    /// table" child under it. Setting SelectedNode fires the hierarchy select events, which rebuild
    /// the page tree. The call at the end rebuilds it again.
    /// </summary>
    public void RebuildTrees()
    {
      // hierarchy
      this.treeViewHierarchy.Nodes.Clear();
      TreeNode rootNode = new TreeNode(this.GridName);
      rootNode.Tag = this.ComponentToEdit.MasterTableView;
      this.treeViewHierarchy.Nodes.Add(rootNode);
      // Add the master table view to the hierarchy 
      this.BuildHierarchyTree(rootNode, this.ComponentToEdit.MasterTableView);
      // expand all nodes
      this.treeViewHierarchy.ExpandAll();
      // Make the Master-Node active      
      this.treeViewHierarchy.SelectedNode = rootNode;
      // builds the propertypage tree
      this.BuildPropertyPageTree();
    }

    /// <summary>
    /// For a component with ID "Grid1" this yields "LanreVan - Grid1".
    /// </summary>
    private string GridName
    {
      get 
      {
        return "LanreVan - " + ComponentToEdit.ID;
      }
    }

    /// <summary>
    /// Compares against the first top-level node, so this is false when nothing is selected or when
    /// the grid root is selected.
    /// </summary>
    private bool SelectedIsGridTableView
    {
      get
      {
        return this.treeViewHierarchy.SelectedNode != null && this.treeViewHierarchy.SelectedNode != this.treeViewHierarchy.Nodes[0];
      }
    }

    #region Rebuild propertypage tree
    
    /// <summary>
    /// The page names here must match the strings that treeViewPropertyPages_AfterSelect compares,
    /// ignoring case. A name without a match shows an empty editor. Grid level gets "General
    /// Settings", while table views get "TableView Settings" and "Columns".
    /// </summary>
    private void BuildPropertyPageTree()
    {
      this.treeViewPropertyPages.Nodes.Clear();
      
      if (!this.SelectedIsGridTableView)
        this.treeViewPropertyPages.Nodes.AddRange(
          new TreeNode[] { new TreeNode(this.GridName, new TreeNode[] {      
                                                                    new TreeNode("General Settings"),
                                                                    new TreeNode("Paging"),
                                                                    new TreeNode("Styles manager"),
                                                                    new TreeNode("Borders"),
                                                                  })
                         });
      else
        this.treeViewPropertyPages.Nodes.AddRange(
          new TreeNode[] { new TreeNode(this.GridName, new TreeNode[] {      
                                                                        new TreeNode("TableView Settings"),
                                                                        new TreeNode("Paging"),                                                 
                                                                        new TreeNode("Styles manager"),
                                                                        new TreeNode("Borders"),
                                                                        new TreeNode("Columns"),
                                                                       })
                         });
      this.treeViewPropertyPages.ExpandAll();
    }

    /// <summary>
    /// Depth-first: each table view becomes a child node of its parent's node, tagged with the
    /// view, and then its DetailTables are added beneath it.
    /// </summary>
    private void BuildHierarchyTree(TreeNode rootNode, GridTableView tableView)
    {
      // A detail table with DataMember "Orders" is labelled "Details: Orders". An empty DataMember
      // falls back to HierarchyIndex.
      string DetailTableConnectedWithDataSetField = string.Format("Details: {0}",  tableView.DataMember != string.Empty ? tableView.DataMember : tableView.HierarchyIndex);
      // The master view's label is replaced with "Master table".
      if (tableView == this.ComponentToEdit.MasterTableView)
        DetailTableConnectedWithDataSetField = "Master table";
      
      TreeNode tableViewNode = new TreeNode(DetailTableConnectedWithDataSetField);
      tableViewNode.Tag = tableView;
      rootNode.Nodes.Add(tableViewNode);
      foreach (GridTableView nextTableView in tableView.DetailTables)
        this.BuildHierarchyTree(tableViewNode, nextTableView);
    }
    #endregion

    /// <summary>
    /// Returns true only when the user presses OK. Closing the box or pressing Cancel gives false.
    /// </summary>
    public bool Prompt(string Text)
    {
      return MessageBox.Show(Text, "LanreVan designer", MessageBoxButtons.OKCancel) == DialogResult.OK;
    }

    #region Controlling UI behaviour

    /// <summary>
    /// Declining to apply pending edits cancels the selection change, so the user stays on the page
    /// that holds those edits.
    /// </summary>
    private void treeViewPropertyPages_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      e.Cancel = !this.ApplyChanges();
    }

    /// <summary>
    /// Same guard as for the page tree. Switching table views with unapplied edits either saves
    /// them or keeps the current node.
    /// </summary>
    private void treeViewHierarchy_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      e.Cancel = !this.ApplyChanges();
    }

    /// <summary>
    /// Replaces the hosted page with a new control chosen by node text. The root page node and any
    /// unknown text get the empty editor.
    /// </summary>
    private void treeViewPropertyPages_AfterSelect(object sender, TreeViewEventArgs e)
    {      
		  // no SetDirty bc here the user just selects another editor page
			this.panel1.Controls.Clear();

      // determine the new property form
    	IGridPropertyPageControl PropertyPageControl = null;
      
      if (string.Compare(e.Node.Text, "general settings", true) == 0)
        PropertyPageControl = new GridGeneralPageControl();
      else if (string.Compare(e.Node.Text, "borders", true) == 0)
        PropertyPageControl = new GridBordersPageControl();
      else if (string.Compare(e.Node.Text, "paging", true) == 0)
        PropertyPageControl = new GridPagingPageControl();
      else if (string.Compare(e.Node.Text, "styles manager", true) == 0)
        PropertyPageControl = new GridFormatPageControl();
      else if (string.Compare(e.Node.Text, "Columns", true) == 0)
        PropertyPageControl = new GridColumnsPageControl();
      else if (string.Compare(e.Node.Text, "TableView Settings", true) == 0)
        PropertyPageControl = new GridTableSettingsPageControl();      
      else
        PropertyPageControl = new GridEmptyEditorControl();

      // Gives the page this form before loading, so the page can reach CurrEditObject and the
      // loading and dirty methods.
      PropertyPageControl.SetGridEditor(this);

      System.Windows.Forms.UserControl control = PropertyPageControl.GetControl();
      this.panel1.Controls.Add(control);

      // tricky tricky.. in this phase we need to load the selected component
      // at the properytypage to display the correct values. In e.g. an 
      // onchanged handle from a combo we have to distinct if we changed the
      // value by loading the current component or by changed it manually.
      // So we set the EnterLoadingMode until the component is loaded
      // and afterwards call the ExitLoadingMode     
      this.EnterLoadingMode();
      try 
      {      
        PropertyPageControl.LoadComponent();      
      }
      finally
      {
        this.ExitLoadingMode();     
      }

      // sometimes the panel stays empty until it is clicked on it manually
      control.Visible = true;
			this.PropertyPageChanged();
    }

    
    /// <summary>
    /// Saves the active page only if any change happened since the dialog opened. Otherwise it
    /// closes with Cancel, so EditComponent returns false.
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
		{
      // only base the result on the changed state          
			if (this.componentChanged)
			{
        this.ActiveEditorPage.SaveComponent();      
        this.SetNotDirty();
				DialogResult = DialogResult.OK;				
      }
			else					
				DialogResult = DialogResult.Cancel;			
		}

    /// <summary>
    /// Applies the changes done by the user to the
    /// currently selected activeproperty page user control
    /// </summary>
    private bool ApplyChanges()
    {
      //no changes to apply
      if (!this.IsDirty)
        return true;      

      // The parameterless overload always asks the user before saving pending edits.
      return this.ApplyChanges(true);
    }

    /// <summary>
    /// Returns false only when the prompt is declined. With no pending edits, or after a successful
    /// save, it returns true.
    /// </summary>
    private bool ApplyChanges(bool prompt)
    {
      //no changes to apply
      if (!this.IsDirty)
        return true;      

      if (prompt && !this.Prompt("Apply changes done so far?"))
        return false;

      // after the changes are passed to the saveComponent function
      // of the current active control we can have a new instance of 
      // the data grid
      this.ActiveEditorPage.SaveComponent();
      
      // Only the component is passed. The member, old value and new value are all null.
      ComponentChangedEventArgs args = 
      new ComponentChangedEventArgs(ComponentToEdit, null, null, null);
      // Tells the designer the component changed after the active page has saved.
      this.GridDesignerInstance.OnComponentChanged(this.GridDesignerInstance, args);

      this.SetNotDirty();
      
      return true;
    }

    /// <summary>
    /// Apply does not prompt. The page is then told the changes went through.
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e)
    {
      this.ApplyChanges(false);
      this.ActiveEditorPage.ChangesApplied();
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }      

		/// <summary>
		/// Updates the header above the panel, for example "Paging: properties for Master table".
		/// </summary>
		private void PropertyPageChanged()
		{
			// Has mybe not been set by the hierarchy BeforeSelect event
			// but by the designer code.
			if (this.treeViewPropertyPages.SelectedNode == null || this.treeViewHierarchy.SelectedNode == null)
				return;

			// root node has no label assigned
			if (this.treeViewPropertyPages.SelectedNode == this.treeViewPropertyPages.Nodes[0])
			{
				// The root page node of the property page tree has no page of its own, so the
				// header asks for a page instead.
				this.lProperties.Text = "Select a propery page to customize properties";
				return;
			}

			// there was cases where the instance was disposed also the
			// control parameter checks not for null lProperties was null.
			if (this.lProperties != null)
        this.lProperties.Text = this.treeViewPropertyPages.SelectedNode.Text + ": properties for " + this.treeViewHierarchy.SelectedNode.Text;
		}

    #endregion

    #region Mangae tableview Events

    /// <summary>
    /// Rebuilds the page tree for the new node and keeps the same page open where it exists. For
    /// example, "Paging" stays selected when moving between tables.
    /// </summary>
    private void treeViewHierarchy_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // the treenode keeps all values
      TreeNode handeledNode = e.Node;

      // the node hold the value of the gridtableview object
      // in it's tag property
      if (handeledNode.Tag != null)
      {          
        // the current tableview
        this._currTableView = (GridTableView) handeledNode.Tag;
      }
          
      // Only the Text of this old node is used later, because BuildPropertyPageTree clears the
      // tree it belongs to.
      TreeNode selectedPage = this.treeViewPropertyPages.SelectedNode;
      
      this.BuildPropertyPageTree();

      // The page tree's root node takes the selected hierarchy label, such as "Master table",
      // instead of the grid name.
      TreeNode genNode = this.treeViewPropertyPages.Nodes[0];
      genNode.Text = handeledNode.Text;

      // If no node in the new tree matches, for example "Columns" when returning to the grid root,
      // the root page node is selected instead.
      if (selectedPage != null && !this.SetTreeViewSelectedNode(this.treeViewPropertyPages.Nodes, selectedPage.Text))
          this.treeViewPropertyPages.SelectedNode = this.treeViewPropertyPages.Nodes[0];


      //ToolbarButton interface
      GridTableView table = this.GetSelectionAsDetailTable();
      // Moving and deleting apply only to detail tables. The master view and the grid root leave
      // these disabled.
      this.btnTableMoveDown.Enabled = (table != null);
      this.btnTableMoveUp.Enabled = (table != null);
      // Enabled unless the edit object's Instance is the component itself, so a child can be added
      // under the master view as well as under detail tables.
      this.btnTableNew.Enabled = (this.CurrEditObject.Instance != this.ComponentToEdit);
      this.btnTableDelete.Enabled = (table != null);

      // Narrows the move buttons by position. With three siblings, position 0 disables Up and
      // position 2 disables Down.
      if (table != null && table.OwnerCollection != null)
      {
        GridTableViewCollection owner = table.OwnerCollection;
        int tablePos = owner.IndexOf(table);

        this.btnTableMoveUp.Enabled = (tablePos > 0);
        this.btnTableMoveDown.Enabled = (tablePos < owner.Count - 1);
      }
    }

    /// <summary>
    /// Searches depth-first and selects the first node whose text matches exactly (case-sensitive).
    /// Selecting it fires the select events.
    /// </summary>
    private bool SetTreeViewSelectedNode(TreeNodeCollection nodes, string Text)
    {
      foreach (TreeNode node in nodes)
      {
        if (node.Text == Text)
        {
          node.TreeView.SelectedNode = node;
          return true;
        }
        
        if (this.SetTreeViewSelectedNode(node.Nodes, Text))
          return true;
      }
      
      return false;
    }

  #endregion

  #region detail table toolbar events
    
    /// <summary>
    /// Returns null for the master view and for a non-table selection, so callers can treat null as
    /// "no detail table".
    /// </summary>
    private GridTableView GetSelectionAsDetailTable()
    {
      GridTableView table = this.GetSelectionAsTableView();
      
      if (table == this.ComponentToEdit.MasterTableView)
        return null;
      
      return table;
    }

    /// <summary>
    /// Returns null unless the current edit object wraps a GridTableView.
    /// </summary>
    private GridTableView GetSelectionAsTableView()
    {
      if (!(this.CurrEditObject.Instance is GridTableView))
        return null;

      GridTableView table = (GridTableView) this.CurrEditObject.Instance;
      return table;
    }

    /// <summary>
    /// Any pending edits are saved together with the removal. SetDirty forces ApplyChanges to save
    /// the active page and notify the designer before the trees are rebuilt.
    /// </summary>
    private void btnDeleteTable_Click(object sender, EventArgs e)
		{
      GridTableView currTableView = this.GetSelectionAsDetailTable();
      if (currTableView == null)
        return;

      string message;
			if (this.IsDirty)
				message = "Apply changes done so far and delete this GridTableView?"; 
			else
				message = "Delete this GridTableView?";

			// A single prompt covers both the delete and the applying of pending edits, so there
			// is no second prompt.
			if (!this.Prompt(message))
				return;

      // seems to be a valid table view so delete it
			try
			{				
        currTableView.OwnerCollection.Remove(currTableView);

				this.SetDirty();
				this.ApplyChanges(false);
				this.RebuildTrees();
      }
      catch(Exception ex)
      {
        // Any failure while removing, applying or rebuilding is shown to the user instead of
        // propagating.
        MessageBox.Show(ex.ToString());
      }
      }

    /// <summary>
    /// Unlike the other toolbar actions, this also accepts the master view as a parent.
    /// </summary>
    private void btnTableNew_Click(object sender, EventArgs e)
		{
      GridTableView table = this.GetSelectionAsTableView();
      if (table == null)
        return;

      string message;
			if (this.IsDirty)
				message = "Apply changes done so far and add new child GridTableView?"; 
			else
				message = "Add new child GridTableView";

			if (!this.Prompt(message))
        return;

      // seems to be a valid table view so create new child tabel view
			try
			{				
        // Add a new blank child tableview
        table.DetailTables.Add(new GridTableView());

				this.SetDirty();
				this.ApplyChanges(false);      
				this.RebuildTrees();
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      }

      /// <summary>
      /// Moves the selected table view one position up
      /// </summary>
      private void btnTableMoveUp_Click(object sender, EventArgs e)
		{
      // Moves the selected detail table one place earlier among its siblings.
      GridTableView currTableView = this.GetSelectionAsDetailTable();
      if (currTableView == null)
        return;

      string message;
			if (this.IsDirty)
				message = "Apply changes done so far and move this GridTableView?"; 
			else
				message = "Move this GridTableView?";

      if (!this.Prompt(message))
        return;

      // seems to be a valid table view so move it one level up
			try
			{				

        GridTableViewCollection collection = currTableView.OwnerCollection;
        
        // remove it
        int formerPosition = collection.IndexOf(currTableView);
        collection.Remove(currTableView);

        // add it to the former position minus one
        if (formerPosition - 1 < 0)
          return;

        // For a table at position 2: it is removed and then inserted at 1, swapping places with
        // its former predecessor.
        collection.Insert(formerPosition - 1, currTableView);      

				this.SetDirty();
				this.ApplyChanges(false);      
				this.RebuildTrees();
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      }

      /**
       * Moves the selected table view one position down
       */
      private void btnTableMoveDown_Click(object sender, EventArgs e)
		{
      // Moves the selected detail table one place later among its siblings.
      GridTableView currTableView = this.GetSelectionAsDetailTable();
      if (currTableView == null)
        return;

      string message;
			if (this.IsDirty)
				message = "Apply changes done so far and move this GridTableView?"; 
			else
				message = "Move this GridTableView?";

      if (!this.Prompt(message))
        return;

      // seems to be a valid table view so move it one level down
			try
			{				

        GridTableViewCollection collection = currTableView.OwnerCollection;
        
        // remove it
        int formerPosition = collection.IndexOf(currTableView);
        collection.Remove(currTableView);
        
        // add it to the former position plus one
        if (formerPosition + 1 > collection.Count - 1)
          collection.Add(currTableView);
        else
          collection.Insert(formerPosition + 1, currTableView);      
  
				// Marks and applies the change at once, then rebuilds both trees so the new order
				// shows.
				this.SetDirty();
				this.ApplyChanges(false);      
				this.RebuildTrees();
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
  }
    
    #endregion
  }
}
