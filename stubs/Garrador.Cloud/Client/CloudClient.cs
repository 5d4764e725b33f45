// Stand-in for the maker's cloud client (Garrador.Cloud.Client.CloudClient and its service proxies); it logs in to and works against a local store (LocalStore).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Garrador.Cloud.WsAuthentication;
using Garrador.Cloud.WsCore;
using Garrador.Cloud.WsIndex;

namespace Garrador.Cloud.Client
{
    public class CloudClient
    {
        private static readonly ApplicationServiceClient _applicationService = new ApplicationServiceClient();
        private static readonly IndexingServiceClient _indexingService = new IndexingServiceClient();
        private StoreSession _session;

        public string SessionID { get { return _session == null ? null : _session.Id; } }
        public string ApplicationDomain { get { return _session == null ? null : _session.Domain; } }
        public bool IsConnected { get { return _session != null; } }
        public static ApplicationServiceClient ApplicationService { get { return _applicationService; } }
        public static IndexingServiceClient IndexingService { get { return _indexingService; } }

        /// <summary>
        /// Logs in to the store that providerUrl names (a path or a file:// URL). Returns 0 on success, 1 when
        /// there is no store there, 2 for an unknown user or a wrong password, 3 when the domain is not the store's.
        /// An empty userId is the integrated user (Environment.UserName), whose password is not asked.
        /// </summary>
        public int Connect(string providerUrl, string domain, string userId, string password)
        {
            LocalStore store = LocalStore.Open(providerUrl);
            if (store == null) return 1;
            lock (store.Sync)
            {
                if (!string.IsNullOrEmpty(domain) && !string.Equals(domain, store.Domain, StringComparison.OrdinalIgnoreCase))
                    return 3;
                bool integrated = string.IsNullOrEmpty(userId);
                string user = store.FindUser(integrated ? Environment.UserName : userId, password, integrated);
                if (user == null) return 2;
                _session = new StoreSession(store, user, string.IsNullOrEmpty(domain) ? store.Domain : domain);
            }
            _applicationService.Session = _session;
            _indexingService.Session = _session;
            return 0;
        }

        /// <summary>The applications on which the logged-in user has rights.</summary>
        public UserApplication[] GetUserApplications()
        {
            return Session(_session).Store.UserApplications(_session.User);
        }

        internal static StoreSession Session(StoreSession session)
        {
            if (session == null) throw new InvalidOperationException("Not connected to a provider.");
            return session;
        }
    }

    internal class StoreSession
    {
        internal readonly string Id = Guid.NewGuid().ToString("N");
        internal readonly LocalStore Store;
        internal readonly string User;
        internal readonly string Domain;

        internal StoreSession(LocalStore store, string user, string domain)
        {
            Store = store;
            User = user;
            Domain = domain;
        }
    }

    public class ApplicationServiceClient
    {
        internal StoreSession Session;

        public IcmApplicationMetadata GetApplicationMetadata(int appId)
        {
            StoreSession s = CloudClient.Session(Session);
            return s.Store.GetApplication(appId, s.User);
        }

        public FolderUpdateResponse ExecuteFolderUpdate(FolderUpdateRequest request)
        {
            StoreSession s = CloudClient.Session(Session);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (FieldInput fi in request.FieldInputs ?? new FieldInput[0])
                values[fi.Name] = fi.Value;
            return s.Store.UpdateFolder(request.AppId, request.FolderId, request.AccessLevel, values, s.User);
        }

        public FolderUpdateResponse UpdateFolderIndexes(int appId, int folderId, Dictionary<string, string> changed)
        {
            StoreSession s = CloudClient.Session(Session);
            return s.Store.UpdateFolder(appId, folderId, -1, changed, s.User);
        }

        /// <summary>The folder search (see LocalStore.SearchTable): index values, fid, and with includeAttributes refobjid and the pageset attributes.</summary>
        public DataTable ExecuteFolderSearch(int appId, Dictionary<string, string> criteria, bool caseSensitive, bool orPredicate, bool includeAttributes)
        {
            StoreSession s = CloudClient.Session(Session);
            return s.Store.SearchTable(appId, criteria, caseSensitive, orPredicate, includeAttributes, s.User);
        }

        /// <summary>The ids of the folders whose index values match every criterion.</summary>
        public int[] ExecuteFIDSearch(int appId, Dictionary<string, string> criteria, bool caseSensitive)
        {
            StoreSession s = CloudClient.Session(Session);
            return s.Store.SearchFolders(appId, criteria, caseSensitive, false, s.User).Select(f => (int)f.Attribute("id")).ToArray();
        }

