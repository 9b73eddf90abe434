using System.Xml.Serialization;
using DataImporterDAO.Utility;

namespace DataImporterDAO
{
    /// <summary>
    /// Connection settings of the document portal. Timeout is in milliseconds.
    /// </summary>
    public class PortalConfig
    {
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
        private string apiKey;

        public string Address { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool UseSSL { get; set; }
        public int Timeout { get; set; }

        /// <summary>
        /// Set in its stored, encrypted form. Read decrypted while GetAPIKeyDecrypted is true, in
        /// the stored form while it is false.
        /// </summary>
        public string ApiKey
        {
            get { return GetAPIKeyDecrypted ? Encryption.Decrypt(apiKey, EncryptionKey) : apiKey; }
            set { apiKey = value; }
        }

        [XmlIgnore]
        public bool GetAPIKeyDecrypted { get; set; } = true;

        /// <summary>
        /// A copy of these settings that authenticates with the given plain API key.
        /// </summary>
        public PortalConfig GetPortalConfigByApiKey(string apiKey)
        {
            PortalConfig portalConfig = (PortalConfig)MemberwiseClone();
            portalConfig.GetAPIKeyDecrypted = false;
            portalConfig.apiKey = apiKey;
            return portalConfig;
        }
    }
}
