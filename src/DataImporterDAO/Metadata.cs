/*
 * Data holders for filing categories, for the mapping of a category between its portal id and
 * source id, and for metadata fields located by an XPath. Each field carries the settings for
 * reading dates and numbers, and a type that may be absent.
 */
using DataImporterDAO.DIEnum;

namespace DataImporterDAO
{
    public class FilingCategory
    {
        public int Id { get; set; }
        public string IdDMS { get; set; }
    }

    public class MappingFilingCategory
    {
        public int IdPortal { get; set; }
        public string FilingCategoryPortal { get; set; }
        public int IdSource { get; set; }
    }

    public class Metadata
    {
        public int Id { get; set; }
        public string IdDMS { get; set; }
        public int FilingCategoryId { get; set; }
        public string MetadataXPath { get; set; }
        public MetadataSetting MetadataSettings { get; set; }
    }

    public class MetadataSetting
    {
        public string DateFormat { get; set; }
        public string DecimalSeparator { get; set; }
        public string GroupNumeric { get; set; }
        /// <summary>
        /// Null for a metadata without type.
        /// </summary>
        public MetadataTypeEnum? Type { get; set; }
    }
}
