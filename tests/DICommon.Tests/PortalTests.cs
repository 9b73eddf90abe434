/*
 * Runs DMSHelper calls over HTTP against a PortalServer that PortalFixture starts once for the
 * whole class on a free loopback port, with two accounts. Settings() fetches the importer's API
 * key from that server, encrypts it with TestEnvironment.SettingsKey and installs it as the
 * current settings, so later calls authenticate. The tests then read what the server stored
 * (documents, versions, comments, queues, folders) through its own accessors. Error cases check
 * how portal error codes and connection failures surface: most as Resource messages, some as
 * ObException codes, and some as out errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon.DMS;
using DICommon.Resources;
using OpenBeeApi.Common;
using OpenBeeApi.Common.Serialisation;
using OpenBeeApi.WSRestV2Response.DocumentTypesResp;
using PortalStandIn;
using Xunit;

namespace DICommon.Tests
{
    /// <summary>
    /// The portal stand-in on a free loopback port, with two accounts.
    /// </summary>
    public class PortalFixture : IDisposable
    {
        /// <summary>
        /// xUnit creates this once for every test of PortalTests and disposes it afterwards; the
        /// accounts are added before the server starts.
        /// </summary>
        public PortalFixture()
        {
            Port = TestEnvironment.FreePort();
            Server = new PortalServer(Port);
            Server.AddAccount("importer", "secret");
            Server.AddAccount("scanner", "scan-pw");
            Server.Start();
        }

        public int Port { get; }
        public PortalServer Server { get; }

        public PortalConfig Account(string login, string password)
        {
            // A new PortalConfig on each call, so a test can change its copy without affecting
            // others; the timeout is in milliseconds.
            return new PortalConfig { Address = "127.0.0.1", Port = Port, Login = login, Password = password, Timeout = 10000 };
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// Because the fixture is shared, documents, types and folders created by one test stay on the
    /// server; not-found paths use ids such as 999999.
    /// </summary>
    public class PortalTests : IClassFixture<PortalFixture>
    {
        private readonly PortalFixture portal;

        public PortalTests(PortalFixture portal)
        {
            this.portal = portal;
        }

        /// <summary>
        /// Settings whose portal part authenticates with the importer account's API key.
        /// </summary>
        private DIConfig Settings()
        {
            PortalConfig account = portal.Account("importer", "secret");
            // The key fetched with no proxy is stored encrypted with SettingsKey, the same form
            // the other tests give ApiKey.
            account.ApiKey = Encryption.Encrypt(DMSHelper.GetApiKey(account, null), TestEnvironment.SettingsKey);
            return TestEnvironment.UseSettings(new DIConfig { PortalConfig = account });
        }

        private static string NewFile(string name, string content)
        {
            // Each file gets its own new GUID-named folder, so tests reusing a name such as
            // bill.pdf do not collide.
            string path = Path.Combine(TestEnvironment.NewFolder("portal-" + Guid.NewGuid().ToString("N")), name);
            File.WriteAllText(path, content);
            return path;
        }

        private static string Refusal(Action call)
        {
            // Returns the message of whatever exception the call throws, and fails the test if it
            // throws none.
            return Assert.ThrowsAny<Exception>(call).Message;
        }

        [Fact]
        public void GetApiKey_CreatesTheImporterKeyOnceAndValidatesIt()
        {
            PortalConfig account = portal.Account("importer", "secret");
            string key = DMSHelper.GetApiKey(account, null);
            Assert.False(string.IsNullOrEmpty(key));
            // A second request returns the same key, so the importer's key is created once and
            // then reused.
            Assert.Equal(key, DMSHelper.GetApiKey(account, null));

            account.ApiKey = Encryption.Encrypt(key, TestEnvironment.SettingsKey);
            DIConfig settings = TestEnvironment.UseSettings(new DIConfig { PortalConfig = account });
            // A valid key makes the connection valid and leaves the account's Timeout as
            // configured.
            DMSHelper.ValidateApiKey(settings);
            Assert.True(DIConfig.IsPortalConnectionValid());
            Assert.Equal(10000, account.Timeout);

            // ValidateApiKey uses the same settings object, so changing ApiKey here is enough to
            // make it fail and to clear the connection flag.
            account.ApiKey = Encryption.Encrypt("not-a-key", TestEnvironment.SettingsKey);
            Assert.Equal(Resource.DataImporter_DmsHelper_BAD_API_KEY, Refusal(() => DMSHelper.ValidateApiKey(settings)));
            Assert.False(DIConfig.IsPortalConnectionValid());
            Assert.Equal(10000, account.Timeout);
        }

        [Fact]
        public void GetApiKey_RefusesWrongOrMissingCredentials()
        {
            // A wrong password and an empty password produce different messages.
            Assert.Equal(Resource.DataImporter_RestMethods_Authenticate_Error_IncorrectPassword, Refusal(() => DMSHelper.GetApiKey(portal.Account("importer", "wrong"), null)));
            Assert.Equal(Resource.DataImporter_DmsHelper_Error_DefaultError, Refusal(() => DMSHelper.GetApiKey(portal.Account("importer", string.Empty), null)));
        }

        [Fact]
        public void Documents_AreSentWithContentVersionsCommentsAndMetadata()
        {
            DIConfig settings = Settings();
            var type = (DocumentTypeInfo)DMSHelper.AddDocumentType(settings, "Invoice", new Grammar(), "True");
            string file = NewFile("bill.pdf", "pdf content");
            // Two ids differing only in case. The server ends up with A1 under "Ref", the
            // non-empty value given under "REF", so the empty value is not what is stored.
            var metadatas = new List<DocumentMetadata> { new DocumentMetadata { MetaIdPortal = "Ref", MetaValue = "" }, new DocumentMetadata { MetaIdPortal = "REF", MetaValue = "A1" } };

            int id = DMSHelper.AddDocument(settings, file, metadatas, new Document { Id = 1, IdFilingCategory = type.id }, false, null);

            PortalDocument sent = portal.Server.GetDocument(id);
            // The document name is the file name without its extension, and the type is the id of
            // the type created above.
            Assert.Equal(new[] { "bill", type.id, "A1" }, new[] { sent.Name, sent.Type, sent.Metadatas["Ref"] });
            Assert.Equal("pdf content", Encoding.UTF8.GetString(sent.Versions[0].Content));
            // The checksum sent with the first version matches the one computed locally for the
            // file.
            Assert.Equal(DIUtility.CalculateChecksum(false, file, null), sent.Versions[0].Checksum);

            DMSHelper.AddVersion(settings, NewFile("bill.docx", "docx"), id.ToString(), false, null);
            // A new extension is accepted with a null error. A second .txt is refused with Version
            // 3, the position of the .txt version already there. An unknown document id comes back
            // as the DOCUMENT_NOTFOUND code in the out error rather than as an exception.
            DMSHelper.AddVersionbyExtension(settings, NewFile("bill.txt", "txt"), ".txt", id.ToString(), false, null, out AddVersionError accepted);
            DMSHelper.AddVersionbyExtension(settings, NewFile("other.txt", "txt"), ".txt", id.ToString(), false, null, out AddVersionError refused);
            DMSHelper.AddVersionbyExtension(settings, file, ".pdf", "999999", false, null, out AddVersionError unknown);
            Assert.Equal(new[] { ".pdf", ".docx", ".txt" }, sent.Versions.Select(v => v.Extension));
            Assert.Null(accepted);
            Assert.Equal(3, refused.Version);
            Assert.Equal("DOCUMENT_NOTFOUND", unknown.Code);

            DMSHelper.AddComment(settings, id.ToString(), "checked");
            // Of the two values given for "Ref", the non-empty B2 is the one stored.
            DMSHelper.UpdateDocumentMetadata(settings, id.ToString(), new List<DocumentMetadata> { new DocumentMetadata { MetaIdPortal = "Ref", MetaValue = "" }, new DocumentMetadata { MetaIdPortal = "Ref", MetaValue = "B2" } });
            Assert.Equal(new[] { "checked" }, sent.Comments);
            Assert.Equal("B2", sent.Metadatas["Ref"]);
        }

        [Fact]
        public void AddDocument_RefusesUnknownTypesAndEmptyFiles()
        {
            DIConfig settings = Settings();
            var none = new List<DocumentMetadata>();

            Assert.Equal(Resource.DataImporter_DmsHelper_Error_RESOURCE_NOTFOUND, Refusal(() => DMSHelper.AddDocument(settings, NewFile("x.pdf", "x"), none, new Document { IdFilingCategory = "999999" }, false, null)));
            // A file that exists but is empty is rejected with the file-not-found message.
            Assert.Equal(Resource.DataImporter_FileNotFoundError, Refusal(() => DMSHelper.AddDocument(settings, NewFile("empty.pdf", string.Empty), none, new Document(), false, null)));
        }

        [Fact]
        public void PortalCalls_RefuseUnknownDocumentsTypesAndKeys()
        {
            DIConfig settings = Settings();
            string missing = Resource.DataImporter_DmsHelper_Error_DOCUMENT_NOTFOUND;

            Assert.Equal(missing, Refusal(() => DMSHelper.AddVersion(settings, NewFile("v.pdf", "v"), "999999", false, null)));
            Assert.Equal(missing, Refusal(() => DMSHelper.AddComment(settings, "999999", "lost")));
            Assert.Equal(missing, Refusal(() => DMSHelper.UpdateDocumentMetadata(settings, "999999", new List<DocumentMetadata>())));
            // A blank type name surfaces as an ObException carrying the portal's code, not as a
            // translated message.
            Assert.Equal("INVALID_REQUEST_PARAMETER", Assert.Throws<ObException>(() => DMSHelper.AddDocumentType(settings, " ", new Grammar(), "True")).code);
            settings.PortalConfig.ApiKey = Encryption.Encrypt("not-a-key", TestEnvironment.SettingsKey);
            // An invalid key gives the BAD_API_KEY message here too.
            Assert.Equal(Resource.DataImporter_DmsHelper_BAD_API_KEY, Refusal(() => DMSHelper.GetDocumentTypes(settings)));
        }

        [Fact]
        public void AddDocumentToFolder_TakesTheIdFromTheLocation()
        {
            DIConfig settings = Settings();
            string inbox = portal.Server.AddFolder(PortalServer.RootFolderId, "Inbox");
            string file = NewFile("scan.pdf", "scan");

            // The stored name drops the extension of the given name, not of the file on disk, and
            // the folder is the location passed in.
            int id = DMSHelper.AddDocumentToFolder(settings, file, "Scan 1.pdf", inbox, new Document(), false, null);

            PortalDocument sent = portal.Server.GetDocument(id);
            Assert.Equal(new[] { "Scan 1", inbox }, new[] { sent.Name, sent.IdFolder });
            Assert.Equal(Resource.DataImporter_DmsHelper_Error_FOLDER_NOTFOUND, Refusal(() => DMSHelper.AddDocumentToFolder(settings, file, "x.pdf", "999999", new Document(), false, null)));
        }

        [Fact]
        public void AddDocumentToQueue_SendsTheFileUnderTheFolderKey()
        {
            DIConfig settings = Settings();
            // The scanner's own key, so the queued file should land in the scanner's queue rather
            // than the importer's.
            string scannerKey = DMSHelper.GetApiKey(portal.Account("scanner", "scan-pw"), null);
            string file = NewFile("queued.pdf", "queued");

            DMSHelper.AddDocumentToQueue(settings, scannerKey, file, 9);

            Assert.Equal("queued.pdf", Assert.Single(portal.Server.GetQueue("scanner")).FileName);
            Assert.Empty(portal.Server.GetQueue("importer"));
            // A key the server does not know is refused with BAD_API_KEY.
            Assert.Equal(Resource.DataImporter_DmsHelper_BAD_API_KEY, Refusal(() => DMSHelper.AddDocumentToQueue(settings, "unknown", file, 9)));
        }

        [Fact]
        public void PortalShape_TypesFoldersVersionAndUser()
        {
            DIConfig settings = Settings();
            var active = (DocumentTypeInfo)DMSHelper.AddDocumentType(settings, "Contract", new Grammar(), "True");
            var inactive = (DocumentTypeInfo)DMSHelper.AddDocumentType(settings, "Draft", new Grammar(), "False");
            // Only active types are listed: the type created with "False" is absent.
            List<string> listed = ((List<DocumentType>)DMSHelper.GetDocumentTypes(settings)).Select(t => t.type.id).ToList();
            Assert.Contains(active.id, listed);
            Assert.DoesNotContain(inactive.id, listed);

            DMSHelper.AddDocumentTypeMetadata(settings, "Amount", DMSType.Numeric, active.id);
            // The field is stored with the type name matching the DMSType value.
            Assert.Equal("Numeric", portal.Server.GetMetadataFields(active.id)["Amount"]);
            // An unknown type id surfaces as an ObException with RESOURCE_NOTFOUND.
            Assert.Equal("RESOURCE_NOTFOUND", Assert.Throws<ObException>(() => DMSHelper.AddDocumentTypeMetadata(settings, "Amount", DMSType.Date, "999999")).code);

            string archive = portal.Server.AddFolder(PortalServer.RootFolderId, "Archive");
            portal.Server.AddFolder(archive, "2026");
            // Only the direct children of the parent folder are returned; an unknown parent gives
            // DefaultError.
            Assert.Equal(new[] { "2026" }, DMSHelper.GetFoldersFromParentFolder(settings, archive).Select(f => f.name));
            Assert.Equal(Resource.DataImporter_DmsHelper_Error_DefaultError, Refusal(() => DMSHelper.GetFoldersFromParentFolder(settings, "999999")));

            Assert.Equal(portal.Server.Version, DMSHelper.GetDmsVersion(settings));
            Assert.Equal("importer", DMSHelper.GetUserName(settings.PortalConfig, settings.ProxyConfig));
            settings.PortalConfig.ApiKey = Encryption.Encrypt("not-a-key", TestEnvironment.SettingsKey);
            // With a bad key, GetDmsVersion falls back to DIConst.DefaultDmsVersion instead of
            // throwing, while GetUserName throws.
            Assert.Equal(DIConst.DefaultDmsVersion, DMSHelper.GetDmsVersion(settings));
            Assert.Equal(Resource.DataImporter_DmsHelper_BAD_API_KEY, Refusal(() => DMSHelper.GetUserName(settings.PortalConfig, settings.ProxyConfig)));
        }

        [Fact]
        public void CreatProxy_FollowsTheProxyType()
        {
            bool keepAlive = true;
            // No proxy settings give no proxy and set keepAlive to false; Type 0 also gives no
            // proxy.
            Assert.Null(DMSHelper.CreatProxy(null, ref keepAlive));
            Assert.False(keepAlive);
            Assert.Null(DMSHelper.CreatProxy(new ProxyConfig { Type = 0 }, ref keepAlive));

            WebProxy proxy = DMSHelper.CreatProxy(new ProxyConfig { Type = 2, Address = "proxy.local", Port = 3128, Authentification = true, Login = "user", Password = "pw" }, ref keepAlive);
            Assert.Equal(new Uri("http://proxy.local:3128/"), proxy.Address);
            Assert.Equal("user", ((NetworkCredential)proxy.Credentials).UserName);
            proxy = DMSHelper.CreatProxy(new ProxyConfig { Type = 2, Address = "proxy.local", Port = 3128, Login = "user" }, ref keepAlive);
            Assert.Equal(string.Empty, ((NetworkCredential)proxy.Credentials).UserName);
            // Type 1 uses the default network credentials, and an unhandled type raises
            // InvalidProxytype.
            Assert.Same(CredentialCache.DefaultNetworkCredentials, DMSHelper.CreatProxy(new ProxyConfig { Type = 1 }, ref keepAlive).Credentials);
            Assert.Equal(Resource.DataImporter_InvalidProxytype, Refusal(() => DMSHelper.CreatProxy(new ProxyConfig { Type = 3 }, ref keepAlive)));
        }

        [Fact]
        public void PortalCalls_TranslateAConnectionFailure()
        {
            DIConfig settings = Settings();
            // A free port where nothing listens, so the call cannot connect.
            settings.PortalConfig.Port = TestEnvironment.FreePort();

            // The connection failure becomes the ConnectFailure message and marks the portal
            // connection as invalid.
            Assert.Equal(Resource.DataImporter_WebException_ConnectFailure, Refusal(() => DMSHelper.AddComment(settings, "1", "unheard")));
            Assert.False(DIConfig.IsPortalConnectionValid());
        }
    }
}
