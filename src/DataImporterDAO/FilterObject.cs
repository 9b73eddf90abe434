/*
 * Holds the optional criteria of a document history search, and can tell whether any of them is
 * set.
 */
using System;

namespace DataImporterDAO
{
    /// <summary>
    /// Criteria of the document history.
    /// </summary>
    public class FilterObject
    {
        public string IdParent { get; set; }
        public string Document { get; set; }
        public string ErrorMessage { get; set; }
        public string IdDmsSource { get; set; }
        public int? IdIntern { get; set; }
        public string IdPortal { get; set; }
        public string Status { get; set; }
        public DateTime? ImportDate { get; set; }

        /// <summary>
        /// True when no criterion is set.
        /// </summary>
        public bool IsNullFilterObject()
        {
            // Text criteria count as unset when null or empty, IdIntern and ImportDate only when
            // null. Status = "" with all else unset gives true, while IdIntern = 0 alone gives
            // false.
            return string.IsNullOrEmpty(IdParent) && string.IsNullOrEmpty(Document) && string.IsNullOrEmpty(ErrorMessage)
                && string.IsNullOrEmpty(IdDmsSource) && IdIntern == null && string.IsNullOrEmpty(IdPortal)
                && string.IsNullOrEmpty(Status) && ImportDate == null;
        }
    }
}
