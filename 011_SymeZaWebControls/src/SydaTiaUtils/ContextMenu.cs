/*
 * Describes a context menu tied to an element name, with an enabled flag and a tool collection,
 * and converts it to and from XML and to a JavaScript array literal. FromXml fills only the
 * element name and flag from attributes, so the tools stay an empty collection unless set
 * afterwards.
 */
namespace SymeZa.WebControls.SydaTiaUtils {
	using System;
	using System.Xml;
	public class ContextMenu
	{
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			
			set
			{
				_isEnabled = value;
			}
		}
		public string ForElement
		{
			get
			{
				return _forElement;
			}
			
			set
			{
				// Concatenating with "" turns null into an empty string before upper-casing, so
				// "div" is stored as "DIV".
				_forElement = ("" + value).ToUpper();
			}
		}
		public ToolCollection Tools
		{
			get
			{
				return _tools;
			}
			
			set
			{
				_tools = value;
			}
		}
		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("ContextMenu");
			writer.WriteAttributeString("enabled", IsEnabled.ToString());
			writer.WriteAttributeString("forElement", ForElement);
			
			Tools.WriteTo(writer);
			writer.WriteEndElement();
		}
		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("[");
			writer.Write("'{0}',", ForElement);
			writer.Write("{0}", (IsEnabled?"true":"false"));
			// Produces ['DIV',true,<tools>] when enabled, or just ['DIV',false] when disabled,
			// because the tools are left out in that case.
			if(IsEnabled) {
				writer.Write(",");
				Tools.WriteTo(writer);
			}
			writer.Write("]");
		}
		
		internal static ContextMenu FromXml(XmlNode node)
		{
			ContextMenu contextMenu = new ContextMenu();
			for(int i = 0; i < node.Attributes.Count; i++)
			{
				XmlAttribute att = node.Attributes[i];
				switch (att.Name.ToLower())
				{
					case "forelement":
						contextMenu.ForElement = att.Value;
						break;
					case "enabled":
						try
						{
							contextMenu.IsEnabled = Boolean.Parse(att.Value);
						}
						catch (Exception)
						{
							// A value Boolean.Parse rejects, such as "yes", leaves the menu
							// enabled.
							contextMenu.IsEnabled = true;
						}
						break;
				}
			}
			return contextMenu;
		}
		
		private bool _isEnabled = true;
		private string _forElement = string.Empty;
		private ToolCollection _tools = new ToolCollection();
		
		public ContextMenu(){}
		
		public ContextMenu(string forElement, bool isEnabled){
			// This assigns the field directly, so unlike the property setter the name is not
			// upper-cased.
			_forElement = forElement;
			_isEnabled = isEnabled;
		}
		public ContextMenu(string forElement): this(forElement, true){
		}
	}
}
