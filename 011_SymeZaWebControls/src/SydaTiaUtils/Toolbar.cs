/*
 * Describes one toolbar, its settings and its ordered tools. It writes the toolbar either as a
 * tools element of the ToolsFile or as a nested script array whose last field is the tool list.
 * ToolCollection writes each tool in list order through that tool's own WriteTo. The remaining
 * classes are typed lists and a dictionary with no behaviour of their own.
 */
using System.Collections.Generic;
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// A toolbar of the ToolsFile: &lt;tools name="" dockingZone="" ...&gt; with its &lt;tool&gt;s.
	/// In script: ['name','dockingZone',enabled,dockable,showToolsText,'textPosition','forElement',[tools]].
	/// </summary>
	public class Toolbar
	{
		private string _name;
		/// <summary>
		/// Unless set, a toolbar is enabled and dockable, with no docking zone, tool text hidden
		/// and placed to the right, and no target element.
		/// </summary>
		private string _dockingZoneId = string.Empty;
		private bool _isEnabled = true;
		private bool _isDockable = true;
		private bool _showToolsText;
		private ToolsTextPosition _toolsTextPosition = ToolsTextPosition.Right;
		private string _forElement = string.Empty;
		private ToolCollection _tools = new ToolCollection();

		public Toolbar(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string DockingZoneId
		{
			get { return _dockingZoneId; }
			set { _dockingZoneId = value; }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		public bool IsDockable
		{
			get { return _isDockable; }
			set { _isDockable = value; }
		}

		public bool ShowToolsText
		{
			get { return _showToolsText; }
			set { _showToolsText = value; }
		}

		public ToolsTextPosition ToolsTextPosition
		{
			get { return _toolsTextPosition; }
			set { _toolsTextPosition = value; }
		}

		public string ForElement
		{
			get { return _forElement; }
			set { _forElement = value; }
		}

		public ToolCollection Tools
		{
			get { return _tools; }
		}

		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("tools");
			writer.WriteAttributeString("name", Name);
			// dockingZone and forElement are left out when empty. The four flags are always
			// written, as bool and enum names such as True and Right.
			if (DockingZoneId != string.Empty)
				writer.WriteAttributeString("dockingZone", DockingZoneId);
			writer.WriteAttributeString("enabled", IsEnabled.ToString());
			writer.WriteAttributeString("dockable", IsDockable.ToString());
			writer.WriteAttributeString("showToolsText", ShowToolsText.ToString());
			writer.WriteAttributeString("toolsTextPosition", ToolsTextPosition.ToString());
			if (ForElement != string.Empty)
				writer.WriteAttributeString("forElement", ForElement);
			Tools.WriteTo(writer);
			writer.WriteEndElement();
		}

		internal void WriteTo(JavaScriptWriter writer)
		{
			// The format ends with a comma, so the tool array written next becomes the eighth
			// field.
			writer.Write("['{0}','{1}',{2},{3},{4},'{5}','{6}',", Name, DockingZoneId, IsEnabled ? "true" : "false",
				IsDockable ? "true" : "false", ShowToolsText ? "true" : "false", ToolsTextPosition.ToString(), ForElement);
			Tools.WriteTo(writer);
			writer.Write("]");
		}
	}

	public class ToolCollection : List<Tool>
	{
		internal void WriteTo(XmlWriter writer)
		{
			foreach (Tool tool in this)
			{
				tool.WriteTo(writer);
			}
		}

		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("[");
			// Commas go only between tools, so an empty collection writes [] and two tools write
			// [[...],[...]].
			for (int i = 0; i < Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				this[i].WriteTo(writer);
			}
			writer.Write("]");
		}
	}

	public class ToolbarCollection : List<Toolbar>
	{
	}

	public class ModuleCollection : List<Module>
	{
	}

	public class ContextMenuCollection : List<ContextMenu>
	{
	}

	public class SymbolCollection : List<char>
	{
	}

	/// <summary>The parameters of each dialog, by dialog name: &lt;dialog name=""&gt;&lt;parameter/&gt;...</summary>
	public class DialogParametersDictionary : Dictionary<string, ParameterCollection>
	{
	}
}
