/*
 * Holds the importer's shared constants and the folder and file paths derived, when the class is
 * first used, from the running assembly's location. All folders hang off BaseFolder, the parent of
 * the binaries folder, and the configuration, mapping and import-state paths are built with
 * Path.Combine from other fields. Other code reads these values directly: DIUtility relies on the
 * live and default config pairs, the import JSON folder, the end marker, the retry cap and the CSV
 * and XML names, and DIMessage relies on the color names.
 */
using System.Reflection;
using DataImporterDAO;

namespace DICommon
{
    public static class DIConst
    {
        /// <summary>
        /// Static fields initialize in textual order, so each path must stay below the fields it
        /// combines; moved above one, it would see null and Path.Combine would throw when the class
        /// is first touched. For an assembly in C:\App\Bin, BinFolder is C:\App\Bin and BaseFolder
        /// is C:\App\.
        /// </summary>
        public static string BinFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static string BaseFolder = System.IO.Path.GetDirectoryName(BinFolder) + @"\";
        public static string ConfigurationFolder = System.IO.Path.Combine(BaseFolder, "Configuration");
        public static string DefaultConfigurationFolder = System.IO.Path.Combine(BaseFolder, "Default Config");
        public static string MySQLConfigurationFolder = System.IO.Path.Combine(BaseFolder, "mysql");
        public static string MySQLZipFile = System.IO.Path.Combine(BaseFolder, "mysql.zip");
        public static string LogFolder = System.IO.Path.Combine(BaseFolder, "Bin\\Log");
        /// <summary>
        /// diConfigFile is a const, so using it above its declaration is fine; consts need no
        /// initialization order.
        /// </summary>
        public static string ConfigFile = System.IO.Path.Combine(ConfigurationFolder, diConfigFile);
        public static string DefaultConfigFile = System.IO.Path.Combine(DefaultConfigurationFolder, diConfigFile);
        public static string MySQLDefaultDataFolder = System.IO.Path.Combine(DefaultConfigurationFolder, "Default Data");
        public static string GenericConfigFile = System.IO.Path.Combine(ConfigurationFolder, "Generic.config");
        public static string FolderToQueueConfigFile = System.IO.Path.Combine(ConfigurationFolder, "FolderToQueue.config");
        public static string ImportsDataFolder = System.IO.Path.Combine( BaseFolder, "ImportsData");
        public static string ImportsDataFolderTemp = System.IO.Path.Combine( BaseFolder,@"Temp\");
        /// <summary>
        /// Only its ToProcess and Processed subfolders are exposed, and
        /// DIUtility.DeleteProcessedDocuments prunes old files from Processed.
        /// </summary>
        private static string ImportToQueueFolder = System.IO.Path.Combine(ImportsDataFolderTemp, "ImportToQueue");
        public static string ImportToQueueToProcessFolder = System.IO.Path.Combine(ImportToQueueFolder, "ToProcess");
        public static string ImportToQueueProcessedFolder = System.IO.Path.Combine(ImportToQueueFolder, "Processed");
        const string diConfigFile = "DataImporter.config";
        public const string mirovelDBName = "Document";
        public static string PortalDBLogin = "root";
        public static string PortalDBPassword = "CHANGE_ME";
        /// <summary>
        /// Relative mapping paths, combined with both the live and the default configuration
        /// folders; DIUtility.CheckConfigurationFiles copies the default file when the live one is
        /// missing.
        /// </summary>
        const string mappingFCFile = @"Mapping\Mapping_Filing_Categories.csv";
        const string replaceMetadataValueFile = @"Mapping\Metadata_Replace_Value.csv";
        public static string CSV_MAPPING_FILING_CATEGORIES_PATH = System.IO.Path.Combine(ConfigurationFolder, mappingFCFile);
        public static string DEFAULT_CSV_MAPPING_FILING_CATEGORIES_PATH = System.IO.Path.Combine(DefaultConfigurationFolder, mappingFCFile);
        public static string CSV_MAPPING_METADATA_FOLDER_PATH = System.IO.Path.Combine(ConfigurationFolder, @"Mapping\Metadata\");
        public static readonly string[] CSV_MAPPING_FILING_CATEGORIES_HEADER = { "IdFilingCategoryPortal", "IdFilingCategoryDms" };
        public static readonly string[] CSV_MAPPING_METADATA_HEADER = { "IdMetadataPortal", "IdMetadataDms" };
        public static string CSV_METADATA_REPLACE_VALUE_PATH = System.IO.Path.Combine(ConfigurationFolder, replaceMetadataValueFile);
        public static string DEFAULT_CSV_METADATA_REPLACE_VALUE_PATH = System.IO.Path.Combine(DefaultConfigurationFolder, replaceMetadataValueFile);
        public static readonly string[] CSV_METADATA_REPLACE_VALUE_HEADER = { "Value", "ReplaceValue" };
        public const int MaxNbDocToExtractOrImport = 100;
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        public const string DateShortFormat = "yyyy-MM-dd";
        public const string pdfExtension = ".pdf";
        public const string jsonExtension = ".json";
        /// <summary>
        /// Appended by DIUtility.UpdateSerializedImport to each import JSON file and required at
        /// the end by GetSerializedImport, which rereads until it sees it.
        /// </summary>
        public const string EndOfFile = "#EOF";
        /// <summary>
        /// Color names carried by DIMessage; its two-argument constructor uses DefaultColor.
        /// </summary>
        public const string SuccessColor = "Green";
        public const string ErrColor = "Red";
        public const string DefaultColor = "Black";
        public const int StatusAllValue = 0;
        public const double WidthDifference = 10;
        public const string ServiceName = "OBDataImporterService";
        public const string MySQLServiceName = "MySQLDataImporterService";
        public const string ServiceDescription = "Data Importer Service";
        public const int RefreshInterval = 1000;
        public const int ServiceTimeout = 60000;
        /// <summary>
        /// Path of a private queue on the local machine; the leading dot stands for this computer.
        /// </summary>
        public const string OBDataImporter_QUEUE_NAME = @".\Private$\OBDataImporterQueue";
        public const string FileFormatFilter = "*";
        public const string DIDescription = "Data Importer";
        public const int TmeoutDefaultValue = 30000;
        public const string NodePathSeparator = "|*OB*|";
        public const string FilterXmlFiles = "Metadata files (*.xml, *.csv, *.json)|*.xml;*.csv;*.json";
        public const string XmlExtension = ".xml";
        public const string CsvExtension = ".csv";
        public const string JsonExtension = ".json";
        /// <summary>
        /// Both separators are semicolons: the char form matches Char parameters such as
        /// ExtractValuesFromCSV's separator, while DIUtility.FormatForCsv joins exported values
        /// with the string form Default_SEPARATOR.
        /// </summary>
        public const char CSV_COLUMNS_SEPARATOR = ';';
        public const string CSV_FILE_EXTENSION = ".csv";
        /// <summary>
        /// Element names used by DIUtility.ConvertCsvtoXml: Root wraps one Node per row, and cells
        /// without a header become column_ plus their 1-based position, e.g. column_3.
        /// </summary>
        public const string RootElement = "Root";
        public const string NodeElement = "Node";
        public const string ColumnElement = "column_";
        /// <summary>
        /// EscapeName prefixes this to headers starting with a digit and substitutes it for each
        /// header pattern match.
        /// </summary>
        public const string EscapeCaractere = "_";
        /// <summary>
        /// DIUtility.EscapeName uses the HeaderRegex from DIConfig, not this constant.
        /// </summary>
        public const string HeaderRegex = "[^a-zA-Z\\u00C0-\\u00FF-0-9]";
        public const string Default_SEPARATOR = ";";
        public const string MsgUpdateWizardComponent = "UpdateWizardComponent";
        public const string MsgLoadMappingData = "LoadMappingData";
        public const string MsgUpdateSelectedImportName = "UpdateSelectedImportName";
        public const string MsgUpdateImportList = "UpdateImportList";
        public const string MsgRefreshFilingCategory = "RefreshFilingCategories";
        public const string MsgRootFolderSelected = "SelectedRootFolder";
        public const string MsgMetadataSettingsSelected = "SelectedMetadataSettings";
        /// <summary>
        /// Caps both the read attempts in GetSerializedImport and the write attempts in
        /// UpdateSerializedImport.
        /// </summary>
        public const int MaxTryTimesReadFile = 100;
        public const int MaxDIMessages = 50;
        public const int LabelsStep = 100000;
        public const string MetadataTypeNumeric = "Numeric";
        public const string MetadataTypeDate = "Date";
        public const string DIProcessName = "DataImporterUI";
        public const string DefaultDmsVersion = "1.0.0";
        public const string Version_11_4 = "6.11.4";
        /// <summary>
        /// Highest valid TCP port number.
        /// </summary>
        public const int MaxPortTCP = 65535;
        public const int DefaultPortNewMySQLServer = 3307;
        public const string ProductNameOpenBee = "Open Bee™ Data Importer";
        public const string ProductNameKM = "TORNENO Data Importer";
        public const int DefaultNbDaysKeepDocs = 7;
        public const string FilingCategorySourceForFolderToQueueImport = "FilingToQueue";
        public const string MeatadaSourceForFolderToQueueImport = "Login";
        public const int SleepTime5s = 5000;
        public const int DefaultConnectionLimit = 10; // for 10 simultaneous HTTP connections, see https://msdn.microsoft.com/en-us/library/fb6y0fyc(v=vs.110).aspx
    }
}
