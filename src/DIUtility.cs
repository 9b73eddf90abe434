/*
 * Static helpers shared by the importer: SHA-256 file checksums with optional credentialed access
 * to remote folders, log4net and thread culture setup, resource message lookup, a check that
 * installs the Windows queuing component, CSV and JSON conversion to XmlDocument, CSV export by
 * reflection, and pruning of processed files. Each import's state lives in one JSON file named
 * after its id; UpdateSerializedImport writes the model plus an end marker and GetSerializedImport
 * rereads until that marker is present, both under one static lock. Fixed paths come from DIConst
 * and runtime settings from DIConfig.DIConfigInstance.
 */
using DataImporterDAO;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using DICommon.Helper;
using OpenBeeApi.Common;
using DICommon.Resources;

namespace DICommon
{
    public static class DIUtility
    {
        /// <summary>
        /// Win32 imports used by CheckForMsmq to test whether the queuing runtime library can be
        /// loaded and to release it right away.
        /// </summary>
        [DllImport("kernel32")]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Streams the whole file through SHA-256 and returns the 32-byte digest as 64 lowercase
        /// hex characters. A missing file throws before the try block, so it is not logged here;
        /// any read or hash failure is logged with the path and rethrown as a generic resource
        /// message that does not carry the original exception.
        /// </summary>
        private static string GetSHA256HashFromFile(string filePath)
        {
            if (!File.Exists(filePath))
                throw new Exception(string.Format("{0} {1}", Resource.DataImporter_FileNotFoundError, filePath));

            var result = string.Empty;
            try
            {
                using (var sha256 = SHA256Managed.Create())
                {
                    using (Stream fileStream = File.OpenRead(filePath))
                    {
                        var hashValue = sha256.ComputeHash(fileStream);
                        // Convert to hex
                        var formattedHashValue = new StringBuilder();
                        for (int i = 0; i < hashValue.Length; i++)
                            formattedHashValue.Append(hashValue[i].ToString("x2").ToLower());

                        result = formattedHashValue.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting SHAR256 for file " + filePath, typeof(DIUtility), ex);
                throw new Exception(Resource.DataImporter_CalculateSHA256Error);
            }
            return result;
        }

        /// <summary>
        /// Returns the file's SHA-256 hex string. For a remote folder the hash is computed inside
        /// the using block, after a credentialed connection to the file's directory succeeds; a
        /// failed connection throws with the folder path. remoteFolderParams is read only in the
        /// remote branch, so it may be null for local files but not for remote ones.
        /// </summary>
        public static string CalculateChecksum(bool useRemoteFolder, string documentPath, RemoteFolderParams remoteFolderParams)
        {
            String documentSHA256 = string.Empty;
            // If the watched folder is a remote folder the UNC access muste be done for the file path
            if (useRemoteFolder)
            {
                using (var uncAccess = new UNCAccessWithCredentials())
                {
                    // Credentials are applied to the containing folder, not the file: for
                    // \\srv\share\in\a.pdf the connection targets \\srv\share\in.
                    var remoteFolderPath = Path.GetDirectoryName(documentPath);
                    LogManager.Debug("Calculate checksum for remote file " + documentPath, typeof(DIUtility));
                    if (uncAccess.NetUseWithCredentials(remoteFolderPath, remoteFolderParams.Login, remoteFolderParams.Domain, remoteFolderParams.Password))
                    {
                        // Calculate the SHA256 
                        documentSHA256 = GetSHA256HashFromFile(documentPath);
                    }
                    else
                    {
                        throw new Exception(string.Format(Resource.DataImporter_RemoteFolderAccessError, remoteFolderPath));
                    }
                }
            }
            else
            {
                LogManager.Debug("Calculate checksum for local file " + documentPath, typeof(DIUtility));
                // The document is on the local folder
                // Calculate the SHA256 
                documentSHA256 = GetSHA256HashFromFile(documentPath);
            }
            return documentSHA256;
        }        

        /// <summary>
        /// Publishes the binaries folder as the log4net global property BINFOLDER before loading
        /// configuration, so settings read from the file can refer to it. The settings always come
        /// from DataImporterUI.exe.config in the binaries folder, whichever process calls this, and
        /// ConfigureAndWatch reloads them when that file changes.
        /// </summary>
        public static void InitLog4net()
        {
            log4net.GlobalContext.Properties["BINFOLDER"] = DIConst.BinFolder;
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(DIConst.BinFolder + @"\DataImporterUI.exe.config"));
        }

        /// <summary>
        /// This method is used to return the translated message for the given key
        /// or return oragin message if the translated message is not exested 
        /// </summary>
        /// <param name="originalMessage"></param>
        /// <returns></returns>
        public static string GetMessage(string originalMessage)
        {
            // A key with no entry or an empty entry, and any lookup error, falls back to the key
            // itself; a null key makes GetString throw, so the catch logs it and returns null.
            try
            {
                string msg = Resource.ResourceManager.GetString(originalMessage);
                if (string.IsNullOrEmpty(msg))
                {
                    return originalMessage;
                }
                else
                {
                    return msg;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, typeof(DIUtility), ex);
                return originalMessage;
            }           
        }

        /// <summary>
        /// Check if the computer has all the necessary installation for the solution
        /// </summary>
        public static void CheckForMsmq()
        {
            // A successful load only proves presence: the handle is freed at once and nothing else
            // happens. Otherwise an installer is started and awaited, which blocks the caller
            // until it exits. Every failure is logged and swallowed, so callers cannot tell
            // whether the component got installed.
            try
            {
                bool mqrtExist;
                try
                {
                    //If the appropriate .dll doesn't exist, we need to install msmq
                    var hModule = LoadLibrary("Mqrt.dll");
                    if ((hModule == IntPtr.Zero) || (hModule.ToInt64() == 0))
                    {
                        mqrtExist = false;
                    }
                    else
                    {
                        mqrtExist = true;
                        FreeLibrary(hModule);
                    }
                }
                catch
                {
                    mqrtExist = false;
                }

                if (!mqrtExist)
                {
                    // Major version below 6 selects the sysocmgr route driven by an answer file; 6
                    // and above uses ocsetup with component names.
                    if (Environment.OSVersion.Version.Major < 6)
                    {
                        // The answer file goes into the system folder; if it cannot be written
                        // there, the outer catch logs the error and no installer runs.
                        var answerFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System),
                            "MSMQAnswer.ans");
                        using (StreamWriter writer = new StreamWriter(answerFile))
                        {
                            writer.WriteLine("[Version]");
                            writer.WriteLine("Signature = \"$Windows NT$\"");
                            writer.WriteLine();
                            writer.WriteLine("[Global]");
                            writer.WriteLine("FreshMode = Custom");
                            writer.WriteLine("MaintenanceMode = RemoveAll");
                            writer.WriteLine("UpgradeMode = UpgradeOnly");
                            writer.WriteLine();
                            writer.WriteLine("[Components]");
                            writer.WriteLine("msmq_Core = ON");
                            writer.WriteLine("msmq_LocalStorage = ON");
                        }
                        using (Process process = new Process())
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo("sysocmgr.exe",
                                "/i:sysoc.inf /u:\"" + answerFile + "\"");

                            process.StartInfo = startInfo;
                            process.Start();
                            process.WaitForExit();
                        }
                    }
                    else
                    {
                        // The two ocsetup runs have separate try blocks, so a failure starting the
                        // first still lets the second run.
                        try
                        {
                            using (Process process = new Process())
                            {
                                ProcessStartInfo StartInfo = new ProcessStartInfo("ocsetup.exe", "MSMQ-Container;MSMQ-Server /passive");
                                process.StartInfo = StartInfo;
                                process.Start();
                                process.WaitForExit();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Error("", typeof(DIUtility), ex);
                        }
                        try
                        {
                            using (Process process = new Process())
                            {

                                ProcessStartInfo StartInfo = new ProcessStartInfo("ocsetup.exe", "MSMQ-Server; /Passive");
                                process.StartInfo = StartInfo;
                                process.Start();
                                process.WaitForExit();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Error("", typeof(DIUtility), ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(DIUtility), ex);
            }
        }

        /// <summary>
        /// Maps the first two letters of the installed UI culture to the localized name of the
        /// all-users group, e.g. "de-DE" gives "de" and "Jeder". Italian uses "Everyone" and any
        /// unlisted language falls back to the French name. A culture name shorter than two
        /// characters makes Substring throw, and the catch rethrows it.
        /// </summary>
        public static string GetEveryOneGroupName()
        {
            string groupName = string.Empty;
            try
            {
                var cultureName = GetOSCultureName().Substring(0, 2).ToLower();
                switch (cultureName)
                {
                    case "fr":
                        {
                            groupName = "Tout le monde";
                            break;
                        }
                    case "de":
                        {
                            groupName = "Jeder";
                            break;
                        }
                    case "en":
                        {
                            groupName = "Everyone";
                            break;
                        }
                    case "it":
                        {
                            groupName = "Everyone";
                            break;
                        }
                    case "es":
                        {
                            groupName = "Todos";
                            break;
                        }
                    default:
                        {
                            groupName = "Tout le monde";
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return groupName;
        }

        /// <summary>
        /// Reads the culture the OS was installed with, which does not change when SetLanguage sets
        /// the thread cultures; any exception is rethrown.
        /// </summary>
        public static string GetOSCultureName()
        {
            string culture = "fr-FR";
            try
            {
                culture = CultureInfo.InstalledUICulture.Name;
            }
            catch (Exception)
            {
                throw;
            }
            return culture;
        }

        /// <summary>
        /// Get the file content in bytes
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static byte[] FileDataToByte(string fileName)
        {
            // Unlike File.ReadAllBytes, this decodes the file as text, honoring a byte order mark,
            // and re-encodes it as UTF-8 without one, so a UTF-16 file comes back as UTF-8 bytes.
            byte[] fileData = null;
            try
            {
                string script = File.ReadAllText(fileName);
                fileData = Encoding.UTF8.GetBytes(script);
            }
            catch (Exception)
            {
                throw;
            }
            return fileData;
        }

        /// <summary>
        /// True only when the path is non-empty and the file parses as XML; a missing file,
        /// malformed content or any other load error is logged and gives false, while a null or
        /// empty path gives false without logging.
        /// </summary>
        public static bool IsValidXMLFile(string xmlFilePath)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(xmlFilePath))
                {
                    XDocument.Load(xmlFilePath);

                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error parsing XML file", typeof(DIUtility), ex);
            }

            return result;
        }

		/// <summary>
		/// Shared by GetSerializedImport and UpdateSerializedImport so that, within this process, a
		/// read never overlaps a write of an import's JSON file.
		/// </summary>
		static readonly object lockImportDataFile = new object();

        /// <summary>
        /// Returns the stored state of an import, a new model holding only ImportID when no file
        /// exists yet, or null for id 0. The file is opened with FileShare.ReadWrite and accepted
        /// only once its text ends with the end marker that UpdateSerializedImport appends; a read
        /// without it is treated as a write still in progress and retried at once, up to
        /// DIConst.MaxTryTimesReadFile times. If the marker never appears, or reading or
        /// deserializing fails, the result is null.
        /// </summary>
        public static DashboardViewModel GetSerializedImport(int importId)
        {
            DashboardViewModel serializableImport = null;
            try
            {
                lock (lockImportDataFile)
                {
                    LogManager.Debug($"Start GetSerializedImport for import id:{importId}" +
                        $"ProcessName : {Process.GetCurrentProcess()?.ProcessName}", typeof(DbAccess));
                    if (importId != 0)
                    {
                        string path = Path.Combine(DIConst.ImportsDataFolder, $"{importId}{DIConst.jsonExtension}");
                        if (File.Exists(path))
                        {
                            var foundEOF = false;
                            var tries = 1;
                            // Trace: a complete first read leaves tries at 2 and breaks without
                            // logging; one incomplete read followed by a complete one logs success
                            // from try 2; 100 incomplete reads push tries to 101 and end the loop
                            // with a null result.
                            do
                            {
                                using (FileStream stream = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    var serializedImport = reader.ReadToEnd();
                                    if (serializedImport.EndsWith(DIConst.EndOfFile))
                                    {
                                        // Strips the trailing marker before deserializing, e.g.
                                        // {"ImportID":5}#EOF becomes {"ImportID":5}.
                                        serializedImport = serializedImport.Remove(serializedImport.LastIndexOf(DIConst.EndOfFile), DIConst.EndOfFile.Length);
                                        serializableImport = JsonConvert.DeserializeObject<DashboardViewModel>(serializedImport);
                                        foundEOF = true;

                                        //La mise à jour a été lue au moins une 2ème fois (car l'import a déjà tourné une fois)
                                        if (tries > 1)
                                            LogManager.Debug($"GetSerializedImport for import id: {importId} success from : {tries} Try", typeof(DIUtility));
                                    }
                                }
                                tries += 1;
                                if (foundEOF)
                                    break;
                            }
                            while (tries <= DIConst.MaxTryTimesReadFile);
                        }
                        else
                        {
                            serializableImport = new DashboardViewModel();
                            serializableImport.ImportID = importId;
                        }
                    }

                    LogManager.Debug($"End GetSerializedImport for import id:{importId}", typeof(DIUtility));
                }
            }
            catch (Exception ex)
            {
                LogManager.Error($"Error GetSerializedImport for import id:{importId}", typeof(DIUtility), ex);
            }
            return serializableImport;
        }

        /// <summary>
        /// Overwrites the import's JSON file with the serialized model followed by the end marker,
        /// retrying at once on any write error up to DIConst.MaxTryTimesReadFile attempts and
        /// recreating the folder if needed before each one. Because the marker ends the same text,
        /// a concurrent GetSerializedImport that sees partial content lacks the marker and rereads.
        /// Failures are logged, never thrown, so the caller cannot tell whether the state was
        /// saved.
        /// </summary>
        public static void UpdateSerializedImport(int importID, DashboardViewModel serializableImport)     
        {
            try
            {
                lock (lockImportDataFile)
                {
                    LogManager.Debug("Start updating Serialized Import for import id: " + importID, typeof(DIUtility));

                    string serializedImport = JsonConvert.SerializeObject(serializableImport);
                    serializedImport += DIConst.EndOfFile;
                    bool success = false;
                    int tries = 1;
                    Exception lastEx = null;
                    do
                    {
                        try
                        {
                            //make sure the directory exists
                            if (!Directory.Exists(DIConst.ImportsDataFolder))
                                Directory.CreateDirectory(DIConst.ImportsDataFolder);

                            File.WriteAllText(Path.Combine(DIConst.ImportsDataFolder, $"{importID}{DIConst.jsonExtension}"), serializedImport);
                            success = true;
                            if (tries > 1)
                                LogManager.Debug($"UpdateSerializedImport for import id: {importID} success from : {tries} Try", typeof(DIUtility));
                        }
                        catch (Exception ex)
                        {
                            lastEx = ex;
                            // tries grows only on failure, so after 100 failed writes it reaches
                            // 101 and the loop ends.
                            tries += 1;
                        }
                    } while (success == false && tries <= DIConst.MaxTryTimesReadFile);
                    // MaxTryTimesReadFile is 100, so lets log if this really happens
                    if(tries >= DIConst.MaxTryTimesReadFile)
                    {
                        LogManager.Error("Nb max tries exceeded updating Serialized Import for import id: " + importID, typeof(DIUtility), lastEx);
                    }

                    LogManager.Debug("End updating Serialized Import for import id: " + importID, typeof(DIUtility));
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating Serialized Import for import id: " + importID, typeof(DIUtility), ex);
            }
        }

        /// <summary>
        /// Quotes each value after deleting every semicolon, double quote and line feed inside it,
        /// then joins with a semicolon; e.g. a;b and say "hi" give "ab";"say hi". Values must be
        /// non-null; ExportListToCsv substitutes empty strings for nulls.
        /// </summary>
        private static string FormatForCsv(IEnumerable<string> values)
        {
            var separator = DIConst.Default_SEPARATOR;
            var qualifier = "\"";
            var result = new List<string>();
            foreach (var value in values)
            {
                result.Add(string.Format("{0}{1}{0}",
                    qualifier,
                    value.Replace(separator,string.Empty)
                    .Replace(qualifier, string.Empty)
                    .Replace("\n",string.Empty)));
            }
            return string.Join(separator, result);
        }

        /// <summary>
        /// Appends to folderPath + fileName by plain concatenation, so folderPath needs a trailing
        /// separator. Because the writer appends, a header row is written whenever writeHeaders is
        /// true, even into a file that already holds rows. Returns fileName as passed, not the full
        /// path; errors are logged and rethrown.
        /// </summary>
        public static string ExportListToCsv<T>(IEnumerable<T> list, string folderPath, string fileName, bool writeHeaders)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                using (var sw = new StreamWriter(folderPath + fileName, true))
                {
                    // Rows and headers list public fields followed by properties.
                    var fields = typeof(T).GetFields();
                    var properties = typeof(T).GetProperties();
                    if (writeHeaders)
                    {
                        var titles = FormatForCsv(fields.Select(x => x.Name).Concat(properties.Select(x => x.Name)));
                        sw.WriteLine(titles);
                    }

                    foreach (var o in list)
                    {
                        var values = fields.Select(x => (x.GetValue(o) ?? string.Empty).ToString())
                            .Concat(properties.Select(p => (p.GetValue(o, null) ?? string.Empty).ToString()));

                        sw.WriteLine(FormatForCsv(values));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error exporting historic data to CSV file " + folderPath, typeof(DIUtility), ex);
                throw;
            }
            return fileName;
        }

        /// <summary>
        /// Set the current application langage
        /// </summary>
        public static void SetLanguage()
        {
            // Applies the configured UICulture to the calling thread's formatting and UI cultures
            // only; other threads keep theirs. An unknown culture name is logged and leaves the
            // thread unchanged.
            try
            {
                LogManager.Debug("Start setting application language", typeof(DIUtility));
                var culture = new CultureInfo(DIConfig.DIConfigInstance.UICulture);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                LogManager.Debug("End setting application language", typeof(DIUtility));
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occurred while setting application language", typeof(DIUtility), ex);
            }
        }

        /// <summary>
        /// Copies each of the three live files from the default configuration folder when it is
        /// missing: the main config, the filing category mapping and the metadata replace values.
        /// Existing files are not copied over. A failed copy is logged and the checks after it are
        /// skipped.
        /// </summary>
        public static void CheckConfigurationFiles()
        {
            try
            {
                if (!File.Exists(DIConst.ConfigFile))
                {
                    Utility.CopyFile(DIConst.DefaultConfigFile, DIConst.ConfigFile);
                }
                if (!File.Exists(DIConst.CSV_MAPPING_FILING_CATEGORIES_PATH))
                {
                    Utility.CopyFile(DIConst.DEFAULT_CSV_MAPPING_FILING_CATEGORIES_PATH, DIConst.CSV_MAPPING_FILING_CATEGORIES_PATH);
                }
                if (!File.Exists(DIConst.CSV_METADATA_REPLACE_VALUE_PATH))
                {
                    Utility.CopyFile(DIConst.DEFAULT_CSV_METADATA_REPLACE_VALUE_PATH, DIConst.CSV_METADATA_REPLACE_VALUE_PATH);
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occurred while checking application config files", typeof(DIUtility), ex);
            }
        }
        /// <summary>
        /// Scheme is https when UseSSL is set and http otherwise, followed by the configured
        /// address, a colon, the port even when it is the scheme's default, the fixed preview route
        /// and the id appended without encoding.
        /// </summary>
        public static string ConstructURLDocumentPreviewPortal(string idDocument)
        {
            return $"{(DIConfig.DIConfigInstance.PortalConfig.UseSSL ? "https" : "http")}://{DIConfig.DIConfigInstance.PortalConfig.Address}:{DIConfig.DIConfigInstance.PortalConfig.Port}/browse/previewDocument/idDocument/" + idDocument;
        }

        /// <summary>
        /// Among shared folders flagged UseRemoteFolder, picks the one whose Value occurs anywhere
        /// in documentPath, preferring the longest; for a file under both share and share\sub, the
        /// share\sub entry wins. The match is a case-sensitive substring test, not a prefix test.
        /// Returns null when the list is null or nothing matches.
        /// </summary>
        public static RemoteFolderParams GetRemoteFolderParamsForGenericConf(List<SharedFolder> sharedFolders, string documentPath)
        {
            RemoteFolderParams result = null;
            if (sharedFolders != null)
            {
                // Get the matching shared folder with the longest path
                var remoteFolder = sharedFolders.Where(
                                                    x => x.UseRemoteFolder &&
                                                     documentPath.Contains(x.Value)).OrderByDescending(
                                                        x => x.Value.Length)
                                                        .FirstOrDefault();
                if(remoteFolder != null)
                {
                    result = new RemoteFolderParams()
                    {
                        Domain = remoteFolder.RemoteFolderSettings.Domain,
                        Login = remoteFolder.RemoteFolderSettings.Login,
                        Password = remoteFolder.RemoteFolderSettings.Password
                    };
                }
            }
            return result;
        }

        /// <summary>
        /// Parses both strings with System.Version, which throws on malformed input or a single
        /// component. A higher v1 gives VersionError, a lower v1 VersionTooHigh, equal ones
        /// VersionOK. Missing components rank below zero, so "1.0" against "1.0.0" gives
        /// VersionTooHigh.
        /// </summary>
        public static DIEnum.VersionComparator CompareVersions(string v1, string v2)
        {
            Version version1 = new Version(v1);
            Version version2 = new Version(v2);

            var result = version1.CompareTo(version2);
            if (result > 0)
                return DIEnum.VersionComparator.VersionError;
            else if (result < 0)
                return DIEnum.VersionComparator.VersionTooHigh;
            else
                return DIEnum.VersionComparator.VersionOK;
        }

        /// <summary>
        /// Makes a CSV header usable as an XML element name: a leading digit gets a "_" prefix,
        /// since element names cannot start with one, and every match of the configured DIConfig
        /// HeaderRegex becomes "_". If that pattern matches the space but not letters or digits,
        /// "1st name" becomes "_1st_name". Null or empty input is returned as is.
        /// </summary>
        private static string EscapeName(string toEscape)
        {
            if (!string.IsNullOrEmpty(toEscape))
            {
                // backslashes are also handled by the regex.
                if (Char.IsDigit(toEscape[0]))
                {
                    toEscape = DIConst.EscapeCaractere + toEscape;
                }
                return Regex.Replace(toEscape, DIConfig.DIConfigInstance.HeaderRegex, DIConst.EscapeCaractere);
            }
            return toEscape;
        }

        /// <summary>
        /// Parses delimited text with TextFieldParser, one string array per record, honoring
        /// double-quoted fields and skipping blank lines. Null content yields an empty list; a line
        /// with unbalanced quotes throws MalformedLineException.
        /// </summary>
        public static List<string[]> ExtractValuesFromCSV(string csvFileContent, Char separator)
        {
            List<string[]> parsedData = new List<string[]>();
            using (TextFieldParser parser = new TextFieldParser(new MemoryStream(Encoding.UTF8.GetBytes(csvFileContent ?? string.Empty))))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.Delimiters = new string[] { separator.ToString() };
                while (!parser.EndOfData)
                {
                    parsedData.Add(parser.ReadFields());
                }
            }
            return parsedData;
        }


        /// <summary>
        /// Builds Root with one Node per data row, each cell an element named after its escaped
        /// header or, past the headers, column_ plus its 1-based position: with headers Name;Id and
        /// row Doc;7;x the node holds Name=Doc, Id=7 and column_3=x. With firstlineonly only the
        /// first data row is kept, and First throws if none remains. Errors, including an empty
        /// file read with headers or a header that escapes to an invalid name, are logged and
        /// rethrown.
        /// </summary>
        public static XmlDocument ConvertCsvtoXml(string filepath, Char separator, Boolean isWithHeader, Boolean firstlineonly)
        {
            try
            {
                String[] csvContent = File.ReadAllLines(filepath);
                String[] headers = new String[0];
                if (isWithHeader)
                {
                    // convert String[] with the first line removed
                    // first line contains header values, and need to be escaped
                    headers = ExtractValuesFromCSV(csvContent[0], separator).FirstOrDefault();
                    for (int i = 0; i < headers.Length; i++)
                    {
                        headers[i] = EscapeName(headers[i]);
                    }
                    csvContent = csvContent?.Skip(1).ToArray();
                }
                if (firstlineonly)
                {
                    csvContent = new string[] { csvContent.First() };
                }

                // Construct xml tree
                XDocument xmlDoc = new XDocument(
                    new XElement(DIConst.RootElement, ExtractValuesFromCSV(String.Join("\n", csvContent), separator)
                    .Select(line => new XElement(
                        DIConst.NodeElement, line.Select((column, index) =>
                        new XElement(index < headers.Count() ? headers[index] : DIConst.ColumnElement + (index + 1), column)
                  )))));
                XmlDocument xmlDocument = new XmlDocument();
                // Convert the XDocument to an XmlDocument for xPath handling
                xmlDocument.Load(xmlDoc.CreateReader());
                return xmlDocument;
            }
            catch (Exception ex)
            {
                LogManager.Error($"An error occurred while Converting Csv to Xml {filepath}", typeof(DIUtility), ex);
                throw;
            }

        }

        /// <summary>
        /// DeserializeXmlNode wraps the JSON in a Root element, so a top-level array or several
        /// top-level properties still yield one document element. Read or conversion errors are
        /// logged and rethrown.
        /// </summary>
        public static XmlDocument ConvertJsontoXml(string filepath)
        {
            try
            {
                var json = File.ReadAllText(filepath);
                return JsonConvert.DeserializeXmlNode(json, DIConst.RootElement);
                
            }
            catch (Exception ex)
            {
                LogManager.Error($"An error occurred while Converting Json to Xml {filepath}", typeof(DIUtility), ex);
                throw;
            }

        }

        /// <summary>
        /// Deletes files directly inside the processed queue folder, not its subfolders, whose
        /// creation time is more than NbDaysKeepDocs days ago, compared in fractional days: with 7,
        /// a file 7.5 days old goes and one exactly 7 days old stays. A missing folder does
        /// nothing; any error stops the pass and is only logged.
        /// </summary>
        public static void DeleteProcessedDocuments()
        {
            try
            {
                if (Directory.Exists(DIConst.ImportToQueueProcessedFolder))
                {
                    var files = Directory.GetFiles(DIConst.ImportToQueueProcessedFolder);
                    foreach (var filePath in files)
                    {
                        var creationTime = File.GetCreationTime(filePath);
                        var nbDaysSinceDocCreation = (DateTime.Now - creationTime).TotalDays;
                        if (nbDaysSinceDocCreation > DIConfig.DIConfigInstance.NbDaysKeepDocs)
                        {
                            Utility.DeleteFile(filePath);
                            LogManager.Info($"File deleted {filePath} - Added in processed folder since {nbDaysSinceDocCreation} day(s)", typeof(DIUtility));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error($"An error occurred while deleting documents from {DIConst.ImportToQueueProcessedFolder} folder", typeof(DIUtility), ex);
                // No need to throw ex
            }
        }

    }
}
