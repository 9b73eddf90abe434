// Stand-in for the document portal (not available here): a small HTTP server on 127.0.0.1 that
// keeps accounts, API keys, document types, folders, documents and import queues in memory and
// answers the calls of the client in stubs/PortalClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PortalStandIn
{
    public class PortalServer : IDisposable
    {
        public const string RootFolderId = "1";
        private static readonly string[] MetadataTypes = { "Text", "Numeric", "Date" };

        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly List<Account> accounts = new List<Account>();
        private readonly List<DocumentType> documentTypes = new List<DocumentType>();
        private readonly List<Folder> folders = new List<Folder> { new Folder { Id = RootFolderId, Name = "Root" } };
        private readonly Dictionary<int, PortalDocument> documents = new Dictionary<int, PortalDocument>();
        private int lastId = 100;
        private Thread loop;

        public PortalServer(int port, string version = "6.11.4")
        {
            Address = "http://127.0.0.1:" + port + "/";
            Version = version;
            listener.Prefixes.Add(Address);
        }

        public string Address { get; }
        public string Version { get; }

        public void AddAccount(string login, string password)
        {
            lock (sync)
            {
                accounts.Add(new Account { Login = login, Password = password });
            }
        }

        public string AddFolder(string idParent, string name)
        {
            lock (sync)
            {
                var folder = new Folder { Id = NextId().ToString(), IdParent = idParent, Name = name };
                folders.Add(folder);
                return folder.Id;
            }
        }

        public PortalDocument GetDocument(int id)
        {
            lock (sync)
            {
                PortalDocument document;
                return documents.TryGetValue(id, out document) ? document : null;
            }
        }

        public Dictionary<string, string> GetMetadataFields(string idDocumentType)
        {
            lock (sync)
            {
                return new Dictionary<string, string>(documentTypes.First(t => t.Id == idDocumentType).Fields);
            }
        }

        public List<QueuedFile> GetQueue(string login)
        {
            lock (sync)
            {
                return accounts.First(a => a.Login == login).Queue.ToList();
            }
        }

        public void Start()
        {
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true };
            loop.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            JObject body;
            try
            {
                string text;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                JObject input = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                lock (sync)
                {
                    body = Route(context, input, ref status);
                }
            }
            catch (PortalError error)
            {
                status = error.Status;
                body = new JObject { ["code"] = error.Code, ["message"] = error.Message };
            }
            catch (JsonException ex)
            {
                status = 400;
                body = new JObject { ["code"] = "INVALID_REQUEST_PARAMETER", ["message"] = ex.Message };
            }
            catch (Exception ex)
            {
                status = 500;
                body = new JObject { ["code"] = "INTERNAL_ERROR", ["message"] = ex.Message };
            }
            byte[] answer = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        private JObject Route(HttpListenerContext context, JObject input, ref int status)
        {
            Account account = Authenticate(context.Request);
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            Match match;

            if (path == "/api/v3/apikeys")
            {
                if (method == "GET")
                {
                    return new JObject { ["api_keys"] = new JArray(account.ApiKeys.Select(k => KeyJson(k.Key, k.Value))) };
                }
                string key = Guid.NewGuid().ToString("N");
                account.ApiKeys[key] = (string)input["description"];
                status = 201;
                return new JObject { ["api_key"] = KeyJson(key, account.ApiKeys[key]) };
            }
            if (path == "/api/v3/documents" && method == "POST")
            {
                JObject document = input["document"] as JObject ?? new JObject();
                string type = (string)document["type"];
                if (!string.IsNullOrEmpty(type) && documentTypes.All(t => t.Id != type))
                {
                    throw new PortalError(404, "RESOURCE_NOTFOUND", "Unknown document type " + type);
                }
                PortalDocument added = AddDocument(document, input, type);
                status = 201;
                return new JObject { ["idDocument"] = added.Id.ToString() };
            }
            if ((match = Regex.Match(path, @"^/api/v3/documents/(\d+)/versions$")).Success && method == "POST")
            {
                PortalDocument document = GetDocument(match.Groups[1].Value, true);
                foreach (JObject version in input["versions"] as JArray ?? new JArray())
                {
                    string extension = (string)version["extension"];
                    DocumentVersion existing = document.Versions.FirstOrDefault(v => string.Equals(v.Extension, extension, StringComparison.OrdinalIgnoreCase));
                    if (existing != null)
                    {
                        throw VersionError(409, "VERSION_ALREADY_EXIST", "The document already has a version " + extension, existing.Number);
                    }
                    document.Versions.Add(NewVersion(document, extension, version));
                }
                status = 201;
                return new JObject();
            }
            if ((match = Regex.Match(path, @"^/api/v2/documents/(\d+)$")).Success)
            {
                PortalDocument document = GetDocument(match.Groups[1].Value, false);
                if (method == "PUT")
                {
                    document.Versions.Add(NewVersion(document, Path.GetExtension((string)input["fileName"]), input));
                    return new JObject();
                }
                foreach (JProperty metadata in (input["metadatas"] as JObject ?? new JObject()).Properties())
                {
                    document.Metadatas[metadata.Name] = (string)metadata.Value;
                }
                return new JObject();
            }
            if (path == "/api/v2/documents" && method == "POST")
            {
                JObject document = input["document"] as JObject ?? new JObject();
                string idFolder = (string)document["idParentFolder"];
                if (folders.All(f => f.Id != idFolder))
                {
                    throw new PortalError(404, "FOLDER_NOTFOUND", "Unknown folder " + idFolder);
                }
                PortalDocument added = AddDocument(document, input, null);
                added.IdFolder = idFolder;
                status = 201;
                context.Response.Headers[HttpResponseHeader.Location] = "/api/v2/documents/" + added.Id;
                return new JObject();
            }
            if ((match = Regex.Match(path, @"^/api/documents/(\d+)/comments$")).Success && method == "POST")
            {
                GetDocument(match.Groups[1].Value, false).Comments.Add((string)input["comment"]);
                status = 201;
                return new JObject();
            }
            if (path == "/api/v2/documenttypes")
            {
                if (method == "GET")
                {
                    return new JObject { ["types"] = new JArray(documentTypes.Select(t => t.ToJson())) };
                }
                string name = (string)input["name"];
                if (string.IsNullOrWhiteSpace(name))
                {
                    throw new PortalError(400, "INVALID_REQUEST_PARAMETER", "A document type needs a name");
                }
                var documentType = new DocumentType { Id = NextId().ToString(), Name = name, Grammar = input["grammar"], Active = bool.Parse((string)input["active"] ?? "false") };
                documentTypes.Add(documentType);
                status = 201;
                return documentType.ToJson();
            }
            if ((match = Regex.Match(path, @"^/api/v2/documenttypes/(\d+)/metadata$")).Success && method == "POST")
            {
                DocumentType documentType = documentTypes.FirstOrDefault(t => t.Id == match.Groups[1].Value);
                if (documentType == null)
                {
                    throw new PortalError(404, "RESOURCE_NOTFOUND", "Unknown document type " + match.Groups[1].Value);
                }
                string type = (string)input["type"];
                if (!MetadataTypes.Contains(type))
                {
                    throw new PortalError(400, "INVALID_REQUEST_PARAMETER", "Unknown metadata type " + type);
                }
                documentType.Fields[(string)input["name"]] = type;
                status = 201;
                return new JObject();
            }
            if ((match = Regex.Match(path, @"^/api/v2/folders/(\d+)$")).Success && method == "GET")
            {
                string idFolder = match.Groups[1].Value;
                if (folders.All(f => f.Id != idFolder))
                {
                    throw new PortalError(404, "FOLDER_NOTFOUND", "Unknown folder " + idFolder);
                }
                IEnumerable<Folder> children = context.Request.QueryString["type"] == "folder" ? folders.Where(f => f.IdParent == idFolder) : Enumerable.Empty<Folder>();
                return new JObject { ["folders"] = new JArray(children.Select(f => new JObject { ["id"] = f.Id, ["name"] = f.Name })) };
            }
            if (path == "/api/v2/version" && method == "GET")
            {
                return new JObject { ["app"] = new JObject { ["version"] = Version }, ["user"] = new JObject { ["username"] = account.Login } };
            }
            if (path == "/api/v2/queue" && method == "POST")
            {
                account.Queue.Add(new QueuedFile { FileName = (string)input["fileName"], Content = Content(input) });
                status = 201;
                return new JObject();
            }
            throw new PortalError(404, "RESOURCE_NOTFOUND", method + " " + path);
        }

        private Account Authenticate(HttpListenerRequest request)
        {
            string apiKey = request.Headers["X-Api-Key"];
            if (apiKey != null)
            {
                return accounts.FirstOrDefault(a => a.ApiKeys.ContainsKey(apiKey))
                    ?? throw new PortalError(401, "BAD_API_KEY", "Unknown API key");
            }
            string authorization = request.Headers["Authorization"] ?? string.Empty;
            string[] credentials = authorization.StartsWith("Basic ")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2)
                : new[] { string.Empty, string.Empty };
            return accounts.FirstOrDefault(a => a.Login == credentials[0] && a.Password == credentials[1])
                ?? throw new PortalError(401, "BAD_CREDENTIALS", "Wrong login or password");
        }

        private PortalDocument AddDocument(JObject document, JObject input, string type)
        {
            var added = new PortalDocument { Id = NextId(), Name = (string)document["name"], Type = type };
            foreach (JProperty metadata in (document["metadatas"] as JObject ?? new JObject()).Properties())
            {
                added.Metadatas[metadata.Name] = (string)metadata.Value;
            }
            added.Versions.Add(NewVersion(added, Path.GetExtension((string)input["fileName"]), input));
            documents.Add(added.Id, added);
            return added;
        }

        /// <summary>
        /// A document of the given id; for the version call an unknown one is a rejected version.
        /// </summary>
        private PortalDocument GetDocument(string id, bool versionCall)
        {
            PortalDocument document;
            if (documents.TryGetValue(int.Parse(id), out document))
            {
                return document;
            }
            throw versionCall ? VersionError(404, "DOCUMENT_NOTFOUND", "Unknown document " + id, 0)
                : new PortalError(404, "DOCUMENT_NOTFOUND", "Unknown document " + id);
        }

        private static DocumentVersion NewVersion(PortalDocument document, string extension, JObject input)
        {
            return new DocumentVersion
            {
                Number = document.Versions.Count + 1,
                Extension = extension,
                FileName = (string)input["fileName"],
                Content = Content(input),
                Checksum = (string)input["checksum"],
                ChecksumAlgo = (string)input["checksumAlgo"]
            };
        }

        private static byte[] Content(JObject input)
        {
            string content = (string)input["content"];
            if (string.IsNullOrEmpty(content))
            {
                throw new PortalError(400, "INVALID_REQUEST_PARAMETER", "NO_FILE_PASSED");
            }
            return Convert.FromBase64String(content);
        }

        /// <summary>
        /// A rejected version: its message is JSON with code, message and version.
        /// </summary>
        private static PortalError VersionError(int status, string code, string message, int version)
        {
            string detail = new JObject { ["code"] = code, ["message"] = message, ["version"] = version }.ToString(Formatting.None);
            return new PortalError(status, code, detail);
        }

        private static JObject KeyJson(string key, string description)
        {
            return new JObject { ["description"] = description, ["api_key"] = key };
        }

        private int NextId()
        {
            return ++lastId;
        }

        private class PortalError : Exception
        {
            public PortalError(int status, string code, string message) : base(message)
            {
                Status = status;
                Code = code;
            }

            public int Status { get; }
            public string Code { get; }
        }

        private class Account
        {
            public string Login;
            public string Password;
            public readonly Dictionary<string, string> ApiKeys = new Dictionary<string, string>();
            public readonly List<QueuedFile> Queue = new List<QueuedFile>();
        }

        private class Folder
        {
            public string Id;
            public string IdParent;
            public string Name;
        }

        private class DocumentType
        {
            public string Id;
            public string Name;
            public JToken Grammar;
            public bool Active;
            public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

            public JObject ToJson()
            {
                return new JObject { ["type"] = new JObject { ["id"] = Id, ["name"] = Name, ["grammar"] = Grammar, ["rule"] = new JObject { ["active"] = Active } } };
            }
        }
    }

    public class PortalDocument
    {
        public int Id;
        public string Name;
        public string Type;
        public string IdFolder;
        public readonly Dictionary<string, string> Metadatas = new Dictionary<string, string>();
        public readonly List<DocumentVersion> Versions = new List<DocumentVersion>();
        public readonly List<string> Comments = new List<string>();
    }

    public class DocumentVersion
    {
        public int Number;
        public string Extension;
        public string FileName;
        public byte[] Content;
        public string Checksum;
        public string ChecksumAlgo;
    }

    public class QueuedFile
    {
        public string FileName;
        public byte[] Content;
    }
}
