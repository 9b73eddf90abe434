/*
 * Holds one shared-folder queue entry with its API key and login, and starts with an empty
 * SharedFolderQueue, so SharedFolder is never null after construction.
 */
namespace DICommon
{
    public class ConfigurationFolder
    {
        public SharedFolderQueue SharedFolder
        {
            get; set;
        }

        public string ApiKey
        {
            get; set;
        }

        public string Login
        {
            get; set;
        }

        public ConfigurationFolder()
        {
            SharedFolder = new SharedFolderQueue();
        }
    }


}
