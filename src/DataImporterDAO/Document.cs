/*
 * Data holders for a stored document and its metadata values. A Document whose ParentId is set is
 * a version of another document. A DocumentMetadata ties a document Id to a metadata MetaId and
 * carries the value and the metadata's portal-side id.
 */
using System;

namespace DataImporterDAO
{
    /// <summary>
    /// A document, or a version of one when ParentId is set.
    /// </summary>
    public class Document
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string IdSource { get; set; }
        public string IdPortal { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Description { get; set; }
        public int? Version { get; set; }
        public string CreationDate { get; set; }
        public string ModificationDate { get; set; }
        public string IdFilingCategory { get; set; }
        /// <summary>
        /// Holds a DIConstants.ImportStatus number, such as 2 for SUCCESS; null means the document
        /// has no status yet.
        /// </summary>
        public int? ImportStatus { get; set; }
        public DateTime? ImportDate { get; set; }
    }

    public class DocumentMetadata
    {
        public int DocumentId { get; set; }
        public int MetaId { get; set; }
        public string MetaIdPortal { get; set; }
        public string MetaValue { get; set; }
    }
}
