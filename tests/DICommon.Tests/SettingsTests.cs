/*
 * Tests loading, saving and copying the settings types: Load defaults and limits, the errors for
 * broken files, Save writing the stored API key and replacing the instance, the DMS-specific
 * subclasses and their Configuration copies, the GenericConfig and FolderToQueueConfig file round
 * trips, server path checks, creation of default files, and message lookup by language and product
 * name. The constructor installs the default test settings, and Dispose deletes the configuration
 * folder after each test so written files do not carry over.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon.Helper;
using DICommon.Resources;
using Xunit;

namespace DICommon.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Template for string.Format: {0} is MaxVersionsNumber and {1} is extra XML. The zero
        /// Timeout and the MaxDIMessages of 80 are there to hit the default and the cap.
        /// </summary>
        private const string Settings = @"<?xml version=""1.0"" encoding=""utf-8""?>
<DIConfig xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <PortalConfig><Address>127.0.0.1</Address><Port>8080</Port><Timeout>0</Timeout></PortalConfig>
  <MaxVersionsNumber>{0}</MaxVersionsNumber>
  <MaxDIMessages>80</MaxDIMessages>
  {1}
</DIConfig>";

        public SettingsTests()
        {
            TestEnvironment.UseSettings();
        }

        /// <summary>
        /// Called by xUnit after each test because the class implements IDisposable.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(DIConst.ConfigurationFolder))
            {
                Directory.Delete(DIConst.ConfigurationFolder, true);
            }
        }

        [Fact]
        public void Load_AppliesDefaultsAndCapsMessages()
        {
            TestEnvironment.WriteSettingsFile(string.Format(Settings, 3, "<IgnoreFileMatchRegex />"));

            // A zero Timeout becomes 100000 and an absent MaxParallelTasks becomes 1. An empty
            // regex list gets one default pattern, MaxDIMessages 80 is capped to 50, and
            // NbDaysKeepDocs defaults to 7.
            DIConfig loaded = new DIConfig().Load();

            Assert.Equal(1, loaded.MaxParallelTasks);
            Assert.Equal(100000, loaded.PortalConfig.Timeout);
            Assert.Equal(new[] { @"^(\.|\~)" }, loaded.IgnoreFileMatchRegex);
            Assert.Equal(50, loaded.MaxDIMessages);
            Assert.Equal(3, loaded.MaxVersionsNumber);
            Assert.Equal(7, loaded.NbDaysKeepDocs);
        }

        [Fact]
        public void Load_RefusesZeroVersionsAndBrokenFiles()
        {
            TestEnvironment.WriteSettingsFile(string.Format(Settings, 0, "<IgnoreFileMatchRegex />"));
            // Zero versions is refused with its own message.
            Assert.Equal(Resource.DataImporter_MaxVersionsNumberError, Assert.ThrowsAny<Exception>(() => new DIConfig().Load()).Message);

            string invalid = string.Format(Resource.DataImporter_InvalidConfiguration, DIConst.ConfigFile);
            // Truncated XML is reported as an invalid configuration naming ConfigFile.
            TestEnvironment.WriteSettingsFile("<DIConfig><MaxVersionsNumber>three");
            Assert.Equal(invalid, Assert.ThrowsAny<Exception>(() => new DIConfig().Load()).Message);
        }

        [Fact]
        public void Save_WritesTheStoredApiKeyAndReloadsTheInstance()
        {
            string stored = Encryption.Encrypt("portal-key", TestEnvironment.SettingsKey);
            DIConfig settings = TestEnvironment.UseSettings(new DIConfig { PortalConfig = new PortalConfig { Address = "127.0.0.1", Port = 1, ApiKey = stored } });
            Directory.CreateDirectory(DIConst.ConfigurationFolder);

            // The service restart that follows needs WPF (its confirmation box), so the call ends in error here.
            Assert.ThrowsAny<Exception>(() => settings.Save());

            // The file keeps the key in its encrypted form, while the reloaded instance holds it
            // decrypted.
            Assert.Contains("<ApiKey>" + stored + "</ApiKey>", File.ReadAllText(DIConst.ConfigFile));
            Assert.True(settings.PortalConfig.GetAPIKeyDecrypted);
            DIConfig reloaded = DIConfig.DIConfigInstance;
            Assert.NotSame(settings, reloaded);
            Assert.Equal("portal-key", reloaded.PortalConfig.ApiKey);
        }

        [Fact]
        public void Save_KeepsTheDmsSpecificTypeOfTheInstance()
        {
            var kofax = (KofaxConfig)TestEnvironment.UseSettings(new KofaxConfig { DMSName = Configurations.DMSName.Kofax, KfxBatchPriority = 4 });
            Directory.CreateDirectory(DIConst.ConfigurationFolder);

            Assert.ThrowsAny<Exception>(() => kofax.Save());

            // The reload keeps the subclass, and its Configuration copy keeps the DMS-specific
            // value.
            var reloaded = Assert.IsType<KofaxConfig>(DIConfig.DIConfigInstance);
            Assert.NotSame(kofax, reloaded);
            Assert.Equal(4, Assert.IsType<KofaxConfig>(reloaded.Configuration).KfxBatchPriority);
        }

        [Fact]
        public void Configuration_CopiesTheDmsSpecificSettingsOfTheInstance()
        {
            var generic = new GenericConfig { DMSName = Configurations.DMSName.Generic, BSSTemplateName = "template", BSSWriteHeader = true, CsvDocConfig = "doc" };
            TestEnvironment.UseSettings(generic);
            // Configuration returns a new object of the DMS-specific type with the specific fields
            // copied.
            var genericCopy = Assert.IsType<GenericConfig>(generic.Configuration);
            Assert.NotSame(generic, genericCopy);
            Assert.Equal(new object[] { "template", true, "doc" }, new object[] { genericCopy.BSSTemplateName, genericCopy.BSSWriteHeader, genericCopy.CsvDocConfig });

            var kofax = new KofaxConfig { DMSName = Configurations.DMSName.Kofax, KfxBatchPriority = 4, DestinationFolder = "/out", CreateSeparator = true };
            TestEnvironment.UseSettings(kofax);
            var kofaxCopy = Assert.IsType<KofaxConfig>(kofax.Configuration);
            Assert.Equal(new object[] { 4, "/out", true }, new object[] { kofaxCopy.KfxBatchPriority, kofaxCopy.DestinationFolder, kofaxCopy.CreateSeparator });

            var alfresco = new AlfrescoConfig { DMSName = Configurations.DMSName.Alfresco, CIFSShare = "//share" };
            TestEnvironment.UseSettings(alfresco);
            Assert.Equal("//share", Assert.IsType<AlfrescoConfig>(alfresco.Configuration).CIFSShare);

            DIConfig plain = TestEnvironment.UseSettings(new DIConfig { DMSName = Configurations.DMSName.Documentum });
            // A plain DIConfig with a DMS name still yields that name's specific type, with its
            // fields left at their defaults.
            var documentum = Assert.IsType<DocumentumConfig>(plain.Configuration);
            Assert.Null(documentum.ExportMode);

            // A DMSName value that no branch handles makes Configuration throw an
            // ArgumentException whose message is the resource key.
            plain.DMSName = (Configurations.DMSName)99;
            Assert.Equal("ErrorMsgSettingsNotConformToDMSName", Assert.Throws<ArgumentException>(() => plain.Configuration).Message);
        }

        [Fact]
        public void GenericAndFolderToQueueConfigs_RoundTripThroughTheirFiles()
        {
            // Save writes into the configuration folder, so it must exist first.
            Directory.CreateDirectory(DIConst.ConfigurationFolder);
            var generic = new GenericConfig { FileExtension = FileExtension.Csv, IsCsvWithHeader = true, CsvSeparator = ";" };
            generic.SharedFolders.Add(new SharedFolder { Value = "/data/in", IncludeSubFolders = true, UseRemoteFolder = true, RemoteFolderSettings = new RemoteFolderParams { Login = "user" } });
            generic.Save();
            var queue = new FolderToQueueConfig();
            // The nested initializer sets Value on the SharedFolder the ConfigurationFolder
            // already holds, so that property must not be null.
            queue.Configurations.Add(new ConfigurationFolder { ApiKey = "key", Login = "login", SharedFolder = { Value = "/data/queue" } });
            queue.Save();

            GenericConfig loadedGeneric = GenericConfig.Load();
            SharedFolder folder = loadedGeneric.SharedFolders.Single();
            Assert.Equal(new object[] { FileExtension.Csv, ";", "/data/in", true, "user" },
                new object[] { loadedGeneric.FileExtension, loadedGeneric.CsvSeparator, folder.Value, folder.IncludeSubFolders, folder.RemoteFolderSettings.Login });
            ConfigurationFolder queued = FolderToQueueConfig.Load().Configurations.Single();
            Assert.Equal(new[] { "key", "login", "/data/queue" }, new[] { queued.ApiKey, queued.Login, queued.SharedFolder.Value });
        }

        [Fact]
        public void GenericAndFolderToQueueConfigs_ReportUnreadableFiles()
        {
            Directory.CreateDirectory(DIConst.ConfigurationFolder);
            // "maybe" is not a boolean and "not xml" is not XML; both are reported as invalid
            // configurations naming their own file.
            File.WriteAllText(DIConst.GenericConfigFile, "<GenericConfig><UseSameName>maybe</UseSameName></GenericConfig>");
            File.WriteAllText(DIConst.FolderToQueueConfigFile, "not xml");

            Assert.Equal(string.Format(Resource.DataImporter_InvalidConfiguration, DIConst.GenericConfigFile), Assert.ThrowsAny<Exception>(() => GenericConfig.Load()).Message);
            Assert.Equal(string.Format(Resource.DataImporter_InvalidConfiguration, DIConst.FolderToQueueConfigFile), Assert.ThrowsAny<Exception>(() => FolderToQueueConfig.Load()).Message);
        }

        [Fact]
        public void MirovelConfig_ChecksServerAndRootPaths()
        {
            string server = TestEnvironment.NewFolder("mirovel");
            Directory.CreateDirectory(Path.Combine(server, "2019"));

            Assert.True(MirovelConfig.CheckDocumentServerPath(server, false, null));
            Assert.False(MirovelConfig.CheckDocumentServerPath(server + "-missing", false, null));
            // A blank root path does not fail the check, while a root that does not exist under
            // the server path does.
            Assert.True(MirovelConfig.CheckRootPaths(server, new List<RootPath> { new RootPath { Path = " " }, new RootPath { Path = "2019" } }, false, null));
            Assert.False(MirovelConfig.CheckRootPaths(server, new List<RootPath> { new RootPath { Path = "2020" } }, false, null));

            // A remote folder is connected through the Windows network API, absent here.
            var remote = new RemoteFolderParams { Login = "user", Password = "password" };
            string refused = string.Format(Resource.DataImporter_RemoteFolderAccessError, server);
            // With remote access, both checks fail with the access error naming the server path,
            // even when there are no roots.
            Assert.Equal(refused, Assert.ThrowsAny<Exception>(() => MirovelConfig.CheckDocumentServerPath(server, true, remote)).Message);
            Assert.Equal(refused, Assert.ThrowsAny<Exception>(() => MirovelConfig.CheckRootPaths(server, new List<RootPath>(), true, remote)).Message);
        }

        [Fact]
        public void CheckConfigurationFiles_CopiesMissingDefaultsOnly()
        {
            // Starting without a configuration folder makes CheckConfigurationFiles create every
            // default.
            if (Directory.Exists(DIConst.ConfigurationFolder))
            {
                Directory.Delete(DIConst.ConfigurationFolder, true);
            }

            DIUtility.CheckConfigurationFiles();

            DIConfig loaded = new DIConfig().Load();
            // The default settings name a MySql database on localhost and have no portal section;
            // each default mapping CSV holds only its header.
            Assert.Equal(new object[] { DatabaseType.MySql, "localhost", "dataimporter", null }, new object[] { loaded.DbConfig.DataBaseType, loaded.DbConfig.ServerName, loaded.DbConfig.Database, loaded.PortalConfig });
            Assert.Equal(DIConst.CSV_MAPPING_FILING_CATEGORIES_HEADER, Utility.LoadCsvFile(DIConst.CSV_MAPPING_FILING_CATEGORIES_PATH).Single());
            Assert.Equal(DIConst.CSV_METADATA_REPLACE_VALUE_HEADER, Utility.LoadCsvFile(DIConst.CSV_METADATA_REPLACE_VALUE_PATH).Single());

            // An existing settings file is kept: its value of 3 survives a second check.
            TestEnvironment.WriteSettingsFile(string.Format(Settings, 3, "<IgnoreFileMatchRegex />"));
            DIUtility.CheckConfigurationFiles();
            Assert.Equal(3, new DIConfig().Load().MaxVersionsNumber);
        }

        [Fact]
        public void Messages_FollowTheLanguageTheKeyAndTheProductName()
        {
            DIConfig settings = TestEnvironment.UseSettings(new DIConfig { UICulture = "fr-FR" });
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // SetLanguage applies UICulture to both thread cultures; the finally block
                // restores them because they would otherwise carry into later tests on the same
                // thread.
                DIUtility.SetLanguage();
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }

            // GetMessage returns the resource text, and an unknown key comes back unchanged.
            Assert.Equal("The proxy type is not valid.", DIUtility.GetMessage("DataImporter_InvalidProxytype"));
            Assert.Equal("No_Such_Key", DIUtility.GetMessage("No_Such_Key"));

            // Resource texts are read on each access from the current settings, so changing
            // ProductName on this instance changes the service message.
            Assert.Equal("The " + new DIConfig().ProductName + " service X is not running.", string.Format(Resource.DataImporter_ServiceNotRunning, "X"));
            Assert.DoesNotContain("%DMS NAME%", Resource.DataImporter_EmptyApiKey);
            settings.ProductName = DIConst.ProductNameKM;
            Assert.Equal("The " + DIConst.ProductNameKM + " service X is not running.", string.Format(Resource.DataImporter_ServiceNotRunning, "X"));
            settings.ProductName = "Another importer";
            // The placeholder is substituted for the default product name, but left as is when
            // ProductName is an arbitrary string.
            Assert.Equal("No API key is set for %DMS NAME%.", Resource.DataImporter_EmptyApiKey);
        }
    }
}