        /// <summary>The folder's indexes and pagesets; null when there is no such folder.</summary>
        public FolderContent GetFolder(int appId, int folderId)
        {
            CloudClient.Session(Session);
            return Session.Store.ReadFolder(appId, folderId);
        }
    }

    public class IndexingServiceClient
    {
        internal StoreSession Session;
        private readonly IndexingWebService _service = new IndexingWebService();

        private LocalStore Store { get { return CloudClient.Session(Session).Store; } }
        private string User { get { return CloudClient.Session(Session).User; } }

        public IndexingWebService GetService() { return _service; }

        /// <summary>detail 1 adds statistics rows: "*" for the documents nobody holds (when there are any), one per user holding some.</summary>
        public IndexListsInfo GetIndexLists(int detail) { return Store.GetIndexLists(User, detail == 1); }

        public IndexDocument[] CheckoutIndexListDocuments(int listId, int max, string filter) { return Store.Checkout(listId, max, filter, User); }
        public void CheckinIndexListDocuments(int listId) { Store.Checkin(listId, User); }
        public void CheckinDocuments(int listId, string user) { Store.Checkin(listId, user); }
        public bool ResequenceDocument(int listId, int docId) { return Store.Resequence(listId, docId); }
        public string DownloadFileFromServer(int listId, int docId, int pageId, string tempDir) { return Store.Download(listId, docId, pageId, tempDir); }
        public bool DeleteIndexListDocumentPages(int listId, int docId, int[] pageIds) { return Store.DeletePages(listId, docId, pageIds); }
        public bool DeleteDocument(int listId, int docId) { return Store.DeleteDocument(listId, docId); }
        public void CommitIndexDocument(IndexDocumentContainer container) { Store.Commit(container, User); }

        public SeparateIndexListDocumentResult SeparateDocument(int listId, int docId, int firstPageOfNew) { return Store.Separate(listId, docId, firstPageOfNew, User); }
        public bool CombineDocuments(int listId, IndexDocument toDoc, IndexDocument fromDoc) { return Store.Combine(listId, toDoc.DocId, fromDoc.DocId); }
        public int AddIndexListDocument(int listId, int docType, string comment, string metaInfo) { return Store.AddDocument(listId, docType, comment, metaInfo, ""); }
        public int AddIndexListDocumentWithCheckout(int listId, int docType, string comment, string metaInfo) { return Store.AddDocument(listId, docType, comment, metaInfo, User); }
        public int AddIndexListDocumentPage(int listId, int docId, string extension, byte[] content) { return Store.AddPage(listId, docId, extension, content); }
        public XmlNode GetIndexingRDAData() { return Store.RdaData(); }
        public RunRemoteRDAResult RunRemoteRDA(int appId, RDANameValuePair[] inputs) { return Store.RunRda(appId, inputs); }
    }

    /// <summary>The raw indexing service; its calls name the session.</summary>
    public class IndexingWebService
    {
        private static LocalStore Store(string sessionId)
        {
            StoreSession s = CloudClient.Session(CloudClient.IndexingService.Session);
            if (s.Id != sessionId) throw new UnauthorizedAccessException("Unknown session.");
            return s.Store;
        }

        /// <summary>True when the store holds recognition data (p{n}.chars.xml beside a page).</summary>
        public bool IsRecognitionInstalled()
        {
            LocalStore store = CloudClient.Session(CloudClient.IndexingService.Session).Store;
            lock (store.Sync)
                return Directory.Exists(store.ListsDir) && Directory.GetFiles(store.ListsDir, "*.chars.xml", SearchOption.AllDirectories).Length > 0;
        }

        public GetPageRecognitionDataResult GetPageRecognitionData(string sessionId, int listId, int docId, int pageId) { return Store(sessionId).RecognitionData(listId, docId, pageId); }

        public RequestResult MoveIndexListDocument(string sessionId, int listId, int docId, int targetListId, bool sameApp, string metaInfo)
        {
            try
            {
                return Store(sessionId).Move(listId, docId, targetListId, sameApp, metaInfo);
            }
            catch (Exception ex)
            {
                return new RequestResult { StatusCode = 1, ServiceError = new ServiceError { Message = ex.Message } };
            }
        }

        public RecogTemplate[] ListRecogTemplates(string sessionId) { return Store(sessionId).ListTemplates(); }
        public int AddRecogTemplate(string sessionId, RecogTemplate template) { return Store(sessionId).AddTemplate(template); }
        public void DeleteRecogTemplate(string sessionId, int id) { Store(sessionId).DeleteTemplate(id); }
    }
}
