// Stand-in for the document portal's client library (not available here): the members
// DICommon calls, sending real HTTP requests to a portal (see stubs/PortalStandIn).
using System;
using System.Net;

namespace OpenBeeApi.Common
{
    /// <summary>
    /// Where and how to reach the portal. With useApiKey the API key authenticates when set,
    /// else login and password do. Timeout is in milliseconds.
    /// </summary>
    public class ObWsRequest
    {
        public ObWsRequest(string login, string password, string apiKey, string address, string port, bool useSSL, WebProxy proxy,
            int timeout, GPSInfos gpsInfos, bool ignoreCertificateErrors, bool useApiKey, bool keepAlive)
        {
            Login = login;
            Password = password;
            ApiKey = apiKey;
            Address = address;
            Port = port;
            UseSSL = useSSL;
            Proxy = proxy;
            Timeout = timeout;
            GpsInfos = gpsInfos;
            IgnoreCertificateErrors = ignoreCertificateErrors;
            UseApiKey = useApiKey;
            KeepAlive = keepAlive;
        }

        public string Login { get; }
        public string Password { get; }
        public string ApiKey { get; }
        public string Address { get; }
        public string Port { get; }
        public bool UseSSL { get; }
        public WebProxy Proxy { get; }
        public int Timeout { get; }
        public GPSInfos GpsInfos { get; }
        public bool IgnoreCertificateErrors { get; }
        public bool UseApiKey { get; }
        public bool KeepAlive { get; }

        public string BaseAddress
        {
            get { return string.Format("{0}://{1}:{2}/", UseSSL ? "https" : "http", Address, Port); }
        }
    }

    /// <summary>
    /// Position of the device sending a request.
    /// </summary>
    public class GPSInfos
    {
    }

    /// <summary>
    /// An error answer of the portal: its code and message.
    /// </summary>
    public class ObException : Exception
    {
        public ObException(string code, string message) : base(code + ": " + message)
        {
            this.code = code;
            this.message = message;
        }

        public string code { get; }
        public string message { get; }
    }

    /// <summary>
    /// Answer of the portal; the HTTP exchange is over when it is returned.
    /// </summary>
    public class ObResponse : IDisposable
    {
        public int StatusCode { get; set; }
        public string ContentLocation { get; set; }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    public class ObResponseAddDocument : ObResponse
    {
        public string IdDocument { get; set; }
    }

    public class ObResponseFolderGet : ObResponse
    {
        public Serialisation.FolderGetObj FolderGetObj { get; set; }
    }

    public class ObResponseVersion : ObResponse
    {
        public Serialisation.VersionInfo Version { get; set; }
    }

    /// <summary>
    /// Writes the client's log through log4net.
    /// </summary>
    public static class LogFileManager
    {
        public static void Debug(string message, Type type, Exception ex)
        {
            log4net.LogManager.GetLogger(type).Debug(message, ex);
        }

        public static void Info(string message, Type type, Exception ex)
        {
            log4net.LogManager.GetLogger(type).Info(message, ex);
        }

        public static void Error(string message, Type type, Exception ex)
        {
            log4net.LogManager.GetLogger(type).Error(message, ex);
        }
    }
}

namespace OpenBeeApi.Common.Utility
{
    public enum ObChecksumAlgo
    {
        MD5
    }
}

namespace OpenBeeApi.Common.Request
{
    /// <summary>
    /// A call to the portal, sent with the connection settings it carries.
    /// </summary>
    public abstract class ObRequest
    {
        protected ObRequest(ObWsRequest wsRequest)
        {
            WsRequest = wsRequest;
        }

        public ObWsRequest WsRequest { get; }
    }
}

namespace OpenBeeApi.Common.Serialisation
{
    using System.Collections.Generic;

    /// <summary>
    /// A document sent to the portal; file is the local path of its content.
    /// </summary>
    public class Document2
    {
        public string idDocument { get; set; }
        public string name { get; set; }
        public string file { get; set; }
        public string type { get; set; }
        public string idParentFolder { get; set; }
        public Dictionary<string, string> metadatas { get; set; }
    }

    public class DocumentVersionInputV3
    {
        public string filePath { get; set; }
        public string extension { get; set; }
    }

    /// <summary>
    /// Naming rule of a document type.
    /// </summary>
    public class Grammar
    {
    }

    public class Folder
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class FolderGetObj
    {
        public List<Folder> folders { get; set; }
    }

    public class VersionInfo
    {
        public AppInfo app { get; set; }
        public UserInfo user { get; set; }
    }

    public class AppInfo
    {
        public string version { get; set; }
    }

    public class UserInfo
    {
        public string username { get; set; }
    }
}
