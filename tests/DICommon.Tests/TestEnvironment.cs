using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon;
using DICommon.Helper;
using MySql.Data.MySqlClient;

namespace DICommon.Tests
{
    /// <summary>
    /// The product tree and hosts the tests run against: settings pointing at the local MariaDB
    /// (started by test.sh with the di_test user) and a fresh dataimporter database.
    /// </summary>
    internal static class TestEnvironment
    {
        internal const string SettingsKey = "ENCRYPTION_KEY_PLACEHOLDER";

        internal static DbConfig MariaDb()
        {
            return new DbConfig
            {
                DataBaseType = DatabaseType.MySql,
                ServerName = "127.0.0.1",
                Port = 3306,
                Database = DbConfig.DefaultDatabaseName,
                UseCredentials = true,
                UserName = "di_test",
                Password = Encryption.Encrypt("di_test_pw", SettingsKey)
            };
        }

        /// <summary>
        /// Assigns settings pointing at MariaDB as the instance and reopens the shared connection.
        /// </summary>
        internal static DIConfig UseSettings(DIConfig settings = null)
        {
            settings = settings ?? new DIConfig();
            settings.DbConfig = settings.DbConfig ?? MariaDb();
            settings.IgnoreFileMatchRegex = settings.IgnoreFileMatchRegex ?? new List<string>();
            DIConfig.DIConfigInstance = settings;
            Utility.ReOpenConnection();
            return settings;
        }

        /// <summary>
        /// Drops the dataimporter database and creates it again from DBScript.
        /// </summary>
        internal static void RecreateDatabase()
        {
            DIConfig settings = UseSettings();
            using (MySqlConnection connection = DbAccess.MySqlConnection(settings.DbConfig, false))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS dataimporter", connection).ExecuteNonQuery();
            }
            DbAccess.CreateDatabaseAndTables(settings.DbConfig);
            Utility.ReOpenConnection();
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// An empty folder under the system temporary folder.
        /// </summary>
        internal static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "dicommon-tests", name);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static void WriteSettingsFile(string xml)
        {
            Directory.CreateDirectory(DIConst.ConfigurationFolder);
            File.WriteAllText(DIConst.ConfigFile, xml);
        }
    }
}
