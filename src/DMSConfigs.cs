/*
 * Data classes with no logic, each adding to the shared DIConfig settings the fields one document
 * management system needs: Documentum, Alfresco or Kofax. The rest of the file declares an
 * interface and two classes, all three with empty bodies.
 */
namespace DICommon
{
    /// <summary>
    /// Settings specific to Documentum.
    /// </summary>
    public class DocumentumConfig : DIConfig
    {
        public string ExportMode { get; set; }
        public int DfcTimeout { get; set; }
        public bool UseExtendedDfcDatabaseInfo { get; set; }
    }

    /// <summary>
    /// Settings specific to Alfresco.
    /// </summary>
    public class AlfrescoConfig : DIConfig
    {
        public string CIFSShare { get; set; }
    }

    /// <summary>
    /// Settings specific to Kofax.
    /// </summary>
    public class KofaxConfig : DIConfig
    {
        public bool CreatePageElement { get; set; }
        public string KfxAppProfileName { get; set; }
        public string KfxBatchClassFieldPath { get; set; }
        public string KfxPriorityFieldPath { get; set; }
        public string KfxBatchDescriptionFieldPath { get; set; }
        public int KfxBatchPriority { get; set; }
        public string KfxCreationDateFieldPath { get; set; }
        public string KfxCreationOperatorFieldPath { get; set; }
        public string DestinationFolder { get; set; }
        public bool UseImport { get; set; }
        public bool CreateSeparator { get; set; }
        public string KfxSeparatorType { get; set; }
        public int KfxSeparationInterval { get; set; }
        public string EndOfDocumentName { get; set; }
    }

    public interface ICommonConfig
    {
    }

    public class ExportInterval
    {
    }

    public class ImageTransfer
    {
    }
}
