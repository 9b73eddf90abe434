namespace DataImporterDAO.DIEnum
{
    /// <summary>
    /// Kind of a stored configuration (configuration.Config_Type). DICommon's
    /// DIEnum.DocDestination numbers the same kinds alike.
    /// </summary>
    public enum ConfigType
    {
        GENERIC = 1,
        MIROVEL = 2,
        FOLDER_TO_QUEUE = 3
    }

    public enum DatabaseType
    {
        SqlServer,
        MySql
    }

    /// <summary>
    /// Stored as metadata.MetadataType_Metat_Id; 0 (no member) means a metadata without type.
    /// </summary>
    public enum MetadataTypeEnum
    {
        Numeric = 1,
        Date = 2
    }

    /// <summary>
    /// Type of the metadata files of a generic configuration.
    /// </summary>
    public enum FileExtension
    {
        Xml,
        Csv,
        Json
    }

    /// <summary>
    /// Metadata types of the portal; they are sent by their names.
    /// </summary>
    public enum DMSType
    {
        Text,
        Numeric,
        Date
    }
}
