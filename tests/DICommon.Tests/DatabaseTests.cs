/*
 * Tests DbAccess and Utility against a live MySQL-protocol database reached through Utility's
 * shared connection, plus a SQL Server login checked through TdsLoginServer. The class fixture
 * rebuilds the database once, and each test instance first calls TestEnvironment.UseSettings, so
 * every test runs with the test settings loaded. Tests add rows to the same database without
 * deleting them. Each test therefore uses its own configuration names and folders, so lookups by
 * name, folder or import id reach only that test's rows. RecordExtraction builds a full chain of
 * import, filing categories, metadata, mappings, documents and comment, which three tests then
 * read back, drive through statuses or count in pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon.Helper;
using DICommon.Resources;
using MySql.Data.MySqlClient;
using SqlServerStandIn;
using Xunit;

namespace DICommon.Tests
{
    /// <summary>
    /// xUnit builds one fixture per test class before its first test, so RecreateDatabase runs once
    /// for all tests here, not before each one.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            TestEnvironment.RecreateDatabase();
        }
    }

    /// <summary>
    /// xUnit creates a new instance for every test, so the constructor reapplies the settings each
    /// time; this matters because a test can set DIConfig.DIConfigInstance to null.
    /// </summary>
    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Read on every use rather than kept, because Utility can replace the shared connection:
        /// after it is closed, the next read returns a new open one.
        /// </summary>
        private static MySqlConnection Connection
        {
            get { return Utility.MySqlConnectionInstance; }
        }

        public DatabaseTests()
        {
            TestEnvironment.UseSettings();
        }

        /// <summary>
        /// Builds a generic configuration in memory without storing it: its GenericConfig, with one
        /// shared folder and the given file extension, is serialized to XML bytes in
        /// ByteArrayConfig, and its ConfigID stays unset until inserted.
        /// </summary>
        internal static Configuration NewGeneric(string name, string folder, FileExtension extension = FileExtension.Xml)
        {
            var generic = new GenericConfig { FileExtension = extension };
            generic.SharedFolders.Add(new SharedFolder { Value = folder });
            return new Configuration { ConfigName = name, ConfigType = (int)ConfigType.GENERIC, ByteArrayConfig = ObjectXMLSerializer<GenericConfig>.ObjectToByteArray(generic) };
        }

        /// <summary>
        /// After InsertConfiguration the configuration carries the id it was stored under;
        /// Configurations_StoreListUpdateAndRemove checks that it is above zero.
        /// </summary>
        internal static Configuration InsertGeneric(string name, string folder, FileExtension extension = FileExtension.Xml)
        {
            Configuration configuration = NewGeneric(name, folder, extension);
            DbAccess.InsertConfiguration(configuration);
            return configuration;
        }

        /// <summary>
        /// Holds the ids of the rows RecordExtraction inserts, so tests can compare them with what
        /// DbAccess reads back.
        /// </summary>
        private class Extraction
        {
            public Configuration Configuration;
            public int ImportId;
            public int SourceCategory;
            public int PortalCategory;
            public int SourceMetadata;
            public int PortalMetadata;
            public int DocumentId;
            public int VersionId;
        }

        /// <summary>
        /// What an extraction records: a source filing category mapped to the portal's type 42, a
        /// numeric metadata mapped to the portal's metadata 7, a document with one version, one
        /// metadata value and one comment.
        /// </summary>
        private static Extraction RecordExtraction(string name)
        {
            // The folder is built from the name, so each call watches its own folder.
            var extraction = new Extraction { Configuration = InsertGeneric(name, "/in/" + name) };
            int importId = extraction.ImportId = Utility.AddImport(extraction.Configuration).ImportID;
            extraction.SourceCategory = DbAccess.InsertFilingCategory("invoices", importId, Connection);
            // The portal category is stored under the text "42";
            // GetFilingCategoryPortalId_ImportId later gives it back as the number 42.
            extraction.PortalCategory = DbAccess.InsertFilingCategory("42", importId, Connection);
            DbAccess.InsertMappingFilingCategory(extraction.SourceCategory, extraction.PortalCategory, Connection);
            extraction.SourceMetadata = DbAccess.InsertMetadata("Amount", extraction.SourceCategory.ToString(), true, "/Root/Node/Amount", importId, Connection, MetadataTypeEnum.Numeric);
            // The "," given here is read back as the metadata's DecimalSeparator in
            // Extraction_IsRecordedAndReadBack.
            DbAccess.InsertMetadataSettings(extraction.SourceMetadata, null, ",", " ", Connection);
            extraction.PortalMetadata = DbAccess.InsertMetadata("7", extraction.PortalCategory.ToString(), false, string.Empty, importId, Connection);
            // Argument order is portal then source, the reverse of InsertMappingFilingCategory
            // above, which takes source then portal.
            DbAccess.InsertMappingMetadata(extraction.PortalMetadata, extraction.SourceMetadata, Connection);
            extraction.DocumentId = DbAccess.InsertDocument(new Document
            {
                IdSource = name + "-1", Path = "/in/", Name = "bill", Extension = ".pdf", Version = 1,
                CreationDate = "2026-01-01 10:00:00", ModificationDate = "2026-01-02 10:00:00", IdFilingCategory = extraction.SourceCategory.ToString()
            }, importId, Connection);
            // This second row points at the first through ParentId. GetSourceDocuments leaves it
            // out, GetDocumentVersions returns it, and its version 2 is what GetMaxVersionNumber
            // reports.
            extraction.VersionId = DbAccess.InsertDocument(new Document
            {
                ParentId = extraction.DocumentId, IdSource = name + "-1-v2", Path = "/in/", Name = "bill", Extension = ".txt", Version = 2,
                IdFilingCategory = extraction.SourceCategory.ToString()
            }, importId, Connection);
            // Two values go in for the same document and metadata, yet DocumentMetadatas later
            // reads back a single row holding "12,5".
            DbAccess.InsertDocumentMetadatas(new Document { Id = extraction.DocumentId }, extraction.SourceMetadata, "12", Connection);
            DbAccess.InsertDocumentMetadatas(new Document { Id = extraction.DocumentId }, extraction.SourceMetadata, "12,5", Connection);
            DbAccess.InsertComment(extraction.DocumentId, "first", Connection);
            return extraction;
        }

        private static long Count(string sql, int id)
        {
            var command = new MySqlCommand(sql, Connection);
            command.Parameters.AddWithValue("@id", id);
            return Convert.ToInt64(command.ExecuteScalar());
        }

        [Fact]
        public void CreateDatabase_FromScriptThenUpgradeIt()
        {
            DbConfig db = DIConfig.DIConfigInstance.DbConfig;
            // The drop runs on its own connection, made with false as the second argument, and
            // that connection is disposed before the existence check.
            using (MySqlConnection server = DbAccess.MySqlConnection(db, false))
            {
                server.Open();
                new MySqlCommand("DROP DATABASE dataimporter", server).ExecuteNonQuery();
            }
            Assert.False(DbAccess.DoesDatabaseExist(db));

            // The three steps run in this order: database and base tables, then the
            // metadata_setting table, then the charset change, which the collation check below
            // relies on.
            DbAccess.CreateDatabaseAndTables(db);
            DbAccess.CreateTableMetadataSettings(db);
            DbAccess.ChangeCharsetTables(db);

            Assert.True(DbAccess.DoesDatabaseExist(db));
            // The shared connection was opened before the drop, so it is reopened before querying
            // the new schema.
            Utility.ReOpenConnection();
            var tables = new List<string>();
            using (MySqlDataReader reader = new MySqlCommand("SELECT TABLE_NAME, TABLE_COLLATION FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dataimporter' ORDER BY TABLE_NAME", Connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetString(0));
                    Assert.StartsWith("utf8", reader.GetString(1));
                }
            }
            // Exactly these eleven tables, in name order, with no extra ones; each must also have
            // a utf8 collation, as checked in the loop above.
            Assert.Equal(new[] { "configuration", "document", "document_comment", "document_errormessage", "document_metadata", "filingcategory",
                "import", "mapping_filingcategory", "mapping_metadata", "metadata", "metadata_setting" }, tables);
        }

        [Fact]
        public void DoesDatabaseExist_OnAnUnreachableServer()
        {
            DbConfig db = TestEnvironment.MariaDb();
            // Nothing listens on the chosen port, so connecting fails. With false as the second
            // argument DoesDatabaseExist reports that as false, and with the default it throws.
            db.Port = TestEnvironment.FreePort();
            Assert.False(DbAccess.DoesDatabaseExist(db, false));
            Assert.ThrowsAny<Exception>(() => DbAccess.DoesDatabaseExist(db));
        }

        [Fact]
        public void Connections_OpenReopenAndReportFailures()
        {
            MySqlConnection shared = Utility.MySqlConnectionInstance;
            Assert.Equal(ConnectionState.Open, shared.State);
            // While the shared connection is open, the same object is handed out on each read.
            Assert.Same(shared, Utility.MySqlConnectionInstance);
            shared.Close();
            MySqlConnection reopened = Utility.MySqlConnectionInstance;
            Assert.NotSame(shared, reopened);
            Assert.Equal(ConnectionState.Open, reopened.State);
            // Without settings no connection is made; once they are back, the next read opens one.
            DIConfig settings = DIConfig.DIConfigInstance;
            // With no settings, ReOpenConnection leaves the shared connection null. Restoring the
            // settings is enough for the next read to open a new one.
            DIConfig.DIConfigInstance = null;
            Utility.ReOpenConnection();
            Assert.Null(Utility.MySqlConnectionInstance);
            DIConfig.DIConfigInstance = settings;
            Assert.Equal(ConnectionState.Open, Utility.MySqlConnectionInstance.State);

            DbConfig wrongKey = TestEnvironment.MariaDb();
            // The password is encrypted with a key other than TestEnvironment.SettingsKey, while
            // wrongPassword is encrypted with the right key but holds the wrong text; both must
            // fail in the same way.
            wrongKey.Password = Encryption.Encrypt("di_test_pw", "another key");
            DbConfig wrongPassword = TestEnvironment.MariaDb();
            wrongPassword.Password = Encryption.Encrypt("wrong", TestEnvironment.SettingsKey);
            foreach (DbConfig db in new[] { wrongKey, wrongPassword })
            {
                // Whatever goes wrong, OpenConnection reports it with the one resource message
                // ErrorDbConnection, so callers cannot tell a bad key from a bad password.
                Exception error = Assert.ThrowsAny<Exception>(() => DbAccess.OpenConnection(DbAccess.MySqlConnection(db)));
                Assert.Equal(Resource.DataImporter_DbAccess_ErrorDbConnection, error.Message);
            }
        }

        [Fact]
        public void CheckDBConnection_ThroughTheSqlServerStandIn()
        {
            // Port 0 takes a free port, read back through server.Port; disposing the server at the
            // end of the using block stops its listener.
            using (var server = new TdsLoginServer(0, "reader", "secret"))
            {
                server.Start();
                var db = new DbConfig { DataBaseType = DatabaseType.SqlServer, ServerName = "127.0.0.1", Port = server.Port, Database = "source", UseCredentials = true, UserName = "reader", Password = "secret" };
                Utility.CheckDBConnection(db);

                db.Password = "wrong";
                Exception error = Assert.ThrowsAny<Exception>(() => Utility.CheckDBConnection(db));
                Assert.Equal(Resource.DataImporter_DbAccess_ErrorDbConnection, error.Message);
            }
        }

        [Fact]
        public void Configurations_StoreListUpdateAndRemove()
        {
            Configuration generic = InsertGeneric("Stored generic", "/in/stored");
            Configuration other = InsertGeneric("Stored another", "/in/stored-b");
            Assert.True(generic.ConfigID > 0);
            Assert.True(DbAccess.ConfigurationExists("Stored generic", Connection));
            Assert.False(DbAccess.ConfigurationExists("Stored missing", Connection));

            generic.ConfigName = "Stored renamed";
            generic.FileData = new byte[] { 1, 2, 3 };
            // Only the name and FileData change here; the test expects ByteArrayConfig to read
            // back unchanged.
            DbAccess.UpdateConfiguration(generic);
            Configuration byId = DbAccess.GetConfigurationById(generic.ConfigID);
            Assert.Equal("Stored renamed", byId.ConfigName);
            Assert.Equal(generic.ByteArrayConfig, byId.ByteArrayConfig);
            Assert.Equal(new byte[] { 1, 2, 3 }, byId.FileData);
            List<string> names = DbAccess.GetConfigurations(Connection).Select(c => c.ConfigName).ToList();
            // "Stored another" was inserted after the renamed one yet is listed before it, so the
            // list does not follow insertion order; by name, "Stored another" sorts first.
            Assert.True(names.IndexOf("Stored another") < names.IndexOf("Stored renamed"));

            Import import = Utility.AddImport(generic);
            Configuration byImport = DbAccess.GetConfigurationByImportID(import.ImportID);
            // Reading a configuration by import id also fills SerializedConfig, here a
            // GenericConfig rebuilt from the stored bytes.
            Assert.Equal("/in/stored", ((GenericConfig)byImport.SerializedConfig).SharedFolders.Single().Value);

            // Removing the configuration also removes its import, which GetStatusImport then
            // reports as -1, while the other configuration stays.
            DbAccess.RemoveConfiguration(generic.ConfigID);
            Assert.Null(DbAccess.GetConfigurationById(generic.ConfigID));
            Assert.Equal(-1, DbAccess.GetStatusImport(import.ImportID));
            Assert.NotNull(DbAccess.GetConfigurationById(other.ConfigID));
        }

        [Fact]
        public void MirovelConfig_SavesIntoItsStoredConfiguration()
        {
            var stored = new Configuration { ConfigName = "Stored mirovel", ConfigType = (int)ConfigType.MIROVEL, ByteArrayConfig = ObjectXMLSerializer<MirovelConfig>.ObjectToByteArray(new MirovelConfig()) };
            DbAccess.InsertConfiguration(stored);
            var mirovel = new MirovelConfig { DocumentsServerPath = "/srv/docs", RootPaths = new List<RootPath> { new RootPath { Path = "2019", ImportFromDate = "2019-01-01" } } };

            // Save writes the settings into the configuration already stored under that id, in
            // place of the empty MirovelConfig it was inserted with.
            mirovel.Save(stored.ConfigID);

            Import import = Utility.AddImport(stored);
            var read = (MirovelConfig)DbAccess.GetConfigurationByImportID(import.ImportID).SerializedConfig;
            Assert.Equal("/srv/docs", read.DocumentsServerPath);
            Assert.Equal("2019-01-01", read.RootPaths.Single().ImportFromDate);
        }

        [Fact]
        public void Imports_CreateTrackAndDelete()
        {
            Configuration configuration = InsertGeneric("Tracked", "/in/tracked");
            Import import = Utility.AddImport(configuration);
            int id = import.ImportID;
            // A new import starts with status -1. That is also the value GetStatusImport gives for
            // an import that no longer exists, as the end of this test shows.
            Assert.Contains(DbAccess.GetImports(Connection), i => i.ImportID == id && i.Configuration.ConfigID == configuration.ConfigID && i.ImportStatus == -1);

            DbAccess.UpdateImportName(id, "Tracked import");
            // A start date with a null end date: the start is stored and the end stays null.
            DbAccess.UpdateImportDatesAndStatus(id, "2026-01-02 03:04:05", null, 1);
            Import read = DbAccess.GetImportById(id);
            Assert.Equal("Tracked import", read.ImportName);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.ImportStartDate);
            Assert.Null(read.ImportEndDate);
            Assert.Contains(id, DbAccess.GetImportByStatus(1));
            Assert.Contains(Tuple.Create(id, (int)ConfigType.GENERIC), DbAccess.GetActifImports());

            // Statuses 1 and 3 both leave the import active, while Canceled, which reads back as
            // 5, and Success take it out of GetActifImports.
            DbAccess.UpdateImportStatus(id, 3);
            Assert.Contains(Tuple.Create(id, (int)ConfigType.GENERIC), DbAccess.GetActifImports());
            DbAccess.UpdateImportStatus(id, (int)DIEnum.ImportStatus.Canceled);
            Assert.DoesNotContain(Tuple.Create(id, (int)ConfigType.GENERIC), DbAccess.GetActifImports());
            Assert.Equal(5, DbAccess.GetStatusImport(id));

            DbAccess.UpdateImportEndDate(id, "2026-01-03 00:00:00");
            Assert.Equal(new DateTime(2026, 1, 3), DbAccess.GetImportById(id).ImportEndDate);
            // Null for both dates keeps the stored start date but clears the end date set just
            // above: start stays 2026-01-02 03:04:05 and end reads back null.
            DbAccess.UpdateImportDatesAndStatus(id, null, null, (int)DIEnum.ImportStatus.Success);
            read = DbAccess.GetImportById(id);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.ImportStartDate);
            Assert.Null(read.ImportEndDate);
            Assert.DoesNotContain(Tuple.Create(id, (int)ConfigType.GENERIC), DbAccess.GetActifImports());

            DbAccess.DeleteImport(id);
            Assert.Equal(-1, DbAccess.GetStatusImport(id));
        }

        [Fact]
        public void Extraction_IsRecordedAndReadBack()
        {
            Extraction extraction = RecordExtraction("Recorded");
            int importId = extraction.ImportId;

            // The source category, inserted as "invoices", reads back upper-cased as "INVOICES",
            // listed before the portal category.
            Assert.Equal(new[] { "INVOICES", "42" }, DbAccess.GetFilingCategories(importId, Connection).Select(c => c.IdDMS));
            Assert.Equal(extraction.SourceCategory, DbAccess.GetsourceFilingCategory(importId, Connection).Id);
            MappingFilingCategory mapping = Assert.Single(DbAccess.GetMappingFilingCategory(importId, Connection));
            Assert.Equal(new object[] { extraction.SourceCategory, extraction.PortalCategory, "42" }, new object[] { mapping.IdSource, mapping.IdPortal, mapping.FilingCategoryPortal });

            List<Metadata> metadatas = DbAccess.GetAllMetadatas(importId, Connection);
            Metadata amount = metadatas.Single(m => m.Id == extraction.SourceMetadata);
            Assert.Equal(new object[] { "Amount", extraction.SourceCategory, "/Root/Node/Amount", ",", MetadataTypeEnum.Numeric },
                new object[] { amount.IdDMS, amount.FilingCategoryId, amount.MetadataXPath, amount.MetadataSettings.DecimalSeparator, amount.MetadataSettings.Type });
            // Two metadata rows exist for the import: the source one and the portal one. Only the
            // source one, carrying its Numeric type, comes back per configuration.
            Assert.Equal(2, metadatas.Count);
            Metadata configured = Assert.Single(DbAccess.GetConfigurationMetadatas(extraction.Configuration.ConfigID));
            Assert.Equal(MetadataTypeEnum.Numeric, configured.MetadataSettings.Type);

            // The portal category stored as "42" comes back as the number 42, paired with the
            // import's id.
            Assert.Equal(Tuple.Create(42, importId), DbAccess.GetFilingCategoryPortalId_ImportId(extraction.Configuration.ConfigID));
            Assert.Equal(importId, DbAccess.GetImportIdForFolderQueue(extraction.Configuration.ConfigID));
            Assert.Equal(7, DbAccess.GetMetadataPortalId(extraction.SourceMetadata));
        }

        [Fact]
        public void ExtractedDocuments_AreDrivenThroughTheirImport()
        {
            Extraction extraction = RecordExtraction("Driven");
            int importId = extraction.ImportId;

            Document document = Assert.Single(DbAccess.GetSourceDocuments(importId, Connection));
            // Only the parent document comes back, not its version. Its filing category is given
            // as the mapped portal category "42", not the source category's id, and its status is
            // still -1.
            Assert.Equal(new object[] { extraction.DocumentId, "42", -1 }, new object[] { document.Id, document.IdFilingCategory, document.ImportStatus });
            Assert.Equal(extraction.VersionId, Assert.Single(DbAccess.GetDocumentVersions(importId, Connection, new List<int> { extraction.DocumentId })).Id);
            Assert.Equal(new[] { "first" }, DbAccess.GetDocumentComments(extraction.DocumentId.ToString(), Connection));
            DocumentMetadata metadata = Assert.Single(DbAccess.DocumentMetadatas(Connection, new List<int> { extraction.DocumentId }));
            Assert.Equal(new[] { "7", "12,5" }, new[] { metadata.MetaIdPortal, metadata.MetaValue });
            Assert.Equal(2, DbAccess.GetMaxVersionNumber(extraction.DocumentId, Connection));

            // Once a document is InProgress, GetSourceDocuments no longer returns it.
            DbAccess.UpdateDocument(extraction.DocumentId, (int?)DIEnum.DocumentStatusEnum.InProgress, importId, Connection);
            Assert.Empty(DbAccess.GetSourceDocuments(importId, Connection));
            // The trailing 555 is stored as the document's portal id, which reads back as the
            // string "555".
            DbAccess.UpdateDocument(extraction.DocumentId, (int)DIConstants.ImportStatus.SUCCESS, importId, Connection, 555);
            DbAccess.UpdateModificationDateOfDocument(extraction.DocumentId, "2026-02-03 04:05:06", Connection);
            Document imported = DbAccess.GetDocumentbyIdSource("Driven-1", importId, Connection);
            Assert.Equal(new object[] { (int)DIConstants.ImportStatus.SUCCESS, "555" }, new object[] { imported.ImportStatus, imported.IdPortal });
            Assert.Equal(new DateTime(2026, 2, 3, 4, 5, 6), DateTime.Parse(imported.ModificationDate));

            // AddDocumentError both sets the document's status to ERROR and adds one row to
            // document_errormessage; deleting the messages afterwards removes that row.
            Utility.AddDocumentError(extraction.DocumentId, "portal refused", importId, Connection);
            Assert.Equal((int)DIConstants.ImportStatus.ERROR, DbAccess.GetDocumentbyIdSource("Driven-1", importId, Connection).ImportStatus);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM document_errormessage WHERE Document_Doc_Id = @id", extraction.DocumentId));
            DbAccess.DeleteErrorMessagesForDocument(extraction.DocumentId);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM document_errormessage WHERE Document_Doc_Id = @id", extraction.DocumentId));

            // The document was put in error through DIConstants.ImportStatus.ERROR, so this step
            // only moves it if DIEnum.DocumentStatus.ERROR holds the same value.
            DbAccess.UpdateStatusOfDocuments((int)DIEnum.DocumentStatus.ERROR, (int)DIEnum.DocumentStatusEnum.Recovered, importId, Connection);
            Assert.Equal(extraction.DocumentId, Assert.Single(DbAccess.GetSourceDocuments(importId, Connection)).Id);
            // A Recovered document is returned by GetSourceDocuments but not counted by
            // GetCountSourceDocuments; once it is moved to Submitted, the count is 1.
            Assert.Equal(0, DbAccess.GetCountSourceDocuments(importId, Connection));
            DbAccess.UpdateStatusOfDocuments((int)DIEnum.DocumentStatusEnum.Recovered, (int)DIEnum.DocumentStatusEnum.Submitted, importId, Connection);
            Assert.Equal(1, DbAccess.GetCountSourceDocuments(importId, Connection));
        }

        [Fact]
        public void History_CountsPagesAndStatuses()
        {
            Extraction extraction = RecordExtraction("History");
            int importId = extraction.ImportId;

            // The extraction has two document rows, the parent and its version: at 10 per page
            // that is 1 page, and at 1 per page with an empty filter it is 2.
            Assert.Equal(1, DbAccess.GetNumberOfPages(10, importId, null, Connection));
            Assert.Equal(2, DbAccess.GetNumberOfPages(1, importId, new FilterObject(), Connection));
            // IdParent "0" keeps only top-level documents, leaving one row.
            Assert.Equal(1, DbAccess.GetNumberOfPages(1, importId, new FilterObject { IdParent = "0" }, Connection));
            Assert.Equal(1, DbAccess.GetNumberOfPages(1, importId, new FilterObject { Status = ((int)DIEnum.DocumentStatusEnum.Undefined).ToString() }, Connection));
            Assert.Equal(0, DbAccess.GetNumberOfPages(1, importId, new FilterObject { Status = ((int)DIConstants.ImportStatus.ERROR).ToString() }, Connection));
            // The document filter matches name plus extension: "bill.pdf" finds the parent, while
            // the version is "bill.txt".
            Assert.Equal(1, DbAccess.GetNumberOfPages(1, importId, new FilterObject { Document = "bill.pdf" }, Connection));

            // No row has ERROR status until this update, so the same filter gives 0 pages before
            // it and 1 after.
            DbAccess.UpdateDocument(extraction.DocumentId, (int)DIConstants.ImportStatus.ERROR, importId, Connection);
            Assert.Equal(1, DbAccess.GetNumberOfPages(1, importId, new FilterObject { Status = ((int)DIConstants.ImportStatus.ERROR).ToString() }, Connection));
            DbAccess.InsertErrorMessage(extraction.DocumentId, "disk full", Connection);
            // The error-message filter matches part of the text: "disk" finds "disk full", and
            // "network" finds nothing.
            Assert.Equal(1, DbAccess.GetNumberOfPages(1, importId, new FilterObject { ErrorMessage = "disk" }, Connection));
            Assert.Equal(0, DbAccess.GetNumberOfPages(1, importId, new FilterObject { ErrorMessage = "network" }, Connection));
            // The status list begins with the entry "All", ahead of the statuses.
            List<string> statuses = DbAccess.GetStatusList(Connection);
            Assert.Equal("All", statuses[0]);
            Assert.Contains(((int)DIConstants.ImportStatus.ERROR).ToString(), statuses);
        }

        [Fact]
        public void CanStartConfiguration_RefusesFoldersARunningImportWatches()
        {
            Configuration running = InsertGeneric("Watched running", "/watch/watched", FileExtension.Xml);
            Import import = Utility.AddImport(running);
            DbAccess.UpdateImportStatus(import.ImportID, 1);
            var queue = new FolderToQueueConfig();
            // A nested initializer with no new sets Value on the SharedFolder the
            // ConfigurationFolder already holds, so it needs that object to exist once the
            // ConfigurationFolder is built.
            queue.Configurations.Add(new ConfigurationFolder { SharedFolder = { Value = "/watch/watched" } });
            var queueConfiguration = new Configuration { ConfigType = (int)ConfigType.FOLDER_TO_QUEUE, ByteArrayConfig = ObjectXMLSerializer<FolderToQueueConfig>.ObjectToByteArray(queue) };
            try
            {
                // The folder differs only in case and is still refused, so folders are compared
                // without regard to case; a different extension or a different folder is allowed.
                Assert.False(Utility.CanStartConfiguration(NewGeneric("Watched same", "/WATCH/watched", FileExtension.Xml)));
                Assert.True(Utility.CanStartConfiguration(NewGeneric("Watched other type", "/watch/watched", FileExtension.Csv)));
                Assert.True(Utility.CanStartConfiguration(NewGeneric("Watched other folder", "/watch/other", FileExtension.Xml)));
                // A folder-to-queue configuration on the watched folder is refused even though it
                // names no file extension, while the running configuration itself may start.
                Assert.False(Utility.CanStartConfiguration(queueConfiguration));
                Assert.True(Utility.CanStartConfiguration(running));
            }
            finally
            {
                // Canceling the import in finally, even when an assertion fails, stops it from
                // staying active with this folder watched after the test.
                DbAccess.UpdateImportStatus(import.ImportID, (int)DIEnum.ImportStatus.Canceled);
            }
        }
    }
}
