/*
 * Builds, in its constructor, a JavaScript snippet that creates a global object named after the
 * language and fills it with id/text pairs read from Main.xml under Localization/{language}/ below
 * the given path. ToString returns the raw script, and ToScriptString wraps it in a script tag.
 * Any existing window.loc is saved before the new object takes its place and is put back at the
 * end, so the entries land in the named object while window.loc keeps its earlier value.
 */
namespace SymeZa.DaldaVexUtils {
  using System;
  using System.Web;
  using System.Web.UI;
  using System.Text;

  using System.Xml;

  internal class LocalizationBuilder {
		#region Private members

		private string _language;
		private string _path = ".";
		private StringBuilder _jsBuilder = new StringBuilder();

		public string LocalizationObjectId {
			get { return this._localizationObjectId; }
		}
		private string _localizationObjectId;

	  #endregion Internal Variables

		#region Constructors and Destructor
	  /// <summary>
	  /// An underscore form such as "en_US" is stored as "en-US" for the folder name, and the
	  /// object name turns it back into "localization_en_US".
	  /// </summary>
	  public LocalizationBuilder(string language, string path) {
	    this._language = language.Replace("_", "-");
	    this._path = path;
			this._localizationObjectId = this.CreateLocalizationName();
			this.CreateLocalizationObject();
		}

		public LocalizationBuilder(string language) : this(language, ".") { }
		#endregion

		#region Public Methods
		public override string ToString() {
			return this._jsBuilder.ToString();
		}

		public string ToScriptString() {
			return String.Format("<script type=\"text/javascript\">{0}</script>"
				, this._jsBuilder.ToString());
		}
		#endregion

		#region Private Methods

		private void CreateLocalizationObject() {
			string objectValue = "{ };";

			this._jsBuilder.Append("window.RadWLoc = null;\n");
			this._jsBuilder.Append("if (window.loc) { RadWLoc = window.loc; }\n");

			this._jsBuilder.AppendFormat("window.loc = {0} = {1}", this._localizationObjectId, objectValue);

			this.ProcessLocalizationFiles(new string[]{"Main.xml"});

			this._jsBuilder.Append("if (RadWLoc) { window.loc = RadWLoc; }");
		}

		private void ProcessLocalizationFiles(string[] fileNames) {
			if (fileNames == null) {
				return;
			}

			for (int i = 0; i < fileNames.Length;i++) {
				this.ProcessLocalizationXml(this.LoadLocalizationFile(fileNames[i]));
			}
		}

		/// <summary>
		/// Returns null for a null or empty name and whenever loading fails, since every exception
		/// from Load is swallowed; the null XmlResolver turns off external resolution. MapPath goes
		/// through HttpContext.Current, so a request must be in progress.
		/// </summary>
		private XmlDocument LoadLocalizationFile(string fileName) {
			if (("" + fileName).Length == 0) {
				return null;
			}

			if (!fileName.ToLower().EndsWith(".xml")) {
				fileName += ".xml";
			}

			string path = String.Format("{0}/Localization/{1}/{2}", this._path, this._language, fileName);

			path = System.Web.HttpContext.Current.Server.MapPath(path);

			XmlDocument xmlResult = new XmlDocument();
			xmlResult.XmlResolver = null;

			try {
				xmlResult.Load(path);
				return xmlResult;
			}
			catch (Exception) {
			}

			return null;
		}

		/// <summary>
		/// Only direct children of the root are read, and a child with no id, or an empty one, is
		/// skipped. A repeated id overwrites the earlier key in the emitted script.
		/// </summary>
		private void ProcessLocalizationXml(XmlDocument xmlLocalization) {
			if (xmlLocalization == null)
				return;

      XmlNodeList childs = xmlLocalization.DocumentElement.ChildNodes;

			for ( int i = 0; i < childs.Count; i++ )
			{
        XmlNode node = childs[ i ];

				string id = string.Empty;

				XmlAttribute idAttr = node.Attributes != null ? node.Attributes[ "id" ] : null;
				if ( idAttr != null )
					id = idAttr.Value;

				if (string.Empty != id) {
					this._jsBuilder.AppendFormat("loc[\"{0}\"] = \"{1}\";\n", HttpUtility.JavaScriptStringEncode(id), HttpUtility.JavaScriptStringEncode(node.InnerText) );
				}
			}
		}
		
		private string CreateLocalizationName() {
			return String.Format("localization_{0}", this._language.Replace("-", "_"));
		}
		#endregion
	}
}
