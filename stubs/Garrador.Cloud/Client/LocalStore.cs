// Stand-in for the provider's server behind CloudClient: a local store of plain XML and image files (layout in stubs/SampleStore/README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Garrador.Cloud.WsAuthentication;
using Garrador.Cloud.WsCore;
using Garrador.Cloud.WsIndex;

namespace Garrador.Cloud.Client
{
    internal class LocalStore
    {
        private static readonly Dictionary<string, LocalStore> _open = new Dictionary<string, LocalStore>(StringComparer.Ordinal);
        /// <summary>Every call on the store holds this lock (one caller runs on a BackgroundWorker).</summary>
        internal readonly object Sync = new object();
        internal readonly string Root;
        internal string ListsDir { get { return Path.Combine(Root, "lists"); } }

        private LocalStore(string root) { Root = root; }

        /// <summary>The store at a plain path or a file:// URL (relative paths from the current directory); null when there is none.</summary>
        internal static LocalStore Open(string providerUrl)
        {
            if (string.IsNullOrEmpty(providerUrl)) return null;
            string path = providerUrl;
            if (providerUrl.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                path = new Uri(providerUrl).LocalPath;
            try { path = Path.GetFullPath(path); }
            catch (Exception) { return null; }
            if (!File.Exists(Path.Combine(path, "store.xml"))) return null;
            lock (_open)
            {
                LocalStore store;
                if (!_open.TryGetValue(path, out store)) _open[path] = store = new LocalStore(path);
                return store;
            }
        }

        private static string A(XElement e, string name, string def = null)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : a.Value;
        }

        private static int I(XElement e, string name, int def = 0)
        {
            string v = A(e, name);
            return v == null ? def : int.Parse(v, CultureInfo.InvariantCulture);
        }

        private static bool B(XElement e, string name)
        {
            return string.Equals(A(e, name), "true", StringComparison.OrdinalIgnoreCase);
        }

        private XElement StoreXml { get { return XElement.Load(Path.Combine(Root, "store.xml")); } }

        internal string Domain { get { return A(StoreXml, "domain", ""); } }

        /// <summary>The user's id as the store spells it; null when unknown or when the password is wrong.</summary>
        internal string FindUser(string userId, string password, bool integrated)
        {
            foreach (XElement u in StoreXml.Elements("user"))
                if (string.Equals(A(u, "id"), userId, StringComparison.OrdinalIgnoreCase))
                    return integrated || A(u, "password", "") == (password ?? "") ? A(u, "id") : null;
            return null;
        }

        #region applications

        private string AppFile(int appId) { return Path.Combine(Root, "apps", appId + ".xml"); }

        private static ApplicationUserRights ParseRights(string text)
        {
            long rights = 0;
            foreach (string part in text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long n;
                rights |= long.TryParse(part, out n) ? n : (long)(ApplicationUserRights)Enum.Parse(typeof(ApplicationUserRights), part, true);
            }
            return (ApplicationUserRights)rights;
        }

        /// <summary>The user's rights on the application; null when the user has no entry.</summary>
        private static ApplicationUserRights? RightsOf(XElement app, string user)
        {
            XElement r = app.Elements("right").FirstOrDefault(e => string.Equals(A(e, "user"), user, StringComparison.OrdinalIgnoreCase));
            return r == null ? (ApplicationUserRights?)null : ParseRights(A(r, "rights", ""));
        }

