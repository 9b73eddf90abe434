using DataImporterDAO.DIEnum;

namespace DICommon.Helper
{
    /// <summary>
    /// A folder an import watches; a null Extension means any file.
    /// </summary>
    public class FolderParams
    {
        public string FolderPath { get; set; }
        public FileExtension? Extension { get; set; }
    }
}
