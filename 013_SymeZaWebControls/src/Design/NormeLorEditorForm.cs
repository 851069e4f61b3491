using System;
using System.Windows.Forms;

namespace SymeZa.WebControls.Design
{
	/// <summary>
	/// The dialog NormeLorEditor opens to edit a menu's items: the tree of the items (a child item
	/// sits in its parent's child group), buttons that add an item, add a child item or remove the
	/// selected one, and a property grid for the selected item, which edits it in place. OK writes
	/// the tree back into the menu's groups; Cancel leaves the groups as they were.
	/// </summary>
	internal class NormeLorEditorForm : Form
	{
		private SymeZa.WebControls.NormeLor _menu;
		private TreeView items = new TreeView();
		private PropertyGrid properties = new PropertyGrid();

		public NormeLorEditorForm(SymeZa.WebControls.NormeLor menu)
		{
			_menu = menu;
			Text = "Menu items";
			ClientSize = new System.Drawing.Size(560, 360);
			items.Name = "items";
			items.HideSelection = false;
			items.SetBounds(8, 8, 240, 310);
			items.AfterSelect += delegate { properties.SelectedObject = items.SelectedNode.Tag; };
			properties.Name = "properties";
			properties.SetBounds(256, 8, 296, 310);
			properties.PropertyValueChanged += delegate { items.SelectedNode.Text = ((MenuItem)items.SelectedNode.Tag).Text; };
			Controls.Add(items);
			Controls.Add(properties);
			AddButton("addItem", "&Add item", 8, DialogResult.None).Click += delegate { AddItem(items.SelectedNode == null || items.SelectedNode.Parent == null ? items.Nodes : items.SelectedNode.Parent.Nodes); };
			AddButton("addChild", "Add &child", 88, DialogResult.None).Click += delegate { if (items.SelectedNode != null) AddItem(items.SelectedNode.Nodes); };
			AddButton("remove", "&Remove", 168, DialogResult.None).Click += delegate { if (items.SelectedNode != null) items.SelectedNode.Remove(); };
			AcceptButton = AddButton("ok", "OK", 400, DialogResult.OK);
			CancelButton = AddButton("cancel", "Cancel", 480, DialogResult.Cancel);
			((Button)AcceptButton).Click += delegate { SaveItems(_menu.RootGroup ?? (_menu.RootGroup = new MenuGroup(_menu)), items.Nodes); };
			if (_menu.RootGroup != null)
			{
				LoadItems(items.Nodes, _menu.RootGroup);
			}
			items.ExpandAll();
		}

		private Button AddButton(string name, string text, int left, DialogResult result)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.DialogResult = result;
			button.SetBounds(left, 326, 76, 24);
			Controls.Add(button);
			return button;
		}

		private static void LoadItems(TreeNodeCollection nodes, MenuGroup group)
		{
			foreach (MenuItem item in group.Items)
			{
				TreeNode node = nodes.Add(item.Text);
				node.Tag = item;
				if (item.ChildGroup != null)
				{
					LoadItems(node.Nodes, item.ChildGroup);
				}
			}
		}

		private void AddItem(TreeNodeCollection nodes)
		{
			MenuItem item = new MenuItem();
			item.Text = "New item";
			TreeNode node = nodes.Add(item.Text);
			node.Tag = item;
			items.SelectedNode = node;
		}

		/// <summary>
		/// The group takes the nodes' items in their order; an item without child nodes is left with
		/// an empty child group.
		/// </summary>
		private static void SaveItems(MenuGroup group, TreeNodeCollection nodes)
		{
			group.Items.Clear();
			foreach (TreeNode node in nodes)
			{
				MenuItem item = (MenuItem)node.Tag;
				group.AddItem(item);
				if (item.ChildGroup == null)
				{
					item.ChildGroup = new MenuGroup(item);
				}
				SaveItems(item.ChildGroup, node.Nodes);
			}
		}
	}
}
