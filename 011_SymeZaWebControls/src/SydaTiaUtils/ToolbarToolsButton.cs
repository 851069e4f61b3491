/*
 * Provides a drop-down toolbar button that passes the element name "TD" to its base and owns a
 * collection of tools. The shorter constructors default to enabled and visible. Both writer
 * overloads write the base attributes first and then the tools, and the JavaScript form inserts a
 * separator between the two.
 */
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
    /// <summary>
    /// Toolbar drop-down button that holds a collection of tools
    /// </summary>
    public class ToolbarToolsButton : ToolbarDropDownBase
    {
        private ToolCollection _tools = new ToolCollection();

        public ToolbarToolsButton(string commandName, bool isEnabled, bool isVisible)
            : base("TD", commandName, isEnabled, isVisible)
        {
        }

        public ToolbarToolsButton(string commandName, bool isEnabled)
            : this(commandName, isEnabled, true)
        {
        }

        public ToolbarToolsButton(string commandName)
            : this(commandName, true, true)
        {
        }

        public ToolCollection Tools
        {
            get { return _tools; }
        }

        internal override void WriteAttributes(XmlWriter writer)
        {
            base.WriteAttributes(writer);
            _tools.WriteTo(writer);
        }

        internal override void WriteAttributes(JavaScriptWriter writer)
        {
			base.WriteAttributes(writer);
			// The separator divides the base attributes from the tool list in the JavaScript
			// output.
			WriteSeparator(writer);
            _tools.WriteTo(writer);
        }
    }
}
