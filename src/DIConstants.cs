namespace DICommon
{
    public static class DIConstants
    {
        /// <summary>
        /// Import status of a document (document.Doc_ImportStatusId) as the history names it.
        /// DIEnum.DocumentStatus and DIEnum.DocumentStatusEnum take the same numbers.
        /// </summary>
        public enum ImportStatus
        {
            IN_PROGRESS = 1,
            SUCCESS = 2,
            ERROR = 3,
            WAITING_FOR_REEXTRACTION = 4,
            WAITING_FOR_IMPORT = 5
        }
    }
}
