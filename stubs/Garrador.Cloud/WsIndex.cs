// Stand-in for the maker's indexing service data types (Garrador.Cloud.WsIndex): index lists, documents, commit containers, recognition and RDA.
using System;

namespace Garrador.Cloud.WsIndex
{
    public class IndexList
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>0 = any application.</summary>
        public int AppRefId { get; set; }
        public int MaxCheckoutDocs { get; set; }
        /// <summary>Bit 1: the pageset access level may be edited.</summary>
        public int Flags { get; set; }
        public int DefaultFolderPAL { get; set; }
        public int DefaultPagesetPAL { get; set; }
    }

    public class IndexListDetail
    {
        public int ListId { get; set; }
        /// <summary>"*" = the documents nobody has checked out; otherwise the user holding them.</summary>
        public string CheckoutUser { get; set; }
        public int TotalDocuments { get; set; }
        public int TotalDocumentPages { get; set; }
        public int SmallestDocumentPages { get; set; }
        public int LargestDocumentPages { get; set; }
        public int AverageDocumentPages { get; set; }
        public DateTime CreateTimeNewestDocument { get; set; }
        public DateTime CreateTimeOldestDocument { get; set; }
    }

    public class IndexListsInfo
    {
        public IndexList[] indexLists;
        public IndexListDetail[] indexListsDetails;
    }

    public class IndexDocument
    {
        public int DocId { get; set; }
        public DateTime CreateTime { get; set; }
        public int PageCount { get; set; }
        public string MetaInfo { get; set; }
        public string Comment { get; set; }
        public int DocType { get; set; }
        public int OriginDocId { get; set; }
        public int[] NonImagePageIds { get; set; }
    }

    public class IndexDocumentContainer
    {
        public int sourceListId;
        public int sourceDocId;
        public int targetAppId;
        public int targetFolderId;
        public int targetSubfolderId;
        public int permAccessLevel;
        public IndexEntity[] PagesetIndexes;
        public XPage[] XPages;
    }

    public class IndexEntity
    {
        public string n;
        public string v;
    }

    public class XPage
    {
        public int id;
        /// <summary>Rotation in degrees.</summary>
        public int sr;
        public bool px;
        public string bm;
        public string nt;
        public string pal;
        public XPageRedaction[] ra;
    }

    /// <summary>A redaction zone, in inches.</summary>
    public class XPageRedaction
    {
        public float x;
        public float y;
        public float w;
        public float h;
        public int pal;
        public string c;
    }

    public class PageRecognitionCharInfo
    {
        public char Char;
        public float X;
        public float Y;
        public float Width;
        public float Height;
    }

    public class ServiceError
    {
        public string Message { get; set; }
    }

    public class RequestResult
    {
        public int StatusCode;
        public ServiceError ServiceError;
    }

    public class GetPageRecognitionDataResult : RequestResult
    {
        public PageRecognitionCharInfo[] PageRecogCharInfo;
    }

    public class SeparateIndexListDocumentResult
    {
        public int NewDocId;
        public int NewDocPages;
        public int OriginPages;
    }

    public class RecogTemplate
    {
        public int Id { get; set; }
        public int AppId { get; set; }
        /// <summary>0 = the template applies to the whole application.</summary>
        public int ListId { get; set; }
        public string TemplateName { get; set; }
        public RecogTemplateZone[] TemplateZones { get; set; }
    }

    public class RecogTemplateZone
    {
        public string FieldRef { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class RDANameValuePair
    {
        public string name;
        public string value;
    }

    public class RunRemoteRDAResult
    {
        public RDANameValuePair[] nvCollection;
    }
}
