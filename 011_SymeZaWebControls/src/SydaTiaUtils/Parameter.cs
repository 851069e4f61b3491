/*
 * Holds one name/value setting and moves it between a parameter XML element and a two-string
 * script array. FromXml leaves either field empty when its attribute is absent, and
 * WriteTo(XmlWriter) always writes both attributes. The script form passes both strings through
 * JavaScriptWriter, which escapes quotes and backslashes in them.
 */
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>A name/value setting of a module or a dialog: &lt;parameter name="" value=""/&gt;.</summary>
	public class Parameter
	{
		private string _name = string.Empty;
		private string _value = string.Empty;

		public Parameter() {}

		public Parameter(string name, string value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		internal static Parameter FromXml(XmlNode node)
		{
			Parameter parameter = new Parameter();
			if (node.Attributes["name"] != null) parameter.Name = node.Attributes["name"].Value;
			if (node.Attributes["value"] != null) parameter.Value = node.Attributes["value"].Value;
			return parameter;
		}

		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("parameter");
			writer.WriteAttributeString("name", Name);
			writer.WriteAttributeString("value", Value);
			writer.WriteEndElement();
		}

		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("['{0}','{1}']", Name, Value);
		}
	}
}
