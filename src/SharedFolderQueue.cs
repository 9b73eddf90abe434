/*
 * A queue's shared folder path, stored as XML element text, with optional remote credentials.
 */
using System.Xml.Serialization;

namespace DICommon
{
    public class SharedFolderQueue
    {
        [XmlText]
        public string Value { get; set; }
        public RemoteFolderParams RemoteFolderSettings { get; set; }
        public bool UseRemoteFolder { get; set; }      
    }


}
