/*
 * Turns the tree's nodes and context menus into XML strings and back. GetXml writes the node
 * collections depth first, nesting one Node element per node inside its parent's element.
 * LoadFromXml reads that same shape back into new nodes added to the tree's collections, and
 * SetNodeAttribute maps each attribute to a property. GetContextMenusXml and LoadContextMenuState
 * do the same for the menus and their items, as a separate string.
 */
using System;
using System.Xml;
using SymeZa.WebControls.JaltaTorContextMenu;

namespace SymeZa.WebControls
{
	/// <summary>
	/// The tree as XML, the form it keeps in ViewState and reads from a ContentFile or an XML data
	/// source: &lt;Nodes&gt; holding &lt;Node&gt; elements, one attribute per node property (only
	/// those that differ from a new node). Context menus: &lt;ContextMenus&gt; holding
	/// &lt;ContextMenu Name Width&gt; with &lt;Item Text Image ID PostBack&gt;.
	/// </summary>
	internal class JaltaTorXmlParser
	{
		private JaltaTor tree;

		internal JaltaTorXmlParser(JaltaTor tree)
		{
			this.tree = tree;
		}

		/// <summary>
		/// The root is named Nodes, but LoadFromXml does not check the root's name; it reads the
		/// children of whatever root it gets.
		/// </summary>
		internal string GetXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Nodes");
			doc.AppendChild(root);
			WriteNodes(root, tree.Nodes);
			return doc.OuterXml;
		}

		/// <summary>
		/// Each node's element is appended before its children are written into it, so the nesting
		/// matches the tree. ClientID and a nonzero Level are written too, and SetNodeAttribute
		/// restores them through SetClientID and SetLevel. For example, a hidden, checked node at
		/// level 2 gets Level="2", Checked="True" and Visible="False", with no Expanded or Selected
		/// attribute.
		/// </summary>
		private void WriteNodes(XmlElement parent, RadTreeNodeCollection nodes)
		{
			foreach (RadTreeNode node in nodes)
			{
				XmlElement element = parent.OwnerDocument.CreateElement("Node");
				SetAttribute(element, "Text", node.Text);
				SetAttribute(element, "Value", node.Value);
				SetAttribute(element, "ID", node.ID);
				SetAttribute(element, "Category", node.Category);
				SetAttribute(element, "Href", node.Href);
				SetAttribute(element, "ToolTip", node.ToolTip);
				SetAttribute(element, "Image", node.Image);
				SetAttribute(element, "CssClass", node.CssClass);
				SetAttribute(element, "CssClassOver", node.CssClassOver);
				SetAttribute(element, "CssClassSelect", node.CssClassSelect);
				SetAttribute(element, "ContextMenuName", node.ContextMenuName);
				SetAttribute(element, "ClientID", node.ClientID);
				SetAttribute(element, "Level", node.Level == 0 ? string.Empty : node.Level.ToString());
				SetAttribute(element, "Checked", node.Checked ? "True" : string.Empty);
				SetAttribute(element, "Expanded", node.Expanded ? "True" : string.Empty);
				SetAttribute(element, "Selected", node.Selected ? "True" : string.Empty);
				SetAttribute(element, "Visible", node.Visible ? string.Empty : "False");
				SetAttribute(element, "IsClientNode", node.IsClientNode ? "True" : string.Empty);
				parent.AppendChild(element);
				WriteNodes(element, node.Nodes);
			}
		}

		/// <summary>
		/// Null and empty values write no attribute. On reading, the missing attribute leaves the
		/// property at its default, string.Empty for strings, so an empty value comes back the
		/// same.
		/// </summary>
		private static void SetAttribute(XmlElement element, string name, string value)
		{
			if (value != null && value != string.Empty)
			{
				element.SetAttribute(name, value);
			}
		}

