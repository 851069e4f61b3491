/*
 * Sends one email in answer to a form post, configured by an XML file chosen through the "ids" and
 * "idp" query values. Page_Load builds the file path under the site root and reads the file
 * through loadXmlAL and ReadElement into a list of name-to-text dictionaries. It then fills a
 * single MailMessage and SmtpClient from each dictionary, taking addresses, subject and body from
 * posted form fields named in the XML or from the XML text itself. Posted and configured values
 * pass through clearScript first. After the loop the message is sent once, and a JavaScript alert
 * with the configured success or failure text is written to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mail;

namespace ZensaRix
{
    // System.Web.UI.Page, System.Web.UI.IHttpHandler
    public class PlugInSendMail : System.Web.UI.Page
    {
        #region Metodi da modificare

        /// <summary>
        /// Gives the site root's physical path with forward slashes turned into backslashes and one
        /// trailing backslash removed, so callers can append "\\File\\..." without doubling the
        /// separator; for example "C:\\site\\" becomes "C:\\site".
        /// </summary>
        private string iuc_mapPath()
        {
            string mapPath = Server.MapPath("~").Replace("/", "\\");
            try
            {
                mapPath = mapPath.EndsWith("\\") 
                    ? mapPath.Substring(0, mapPath.Length - 1)
                    : mapPath;
            }
            catch { }
            return mapPath;
        }

        #endregion


        protected void Page_Load(object sender, EventArgs e)
        {
            string alert_ok = string.Empty;
            string alert_ko = string.Empty;

            // With ids=3 and idp=7 the path is
            // "<root>\\File\\S3\\PlugIn\\SendMail\\SendMail_7.xml"; a missing query value
            // concatenates as empty text.
            string idPathPage = iuc_mapPath() + "\\File\\S" + Request.QueryString["ids"] + "\\PlugIn\\SendMail\\SendMail_" + Request.QueryString["idp"] + ".xml";
            string idQuery = Request.QueryString["ids"] + Request.QueryString["idp"];
            // The joined query values are checked for backslash, slash and colon before the file
            // is touched; if either check fails, nothing at all is written to the response.
            if (idQuery.IndexOfAny(new char[] { '\\', '/', ':' }) < 0 && System.IO.File.Exists(idPathPage))
            {
                // Each list element is either a dictionary or a nested ArrayList built from a
                // "child" element.
                ArrayList aValue = this.loadXmlAL(idPathPage, "SendMail");
                // One message and one client serve every dictionary: later dictionaries overwrite
                // From, Subject, Body, Host, Port and the alerts, while To, CC and Bcc keep
                // accumulating.
                MailMessage oMessage = new MailMessage();
                SmtpClient oClient = new SmtpClient();
  
                for (int indiceEle = 0; indiceEle < aValue.Count; indiceEle++)
                {
                    // Nested ArrayLists fail this type-name test, so settings inside "child"
                    // elements are never applied.
                    if (aValue[indiceEle].GetType().FullName.StartsWith("System.Collections.Generic.Dictionary"))
                    {
                        #region From

                        try
                        {
                            string from = string.Empty;
                            // The posted field whose name is the From element's attribute wins;
                            // the element's text is used only when that field is absent or empty.
                            // A missing key throws and is swallowed.
                            try { from = Request.Form[((Dictionary<string, string>)aValue[indiceEle])["From_Name"]]; } catch { }
                            if (from == string.Empty || from == null) try { from = ((Dictionary<string, string>)aValue[indiceEle])["From_Inner"]; } catch { }
                            from = clearScript(from);
                            // An empty or malformed address makes MailAddress throw, and the catch
                            // leaves From at its previous value.
                            oMessage.From = new MailAddress(from);
                        }
                        catch { }

                        #endregion

                        #region To

                        try
                        {
                            string to = string.Empty;
                            try { to = Request.Form[((Dictionary<string, string>)aValue[indiceEle])["To_Name"]]; } catch { }
                            try { to = to + (to != string.Empty && to != null ? ";" : "") + ((Dictionary<string, string>)aValue[indiceEle])["To_Inner"]; } catch { }
                            to = clearScript(to);

                            // Each part is parsed on its own so one bad address is dropped without
                            // losing the rest; empty parts from ";;" or a trailing ";" throw and
                            // are skipped. If neither source exists, to is null, Split throws and
                            // the whole block is skipped.
                            string[] tos = to.Split(';');
                            for (int i = 0; i < tos.Length; i++)
                            {
                                try
                                {
                                    MailAddress maTo = new MailAddress(tos[i]);
                                    oMessage.To.Add(maTo);
                                }
                                catch { }
                            }
                        }
                        catch { }

                        #endregion

                        #region CC

                        try
                        {
                            string cc = string.Empty;
                            try { cc = Request.Form[((Dictionary<string, string>)aValue[indiceEle])["CC_Name"]]; } catch { }
                            try { cc = cc + (cc != string.Empty && cc != null ? ";" : "") + ((Dictionary<string, string>)aValue[indiceEle])["CC_Inner"]; } catch { }
                            cc = clearScript(cc);

                            // CC follows the same joining and per-address rules as To.
                            string[] ccs = cc.Split(';');
                            for (int i = 0; i < ccs.Length; i++)
                            {
                                try
                                {
                                    MailAddress maCC = new MailAddress(ccs[i]);
                                    oMessage.CC.Add(maCC);
                                }
                                catch { }
                            }
                        }
                        catch { }

                        #endregion 
                        
                        #region Bcc

                        try
                        {
                            string bcc = string.Empty;
                            try { bcc = Request.Form[((Dictionary<string, string>)aValue[indiceEle])["Bcc_Name"]]; } catch { }
                            try { bcc = bcc + (bcc != string.Empty && bcc != null ? ";" : "") + ((Dictionary<string, string>)aValue[indiceEle])["Bcc_Inner"]; } catch { }
                            bcc = clearScript(bcc);

                            // Bcc follows the same joining and per-address rules as To.
                            string[] bccs = bcc.Split(';');
                            for (int i = 0; i < bccs.Length; i++)
                            {
                                try
                                {
                                    MailAddress maBcc = new MailAddress(bccs[i]);
                                    oMessage.Bcc.Add(maBcc);
                                }
                                catch { }
                                 
                            }
                        }
                        catch { }

                        #endregion

                        #region Subject

                        try
                        {
                            string subject = string.Empty;
                            try { subject = Request.Form[((Dictionary<string, string>)aValue[indiceEle])["Subject_Name"]]; } catch { }
                            // The XML text is also used when the posted subject is only
                            // whitespace, a wider test than the one used for From.
                            if (subject == null || subject.Trim() == string.Empty) try { subject = ((Dictionary<string, string>)aValue[indiceEle])["Subject_Inner"]; } catch { }
                            subject = clearScript(subject);
                            oMessage.Subject = subject;
                            oMessage.SubjectEncoding = System.Text.Encoding.Default;
                        }
                        catch { }

                        #endregion

                        #region Body

                        try
                        {
                            string bodyname = string.Empty;
                            string bodyinner = string.Empty;

                            try { bodyinner = ((Dictionary<string, string>)aValue[indiceEle])["Body_Inner"]; }
                            catch { }
                            try { bodyname = ((Dictionary<string, string>)aValue[indiceEle])["Body_Name"]; }
                            catch { }

                            // Body_Name is a '$'-separated list of form field names. If Body_Inner
                            // has text, each "#name#" in it is replaced by the posted value; for
                            // example Body_Name "nome$mail", Body_Inner "Da #nome#" and a posted
                            // nome=Ann give "Da Ann". Otherwise the named fields become rows of a
                            // two-column HTML table.
                            string[] bodynames = bodyname.Split('$');
                            string bodytable = "<body><table>";
                            for (int i = 0; i < bodynames.Length; i++ )
                            {
                                if (bodyinner.Trim() != string.Empty)
                                {
                                    // A field that was not posted yields null, and Replace with
                                    // null removes the placeholder.
                                    bodyinner = bodyinner.Replace("#" + bodynames[i] + "#", Request.Form[bodynames[i]]);
                                }
                                else
                                {
                                    try
                                    {
                                        bodytable = bodytable + "<tr><td>" + bodynames[i] + "</td><td>" + Request.Form[bodynames[i]] + "</td></tr>";
                                    }
                                    catch { }
                                }
                            }
                            bodytable = bodytable + "</table></body>";
                            bodyinner = clearScript(bodyinner);
                            // The table is used only when the template is empty or whitespace
                            // after clearScript.
                            oMessage.Body = bodyinner.Trim() != string.Empty ? bodyinner : clearScript(bodytable);
                            oMessage.BodyEncoding = System.Text.Encoding.Default;

                        }
                        catch { }

                        #endregion

                        #region IsBodyHtml
 
                        
                        try
                        { 
                            // Convert.ToBoolean accepts "true" or "false" in any case; other text
                            // throws and IsBodyHtml keeps its previous value.
                            oMessage.IsBodyHtml = Convert.ToBoolean(((Dictionary<string, string>)aValue[indiceEle])["IsBodyHtml_Inner"]);
                        }
                        catch { }
                         

                        #endregion

                        #region Host Port

                        try
                        {
                            oClient.Host = ((Dictionary<string, string>)aValue[indiceEle])["Host_Inner"];
                        }
                        catch { }

                        #region Smtp port.

                        try
                        {
                            // Non-numeric text throws and the client keeps its existing port.
                            oClient.Port = Convert.ToInt32(((Dictionary<string, string>)aValue[indiceEle])["Port_Inner"]);
                        }
                        catch { }

                        #endregion

                        #endregion

                        #region Credential.

                        // The default credentials, as UseDefaultCredentials = true gives them (Mono does not implement that setter).
                        oClient.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                        #endregion


                        #region Alert.

                        try
                        {
                            alert_ok = ((Dictionary<string, string>)aValue[indiceEle])["Alert_OK_Inner"];
                        }
                        catch { }
                        try
                        {
                            alert_ko = ((Dictionary<string, string>)aValue[indiceEle])["Alert_KO_Inner"];
                        }
                        catch { }

                        #endregion


                    }
                }

                #region Send.

                try
                {
                    // Sending happens once, after every dictionary is processed; any failure, such
                    // as no host or no sender, goes to the failure alert.
                    oClient.Send(oMessage);
                    // Backslashes are escaped first so the backslashes added before quotes are not
                    // doubled; empty alert text still produces an empty alert.
                    Response.Write("<script type=\"text/javascript\">alert(\"" +  alert_ok.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"") + "\")</script>");
                }
                catch
                {

                    Response.Write("<script type=\"text/javascript\">alert(\"" + alert_ko.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"") + "\")</script>");
                }
                #endregion Send.

                
            }
        }

        /// <summary>
        /// Loads the file with external resolution turned off and flattens the first element named
        /// confName through ReadElement. A missing file, bad XML or no such element (node[0] is
        /// then null) ends in the catch, returning whatever was collected, possibly an empty list.
        /// </summary>
        public ArrayList loadXmlAL(String xmlfile, String confName)
        {
            ArrayList xmlNodeList = new ArrayList();
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            try
            {
                xDoc.Load(xmlfile);
                XmlNodeList node = xDoc.GetElementsByTagName(confName);
                ReadElement(node[0], xmlNodeList);
            }
            catch { }
            return xmlNodeList;
        }

        /// <summary>
        /// For each child other than "child", key "&lt;Name&gt;_Name" maps to its first attribute's
        /// value and "&lt;Name&gt;_Inner" to its text. A child without attributes throws on the
        /// first Add, so only its _Inner key is stored. A repeated element name makes Add throw, so
        /// the first occurrence wins.
        /// </summary>
        protected void ReadElement(XmlNode xmlNode, ArrayList xmlNodeList)
        {
            Dictionary<string, string> oMap = new Dictionary<string, string>();
            for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
            {
                if (xmlNode.ChildNodes[i].Name == "child")
                {
                    // Each "child" element gets its own list, added before the recursion fills it.
                    ArrayList cnl = new ArrayList();
                    xmlNodeList.Add(cnl);
                    ReadElement(xmlNode.ChildNodes[i], cnl);
                }
                else
                {
                    try
                    {
                        oMap.Add(xmlNode.ChildNodes[i].Name + "_Name", xmlNode.ChildNodes[i].Attributes[0].Value);
                    }
                    catch { }
                    try
                    {
                        oMap.Add(xmlNode.ChildNodes[i].Name + "_Inner", xmlNode.ChildNodes[i].InnerText);
                    }
                    catch { }
                }
            }
            // The dictionary is appended only if non-empty and after any nested lists, so nested
            // lists come first in the result.
            if (oMap.Count > 0)
            {
                xmlNodeList.Add(oMap);
            }
        }

        /// <summary>
        /// Removes every case-insensitive "&lt;SCRIPT" (seven characters), then every
        /// "&lt;/SCRIPT&gt;", leaving the rest of each tag; "&lt;script&gt;x&lt;/script&gt;"
        /// becomes "&gt;x". A null input makes ToUpper throw, and the catch returns null.
        /// </summary>
        protected string clearScript(string valIn)
        {
            string valOut = valIn;
            int startPos = 0;
            int endPos = 0;
            int startLength = "<SCRIPT".Length;
            int endLength = "</SCRIPT>".Length;

            try
            {
                // Each search resumes from the last removal point rather than from the start of
                // the string.
                while (valOut.ToUpper().IndexOf("<SCRIPT", startPos) > -1)
                {
                    try
                    {
                        startPos = valOut.ToUpper().IndexOf("<SCRIPT", startPos);
                        valOut = valOut.Remove(startPos, startLength);
                    }
                    catch { }
                }
                // The first loop cannot match closing tags because "</SCRIPT>" does not contain
                // "<SCRIPT", so this second pass is needed for them.
                while (valOut.ToUpper().IndexOf("</SCRIPT>", endPos) > -1)
                {
                    try
                    {
                        endPos = valOut.ToUpper().IndexOf("</SCRIPT>", endPos);
                        valOut = valOut.Remove(endPos, endLength);
                    }
                    catch { }
                }
            }
            catch { }

            return valOut;
        }		
	}
}