        internal UserApplication[] UserApplications(string user)
        {
            lock (Sync)
            {
                List<UserApplication> apps = new List<UserApplication>();
                string dir = Path.Combine(Root, "apps");
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir, "*.xml"))
                    {
                        XElement app = XElement.Load(file);
                        ApplicationUserRights? rights = RightsOf(app, user);
                        if (rights != null)
                            apps.Add(new UserApplication { Id = I(app, "id"), Name = A(app, "name"), Rights = rights.Value });
                    }
                return apps.OrderBy(a => a.Id).ToArray();
            }
        }

        internal IcmApplicationMetadata GetApplication(int appId, string user)
        {
            lock (Sync)
            {
                if (!File.Exists(AppFile(appId))) throw new ArgumentException("There is no application " + appId + ".");
                XElement app = XElement.Load(AppFile(appId));
                IcmApplicationMetadata md = new IcmApplicationMetadata();
                md.ID = appId;
                md.Name = A(app, "name");
                md.UserRights = RightsOf(app, user) ?? 0;
                md.FolderFields = app.Elements("field").Select(f => ReadField(f, 0)).ToArray();
                md.AttributeFields = app.Elements("attribute").Select(f => ReadField(f, 1)).ToArray();
                List<IcmSubfolderMetadata> subfolders = new List<IcmSubfolderMetadata>();
                ReadSubfolders(app, 0, subfolders);
                md.SubfolderNodes = subfolders.ToArray();
                md.Design = new ApplicationDesign
                {
                    Name = md.Name,
                    FolderIndexes = md.FolderFields.Select(f => new FolderIndex
                    {
                        Name = f.ColumnName,
                        FolderIndexLookups = f._lookups.Count == 0 ? null : f.LookupValues.Select(v => new FolderIndexLookup { Text = v }).ToArray()
                    }).ToArray(),
                    PagesetAttributes = app.Elements("attribute").Zip(md.AttributeFields, (e, f) => new PagesetAttribute
                    {
                        Name = f.ColumnName,
                        DisplayName = f.DisplayName,
                        Formatting = A(e, "formatting", ""),
                        PagesetAttributeLookups = f._lookups.Count == 0 ? null : f.LookupValues.Select(v => new PagesetAttributeLookup { Value = v }).ToArray()
                    }).ToArray(),
                    DocumentTypeNodes = subfolders.Select(s => new DocumentTypeNode { NodeName = s.Name }).ToArray(),
                    Bookmarks = app.Elements("bookmark").Select(b => b.Value).ToArray()
                };
                return md;
            }
        }

        private static IcmFieldMetadata ReadField(XElement f, int owner)
        {
            IcmFieldMetadata fm = new IcmFieldMetadata();
            fm.ColumnName = A(f, "column");
            fm.DisplayName = A(f, "display", fm.ColumnName);
            fm.FieldName = fm.ColumnName;
            fm.FieldType = (IcmFieldType)Enum.Parse(typeof(IcmFieldType), A(f, "type", "String"), true);
            TypeCode code = fm.FieldType == IcmFieldType.DateTime || fm.FieldType == IcmFieldType.ICDATETIME ? TypeCode.DateTime
                : fm.FieldType == IcmFieldType.Currency ? TypeCode.Decimal
                : fm.FieldType == IcmFieldType.ListInteger ? TypeCode.Int32 : TypeCode.String;
            fm.ProgramTypeCode = (TypeCode)Enum.Parse(typeof(TypeCode), A(f, "programType", code.ToString()), true);
            fm.Owner = owner;
            fm.IsRequired = B(f, "required");
            fm.IsAttributeIndex = B(f, "index");
            fm.IsAttributeIndexReadonly = B(f, "readonly");
            fm.IsKey = B(f, "key");
            fm.DefaultValue = A(f, "default");
            fm.MaxLength = I(f, "maxLength");
            foreach (XElement l in f.Elements("lookup"))
                fm._lookups.Add(new KeyValuePair<int, string>(I(l, "key"), l.Value));
            return fm;
        }

        private static void ReadSubfolders(XElement parent, int parentId, List<IcmSubfolderMetadata> list)
        {
            foreach (XElement s in parent.Elements("subfolder"))
            {
                IcmSubfolderMetadata sm = new IcmSubfolderMetadata();
                sm.Id = I(s, "id");
                sm.Name = A(s, "name");
                sm.ParentId = parentId;
                sm.CanContain = B(s, "canContain");
                sm.AssocAttributes = A(s, "attributes", "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                list.Add(sm);
                ReadSubfolders(s, sm.Id, list);
            }
        }

        #endregion

        #region folders

        private string FolderDir(int appId) { return Path.Combine(Root, "folders", appId.ToString()); }

        private string FolderFile(int appId, int folderId) { return Path.Combine(FolderDir(appId), folderId + ".xml"); }

        private IEnumerable<XElement> Folders(int appId)
        {
            return Directory.Exists(FolderDir(appId))
                ? Directory.GetFiles(FolderDir(appId), "*.xml").Select(f => XElement.Load(f))
                : Enumerable.Empty<XElement>();
        }

        private static string IndexValue(XElement folder, string column)
        {
            XElement i = folder.Elements("index").FirstOrDefault(e => A(e, "name") == column);
            return i == null ? "" : i.Value;
        }

        /// <summary>
        /// Creates a folder (folderId 0) or changes the index values of folder folderId. Values are named by a
        /// field's ColumnName or DisplayName. Key fields must not match another folder's (ResultCode 2).
        /// </summary>
        internal FolderUpdateResponse UpdateFolder(int appId, int folderId, int accessLevel, Dictionary<string, string> values, string user)
        {
            lock (Sync)
            {
                IcmApplicationMetadata app = GetApplication(appId, user);
                XElement folder = folderId == 0 ? null : XElement.Load(FolderFile(appId, folderId));
                List<FieldError> errors = new List<FieldError>();
                Dictionary<string, string> stored = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> kv in values)
                {
                    IcmFieldMetadata f = app.FolderFields.FirstOrDefault(x => string.Equals(x.ColumnName, kv.Key, StringComparison.OrdinalIgnoreCase))
                        ?? app.FolderFields.FirstOrDefault(x => string.Equals(x.DisplayName, kv.Key, StringComparison.OrdinalIgnoreCase));
                    if (f == null)
                    {
                        errors.Add(new FieldError { Source = kv.Key, Message = "There is no such folder field.", Code = (int)IcmFieldMetadata.ValidateFieldResult.ViolateRule });
                        continue;
                    }
                    IcmFieldMetadata.ValidateFieldResult r = f.ValidateFolderField(kv.Value);
                    if (r != IcmFieldMetadata.ValidateFieldResult.Success)
                        errors.Add(new FieldError { Source = f.ColumnName, Message = LanguageLocalizer.LiteralizeValidateFieldResult(r), Code = (int)r });
                    else
                        stored[f.ColumnName] = f.StoredValue(kv.Value);
                }
                foreach (IcmFieldMetadata f in app.FolderFields)
                    if (f.IsRequired && !stored.ContainsKey(f.ColumnName) && (folder == null || IndexValue(folder, f.ColumnName) == "")
                        && !errors.Any(e => e.Source == f.ColumnName))
                        errors.Add(new FieldError { Source = f.ColumnName, Message = LanguageLocalizer.LiteralizeValidateFieldResult(IcmFieldMetadata.ValidateFieldResult.EmptyRequired), Code = (int)IcmFieldMetadata.ValidateFieldResult.EmptyRequired });
                FolderUpdateResponse response = new FolderUpdateResponse { FolderId = folderId };
                if (errors.Count > 0)
                {
                    response.FieldErrors = errors.ToArray();
                    return response;
                }

                Func<XElement, string, string> newValue = (fo, col) => stored.ContainsKey(col) ? stored[col] : fo == null ? "" : IndexValue(fo, col);
                IcmFieldMetadata[] keys = app.FolderFields.Where(f => f.IsKey).ToArray();
                if (keys.Length > 0)
                    foreach (XElement other in Folders(appId))
                        if (I(other, "id") != folderId
                            && keys.All(k => string.Equals(IndexValue(other, k.ColumnName), newValue(folder, k.ColumnName), StringComparison.OrdinalIgnoreCase)))
                        {
                            response.ResultCode = 2;
                            response.FolderId = I(other, "id");
                            response.DuplicateKeys = string.Join(", ", keys.Select(k => k.DisplayName + "=" + IndexValue(other, k.ColumnName)));
                            return response;
                        }

                if (folder == null)
                {
                    folderId = Folders(appId).Select(f => I(f, "id")).DefaultIfEmpty(0).Max() + 1;
                    folder = new XElement("folder", new XAttribute("id", folderId), new XAttribute("created", DateTime.Now.ToString("s")), new XAttribute("user", user));
                    foreach (IcmFieldMetadata f in app.FolderFields)
                        folder.Add(new XElement("index", new XAttribute("name", f.ColumnName), ""));
                }
                if (accessLevel >= 0) folder.SetAttributeValue("pal", accessLevel);
                foreach (KeyValuePair<string, string> kv in stored)
                {
                    XElement i = folder.Elements("index").FirstOrDefault(e => A(e, "name") == kv.Key);
                    if (i == null) folder.Add(i = new XElement("index", new XAttribute("name", kv.Key)));
                    i.Value = kv.Value ?? "";
                }
                Directory.CreateDirectory(FolderDir(appId));
                folder.Save(FolderFile(appId, folderId));
                response.ResultCode = 1;
                response.FolderId = folderId;
                return response;
            }
        }

        /// <summary>Adds a pageset to the folder's subfolder with copies of the document's pages and their rotation, extents and redactions; the document keeps its pages.</summary>
        internal void Commit(IndexDocumentContainer c, string user)
        {
            lock (Sync)
            {
                XElement folder = XElement.Load(FolderFile(c.targetAppId, c.targetFolderId));
                StoreDocument doc = LoadDocument(c.sourceListId, c.sourceDocId);
                int psId = folder.Elements("pageset").Select(p => I(p, "id")).DefaultIfEmpty(0).Max() + 1;
                XElement ps = new XElement("pageset", new XAttribute("id", psId), new XAttribute("subfolder", c.targetSubfolderId),
                    new XAttribute("pal", c.permAccessLevel), new XAttribute("created", DateTime.Now.ToString("s")), new XAttribute("user", user),
                    new XAttribute("sourceList", c.sourceListId), new XAttribute("sourceDoc", c.sourceDocId));
                foreach (IndexEntity ie in c.PagesetIndexes ?? new IndexEntity[0])
                    ps.Add(new XElement("attribute", new XAttribute("name", ie.n), ie.v ?? ""));
                string pageDir = Path.Combine(FolderDir(c.targetAppId), c.targetFolderId.ToString());
                Directory.CreateDirectory(pageDir);
                int n = 0;
                foreach (XPage xp in c.XPages ?? new XPage[0])
                {
                    StorePage sp = doc.Pages.FirstOrDefault(p => p.Id == xp.id);
                    if (sp == null) throw new ArgumentException("Document " + c.sourceDocId + " has no page " + xp.id + ".");
                    string file = psId + "_" + (++n) + Path.GetExtension(sp.File);
                    File.Copy(Path.Combine(doc.Dir, sp.File), Path.Combine(pageDir, file), true);
                    XElement page = new XElement("page", new XAttribute("id", n), new XAttribute("file", file), new XAttribute("rotation", xp.sr));
                    if (xp.bm != null) page.SetAttributeValue("bookmark", xp.bm);
                    if (xp.nt != null) page.SetAttributeValue("note", xp.nt);
                    if (xp.pal != null) page.SetAttributeValue("pal", xp.pal);
                    foreach (XPageRedaction r in xp.ra ?? new XPageRedaction[0])
                        page.Add(new XElement("redaction", new XAttribute("x", r.x), new XAttribute("y", r.y), new XAttribute("w", r.w),
                            new XAttribute("h", r.h), new XAttribute("pal", r.pal), new XAttribute("comment", r.c ?? "")));
                    ps.Add(page);
                }
                folder.Add(ps);
                folder.Save(FolderFile(c.targetAppId, c.targetFolderId));
            }
        }

        /// <summary>The folders whose index values match every criterion (see SearchRows).</summary>
        internal List<XElement> SearchFolders(int appId, Dictionary<string, string> criteria, bool caseSensitive, bool orPredicate, string user)
        {
            return SearchRows(appId, criteria, caseSensitive, orPredicate, false, user).Select(r => r.Key).ToList();
        }

        /// <summary>
        /// The folders (Key) that match every criterion (any one with orPredicate; all when there are none), with
        /// attributes one entry per pageset (Value; null for a folder without one). Criteria name a folder field, or with
        /// attributes a pageset attribute, by ColumnName or DisplayName; a value is compared as the field stores it, or
        /// with a list field's literal, and '*' and '?' are wildcards.
        /// </summary>
        private List<KeyValuePair<XElement, XElement>> SearchRows(int appId, Dictionary<string, string> criteria, bool caseSensitive, bool orPredicate, bool attributes, string user)
        {
            lock (Sync)
            {
                IcmApplicationMetadata app = GetApplication(appId, user);
                Func<IcmFieldMetadata[], string, IcmFieldMetadata> find = (fields, name) => fields.FirstOrDefault(x => string.Equals(x.ColumnName, name, StringComparison.OrdinalIgnoreCase))
                    ?? fields.FirstOrDefault(x => string.Equals(x.DisplayName, name, StringComparison.OrdinalIgnoreCase));
                List<KeyValuePair<IcmFieldMetadata, Regex>> tests = new List<KeyValuePair<IcmFieldMetadata, Regex>>();
                foreach (KeyValuePair<string, string> kv in criteria)
                {
                    IcmFieldMetadata f = find(app.FolderFields, kv.Key) ?? (attributes ? find(app.AttributeFields, kv.Key) : null);
                    if (f == null) throw new ArgumentException("There is no folder field " + kv.Key + ".");
                    string v = kv.Value ?? "";
                    if (v.IndexOfAny(new[] { '*', '?' }) < 0 && f.ValidateFolderField(v) == IcmFieldMetadata.ValidateFieldResult.Success)
                        v = f.StoredValue(v);
                    Regex r = new Regex("^" + Regex.Escape(v).Replace("\\*", ".*").Replace("\\?", ".") + "$", caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                    tests.Add(new KeyValuePair<IcmFieldMetadata, Regex>(f, r));
                }
                Func<XElement, XElement, KeyValuePair<IcmFieldMetadata, Regex>, bool> match = (fo, ps, t) =>
                {
                    string v = t.Key.Owner == 0 ? IndexValue(fo, t.Key.ColumnName)
                        : ps == null ? "" : ps.Elements("attribute").Where(a => A(a, "name") == t.Key.ColumnName).Select(a => a.Value).FirstOrDefault() ?? "";
                    return t.Value.IsMatch(v) || t.Value.IsMatch(Shown(t.Key, v));
                };
                List<KeyValuePair<XElement, XElement>> rows = new List<KeyValuePair<XElement, XElement>>();
                foreach (XElement fo in Folders(appId).OrderBy(fo => I(fo, "id")))
                {
                    List<XElement> pagesets = attributes ? fo.Elements("pageset").ToList() : new List<XElement>();
                    if (pagesets.Count == 0) pagesets.Add(null);
                    foreach (XElement ps in pagesets)
                        if (tests.Count == 0 || (orPredicate ? tests.Any(t => match(fo, ps, t)) : tests.All(t => match(fo, ps, t))))
                            rows.Add(new KeyValuePair<XElement, XElement>(fo, ps));
                }
                return rows;
            }
        }

        /// <summary>A stored value as the user reads it: a list field's literal.</summary>
        private static string Shown(IcmFieldMetadata f, string stored)
        {
            int key;
            return (f.FieldType == IcmFieldType.ListInteger || f.FieldType == IcmFieldType.ListString) && int.TryParse(stored, out key) ? f.LookupLiteral(key) : stored;
        }

        /// <summary>
        /// The search result (see SearchRows): one row per folder with its index values (list fields as literals) and
        /// fid; with includeAttributes one row per pageset, with refobjid (the pageset id, 0 for a folder without one), the
        /// pageset's attribute values as stored and its create time (pscreatetime).
        /// </summary>
        internal DataTable SearchTable(int appId, Dictionary<string, string> criteria, bool caseSensitive, bool orPredicate, bool includeAttributes, string user)
        {
            lock (Sync)
            {
                IcmApplicationMetadata app = GetApplication(appId, user);
                DataTable dt = new DataTable("Results");
                foreach (IcmFieldMetadata f in app.FolderFields) dt.Columns.Add(f.ColumnName, typeof(string));
                dt.Columns.Add("fid", typeof(int));
                if (includeAttributes)
                {
                    dt.Columns.Add("refobjid", typeof(int));
                    foreach (IcmFieldMetadata f in app.AttributeFields) dt.Columns.Add(f.ColumnName, typeof(string));
                    dt.Columns.Add("pscreatetime", typeof(string));
                }
                foreach (KeyValuePair<XElement, XElement> r in SearchRows(appId, criteria, caseSensitive, orPredicate, includeAttributes, user))
                {
                    XElement fo = r.Key, ps = r.Value;
                    DataRow row = dt.NewRow();
                    foreach (IcmFieldMetadata f in app.FolderFields) row[f.ColumnName] = Shown(f, IndexValue(fo, f.ColumnName));
                    row["fid"] = I(fo, "id");
                    if (includeAttributes)
                    {
                        row["refobjid"] = ps == null ? 0 : I(ps, "id");
                        foreach (XElement a in ps == null ? Enumerable.Empty<XElement>() : ps.Elements("attribute"))
                            if (dt.Columns.Contains(A(a, "name"))) row[A(a, "name")] = a.Value;
                        if (ps != null) row["pscreatetime"] = A(ps, "created");
                    }
                    dt.Rows.Add(row);
                }
                return dt;
            }
        }

        /// <summary>A folder's index values and its pagesets with their page files (full paths); null when there is no such folder.</summary>
        internal FolderContent ReadFolder(int appId, int folderId)
        {
            lock (Sync)
            {
                if (!File.Exists(FolderFile(appId, folderId))) return null;
                XElement fo = XElement.Load(FolderFile(appId, folderId));
                string pageDir = Path.Combine(FolderDir(appId), folderId.ToString());
                return new FolderContent
                {
                    AppId = appId,
                    FolderId = folderId,
                    Indexes = fo.Elements("index").ToDictionary(e => A(e, "name"), e => e.Value),
                    Pagesets = fo.Elements("pageset").Select(ps => new FolderPageset
                    {
                        Id = I(ps, "id"),
                        SubfolderId = I(ps, "subfolder"),
                        Attributes = ps.Elements("attribute").ToDictionary(e => A(e, "name"), e => e.Value),
                        PageFiles = ps.Elements("page").Select(p => Path.Combine(pageDir, A(p, "file"))).ToArray()
                    }).ToArray()
                };
            }
        }

        #endregion

        #region index lists and documents

        private XElement ListXml(int listId)
        {
            XElement l = XElement.Load(Path.Combine(Root, "lists.xml")).Elements("list").FirstOrDefault(e => I(e, "id") == listId);
            if (l == null) throw new ArgumentException("There is no index list " + listId + ".");
            return l;
        }

        private string DocDir(int listId, int docId) { return Path.Combine(ListsDir, listId.ToString(), docId.ToString()); }

        private StoreDocument LoadDocument(int listId, int docId)
        {
            ListXml(listId);
            string dir = DocDir(listId, docId);
            if (!File.Exists(Path.Combine(dir, "doc.xml"))) throw new ArgumentException("Index list " + listId + " has no document " + docId + ".");
            return new StoreDocument(dir);
        }

        private List<StoreDocument> Documents(int listId)
        {
            string dir = Path.Combine(ListsDir, listId.ToString());
            if (!Directory.Exists(dir)) return new List<StoreDocument>();
            return Directory.GetDirectories(dir).Where(d => File.Exists(Path.Combine(d, "doc.xml")))
                .Select(d => new StoreDocument(d)).OrderBy(d => d.Created).ThenBy(d => d.Id).ToList();
        }

        /// <summary>The lists of applications the user may use (and those of any application).</summary>
        internal IndexListsInfo GetIndexLists(string user, bool details)
        {
            lock (Sync)
            {
                List<IndexList> lists = new List<IndexList>();
                foreach (XElement l in XElement.Load(Path.Combine(Root, "lists.xml")).Elements("list"))
                {
                    int app = I(l, "appRefId");
                    if (app != 0 && (!File.Exists(AppFile(app)) || RightsOf(XElement.Load(AppFile(app)), user) == null)) continue;
                    lists.Add(new IndexList
                    {
                        Id = I(l, "id"), Name = A(l, "name"), Type = A(l, "type", ""), AppRefId = app,
                        MaxCheckoutDocs = I(l, "maxCheckoutDocs"), Flags = I(l, "flags"),
                        DefaultFolderPAL = I(l, "defaultFolderPAL"), DefaultPagesetPAL = I(l, "defaultPagesetPAL")
                    });
                }
                IndexListsInfo info = new IndexListsInfo { indexLists = lists.ToArray() };
                if (details)
                {
                    List<IndexListDetail> rows = new List<IndexListDetail>();
                    foreach (IndexList l in lists)
                    {
                        List<StoreDocument> docs = Documents(l.Id);
                        List<StoreDocument> free = docs.Where(d => d.CheckoutUser == "").ToList();
                        if (free.Count > 0) rows.Add(Detail(l.Id, "*", free));
                        foreach (var g in docs.Where(d => d.CheckoutUser != "").GroupBy(d => d.CheckoutUser))
                            rows.Add(Detail(l.Id, g.Key, g.ToList()));
                    }
                    info.indexListsDetails = rows.ToArray();
                }
                return info;
            }
        }

        private static IndexListDetail Detail(int listId, string user, List<StoreDocument> docs)
        {
            IndexListDetail d = new IndexListDetail { ListId = listId, CheckoutUser = user, TotalDocuments = docs.Count };
            d.TotalDocumentPages = docs.Sum(x => x.Pages.Count);
            d.SmallestDocumentPages = docs.Min(x => x.Pages.Count);
            d.LargestDocumentPages = docs.Max(x => x.Pages.Count);
            d.AverageDocumentPages = d.TotalDocumentPages / docs.Count;
            d.CreateTimeNewestDocument = docs.Max(x => x.Created);
            d.CreateTimeOldestDocument = docs.Min(x => x.Created);
            return d;
        }

        /// <summary>
        /// Checks out up to max documents (0 = no limit) that nobody else holds, oldest first. The filter is "",
        /// "/bottom" (newest first), "/comment:TEXT", "/timecreated:DATE" or an XPath that must match the MetaInfo.
        /// </summary>
        internal IndexDocument[] Checkout(int listId, int max, string filter, string user)
        {
            lock (Sync)
            {
                ListXml(listId);
                filter = filter ?? "";
                IEnumerable<StoreDocument> docs = Documents(listId).Where(d => d.CheckoutUser == "" || string.Equals(d.CheckoutUser, user, StringComparison.OrdinalIgnoreCase));
                if (filter == "/bottom")
                    docs = docs.Reverse();
                else if (filter.StartsWith("/comment:"))
                    docs = docs.Where(d => d.Comment.IndexOf(filter.Substring(9), StringComparison.OrdinalIgnoreCase) >= 0);
                else if (filter.StartsWith("/timecreated:"))
                {
                    DateTime day;
                    bool ok = DateTime.TryParse(filter.Substring(13), out day);
                    docs = docs.Where(d => ok && d.Created.Date == day.Date);
                }
                else if (filter.Length > 0)
                    docs = docs.Where(d => d.MetaMatches(filter));
                if (max > 0) docs = docs.Take(max);
                List<IndexDocument> result = new List<IndexDocument>();
                foreach (StoreDocument d in docs.ToList())
                {
                    d.CheckoutUser = user;
                    d.Save();
                    result.Add(d.ToIndexDocument());
                }
                return result.ToArray();
            }
        }

        internal void Checkin(int listId, string user)
        {
            lock (Sync)
                foreach (StoreDocument d in Documents(listId).Where(d => string.Equals(d.CheckoutUser, user, StringComparison.OrdinalIgnoreCase)))
                {
                    d.CheckoutUser = "";
                    d.Save();
                }
        }

        /// <summary>Numbers the remaining pages 1..N again.</summary>
        internal bool Resequence(int listId, int docId)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                for (int i = 0; i < d.Pages.Count; i++) d.Pages[i].Id = i + 1;
                d.Save();
                return true;
            }
        }

        /// <summary>Copies the page to %TEMP%\{tempDir}\{list:D5}{doc:D5}{page:D5}.{ext} and returns that path.</summary>
        internal string Download(int listId, int docId, int pageId, string tempDir)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                StorePage p = d.Pages.FirstOrDefault(x => x.Id == pageId);
                if (p == null) return null;
                string dir = Path.Combine(Path.GetTempPath(), tempDir);
                Directory.CreateDirectory(dir);
                string target = Path.Combine(dir, string.Format("{0:D5}{1:D5}{2:D5}{3}", listId, docId, pageId, Path.GetExtension(p.File)));
                File.Copy(Path.Combine(d.Dir, p.File), target, true);
                return target;
            }
        }

        internal bool DeletePages(int listId, int docId, int[] pageIds)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                foreach (StorePage p in d.Pages.Where(x => pageIds.Contains(x.Id)).ToList())
                {
                    File.Delete(Path.Combine(d.Dir, p.File));
                    d.Pages.Remove(p);
                }
                d.Save();
                return true;
            }
        }

        /// <summary>A new empty document at the end of the list, checked out to checkoutUser ("" = nobody); returns its id.</summary>
        internal int AddDocument(int listId, int docType, string comment, string metaInfo, string checkoutUser)
        {
            lock (Sync)
            {
                ListXml(listId);
                int docId = Documents(listId).Select(d => d.Id).DefaultIfEmpty(0).Max() + 1;
                Directory.CreateDirectory(DocDir(listId, docId));
                XElement doc = new XElement("document", new XAttribute("created", DateTime.Now.ToString("s")), new XAttribute("comment", comment ?? ""),
                    new XAttribute("docType", docType), new XAttribute("originDocId", 0), new XAttribute("checkoutUser", checkoutUser));
                if (!string.IsNullOrEmpty(metaInfo)) doc.Add(new XElement("metaInfo", metaInfo));
                doc.Save(Path.Combine(DocDir(listId, docId), "doc.xml"));
                return docId;
            }
        }

        internal int AddPage(int listId, int docId, string extension, byte[] content)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                d.AddPage(extension.ToLowerInvariant(), content, null);
                d.Save();
                return 1;
            }
        }

        internal bool DeleteDocument(int listId, int docId)
        {
            lock (Sync)
            {
                Directory.Delete(LoadDocument(listId, docId).Dir, true);
                return true;
            }
        }

        private int NextDocId(int listId)
        {
            string dir = Path.Combine(ListsDir, listId.ToString());
            int n;
            return Directory.Exists(dir) ? Directory.GetDirectories(dir).Select(d => int.TryParse(Path.GetFileName(d), out n) ? n : 0).DefaultIfEmpty(0).Max() + 1 : 1;
        }

        /// <summary>Moves the pages from position firstPage on into a new document that inherits comment, type and MetaInfo.</summary>
        internal SeparateIndexListDocumentResult Separate(int listId, int docId, int firstPage, string user)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                if (firstPage < 2 || firstPage > d.Pages.Count) throw new ArgumentOutOfRangeException("firstPage");
                SeparateIndexListDocumentResult r = new SeparateIndexListDocumentResult { NewDocId = NextDocId(listId), OriginPages = d.Pages.Count };
                StoreDocument n = StoreDocument.Create(DocDir(listId, r.NewDocId), d.Comment, d.DocType, docId, d.MetaInfo, user);
                foreach (StorePage p in d.Pages.Skip(firstPage - 1).ToList())
                {
                    n.AddPage(Path.GetExtension(p.File), null, Path.Combine(d.Dir, p.File));
                    d.Pages.Remove(p);
                }
                d.Save();
                n.Save();
                r.NewDocPages = n.Pages.Count;
                return r;
            }
        }

        /// <summary>Appends toDoc's pages after fromDoc's, numbers them 1..N and deletes toDoc.</summary>
        internal bool Combine(int listId, int toDocId, int fromDocId)
        {
            lock (Sync)
            {
                StoreDocument to = LoadDocument(listId, toDocId), from = LoadDocument(listId, fromDocId);
                foreach (StorePage p in to.Pages)
                    from.AddPage(Path.GetExtension(p.File), null, Path.Combine(to.Dir, p.File));
                for (int i = 0; i < from.Pages.Count; i++) from.Pages[i].Id = i + 1;
                from.Save();
                Directory.Delete(to.Dir, true);
                return true;
            }
        }

        /// <summary>Moves a document to another list, checked in; MetaInfo is replaced when given and dropped when the application changes.</summary>
        internal RequestResult Move(int listId, int docId, int targetListId, bool sameApp, string metaInfo)
        {
            lock (Sync)
            {
                string source = LoadDocument(listId, docId).Dir;
                ListXml(targetListId);
                string target = DocDir(targetListId, NextDocId(targetListId));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                Directory.Move(source, target);
                StoreDocument d = new StoreDocument(target);
                d.CheckoutUser = "";
                if (metaInfo != null || !sameApp) d.MetaInfo = metaInfo ?? "";
                d.Save();
                return new RequestResult();
            }
        }

        /// <summary>The page's recognition data from p{n}.chars.xml beside it (&lt;c ch x y w h/&gt; in inches); StatusCode -100 when there is none.</summary>
        internal GetPageRecognitionDataResult RecognitionData(int listId, int docId, int pageId)
        {
            lock (Sync)
            {
                StoreDocument d = LoadDocument(listId, docId);
                StorePage p = d.Pages.FirstOrDefault(x => x.Id == pageId);
                string file = p == null ? null : Path.Combine(d.Dir, Path.GetFileNameWithoutExtension(p.File) + ".chars.xml");
                if (file == null || !File.Exists(file)) return new GetPageRecognitionDataResult { StatusCode = -100 };
                Func<XElement, string, float> f = (e, n) => float.Parse(A(e, n, "0"), CultureInfo.InvariantCulture);
                return new GetPageRecognitionDataResult
                {
                    PageRecogCharInfo = XElement.Load(file).Elements("c").Select(c => new PageRecognitionCharInfo
                    {
                        Char = A(c, "ch", " ")[0], X = f(c, "x"), Y = f(c, "y"), Width = f(c, "w"), Height = f(c, "h")
                    }).ToArray()
                };
            }
        }

        #endregion

        #region recognition templates and RDA

        private string TemplatesFile { get { return Path.Combine(Root, "recog", "templates.xml"); } }

        private XElement Templates { get { return File.Exists(TemplatesFile) ? XElement.Load(TemplatesFile) : new XElement("templates"); } }

        internal RecogTemplate[] ListTemplates()
        {
            lock (Sync)
                return Templates.Elements("template").Select(t => new RecogTemplate
                {
                    Id = I(t, "id"), AppId = I(t, "appId"), ListId = I(t, "listId"), TemplateName = A(t, "name"),
                    TemplateZones = t.Elements("zone").Select(z => new RecogTemplateZone
                    {
                        FieldRef = A(z, "fieldRef"), X = (float)z.Attribute("x"), Y = (float)z.Attribute("y"),
                        Width = (float)z.Attribute("w"), Height = (float)z.Attribute("h")
                    }).ToArray()
                }).ToArray();
        }

        /// <summary>1 when added (the template gets its Id), 2601 when the name is taken.</summary>
        internal int AddTemplate(RecogTemplate template)
        {
            lock (Sync)
            {
                XElement all = Templates;
                if (all.Elements("template").Any(t => string.Equals(A(t, "name"), template.TemplateName, StringComparison.OrdinalIgnoreCase)))
                    return 2601;
                template.Id = all.Elements("template").Select(t => I(t, "id")).DefaultIfEmpty(0).Max() + 1;
                all.Add(new XElement("template", new XAttribute("id", template.Id), new XAttribute("appId", template.AppId),
                    new XAttribute("listId", template.ListId), new XAttribute("name", template.TemplateName),
                    (template.TemplateZones ?? new RecogTemplateZone[0]).Select(z => new XElement("zone", new XAttribute("fieldRef", z.FieldRef),
                        new XAttribute("x", z.X), new XAttribute("y", z.Y), new XAttribute("w", z.Width), new XAttribute("h", z.Height)))));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplatesFile));
                all.Save(TemplatesFile);
                return 1;
            }
        }

        internal void DeleteTemplate(int id)
        {
            lock (Sync)
            {
                XElement all = Templates;
                all.Elements("template").Where(t => I(t, "id") == id).Remove();
                if (File.Exists(TemplatesFile)) all.Save(TemplatesFile);
            }
        }

        /// <summary>The &lt;RDAConfigs&gt; element of rda.xml; null (no lookups) when the store has none.</summary>
        internal XmlNode RdaData()
        {
            lock (Sync)
            {
                string file = Path.Combine(Root, "rda.xml");
                if (!File.Exists(file)) return null;
                XmlDocument x = new XmlDocument();
                x.Load(file);
                return x.DocumentElement;
            }
        }

        /// <summary>
        /// Runs the application's lookup: the procedure of rda.xml is the table rda/{procedure}.csv (header row, comma
        /// separated); the first row whose parameter columns equal the inputs gives the mapped output fields.
        /// </summary>
        internal RunRemoteRDAResult RunRda(int appId, RDANameValuePair[] inputs)
        {
            lock (Sync)
            {
                XmlNode rda = RdaData();
                XmlNode config = rda == null ? null : rda.SelectSingleNode(string.Format("RDA[@appId=\"{0}\"]", appId));
                if (config == null) throw new ArgumentException("There is no lookup for application " + appId + ".");
                XmlNode proc = config.SelectSingleNode("SqlLink/CommandProcedure");
                string[] lines = File.ReadAllLines(Path.Combine(Root, "rda", proc.Attributes["name"].Value + ".csv"));
                List<string> header = lines[0].Split(',').Select(h => h.Trim()).ToList();
                List<RDANameValuePair> result = new List<RDANameValuePair>();
                foreach (string line in lines.Skip(1))
                {
                    string[] row = line.Split(',').Select(v => v.Trim()).ToArray();
                    bool match = true;
                    foreach (XmlNode param in proc.SelectNodes("Parameters/*"))
                    {
                        RDANameValuePair input = inputs.FirstOrDefault(i => i.name == param.Attributes["inputField"].Value);
                        int col = header.IndexOf(param.Attributes["paramName"].Value);
                        match &= col >= 0 && col < row.Length && input != null && string.Equals(row[col], input.value, StringComparison.OrdinalIgnoreCase);
                    }
                    if (!match) continue;
                    foreach (XmlNode map in proc.SelectNodes("ResultMappings/*"))
                    {
                        int col = header.IndexOf(map.Attributes["name"].Value);
                        if (col >= 0 && col < row.Length)
                            result.Add(new RDANameValuePair { name = map.Attributes["outputField"].Value, value = row[col] });
                    }
                    break;
                }
                return new RunRemoteRDAResult { nvCollection = result.ToArray() };
            }
        }

        #endregion
    }

    internal class StorePage
    {
        internal int Id;
        internal string File;
    }

    /// <summary>lists/{list}/{doc}/doc.xml: the document's properties and its pages in order; page ids stay until resequenced.</summary>
    internal class StoreDocument
    {
        internal readonly string Dir;
        internal readonly int Id;
        internal readonly DateTime Created;
        internal readonly string Comment;
        internal string MetaInfo;
        internal string CheckoutUser;
        internal readonly List<StorePage> Pages;
        private readonly XElement _xml;

        internal StoreDocument(string dir)
        {
            Dir = dir;
            _xml = XElement.Load(Path.Combine(dir, "doc.xml"));
            Id = int.Parse(Path.GetFileName(dir));
            Created = DateTime.Parse((string)_xml.Attribute("created"), CultureInfo.InvariantCulture);
            Comment = (string)_xml.Attribute("comment") ?? "";
            CheckoutUser = (string)_xml.Attribute("checkoutUser") ?? "";
            XElement meta = _xml.Element("metaInfo");
            MetaInfo = meta == null ? "" : meta.Value;
            Pages = _xml.Elements("page").Select(p => new StorePage { Id = (int)p.Attribute("id"), File = (string)p.Attribute("file") }).ToList();
        }

        internal static StoreDocument Create(string dir, string comment, int docType, int originDocId, string metaInfo, string checkoutUser)
        {
            Directory.CreateDirectory(dir);
            new XElement("document", new XAttribute("created", DateTime.Now.ToString("s")), new XAttribute("comment", comment ?? ""),
                new XAttribute("docType", docType), new XAttribute("originDocId", originDocId), new XAttribute("checkoutUser", checkoutUser),
                new XElement("metaInfo", metaInfo ?? "")).Save(Path.Combine(dir, "doc.xml"));
            return new StoreDocument(dir);
        }

        /// <summary>Moves a page file of another document, or writes new content, into this document as its last page.</summary>
        internal void AddPage(string extension, byte[] content, string sourceFile)
        {
            int n = 1;
            while (File.Exists(Path.Combine(Dir, "p" + n + extension))) n++;
            string file = "p" + n + extension;
            if (content != null) File.WriteAllBytes(Path.Combine(Dir, file), content);
            else File.Move(sourceFile, Path.Combine(Dir, file));
            Pages.Add(new StorePage { Id = Pages.Select(p => p.Id).DefaultIfEmpty(0).Max() + 1, File = file });
        }

        internal int DocType { get { return (int?)_xml.Attribute("docType") ?? 0; } }

        internal static bool IsImage(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            return ext == ".tif" || ext == ".tiff" || ext == ".jpg" || ext == ".jpeg";
        }

        internal bool MetaMatches(string xpath)
        {
            if (MetaInfo.Length == 0) return false;
            XmlDocument x = new XmlDocument();
            x.LoadXml(MetaInfo);
            return x.SelectSingleNode(xpath) != null;
        }

        internal IndexDocument ToIndexDocument()
        {
            return new IndexDocument
            {
                DocId = Id,
                CreateTime = Created,
                PageCount = Pages.Count,
                MetaInfo = MetaInfo,
                Comment = Comment,
                DocType = DocType,
                OriginDocId = (int?)_xml.Attribute("originDocId") ?? 0,
                NonImagePageIds = Pages.Where(p => !IsImage(p.File)).Select(p => p.Id).ToArray()
            };
        }

        internal void Save()
        {
            _xml.SetAttributeValue("checkoutUser", CheckoutUser);
            _xml.SetElementValue("metaInfo", MetaInfo);
            _xml.Elements("page").Remove();
            foreach (StorePage p in Pages)
                _xml.Add(new XElement("page", new XAttribute("id", p.Id), new XAttribute("file", p.File)));
            _xml.Save(Path.Combine(Dir, "doc.xml"));
        }
    }
}
