/*
 * Static helpers used by both the importer's screens and its service code. The only state is one
 * lazily opened MySQL connection: callers reach it through MySqlConnectionInstance, and
 * ReOpenConnection replaces it. CSV input goes through LoadCsvFile, which parses the file and
 * drops case-insensitive duplicates; callers such as LoadReplaceValues then strip the header and
 * keep rows of the width they need. CanStartConfiguration compares the folder list of the
 * configuration to start with the folder lists of the running imports, and refuses overlapping
 * watches. The file and folder helpers log failures instead of throwing, and MoveFile reports them
 * as false; SaveCsvFile, StartService and CheckDBConnection let failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Windows;
using System.Xml;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DICommon.Resources;
using DICommon.DMS;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace DICommon.Helper
{
    public static class Utility
    {
        /// <summary>
        /// The connection is created and opened on first read of Value; if opening fails the error
        /// is only logged, so Value can be null or a closed connection, and the next read of
        /// MySqlConnectionInstance makes it again.
        /// </summary>
        static private Lazy<MySqlConnection> mySqlConnectionInstance = new Lazy<MySqlConnection>(() => OpenMysqlconnection());

        /// <summary>
        /// When the current value is null or not open, the Lazy is replaced and its Value is read
        /// again, which builds and opens a fresh connection. That fresh one can still be null or
        /// closed, because OpenMysqlconnection only logs a failure.
        /// </summary>
        public static MySqlConnection MySqlConnectionInstance
        {
            get
            {
                try
                {
                    // Reading Value here creates the connection on first use; a null connection
                    // also counts as not open.
                    if (mySqlConnectionInstance.Value?.State != ConnectionState.Open)
                    {
                        ReOpenConnection();
                    }

                    return mySqlConnectionInstance.Value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Closes the current connection if it is open, ignoring any error from closing. It then
        /// installs a new Lazy, so the next read of Value opens a new connection. Reading Value on
        /// a Lazy that has not yet run builds and opens a connection just for this check.
        /// </summary>
        public static void ReOpenConnection()
        {
            try
            {
                if (mySqlConnectionInstance?.Value?.State == ConnectionState.Open)
                {
                    mySqlConnectionInstance.Value.Close();
                }
            }
            catch (Exception)
            {
            }

            // Assigned after the close, so any read that follows gets a new Lazy that has not run
            // yet.
            mySqlConnectionInstance = new Lazy<MySqlConnection>(() => OpenMysqlconnection());
        }

        /// <summary>
        /// Builds the connection from the global DIConfig database settings, then opens it. On
        /// failure it logs and returns what was built: a closed connection if creation worked, or
        /// null if creation itself threw.
        /// </summary>
        private static MySqlConnection OpenMysqlconnection()
        {
            MySqlConnection mySqlConnection = null;

            try
            {
                mySqlConnection = DbAccess.MySqlConnection(DIConfig.DIConfigInstance.DbConfig, true);
                DbAccess.OpenConnection(mySqlConnection);
            }
            catch (Exception e)
            {
                LogManager.Error("Error opening MySQL connection", typeof(Utility), e);
            }

            return mySqlConnection;
        }

        /// <summary>
        /// Tests the given settings by opening and then closing one connection built by
        /// DbAccess.SqlConnection, separate from the shared MySQL connection. Any failure
        /// propagates to the caller.
        /// </summary>
        public static void CheckDBConnection(DbConfig dbConfig)
        {
            try
            {
                var cnn = DbAccess.SqlConnection(dbConfig, 4);
                DbAccess.OpenConnection(cnn);
                DbAccess.CloseConnection(cnn);
            }
            catch
            {
                throw;
            }
        }

        public static void SaveCsvFile(string path, int idFilingCategory, List<string> lines, string[] headerParts)
        {
            try
            {
                // The path is concatenated, not combined. So path "out/" with id 7 names "out/7"
                // plus CSV_FILE_EXTENSION, and a path without a trailing separator becomes part of
                // the file name.
                string csvPath = path + idFilingCategory + DIConst.CSV_FILE_EXTENSION;
                string header = string.Empty;

                StringBuilder sb = new StringBuilder();

                foreach (var part in headerParts)
                {
                    sb.Append(part + DIConst.CSV_COLUMNS_SEPARATOR);
                }

                // TrimEnd drops every trailing separator, so empty parts at the end of the header
                // disappear along with the last separator.
                header = sb.ToString().TrimEnd(DIConst.CSV_COLUMNS_SEPARATOR);

                // File.CreateText overwrites an existing file of that name.
                using (StreamWriter streamWriter = File.CreateText(csvPath))
                {
                    streamWriter.WriteLine(header);

                    foreach (var line in lines)
                    {
                        streamWriter.WriteLine(line);
                        // Flushing after each row pushes it to the file as it is written, not only
                        // when the writer is disposed.
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Error("Error saving CSV file " + path, typeof(Utility), e);
                // Logged and rethrown, so the caller still sees the original exception.
                throw;
            }
        }

        /// <summary>
        /// Drops the first row only when its fields equal header exactly, in the same order and
        /// with the same case. The same list is changed and returned, and an empty list throws
        /// because lines[0] is read without a check.
        /// </summary>
        public static List<string[]> RemoveFirstLineIfHeader(string[] header, List<string[]> lines)
        {
            if (lines[0].SequenceEqual(header))
            {
                // Remove matches the first equal element, which here is lines[0] itself.
                lines.Remove(lines[0]);
            }

            return lines;
        }

        /// <summary>
        /// True only when there are at least two entries and neither of the first two is null,
        /// empty or whitespace. ["1"," "] gives false, while ["1","2","x"] gives true.
        /// </summary>
        public static bool IsValidArrayOfIds(string[] ids)
        {
            bool isValid = true;

            if (ids.Length < 2 || string.IsNullOrWhiteSpace(ids[0]) || string.IsNullOrWhiteSpace(ids[1]))
                isValid = false;

            return isValid;
        }

        /// <summary>
        /// Reads each delimited record into a string array with TextFieldParser, then keeps only
        /// the first row of each group whose first two fields match ignoring case. Any failure, a
        /// missing file included, is wrapped in an exception whose message shows the path resolved
        /// against the base folder.
        /// </summary>
        public static List<string[]> LoadCsvFile(string path)
        {
            var lines = new List<string[]>();

            try
            {
                using (Microsoft.VisualBasic.FileIO.TextFieldParser parser =
                    new Microsoft.VisualBasic.FileIO.TextFieldParser(path))
                {
                    parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    // Only the column separator splits fields; TextFieldParser keeps its default
                    // handling of quoted fields.
                    parser.Delimiters = new string[] { DIConst.CSV_COLUMNS_SEPARATOR.ToString() };

                    while (!parser.EndOfData)
                    {
                        //Processing row
                        var row = parser.ReadFields();

                        lines.Add(row);
                    }
                }

                // Distinct keeps the first occurrence: of the rows a,x and A,y only a,x remains.
                lines = lines.Distinct(new EqualityComparer()).ToList();
            }
            catch (Exception ex)
            {
                // The original error is kept as the inner exception.
                throw new Exception(String.Format(Resource.DataImporter_InvalidConfiguration, GetFilePath(path)), ex);
            }

            return lines;
        }

        /// <summary>
        /// Removes every ..\ segment and joins the rest to the base folder, so ..\conf\ids.csv
        /// becomes BaseFolder\conf\ids.csv. An absolute path comes back unchanged from
        /// Path.Combine, and on error the input is returned as given.
        /// </summary>
        private static string GetFilePath(string filePath)
        {
            var resultPath = filePath;

            try
            {
                var newPath = filePath.Replace("..\\", "");
                resultPath = Path.Combine(DIConst.BaseFolder, newPath);
            }
            catch (Exception e)
            {
                LogManager.Error("Error while getting file's path", typeof(Utility), e);
            }

            return resultPath;
        }

        /// <summary>
        /// Copies rows into new arrays of at most three fields. On error it logs and returns the
        /// rows gathered so far.
        /// </summary>
        public static List<string[]> ValidateCsvFileContaining(List<string[]> lines)
        {
            var validLines = new List<string[]>();

            try
            {
                var ids = new Dictionary<string, string>();

                // Distinct without a comparer compares arrays by reference, so rows with equal
                // contents are all kept; only repeats of the same array object are dropped.
                foreach (string[] line in lines.Distinct())
                {

                    // Rows with exactly three fields keep all three; other rows of two fields or
                    // more are cut to their first two; a row with fewer is left out.
                    if (line.Length == 3)
                    {
                        validLines.Add(new string[] { line[0], line[1], line[2] });
                    }
                    else if (line.Length >= 2)
                    {
                        validLines.Add(new string[] { line[0], line[1] });
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Error("Error validating CSV file", typeof(Utility), e);
            }

            return validLines;
        }


        /// <summary>
        /// Clean the string to be used as a file name
        /// </summary>
        /// <param name="name">Input file name to clean up</param>
        /// <returns>The sanatized file name</returns>
        public static string ReplaceInvalidFileNameChars(string name, string replaceChar)
        {
            try
            {
                // Splits on each invalid file-name character and joins the pieces with
                // replaceChar. With "_", a:b*c becomes a_b_c, and two invalid characters side by
                // side give two replacements.
                if (string.IsNullOrEmpty(name))
                    return string.Empty;
                else
                    return String.Join(replaceChar, name.Split(Path.GetInvalidFileNameChars()));
            }

            catch (Exception e)
            {
                LogManager.Error($"Error while replace InvalidFileNameChars in : {name}", typeof(Utility), e);
                // On error the name is returned unchanged.
                return name;
            }
        }

        /// <summary>
        /// Linear search for a row whose first two fields match line ignoring case, the same test
        /// EqualityComparer.Equals uses. An exception inside the loop is logged and answered with
        /// false.
        /// </summary>
        private static bool IsExistant(List<string[]> distinctLine, string[] line)
        {
            bool exists = false;

            try
            {
                foreach (var existingLine in distinctLine)
                {
                    if (existingLine[0].ToUpper() == line[0].ToUpper() && existingLine[1].ToUpper() == line[1].ToUpper())
                    {
                        exists = true;
                        break;
                    }
                }

            }
            catch (Exception e)
            {
                LogManager.Error($"Error while checking if line ( {line[0]}, {line[1]} ) is duplicated", typeof(Utility), e);
                exists = false;
            }

            return exists;
        }

        /// <summary>
        /// True only for ConfigType.GENERIC, comparing the raw int against the enum's value.
        /// </summary>
        public static bool IsGenericConfiguration(int selectedType)
        {
            return selectedType.Equals((int)DataImporterDAO.DIEnum.ConfigType.GENERIC);
        }

        /// <summary>
        /// Starts the service named by DIConst.ServiceName unless it is already running; Start does
        /// not wait for the Running state. Any error is logged and rethrown as
        /// DataImporterNotRunningException, without the original as its inner exception. That
        /// includes a missing service, where IsServiceInstalled returns null and reading Status
        /// throws.
        /// </summary>
        public static void StartService()
        {
            var serviceName = DIConst.ServiceName;

            try
            {
                var myServiceReference = IsServiceInstalled(serviceName);

                if (myServiceReference.Status != ServiceControllerStatus.Running)
                {
                    myServiceReference.Start();
                }
            }
            catch (Exception e)
            {
                LogManager.Error($"An error occurred when starting service {serviceName}", typeof(Utility), e);
                throw new DataImporterNotRunningException(string.Format(DICommon.Resources.Resource.DataImporter_ServiceNotRunning, serviceName));
            }
        }

        static private void RestartService()
        {
            var serviceName = DIConst.ServiceName;

            var myServiceReference = IsServiceInstalled(serviceName);

            // A missing or stopped service stays as it is; only a running one is cycled.
            if (myServiceReference != null && myServiceReference.Status == ServiceControllerStatus.Running)
            {
                myServiceReference.Stop();
                // Start is issued only once the service has fully stopped. WaitForStatus without a
                // timeout blocks until each state is reached.
                myServiceReference.WaitForStatus(ServiceControllerStatus.Stopped);
                myServiceReference.Start();
                myServiceReference.WaitForStatus(ServiceControllerStatus.Running);
            }
        }


        /// <summary>
        /// With active imports present, it asks the user in a Yes/No box and restarts only on Yes;
        /// with none, it restarts at once. The restart blocks the caller until the service runs
        /// again.
        /// </summary>
        public static void RestartServiceAfterSaveConfig()
        {
            List<Tuple<int, int>> actifs = DbAccess.GetActifImports();
            if (actifs.Count > 0)
            {
                if (System.Windows.MessageBox.Show(Resource.DataImporterUI_AskStopRunningImports, Resource.DataImporterUI_MessageBoxTitleConfirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    RestartService();
                }
            }
            else
            {
                RestartService();
            }
        }


        /// <summary>
        /// Returns the controller, not a bool: the first service whose name matches ignoring case.
        /// It returns null when none matches or when listing the services throws.
        /// </summary>
        public static ServiceController IsServiceInstalled(string serviceName)
        {
            try
            {
                // Create the ServiceController and return it if the service exists.
                List<ServiceController> result = ServiceController.GetServices().Where(service => service.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase)).ToList();

                return result.Count > 0 ? result[0] : null;
            }
            // If an exception is thrown when creating the ServiceController, report that the service cannot be found.
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Puts the dashboard into its stopped state. The New and Start buttons are enabled with
        /// the continue-after-stop text, Stop is disabled, the timer is halted, both time-left
        /// fields show 00:00:00 and RestartImport is set. The import is then persisted, and its
        /// status and end date are recorded.
        /// </summary>
        public static void ResetUI(DashboardViewModel dashboardViewModel, bool resume)
        {
            dashboardViewModel.BtnNewImportEnable = true;
            dashboardViewModel.BtnStartImportEnable = true;
            dashboardViewModel.BtnStartImportTooltip = DICommon.Resources.Resource.DataImporterUI_ButtonContinueAfterStopTooltip;
            dashboardViewModel.BtnStartImportContent = DICommon.Resources.Resource.DataImporterUI_ButtonContinueAfterStopContent;
            dashboardViewModel.BtnStopImportTooltip = DICommon.Resources.Resource.DataImporterUI_ButtonStopTooltip;
            dashboardViewModel.BtnStopImportContent = DICommon.Resources.Resource.DataImporterUI_ButtonStopContent;
            dashboardViewModel.BtnStopImportEnable = false;

            dashboardViewModel.StopTimer();

            dashboardViewModel.ExtractTimeLeft = TimeSpan.Zero.ToString();
            dashboardViewModel.ImportTimeLeft = TimeSpan.Zero.ToString();

            dashboardViewModel.EndExtraction = false;
            dashboardViewModel.EndImport = false;
            dashboardViewModel.StopImport = false;
            dashboardViewModel.RestartImport = true;

            // Only the view model's serialization is skipped for ImportID 0; the status and
            // end-date writes below still run with that id.
            if (dashboardViewModel.ImportID != 0)
            {
                DIUtility.UpdateSerializedImport(dashboardViewModel.ImportID, dashboardViewModel);
            }
            // Resume writes status 3; otherwise the status becomes Canceled.
            if (resume) DbAccess.UpdateImportStatus(dashboardViewModel.ImportID, 3);
            else DbAccess.UpdateImportStatus(dashboardViewModel.ImportID, (int)DIEnum.ImportStatus.Canceled);

            DateTime endDate = DateTime.Now;
            // The end date is local time, formatted as a string with DIConst.DateFormat.
            DbAccess.UpdateImportEndDate(dashboardViewModel.ImportID, endDate.ToString(DIConst.DateFormat));
        }

        /// <summary>
        /// Builds an import with an empty name and no dates, tied to the configuration and using
        /// the name templates from the resources. It inserts the import through the shared
        /// connection, which may be reopened first, and returns that same object.
        /// </summary>
        public static DataImporterDAO.Import AddImport(Configuration configuration)
        {
            DataImporterDAO.Import import = new DataImporterDAO.Import
            {
                ImportName = string.Empty,
                ImportStartDate = null,
                ImportEndDate = null,
                Configuration = configuration,
                ImportNameFromTemplate = Resource.DataImporter_Dashboard_ImportNameFromTemplate,
                ImportNameToTemplate = Resource.DataImporter_Dashboard_ImportNameToTemplate
            };

            DbAccess.InsertImport(import, MySqlConnectionInstance);

            return import;
        }

        public static DataImporterDAO.Import GetLastImport(int configId)
        {
            // Sorts the newest start first and treats a missing start date as DateTime.MaxValue,
            // so an unstarted import is returned ahead of any started one. It returns null when
            // the configuration has no imports.
            return DbAccess.GetImportsByConfig(configId, MySqlConnectionInstance).OrderByDescending(i => i.ImportStartDate ?? DateTime.MaxValue).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Pairs every watched folder of configToStart with every folder of the other running
        /// imports, comparing paths ignoring case. For a shared folder it allows the start only
        /// when both extensions are set and differ: .xml with .pdf passes, while .xml with .xml, or
        /// .xml with null, blocks. A single clash is enough, since canStart is never set back to
        /// true. Any error, including a failed read of the running imports, gives false.
        /// </summary>
        static public bool CanStartConfiguration(Configuration configToStart)
        {
            bool canStart = true;
            try
            {
                List<FolderParams> foldersParamsListForImportToStart = FolderParamsListForImportToStart(configToStart);
                List<FolderParams> foldersParamsListForStartedImports = FolderParamsListForStartedImports(configToStart);
                foreach (FolderParams folderParamOfImportToStart in foldersParamsListForImportToStart)
                {
                    foreach (FolderParams folderParamOfStartedImports in foldersParamsListForStartedImports)
                    {
                        if (folderParamOfImportToStart.FolderPath.ToLower() == folderParamOfStartedImports.FolderPath.ToLower())
                        {
                            if (folderParamOfImportToStart.Extension == null && folderParamOfStartedImports.Extension == null)
                            {
                                canStart = false;
                                // continue moves on to the next running folder; the result already
                                // stays false.
                                continue;
                            }
                            // String == is case-sensitive, so .XML and .xml count as different
                            // extensions and do not clash.
                            if (folderParamOfImportToStart.Extension == folderParamOfStartedImports.Extension)
                            {
                                canStart = false;
                                continue;
                            }
                            if (folderParamOfImportToStart.Extension != folderParamOfStartedImports.Extension && !(folderParamOfImportToStart.Extension == null || folderParamOfStartedImports.Extension == null))
                            {
                                continue;
                            }
                            // Reached only when exactly one of the two extensions is null.
                            canStart = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occurred", typeof(Utility), ex);
                canStart = false;
            }
            return canStart;
        }

        /// <summary>
        /// GENERIC gives each shared folder with the config's single file extension.
        /// FOLDER_TO_QUEUE gives each sub-configuration's shared folder with no extension. Any
        /// other type gives an empty list. Errors are logged and the pairs gathered so far are
        /// returned.
        /// </summary>
        static private List<FolderParams> FolderParamsListForImportToStart(Configuration configToStart)
        {
            List<FolderParams> foldersParamsList = new List<FolderParams>();
            try
            {
                if (configToStart.ConfigType == (int)DataImporterDAO.DIEnum.ConfigType.GENERIC)
                {
                    if (configToStart.SerializedConfig == null)
                    {
                        // The deserialized object is stored on the passed configuration, so later
                        // reads reuse it.
                        configToStart.SerializedConfig = ObjectXMLSerializer<GenericConfig>.Deserialize(configToStart.ByteArrayConfig);
                    }
                    // The as cast yields null when SerializedConfig holds another type; the loop
                    // then throws, and the catch below logs it.
                    var tempConfig = configToStart.SerializedConfig as GenericConfig;
                    foreach (SharedFolder folder in tempConfig.SharedFolders)
                    {
                        foldersParamsList.Add(new FolderParams { Extension = tempConfig.FileExtension, FolderPath = folder.Value });
                    }
                }
                if (configToStart.ConfigType == (int)DataImporterDAO.DIEnum.ConfigType.FOLDER_TO_QUEUE)
                {
                    if (configToStart.SerializedConfig == null)
                    {
                        configToStart.SerializedConfig = ObjectXMLSerializer<FolderToQueueConfig>.Deserialize(configToStart.ByteArrayConfig);
                    }
                    var tempConfig = configToStart.SerializedConfig as FolderToQueueConfig;
                    foreach (var folderConfig in tempConfig.Configurations)
                    {
                        foldersParamsList.Add(new FolderParams { Extension = null, FolderPath = folderConfig.SharedFolder.Value });
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(Utility), ex);
            }
            return foldersParamsList;
        }

        /// <summary>
        /// Loads the configuration of each import with status 1 and collects folder pairs the same
        /// way as above. It skips imports of the same ConfigID, and skips configs whose
        /// SerializedConfig is not already of the expected type, because nothing is deserialized
        /// here.
        /// </summary>
        static private List<FolderParams> FolderParamsListForStartedImports(Configuration configToStart)
        {
            List<FolderParams> foldersParamsList = new List<FolderParams>();
            try
            {
                List<int> idsOfRunningImports = DbAccess.GetImportByStatus(1);
                foreach (var idRunningImport in idsOfRunningImports)
                {
                    Configuration config = DbAccess.GetConfigurationByImportID(idRunningImport);
                    if (config.ConfigType == (int)DataImporterDAO.DIEnum.ConfigType.GENERIC)
                    {
                        var tempConfig = config.SerializedConfig as GenericConfig;
                        if (tempConfig != null && config.ConfigID != configToStart.ConfigID)
                        {
                            foreach (SharedFolder folder in tempConfig.SharedFolders)
                            {
                                foldersParamsList.Add(new FolderParams { Extension = tempConfig.FileExtension, FolderPath = folder.Value });
                            }
                        }
                    }
                    if (config.ConfigType == (int)DataImporterDAO.DIEnum.ConfigType.FOLDER_TO_QUEUE)
                    {
                        var tempConfig = config.SerializedConfig as FolderToQueueConfig;
                        if (tempConfig != null && config.ConfigID != configToStart.ConfigID)
                        {
                            foreach (var folderConfig in tempConfig.Configurations)
                            {
                                foldersParamsList.Add(new FolderParams { Extension = null, FolderPath = folderConfig.SharedFolder.Value });
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(Utility), ex);
                // CanStartConfiguration blocks the start when the running imports can't be read.
                throw;
            }
            return foldersParamsList;
        }
        /// <summary>
        /// Query what to add to the identifier.Query to get complete metadata document to store in DMS.
        /// </summary>
        /// <param name="SelectedIdentifier">Identifier node selected</param>
        /// <param name="SelectedValue">Metadata node selected</param>
        public static string QueryMetadataValue(Node SelectedIdentifier, Node SelectedValue)
        {
            // The result stays empty when either node is null, on any error, when the identifier
            // has no query and the paths diverge, or when they diverge at position 0 or 1.
            var metadataValue = string.Empty;

            try
            {
                if (SelectedIdentifier != null && SelectedValue != null)
                {
                    // Path is treated in SelectedValue.Path because whe need to have an end which is not a literral value
                    var metadataChildPath = SelectedValue.Path;

                    if (metadataChildPath.Contains("@")) //case for node's attribute 
                    {
                        // Cuts the trailing /Text from the path: /r/@lang/en with Text en becomes
                        // /r/@lang. If Text is not found, Substring gets a negative length and
                        // throws, which is caught and gives an empty result.
                        metadataChildPath = metadataChildPath.Substring(0, metadataChildPath.LastIndexOf(SelectedValue.Text) - 1);
                    }

                    int index = -1;
                    // Finds the first position where both paths have a character and those
                    // characters differ. Positions past the end of the value path are not
                    // compared, so when one path is a prefix of the other, index stays -1.
                    for (int i = 0; i < SelectedIdentifier.Path.Length; i++)
                    {
                        if (metadataChildPath.Length > i && SelectedIdentifier.Path[i] != metadataChildPath[i])
                        {
                            index = i;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(SelectedIdentifier.Query) && index == -1)
                    {
                        // Identifier is directly here
                        metadataValue = metadataChildPath;
                    }
                    else if (!string.IsNullOrEmpty(SelectedIdentifier.Query))
                    {
                        // Steps back one place so the suffix starts one character before the
                        // divergence. For identifier /r/a/id and value /r/b/v, they diverge at 3,
                        // the suffix is taken from 2 as /b/v, and the result is Query + "//b/v".
                        index--;
                        if (index > 0)
                        {
                            string toAdd = metadataChildPath.Substring(index, metadataChildPath.Length - index);
                            metadataValue = SelectedIdentifier.Query + "/" + toAdd;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Error($"An error occurred when calculating queryMetadataValue", typeof(Utility), e);
            }

            return metadataValue;
        }

        /// <summary>
        /// Validate metadata imported, that a metadata imported
        /// in the file is the same metadata in the document
        /// </summary>
        /// <param name="SelectedValue">Selected metadata in the document</param>
        /// <param name="xpath">The xpath of the selected metadata in the xml file</param>
        /// <param name="xmlDocument">the imported xml file</param>
        /// <returns>True if the metadata is correctly imported, False if not</returns>
        public static bool Validate(Node SelectedValue, string xpath, XmlDocument xmlDocument)
        {
            try
            {
                // True only when xpath selects a node whose Value equals the selected text
                // exactly. An element's Value is null, so xpath must end on an attribute or a text
                // node to match. An invalid xpath throws inside SelectSingleNode and is logged as
                // false.
                if (!string.IsNullOrEmpty(xpath))
                {
                    XmlNode node = xmlDocument.SelectSingleNode(xpath);
                    if (node != null && node.Value == SelectedValue.Text)
                        return true;
                    return false;
                }
                return false;
            }
            catch (Exception e)
            {
                LogManager.Error($"An error occurred when validating {xpath}", typeof(Utility), e);
                return false;
            }
        }

        /// <summary>
        /// Delete an existing file from a path
        /// </summary>
        /// <param name="filePath"></param>
        public static void DeleteFile(string filePath)
        {
            try
            {
                // A missing file is only noted at debug level; other failures, such as denied
                // access, are logged and swallowed.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    LogManager.Debug($"File deleted : {filePath}", typeof(Utility));
                }
                else
                {
                    LogManager.Debug($"File to delete not exists : {filePath}", typeof(Utility));
                }
            }

            catch (Exception e)
            {
                LogManager.Error($"Error while deleting file : {filePath}", typeof(Utility), e);
            }
        }

        /// <summary>
        /// Delete an existing folder with its sub folder and files, from a path
        /// </summary>
        /// <param name="folderPath"></param>
        public static void DeleteFolder(string folderPath, Boolean recursive)
        {
            try
            {
                // A missing folder, or a non-empty one with recursive false, makes
                // Directory.Delete throw; that is logged and not reported.
                Directory.Delete(folderPath, recursive);
                LogManager.Debug($"Folder deleted : {folderPath}", typeof(Utility));
            }
            catch (Exception e)
            {
                LogManager.Error($"Error while deleting folder : {folderPath}", typeof(Utility), e);
            }
        }

        /// <summary>
        /// Copy an existing file to a new path and create the directory if it does not exist
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <param name="destinationFilePath"></param>
        public static void CopyFile(string sourceFilePath, string destinationFilePath)
        {
            try
            {
                // The destination folder is created first, and overwrite true replaces an existing
                // target. Failures are logged only, so the caller cannot tell whether the copy
                // happened.
                var destinationDirectory = Path.GetDirectoryName(destinationFilePath);

                if (!Directory.Exists(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }

                File.Copy(sourceFilePath, destinationFilePath, true);
                LogManager.Debug($"File copied : {sourceFilePath} to {destinationFilePath}", typeof(Utility));
            }
            catch (Exception e)
            {
                LogManager.Error($"Error while copying file : {sourceFilePath} to {destinationFilePath}", typeof(Utility), e);
            }
        }

        /// <summary>
        /// Delete files in a folder
        /// </summary>
        /// <param name="folderPath"></param>
        public static void ClearFolder(string folderPath)
        {
            try
            {
                // Only top-level files are removed, and subfolders stay. The first delete that
                // fails ends the loop and leaves the later files in place.
                foreach (string f in Directory.GetFiles(folderPath)) File.Delete(f);
            }

            catch (Exception e)
            {
                LogManager.Error($"Error while clearing folder : {folderPath}", typeof(Utility), e);
            }
        }

        public static bool MoveFile(string sourceFilePath, string destinationFilePath)
        {
            try
            {
                var destinationDirectory = Path.GetDirectoryName(destinationFilePath);

                if (!Directory.Exists(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }

                // Unlike CopyFile, this does not overwrite: an existing destination makes
                // File.Move throw, and the method returns false.
                File.Move(sourceFilePath, destinationFilePath);
                LogManager.Debug($"File moved : {sourceFilePath} to {destinationFilePath}", typeof(Utility));
                return true;
            }

            catch (Exception e)
            {
                LogManager.Error($"Error while moving file : {sourceFilePath} to {destinationFilePath}", typeof(Utility), e);
                return false;
            }
        }

        public static bool IsFileValid(string path)
        {
            try
            {
                // FileShare.None succeeds only if no other handle is open. Any failure, a missing
                // file included, is logged as in use and returns false.
                using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // dispose stream
                    stream.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                LogManager.Error($"File is used by another process : {path}", typeof(Utility), e);
                return false;
            }
        }

        /// <summary>
        /// Get list of "ReplaceValue"
        /// </summary>
        /// <returns>List of "ReplaceValue"</returns>
        public static List<Tuple<string, string>> LoadReplaceValues()
        {

            var replaceValues = new List<Tuple<string, string>>();

            try
            {
                // A missing file gives an empty list without any error.
                if (File.Exists(DIConst.CSV_METADATA_REPLACE_VALUE_PATH))
                {
                    LogManager.Info($"Loading Values ReplaceValues from {DIConst.CSV_METADATA_REPLACE_VALUE_PATH}", typeof(Utility));

                    var lines = LoadCsvFile(DIConst.CSV_METADATA_REPLACE_VALUE_PATH);
                    if (lines != null && lines.Count > 0)
                    {
                        // LoadCsvFile has already dropped rows whose first two fields repeat
                        // ignoring case. This Distinct compares arrays by reference, so it removes
                        // nothing more.
                        lines = RemoveFirstLineIfHeader(DIConst.CSV_METADATA_REPLACE_VALUE_HEADER, lines).Distinct().ToList();
                        foreach (string[] line in lines)
                        {
                            // Rows with any other number of fields are skipped silently.
                            if (line.Length == 2)
                            {
                                replaceValues.Add(new Tuple<string, string>(line[0], line[1]));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Error($"Error loading Values ReplaceValues from {DIConst.CSV_METADATA_REPLACE_VALUE_PATH}", typeof(Utility), e);
            }

            return replaceValues;
        }

        /// <summary>
        /// Sorts the caller's array in place. In ordinal order the first and last keys share only
        /// what all keys share. /a/bc and /a/bd/e share /a/b, cut back to the last slash gives /a.
        /// An empty array or a shared start without a slash throws.
        /// </summary>
        public static string GetCommonStartingXPath(string[] keys)
        {
            // Sort the array in ordinal order, so that the first and last elements
            // differ the earliest.
            Array.Sort(keys, StringComparer.Ordinal);
            // Get the first and last strings
            string first = keys[0];
            // With a single key, first and last are the same, so the common part is the whole key
            // and /a/b/c gives /a/b.
            string last = keys[keys.Length - 1];
            // Now, find how many characters they have in common, starting from the beginning
            int len = first.Length;
            int i = 0;
            // last sorts after first, so it cannot end while it still matches first.
            while (i < len && first[i] == last[i])
            {
                i++;
            }
            // Get the common substring
            var commonString = first.Substring(0, i);
            // A common start that ends on a slash loses that slash: /a/b and /a/c share /a/, which
            // gives /a.
            return commonString.Substring(0, commonString.LastIndexOf('/'));
        }

        /// <summary>
        /// Marks the document as ERROR for the import, then stores the message, both through the
        /// caller's connection. A failure is only logged, so if the second call fails the status
        /// stays set without its message.
        /// </summary>
        public static void AddDocumentError(int docId, string errMessage, int importID, MySqlConnection MysqlConnection)
        {
            try
            {
                DbAccess.UpdateDocument(docId, (int)DIEnum.DocumentStatus.ERROR, importID, MysqlConnection); //Statut enum
                DbAccess.InsertErrorMessage(docId, errMessage, MysqlConnection);
            }
            catch (Exception e)
            {
                LogManager.Error($"Error adding error for document {docId}", typeof(Utility), e);
            }
        }

    }
}
