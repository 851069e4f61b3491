/*
 * Writes one script block that declares each of the editor's lists as a variable, named by the
 * editor's ClientID followed by the list name: ClientID "Ed1" gives "Ed1Colors". WriteTo builds
 * the whole block in a buffer through a JavaScriptWriter and copies it to the output at the end.
 * Each Declare closes the previous statement, using the _declared flag. String lists become arrays
 * of quoted strings, while font sizes, links, modules, dialog parameters, toolbars and context
 * menus write themselves through their own WriteTo.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Declares the editor's lists as script variables (named after the editor's ClientID) for its
	/// initialize script, which takes them by the names the *ClientName properties give.
	/// </summary>
	internal class JavaScriptSerializer
	{
		/// <summary>
		/// The editor whose lists are written; its ClientID prefixes every variable name.
		/// </summary>
		private SydaTia _editor;
		/// <summary>
		/// Set by the first Declare, so that every later Declare ends the previous statement before
		/// starting its own.
		/// </summary>
		private bool _declared;

		internal JavaScriptSerializer(SydaTia editor)
		{
			_editor = editor;
		}

		private string Name(string list)
		{
			return _editor.ClientID + list;
		}

		internal string ColorsClientName { get { return Name("Colors"); } }
		internal string FontNamesClientName { get { return Name("FontNames"); } }
		internal string FontSizesClientName { get { return Name("FontSizes"); } }
		internal string SymbolsClientName { get { return Name("Symbols"); } }
		internal string ParagraphsClientName { get { return Name("Paragraphs"); } }
		internal string CssClassesClientName { get { return Name("CssClasses"); } }
		internal string LinksClientName { get { return Name("Links"); } }
		internal string ModulesClientName { get { return Name("Modules"); } }
		internal string DialogParametersClientName { get { return Name("DialogParameters"); } }
		internal string ToolbarsClientName { get { return Name("Toolbars"); } }
		internal string LanguagesClientName { get { return Name("Languages"); } }
		internal string ContextMenusClientName { get { return Name("ContextMenus"); } }

		internal void WriteTo(HtmlTextWriter output)
		{
			// The block is collected here and reaches the output in a single Write.
			StringWriter text = new StringWriter();
			JavaScriptWriter writer = new JavaScriptWriter(text);
			writer.Write("<script type=\"text/javascript\">\n");

			Declare(writer, ColorsClientName);
			WriteList(writer, _editor.Colors);
			Declare(writer, FontNamesClientName);
			WriteList(writer, _editor.FontNames);
			Declare(writer, FontSizesClientName);
			_editor.FontSizes.WriteTo(writer);
			Declare(writer, SymbolsClientName);
			// Each char of Symbols becomes a one-character string, so that WriteList can quote it
			// like the other lists.
			StringCollection symbols = new StringCollection();
			foreach (char symbol in _editor.Symbols)
			{
				symbols.Add(symbol.ToString());
			}
			WriteList(writer, symbols);
			Declare(writer, ParagraphsClientName);
			WriteList(writer, _editor.Paragraphs);
			Declare(writer, CssClassesClientName);
			WriteList(writer, _editor.CssClasses);
			Declare(writer, LinksClientName);
			_editor.Links.WriteTo(writer);
			Declare(writer, ModulesClientName);
			// Comma before every element but the first: three modules give "[m0,m1,m2]".
			writer.Write("[");
			for (int i = 0; i < _editor.Modules.Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				_editor.Modules[i].WriteTo(writer);
			}
			writer.Write("]");
			Declare(writer, DialogParametersClientName);
			writer.Write("{");
			// Turns DialogParameters into an object literal keyed by dialog name, such as
			// "{'Dlg1':...,'Dlg2':...}", with each value written by its own collection.
			bool first = true;
			foreach (KeyValuePair<string, ParameterCollection> dialog in _editor.DialogParameters)
			{
				writer.Write(first ? "'{0}':" : ",'{0}':", dialog.Key);
				dialog.Value.WriteTo(writer);
				first = false;
			}
			writer.Write("}");
			Declare(writer, ToolbarsClientName);
			writer.Write("[");
			for (int i = 0; i < _editor.Toolbars.Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				_editor.Toolbars[i].WriteTo(writer);
			}
			writer.Write("]");
			Declare(writer, LanguagesClientName);
			WriteList(writer, _editor.Languages);
			Declare(writer, ContextMenusClientName);
			writer.Write("[");
			for (int i = 0; i < _editor.ContextMenus.Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				_editor.ContextMenus[i].WriteTo(writer);
			}
			// Declare closes statements only before the next one, so this "];" both ends the
			// context menus array and ends the last declaration.
			writer.Write("];\n</script>");
			output.Write(text.ToString());
		}

		/// <summary>Ends the previous declaration, if any, and starts "var name = ".</summary>
		private void Declare(JavaScriptWriter writer, string name)
		{
			// The first call writes "var Ed1Colors = " and the later ones write ";\nvar
			// Ed1FontNames = ", and so on.
			writer.Write(_declared ? ";\nvar {0} = " : "var {0} = ", name);
			_declared = true;
		}

		private void WriteList(JavaScriptWriter writer, StringCollection values)
		{
			writer.Write("[");
			for (int i = 0; i < values.Count; i++)
			{
				// An empty collection gives "[]"; a collection of two gives "['a','b']".
				writer.Write(i > 0 ? ",'{0}'" : "'{0}'", values[i]);
			}
			writer.Write("]");
		}

		/// <summary>[['key','value'],...]</summary>
		private void WriteList(JavaScriptWriter writer, KeyValueCollection items)
		{
			writer.Write("[");
			for (int i = 0; i < items.Count; i++)
			{
				// Each pair becomes a two-element array, for example "[['k1','v1'],['k2','v2']]".
				writer.Write(i > 0 ? ",['{0}','{1}']" : "['{0}','{1}']", items[i].Key, items[i].Value);
			}
			writer.Write("]");
		}
	}
}
