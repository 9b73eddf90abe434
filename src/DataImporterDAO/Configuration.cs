namespace DataImporterDAO
{
    /// <summary>
    /// A stored configuration: ByteArrayConfig holds its XML, SerializedConfig the object read
    /// from it (GenericConfig, MirovelConfig or FolderToQueueConfig).
    /// </summary>
    public class Configuration
    {
        public int ConfigID { get; set; }
        public string ConfigName { get; set; }
        public int ConfigType { get; set; }
        public byte[] ByteArrayConfig { get; set; }
        public byte[] FileData { get; set; }
        public object SerializedConfig { get; set; }
    }

    /// <summary>
    /// Base of the global settings; DMSName tells which document management system they serve.
    /// </summary>
    public class Configurations
    {
        public enum DMSName
        {
            Generic,
            Documentum,
            Alfresco,
            Kofax
        }
    }
}
