// One short example of DICommon, set going the way its hosts do: the default settings pointed at
// the local MariaDB and at the portal stand-in, the database, one generic configuration with an
// import, and one document sent to the portal and recorded with its portal id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon.DMS;
using DICommon.Helper;
using PortalStandIn;

namespace DICommon.Example
{
    public static class Program
    {
        /// <summary>
        /// Must equal the key PortalConfig decrypts ApiKey with, because the key encrypted with it
        /// below is read back through PortalConfig.ApiKey; a different key would make that
        /// decryption fail.
        /// </summary>
        private const string SettingsKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static void Main()
        {
            DIUtility.CheckConfigurationFiles();
            DIConfig settings = DIConfig.DIConfigInstance;
            Console.WriteLine("1. Settings loaded from " + DIConst.ConfigFile + ": database " + settings.DbConfig.Database);

            // Binding port 0 lets the system pick an unused port, which is read back; the listener
            // is then stopped so the portal server can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The using block disposes the portal server when the example ends, also when a step
            // throws.
            using (var portal = new PortalServer(port))
            {
                // Same login and password that the PortalConfig set below sends.
                portal.AddAccount("importer", "secret");
                portal.Start();
                settings.DbConfig.ServerName = "127.0.0.1";
                settings.DbConfig.UserName = "di_test";
                // Stored encrypted, as the settings files hold passwords.
                settings.DbConfig.Password = Encryption.Encrypt("di_test_pw", SettingsKey);
                // Timeout is in milliseconds, so 10000 allows ten seconds.
                settings.PortalConfig = new PortalConfig { Address = "127.0.0.1", Port = port, Login = "importer", Password = "secret", Timeout = 10000 };
                // Called after the database settings change and before the first database call
                // below.
                Utility.ReOpenConnection();
                Console.WriteLine("2. Settings point at MariaDB on 127.0.0.1 and at the portal stand-in " + portal.Address);

                DbAccess.CreateDatabaseAndTables(settings.DbConfig);
                Console.WriteLine("3. Database dataimporter exists: " + DbAccess.DoesDatabaseExist(settings.DbConfig));

                string inbox = Path.Combine(DIConst.ImportsDataFolder, "Inbox");
                var generic = new GenericConfig { FileExtension = FileExtension.Xml };
                generic.SharedFolders.Add(new SharedFolder { Value = inbox });
                // The name carries the current time down to the second, so runs at least a second
                // apart get distinct names; (int)ConfigType.GENERIC stores 1.
                var configuration = new Configuration
                {
                    ConfigName = "Example " + DateTime.Now.ToString("yyyyMMddHHmmss"),
                    ConfigType = (int)ConfigType.GENERIC,
                    ByteArrayConfig = ObjectXMLSerializer<GenericConfig>.ObjectToByteArray(generic)
                };
                // Inserted before AddImport, which receives this configuration to create its
                // import.
                DbAccess.InsertConfiguration(configuration);
                Import import = Utility.AddImport(configuration);
                Console.WriteLine("4. Configuration " + configuration.ConfigID + " stored with import " + import.ImportID + "; it may start: " + Utility.CanStartConfiguration(configuration));

                // The key comes back in plain form and is stored encrypted, because
                // PortalConfig.ApiKey decrypts on read while GetAPIKeyDecrypted keeps its default
                // of true.
                string apiKey = DMSHelper.GetApiKey(settings.PortalConfig, settings.ProxyConfig);
                settings.PortalConfig.ApiKey = Encryption.Encrypt(apiKey, SettingsKey);
                Console.WriteLine("5. Portal API key obtained; portal connection valid: " + DIConfig.IsPortalConnectionValid());

                // CreateDirectory does nothing when the inbox already exists; it must run before
                // the file is written into it.
                Directory.CreateDirectory(inbox);
                string file = Path.Combine(inbox, "invoice.txt");
                File.WriteAllText(file, "Invoice 2026-001");
                // IdSource is the file's full path, the same value used below with the import id
                // to find the record again.
                var document = new Document { IdSource = file, Path = inbox, Name = "invoice", Extension = ".txt", Version = 1 };
                document.Id = DbAccess.InsertDocument(document, import.ImportID, Utility.MySqlConnectionInstance);
                int idPortal = DMSHelper.AddDocument(settings, file, new List<DocumentMetadata>(), document, false, null);
                Console.WriteLine("6. Document " + document.Id + " sent to the portal, which gave it id " + idPortal);

                // (int)SUCCESS is 2, stored together with the portal id for this document and
                // import.
                DbAccess.UpdateDocument(document.Id, (int)DIConstants.ImportStatus.SUCCESS, import.ImportID, Utility.MySqlConnectionInstance, idPortal);
                Document recorded = DbAccess.GetDocumentbyIdSource(file, import.ImportID, Utility.MySqlConnectionInstance);
                Console.WriteLine("7. Recorded with portal id " + recorded.IdPortal + " and status " + recorded.ImportStatus + "; preview at " + DIUtility.ConstructURLDocumentPreviewPortal(recorded.IdPortal));
            }
        }
    }
}
