// ManageSecurity: the product's own licence class, which is missing from the tree. It is written
// from its callers only (001 _Default, 002 Licence1/Popup/CreateModifySite, 005 Licence/
// PageProperties, 006 ContentSave/EditorPage/EditorPage.2, 008 ManageSkinLanguage, 017
// ManageImportExport). It never finds a valid licence, refuses every activation and
// deactivation, decodes nothing and
// answers the demo edition. No property, date, file or argument changes any answer.
using System.Collections.Generic;

namespace SymeZaSecurity
{
    /// <summary>
    /// Licence checks of the product: no licence is ever valid, every activation is refused
    /// </summary>
    public class ManageSecurity
    {
        // The answer of CheckLicence, ActiveLicence and ActiveLicence2. It is not "0", the one
        // value the callers take as a valid licence or a completed activation.
        private const string strNessunaLicenza = "1";

        // The answer of DeactivateLicence. Licence1 takes only an empty string as success.
        private const string strDisattivazioneRifiutata = "Licenza non valida: disattivazione rifiutata.";

        // The answer of DecodeString: the demo edition, the one of an install without a licence.
        private const string strEdizioneDemo = "9999";

        private string strServerMapPath = string.Empty;
        private string strConnectionString = string.Empty;
        private string strPreLicenceFilePath = string.Empty;
        private string strLicenceFilePath = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public ManageSecurity()
        {
        }

        /// <summary>
        /// Root folder of the application (Server.MapPath("~"))
        /// </summary>
        public string ServerMapPath
        {
            get { return strServerMapPath; }
            set { strServerMapPath = value; }
        }

        /// <summary>
        /// Connection string of the application database
        /// </summary>
        public string ConnectionString
        {
            get { return strConnectionString; }
            set { strConnectionString = value; }
        }

        /// <summary>
        /// Folder of the old licence file (callers pass "c:\")
        /// </summary>
        public string PreLicenceFilePath
        {
            get { return strPreLicenceFilePath; }
            set { strPreLicenceFilePath = value; }
        }

        /// <summary>
        /// Folder of the licence file (&lt;root&gt;\Licence\)
        /// </summary>
        public string LicenceFilePath
        {
            get { return strLicenceFilePath; }
            set { strLicenceFilePath = value; }
        }

        /// <summary>
        /// Checks the licence. No licence is ever valid, so the answer is never "0".
        /// </summary>
        /// <returns>"1": no valid licence</returns>
        public string CheckLicence()
        {
            return strNessunaLicenza;
        }

        /// <summary>
        /// Activates the licence from the uploaded licence file. The activation is always refused.
        /// </summary>
        /// <returns>"1": no valid licence, activation refused</returns>
        public string ActiveLicence()
        {
            return strNessunaLicenza;
        }

        /// <summary>
        /// Activates the licence from the mail and the order code. The activation is always refused.
        /// </summary>
        /// <param name="Mail">Mail of the buyer</param>
        /// <param name="Order">Order code</param>
        /// <returns>"1": activation refused</returns>
        public string ActiveLicence2(string Mail, string Order)
        {
            return strNessunaLicenza;
        }

        /// <summary>
        /// Deactivates the licence. The deactivation is always refused.
        /// </summary>
        /// <param name="Key">Licence key (property 25)</param>
        /// <param name="DeActivationKey">Deactivation key (property 26)</param>
        /// <returns>The refusal message, never empty</returns>
        public string DeactivateLicence(string Key, string DeActivationKey)
        {
            return strDisattivazioneRifiutata;
        }

        /// <summary>
        /// Edition of the install (property 28). Nothing is decoded: without a valid licence the
        /// edition is always the demo one, so the trial limits of the callers stay in force.
        /// </summary>
        /// <param name="Value">Encoded value</param>
        /// <returns>"9999": the demo edition</returns>
        public string DecodeString(string Value)
        {
            return strEdizioneDemo;
        }

        /// <summary>
        /// Decodes a date or a length of the trial. Nothing is decoded.
        /// </summary>
        /// <param name="Value">Encoded value</param>
        /// <returns>Empty string: not decoded</returns>
        public string DecodeString2(string Value)
        {
            return string.Empty;
        }

        /// <summary>
        /// Values of the licence file. No licence file is read, every value is empty.
        /// </summary>
        /// <returns>The keys the callers read, each with an empty value</returns>
        public Dictionary<string, string> GetParameter()
        {
            Dictionary<string, string> mParametri = new Dictionary<string, string>();
            mParametri.Add("DeltaGiorni", string.Empty);
            mParametri.Add("EdizioneProdotto", string.Empty);
            mParametri.Add("DataPrimoAvvio", string.Empty);
            mParametri.Add("DataUltimoAvvio", string.Empty);
            mParametri.Add("DataMorte", string.Empty);
            mParametri.Add("DurataTrial", string.Empty);
            return mParametri;
        }
    }
}
