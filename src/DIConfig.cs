/*
 * Holds the main importer settings, read from and written to the XML file at DIConst.ConfigFile,
 * and shares them process-wide through the lazily loaded DIConfigInstance. Load deserializes a new
 * object, fills defaults for zero or empty values, and rejects a MaxVersionsNumber of 0. Save
 * writes the file, replaces the cached instance so the next read reloads it, and then restarts the
 * service through Utility. IsPortalConnectionValid reads the shared instance, briefly lowers its
 * portal timeout for an API key check, and then restores it.
 */
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DICommon.Helper;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DICommon
{
    public partial class DIConfig : Configurations
    {
        #region properties
        public string ProductName { get; set; } = DIConst.ProductNameOpenBee;
        public PortalConfig PortalConfig { get; set; }
        public ProxyConfig ProxyConfig { get; set; }
        public DbConfig DbConfig { get; set; }
        /// <summary>
        /// The default of -1 passes Load's check, while an explicit 0 in the file is rejected
        /// there.
        /// </summary>
        public int MaxVersionsNumber { get; set; } = -1;
        public int MaxDIMessages { get; set; } = DIConst.MaxDIMessages;
        public int MaxParallelTasks { get; set; }
        public string UICulture { get; set; }
        public List<string> IgnoreFileMatchRegex { get; set; }
        public string HeaderRegex { get; set; } = DIConst.HeaderRegex;
        public int NbDaysKeepDocs { get; set; } = DIConst.DefaultNbDaysKeepDocs;
        /// <summary>
        /// Both sleep values are in seconds.
        /// </summary>
        public int NbSecSleepBetweenEachImport { get; set; } = 2;
        public int NbSecSleepBetweenEachImportError { get; set; } = 10;
        #endregion

        #region cst
        /// <summary>
        /// Load substitutes this when MaxParallelTasks is 0, which includes a file that omits the
        /// element.
        /// </summary>
        private const int DefaultMaxParallelTasks = 1;
        #endregion


        #region public static instance
        /// <summary>
        /// Loads lazily on first access; a load failure is cached by Lazy, so every later access
        /// rethrows until ReLoadConfiguration or an assignment replaces the instance.
        /// </summary>
        private static Lazy<DIConfig> diConfigInstance = new Lazy<DIConfig>(() => { return new DIConfig().Load(); });
        /// <summary>
        /// Returns null instead of throwing when the configuration file cannot be loaded, so
        /// callers must null-check. Assigning it makes the next read return the assigned object.
        /// </summary>
        public static DIConfig DIConfigInstance
        {
            // Any load error is swallowed here, so a broken file yields null on every read until
            // the instance is replaced.
            get
            {
                try
                {
                    return diConfigInstance.Value;
                }
                catch (Exception)
                {
                    return null;
                }

            }
            set
            {
                // The assigned object is wrapped in a new Lazy, which also clears any cached load
                // failure.
                diConfigInstance = new Lazy<DIConfig>(() => value);
            }
        }
        #endregion

        #region methods
        public void Save()
        {
            try
            {
                // The flag is switched off only while serializing, and the finally block switches
                // it back on even when writing fails.
                if (PortalConfig != null)
                {
                    PortalConfig.GetAPIKeyDecrypted = false;
                }
                ObjectXMLSerializer<DIConfig>.Save(this, DIConst.ConfigFile);
                // The reload comes after the write so the new Lazy reads the file just saved, not
                // the old one.
                ReLoadConfiguration();
                DICommon.Helper.Utility.RestartServiceAfterSaveConfig();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (PortalConfig != null)
                {
                    PortalConfig.GetAPIKeyDecrypted = true;
                }
            }

        }

        /// <summary>
        /// Returns a newly deserialized object and leaves this instance unchanged, so it acts like
        /// a factory.
        /// </summary>
        public DIConfig Load()
        {
            Exception eRaised = null;
            DIConfig dIConfig = null;
            try
            {
                LogManager.Debug($"Start Loading DIConfig {DIConst.ConfigFile}", typeof(DIConfig));
                dIConfig = ObjectXMLSerializer<DIConfig>.Load(DIConst.ConfigFile);
                // A value of 0 is treated as unset, so a missing element becomes 1 parallel task.
                if (dIConfig.MaxParallelTasks == 0)
                {
                    dIConfig.MaxParallelTasks = DefaultMaxParallelTasks;
                }
                if (dIConfig.PortalConfig != null && dIConfig.PortalConfig.Timeout == 0)
                {
                    // A timeout of 0 is treated as unset and becomes 100000.
                    dIConfig.PortalConfig.Timeout = 100000;
                }
                // When the list is empty, one pattern is added that matches names starting with
                // '.' or '~'. If the list is null, the exception here is reported as the generic
                // invalid-configuration error.
                if (dIConfig.IgnoreFileMatchRegex.Count == 0)
                {
                    dIConfig.IgnoreFileMatchRegex.Add(@"^(\.|\~)");
                }

                // Setting eRaised before throwing lets the catch rethrow this specific message
                // instead of replacing it with the generic one.
                if (dIConfig.MaxVersionsNumber == 0)
                {
                    eRaised = new Exception(DICommon.Resources.Resource.DataImporter_MaxVersionsNumberError);
                    throw eRaised;
                }
                // Values above the constant are capped. For example, if the cap is 500, a
                // configured 800 becomes 500.
                if (dIConfig.MaxDIMessages > DIConst.MaxDIMessages)
                {
                    LogManager.Debug(string.Format("Maximum value for MaxDIMessages is {0}", DIConst.MaxDIMessages), typeof(DIConfig));
                    dIConfig.MaxDIMessages = DIConst.MaxDIMessages;
                }
                LogManager.Debug($"End loading DIConfig {DIConst.ConfigFile}", typeof(DIConfig));
            }
            catch (Exception exc)
            {
                LogManager.Error($"Error loading configuration {DIConst.ConfigFile}", typeof(DIConfig), exc);
                // Deserialization and other unexpected errors lose their original exception and
                // become one message that names the file.
                if (eRaised == null)
                {
                    throw new Exception(string.Format(DICommon.Resources.Resource.DataImporter_InvalidConfiguration, DIConst.ConfigFile));
                }
                else
                {
                    throw;
                }

            }
            return dIConfig;
        }

        private static void ReLoadConfiguration()
        {
            // The new Lazy reloads from disk on next access, and the connection is reopened so it
            // uses the new database settings.
            diConfigInstance = new Lazy<DIConfig>(() => { return new DIConfig().Load(); });
            Utility.ReOpenConnection();
        }

        /// <summary>
        /// Validate if the portalConfig credentials is OK
        /// </summary>
        /// <returns></returns>
        public static bool IsPortalConnectionValid()
        {
            // The result is true only if ValidateApiKey returns without throwing, and any
            // exception gives false.
            bool valid = false;
            int PortalTimeout = 20000;
            try
            {
                if (DIConfigInstance != null && DIConfigInstance.PortalConfig != null)
                {
                    PortalTimeout = DIConfigInstance.PortalConfig.Timeout;
                    //Assigns new PortalTimeout
                    DIConfigInstance.PortalConfig.Timeout = 5000;
                    // The 5000 timeout set just above applies to this validation call, and the
                    // finally block restores the original value afterwards.
                    DMS.DMSHelper.ValidateApiKey(DIConfigInstance);
                    valid = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (DIConfigInstance != null && DIConfigInstance.PortalConfig != null)
                {
                    DIConfigInstance.PortalConfig.Timeout = PortalTimeout;
                }
            }
            return valid;
        }
        #endregion
    }
}
