/*
 * Wraps the document-management portal's REST client for the importer: it gets and checks API
 * keys, uploads documents and versions, adds comments and metadata, reads document types and
 * folders, queues files and reads the portal version and user name. Each call builds a fresh
 * request with CreateObWsRequest from the portal and proxy settings, and CreatProxy picks the
 * proxy. Failures are logged and rethrown as a plain Exception. That exception's text comes from
 * GetExceptionMessage, which turns web status values and portal error codes into localized
 * resource strings through GetOBExceptionMessage. Apart from the settable DmsVersion property, the
 * class holds no state between calls.
 */
using DataImporterDAO;
using OpenBeeApi;
using OpenBeeApi.Common;
using OpenBeeApi.Common.Request;
using OpenBeeApi.Common.Serialisation;
using OpenBeeApi.Common.Utility;
using OpenBeeApi.WSRestV2Request.DocumentsQueue;
using OpenBeeApi.WSRestV2Request.DocumentTypes;
using OpenBeeApi.WSRestV2Request.Documents;
using OpenBeeApi.WSRestV2Request.Folders;
using OpenBeeApi.WSRestV2Response.DocumentTypes;
using OpenBeeApi.WSRestV2Response.DocumentTypesResp;
using OpenBeeApi.WSRestV3Request.ApiKey;
using OpenBeeApi.WSRestV3Response.ApiKey;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using DataImporterDAO.DIEnum;
using DICommon.Resources;
using Newtonsoft.Json;

namespace DICommon.DMS
{
    public static class DMSHelper
    {
        /// <summary>
        /// These three strings are tags passed to GetExceptionMessage to pick its switch branch;
        /// the value "Exception" matches no case there, so it always yields the default error text.
        /// </summary>
        private const string Exception = "Exception";
        private const string WebException = "WebException";
        private const string ObException = "ObException";
        /// <summary>
        /// Portal message text that GetExceptionMessage turns into the file-not-found resource.
        /// </summary>
        private const string NoFilePassedMessage = "NO_FILE_PASSED";
        private const int SuccessCode = 200;
        /// <summary>
        /// Description used to find, or else create, the importer's key among the account's API
        /// keys.
        /// </summary>
        private const string DescriptionAPIKey = "DATAIMPORTER";

        public static DIEnum.VersionComparator DmsVersion { get; set; }

