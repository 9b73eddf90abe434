// Stand-in for the document portal's client library: the request types, carrying their inputs.
using System.Collections.Generic;
using OpenBeeApi.Common;
using OpenBeeApi.Common.Request;
using OpenBeeApi.Common.Serialisation;
using OpenBeeApi.Common.Utility;

namespace OpenBeeApi.WSRestV3Request.ApiKey
{
    public class ObRequestGetApiKeys : ObRequest
    {
        public ObRequestGetApiKeys(ObWsRequest wsRequest) : base(wsRequest) { }
    }

    public class ObRequestAddApiKey : ObRequest
    {
        public ObRequestAddApiKey(ObWsRequest wsRequest, string description) : base(wsRequest)
        {
            Description = description;
        }

        public string Description { get; }
    }
}

namespace OpenBeeApi.WSRestV3Request.Browse
{
    public class ObRequestAddDocument : ObRequest
    {
        public ObRequestAddDocument(ObWsRequest wsRequest, Document2 document, string checksum, ObChecksumAlgo checksumAlgo, string comment) : base(wsRequest)
        {
            Document = document;
            Checksum = checksum;
            ChecksumAlgo = checksumAlgo;
            Comment = comment;
        }

        public Document2 Document { get; }
        public string Checksum { get; }
        public ObChecksumAlgo ChecksumAlgo { get; }
        public string Comment { get; }
    }

    public class ObRequestAddDocumentVersions : ObRequest
    {
        public ObRequestAddDocumentVersions(ObWsRequest wsRequest, List<DocumentVersionInputV3> versions, string checksum, ObChecksumAlgo checksumAlgo, string idDocument) : base(wsRequest)
        {
            Versions = versions;
            Checksum = checksum;
            ChecksumAlgo = checksumAlgo;
            IdDocument = idDocument;
        }

        public List<DocumentVersionInputV3> Versions { get; }
        public string Checksum { get; }
        public ObChecksumAlgo ChecksumAlgo { get; }
        public string IdDocument { get; }
    }
}

namespace OpenBeeApi.WSRestV2Request
{
    public class ObRequestVersion : ObRequest
    {
        public ObRequestVersion(ObWsRequest wsRequest) : base(wsRequest) { }
    }
}

namespace OpenBeeApi.WSRestV2Request.Documents
{
    /// <summary>
    /// A new version of a document, from a file.
    /// </summary>
    public class ObRequestDocumentPut : ObRequest
    {
        public ObRequestDocumentPut(ObWsRequest wsRequest, string idDocument, string filePath, string comment, string checksum, ObChecksumAlgo checksumAlgo) : base(wsRequest)
        {
            IdDocument = idDocument;
            FilePath = filePath;
            Comment = comment;
            Checksum = checksum;
            ChecksumAlgo = checksumAlgo;
        }

        public string IdDocument { get; }
        public string FilePath { get; }
        public string Comment { get; }
        public string Checksum { get; }
        public ObChecksumAlgo ChecksumAlgo { get; }
    }

    /// <summary>
    /// A new document in a folder.
    /// </summary>
    public class ObRequestCreateDocumentPost : ObRequest
    {
        public ObRequestCreateDocumentPost(ObWsRequest wsRequest, Document2 document, string checksum, ObChecksumAlgo? checksumAlgo) : base(wsRequest)
        {
            Document = document;
            Checksum = checksum;
            ChecksumAlgo = checksumAlgo;
        }

        public Document2 Document { get; }
        public string Checksum { get; }
        public ObChecksumAlgo? ChecksumAlgo { get; }
    }

    /// <summary>
    /// New metadata values of a document.
    /// </summary>
    public class ObRequestDocumentPost : ObRequest
    {
        public ObRequestDocumentPost(ObWsRequest wsRequest, Document2 document, string comment) : base(wsRequest)
        {
            Document = document;
            Comment = comment;
        }

        public Document2 Document { get; }
        public string Comment { get; }
    }
}

namespace OpenBeeApi.WSRestV2Request.DocumentTypes
{
    public class ObRequestDocumentTypesGET : ObRequest
    {
        public ObRequestDocumentTypesGET(ObWsRequest wsRequest) : base(wsRequest) { }
    }

    public class ObRequestDocumentTypesPOST : ObRequest
    {
        public ObRequestDocumentTypesPOST(ObWsRequest wsRequest, string name, Grammar grammar, string isActiveRule) : base(wsRequest)
        {
            Name = name;
            Grammar = grammar;
            IsActiveRule = isActiveRule;
        }

        public string Name { get; }
        public Grammar Grammar { get; }
        public string IsActiveRule { get; }
    }

    /// <summary>
    /// A new metadata field of a document type; typeName is a portal metadata type name.
    /// </summary>
    public class ObRequestCreateMetadata : ObRequest
    {
        public ObRequestCreateMetadata(ObWsRequest wsRequest, string idDocumentType, string name, string typeName, string defaultValue,
            string listValues, string mandatory, string unique) : base(wsRequest)
        {
            IdDocumentType = idDocumentType;
            Name = name;
            TypeName = typeName;
            DefaultValue = defaultValue;
            ListValues = listValues;
            Mandatory = mandatory;
            Unique = unique;
        }

        public string IdDocumentType { get; }
        public string Name { get; }
        public string TypeName { get; }
        public string DefaultValue { get; }
        public string ListValues { get; }
        public string Mandatory { get; }
        public string Unique { get; }
    }
}

namespace OpenBeeApi.WSRestV2Request.Folders
{
    /// <summary>
    /// The children of a folder of the given object type; the paging values are optional.
    /// </summary>
    public class ObRequestFolderGet : ObRequest
    {
        public ObRequestFolderGet(ObWsRequest wsRequest, string idFolder, string objectType, string orderBy, string offset, string limit) : base(wsRequest)
        {
            IdFolder = idFolder;
            ObjectType = objectType;
            OrderBy = orderBy;
            Offset = offset;
            Limit = limit;
        }

        public string IdFolder { get; }
        public string ObjectType { get; }
        public string OrderBy { get; }
        public string Offset { get; }
        public string Limit { get; }
    }
}

namespace OpenBeeApi.WSRestV2Request.DocumentsQueue
{
    /// <summary>
    /// A file for the import queue of the key's owner.
    /// </summary>
    public class ObRequestQueuePOST : ObRequest
    {
        public ObRequestQueuePOST(ObWsRequest wsRequest, string filePath) : base(wsRequest)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }
}

namespace OpenBeeApi.WSRestRequest.PostRequest
{
    public class ObPostRequestAddComment : ObRequest
    {
        public ObPostRequestAddComment(ObWsRequest wsRequest, string idDocument, string idVersion, string comment) : base(wsRequest)
        {
            IdDocument = idDocument;
            IdVersion = idVersion;
            Comment = comment;
        }

        public string IdDocument { get; }
        public string IdVersion { get; }
        public string Comment { get; }
    }
}
