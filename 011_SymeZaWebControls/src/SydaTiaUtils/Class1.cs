using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Schema;

namespace SymeZa.WebControls.SydaTiaUtils
{
	internal class Class1
	{
		/// <summary>
		/// The folder of a scheme: a name gives &lt;editor folder&gt;Schemes/&lt;name&gt;/; a scheme that
		/// starts with "~" or "/" is a folder in its own right.
		/// </summary>
		internal static string BuildBaseSchemePath(string appPath, string editorDir, string scheme)
		{
			if (scheme.StartsWith("~/"))
			{
				return Utility.VerifyTrailingSlash(appPath + scheme.Substring(2));
			}
			if (scheme.StartsWith("/"))
			{
				return Utility.VerifyTrailingSlash(scheme);
			}
			return editorDir + "Schemes/" + scheme + "/";
		}

		/// <summary>Validates a document against a schema: "" when valid, else the last error.</summary>
		internal static string Function4(XmlDocument document, XmlTextReader schema)
		{
			string errors = string.Empty;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.XmlResolver = null;
			settings.ValidationType = ValidationType.Schema;
			settings.Schemas.Add(null, schema);
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) { errors = e.Message; };
			using (XmlReader reader = XmlReader.Create(new StringReader(document.OuterXml), settings))
			{
				while (reader.Read())
				{
				}
			}
			return errors;
		}

		/// <summary>
		/// The scheme of the request ("http" or "https"), which the initialize script takes with
		/// the server's name and port.
		/// </summary>
		internal static string Function7(HttpRequest request)
		{
			return request.Url.Scheme;
		}
	}
}
