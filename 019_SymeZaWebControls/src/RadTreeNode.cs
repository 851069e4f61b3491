using System;

namespace SymeZa.WebControls
{
	/// <summary>
	/// A node of the JaltaTor tree. Its children sit in Nodes; Parent is null for a root node,
	/// whose owner is TreeViewParent. ClientID and Level are given by the tree (SetInternalIDs).
	/// Nodes compare by Text, in the order of the tree's Sort, so RadTreeNodeCollection.Sort works.
	/// </summary>
	public class RadTreeNode : IComparable
	{
		private RadTreeNodeCollection _nodes;
		private RadTreeNode _parent;
		private JaltaTor _treeViewParent;
		private string _clientID = string.Empty;
		private int _level;

		private string _text = string.Empty;
		private string _value = string.Empty;
		private string _id = string.Empty;
		private string _category = string.Empty;
		private string _href = string.Empty;
		private string _toolTip = string.Empty;
		private string _image = string.Empty;
		private string _cssClass = string.Empty;
		private string _cssClassOver = string.Empty;
		private string _cssClassSelect = string.Empty;
		private string _contextMenuName = string.Empty;
		private bool _checked;
		private bool _expanded;
		private bool _selected;
		private bool _visible = true;
		private bool _isClientNode;

		public RadTreeNode()
		{
			_nodes = new RadTreeNodeCollection(this);
		}

		public RadTreeNode(string text) : this()
		{
			Text = text;
		}

		public RadTreeNode(string text, string value) : this(text)
		{
			Value = value;
		}

		public string Text { get { return _text; } set { _text = value; } }
		public string Value { get { return _value; } set { _value = value; } }
		public string ID { get { return _id; } set { _id = value; } }
		public string Category { get { return _category; } set { _category = value; } }
		public string Href { get { return _href; } set { _href = value; } }
		public string ToolTip { get { return _toolTip; } set { _toolTip = value; } }
		public string Image { get { return _image; } set { _image = value; } }
		public string CssClass { get { return _cssClass; } set { _cssClass = value; } }
		public string CssClassOver { get { return _cssClassOver; } set { _cssClassOver = value; } }
		public string CssClassSelect { get { return _cssClassSelect; } set { _cssClassSelect = value; } }
		public string ContextMenuName { get { return _contextMenuName; } set { _contextMenuName = value; } }
		public bool Checked { get { return _checked; } set { _checked = value; } }
		public bool Expanded { get { return _expanded; } set { _expanded = value; } }
		public bool Selected { get { return _selected; } set { _selected = value; } }
		public bool Visible { get { return _visible; } set { _visible = value; } }
		public bool IsClientNode { get { return _isClientNode; } set { _isClientNode = value; } }

		public RadTreeNodeCollection Nodes
		{
			get { return _nodes; }
		}

		public RadTreeNode Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		public JaltaTor TreeViewParent
		{
			get { return _treeViewParent; }
			set { _treeViewParent = value; }
		}

		public string ClientID
		{
			get { return _clientID; }
		}

		public int Level
		{
			get { return _level; }
		}

		internal void SetClientID(string clientID)
		{
			_clientID = clientID;
		}

		internal void SetLevel(int level)
		{
			_level = level;
		}

		/// <summary>
		/// The collection that holds this node: its parent's nodes, or the tree's for a root node.
		/// </summary>
		private RadTreeNodeCollection Owner
		{
			get
			{
				if (_parent != null)
				{
					return _parent.Nodes;
				}
				return (_treeViewParent != null) ? _treeViewParent.Nodes : null;
			}
		}

		/// <summary>
		/// The next sibling, or null for the last node.
		/// </summary>
		public RadTreeNode Next
		{
			get { return Sibling(1); }
		}

		/// <summary>
		/// The previous sibling, or null for the first node.
		/// </summary>
		public RadTreeNode Prev
		{
			get { return Sibling(-1); }
		}

		private RadTreeNode Sibling(int offset)
		{
			RadTreeNodeCollection owner = Owner;
			if (owner == null)
			{
				return null;
			}
			int index = owner.IndexOf(this) + offset;
			return (index >= 0 && index < owner.Count) ? owner[index] : null;
		}

		/// <summary>
		/// Called by Nodes.Add/Insert: the node and its subtree get this node as parent and this
		/// node's tree.
		/// </summary>
		internal void EnsureChildNode(RadTreeNode node)
		{
			node.Parent = this;
			node.TreeViewParent = _treeViewParent;
			if (_treeViewParent != null)
			{
				_treeViewParent.ResetChildControls();
			}
			foreach (RadTreeNode child in node.Nodes)
			{
				node.EnsureChildNode(child);
			}
		}

		public void AddNode(RadTreeNode node)
		{
			Nodes.Add(node);
		}

		/// <summary>
		/// Takes the node (with its subtree) out of its parent or out of the tree.
		/// </summary>
		public void Remove()
		{
			RadTreeNodeCollection owner = Owner;
			if (owner != null)
			{
				owner.Remove(this);
			}
		}

		/// <summary>
		/// Expands this node and every node below it.
		/// </summary>
		public void ExpandChildNodes()
		{
			Expanded = true;
			foreach (RadTreeNode child in Nodes)
			{
				child.ExpandChildNodes();
			}
		}

		/// <summary>
		/// Expands every node above this one, so that it shows.
		/// </summary>
		public void ExpandParentNodes()
		{
			for (RadTreeNode node = _parent; node != null; node = node.Parent)
			{
				node.Expanded = true;
			}
		}

		public int CompareTo(object obj)
		{
			int result = String.Compare(Text, ((RadTreeNode)obj).Text);
			if (_treeViewParent != null && _treeViewParent.Sort == JaltaTorSort.Descending)
			{
				return -result;
			}
			return result;
		}
	}
}
