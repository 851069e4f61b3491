/*
 * Holds shared helpers: property-category constants, a control title derived from a fixed name, a
 * formatter that puts this assembly's version numbers into a pattern, and an XSD validator for an
 * XmlDocument. ValidateDocument clears the last message and reads the whole document through a
 * validating reader. It reports failure when the event handler has recorded a message.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Xml.Schema;
using SymeZa.WebControls.Menu.Common;
namespace SymeZa.NormeLorUtils
{
	#region PropertyCategory
	public class PropertyCategory 
	{
		public const string Appearance = "Appearance";
		public const string Behavior = "Behavior";
		public const string Data = "Data";
		public const string Layout = "Layout";
		public const string Misc = "Misc";
		public const string Licensing = "Licensing";
		public const string Effects = "Effects";
		public const string Action="Action";
	}
	#endregion

	#region ControlHelper
	internal class ControlHelper
	{
		internal const string ControlName = "menu";

		private static string _controlUpper = string.Empty;

		internal static string ControlTitle
		{
			get 
			{
				// Built once on first read: "menu" becomes "M" plus "enu", giving "Menu", which
				// later reads return unchanged.
				if (_controlUpper == string.Empty)
					_controlUpper = ControlName.Substring(0,1).ToUpper() + ControlName.Substring(1);
				return _controlUpper;
			}
		}

		internal static byte[] Key = new byte[0];
		internal static byte[] Vector = new byte[0];

		private ControlHelper(){}
	}
	#endregion

	#region ControlVersion

	public class ControlVersion : IFormattable
	{
		/// <summary>
		/// Matches a dollar sign followed by m, n, b or r in either case; all other text passes
		/// through unchanged.
		/// </summary>
		private Regex _regex = new Regex("(\\$[mnbr])", RegexOptions.IgnoreCase);
		private Version assemblyVersion;

		public ControlVersion()
		{
			// The executing assembly is the one holding this code, so the numbers describe this
			// library rather than its caller.
			Assembly assembly = Assembly.GetExecutingAssembly();
			assemblyVersion = assembly.GetName().Version;
		}

		public string MajorMinor
		{
			get { return this.ToString("$m.$n"); }
		}
		public string MajorMinorBuild
		{
			get { return this.ToString("$m.$n.$b"); }
		}
		public string MajorMinorAsUrl
		{
			get { return this.ToString("$m_$n"); }
		}
		public string MajorMinorBuildAsUrl
		{
			get { return this.ToString("$m_$n_$b"); }
		}
		public override string ToString() 
		{
			return this.ToString("$m.$n.$b.$r", null);
		}
		public string ToString(string format) 
		{
			return this.ToString(format, null);
		}
		public string ToString(string format, IFormatProvider formatProvider) 
		{
			return _regex.Replace(format, new MatchEvaluator(MatchEval));
		}
		private string MatchEval(Match m)
		{
			switch (m.Value.ToLower()) 
			{
				case "$m": return assemblyVersion.Major.ToString();
				case "$n": return assemblyVersion.Minor.ToString();
				case "$b": return assemblyVersion.Build.ToString();
				case "$r": return assemblyVersion.Revision.ToString();
				default: return m.Value;
			}
		}
	}
	#endregion

	#region XmlDocumentValidator
	internal class XmlDocumentValidator
	{
		protected string validationMessage = string.Empty;

		internal XmlDocumentValidator()
		{
		}

		internal bool ValidateDocument(XmlDocument xmlDoc, System.Xml.XmlTextReader xsdDoc)
		{
			ClearValidationResult();
			System.Xml.Schema.XmlSchemaCollection schemaCollection = new XmlSchemaCollection();
			schemaCollection.Add("", xsdDoc);

			// The document is serialized and parsed again so a validating reader can walk it; a
			// null resolver keeps external references from being fetched.
			XmlTextReader nodeReader = new XmlTextReader(new StringReader(xmlDoc.OuterXml));
			nodeReader.XmlResolver = null;
			XmlValidatingReader validatingReader = new XmlValidatingReader(nodeReader);
			validatingReader.XmlResolver = null;
			validatingReader.Schemas.Add(schemaCollection);
			validatingReader.ValidationEventHandler += new ValidationEventHandler(ValidationErrorHandler);

			// With a handler attached, schema errors arrive as events instead of exceptions. Each
			// one overwrites the stored message, so only the last survives.
			while (validatingReader.Read()) 
			{
				/* only reading for validation */
			}
			validatingReader.Close();
			return (LastValidationFailed == false);
		}

		public string LastValidationMessage
		{
			get {return validationMessage;}
		}

		public bool LastValidationFailed
		{
			get {return validationMessage != string.Empty;}
		}

		private void ValidationErrorHandler(object sender, ValidationEventArgs args) 
		{
			validationMessage = args.Message; 
		}

		private void ClearValidationResult()
		{
			validationMessage = string.Empty;
		}

	}

	#endregion
}
