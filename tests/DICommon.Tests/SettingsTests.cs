using System;
using System.IO;
using System.Threading;
using DataImporterDAO;
using Xunit;

namespace DICommon.Tests
{
    public class SettingsTests
    {
        private const string Settings = @"<?xml version=""1.0"" encoding=""utf-8""?>
<DIConfig xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <PortalConfig><Address>127.0.0.1</Address><Port>8080</Port><Timeout>0</Timeout></PortalConfig>
  <MaxVersionsNumber>{0}</MaxVersionsNumber>
  <MaxDIMessages>80</MaxDIMessages>
  <IgnoreFileMatchRegex />
</DIConfig>";

        [Fact]
        public void Load_AppliesDefaultsAndCapsMessages()
        {
            TestEnvironment.UseSettings();
            TestEnvironment.WriteSettingsFile(string.Format(Settings, 3));

            DIConfig loaded = new DIConfig().Load();

            Assert.Equal(1, loaded.MaxParallelTasks);
            Assert.Equal(100000, loaded.PortalConfig.Timeout);
            Assert.Equal(new[] { @"^(\.|\~)" }, loaded.IgnoreFileMatchRegex);
            Assert.Equal(50, loaded.MaxDIMessages);
            Assert.Equal(3, loaded.MaxVersionsNumber);
            Assert.Equal(7, loaded.NbDaysKeepDocs);
        }
    }
}
