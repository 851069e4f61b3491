using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Data;
using System.Collections;
public class ManageXml
{
    /// <summary>
    /// Writes XML from dictionary data.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <param name="values">Dictionary data</param>
    /// <returns>Boolean, false if exception.</returns>
    public bool xmlWriter(string xmlfile, string confName, Dictionary<string, string> values)
    {
        XmlTextWriter xmlwriter = null;
        try
        {
            // Encoding.Unicode writes UTF-16 with a byte order mark. An existing file at this path
            // is overwritten.
            xmlwriter = new XmlTextWriter(xmlfile, Encoding.Unicode);
            xmlwriter.Formatting = Formatting.Indented;
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement(confName);
            string[] names = new string[values.Keys.Count];
            values.Keys.CopyTo(names,0);
            for (int i = 0; i < names.Length; i++)
            {
                // Each key becomes an element name, so a key that is not a valid XML name throws
                // and the method returns false.
                xmlwriter.WriteElementString(names[i], values[names[i]]);
            }
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndDocument();
            // After an exception the writer is closed in the catch, and the file can keep partial
            // content.
            xmlwriter.Close();
            return true;
        }
        catch { if (xmlwriter != null) { try { xmlwriter.Close(); } catch { } } return false; }
    }
    /// <summary>
    /// Writes XML from datatable data.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <param name="values">Datatable data</param>
    /// <returns>Boolean, false if exception.</returns>
    public bool xmlWriter(string xmlfile, string confName, DataTable values)
    {
        XmlTextWriter xmlwriter = null;
        try
        {
            xmlwriter = new XmlTextWriter(xmlfile, Encoding.Unicode);
            xmlwriter.Formatting = Formatting.Indented;

            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement(confName);

            for (int addrow = 0; addrow < values.Rows.Count; addrow++)
            {
                xmlwriter.WriteStartElement("row");
                for (int addcol = 0; addcol < values.Columns.Count; addcol++)
                {
                    // Values are written with ToString, so column types are lost. DBNull becomes
                    // an empty string, and loadXmldt reads every column back as a string.
                    xmlwriter.WriteAttributeString(values.Columns[addcol].ColumnName, values.Rows[addrow].ItemArray[values.Columns[addcol].Ordinal].ToString());
                }
                xmlwriter.WriteEndElement();
            }


            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndDocument();
            xmlwriter.Close();

            return true;
        }
        catch { if (xmlwriter != null) { try { xmlwriter.Close(); } catch { } } return false; }
    }
    /// <summary>
    /// Writes XML from arraylist data.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <param name="values">ArrayList data</param>
    /// <param name="AttributeValue">Is attribute used in xml</param>
    /// <returns>Boolean, false if exception.</returns>
    public bool xmlWriter(string xmlfile, string confName, ArrayList values, bool AttributeValue)
    {
        XmlTextWriter xmlwriter = null;
        try
        {
            xmlwriter = new XmlTextWriter(xmlfile, Encoding.Unicode);
            xmlwriter.Formatting = Formatting.Indented;
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement(confName);

            for (int n = 0; n < values.Count; n++)
            {
                WriteElement(xmlwriter, values[n], AttributeValue);
            }
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndDocument();
            xmlwriter.Close();

            return true;
        }
        catch { if (xmlwriter != null) { try { xmlwriter.Close(); } catch { } } return false; }
    }
    /// <summary>
    /// Recursive method of writing xml from arraylist.
    /// </summary>
    /// <param name="objTextWriter">XmlTextWriter</param>
    /// <param name="values">ArrayList data</param>
    /// <param name="AttributeValue">Is attribute used in xml</param>
    protected void WriteElement(XmlTextWriter objTextWriter, object values, bool AttributeValue)
    {
        try
        {
            Type valueType = values.GetType();
            if (AttributeValue)
            {
                // Matching on the full type name only accepts an exact ArrayList; a subclass of
                // ArrayList is skipped and writes nothing.
                if (valueType.FullName == "System.Collections.ArrayList")
                {
                    // A list counts as a leaf element only when its first three items are strings:
                    // name, id and text. A shorter list, or one with a non-string there, is
                    // written as nested "child" elements instead.
                    if (((ArrayList)values).Count >= 3 && ((ArrayList)values)[0].GetType().FullName == "System.String" && ((ArrayList)values)[1].GetType().FullName == "System.String" && ((ArrayList)values)[2].GetType().FullName == "System.String")
                    {
                        objTextWriter.WriteStartElement((string)((ArrayList)values)[0]);
                        // A null id fails this test, so no id attribute is written. The
                        // empty-string checks keep an empty id from being written as id="".
                        if ((string)((ArrayList)values)[1] != string.Empty && (string)((ArrayList)values)[1] != "" && (string)((ArrayList)values)[1] != null)
                        {
                            objTextWriter.WriteAttributeString("id", (string)((ArrayList)values)[1]);
                        }
                        string writeType = string.Empty;
                        // The fourth item is optional. A list of exactly three items throws on
                        // index 3 here and keeps the default, so the text is written escaped
                        // rather than as CDATA.
                        try { writeType = (string)((ArrayList)values)[3]; }
                        catch { }
                        if (writeType == "CDATA")
                        {
                            objTextWriter.WriteCData((string)((ArrayList)values)[2]);
                        }
                        else
                        {
                            objTextWriter.WriteString((string)((ArrayList)values)[2]);
                        }

                        objTextWriter.WriteEndElement();
                    }
                    else
                    {
                        for (int n = 0; n < ((ArrayList)values).Count; n++)
                        {
                            objTextWriter.WriteStartElement("child");
                            WriteElement(objTextWriter, ((ArrayList)values)[n], AttributeValue);
                            objTextWriter.WriteEndElement();
                        }
                    }
                }
            }
            else
            {
                if (valueType.FullName == "System.Collections.ArrayList")
                {
                    for (int n = 0; n < ((ArrayList)values).Count; n++)
                    {
                        objTextWriter.WriteStartElement("child");
                        WriteElement(objTextWriter, ((ArrayList)values)[n], AttributeValue);
                        objTextWriter.WriteEndElement();
                    }
                }
                else if (valueType.FullName.StartsWith("System.Collections.Generic.Dictionary"))
                {
                    string[] names = new string[((Dictionary<string, string>)values).Keys.Count];
                    ((Dictionary<string, string>)values).Keys.CopyTo(names, 0);
                    for (int i = 0; i < names.Length; i++)
                    {
                        objTextWriter.WriteElementString(names[i], ((Dictionary<string, string>)values)[names[i]]);
                    }
                }
            }
        }
        // An item that can't be written fails the whole writer, which then returns false.
        catch { throw; }
    }
    /// <summary>
    /// Returns values of xml in wich headers are neighbors to other.
    /// Order of the values isn't guaranteed to be the same as in xml.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <returns>Dictionary of values</returns>
    public Dictionary<string, string> loadXml(string xmlfile, string confName)
    {
        Dictionary<string, string> settings = new Dictionary<string, string>();

        XmlDocument xmlfileDoc = new System.Xml.XmlDocument();
        // With no resolver, external entities and DTDs are not fetched while loading.
        xmlfileDoc.XmlResolver = null;
        try
        {
            xmlfileDoc.Load(xmlfile);
            // Only the first element with this name is read, wherever it sits in the document. If
            // none exists, indexing [0] throws and an empty result is returned.
            XmlNodeList xmlNodeList = xmlfileDoc.GetElementsByTagName(confName);
            try
            {
                for (int n = 0; n < xmlNodeList[0].ChildNodes.Count; n++)
                {
                    // A repeated child name throws on Add, and the inner catch stops the loop.
                    // Entries added before the duplicate are kept, so the result can be partial.
                    settings.Add(xmlNodeList[0].ChildNodes[n].Name, xmlNodeList[0].ChildNodes[n].InnerText);
                }
            }
            catch { }
        }
        catch { }

        return settings;
    }
    /// <summary>
    /// Returns values of xml in wich headers are neighbors to other.
    /// Order of the values isn't guaranteed to be the same as in xml.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <returns>DataTable of values</returns>
    public DataTable loadXmldt(string xmlfile, string confName)
    {
        DataTable values = new System.Data.DataTable();

        XmlDocument xmlfileDoc = new System.Xml.XmlDocument();
        xmlfileDoc.XmlResolver = null;
        try
        {
            xmlfileDoc.Load(xmlfile);
            XmlNodeList xmlNodeList = xmlfileDoc.GetElementsByTagName(confName);
            try
            {
                // Comment nodes and whitespace text nodes have no attributes, so Attributes is
                // null and the inner catch stops reading the rest of the rows.
                for (int n = 0; n < xmlNodeList[0].ChildNodes.Count; n++)
                {
                    DataRow row = values.NewRow();
                    Dictionary<int, string> layout = new Dictionary<int, string>();
                    int c;
                    // Columns are created on first sight, so a row may have more columns than
                    // earlier rows. Those earlier rows get null in the new columns.
                    for (c = 0; c < xmlNodeList[0].ChildNodes[n].Attributes.Count; c++)
                    {
                        if (!values.Columns.Contains(xmlNodeList[0].ChildNodes[n].Attributes[c].Name))
                        {
                            values.Columns.Add(xmlNodeList[0].ChildNodes[n].Attributes[c].Name);
                        }
                        // Keying by ordinal lets values be placed in column order whatever order
                        // the attributes appear in. A duplicate attribute name cannot occur in
                        // well-formed XML.
                        layout.Add(values.Columns[xmlNodeList[0].ChildNodes[n].Attributes[c].Name].Ordinal, xmlNodeList[0].ChildNodes[n].Attributes[c].Value);
                    }
                    object[] ia = new object[values.Columns.Count];
                    for (int d = 0; d < values.Columns.Count; d++)
                    {
                        try
                        {
                            if (layout.ContainsKey(values.Columns[d].Ordinal))
                            {
                                ia[values.Columns[d].Ordinal] = layout[values.Columns[d].Ordinal];
                            }
                            else
                            {
                                ia[values.Columns[d].Ordinal] = null;
                            }
                        }
                        catch { ia[values.Columns[d].Ordinal] = null; }
                    }
                    // The array holds a slot for every current column, so cells for attributes
                    // missing from this row stay null.
                    row.ItemArray = ia;
                    values.Rows.Add(row);
                }
            }
            catch { }
        }
        catch { }

        return values;
    }
    /// <summary>
    /// Returns values of xml in the same hierarchy.
    /// Order of the values isn't guaranteed to be the same as in xml.
    /// </summary>
    /// <param name="xmlfile">File path of XML</param>
    /// <param name="confName">Header of XML file</param>
    /// <param name="AttributeValue">Is attribute used in xml</param>
    /// <returns>ArrayList of values</returns>
    public ArrayList loadXmlAL(string xmlfile, string confName, bool AttributeValue)
    {
        ArrayList settings = new ArrayList();

        XmlDocument xmlfileDoc = new System.Xml.XmlDocument();
        xmlfileDoc.XmlResolver = null;
        try
        {
            xmlfileDoc.Load(xmlfile);
            XmlNodeList xmlNodeList = xmlfileDoc.GetElementsByTagName(confName);
            // A missing element gives a null node here. ReadElement then throws, and the list
            // comes back empty.
            ReadElement(xmlNodeList[0], settings, AttributeValue);
        }
        catch { }

        return settings;
    }
    /// <summary>
    /// Recursive readings xml to arraylist.
    /// </summary>
    /// <param name="xmlNode">XmlNode being readed</param>
    /// <param name="xmlNodeList">ArrayList which is builded upon.</param>
    /// <param name="AttributeValue">Is attribute used in xml</param>
    protected void ReadElement(XmlNode xmlNode, ArrayList xmlNodeList, bool AttributeValue)
    {
        // All non-"child" siblings at one level are gathered into a single dictionary. It is
        // appended after any child lists, so mixed content does not keep its document order.
        Dictionary<string, string> xmlData = new Dictionary<string, string>();
        for (int n = 0; n < xmlNode.ChildNodes.Count; n++)
        {
            if (xmlNode.ChildNodes[n].Name == "child")
            {
                ArrayList child = new ArrayList();
                // Each "child" element becomes its own nested list, mirroring the wrapping done in
                // WriteElement.
                xmlNodeList.Add(child);
                ReadElement(xmlNode.ChildNodes[n], child, AttributeValue);
            }
            else
            {
                if (AttributeValue)
                {
                    // Attributes[0] is taken to be the id written by WriteElement. With no
                    // attributes, the index throws and only the _Inner entry is kept.
                    try { xmlData.Add(xmlNode.ChildNodes[n].Name + "_Name", xmlNode.ChildNodes[n].Attributes[0].Value); }
                    catch { }
                    try { xmlData.Add(xmlNode.ChildNodes[n].Name + "_Inner", xmlNode.ChildNodes[n].InnerText); }
                    catch { }
                }
                else
                {
                    // Duplicate names at the same level keep the first value; later ones are
                    // dropped by the catch.
                    try { xmlData.Add(xmlNode.ChildNodes[n].Name, xmlNode.ChildNodes[n].InnerText); }
                    catch { }
                }
            }
        }
        if (xmlData.Count > 0) { xmlNodeList.Add(xmlData); }
    }
}