        /// <summary>
        /// Returns the portal API key whose description is DescriptionAPIKey, creating it on the
        /// portal when none exists. Both responses are disposed in the finally block whether the
        /// call succeeds or throws.
        /// </summary>
        public static string GetApiKey(PortalConfig portalConfig, ProxyConfig proxyConfig)
        {
            LogManager.Debug($"Start GetApiKey ({portalConfig.Address}:{portalConfig.Port}, {portalConfig.Login})", typeof(DMSHelper));
            var apikey = string.Empty;
            ObResponseGetApiKeys responseGetApi = null;
            ObResponseAddApiKeys responseAddApi = null;
            try
            {
                // Address, login, password and a non-zero port are all required. This exception is
                // thrown inside the try, so the general catch below replaces its text with the
                // default error resource; only the log keeps the original wording.
                if (string.IsNullOrEmpty(portalConfig.Address) || portalConfig.Port == 0 || string.IsNullOrEmpty(portalConfig.Login) || string.IsNullOrEmpty(portalConfig.Password))
                {
                    throw new Exception("Fields mandatory not entered");
                }

                responseGetApi = WSRestV3Facade.GetApiKeys(new ObRequestGetApiKeys(CreateObWsRequest(portalConfig, proxyConfig)));
                // A key is added when the list is null, empty, or has no entry with the importer
                // description. Otherwise the first matching key is reused, so repeated calls do
                // not create duplicates.
                if (responseGetApi.ApiKeys == null || !responseGetApi.ApiKeys.Any() || !responseGetApi.ApiKeys.Where(x => x.description == DescriptionAPIKey).Any())
                {
                    responseAddApi = WSRestV3Facade.AddApiKey(new ObRequestAddApiKey(CreateObWsRequest(portalConfig, proxyConfig), DescriptionAPIKey));
                    apikey = responseAddApi.ApiKey.api_key;
                }
                else
                {
                    apikey = responseGetApi.ApiKeys.Where(x => x.description == DescriptionAPIKey).FirstOrDefault().api_key;
                }
            }
            catch (ObException obException)
            {
                LogManager.Error("Error GetApiKey", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error GetApiKey", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error GetApiKey", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            finally
            {
                if (responseGetApi != null)
                {
                    responseGetApi.Dispose();
                    responseGetApi = null;
                }

                if (responseAddApi != null)
                {
                    responseAddApi.Dispose();
                    responseAddApi = null;
                }
            }
            LogManager.Debug("End GetApiKey", typeof(DMSHelper));
            return apikey;
        }

        /// <summary>
        /// Throws unless the configured key is non-empty and the portal returns at least one API
        /// key for the request built from it. It does not check that any returned key matches the
        /// configured one or the importer description.
        /// </summary>
        public static void ValidateApiKey(DIConfig diConfig)
        {
            LogManager.Debug("Start ValidateApiKey", typeof(DMSHelper));
            ObResponseGetApiKeys responseGetApi = null;
            try
            {
                if (string.IsNullOrEmpty(diConfig.PortalConfig.ApiKey))
                {
                    throw new Exception(Resource.DataImporter_EmptyApiKey);
                }
                // The key itself is masked in the log.
                LogManager.Debug("API KEY: ***", typeof(PortalConfig));
                responseGetApi = WSRestV3Facade.GetApiKeys(new ObRequestGetApiKeys(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig)));
                if (responseGetApi.ApiKeys == null || !responseGetApi.ApiKeys.Any())
                {
                    throw new Exception(Resource.DataImporter_NoApiKeyFound);
                }
            }
            catch (ObException obException)
            {
                LogManager.Error("Error ValidateApiKey", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error ValidateApiKey", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error ValidateApiKey", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            finally
            {
                if (responseGetApi != null)
                {
                    responseGetApi.Dispose();
                    responseGetApi = null;
                }
            }
            LogManager.Debug("End ValidateApiKey", typeof(DMSHelper));
        }

        /// <summary>
        /// Uploads a new document filed under the document's category, with its metadata and an MD5
        /// checksum, and returns the numeric id the portal assigns. Unlike most methods here,
        /// errors are wrapped with the original as inner exception and are not logged.
        /// </summary>
        public static int AddDocument(DIConfig diConfig, string documentPath, List<DocumentMetadata> metadatas, Document document, bool useRemoteFolder, RemoteFolderParams remoteFolderParams)
        {
            var idDocumentPortal = 0;
            LogManager.Debug($"Start AddDocument (IdDocument {document.Id}, Path {documentPath}) ", typeof(DMSHelper));
            // Metadata are grouped by portal id, ignoring case. Each key takes the first non-empty
            // value in its group, or null if all are empty. For example ("Ref", "") and ("REF",
            // "A1") give one entry, "Ref" → "A1". A null MetaIdPortal would make ToDictionary
            // throw.
            var dict = metadatas.GroupBy(p => p.MetaIdPortal, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.FirstOrDefault(docMetadata => !string.IsNullOrEmpty(docMetadata.MetaValue))?.MetaValue, StringComparer.OrdinalIgnoreCase);
            var dmsDoc = new Document2
            {
                name = Path.GetFileNameWithoutExtension(documentPath),
                file = documentPath,
                type = document.IdFilingCategory,
                metadatas = dict
            };
            // Computed before the try, so a checksum failure propagates unwrapped.
            var checksum = DIUtility.CalculateChecksum(useRemoteFolder, documentPath, remoteFolderParams);
            try
            {
                // A returned id that is not an integer makes int.Parse throw, and the general
                // catch reports it as the default error.
                idDocumentPortal = int.Parse(WSRestV3Facade.AddDocument(new OpenBeeApi.WSRestV3Request.Browse.ObRequestAddDocument(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), dmsDoc, checksum, ObChecksumAlgo.MD5, string.Empty)).IdDocument);
            }
            catch (ObException ex)
            {
                throw new Exception(GetExceptionMessage(ex, ObException), ex);
            }
            catch (WebException ex)
            {
                throw new Exception(GetExceptionMessage(ex, WebException), ex);
            }
            catch (Exception ex)
            {
                throw new Exception(GetExceptionMessage(ex, Exception), ex);
            }
            LogManager.Debug(string.Concat("End AddDocument: ", documentPath, " with id: ", idDocumentPortal), typeof(DMSHelper));
            return idDocumentPortal;
        }

        /// <summary>
        /// Uploads documentPath as a new version of an existing portal document, sending its MD5
        /// checksum. A response status other than 200 only skips the success log; it is not treated
        /// as an error.
        /// </summary>
        public static void AddVersion(DIConfig diConfig, string documentPath, string idDocumentPortal, bool useRemoteFolder, RemoteFolderParams remoteFolderParams)
        {
            LogManager.Debug("Start adding version for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));

            var checksum = DIUtility.CalculateChecksum(useRemoteFolder, documentPath, remoteFolderParams);
            try
            {
                if (WSRestV2Facade.DocumentPut(new OpenBeeApi.WSRestV2Request.Documents.ObRequestDocumentPut(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), idDocumentPortal, documentPath, string.Empty, checksum, ObChecksumAlgo.MD5)).StatusCode == SuccessCode)
                {
                    LogFileManager.Debug("Version added with success on portal for IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), null);
                }
            }
            catch (ObException obException)
            {
                LogManager.Error("Error AddVersion for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error AddVersion for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error AddVersion for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            LogManager.Debug("End adding version for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));
        }

        /// <summary>
        /// Sends one file with its extension as a new version through the V3 endpoint. The caller
        /// must check VersionError: a portal error whose message parses as AddVersionError is
        /// returned there and not thrown.
        /// </summary>
        public static void AddVersionbyExtension(DIConfig diConfig, string versionPath, string extension, string idDocumentPortal, bool useRemoteFolder, RemoteFolderParams remoteFolderParams, out AddVersionError VersionError)
        {
            VersionError = null;
            LogManager.Debug("Start adding versions V3 for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));
            try
            {
                var lstVersions = new List<DocumentVersionInputV3>();
                var docVersionInputV3 = new DocumentVersionInputV3
                {
                    filePath = versionPath,
                    extension = extension
                };
                lstVersions.Add(docVersionInputV3);
                // The null argument leaves the request without a checksum, unlike AddVersion.
                WSRestV3Facade.AddVersions(new OpenBeeApi.WSRestV3Request.Browse.ObRequestAddDocumentVersions(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), lstVersions, null, ObChecksumAlgo.MD5, idDocumentPortal));
            }
            catch (ObException obException)
            {
                // If the message cannot be parsed, the ObException is logged and rethrown in the
                // usual wrapped form.
                try
                {
                    VersionError = JsonConvert.DeserializeObject<AddVersionError>(obException.message);
                }
                catch (Exception)
                {
                    LogManager.Error("Error AddVersions for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), obException);
                    throw new Exception(GetExceptionMessage(obException, ObException));
                }
            }
            catch (WebException webException)
            {
                LogManager.Error("Error AddVersions for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error AddVersions for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), ex);
                // Other exceptions are rethrown as they are, not wrapped with a resource message.
                throw;
            }
            LogManager.Debug("End adding versions V3 for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));
        }

        /// <summary>
        /// Creates a document inside destinationFolder, named after documentName without its
        /// extension, and returns the portal id read from the response. The document argument only
        /// feeds the log message, and no filing category is set.
        /// </summary>
        public static int AddDocumentToFolder(DIConfig diConfig, string documentPath, string documentName, string destinationFolder, Document document, bool useRemoteFolder, RemoteFolderParams remoteFolderParams)
        {
            var idDocumentPortal = 0;
            LogManager.Debug($"Start AddDocumentToFolder (IdDocument {document.Id}, Path {documentPath}) ", typeof(DMSHelper));
            var dmsDoc = new Document2
            {
                name = Path.GetFileNameWithoutExtension(documentName),
                file = documentPath,
                idParentFolder = destinationFolder
            };
            var checksum = DIUtility.CalculateChecksum(useRemoteFolder, documentPath, remoteFolderParams);

            try
            {
                var response = WSRestV2Facade.CreateDocumentPost(new OpenBeeApi.WSRestV2Request.Documents.ObRequestCreateDocumentPost(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), dmsDoc, null, null));
                // The id is the text after the last '/' of the Content-Location header. For
                // example, ".../documents/1234" gives 1234. A missing header, a slash at position
                // 0 or 1, or non-numeric text leaves the id at 0 without error.
                if (!String.IsNullOrEmpty(response.ContentLocation) && response.ContentLocation.LastIndexOf("/") > 1)
                {
                    int.TryParse(response.ContentLocation.Substring(response.ContentLocation.LastIndexOf("/") + 1), out idDocumentPortal);
                }
            }
            catch (ObException ex)
            {
                throw new Exception(GetExceptionMessage(ex, ObException), ex);
            }
            catch (WebException ex)
            {
                throw new Exception(GetExceptionMessage(ex, WebException), ex);
            }
            catch (Exception ex)
            {
                throw new Exception(GetExceptionMessage(ex, Exception), ex);
            }
            LogManager.Debug(string.Concat("End AddDocumentToFolder: ", documentPath, " with id: ", idDocumentPortal), typeof(DMSHelper));
            return idDocumentPortal;
        }

        /// <summary>
        /// Posts a comment on a portal document through the older REST facade, passing an empty
        /// string as the second request argument.
        /// </summary>
        public static void AddComment(DIConfig diConfig, string idDocumentPortal, string comment)
        {
            LogManager.Debug("Start adding new comment for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));
            try
            {
                WSRestFacade.AddComment(new OpenBeeApi.WSRestRequest.PostRequest.ObPostRequestAddComment(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), idDocumentPortal, "", comment));
                LogFileManager.Debug("Comment added with success on portal for IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), null);
            }
            catch (ObException obException)
            {
                LogManager.Error("Error AddComment for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error AddComment for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error AddComment for document with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            LogManager.Debug("End adding comment for document on portal with IdDocumentPortal " + idDocumentPortal, typeof(DMSHelper));
        }

        /// <summary>
        /// Replaces metadata values on an existing portal document by id. As in AddVersion, a
        /// non-200 status is ignored silently.
        /// </summary>
        public static void UpdateDocumentMetadata(DIConfig diConfig, string idDocument, List<DocumentMetadata> metadatas)
        {
            var dmsDoc = new Document2()
            {
                idDocument = idDocument,
                // Grouped by portal id as in AddDocument, so a repeated id does not throw.
                metadatas = metadatas.GroupBy(p => p.MetaIdPortal, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.FirstOrDefault(docMetadata => !string.IsNullOrEmpty(docMetadata.MetaValue))?.MetaValue, StringComparer.OrdinalIgnoreCase)
            };

            try
            {
                if (WSRestV2Facade.DocumentPost(new OpenBeeApi.WSRestV2Request.Documents.ObRequestDocumentPost(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), dmsDoc, string.Empty)).StatusCode == SuccessCode)
                {
                    LogFileManager.Info("metadata updated with success for document idPortal: " + idDocument, typeof(DMSHelper), null);
                }

            }
            catch (ObException obException)
            {
                LogManager.Error("Error UpdateDocumentMetadata", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error UpdateDocumentMetadata", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error UpdateDocumentMetadata", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
        }

        /// <summary>
        /// Builds the per-call request object from the portal settings, the proxy from CreatProxy
        /// and its keep-alive flag, with no GPS data. Every public portal call here creates its own
        /// request through this method.
        /// </summary>
        private static ObWsRequest CreateObWsRequest(PortalConfig portalConfig, ProxyConfig proxyConfig)
        {
            LogManager.Debug("Create ObWsRequest ", typeof(DMSHelper));

            bool keep = false;
            // keep is passed by ref so CreatProxy can set it, but it always comes back false.
            var proxy = CreatProxy(proxyConfig, ref keep);
            GPSInfos gPSInfo = null;

            try
            {
                // The port is sent as text; the two literal flags are positional options of the
                // ObWsRequest constructor.
                return new ObWsRequest(portalConfig.Login, portalConfig.Password, portalConfig.ApiKey, portalConfig.Address, portalConfig.Port.ToString(), portalConfig.UseSSL, proxy, portalConfig.Timeout, gPSInfo, false, true, keep);
            }
            catch (ObException obException)
            {
                LogManager.Error("Error creating OB WS request", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
        }

        /// <summary>
        /// Returns, typed as object, the list of portal document types whose rule is active;
        /// inactive types are filtered out.
        /// </summary>
        public static object GetDocumentTypes(DIConfig diConfig)
        {
            try
            {
                var resultGetDocTypes = WSRestV2Facade.DocumentTypes(new ObRequestDocumentTypesGET(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig)));
                var result = resultGetDocTypes.DocumentTypes.types.Where(t => t.type.rule.active).ToList();
                return result;
            }
            catch (ObException obException)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
        }

        /// <summary>
        /// Creates a document type and returns the created type object. There is no try block, so
        /// client exceptions reach the caller unwrapped and unlogged.
        /// </summary>
        public static object AddDocumentType(DIConfig diConfig, string nameDocumentType, Grammar grammar, string isActiveRule)
        {
            return WSRestV2Facade.AddDocumentType(new ObRequestDocumentTypesPOST(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), nameDocumentType, grammar, isActiveRule)).DocumentType.type;
        }

        /// <summary>
        /// Adds an index field to the filing category, sending the DMSType member name as the field
        /// type and the text "False" for two boolean flags. Like AddDocumentType, it does not catch
        /// errors.
        /// </summary>
        public static void AddDocumentTypeMetadata(DIConfig diConfig, string indexName, DMSType type, String idFilingCategory)
        {
            WSRestV2Facade.AddMetadata(new ObRequestCreateMetadata(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), idFilingCategory, indexName, Enum.GetName(typeof(DMSType), type), string.Empty, string.Empty, "False", "False"));
        }

        /// <summary>
        /// Returns the direct child folders of idParentFolder. The "folder" argument restricts the
        /// listing to folders.
        /// </summary>
        public static List<Folder> GetFoldersFromParentFolder(DIConfig diConfig, string idParentFolder)
        {
            List<Folder> folders = new List<Folder>();
            try
            {
                // All three error kinds are wrapped with the "Exception" tag, which always gives
                // the default error text.
                folders = WSRestV2Facade.FolderGet(new ObRequestFolderGet(CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig), idParentFolder, "folder", null, null, null)).FolderGetObj.folders;
            }
            catch (ObException obException)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, Exception));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, Exception));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting document types", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            return folders;
        }

        /// <summary>
        /// Returns the portal application version, or DIConst.DefaultDmsVersion when the version
        /// call fails; that failure is only logged.
        /// </summary>
        public static string GetDmsVersion(DIConfig diConfig)
        {
            string dmsVersion = DIConst.DefaultDmsVersion;
            // Built outside the try, so a request-building failure is thrown to the caller instead
            // of falling back to the default version.
            var request = CreateObWsRequest(diConfig.PortalConfig, diConfig.ProxyConfig);
            try
            {
                var responseVersion = WSRestV2Facade.Version(new OpenBeeApi.WSRestV2Request.ObRequestVersion(request));
                dmsVersion = responseVersion.Version.app.version;
                LogFileManager.Info("Dms Version : " + dmsVersion, typeof(DMSHelper), null);
            }
            catch (ObException obException)
            {
                LogManager.Error("Error getting Dms Version", typeof(DMSHelper), obException);
            }
            catch (WebException wEx)
            {
                LogManager.Error("Error getting Dms Version", typeof(DMSHelper), wEx);
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting Dms Version", typeof(DMSHelper), ex);
            }
            return dmsVersion;
        }

        /// <summary>
        /// Reads the logged-in user name from the same version endpoint as GetDmsVersion, but
        /// errors are rethrown here instead of being swallowed.
        /// </summary>
        public static string GetUserName(PortalConfig portalConfig, ProxyConfig proxyConfig)
        {
            string dmsUserName = string.Empty;
            var request = CreateObWsRequest(portalConfig, proxyConfig);
            try
            {
                var responseVersion = WSRestV2Facade.Version(new OpenBeeApi.WSRestV2Request.ObRequestVersion(request));
                dmsUserName = responseVersion.Version.user.username;
                LogFileManager.Info("Dms userName : " + dmsUserName, typeof(DMSHelper), null);
            }
            catch (ObException obException)
            {
                LogManager.Error("Error getting Dms userName", typeof(DMSHelper), obException);
                throw new Exception(GetExceptionMessage(obException, ObException));
            }
            catch (WebException webException)
            {
                LogManager.Error("Error getting Dms userName", typeof(DMSHelper), webException);
                throw new Exception(GetExceptionMessage(webException, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting Dms userName", typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }
            return dmsUserName;
        }

        /// <summary>
        /// Sends a file to the portal's document queue. The request uses the portal configuration
        /// that GetPortalConfigByApiKey returns for the given apiKey, not diConfig.PortalConfig
        /// as-is. documentId is used only in log messages.
        /// </summary>
        public static void AddDocumentToQueue(DIConfig diConfig, string apiKey, string documentPath, int documentId)
        {
            LogManager.Debug(string.Format("Start AddDocumentToQueue (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper));
            try
            {
                ObRequestQueuePOST queuePost = new ObRequestQueuePOST(CreateObWsRequest(diConfig.PortalConfig.GetPortalConfigByApiKey(apiKey), diConfig.ProxyConfig), documentPath);
                WSRestV2Facade.QueuePost(queuePost);

                LogFileManager.Debug(string.Format("AddDocumentToQueue success (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper), null);
            }
            catch (ObException ex)
            {
                LogManager.Error(string.Format("Error AddDocumentToQueue (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, ObException));
            }
            catch (WebException ex)
            {
                LogManager.Error(string.Format("Error AddDocumentToQueue (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, WebException));
            }
            catch (Exception ex)
            {
                LogManager.Error(string.Format("Error AddDocumentToQueue (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper), ex);
                throw new Exception(GetExceptionMessage(ex, Exception));
            }

            LogManager.Debug(string.Format("End AddDocumentToQueue (IdDocument {0}, Path {1})", documentId, documentPath), typeof(DMSHelper));
        }

        /// <summary>
        /// Get exception message hydrate with js web exception or ob exception (find by the exception code)
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="exceptionType"></param>
        /// <returns></returns>
        private static string GetExceptionMessage(Exception ex, string exceptionType)
        {
            // Starts at the default error so that a failure inside the switch, such as a failed
            // cast, still returns usable text.
            var generateExceptionMessage = Resource.DataImporter_DmsHelper_Error_DefaultError;
            try
            {
                switch (exceptionType)
                {
                    case WebException:
                        var webEx = (WebException)ex;
                        generateExceptionMessage = webEx.Status.ToString();

                        // WebExceptionStatus names are compared after upper-casing. For example,
                        // WebExceptionStatus.Timeout gives "Timeout", which becomes "TIMEOUT".
                        // Three statuses have their own resources. Any other status is looked up
                        // under "DataImporter_DmsHelper_Error_" plus the status name; a key that
                        // does not exist gives an empty string, replaced by the default error.
                        if (generateExceptionMessage.ToUpper() == "TIMEOUT")
                        {
                            generateExceptionMessage = Resource.DataImporter_WebException_Timeout;
                        }
                        else if (generateExceptionMessage.ToUpper() == "CONNECTFAILURE")
                        {
                            generateExceptionMessage = Resource.DataImporter_WebException_ConnectFailure;
                        }
                        else if (generateExceptionMessage.ToUpper() == "NAMERESOLUTIONFAILURE")
                        {
                            generateExceptionMessage = Resource.DataImporter_WebException_NameResolutionFailure;
                        }
                        else
                        {
                            var resourceKey = "DataImporter_DmsHelper_Error_" + generateExceptionMessage;
                            generateExceptionMessage = Resource.ResourceManager.GetString(resourceKey);
                            if (string.IsNullOrEmpty(generateExceptionMessage))
                            {
                                generateExceptionMessage = Resource.DataImporter_DmsHelper_Error_DefaultError;
                            }
                        }
                        break;
                    // An unmapped non-empty code is returned as it is. For example, code
                    // "SOME_CODE" gives the text "SOME_CODE". A mapped code, or an empty one, then
                    // checks the message.
                    case ObException:
                        var obEx = (ObException)ex;
                        var resourceCode = GetOBExceptionMessage(obEx.code);
                        if (string.IsNullOrEmpty(resourceCode) && !string.IsNullOrEmpty(obEx.code))
                        {
                            generateExceptionMessage = obEx.code;
                            break;
                        }

                        // NO_FILE_PASSED takes priority over a mapped code. For example, code
                        // INTERNAL_ERROR with that message gives the file-not-found resource.
                        if (!string.IsNullOrEmpty(obEx.message) && obEx.message == NoFilePassedMessage)
                        {
                            generateExceptionMessage = Resource.DataImporter_FileNotFoundError;
                            break;
                        }

                        // Reached only with a mapped code or an empty code; an empty code gives
                        // the default error.
                        generateExceptionMessage = !string.IsNullOrEmpty(resourceCode) ? resourceCode : Resource.DataImporter_DmsHelper_Error_DefaultError;
                        break;
                    // Any other tag, including "Exception", returns the default error text
                    // directly.
                    default:
                        return generateExceptionMessage;
                }
            }
            catch (Exception exc)
            {
                LogManager.Error("Error getting exception message", typeof(DMSHelper), exc);
            }
            return generateExceptionMessage;
        }

        /// <summary>
        /// Returns the proxy for proxyConfig.Type. Type 0 returns null, type 1 uses the system
        /// default proxy with the current user's network credentials, and type 2 uses the
        /// configured address and port. Any other type throws. A null config also gives null, and
        /// keepAlive is always reset to false.
        /// </summary>
        public static WebProxy CreatProxy(ProxyConfig proxyConfig, ref bool keepAlive)
        {
            LogFileManager.Debug("Start create proxy ", typeof(DMSHelper), null);
            WebProxy proxy = null;
            keepAlive = false;

            if (proxyConfig != null)
            {
                LogFileManager.Debug("Authentification Type : " + proxyConfig.Type, typeof(DMSHelper), null);

                switch (proxyConfig.Type)
                {
                    case 0:
                        // Returns before the end log line, unlike the other cases.
                        return null;
                    case 1:
                        proxy = WebProxy.GetDefaultProxy();
                        proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                        break;
                    case 2:
                        proxy = new WebProxy(proxyConfig.Address, proxyConfig.Port);
                        // With authentication off, an empty NetworkCredential is set instead of
                        // leaving Credentials unset.
                        if (proxyConfig.Authentification)
                        {
                            proxy.Credentials = new NetworkCredential(proxyConfig.Login, proxyConfig.Password);
                        }
                        else
                        {
                            proxy.Credentials = new NetworkCredential();
                        }
                        break;
                    default:
                        throw new Exception(Resource.DataImporter_InvalidProxytype);
                }
            }
            LogFileManager.Debug("End create proxy ", typeof(DMSHelper), null);
            return proxy;
        }

        /// <summary>
        /// Maps a portal error code to its localized resource text. Matching is exact and
        /// case-sensitive, and an unknown or null code gives an empty string. GetExceptionMessage
        /// reads that empty string as "no mapping".
        /// </summary>
        private static string GetOBExceptionMessage(string code)
        {
            switch (code)
            {
                case "DOCUMENT_ALREADY_EXIST": return Resource.DataImporter_DmsHelper_Error_DOCUMENT_ALREADY_EXIST;
                case "DOCUMENT_NOTFOUND": return Resource.DataImporter_DmsHelper_Error_DOCUMENT_NOTFOUND;
                case "PERMISSION_DENIED": return Resource.DataImporter_DmsHelper_Error_PERMISSION_DENIED;
                case "FOLDER_NOTFOUND": return Resource.DataImporter_DmsHelper_Error_FOLDER_NOTFOUND;
                case "RESOURCE_NOTFOUND": return Resource.DataImporter_DmsHelper_Error_RESOURCE_NOTFOUND;
                case "INTERNAL_ERROR": return Resource.DataImporter_DmsHelper_Error_INTERNAL_ERROR;
                case "INVALID_REQUEST_PARAMETER": return Resource.DataImporter_DmsHelper_Error_INVALID_REQUEST_PARAMETER;
                case "PLUGIN_NOT_AVAILABLE": return Resource.DataImporter_DmsHelper_Error_PLUGIN_NOT_AVAILABLE;
                case "MAX_USER_EXCEEDED": return Resource.DataImporter_DmsHelper_Error_MAX_USER_EXCEEDED;
                case "FILE_MAX_SIZE_EXCEEDED": return Resource.DataImporter_DmsHelper_Error_FILE_MAX_SIZE_EXCEEDED;
                case "Primitive JSON non valide\u00A0: .": return Resource.DataImporter_DmsHelper_Error_DefaultError;
                // BAD_CREDENTIALS and INVALID_CREDENTIALS share the incorrect-password text.
                case "BAD_CREDENTIALS": return Resource.DataImporter_RestMethods_Authenticate_Error_IncorrectPassword;
                case "INVALID_FILE_SIZE": return Resource.DataImporter_DmsHelper_AddDocumentToPath_Error_INVALID_FILE_SIZE;
                case "ACCESS_DENIED_HTTP_EXCEPTION": return Resource.DataImporter_DmsHelper_Error_ACCESS_DENIED_HTTP_EXCEPTION;
                // This code maps to the invalid-password resource.
                case "MAX_SESSIONS_EXCEEDED": return Resource.DataImporter_DmsHelper_Error_INVALID_PASSWORD;
                case "DOCUMENT_ADD_IN_DISABLED_FOLDER": return Resource.DataImporter_DmsHelper_DOCUMENT_ADD_IN_DISABLED_FOLDER;
                case "DISABLED_ACCOUNT": return Resource.DataImporter_DmsHelper_DISABLED_ACCOUNT;
                case "INVALID_CREDENTIALS": return Resource.DataImporter_RestMethods_Authenticate_Error_IncorrectPassword;
                case "BAD_API_KEY": return Resource.DataImporter_DmsHelper_BAD_API_KEY;
                default: return string.Empty;
            }
        }
    }
}
