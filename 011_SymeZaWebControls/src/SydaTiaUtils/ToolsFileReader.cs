/*
 * Fills a SydaTia editor's internal collections from an XML document whose top element is "root".
 * Load first clears every collection and then reads each known section in turn. A missing section
 * is skipped, so that collection stays empty instead of keeping earlier values. Toolbars and
 * context menus go through LoadTool, which reads tool attributes and picks a concrete Tool
 * subclass. Flat lists and name/value maps go through the two LoadCollection overloads. Bad
 * boolean, enum or font-size values throw out of Load, while bad symbols, item counts and
 * drop-down sizes are handled locally.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Responsible for loading Tools configuration and tools xml strings.
	/// </summary>
	internal class ToolsFileReader
	{
		#region Fields
		
		/// <summary>
		/// The editor's collections are written to directly, so this must be non-null whenever the
		/// document contains any section.
		/// </summary>
		private SydaTia _editor;

		#endregion

		#region Constructor

		/// <summary>
		/// Initiates a new instance of the ToolsFileReader class.
		/// </summary>
		/// <param name="editor">The editor that will be declared in xml.</param>
		internal ToolsFileReader(SydaTia editor)
		{
			this._editor = editor;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Loads the content of the specified xml file in the current editor.
		/// </summary>
		/// <param name="fileName">Xml file absolute path.</param>
		internal void Load(string fileName)
		{
			XmlDocument document = new XmlDocument();
			// Loading and parsing happen before the reset, so a missing or malformed file throws
			// and leaves the editor's current contents untouched.
			document.Load(fileName);
			this.Load(document);
		}

		/// <summary>
		/// Loads the content of the specified xml document in the current editor.
		/// </summary>
		/// <param name="xmlDocument">Xml document that will be loaded.</param>
		internal void Load(XmlDocument xmlDocument)
		{
			// Clearing first makes a reload replace the contents instead of appending to them. If
			// a later section throws, the editor keeps only what had loaded before that point.
			this.ResetEditor();
			this.LoadColors(xmlDocument.SelectSingleNode("root/colors"));
			this.LoadParagraphs(xmlDocument.SelectSingleNode("root/paragraphs"));
			this.LoadLinks(xmlDocument.SelectSingleNode("root/links"));
			this.LoadSymbols(xmlDocument.SelectSingleNode("root/symbols"));
			this.LoadFontNames(xmlDocument.SelectSingleNode("root/fontNames"));
			this.LoadFontSizes(xmlDocument.SelectSingleNode("root/fontSizes"));
			this.LoadClasses(xmlDocument.SelectSingleNode("root/classes"));
			this.LoadSnippets(xmlDocument.SelectSingleNode("root/snippets"));
			this.LoadModules(xmlDocument.SelectSingleNode("root/modules"));
			// SelectNodes turns every "tools" element under root into a separate toolbar, in
			// document order.
			this.LoadToolbars(xmlDocument.SelectNodes("root/tools"));
			this.LoadDialogParameters(xmlDocument.SelectSingleNode("root/dialogParameters"));
			this.LoadLanguages(xmlDocument.SelectSingleNode("root/languages"));
			this.LoadContextMenus(xmlDocument.SelectSingleNode("root/contextMenus"));
		}
		
		#endregion

		#region Loading Methods

		/// <summary>
		/// Clears every collection that the loading methods below fill, so each one starts empty
		/// for a fresh load.
		/// </summary>
		private void ResetEditor()
		{
			if(this._editor != null)
			{
				this._editor._rootLink.Clear();
				this._editor._toolbars.Clear();
				this._editor._modules.Clear();
				this._editor._dialogParameters.Clear();
				this._editor._fontNames.Clear();
				this._editor._fontSizes.Clear();
				this._editor._symbols.Clear();
				this._editor._colors.Clear();
				this._editor._paragraphs.Clear();
				this._editor._snippets.Clear();
				this._editor._cssClasses.Clear();
				this._editor._languages.Clear();
				this._editor._contextMenus.Clear();
			}
		}

		/// <summary>
		/// Non-element children such as comments are passed on too, and LoadContextMenu filters
		/// them out.
		/// </summary>
		private void LoadContextMenus(XmlNode contextMenusNode)
		{
			if(contextMenusNode == null){return;}
			XmlNodeList contextMenues = contextMenusNode.ChildNodes;
			for(int i = 0; i < contextMenues.Count; i++)
			{
				this.LoadContextMenu(contextMenues[i]);
			}
		}

		private void LoadContextMenu(XmlNode node)
		{
			if(node == null){return;}
			if(node.NodeType != XmlNodeType.Element){return;}

			// The menu is added before its tools are read. Its tools load with LoadTool's
			// defaults: no text, positioned Right.
			ContextMenu menu = ContextMenu.FromXml(node);
			this._editor._contextMenus.Add(menu);

			XmlNodeList toolsNodeList = node.SelectNodes("tool");
			Tool newTool = null;
			for(int i = 0; i < toolsNodeList.Count; i++)
			{
				newTool = this.LoadTool(toolsNodeList[i]);
				if(newTool != null){menu.Tools.Add(newTool);}
			}
		}

		private void LoadModules(XmlNode modulesNode)
		{
			if(modulesNode == null)
			{
				return;
			}
			XmlNodeList modules = modulesNode.ChildNodes;
			for(int i = 0; i < modules.Count; i++)
			{
				if(modules[i].NodeType == XmlNodeType.Element)
				{
					this._editor._modules.Add(Module.FromXml(modules[i]));
				}
			}
		}

		private void LoadToolbars(XmlNodeList toolbarList)
		{
			if(toolbarList == null){return;}
			for(int i = 0; i < toolbarList.Count; i++)
			{
				this.LoadToolbar(toolbarList[i]);
			}
		}

		/// <summary>
		/// The default name uses the count before this toolbar is added, so an unnamed third
		/// toolbar becomes "Toolbar 2". Attribute names are matched case-insensitively and unknown
		/// ones are ignored. bool.Parse accepts only true or false in any case and throws on
		/// anything else.
		/// </summary>
		private void LoadToolbar(XmlNode toolbarNode)
		{
			if(toolbarNode == null){return;}
			string name = string.Format("Toolbar {0}", this._editor._toolbars.Count);
			string dockingZoneId = string.Empty;
			bool isDockable = true;
			bool isEnabled = true;
			bool  showToolsText = false;
			ToolsTextPosition textPosition = ToolsTextPosition.Right;
			string forElement = string.Empty;
			// reading toolbar tag attributes
			for(int i = 0; i < toolbarNode.Attributes.Count; i++)
			{
				XmlAttribute toolbarAttribute = toolbarNode.Attributes[i];
				switch(toolbarAttribute.Name.ToLower())
				{
					case "name":
						name = toolbarAttribute.Value;
						break;
					case "dockingzone":
						dockingZoneId = toolbarAttribute.Value;
						break;
					case "enabled":
					case "isenabled":
						isEnabled = bool.Parse(toolbarAttribute.Value);
						break;
					case "dockable":
					case "isdockable":
						isDockable = bool.Parse(toolbarAttribute.Value);
						break;
					case "showtoolstext":
						showToolsText = bool.Parse(toolbarAttribute.Value);
						break;
					case "toolstextposition":
						textPosition = (ToolsTextPosition)Enum.Parse(typeof(ToolsTextPosition),toolbarAttribute.Value, true);
						break;
					case "forelement":
						forElement = toolbarAttribute.Value;
						break;
				}
			}
			Toolbar newToolbar = new Toolbar(name);
			newToolbar.DockingZoneId = dockingZoneId;
			newToolbar.IsEnabled = isEnabled;
			newToolbar.IsDockable = isDockable;
			newToolbar.ShowToolsText = showToolsText;
			newToolbar.ToolsTextPosition = textPosition;
			newToolbar.ForElement = forElement;
			// reading tool tags
			XmlNodeList toolbarNodeList = toolbarNode.SelectNodes("tool");
			Tool newTool = null;
			for(int i = 0; i < toolbarNodeList.Count; i++)
			{
				if((newTool = this.LoadTool(toolbarNodeList[i], showToolsText, textPosition)) != null)
				{
					newToolbar.Tools.Add(newTool);
				}
			}
			this._editor._toolbars.Add(newToolbar);
		}

		/// <summary>
		/// Resolves the type in order: the "type" or "separator" attribute, then the command-name
		/// table, then "item" children (dropdown), then "tool" children (toolsbutton), and finally
		/// "button". For example, &lt;tool name="FontName"/&gt; becomes "dropdownbutton". An
		/// unknown explicit type leaves newTool null, and callers skip a null result. Attributes
		/// are applied in document order, so "type" can overwrite "separator" and the reverse.
		/// </summary>
		private Tool LoadTool(XmlNode toolNode, bool showText, ToolsTextPosition textPosition)
		{
			if(toolNode == null){return null;}
			Tool newTool = null;
			string name = string.Empty;
			bool isEnabled = true;
			bool isVisible = true;
			string type = "";
			string shortCut = string.Empty;
			bool showIcon = true;
			string iconUrl = string.Empty;
			int itemsPerRow= 1;
			Unit dropDownWidth = new Unit("100px");
			Unit dropDownHeight = new Unit("100px");
			for(int i = 0; i < toolNode.Attributes.Count; i++)
			{
				XmlAttribute toolAttribute = toolNode.Attributes[i];
				
				string tt = toolAttribute.Name.ToLower();
				switch(tt)
				{
					case "name":
						name = toolAttribute.Value;
						break;
					case "separator":
						if(bool.Parse(toolAttribute.Value))
							type = "separator";
						break;
					case "enabled":
					case "isenabled":
						isEnabled = bool.Parse(toolAttribute.Value);
						break;
					case "visible":
					case "isvisible":
						isVisible = bool.Parse(toolAttribute.Value);
						break;
					case "type":
						type = toolAttribute.Value.ToLower();
						break;
					case "shortcut":
						shortCut = toolAttribute.Value;
						break;
					case "showtext":
						showText = bool.Parse(toolAttribute.Value);
						break;
					case "showicon":
						showIcon = bool.Parse(toolAttribute.Value);
						break;
					case "textposition":
						textPosition = (ToolsTextPosition)Enum.Parse(typeof(ToolsTextPosition),toolAttribute.Value, true);
						break;
					case "iconurl":
						iconUrl = toolAttribute.Value;
						break;
					// An unparsable count falls back to 1 instead of failing the whole load.
					case "itemsperrow":
						try
						{
							itemsPerRow = int.Parse(toolAttribute.Value);
						}
						catch(Exception)
						{
							itemsPerRow = 1;
						}
						break;
					// An invalid unit string falls back to the 100px default. The height case
					// below works the same way.
					case "dropdownwidth":
						try
						{
							dropDownWidth = new Unit(toolAttribute.Value);
						}
						catch(Exception)
						{
							dropDownWidth = new Unit("100px");
						}
						break;
					case "dropdownheight":
						try
						{
							dropDownHeight = new Unit(toolAttribute.Value);
						}
						catch(Exception)
						{
							dropDownHeight = new Unit("100px");
						}
						break;
				}
			}
			if("" == type){type = this.GetToolTypeByCommandName(name); }
			if("" == type && toolNode.SelectNodes("item").Count > 0){type = "dropdown"; }
			if("" == type && toolNode.SelectNodes("tool").Count > 0){type = "toolsbutton";}
			if("" == type){type = "button"; }
			
			switch(type.ToLower())
			{
				case "custom":
					newTool = new CustomTool(name);
					break;
				case "b":
				case "button":
					newTool = new ToolbarButton(name);
					break;
				case "d":
				case "dropdown":
					newTool = new ToolbarDropDown(name);
					this.ReadDropDownItems((ToolbarDropDown)newTool, toolNode);
					break;
				case "td":
				case "toolsbutton":
					newTool = new ToolbarToolsButton(name);
					this.ReadButtonTools((ToolbarToolsButton)newTool, toolNode);
					break;
				case "dropdownbutton":
					newTool = new ToolbarDropDownButton(name);
					break;
				case "s":
				case "separator":
					newTool = new ToolbarSeparator();
					break;
			}

			// These shared flags apply to every kind of tool. Button and drop-down settings are
			// applied next only when the instance is of that kind.
			if(newTool != null)
			{
				newTool.IsEnabled = isEnabled;
				newTool.IsVisible = isVisible;
			}
			if(newTool is ToolbarButton)
			{
				ToolbarButton button = (ToolbarButton)newTool;
				button.Shortcut = shortCut;
				button.ShowText = showText;
				button.ShowIcon = showIcon;
				button.TextPosition = textPosition;
				button.IconUrl = iconUrl;
			}
			if(newTool is ToolbarDropDownBase)
			{
				ToolbarDropDownBase dropDown = (ToolbarDropDownBase)newTool;
				dropDown.ItemsPerRow = itemsPerRow;
				dropDown.DropDownWidth = dropDownWidth;
				dropDown.DropDownHeight = dropDownHeight;
			}
			return newTool;
		}
		/// <summary>
		/// Used for nested tools: the text is hidden and positioned Right unless the tool's own
		/// attributes say otherwise.
		/// </summary>
		private Tool LoadTool(XmlNode toolNode)
		{
			return this.LoadTool(toolNode, false, ToolsTextPosition.Right);
		}
		/// <summary>
		/// The match is case-sensitive on the command name. Any name not listed gives "", which
		/// lets LoadTool fall through to its later rules.
		/// </summary>
		private string GetToolTypeByCommandName(string commandName)
		{
			 switch(commandName)
			{
				case "InsertFormElement":
				case "FormatBlock":
				case "ApplyClass":
				case "FontName":
				case "FontSize":
				case "InsertSymbol":
				case "ForeColor":
				case "BackColor":
				case "InsertSnippet":
				case "InsertCustomLink":
				case "Zoom":
				case "FormatStripper":
				case "InsertTable":
				case "ModuleManager":
				case "Undo":
				case "Redo":
				case "SpellCheck":
					return "dropdownbutton";
				default:
					return "";
			}
		}

		/// <summary>
		/// Reads the name, value and iconurl attributes, ignoring case. Every "item" element is
		/// added, even one with none of these attributes.
		/// </summary>
		private void ReadDropDownItems(ToolbarDropDown dropDown, XmlNode toolNode)
		{
			XmlNodeList itemNodes = toolNode.SelectNodes("item");
			for(int i = 0; i < itemNodes.Count; i++)
			{
				ListItem item = new ListItem();
				for(int j = 0; j < itemNodes[i].Attributes.Count; j++)
				{
					XmlAttribute itemAttribute = itemNodes[i].Attributes[j];
					switch(itemAttribute.Name.ToLower())
					{
						case "name":
							item.Text = itemAttribute.Value;
							break;
						case "value":
							item.Value = itemAttribute.Value;
							break;
						case "iconurl":
							item.IconUrl = itemAttribute.Value;
							break;
					}
				}
				dropDown.Items.Add(item);
			}
		}

		/// <summary>
		/// Only tools whose Type is "B" may be nested. Any other kind throws an
		/// ApplicationException, which aborts the whole Load after the reset has already cleared
		/// the editor.
		/// </summary>
		private void ReadButtonTools(ToolbarToolsButton toolsButton, XmlNode parentNode)
		{
			XmlNodeList toolNodes = parentNode.SelectNodes("tool");
			Tool newTool = null;
			for(int i = 0; i < toolNodes.Count; i++)
			{
				if((newTool = this.LoadTool(toolNodes[i])) != null)
				{

					if("B" == newTool.Type)
					{
						toolsButton.Tools.Add(newTool);
					}
					else
					{
						throw new ApplicationException(string.Format("Tool '{0}' can only have children that are buttons (ToolbarButton). Please remove '{1}' from the children collection.", toolsButton.CommandName, newTool.CommandName));
					}
				}
			}
		}
		#region Load Colors
		/// <summary>
		/// Each child element adds the text of its "value" attribute. Elements without that
		/// attribute are skipped.
		/// </summary>
		private void LoadColors(XmlNode colorsNode)
		{
			if(colorsNode == null)
			{
				return;
			}
			this.LoadCollection(colorsNode,this._editor._colors, "value");
		}
		#endregion
		#region Load Paragraphs
		/// <summary>
		/// Paragraph entries map the "name" attribute to the "value" attribute, and both must be
		/// present.
		/// </summary>
		private void LoadParagraphs(XmlNode paragraphsNode)
		{
			if(paragraphsNode == null)
			{
				return;
			}
			this.LoadCollection(paragraphsNode,this._editor._paragraphs, "name", "value");
		}
		#endregion
		#region Load Links
		/// <summary>
		/// Each element child becomes a Link. Non-element nodes are ignored.
		/// </summary>
		private void LoadLinks(XmlNode linksNode)
		{
			if(linksNode == null)
			{
				return;
			}
			XmlNodeList nodeList = linksNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				if(XmlNodeType.Element == nodeList[i].NodeType)
				{
					this._editor._rootLink.Add(Link.FromXml(nodeList[i]));
				}
			}
		}
		#endregion
		#region Load Symbols
		private void LoadSymbols(XmlNode symbolsNode)
		{
			if(symbolsNode == null)
			{
				return;
			}

			XmlNodeList nodeList = symbolsNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				if(XmlNodeType.Element == nodeList[i].NodeType)
				{
					this.ReadSymbol(nodeList[i]);
				}
			}
		}
		#endregion
		#region Read Symbol
		private void ReadSymbol(XmlNode node)
		{
			if(node == null)
			{
				return;
			}
			XmlAttribute valueAttribute = node.Attributes["value"];
			if(valueAttribute != null)
			{
				string symbol = valueAttribute.Value;
				try
				{
					char chr;
					if(symbol.StartsWith(@"\u"))
					{
						symbol = symbol.Replace(@"\u", "");
						int value = int.Parse (symbol, NumberStyles.AllowHexSpecifier);
						chr = Convert.ToChar(value);
					}
					else
					{
						chr = char.Parse(symbol);
					}
					this._editor._symbols.Add(chr);
				}
				catch(Exception)
				{
				}
			}
		}
		#endregion
		#region Load Font Names
		private void LoadFontNames(XmlNode fontNamesNode)
		{
			if(fontNamesNode == null)
			{
				return;
			}
			this.LoadCollection(fontNamesNode,this._editor._fontNames, "name");
		}
		#endregion
		#region Load Font Sizes
		private void LoadFontSizes(XmlNode fontSizesNode)
		{
			if(fontSizesNode == null){return;}
			XmlNodeList nodeList = fontSizesNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				if(XmlNodeType.Element == nodeList[i].NodeType)
				{
					this.ReadFontSize(nodeList[i]);
				}
			}
		}
		#endregion
		#region Read font size
		/// <summary>
		/// int.Parse is not guarded here, so a non-numeric size throws out of Load.
		/// </summary>
		private void ReadFontSize(XmlNode node)
		{
			if(node == null){return;}
			XmlAttribute valueAttribute = node.Attributes["value"];
			if(valueAttribute != null)
			{
				this._editor._fontSizes.Add(int.Parse(valueAttribute.Value));
			}
		}
		#endregion
		#region Load Classes
		private void LoadClasses(XmlNode classesNode)
		{
			if(classesNode == null){return;}
			
			this.LoadCollection(classesNode, this._editor._cssClasses, "name", "value");
		}
		#endregion
		#region Loading collections
		#region Load Dialog Parameters
		/// <summary>
		/// Each named element becomes a ParameterCollection built from its element children. A
		/// later element with the same name replaces the earlier one, and elements without a name
		/// are ignored.
		/// </summary>
		private void LoadDialogParameters(XmlNode dialogParametersNode)
		{
			if(dialogParametersNode == null){return;}
			
			XmlNodeList nodeList = dialogParametersNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				XmlNode node = nodeList[i];
				if(XmlNodeType.Element == node.NodeType)
				{
					XmlAttribute nameAttribute = node.Attributes["name"];
					if(nameAttribute != null)
					{
						ParameterCollection parameterCollection = new ParameterCollection();
						XmlNodeList parameterNodeList = node.ChildNodes;
						for(int j = 0; j < parameterNodeList.Count; j++)
						{
							if(XmlNodeType.Element == parameterNodeList[j].NodeType)
							{
								parameterCollection.Add(Parameter.FromXml(parameterNodeList[j]));
							}
						}
						this._editor._dialogParameters[nameAttribute.Value] = parameterCollection;
					}
				}
			}
		}
		#endregion
		#region Load Snippets
		/// <summary>
		/// Only "snippet" children are read. The stored text is the element's InnerText, and a
		/// repeated name replaces the earlier text.
		/// </summary>
		private void LoadSnippets(XmlNode snippetsNode)
		{
			if(snippetsNode == null)
			{
				return;
			}
			XmlNodeList nodeList = snippetsNode.SelectNodes("snippet");
			for(int i = 0; i < nodeList.Count; i++)
			{
				XmlNode node = nodeList[i];
				
				XmlAttribute nameAttribute = node.Attributes["name"];
				if(nameAttribute != null)
				{
					this._editor._snippets[nameAttribute.Value] = node.InnerText;
				}
			}
		}
		#endregion
		#region Load Collection
		/// <summary>
		/// Duplicates are kept, since the values are simply added in document order.
		/// </summary>
		private void LoadCollection(XmlNode rootNode, StringCollection collection, string attributeName)
		{
			XmlNodeList nodeList = rootNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				XmlNode node = nodeList[i];
				if(XmlNodeType.Element == node.NodeType)
				{
					XmlAttribute attribute = node.Attributes[attributeName];
					if(attribute != null)
					{
						collection.Add(attribute.Value);
					}
				}
			}
		}
		/// <summary>
		/// Entries are stored through the indexer, keyed by the name attribute. Elements lacking
		/// either attribute are skipped.
		/// </summary>
		private void LoadCollection(XmlNode rootNode, KeyValueCollection collection,string nameAttributeName, string valueAttributeName)
		{
			XmlNodeList nodeList = rootNode.ChildNodes;
			for(int i = 0; i < nodeList.Count; i++)
			{
				XmlNode node = nodeList[i];
				if(XmlNodeType.Element == node.NodeType)
				{
					XmlAttribute nameAttribute = node.Attributes[nameAttributeName];
					XmlAttribute valueAttribute = node.Attributes[valueAttributeName];
					if(nameAttribute != null && valueAttribute != null)
					{
						collection[nameAttribute.Value] = valueAttribute.Value;
					}
				}
			}
		}
		#endregion
		#region Load Languages
		/// <summary>
		/// Maps each element's "code" attribute to its "title" attribute.
		/// </summary>
		private void LoadLanguages(XmlNode languagesNode)
		{
			if(languagesNode == null)
			{
				return;
			}
			this.LoadCollection(languagesNode,this._editor._languages, "code", "title");
		}
		#endregion
		#endregion
		#endregion
	}
}
