/*
 * Serialises the editor's model, read straight from its fields, into one root element. The order
 * is colours, paragraphs, the link tree, symbols, font names and sizes, CSS classes, snippets,
 * modules, toolbars, dialog parameters, languages and context menus. Simple lists go through the
 * two WriteList helpers. The richer objects write themselves through their own WriteTo methods.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Writes an editor's tools model as a ToolsFile, in the shape ToolsFileReader reads, so that
	/// the model survives in ViewState["ToolsFileXml"].
	/// </summary>
	internal class ToolsFileWriter
	{
		private SydaTia _editor;

		internal ToolsFileWriter(SydaTia editor)
		{
			_editor = editor;
		}

		/// <summary>Writes &lt;root&gt;...&lt;/root&gt; and flushes: the caller reads the text at once.</summary>
		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("root");
			WriteList(writer, "colors", "color", "value", _editor._colors);
			WriteList(writer, "paragraphs", "paragraph", "name", "value", _editor._paragraphs);
			_editor._rootLink.WriteTo(writer);
			writer.WriteStartElement("symbols");
			foreach (char symbol in _editor._symbols)
			{
				writer.WriteStartElement("symbol");
				writer.WriteAttributeString("value", "\\u" + ((int)symbol).ToString("X4"));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			WriteList(writer, "fontNames", "font", "name", _editor._fontNames);
			writer.WriteStartElement("fontSizes");
			foreach (int size in _editor._fontSizes)
			{
				writer.WriteStartElement("item");
				// Sizes use the invariant culture, so the stored digits do not depend on the
				// server's culture.
				writer.WriteAttributeString("value", size.ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			WriteList(writer, "classes", "class", "name", "value", _editor._cssClasses);
			writer.WriteStartElement("snippets");
			foreach (KeyValueCollection.KeyValueItem snippet in _editor._snippets)
			{
				writer.WriteStartElement("snippet");
				writer.WriteAttributeString("name", snippet.Key);
				// The snippet body is written as element text, so the writer escapes any markup
				// inside it instead of nesting it.
				writer.WriteString(snippet.Value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteStartElement("modules");
			foreach (Module module in _editor._modules)
			{
				module.WriteTo(writer);
			}
			writer.WriteEndElement();
			// Toolbars have no wrapper element; each tools element sits directly under root.
			foreach (Toolbar toolbar in _editor._toolbars)
			{
				toolbar.WriteTo(writer);
			}
			writer.WriteStartElement("dialogParameters");
			foreach (KeyValuePair<string, ParameterCollection> dialog in _editor._dialogParameters)
			{
				writer.WriteStartElement("dialog");
				writer.WriteAttributeString("name", dialog.Key);
				dialog.Value.WriteTo(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			WriteList(writer, "languages", "language", "code", "title", _editor._languages);
			writer.WriteStartElement("contextMenus");
			foreach (ContextMenu menu in _editor._contextMenus)
			{
				menu.WriteTo(writer);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.Flush();
		}

		/// <summary>
		/// Writes listName with one itemName child per value, holding the value in a single
		/// attribute. An empty collection still writes the empty list element.
		/// </summary>
		private void WriteList(XmlWriter writer, string listName, string itemName, string attributeName, System.Collections.Specialized.StringCollection values)
		{
			writer.WriteStartElement(listName);
			foreach (string value in values)
			{
				writer.WriteStartElement(itemName);
				writer.WriteAttributeString(attributeName, value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Same shape as above, but with two attributes per item, key first.
		/// </summary>
		private void WriteList(XmlWriter writer, string listName, string itemName, string keyName, string valueName, KeyValueCollection items)
		{
			writer.WriteStartElement(listName);
			foreach (KeyValueCollection.KeyValueItem item in items)
			{
				writer.WriteStartElement(itemName);
				writer.WriteAttributeString(keyName, item.Key);
				writer.WriteAttributeString(valueName, item.Value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
