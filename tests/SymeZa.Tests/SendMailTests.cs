/*
 * Tests the mail plug-in end to end, with a loopback TcpListener on a free port acting as the SMTP
 * server. PostForm writes the plug-in's XML settings with Host and Port pointing at that listener,
 * posts a form to SendMail.aspx and returns the response HTML. Each test starts ReceiveOneMail
 * before posting, so the listener is already waiting when the page's mail client connects, and
 * then waits for the text it collected. The listener is stopped in finally, and PostForm deletes
 * the S<ids> folder it created even when the post fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The mail plug-in (014) at ~/PlugIns/SendMail/SendMail.aspx, through the running site.</summary>
    public class SendMailTests
    {
        /// <summary>A one-mail SMTP listener on 127.0.0.1: answers the dialogue and keeps what DATA carried.</summary>
        private static async Task<string> ReceiveOneMail(TcpListener listener)
        {
            // Accepts a single connection and returns after that session, so one call receives at
            // most one mail.
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                StringBuilder data = new StringBuilder();
                // RCPT commands are counted whatever their content, so DATA can be refused when
                // none arrived.
                int recipients = 0;
                await writer.WriteLineAsync("220 localhost");
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    // The verb is the text before the first space, upper-cased, so 'rcpt to:' is
                    // counted too.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "RCPT")
                        recipients++;
                    // With no recipients DATA gets 503 and nothing is collected, so the returned
                    // text stays empty.
                    if (verb == "DATA" && recipients == 0)
                        await writer.WriteLineAsync("503 no valid recipients");
                    else if (verb == "DATA")
                    {
                        await writer.WriteLineAsync("354 go on");
                        // Collects message lines, each followed by CRLF, until the line holding a
                        // single dot that ends DATA.
                        while ((line = await reader.ReadLineAsync()) != null && line != ".")
                            data.Append(line).Append("\r\n");
                        await writer.WriteLineAsync("250 queued");
                    }
                    else if (verb == "QUIT")
                    {
                        await writer.WriteLineAsync("221 bye");
                        // QUIT ends the loop. The loop also ends when the client closes the
                        // connection and ReadLineAsync returns null.
                        break;
                    }
                    else
                        await writer.WriteLineAsync("250 ok");
                }
                // The body comes base64-encoded: the headers and the decoded body are returned.
                string mail = data.ToString();
                // blank must be greater than 0, so a message with an empty header part is returned
                // as it came.
                int blank = mail.IndexOf("\r\n\r\n");
                // Decodes only when the headers declare base64. The text after the first blank
                // line is decoded as UTF-8 and rejoined to the headers. Convert.FromBase64String
                // skips the CRLFs between the base64 lines.
                if (blank > 0 && mail.Substring(0, blank).Contains("Content-Transfer-Encoding: base64"))
                    mail = mail.Substring(0, blank) + "\r\n\r\n" + Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(blank + 4)));
                return mail;
            }
        }

        /// <summary>
        /// One row for xmlWriter: element name, attribute value and inner text, in that order.
        /// </summary>
        private static ArrayList Row(string name, string attribute, string inner)
        {
            return new ArrayList { name, attribute, inner };
        }

        /// <summary>Writes File\S{ids}\PlugIn\SendMail\SendMail_{idp}.xml as ManageMailElement does, and posts the form.</summary>
        private static string PostForm(string ids, int port, bool withRecipient)
        {
            // ids selects the site folder, so each test writes its own S<ids> and removes it
            // afterwards.
            string dir = Path.Combine(TestSite.Web, "File", "S" + ids, "PlugIn", "SendMail");
            Directory.CreateDirectory(dir);
            ArrayList rows = new ArrayList();
            rows.Add(Row("From", "mittente", "sito@example.org"));
            if (withRecipient)
                rows.Add(Row("To", "", "redazione@example.org"));
            rows.Add(Row("Subject", "oggetto", "Nessun oggetto"));
            // The Body attribute names the form fields nome and messaggio, separated by $. The
            // first test expects each of them as a name/value table row in the mail.
            rows.Add(Row("Body", "nome$messaggio", ""));
            rows.Add(Row("Host", "", "127.0.0.1"));
            rows.Add(Row("Port", "", port.ToString()));
            rows.Add(Row("Alert_OK", "", "Messaggio inviato"));
            rows.Add(Row("Alert_KO", "", "Invio non riuscito"));
            try
            {
                // Checking the write result stops the test before the post if the XML could not be
                // written.
                Assert.True(new ManageXml().xmlWriter(Path.Combine(dir, "SendMail_1.xml"), "SendMail", rows, true));
                using (HttpClient http = new HttpClient())
                {
                    FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "mittente", "mario@example.org" },
                        { "oggetto", "Richiesta" },
                        { "nome", "Mario" },
                        { "messaggio", "Vorrei informazioni" },
                    });
                    // idp=1 matches the SendMail_1.xml written above.
                    HttpResponseMessage response = http.PostAsync(TestSite.Url + "/PlugIns/SendMail/SendMail.aspx?ids=" + ids + "&idp=1", form).Result;
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
            finally
            {
                Directory.Delete(Path.Combine(TestSite.Web, "File", "S" + ids), true);
            }
        }

        [Fact]
        public void PostedFormArrivesAsOneMail()
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint for the XML.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> mail = ReceiveOneMail(listener);
                string page = PostForm("9001", ((IPEndPoint)listener.LocalEndpoint).Port, true);

                Assert.Contains("alert(\"Messaggio inviato\")", page);
                // Waits up to 30 seconds for the SMTP session to end with QUIT or a closed
                // connection.
                Assert.True(mail.Wait(TimeSpan.FromSeconds(30)));
                Assert.Contains("redazione@example.org", mail.Result);
                Assert.Contains("mario@example.org", mail.Result);
                Assert.Contains("Richiesta", mail.Result);
                Assert.Contains("<tr><td>nome</td><td>Mario</td></tr>", mail.Result);
                Assert.Contains("<tr><td>messaggio</td><td>Vorrei informazioni</td></tr>", mail.Result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void FormWithoutRecipientGetsTheKoAlert()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> mail = ReceiveOneMail(listener);
                string page = PostForm("9002", ((IPEndPoint)listener.LocalEndpoint).Port, false);
                Assert.Contains("alert(\"Invio non riuscito\")", page);
                Assert.True(mail.Wait(TimeSpan.FromSeconds(30)));
                // No DATA content may have been collected. The wait above still needs the client's
                // session to end within 30 seconds.
                Assert.Equal(string.Empty, mail.Result);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
