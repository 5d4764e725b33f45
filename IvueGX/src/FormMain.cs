using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;
using Garrador.Cloud.WsCore;
using Garrador.Cloud.WsIndex;
using Garrador.XUI.Folder;

using IvueGX.Properties;

namespace IvueGX
{
    /// <summary>
    /// The main window: logs in to the provider of Settings.ConnectURL, lists the user's
    /// applications, hosts the indexing control and serves the IPC calls of IPCSharedObject.
    /// </summary>
    public partial class FormMain : Form
    {
        public static FormMain Instance { get; private set; }

        /// <summary>The view options of the main window's application.</summary>
        internal UserAppOptions AppOptions { get { return _options; } }

        private static string _channelUri = null;

        /// <summary>
        /// The program's messages for the CloudClient.Connect codes 1 to 3; {0} is the URL, {1} the domain.
        /// </summary>
        private static readonly string[] _loginErrors = new string[] {
            null,
            "No provider store was found at {0}.",
            "Unknown user or wrong password at {0}.",
            "The domain \"{1}\" is not the domain of {0}." };

        private FormIndexingControl _indexing = null;
        private FormIndexingMonitor _monitor = null;
        internal FormFolderViewHost _folderView = null;
        private int _appId = 0;
        private ControlLayoutPanel _searchLayout = null;
        /// <summary>The fields the search panel offers, in its order.</summary>
        private List<IcmFieldMetadata> _searchFields = new List<IcmFieldMetadata>();
        /// <summary>The view options of the application (Tools > View options).</summary>
        private UserAppOptions _options = new UserAppOptions();
        private readonly DataGridViewHelper _grid = new DataGridViewHelper();
        private DataTable _results = null;
        /// <summary>The values GXConnect sets by property id (GXConnect.cs: 1 AlwaysOnTop ... 102 SearchORPredicate).</summary>
        private readonly Dictionary<int, object> _properties = new Dictionary<int, object>();

        public FormMain()
        {
            InitializeComponent();
            Instance = this;
        }

        #region IPC delegates

        public delegate int FireConnectProvider(string providerUrl, string domain, string uid, string pwd);
        public delegate void FireCloseProgram();
        public delegate void FireSetProperty(int propId, object propValue);
        public delegate int FireSetApplication(int id);
        public delegate int FireOpenFolder(int folderId, int pagesetId);
        public delegate int FireSelectPage(int subfolderId, int pageNum);
        public delegate void FireClearFolderViewer();
        public delegate void FirePutIndexValue(string indexName, string indexValue);
        public delegate void FireExecuteSearch();
        public delegate void FireResetSearch();
        public delegate void FireSetWindowState(int window, int state);
        public delegate void FireSetWindowPos(int window, int x, int y);
        public delegate void FireSetWindowSize(int window, int w, int h);
        public delegate int FireSelectDocument(string key, string value);
        public delegate int[] FireFIDSearch(Dictionary<string, string> dict, bool caseSensitive);

        #endregion

        #region Start and login

        private void FormMain_Load(object sender, EventArgs e)
        {
            LocalStorage.Create();
            // Window 1 of the IPC calls, made here before the channel opens: its state answers GXConnect's ping.
            FolderWindow();
            // One server channel per process ("GXChannel" + process id).
            if (_channelUri == null)
                _channelUri = RemotingServices.CreateIPCServerChannel();

            panelLogin.Visible = Settings.Default.ShowLogin;
            if (Settings.Default.ShowLogin)
                SetStatus("Log in to " + Settings.Default.ConnectURL, false);
            else
                Login();
        }

        /// <summary>
        /// Logs in to the configured provider; user and password are asked only when ShowLogin is
        /// set, otherwise the Windows user is taken.
        /// </summary>
        private void Login()
        {
            bool ask = Settings.Default.ShowLogin;
            InternalConnectProvider(Settings.Default.ConnectURL, Settings.Default.ConnectDomain,
                ask ? textBoxUser.Text : string.Empty, ask ? textBoxPassword.Text : string.Empty);
        }

