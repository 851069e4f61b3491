using System;
using System.Text;
using System.Web;
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Turns the localization file of a language into the script object "localization"
	/// (localization["id"] = "text"). The editor reads &lt;path&gt;/Localization/&lt;language&gt;/Main.xml;
	/// a dialog, from the page in Editor/, reads ./Localization/&lt;language&gt;/Main.xml, which holds
	/// the texts of every dialog. The file is &lt;Localization&gt;&lt;string id=""&gt;text&lt;/string&gt;...; a
	/// missing file gives no strings.
	/// </summary>
	internal class LocalizationBuilder
	{
		private StringBuilder _jsBuilder = new StringBuilder();

		public LocalizationBuilder(string language, LocalizationType type, string dialogName)
			: this(language, ".")
		{
		}

		public LocalizationBuilder(string language, string path)
		{
			// "it_IT" and "it-IT" name the same folder; no language gives en-US.
			language = ("" + language).Replace("_", "-");
			if (language == string.Empty)
			{
				language = "en-US";
			}
			_jsBuilder.Append("var localization = window.localization || {};\n");
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.Load(HttpContext.Current.Server.MapPath(string.Format("{0}/Localization/{1}/Main.xml", path, language)));
			}
			catch (Exception)
			{
				return;
			}
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.Attributes != null && node.Attributes["id"] != null)
				{
					_jsBuilder.AppendFormat("localization[\"{0}\"] = \"{1}\";\n",
						HttpUtility.JavaScriptStringEncode(node.Attributes["id"].Value), HttpUtility.JavaScriptStringEncode(node.InnerText));
				}
			}
		}

		public string ToScriptString()
		{
			return string.Format("<script type=\"text/javascript\">\n{0}</script>\n", _jsBuilder.ToString());
		}
	}
}
