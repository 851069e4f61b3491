/*
 * Models the tools of an editor toolbar or menu and serialises each one two ways: as a tool
 * element for the ToolsFile and as a script array. Tool writes the common type, name, enabled and
 * visible fields. Each subclass overrides both WriteAttributes methods, calls the base first and
 * then appends its own fields, so field order follows the class chain. WriteTo wraps those fields
 * in an element or in brackets.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// A tool of a toolbar or a context menu: &lt;tool name="" type=""/&gt;. Its Type is the code
	/// that ToolsFileReader reads back: "B" button, "D" drop-down, "TD" tools button, "S"
	/// separator, "DropDownButton" and "Custom". In script a tool is ['type','name',enabled,visible,...].
	/// </summary>
	public class Tool
	{
		/// <summary>
		/// Set only by the constructor, and each subclass passes its own fixed code.
		/// </summary>
		private string _type;
		private string _commandName;
		private bool _isEnabled;
		private bool _isVisible;

		public Tool(string type, string commandName, bool isEnabled, bool isVisible)
		{
			_type = type;
			_commandName = commandName;
			_isEnabled = isEnabled;
			_isVisible = isVisible;
		}

		public string Type
		{
			get { return _type; }
		}

		public string CommandName
		{
			get { return _commandName; }
			set { _commandName = value; }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set { _isVisible = value; }
		}

		/// <summary>
		/// WriteAttributes runs between the start and end tags, so an override can add attributes
		/// and then child elements.
		/// </summary>
		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("tool");
			WriteAttributes(writer);
			writer.WriteEndElement();
		}

		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("[");
			WriteAttributes(writer);
			writer.Write("]");
		}

		/// <summary>The flags are written only when false, their default in the reader.</summary>
		internal virtual void WriteAttributes(XmlWriter writer)
		{
			writer.WriteAttributeString("name", CommandName);
			writer.WriteAttributeString("type", Type);
			if (!IsEnabled)
				writer.WriteAttributeString("enabled", "False");
			if (!IsVisible)
				writer.WriteAttributeString("visible", "False");
		}

		internal virtual void WriteAttributes(JavaScriptWriter writer)
		{
			// Unlike the XML form, both flags are always written here, because the array is
			// positional. An enabled, visible tool Bold of type B gives 'B','Bold',true,true.
			writer.Write("'{0}','{1}',{2},{3}", Type, CommandName, IsEnabled ? "true" : "false", IsVisible ? "true" : "false");
		}
	}

	public class ToolbarButton : Tool
	{
		private string _shortcut = string.Empty;
		private bool _showText;
		private bool _showIcon = true;
		private ToolsTextPosition _textPosition = ToolsTextPosition.Right;
		private string _iconUrl = string.Empty;

		public ToolbarButton(string commandName) : base("B", commandName, true, true)
		{
		}

		public string Shortcut
		{
			get { return _shortcut; }
			set { _shortcut = value; }
		}

		public bool ShowText
		{
			get { return _showText; }
			set { _showText = value; }
		}

		public bool ShowIcon
		{
			get { return _showIcon; }
			set { _showIcon = value; }
		}

		public ToolsTextPosition TextPosition
		{
			get { return _textPosition; }
			set { _textPosition = value; }
		}

		public string IconUrl
		{
			get { return _iconUrl; }
			set { _iconUrl = value; }
		}

		/// <summary>showText and textPosition are always written: the reader's defaults come from the toolbar.</summary>
		internal override void WriteAttributes(XmlWriter writer)
		{
			base.WriteAttributes(writer);
			if (Shortcut != string.Empty)
				writer.WriteAttributeString("shortcut", Shortcut);
			// bool.ToString gives "True" or "False", matching the capitalised "False" the base
			// writes.
			writer.WriteAttributeString("showText", ShowText.ToString());
			if (!ShowIcon)
				writer.WriteAttributeString("showIcon", "False");
			writer.WriteAttributeString("textPosition", TextPosition.ToString());
			if (IconUrl != string.Empty)
				writer.WriteAttributeString("iconUrl", IconUrl);
		}

		internal override void WriteAttributes(JavaScriptWriter writer)
		{
			base.WriteAttributes(writer);
			// Appends five fields after the base four. With the defaults, new
			// ToolbarButton("Bold") yields 'B','Bold',true,true,'',false,true,'Right',''.
			writer.Write(",'{0}',{1},{2},'{3}','{4}'", Shortcut, ShowText ? "true" : "false", ShowIcon ? "true" : "false", TextPosition.ToString(), IconUrl);
		}
	}

	public class ToolbarDropDownBase : Tool
	{
		private int _itemsPerRow = 1;
		private Unit _dropDownWidth = new Unit("100px");
		private Unit _dropDownHeight = new Unit("100px");

		public ToolbarDropDownBase(string type, string commandName, bool isEnabled, bool isVisible)
			: base(type, commandName, isEnabled, isVisible)
		{
		}

		public int ItemsPerRow
		{
			get { return _itemsPerRow; }
			set { _itemsPerRow = value; }
		}

		public Unit DropDownWidth
		{
			get { return _dropDownWidth; }
			set { _dropDownWidth = value; }
		}

		public Unit DropDownHeight
		{
			get { return _dropDownHeight; }
			set { _dropDownHeight = value; }
		}

		/// <summary>
		/// Writes the comma that separates the base fields from an item list that follows.
		/// </summary>
		internal void WriteSeparator(JavaScriptWriter writer)
		{
			writer.Write(",");
		}

		internal override void WriteAttributes(XmlWriter writer)
		{
			base.WriteAttributes(writer);
			// These three attributes are written even at their defaults of 1 and 100px.
			writer.WriteAttributeString("itemsPerRow", ItemsPerRow.ToString());
			writer.WriteAttributeString("dropDownWidth", DropDownWidth.ToString());
			writer.WriteAttributeString("dropDownHeight", DropDownHeight.ToString());
		}

		internal override void WriteAttributes(JavaScriptWriter writer)
		{
			base.WriteAttributes(writer);
			// ItemsPerRow reaches the writer as an int, so it is not escaped and is formatted with
			// the invariant culture. The Unit values are strings such as "100px" and are written
			// inside quotes.
			writer.Write(",{0},'{1}','{2}'", ItemsPerRow, DropDownWidth.ToString(), DropDownHeight.ToString());
		}
	}

	/// <summary>A drop-down with its own items: &lt;tool name=""&gt;&lt;item name="" value="" iconUrl=""/&gt;...</summary>
	public class ToolbarDropDown : ToolbarDropDownBase
	{
		private List<ListItem> _items = new List<ListItem>();

		public ToolbarDropDown(string commandName) : base("D", commandName, true, true)
		{
		}

		public List<ListItem> Items
		{
			get { return _items; }
		}

		/// <summary>
		/// Item children come after every base attribute, because XmlWriter allows no attribute
		/// once child content has started.
		/// </summary>
		internal override void WriteAttributes(XmlWriter writer)
		{
			base.WriteAttributes(writer);
			foreach (ListItem item in Items)
			{
				writer.WriteStartElement("item");
				writer.WriteAttributeString("name", item.Text);
				writer.WriteAttributeString("value", item.Value);
				// iconUrl is omitted when empty, while name and value are always written.
				if (item.IconUrl != string.Empty)
					writer.WriteAttributeString("iconUrl", item.IconUrl);
				writer.WriteEndElement();
			}
		}

		internal override void WriteAttributes(JavaScriptWriter writer)
		{
			// Adds the items as a final nested array. Two items give
			// ,[['Arial','arial',''],['Tahoma','tahoma','']], and no items give ,[].
			base.WriteAttributes(writer);
			WriteSeparator(writer);
			writer.Write("[");
			for (int i = 0; i < Items.Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				writer.Write("['{0}','{1}','{2}']", Items[i].Text, Items[i].Value, Items[i].IconUrl);
			}
			writer.Write("]");
		}
	}

	/// <summary>A button with a list that the editor fills (fonts, colours, links, symbols...).</summary>
	public class ToolbarDropDownButton : ToolbarDropDownBase
	{
		/// <summary>
		/// Has no items of its own, so both of its forms are those of ToolbarDropDownBase with type
		/// "DropDownButton".
		/// </summary>
		public ToolbarDropDownButton(string commandName) : base("DropDownButton", commandName, true, true)
		{
		}
	}

	public class ToolbarSeparator : Tool
	{
		/// <summary>
		/// Has an empty name, so its script form is 'S','',true,true.
		/// </summary>
		public ToolbarSeparator() : base("S", string.Empty, true, true)
		{
		}
	}

	/// <summary>A tool whose command the page's script carries out.</summary>
	public class CustomTool : Tool
	{
		public CustomTool(string commandName) : base("Custom", commandName, true, true)
		{
		}
	}

	/// <summary>An item of a drop-down tool. </summary>
	public class ListItem
	{
		private string _text = string.Empty;
		private string _value = string.Empty;
		private string _iconUrl = string.Empty;

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string IconUrl
		{
			get { return _iconUrl; }
			set { _iconUrl = value; }
		}
	}
}
