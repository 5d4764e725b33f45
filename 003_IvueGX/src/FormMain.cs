using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;
using Garrador.Cloud.WsIndex;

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
        private FormFolderViewHost _folderView = null;
        private int _appId = 0;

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
                    Shared.ApplicationDict.Add(ua.Id, CloudDataCache.GetApplicationMetadata2(ua.Id));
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
            _appId = appId;
            Text = "IvueGX - " + Shared.ApplicationDict[appId].Name;
            menuItemViewOptions.Enabled = menuItemBulkFolderCreator.Enabled = true;
            if (!fromMainWindow)
                InternalSetApplication(appId);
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
                frm.ShowDialog(this);
            }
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

        private void monitor_OnRelayEvent(object sender, MILRelayEventArgs e)
        {
            if (e.Type == MILRelayEventType.FormClose)
                _monitor.Hide();
            else if (e.Type == MILRelayEventType.OpenList && _indexing.CheckOpenIndexDocumentList())
                _indexing.InternalPerformCheckout((IndexList)e.Data);
        }

        private void menuItemFolderWindow_Click(object sender, EventArgs e)
        {
            if (_folderView == null || _folderView.IsDisposed)
            {
                _folderView = new FormFolderViewHost();
                _folderView.OnNotify += new FormFolderViewHost.NotifyHandler(folderView_OnNotify);
            }
            _folderView.Show();
            _folderView.Activate();
        }

        private void folderView_OnNotify(object sender, NotifyEventArgs e)
        {
            if (e.EventType == NotifyEventType.FormClose)
                _folderView.Hide();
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
        /// Window 0 is the main window; the folder window (1) comes with the folder-window issue.
        /// </summary>
        private Form WindowOf(int window)
        {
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

        // The search, folder window and property members below belong to the main-window issue.

        internal void InternalSetProperty(int propId, object propValue) { throw new NotSupportedException(); }

        internal object InternalGetProperty(int propId) { throw new NotSupportedException(); }

        internal int InternalOpenFolder(int folderId, int pagesetId) { throw new NotSupportedException(); }

        internal int InternalSelectPage(int subfolderId, int pageNum) { throw new NotSupportedException(); }

        internal void InternalClearFolderViewer() { throw new NotSupportedException(); }

        internal void InternalPutIndexValue(string indexName, string indexValue) { throw new NotSupportedException(); }

        internal void InternalExecuteSearch() { throw new NotSupportedException(); }

        internal void InternalResetSearch() { throw new NotSupportedException(); }

        internal int InternalSelectDocument(string key, string value) { throw new NotSupportedException(); }

        internal int[] InternalFIDSearch(Dictionary<string, string> dict, bool caseSensitive) { throw new NotSupportedException(); }

        internal bool InternalIsSessionStillValid() { throw new NotSupportedException(); }

        internal void ClearSearch() { throw new NotSupportedException(); }

        internal void PerformFormSearchExchange(Dictionary<string, string> columnNameToValue) { throw new NotSupportedException(); }

        internal void RelayIndexingAppend() { throw new NotSupportedException(); }

        #endregion
    }
}