		/// <summary>
		/// Adds the &lt;Node&gt; elements under the root of the given XML to the tree.
		/// </summary>
		internal void LoadFromXml(string xml)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, DTDs and external entities that the XML refers to are not fetched.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			// Nodes are appended to what the tree already holds; nothing is cleared first.
			ReadNodes(doc.DocumentElement, tree.Nodes);
		}

		private void ReadNodes(XmlElement parent, RadTreeNodeCollection nodes)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				// Text, comments and elements with other names are skipped, along with anything
				// nested inside them.
				if (child.NodeType == XmlNodeType.Element && child.Name == "Node")
				{
					RadTreeNode node = new RadTreeNode();
					foreach (XmlAttribute attr in child.Attributes)
					{
						SetNodeAttribute(node, attr);
					}
					// The node is added to its collection before its children are read into its
					// own Nodes.
					nodes.Add(node);
					ReadNodes((XmlElement)child, node.Nodes);
				}
			}
		}

		/// <summary>
		/// Sets the node property the attribute names; other attributes are passed over.
		/// </summary>
		internal void SetNodeAttribute(RadTreeNode node, XmlAttribute attr)
		{
			string value = attr.Value;
			switch (attr.Name)
			{
				case "Text": node.Text = value; break;
				case "Value": node.Value = value; break;
				case "ID": node.ID = value; break;
				case "Category": node.Category = value; break;
				case "Href": node.Href = value; break;
				case "ToolTip": node.ToolTip = value; break;
				case "Image": node.Image = value; break;
				case "CssClass": node.CssClass = value; break;
				case "CssClassOver": node.CssClassOver = value; break;
				case "CssClassSelect": node.CssClassSelect = value; break;
				case "ContextMenuName": node.ContextMenuName = value; break;
				case "ClientID": node.SetClientID(value); break;
				// Int32.Parse throws a FormatException for non-numeric text. Convert.ToBoolean
				// below accepts "True" or "False" in any case and throws for other text.
				case "Level": node.SetLevel(Int32.Parse(value)); break;
				case "Checked": node.Checked = Convert.ToBoolean(value); break;
				case "Expanded": node.Expanded = Convert.ToBoolean(value); break;
				case "Selected": node.Selected = Convert.ToBoolean(value); break;
				case "Visible": node.Visible = Convert.ToBoolean(value); break;
				case "IsClientNode": node.IsClientNode = Convert.ToBoolean(value); break;
			}
		}

		internal string GetContextMenusXml()
		{
			// With no menus the result is an empty string, not an empty ContextMenus element.
			if (tree.ContextMenus.Count == 0)
			{
				return string.Empty;
			}
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("ContextMenus");
			doc.AppendChild(root);
			foreach (ContextMenu menu in tree.ContextMenus)
			{
				XmlElement menuElement = doc.CreateElement("ContextMenu");
				// Unlike node attributes, every menu and item attribute is written even when
				// empty. Width is always written, and PostBack is written as "True" or "False".
				menuElement.SetAttribute("Name", menu.Name);
				menuElement.SetAttribute("Width", menu.Width.ToString());
				foreach (ContextMenuItem item in menu.Items)
				{
					XmlElement itemElement = doc.CreateElement("Item");
					itemElement.SetAttribute("Text", item.Text);
					itemElement.SetAttribute("Image", item.Image);
					itemElement.SetAttribute("ID", item.ID);
					itemElement.SetAttribute("PostBack", item.PostBack.ToString());
					menuElement.AppendChild(itemElement);
				}
				root.AppendChild(menuElement);
			}
			return doc.OuterXml;
		}

		/// <summary>
		/// Menus are added to the tree passed in, not to the parser's own tree, and are appended to
		/// any menus already there.
		/// </summary>
		internal void LoadContextMenuState(JaltaTor tree, string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			// GetElementsByTagName matches descendants at any depth, not only direct children.
			foreach (XmlElement menuElement in doc.DocumentElement.GetElementsByTagName("ContextMenu"))
			{
				ContextMenu menu = new ContextMenu();
				menu.Name = menuElement.GetAttribute("Name");
				// A missing or empty Width leaves the new menu's default width.
				if (menuElement.GetAttribute("Width") != string.Empty)
				{
					menu.Width = Int32.Parse(menuElement.GetAttribute("Width"));
				}
				foreach (XmlElement itemElement in menuElement.GetElementsByTagName("Item"))
				{
					ContextMenuItem item = new ContextMenuItem(itemElement.GetAttribute("Text"));
					item.Image = itemElement.GetAttribute("Image");
					item.ID = itemElement.GetAttribute("ID");
					// Case is ignored, so "True" and "true" both give true. A missing attribute
					// reads as an empty string and gives false.
					item.PostBack = itemElement.GetAttribute("PostBack").ToLower() == "true";
					menu.Items.Add(item);
				}
				tree.ContextMenus.Add(menu);
			}
		}
	}
}
