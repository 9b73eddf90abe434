/*
 * Holds the domain, login and password for a remote folder. The constructor starts all three as
 * empty strings rather than null.
 */
namespace DICommon
{
    public class RemoteFolderParams
    {
        public string Domain { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public RemoteFolderParams()
        {
            this.Domain = string.Empty;
            this.Login = string.Empty;
            this.Password = string.Empty;
        }
    }
}
