/*
 * Turns loose HTML into an XmlReader that yields well-formed XML. On first use, the Reader
 * property parses InputStream with HtmlAgilityPack. It then copies the first top-level element,
 * recursively, into an XmlDocument through Copy and Fold, and wraps that document in an
 * XmlNodeReader. Every XmlReader member then forwards to that inner reader. InputStream and
 * CaseFolding must therefore be set before any reader member is called, because once the copy
 * exists, later changes to them are not seen.
 */
using System.IO;
using System.Xml;
using HtmlAgilityPack;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Reads HTML (InputStream) as well-formed XML. The HTML parser of HtmlAgilityPack balances
	/// the tags; its tree is copied into an XmlDocument (entities decoded, names folded as
	/// CaseFolding says, names that XML does not allow encoded) that is then read node by node.
	/// </summary>
	internal class SgmlReader : XmlReader
	{
		private string _docType;
		private CaseFolding _caseFolding = CaseFolding.None;
		private TextReader _inputStream;
		private XmlReader _reader;

		/// <summary>Only "HTML" is known: the parser reads HTML whatever is set.</summary>
		public string DocType
		{
			get { return _docType; }
			set { _docType = value; }
		}

		public CaseFolding CaseFolding
		{
			get { return _caseFolding; }
			set { _caseFolding = value; }
		}

		public TextReader InputStream
		{
			get { return _inputStream; }
			set { _inputStream = value; }
		}

		private XmlReader Reader
		{
			get
			{
				if (_reader == null)
				{
					// The whole input is parsed here in one step and cached in _reader. Top-level
					// text, comments and any element after the first are not copied.
					HtmlDocument html = new HtmlDocument();
					html.Load(_inputStream);
					XmlDocument xml = new XmlDocument();
					foreach (HtmlNode node in html.DocumentNode.ChildNodes)
					{
						// The document keeps its first element: XML has one root.
						if (node.NodeType == HtmlNodeType.Element && xml.DocumentElement == null)
						{
							xml.AppendChild(Copy(xml, node));
						}
					}
					_reader = new XmlNodeReader(xml);
				}
				return _reader;
			}
		}

		/// <summary>
		/// Copies one HTML node and its subtree, and returns null for a node that cannot become XML
		/// so the caller skips it. Text under script or style stays as written, because entities
		/// there are code; all other text has its entities decoded.
		/// </summary>
		private XmlNode Copy(XmlDocument xml, HtmlNode node)
		{
			if (node.NodeType == HtmlNodeType.Text)
			{
				string text = ((HtmlTextNode)node).Text;
				bool raw = node.ParentNode != null && (node.ParentNode.Name == "script" || node.ParentNode.Name == "style");
				return xml.CreateTextNode(raw ? text : HtmlEntity.DeEntitize(text));
			}
			if (node.NodeType == HtmlNodeType.Comment)
			{
				string comment = ((HtmlCommentNode)node).Comment;
				// The comment text carries its delimiters: for "<!--abc-->" (10 chars),
				// Substring(4, 3) yields "abc". A body containing "--" or ending in "-" is
				// dropped, because XML forbids both in a comment. A comment without these
				// delimiters is dropped as well.
				if (comment.StartsWith("<!--") && comment.EndsWith("-->"))
				{
					comment = comment.Substring(4, comment.Length - 7);
					if (comment.IndexOf("--") < 0 && !comment.EndsWith("-"))
						return xml.CreateComment(comment);
				}
				return null;
			}
			// Any node that is neither text nor comment becomes an element under its folded,
			// encoded original name. SetAttribute replaces an existing attribute, so an attribute
			// repeated in the HTML keeps its last value.
			XmlElement element = xml.CreateElement(Fold(node.OriginalName));
			foreach (HtmlAttribute attribute in node.Attributes)
			{
				element.SetAttribute(Fold(attribute.OriginalName), HtmlEntity.DeEntitize(attribute.Value));
			}
			foreach (HtmlNode child in node.ChildNodes)
			{
				XmlNode copy = Copy(xml, child);
				if (copy != null)
					element.AppendChild(copy);
			}
			return element;
		}

		/// <summary>
		/// Applies CaseFolding first, then EncodeLocalName, so a name XML rejects still gives a
		/// valid element. For example, "xml:lang" becomes "xml_x003A_lang", and a leading digit is
		/// encoded.
		/// </summary>
		private string Fold(string name)
		{
			if (CaseFolding == CaseFolding.ToLower)
				name = name.ToLowerInvariant();
			else if (CaseFolding == CaseFolding.ToUpper)
				name = name.ToUpperInvariant();
			return XmlConvert.EncodeLocalName(name);
		}

		/// <summary>
		/// Each member below forwards to Reader, so whichever runs first triggers the parse.
		/// </summary>
		public override XmlNodeType NodeType { get { return Reader.NodeType; } }
		public override string LocalName { get { return Reader.LocalName; } }
		public override string NamespaceURI { get { return Reader.NamespaceURI; } }
		public override string Prefix { get { return Reader.Prefix; } }
		public override string Value { get { return Reader.Value; } }
		public override int Depth { get { return Reader.Depth; } }
		public override string BaseURI { get { return Reader.BaseURI; } }
		public override bool IsEmptyElement { get { return Reader.IsEmptyElement; } }
		public override int AttributeCount { get { return Reader.AttributeCount; } }
		public override bool EOF { get { return Reader.EOF; } }
		public override ReadState ReadState { get { return Reader.ReadState; } }
		public override XmlNameTable NameTable { get { return Reader.NameTable; } }
		public override string GetAttribute(string name) { return Reader.GetAttribute(name); }
		public override string GetAttribute(string name, string namespaceURI) { return Reader.GetAttribute(name, namespaceURI); }
		public override string GetAttribute(int i) { return Reader.GetAttribute(i); }
		public override bool MoveToAttribute(string name) { return Reader.MoveToAttribute(name); }
		public override bool MoveToAttribute(string name, string ns) { return Reader.MoveToAttribute(name, ns); }
		public override bool MoveToFirstAttribute() { return Reader.MoveToFirstAttribute(); }
		public override bool MoveToNextAttribute() { return Reader.MoveToNextAttribute(); }
		public override bool MoveToElement() { return Reader.MoveToElement(); }
		public override bool ReadAttributeValue() { return Reader.ReadAttributeValue(); }
		public override bool Read() { return Reader.Read(); }
		public override string LookupNamespace(string prefix) { return Reader.LookupNamespace(prefix); }
		public override void ResolveEntity() { Reader.ResolveEntity(); }
	}
}
