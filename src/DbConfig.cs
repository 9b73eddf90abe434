/*
 * Database connection settings for the importer, stored inside DIConfig and MirovelConfig and
 * carried as plain serializable properties.
 */
using DataImporterDAO.DIEnum;

namespace DICommon
{
    public class DbConfig
    {
        public const string DefaultDatabaseName = "dataimporter";
        private const int DefaultCommandTimeout = 30;

        #region properties
        public DatabaseType DataBaseType { get; set; }
        public string ServerName { get; set; }
        public bool UseSamePortalDB { get; set; }
        /// <summary>
        /// Nullable, so when no port is configured the value is null rather than 0.
        /// </summary>
        public int? Port { get; set; }
        public string Database { get; set; }
        public bool UseCredentials { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Defaults to 30 when the element is absent.
        /// </summary>
        public int CommandTimeout { get; set; } = DefaultCommandTimeout;
        #endregion
    }
}
