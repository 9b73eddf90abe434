namespace DICommon
{
    public static class DIEnum
    {
        public enum ReportAction
        {
            None,
            ALL,
            Extraction,
            Import
        }

        /// <summary>
        /// Result of DIUtility.CompareVersions(v1, v2): VersionError when v1 is newer, VersionTooHigh
        /// when v2 is newer.
        /// </summary>
        public enum VersionComparator
        {
            VersionOK,
            VersionError,
            VersionTooHigh
        }

        /// <summary>
        /// Document status, numbered as DIConstants.ImportStatus.
        /// </summary>
        public enum DocumentStatus
        {
            ERROR = DIConstants.ImportStatus.ERROR
        }

        /// <summary>
        /// Document status, numbered as DIConstants.ImportStatus. Submitted: chosen for a new
        /// extraction; Recovered: extracted again and waiting for import; Undefined: no status yet
        /// (NULL), kept apart from DIConst.StatusAllValue.
        /// </summary>
        public enum DocumentStatusEnum
        {
            Undefined = -1,
            InProgress = DIConstants.ImportStatus.IN_PROGRESS,
            Submitted = DIConstants.ImportStatus.WAITING_FOR_REEXTRACTION,
            Recovered = DIConstants.ImportStatus.WAITING_FOR_IMPORT
        }

        /// <summary>
        /// Import status (import.Imp_Status). Utility also stores 1 for a running import and 3 for
        /// one stopped that can resume; Canceled is the import stopped for good.
        /// </summary>
        public enum ImportStatus
        {
            Success = 2,
            Canceled = 5
        }

        /// <summary>
        /// Kind of a configuration, numbered as DataImporterDAO.DIEnum.ConfigType: DocStore for
        /// GENERIC, Garrizo for MIROVEL, FolderToQueue for FOLDER_TO_QUEUE.
        /// </summary>
        public enum DocDestination
        {
            DocStore = DataImporterDAO.DIEnum.ConfigType.GENERIC,
            Garrizo = DataImporterDAO.DIEnum.ConfigType.MIROVEL,
            FolderToQueue = DataImporterDAO.DIEnum.ConfigType.FOLDER_TO_QUEUE
        }
    }
}
