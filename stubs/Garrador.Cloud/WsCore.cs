// Stand-in for the maker's core service data types (Garrador.Cloud.WsCore): folder updates and the application design.
using System.Collections.Generic;

namespace Garrador.Cloud.WsCore
{
    public class FolderUpdateRequest
    {
        public int AppId { get; set; }
        /// <summary>0 asks for a new folder.</summary>
        public int FolderId { get; set; }
        public int AccessLevel { get; set; }
        /// <summary>Name is a field's ColumnName or its DisplayName.</summary>
        public FieldInput[] FieldInputs { get; set; }
    }

    public class FieldInput
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class FolderUpdateResponse
    {
        /// <summary>1 = created or updated, 2 = the key values belong to another folder.</summary>
        public int ResultCode { get; set; }
        /// <summary>The folder created, or the one holding the duplicate keys.</summary>
        public int FolderId { get; set; }
        public string DuplicateKeys { get; set; }
        public FieldError[] FieldErrors { get; set; }
    }

    public class FieldError
    {
        public string Source { get; set; }
        public string Message { get; set; }
        public int Code { get; set; }
    }

    public class ApplicationDesign
    {
        public string Name { get; set; }
        public FolderIndex[] FolderIndexes { get; set; }
        public PagesetAttribute[] PagesetAttributes { get; set; }
        public DocumentTypeNode[] DocumentTypeNodes { get; set; }
        public string[] Bookmarks { get; set; }
    }

    public class FolderIndex
    {
        public string Name { get; set; }
        public FolderIndexLookup[] FolderIndexLookups { get; set; }
    }

    public class FolderIndexLookup
    {
        public string Text { get; set; }
    }

    public class PagesetAttribute
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Formatting { get; set; }
        public PagesetAttributeLookup[] PagesetAttributeLookups { get; set; }
    }

    public class PagesetAttributeLookup
    {
        public string Value { get; set; }
    }

    public class DocumentTypeNode
    {
        public string NodeName { get; set; }
    }

    /// <summary>A folder as the folder view reads it: index values by column name and its pagesets.</summary>
    public class FolderContent
    {
        public int AppId { get; set; }
        public int FolderId { get; set; }
        public Dictionary<string, string> Indexes { get; set; }
        public FolderPageset[] Pagesets { get; set; }
    }

    /// <summary>A pageset (document) of a folder: its subfolder, attribute values by column name and page files.</summary>
    public class FolderPageset
    {
        public int Id { get; set; }
        public int SubfolderId { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public string[] PageFiles { get; set; }
    }
}
