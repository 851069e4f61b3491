/*
 * Link keeps a name, an href and child links, and FromXml builds the whole tree from nested
 * elements. Each level writes itself out again either as XML or as a nested script array
 * ['name','href',children] through JavaScriptWriter, passing the children to ChildLinks. LinkTree
 * is the root: it writes only the children's output, inside a <links> element in XML.
 */
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// A custom link of the editor's link list: &lt;link name="" href=""&gt; with its child links.
	/// </summary>
	public class Link
	{
		private string _name = string.Empty;
		private string _href = string.Empty;
		private LinkCollection _childLinks = new LinkCollection();

		public Link() {}

		public Link(string name, string href)
		{
			_name = name;
			_href = href;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string HRef
		{
			get { return _href; }
			set { _href = value; }
		}

		public LinkCollection ChildLinks
		{
			get { return _childLinks; }
		}

		public void Add(Link link)
		{
			_childLinks.Add(link);
		}

		public Link Add(string name, string href)
		{
			Link link = new Link(name, href);
			// The new child is returned so that callers can add links under it.
			Add(link);
			return link;
		}

		public void Clear()
		{
			_childLinks.Clear();
		}

		/// <summary>Reads a &lt;link&gt; element and, recursively, the links inside it.</summary>
		internal static Link FromXml(XmlNode node)
		{
			Link link = new Link();
			// A missing name or href attribute keeps the empty-string default.
			if (node.Attributes["name"] != null) link.Name = node.Attributes["name"].Value;
			if (node.Attributes["href"] != null) link.HRef = node.Attributes["href"].Value;
			foreach (XmlNode child in node.ChildNodes)
			{
				// Text, comment and whitespace nodes are skipped, while an element of any name
				// becomes a link.
				if (child.NodeType == XmlNodeType.Element)
				{
					link.Add(FromXml(child));
				}
			}
			return link;
		}

		internal virtual void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("link");
			writer.WriteAttributeString("name", Name);
			writer.WriteAttributeString("href", HRef);
			ChildLinks.WriteTo(writer);
			writer.WriteEndElement();
		}

		/// <summary>['name','href',[children]]</summary>
		internal virtual void WriteTo(JavaScriptWriter writer)
		{
			// Both strings are escaped, so a name of it's is written as 'it\'s'.
			writer.Write("['{0}','{1}',", Name, HRef);
			ChildLinks.WriteTo(writer);
			writer.Write("]");
		}
	}

	/// <summary>The root of the link list: it stands for the &lt;links&gt; element itself.</summary>
	public class LinkTree : Link
	{
		internal override void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("links");
			ChildLinks.WriteTo(writer);
			writer.WriteEndElement();
		}

		internal override void WriteTo(JavaScriptWriter writer)
		{
			ChildLinks.WriteTo(writer);
		}
	}
}
