// Stand-in for the document portal's client library: the REST facades DICommon calls.
using System.Collections.Generic;
using System.IO;
using OpenBeeApi.Common;
using OpenBeeApi.Common.Serialisation;
using OpenBeeApi.WSRestV2Request;
using OpenBeeApi.WSRestV2Request.Documents;
using OpenBeeApi.WSRestV2Request.DocumentsQueue;
using OpenBeeApi.WSRestV2Request.DocumentTypes;
using OpenBeeApi.WSRestV2Request.Folders;
using OpenBeeApi.WSRestV2Response.DocumentTypes;
using OpenBeeApi.WSRestV2Response.DocumentTypesResp;
using OpenBeeApi.WSRestV3Request.ApiKey;
using OpenBeeApi.WSRestV3Request.Browse;
using OpenBeeApi.WSRestV3Response.ApiKey;
using OpenBeeApi.WSRestRequest.PostRequest;

namespace OpenBeeApi
{
    public static class WSRestV3Facade
    {
        public static ObResponseGetApiKeys GetApiKeys(ObRequestGetApiKeys request)
        {
            var response = new ObResponseGetApiKeys();
            response.ApiKeys = RestTransport.Send(request.WsRequest, "GET", "api/v3/apikeys", null, response)["api_keys"]?.ToObject<List<ApiKeyInfo>>();
            return response;
        }

        public static ObResponseAddApiKeys AddApiKey(ObRequestAddApiKey request)
        {
            var response = new ObResponseAddApiKeys();
            response.ApiKey = RestTransport.Send(request.WsRequest, "POST", "api/v3/apikeys", new { description = request.Description }, response)["api_key"]?.ToObject<ApiKeyInfo>();
            return response;
        }

        public static ObResponseAddDocument AddDocument(ObRequestAddDocument request)
        {
            var response = new ObResponseAddDocument();
            var body = new
            {
                document = request.Document,
                fileName = Path.GetFileName(request.Document.file),
                content = RestTransport.FileContent(request.Document.file),
                checksum = request.Checksum,
                checksumAlgo = request.ChecksumAlgo.ToString(),
                comment = request.Comment
            };
            response.IdDocument = (string)RestTransport.Send(request.WsRequest, "POST", "api/v3/documents", body, response)["idDocument"];
            return response;
        }

        public static ObResponse AddVersions(ObRequestAddDocumentVersions request)
        {
            var response = new ObResponse();
            var versions = new List<object>();
            foreach (DocumentVersionInputV3 version in request.Versions)
            {
                versions.Add(new { version.extension, fileName = Path.GetFileName(version.filePath), content = RestTransport.FileContent(version.filePath) });
            }
            var body = new { versions, checksum = request.Checksum, checksumAlgo = request.ChecksumAlgo.ToString() };
            RestTransport.Send(request.WsRequest, "POST", "api/v3/documents/" + request.IdDocument + "/versions", body, response);
            return response;
        }
    }

    public static class WSRestV2Facade
    {
        public static ObResponse DocumentPut(ObRequestDocumentPut request)
        {
            var response = new ObResponse();
            var body = new
            {
                fileName = Path.GetFileName(request.FilePath),
                content = RestTransport.FileContent(request.FilePath),
                comment = request.Comment,
                checksum = request.Checksum,
                checksumAlgo = request.ChecksumAlgo.ToString()
            };
            RestTransport.Send(request.WsRequest, "PUT", "api/v2/documents/" + request.IdDocument, body, response);
            return response;
        }

        public static ObResponse CreateDocumentPost(ObRequestCreateDocumentPost request)
        {
            var response = new ObResponse();
            var body = new
            {
                document = request.Document,
                fileName = Path.GetFileName(request.Document.file),
                content = RestTransport.FileContent(request.Document.file),
                checksum = request.Checksum,
                checksumAlgo = request.ChecksumAlgo?.ToString()
            };
            RestTransport.Send(request.WsRequest, "POST", "api/v2/documents", body, response);
            return response;
        }

        public static ObResponse DocumentPost(ObRequestDocumentPost request)
        {
            var response = new ObResponse();
            var body = new { request.Document.metadatas, comment = request.Comment };
            RestTransport.Send(request.WsRequest, "POST", "api/v2/documents/" + request.Document.idDocument, body, response);
            return response;
        }

        public static ObResponseDocumentTypesGET DocumentTypes(ObRequestDocumentTypesGET request)
        {
            var response = new ObResponseDocumentTypesGET();
            response.DocumentTypes = RestTransport.Send(request.WsRequest, "GET", "api/v2/documenttypes", null, response).ToObject<DocumentTypes>();
            return response;
        }

        public static ObResponseDocumentTypesPOST AddDocumentType(ObRequestDocumentTypesPOST request)
        {
            var response = new ObResponseDocumentTypesPOST();
            var body = new { name = request.Name, grammar = request.Grammar, active = request.IsActiveRule };
            response.DocumentType = RestTransport.Send(request.WsRequest, "POST", "api/v2/documenttypes", body, response).ToObject<DocumentType>();
            return response;
        }

        public static ObResponse AddMetadata(ObRequestCreateMetadata request)
        {
            var response = new ObResponse();
            var body = new
            {
                name = request.Name,
                type = request.TypeName,
                defaultValue = request.DefaultValue,
                listValues = request.ListValues,
                mandatory = request.Mandatory,
                unique = request.Unique
            };
            RestTransport.Send(request.WsRequest, "POST", "api/v2/documenttypes/" + request.IdDocumentType + "/metadata", body, response);
            return response;
        }

        public static ObResponseFolderGet FolderGet(ObRequestFolderGet request)
        {
            var response = new ObResponseFolderGet();
            string query = "?type=" + request.ObjectType;
            query += request.OrderBy == null ? string.Empty : "&orderBy=" + request.OrderBy;
            query += request.Offset == null ? string.Empty : "&offset=" + request.Offset;
            query += request.Limit == null ? string.Empty : "&limit=" + request.Limit;
            response.FolderGetObj = RestTransport.Send(request.WsRequest, "GET", "api/v2/folders/" + request.IdFolder + query, null, response).ToObject<FolderGetObj>();
            return response;
        }

        public static ObResponseVersion Version(ObRequestVersion request)
        {
            var response = new ObResponseVersion();
            response.Version = RestTransport.Send(request.WsRequest, "GET", "api/v2/version", null, response).ToObject<VersionInfo>();
            return response;
        }

        public static ObResponse QueuePost(ObRequestQueuePOST request)
        {
            var response = new ObResponse();
            var body = new { fileName = Path.GetFileName(request.FilePath), content = RestTransport.FileContent(request.FilePath) };
            RestTransport.Send(request.WsRequest, "POST", "api/v2/queue", body, response);
            return response;
        }
    }

    /// <summary>
    /// The portal's older REST calls.
    /// </summary>
    public static class WSRestFacade
    {
        public static ObResponse AddComment(ObPostRequestAddComment request)
        {
            var response = new ObResponse();
            var body = new { comment = request.Comment, idVersion = request.IdVersion };
            RestTransport.Send(request.WsRequest, "POST", "api/documents/" + request.IdDocument + "/comments", body, response);
            return response;
        }
    }
}
