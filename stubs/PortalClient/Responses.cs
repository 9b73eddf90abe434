// Stand-in for the document portal's client library: answers read from the portal's JSON.
using System.Collections.Generic;
using OpenBeeApi.Common;

namespace OpenBeeApi.WSRestV3Response.ApiKey
{
    public class ApiKeyInfo
    {
        public string description { get; set; }
        public string api_key { get; set; }
    }

    public class ObResponseGetApiKeys : ObResponse
    {
        public List<ApiKeyInfo> ApiKeys { get; set; }
    }

    public class ObResponseAddApiKeys : ObResponse
    {
        public ApiKeyInfo ApiKey { get; set; }
    }
}

namespace OpenBeeApi.WSRestV2Response.DocumentTypesResp
{
    public class DocumentTypes
    {
        public List<DocumentType> types { get; set; }
    }

    public class DocumentType
    {
        public DocumentTypeInfo type { get; set; }
    }

    public class DocumentTypeInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        public DocumentTypeRule rule { get; set; }
    }

    public class DocumentTypeRule
    {
        public bool active { get; set; }
    }
}

namespace OpenBeeApi.WSRestV2Response.DocumentTypes
{
    using DocumentTypesResp;

    public class ObResponseDocumentTypesGET : ObResponse
    {
        public DocumentTypesResp.DocumentTypes DocumentTypes { get; set; }
    }

    public class ObResponseDocumentTypesPOST : ObResponse
    {
        public DocumentType DocumentType { get; set; }
    }
}
