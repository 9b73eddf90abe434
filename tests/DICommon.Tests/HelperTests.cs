/*
 * Tests small helpers: version comparison, the portal preview URL, the configuration kind check,
 * OS culture and group names, DIMessage formatting with clone and dispose, log4net setup through
 * LogManager, and the error path of service control. The constructor installs the default test
 * settings before each test; the helper test replaces them with its own portal settings.
 */
using System;
using System.IO;
using System.Linq;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DICommon.Helper;
using DICommon.Resources;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace DICommon.Tests
{
    public class HelperTests
    {
        public HelperTests()
        {
            TestEnvironment.UseSettings();
        }

        [Fact]
        public void CompareVersions_GivesItsThreeAnswers()
        {
            // Equal versions are OK. A first argument above the second gives VersionError, and a
            // second argument above the first gives VersionTooHigh.
            Assert.Equal(DIEnum.VersionComparator.VersionOK, DIUtility.CompareVersions("6.11.4", "6.11.4"));
            Assert.Equal(DIEnum.VersionComparator.VersionError, DIUtility.CompareVersions("6.12", "6.11.4"));
            Assert.Equal(DIEnum.VersionComparator.VersionTooHigh, DIUtility.CompareVersions("6.11.4", "7.0"));
        }

        [Fact]
        public void SmallHelpers_PreviewUrlConfigurationKindGroupAndMessages()
        {
            TestEnvironment.UseSettings(new DIConfig { PortalConfig = new PortalConfig { UseSSL = true, Address = "portal.local", Port = 8443 } });
            // UseSSL selects https, and address and port come from the portal settings; the
            // document id ends the preview path.
            Assert.Equal("https://portal.local:8443/browse/previewDocument/idDocument/12", DIUtility.ConstructURLDocumentPreviewPortal("12"));
            Assert.True(Utility.IsGenericConfiguration((int)ConfigType.GENERIC));
            Assert.False(Utility.IsGenericConfiguration((int)ConfigType.FOLDER_TO_QUEUE));
            // These are the values the test host reports for its OS culture and the all-users
            // group.
            Assert.Equal("en-US", DIUtility.GetOSCultureName());
            Assert.Equal("Everyone", DIUtility.GetEveryOneGroupName());

            var message = new DIMessage(DIEnum.ReportAction.Import, "sent");
            // The two-argument form prefixes " - " to the text and uses DefaultColor; with
            // ReportAction.ALL the text is kept as given.
            Assert.Equal(new[] { " - sent", DIConst.DefaultColor }, new[] { message.Message, message.Color });
            Assert.Equal("all sent", new DIMessage(DIEnum.ReportAction.ALL, "all sent", DIConst.SuccessColor).Message);
            // Clone gives an independent copy: after Dispose clears the original's Message to
            // null, the copy still holds its text.
            var copy = (DIMessage)message.Clone();
            message.Dispose();
            Assert.Equal(" - sent", copy.Message);
            Assert.Null(message.Message);
        }

        [Fact]
        public void Logging_WritesEachLevelWithTypeAndCaller()
        {
            // InitLog4net reads this config from BinFolder, which routes every level to one
            // MemoryAppender so the events can be read back.
            File.WriteAllText(Path.Combine(DIConst.BinFolder, "DataImporterUI.exe.config"),
                "<configuration><log4net><appender name=\"memory\" type=\"log4net.Appender.MemoryAppender\" />" +
                "<root><level value=\"ALL\" /><appender-ref ref=\"memory\" /></root></log4net></configuration>");
            try
            {
                DIUtility.InitLog4net();
                // Single() relies on the config written above declaring exactly one appender.
                var memory = (MemoryAppender)log4net.LogManager.GetRepository().GetAppenders().Single();
                var failure = new InvalidOperationException("failure");

                LogManager.Debug("debug", typeof(DIUtility));
                LogManager.Info("info", typeof(DIUtility));
                LogManager.Warn("warn", typeof(DIUtility));
                LogManager.Error("error", typeof(DIUtility), failure);
                LogManager.Fatal("fatal", typeof(DIUtility));

                LoggingEvent[] events = memory.GetEvents();
                Assert.Equal(new[] { Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal }, events.Select(e => e.Level));
                // A message renders as the text, a tab, then the logging type's full name joined
                // with the calling method's name in brackets.
                Assert.Equal("warn\t[DICommon.DIUtility.Logging_WritesEachLevelWithTypeAndCaller]", events[2].RenderedMessage);
                Assert.Same(failure, events[3].ExceptionObject);
                // InitLog4net also publishes BinFolder as the global BINFOLDER property.
                Assert.Equal(DIConst.BinFolder, log4net.GlobalContext.Properties["BINFOLDER"]);
            }
            finally
            {
                // The configuration is reset even on failure, so later tests do not log into the
                // memory appender.
                log4net.LogManager.ResetConfiguration();
            }
        }

        [Fact]
        public void ServiceControl_ReportsTheServiceThatIsNotThere()
        {
            // Windows services are not there under Mono on Linux: the error path runs.
            Assert.Null(Utility.IsServiceInstalled(DIConst.ServiceName));
            Exception error = Assert.ThrowsAny<Exception>(() => Utility.StartService());
            // The exception type is checked by name, and its message carries the configured
            // service name.
            Assert.Equal("DataImporterNotRunningException", error.GetType().Name);
            Assert.Equal(string.Format(Resource.DataImporter_ServiceNotRunning, DIConst.ServiceName), error.Message);
        }
    }
}