        /// <summary>
        /// Logs in and fills the application lists; returns the CloudClient.Connect code (0 = logged
        /// in), -1 when the open index list is kept or the provider fails. Errors go to the status line.
        /// </summary>
        internal int InternalConnectProvider(string providerUrl, string domain, string uid, string pwd)
        {
            if (_indexing != null && !_indexing.CheckOpenIndexDocumentList())
                return -1;

            int rc;
            try
            {
                Cursor = Cursors.WaitCursor;
                rc = Shared.InternalClient.Connect(providerUrl, domain, uid, pwd);
                if (rc != 0)
                {
                    SetStatus(string.Format(_loginErrors[rc], providerUrl, domain), true);
                    return rc;
                }

                Shared.ApplicationDict.Clear();
                CloudDataCache.CAODict.Clear();
                comboBoxApplications.Items.Clear();
                foreach (UserApplication ua in Shared.InternalClient.GetUserApplications())
                {
                    CloudDataCache.SetApplicationMetadataSlot(ua.Id, ua.Name, ua.Rights);
                    Shared.ApplicationDict.Add(ua.Id, CloudDataCache.GetApplicationMetadata(ua.Id));
                    if (Shared.ApplicationDict[ua.Id].HasRight(ApplicationUserRights.Read))
                    {
                        ListItemEx item = new ListItemEx();
                        item.Id = ua.Id;
                        item.Value = ua.Name;
                        comboBoxApplications.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                SetStatus(ex.Message, true);
                return -1;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (_indexing == null)
            {
                _indexing = new FormIndexingControl();
                _indexing.Dock = DockStyle.Fill;
                Controls.Add(_indexing);
                _indexing.BringToFront();
            }
            _indexing.PostLoadInit();

            _appId = 0;
            Text = "IvueGX";
            menuItemViewOptions.Enabled = menuItemBulkFolderCreator.Enabled = false;
            menuItemIndexingMonitor.Enabled = true;
            // The monitor starts with the program when its auto start option is set.
            if (UserIndexingSettings.Current.IndexingAutoStartMonitor)
            {
                menuItemIndexingMonitor_Click(this, EventArgs.Empty);
                _monitor.Start();
            }
            SetStatus(string.Format("Logged in to {0} ({1}) as {2}: {3} application(s).", providerUrl,
                Shared.InternalClient.ApplicationDomain, string.IsNullOrEmpty(uid) ? Environment.UserName : uid,
                comboBoxApplications.Items.Count), false);
            if (comboBoxApplications.Items.Count > 0)
                comboBoxApplications.SelectedIndex = 0;
            return 0;
        }

        private void SetStatus(string text, bool error)
        {
            statusLabel.Text = text;
            statusLabel.ForeColor = error ? Color.Red : SystemColors.ControlText;
        }

        #endregion

        #region Application

        private void comboBoxApplications_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxApplications.SelectedItem != null)
                InternalSetApplication(((ListItemEx)comboBoxApplications.SelectedItem).Id, true);
        }

        /// <summary>
        /// Selects the application in the main window; 0 when the user has it, -1 otherwise.
        /// </summary>
        internal int InternalSetApplication(int id)
        {
            foreach (ListItemEx item in comboBoxApplications.Items)
            {
                if (item.Id == id)
                {
                    comboBoxApplications.SelectedItem = item;
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// Makes appId the main window's application. fromMainWindow is false when the indexing
        /// control changed application, so the main window's chooser follows it.
        /// </summary>
        internal void InternalSetApplication(int appId, bool fromMainWindow)
        {
            if (_appId != appId)
            {
                _options = UserAppOptions.Load(appId);
                BuildSearchPanel(Shared.ApplicationDict[appId]);
            }
            _appId = appId;
            Text = "IvueGX - " + Shared.ApplicationDict[appId].Name;
            menuItemViewOptions.Enabled = menuItemBulkFolderCreator.Enabled = true;
            if (!fromMainWindow)
                InternalSetApplication(appId);
        }

        #endregion

        #region Search, results and export

        /// <summary>
        /// The fields a view option's list names, in its order: "1 NAME" a folder field by name, "2 Name" a pageset
        /// attribute by display name; those the design no longer has are left out.
        /// </summary>
        private static List<IcmFieldMetadata> OptionFields(IcmApplicationMetadata app, List<string> list)
        {
            List<IcmFieldMetadata> fields = new List<IcmFieldMetadata>();
            foreach (string entry in list ?? new List<string>())
            {
                string name = entry.Substring(2);
                IcmFieldMetadata field = entry.StartsWith("1 ") ? Array.Find(app.FolderFields, f => f.ColumnName == name) : Array.Find(app.AttributeFields, f => f.DisplayName == name);
                if (field != null)
                    fields.Add(field);
            }
            return fields;
        }

        /// <summary>
        /// One search input per field of the view options' search list (every folder field when it is empty), named by
        /// its ColumnName: a date picker for dates, a combo box for fields with lookups, a text box otherwise. The results
        /// of the previous application go.
        /// </summary>
        private void BuildSearchPanel(IcmApplicationMetadata app)
        {
            _searchLayout = new ControlLayoutPanel(panelSearch);
            _searchLayout.DefaultControlWidth = panelSearch.Width - 30;
            _searchFields = OptionFields(app, _options.searchIndexList);
            if (_searchFields.Count == 0)
                _searchFields.AddRange(app.FolderFields);
            int y = 4;
            foreach (IcmFieldMetadata field in _searchFields)
            {
                ControlDefinition cd = new ControlDefinition();
                cd.labelX = 6;
                cd.labelY = y;
                cd.labelName = "L" + field.ColumnName;
                cd.labelText = field.DisplayName;
                y += _searchLayout.DefaultLabelHeight;
                cd.inputX = 6;
                cd.inputY = y;
                cd.inputName = field.ColumnName;
                cd.inputTag = field;
                if (field.FieldType == IcmFieldType.DateTime)
                    cd.inputType = ControlType.DateTimePicker;
                else if (field.LookupValues.Length > 0)
                {
                    cd.inputType = ControlType.ComboBox;
                    cd.inputExtra = field.LookupValues;
                }
                y += _searchLayout.CreateControl(cd) + 6;
            }
            ClearSearch();
            _results = null;
            _grid._dgv = dataGridViewResults;
            _grid.ClearAll();
        }

        /// <summary>The search values by ColumnName; empty inputs and unchecked dates are left out.</summary>
        private Dictionary<string, string> SearchCriteria()
        {
            Dictionary<string, string> criteria = new Dictionary<string, string>();
            foreach (IcmFieldMetadata field in _searchFields)
            {
                string value = _searchLayout.GetControlText(field.ColumnName);
                if (!string.IsNullOrEmpty(value) && value != "*nc*")
                    criteria.Add(field.ColumnName, value);
            }
            return criteria;
        }

        private bool BoolProperty(int propId)
        {
            object value = InternalGetProperty(propId);
            return value is bool ? (bool)value : string.Equals(value as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Searches the application's folders with the search values (case sensitivity, OR and pageset attributes as
        /// properties 101, 102 and 100 ask; attributes also when the view options search or show one) and shows the
        /// results of at most maxFolders folders; a single folder opens with autoOpenFolder. Store errors go to the
        /// status line.
        /// </summary>
        internal void InternalExecuteSearch()
        {
            if (_appId == 0)
                return;
            try
            {
                bool attributes = BoolProperty(100) || _searchFields.Exists(f => f.Owner == 1)
                    || OptionFields(Shared.ApplicationDict[_appId], _options.resultsetColumnList).Exists(f => f.Owner == 1);
                _results = CloudClient.ApplicationService.ExecuteFolderSearch(_appId, SearchCriteria(), BoolProperty(101), BoolProperty(102), attributes);
            }
            catch (Exception ex)
            {
                SetStatus(ex.Message, true);
                return;
            }
            List<int> folders = new List<int>();
            foreach (DataRow row in _results.Select())
            {
                int fid = (int)row["fid"];
                if (folders.Contains(fid))
                    continue;
                if (_options.maxFolders == 0 || folders.Count < _options.maxFolders)
                    folders.Add(fid);
                else
                    _results.Rows.Remove(row);
            }
            ShowResults();
            SetStatus(folders.Count + " folder(s) found.", false);
            if (_options.autoOpenFolder && folders.Count == 1)
                InternalOpenFolder(folders[0], 0);
        }

        /// <summary>
        /// Fills the grid from the results: the view options' columns in their order, or else the folder fields, the
        /// folder id, and with attributes the document id and the attributes (list keys shown as literals); the pageset
        /// create time with includePagesetCreatetime. Date format and null text are GXConnect's (properties 7 and 6) or
        /// else the options'. Each row's Tag is its folder id and document id.
        /// </summary>
        private void ShowResults()
        {
            IcmApplicationMetadata app = Shared.ApplicationDict[_appId];
            _grid._dgv = dataGridViewResults;
            _grid._nullValueSubstitution = InternalGetProperty(6) as string ?? _options.nullValueSubstitution;
            _grid._dateTimeFormat = InternalGetProperty(7) as string ?? _options.dateTimeFormat;
            _grid.ClearAll();
            _grid.PreConfigure();
            Action<IcmFieldMetadata> column = field =>
            {
                bool list = field.FieldType == IcmFieldType.ListInteger || field.FieldType == IcmFieldType.ListString;
                _grid.CreateColumn(field.DisplayName, field.ColumnName, list ? TypeCode.String : field.ProgramTypeCode, field.Owner + 1, field);
            };
            List<IcmFieldMetadata> fields = OptionFields(app, _options.resultsetColumnList);
            fields.ForEach(column);
            if (fields.Count == 0)
                foreach (DataColumn dc in _results.Columns)
                {
                    IcmFieldMetadata field = Array.Find(dc.Ordinal < _results.Columns["fid"].Ordinal ? app.FolderFields : app.AttributeFields, f => f.ColumnName == dc.ColumnName);
                    if (field != null)
                    {
                        column(field);
                        fields.Add(field);
                    }
                    else if (dc.ColumnName != "pscreatetime")
                        _grid.CreateColumn(3, dc.ColumnName == "fid" ? "Folder" : "Document", dc.ColumnName, typeof(int));
                }
            if (_options.includePagesetCreatetime && _results.Columns.Contains("pscreatetime"))
                _grid.CreateColumn(3, "Created", "pscreatetime", typeof(DateTime));
            foreach (DataRow row in _results.Rows)
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                // an empty value is left out, so that the grid shows the null text
                foreach (DataColumn dc in _results.Columns)
                {
                    string value = Convert.ToString(row[dc]);
                    if (value.Length > 0)
                        values[dc.ColumnName] = value;
                }
                foreach (IcmFieldMetadata field in fields)
                {
                    int key;
                    if (field.Owner == 1 && field.LookupValues.Length > 0 && values.ContainsKey(field.ColumnName) && int.TryParse(values[field.ColumnName], out key))
                        values[field.ColumnName] = field.LookupLiteral(key);
                }
                int refobjid = _results.Columns.Contains("refobjid") ? (int)row["refobjid"] : 0;
                _grid.InsertRowData(values, new int[] { (int)row["fid"], refobjid });
            }
        }

        /// <summary>The folder id and document id of the selected result; null when none is selected.</summary>
        private int[] SelectedResult()
        {
            return _grid._dgv == null ? null : _grid.GetSelectedRowTag() as int[];
        }

        /// <summary>Writes the results as CSV (quoted) or XML with list labels; false when there are none.</summary>
        internal bool ExportResults(string file, bool xml)
        {
            if (_results == null)
                return false;
            if (xml)
                Export.ExportResultListAsXML(_results, file, false, Shared.ApplicationDict[_appId]);
            else
                Export.ExportResultListAsCSV(_results, file, true, Shared.ApplicationDict[_appId]);
            return true;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            InternalExecuteSearch();
        }

        private void buttonClearSearch_Click(object sender, EventArgs e)
        {
            InternalResetSearch();
        }

        private void buttonOpenFolder_Click(object sender, EventArgs e)
        {
            int[] result = SelectedResult();
            if (result != null)
                InternalOpenFolder(result[0], result[1]);
        }

        private void dataGridViewResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            buttonOpenFolder_Click(sender, e);
        }

        /// <summary>Mono shows an empty cell as "", where .NET shows the NullValue of its column's style (the null text).</summary>
        private void dataGridViewResults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object nullValue = dataGridViewResults.Columns[e.ColumnIndex].DefaultCellStyle.NullValue;
            if (e.Value == null && nullValue != null)
            {
                e.Value = nullValue;
                e.FormattingApplied = true;
            }
        }

        private void menuItemExport_Click(object sender, EventArgs e)
        {
            bool xml = sender == menuItemExportXML;
            saveFileDialogExport.FilterIndex = xml ? 2 : 1;
            if (_results != null && saveFileDialogExport.ShowDialog(this) == DialogResult.OK)
            {
                ExportResults(saveFileDialogExport.FileName, xml);
                SetStatus("Exported to " + saveFileDialogExport.FileName, false);
            }
        }

        /// <summary>
        /// Empties the search values (the indexing control's Clear does this too); unlike ResetControls it moves no
        /// focus, so the indexing panel's selected control stays.
        /// </summary>
        internal void ClearSearch()
        {
            if (_searchLayout == null)
                return;
            foreach (Control control in _searchLayout.InputControls)
            {
                if (control is DateTimePicker)
                    ((DateTimePicker)control).Checked = false;
                else
                {
                    // Mono keeps a combo box's selected index when its Text is emptied
                    if (control is ComboBox)
                        ((ComboBox)control).SelectedIndex = -1;
                    control.Text = "";
                }
            }
        }

        /// <summary>The indexing control's search: its folder index values (by ColumnName) become the search values.</summary>
        internal void PerformFormSearchExchange(Dictionary<string, string> columnNameToValue)
        {
            if (_searchLayout == null)
                return;
            ClearSearch();
            foreach (KeyValuePair<string, string> kv in columnNameToValue)
                _searchLayout.SetControlText(kv.Key, kv.Value);
            InternalExecuteSearch();
        }

        /// <summary>
        /// The folder of the selected result, or else the one in the folder window, becomes the indexing control's
        /// append target, with its index values as the indexing panel shows them.
        /// </summary>
        internal void RelayIndexingAppend()
        {
            int[] result = SelectedResult();
            FolderContent folder = result != null ? CloudClient.ApplicationService.GetFolder(_appId, result[0]) : _folderView.ViewControl.Folder;
            if (folder == null || _indexing == null)
                return;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (IcmFieldMetadata field in Shared.ApplicationDict[folder.AppId].FolderFields)
            {
                string value;
                int key;
                if (folder.Indexes.TryGetValue(field.ColumnName, out value) && value.Length > 0)
                    dict[field.ColumnName] = field.LookupValues.Length > 0 && int.TryParse(value, out key) ? field.LookupLiteral(key) : value;
            }
            _indexing.SetAppend(folder.FolderId, dict);
        }

        #endregion

        #region Menu

        private void menuItemLogin_Click(object sender, EventArgs e)
        {
            Login();
        }

        private void menuItemConfig_Click(object sender, EventArgs e)
        {
            using (FormConfig frm = new FormConfig())
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            panelLogin.Visible = Settings.Default.ShowLogin;
            if (Settings.Default.ShowLogin)
                SetStatus("Log in to " + Settings.Default.ConnectURL, false);
            else
                Login();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuItemViewOptions_Click(object sender, EventArgs e)
        {
            using (FormViewOptions frm = new FormViewOptions())
            {
                frm._ad = Shared.ApplicationDict[_appId].Design;
                frm._uao = UserAppOptions.Load(_appId);
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                _options = frm._uao;
            }
            BuildSearchPanel(Shared.ApplicationDict[_appId]);
        }

        private void menuItemBulkFolderCreator_Click(object sender, EventArgs e)
        {
            FormBulkFolderCreator frm = new FormBulkFolderCreator();
            frm.InitAppId = _appId;
            frm.Show(this);
        }

        private void menuItemIndexingMonitor_Click(object sender, EventArgs e)
        {
            if (_monitor == null || _monitor.IsDisposed)
            {
                _monitor = new FormIndexingMonitor();
                _monitor.OnRelayEvent += new FormIndexingMonitor.RelayEventHandler(monitor_OnRelayEvent);
            }
            _monitor.Show();
            _monitor.Activate();
        }

        /// <summary>
        /// Copies the local settings of every application and the indexing settings to the
        /// provider's settings store. MigrateApplicationSettings appends an entry on every call, so it runs once.
        /// </summary>
        private void menuItemUpgradeSettings_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (int appId in Shared.ApplicationDict.Keys)
                    Upgrade.MigrateApplicationSettings(Shared.InternalClient.ApplicationDomain, appId);
                Upgrade.MigrateIndexingSettings();
                Upgrade.Commit(Shared.InternalClient.SessionID);
                menuItemUpgradeSettings.Enabled = false;
                SetStatus(string.Format("Settings of {0} application(s) saved to the provider.", Shared.ApplicationDict.Count), false);
            }
            catch (Exception ex)
            {
                SetStatus(ex.Message, true);
            }
        }

        private void monitor_OnRelayEvent(object sender, MILRelayEventArgs e)
        {
            if (e.Type == MILRelayEventType.FormClose)
                _monitor.Hide();
            else if (e.Type == MILRelayEventType.OpenList && _indexing.CheckOpenIndexDocumentList())
                _indexing.InternalPerformCheckout((IndexList)e.Data);
            else if (e.Type == MILRelayEventType.Refresh && (int)e.Data == 2 && UserIndexingSettings.Current.IndexingOpenMonitorOnListChange)
                _monitor.Show();
        }

        private void menuItemFolderWindow_Click(object sender, EventArgs e)
        {
            FolderWindow().Show();
            _folderView.Activate();
        }

        private FormFolderViewHost FolderWindow()
        {
            if (_folderView == null || _folderView.IsDisposed)
            {
                _folderView = new FormFolderViewHost();
                _folderView.OnNotify += new FormFolderViewHost.NotifyHandler(folderView_OnNotify);
                _folderView.TopMost = TopMost;
            }
            return _folderView;
        }

        private void folderView_OnNotify(object sender, NotifyEventArgs e)
        {
            if (e.EventType == NotifyEventType.FormClose)
                _folderView.Hide();
        }

        /// <summary>With minFolderViewerWithMainForm the folder window is minimized and restored with the main window.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_options.minFolderViewerWithMainForm && _folderView != null && _folderView.Visible)
                _folderView.WindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Minimized : FormWindowState.Normal;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The user may keep the open index list, which keeps the program running.
            if (_indexing != null && !_indexing.CheckOpenIndexDocumentList())
                e.Cancel = true;
        }

        #endregion

        #region IPC members

        internal void InternalCloseProgram()
        {
            Close();
        }

        internal bool InternalIsConnected()
        {
            return Shared.InternalClient.IsConnected;
        }

        /// <summary>
        /// Window 0 is the main window, 1 the folder window.
        /// </summary>
        private Form WindowOf(int window)
        {
            if (window == 1)
                return FolderWindow();
            if (window != 0)
                throw new NotSupportedException("Window " + window);
            return this;
        }

        internal void InternalSetWindowState(int window, int state)
        {
            WindowOf(window).WindowState = (FormWindowState)state;
        }

        internal int InternalGetWindowState(int window)
        {
            return (int)WindowOf(window).WindowState;
        }

        internal void InternalSetWindowPos(int window, int x, int y)
        {
            WindowOf(window).Location = new Point(x, y);
        }

        internal Point InternalGetWindowPos(int window)
        {
            return WindowOf(window).Location;
        }

        internal void InternalSetWindowSize(int window, int w, int h)
        {
            WindowOf(window).Size = new Size(w, h);
        }

        internal Size InternalGetWindowSize(int window)
        {
            return WindowOf(window).Size;
        }

        /// <summary>
        /// Keeps the value by id for InternalGetProperty; AlwaysOnTop (1) keeps both windows on top, null value
        /// substitution (6) and date formatting (7) show in the results.
        /// </summary>
        internal void InternalSetProperty(int propId, object propValue)
        {
            lock (_properties)
                _properties[propId] = propValue;
            if (propId == 1)
                TopMost = FolderWindow().TopMost = BoolProperty(1);
            else if ((propId == 6 || propId == 7) && _results != null)
                ShowResults();
        }

        /// <summary>The value set for the id; null when none was set. Called on the remoting thread.</summary>
        internal object InternalGetProperty(int propId)
        {
            object value;
            lock (_properties)
                return _properties.TryGetValue(propId, out value) ? value : propId == 1 ? (object)TopMost : null;
        }

        /// <summary>Shows the folder of the current application in the folder window, with the pageset (0: none) selected; -1 when there is no such folder.</summary>
        internal int InternalOpenFolder(int folderId, int pagesetId)
        {
            FolderContent folder = _appId == 0 ? null : CloudClient.ApplicationService.GetFolder(_appId, folderId);
            if (folder == null)
                return -1;
            FolderWindow().ViewControl.DocumentNameAttributes = _options.viewerPagesetAttrList;
            _folderView.ViewControl.ShowFolder(Shared.ApplicationDict[_appId], folder, pagesetId);
            _folderView.Text = Shared.ApplicationDict[_appId].Name + " - " + folderId;
            _folderView.Show();
            return 0;
        }

        internal int InternalSelectPage(int subfolderId, int pageNum)
        {
            return FolderWindow().ViewControl.SelectPage(subfolderId, pageNum) ? 0 : -1;
        }

        internal void InternalClearFolderViewer()
        {
            FolderWindow().ViewControl.Clear();
        }

        /// <summary>Fills the search input of the folder field named by its ColumnName or DisplayName.</summary>
        internal void InternalPutIndexValue(string indexName, string indexValue)
        {
            if (_appId == 0)
                return;
            IcmFieldMetadata field = Array.Find(Shared.ApplicationDict[_appId].FolderFields,
                f => string.Equals(f.ColumnName, indexName, StringComparison.OrdinalIgnoreCase) || string.Equals(f.DisplayName, indexName, StringComparison.OrdinalIgnoreCase));
            if (field != null)
                _searchLayout.SetControlText(field.ColumnName, indexValue);
        }

        /// <summary>Empties the search values and the results.</summary>
        internal void InternalResetSearch()
        {
            ClearSearch();
            _results = null;
            if (_grid._dgv != null)
                _grid.ClearAll();
        }

        /// <summary>In the folder window: key "subfolder" selects the subfolder named value, any other key the first document with that attribute value; 0 when found.</summary>
        internal int InternalSelectDocument(string key, string value)
        {
            FolderViewControl view = FolderWindow().ViewControl;
            bool found = string.Equals(key, "subfolder", StringComparison.OrdinalIgnoreCase) ? view.SelectSubfolder(value) : view.SelectDocument(key, value);
            return found ? 0 : -1;
        }

        /// <summary>The ids of the current application's folders whose index values match every entry; empty when none do.</summary>
        internal int[] InternalFIDSearch(Dictionary<string, string> dict, bool caseSensitive)
        {
            if (_appId == 0)
                return new int[0];
            try
            {
                return CloudClient.ApplicationService.ExecuteFIDSearch(_appId, dict, caseSensitive);
            }
            catch (ArgumentException ex)
            {
                SetStatus(ex.Message, true);
                return new int[0];
            }
        }

        internal bool InternalIsSessionStillValid()
        {
            return Shared.InternalClient.IsConnected;
        }

        #endregion
    }
}
