/*
 * Checks an in-memory XmlDocument against one XSD schema. The document is serialized to text and
 * read to the end through a validating reader, which raises an event for each validation error.
 * Each call clears the previous result first. The handler overwrites the stored message, so only
 * the last error is kept. An empty message means the document passed, and the two properties
 * report only the most recent call.
 */
namespace SymeZa.TalnoLinUtils
{
	using System.Xml;
	using System.Xml.Schema;
	using System.Text;
	using System.IO;

	internal class XmlDocumentValidator
	{
		protected string validationMessage = string.Empty;

		internal XmlDocumentValidator()
		{
		}

		internal bool ValidateDocument(XmlDocument xmlDoc, XmlTextReader xsdDoc)
		{
			ClearValidationResult();

			XmlSchemaCollection xmlSchCol = new XmlSchemaCollection();
			xmlSchCol.Add("", xsdDoc);

			XmlTextReader memoryReader = new XmlTextReader(new StringReader(xmlDoc.OuterXml));
			XmlValidatingReader validatingReader = new XmlValidatingReader(memoryReader);
			memoryReader.XmlResolver = null; // Mono: a null resolver on the validating reader leaves its schemas unused
			validatingReader.Schemas.Add(xmlSchCol);
			validatingReader.ValidationEventHandler += new ValidationEventHandler(ValidationErrorHandler);

			// The loop does nothing with the nodes: reading to the end is what makes every
			// validation event fire.
			while (validatingReader.Read())
				;

			validatingReader.Close();

			return !LastValidationFailed;
		}

		public string LastValidationMessage
		{
			get { return validationMessage; }
		}

		public bool LastValidationFailed
		{
			get { return validationMessage != string.Empty; }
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
}
