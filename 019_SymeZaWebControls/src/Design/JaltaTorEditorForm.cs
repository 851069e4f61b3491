using System;
using System.Windows.Forms;

namespace SymeZa.WebControls.Design
{
	/// <summary>
	/// The design-time node editor's form that JaltaTorEditor opens for a tree: the tree of its
	/// nodes, buttons that add a node, add a child node or remove the selected one, and a property
	/// grid for the selected node, which edits it in place. OK writes the nodes back into the tree
	/// in the order shown; Cancel leaves the tree's nodes as they were.
	/// </summary>
	public class JaltaTorEditorForm : Form
	{
		private JaltaTor treeView;
		private TreeView nodes = new TreeView();
		private PropertyGrid properties = new PropertyGrid();

		public JaltaTorEditorForm(JaltaTor treeView)
		{
			this.treeView = treeView;
			Text = "Tree nodes";
			ClientSize = new System.Drawing.Size(560, 360);
			nodes.Name = "nodes";
			nodes.HideSelection = false;
			nodes.SetBounds(8, 8, 240, 310);
			nodes.AfterSelect += delegate { properties.SelectedObject = nodes.SelectedNode.Tag; };
			properties.Name = "properties";
			properties.SetBounds(256, 8, 296, 310);
			properties.PropertyValueChanged += delegate { nodes.SelectedNode.Text = ((RadTreeNode)nodes.SelectedNode.Tag).Text; };
			Controls.Add(nodes);
			Controls.Add(properties);
			AddButton("addNode", "&Add node", 8, DialogResult.None).Click += delegate { AddNode(nodes.SelectedNode == null || nodes.SelectedNode.Parent == null ? nodes.Nodes : nodes.SelectedNode.Parent.Nodes); };
			AddButton("addChild", "Add &child", 88, DialogResult.None).Click += delegate { if (nodes.SelectedNode != null) AddNode(nodes.SelectedNode.Nodes); };
			AddButton("remove", "&Remove", 168, DialogResult.None).Click += delegate { if (nodes.SelectedNode != null) nodes.SelectedNode.Remove(); };
			AcceptButton = AddButton("ok", "OK", 400, DialogResult.OK);
			CancelButton = AddButton("cancel", "Cancel", 480, DialogResult.Cancel);
			((Button)AcceptButton).Click += delegate { SaveNodes(treeView.Nodes, nodes.Nodes); };
			LoadNodes(nodes.Nodes, treeView.Nodes);
			nodes.ExpandAll();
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

		private static void LoadNodes(TreeNodeCollection shown, RadTreeNodeCollection radNodes)
		{
			foreach (RadTreeNode radNode in radNodes)
			{
				TreeNode node = shown.Add(radNode.Text);
				node.Tag = radNode;
				LoadNodes(node.Nodes, radNode.Nodes);
			}
		}

		private void AddNode(TreeNodeCollection shown)
		{
			RadTreeNode radNode = new RadTreeNode("New node");
			TreeNode node = shown.Add(radNode.Text);
			node.Tag = radNode;
			nodes.SelectedNode = node;
		}

		private static void SaveNodes(RadTreeNodeCollection radNodes, TreeNodeCollection shown)
		{
			radNodes.Clear();
			foreach (TreeNode node in shown)
			{
				RadTreeNode radNode = (RadTreeNode)node.Tag;
				radNodes.Add(radNode);
				SaveNodes(radNode.Nodes, node.Nodes);
			}
		}
	}
}
