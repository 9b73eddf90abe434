using System;

namespace DataImporterDAO
{
    /// <summary>
    /// One run of a configuration. SerializedImport holds the dashboard state saved for it.
    /// </summary>
    public class Import : IDisposable
    {
        public int ImportID { get; set; }
        public string ImportName { get; set; }
        public DateTime? ImportStartDate { get; set; }
        public DateTime? ImportEndDate { get; set; }
        public int ImportStatus { get; set; }
        public Configuration Configuration { get; set; }
        public string ImportNameFromTemplate { get; set; }
        public string ImportNameToTemplate { get; set; }
        public object SerializedImport { get; set; }

        /// <summary>
        /// An import holds no unmanaged resource: its values stay in place, so a disposed import
        /// that is still referenced stays usable.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
