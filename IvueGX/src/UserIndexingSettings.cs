/*
 * Holds the per-user indexing preferences as one shared instance, read from and written to
 * indexing.settings.xml. Load must be called first: it builds the file path from the local
 * settings storage folder and the client's ApplicationDomain, then deserializes the file, or
 * creates defaults if the file is missing, and stores the result in Current. Callers such as the
 * options dialog change Current's properties and then call Save, which writes back to the same
 * path. XmlSerializer writes every public read-write property, so renaming one changes its XML
 * element name, and older files then lose that value on load.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace IvueGX
{
    /// <summary>
    /// What happens to the document after a commit; stored as int in indexing.settings.xml.
    /// </summary>
    public enum PostCommitActions { Prompt = 0, PreserveDocument = 1, PreserveUnindexed = 2, DeleteDocument = 3 }

    /// <summary>
    /// XmlSerializer needs the public parameterless constructor. Deserializing runs it first, so
    /// any value missing from the file keeps the default set there.
    /// </summary>
    public class UserIndexingSettings
    {
        /// <summary>
        /// Assigned only by Load, so Current returns null until Load has run.
        /// </summary>
        private static UserIndexingSettings _instance;

        private bool _indexingAutoExchange;

        private bool _indexingAutoAcquire;

        private bool _indexingDetachedViewer;

        private bool _indexingRetainIndexes;

        private bool _indexingDisableAppendWindow;

        private bool _indexingAutoOpenVFs;

        /// <summary>
        /// Stored as an int rather than a PostCommitActions value. The numbers map through the enum
        /// above, so 3 means DeleteDocument.
        /// </summary>
        private int _indexingPostCommitAction;

        private bool _indexingDeleteFilesAfterAdd;

        /// <summary>
        /// Starts as Point.Empty, and the size below starts as Size.Empty, until something assigns
        /// them.
        /// </summary>
        private System.Drawing.Point _indexingDetachedViewerLocation;

        private System.Drawing.Size _indexingDetachedViewerSize;

        private bool _indexingDetachedViewerOnTop;

        private int _indexingAddDocFileTypes;

        private bool _indexingAutoStartMonitor;

        private bool _indexingOpenMonitorOnListChange;

        private int _indexingMonitorRefreshInterval;

        /// <summary>
        /// Defaults to null rather than an empty array, so code that reads it must handle null.
        /// </summary>
        private int[] _indexingMonitorIdList;

        private bool _indexingClickIndexEnabled;

        private bool _indexingHideFolderPAL;

        private bool _indexingAddSeparateDocument;

        private bool _indexingMovePagesToDocument;

        #region Properties
        public bool IndexingAutoExchange
        {
            get { return _indexingAutoExchange; }
            set { _indexingAutoExchange = value; }
        }

        public bool IndexingAutoAcquire
        {
            get { return _indexingAutoAcquire; }
            set { _indexingAutoAcquire = value; }
        }

        public bool IndexingDetachedViewer
        {
            get { return _indexingDetachedViewer; }
            set { _indexingDetachedViewer = value; }
        }

        public bool IndexingRetainIndexes
        {
            get { return _indexingRetainIndexes; }
            set { _indexingRetainIndexes = value; }
        }

        public bool IndexingDisableAppendWindow
        {
            get { return _indexingDisableAppendWindow; }
            set { _indexingDisableAppendWindow = value; }
        }

        public bool IndexingAutoOpenVFs
        {
            get { return _indexingAutoOpenVFs; }
            set { _indexingAutoOpenVFs = value; }
        }

        public int IndexingPostCommitAction
        {
            get { return _indexingPostCommitAction; }
            set { _indexingPostCommitAction = value; }
        }

        public bool IndexingDeleteFilesAfterAdd
        {
            get { return _indexingDeleteFilesAfterAdd; }
            set { _indexingDeleteFilesAfterAdd = value; }
        }

        public System.Drawing.Point IndexingDetachedViewerLocation
        {
            get { return _indexingDetachedViewerLocation; }
            set { _indexingDetachedViewerLocation = value; }
        }

        public System.Drawing.Size IndexingDetachedViewerSize
        {
            get { return _indexingDetachedViewerSize; }
            set { _indexingDetachedViewerSize = value; }
        }

        public bool IndexingDetachedViewerOnTop
        {
            get { return _indexingDetachedViewerOnTop; }
            set { _indexingDetachedViewerOnTop = value; }
        }

        public int IndexingAddDocFileTypes
        {
            get { return _indexingAddDocFileTypes; }
            set { _indexingAddDocFileTypes = value; }
        }

        public bool IndexingAutoStartMonitor
        {
            get { return _indexingAutoStartMonitor; }
            set { _indexingAutoStartMonitor = value; }
        }

        public bool IndexingOpenMonitorOnListChange
        {
            get { return _indexingOpenMonitorOnListChange; }
            set { _indexingOpenMonitorOnListChange = value; }
        }

        public int IndexingMonitorRefreshInterval
        {
            get { return _indexingMonitorRefreshInterval; }
            set { _indexingMonitorRefreshInterval = value; }
        }

        public int[] IndexingMonitorIdList
        {
            get { return _indexingMonitorIdList; }
            set { _indexingMonitorIdList = value; }
        }

        public bool IndexingClickIndexEnabled
        {
            get { return _indexingClickIndexEnabled; }
            set { _indexingClickIndexEnabled = value; }
        }

        public bool IndexingHideFolderPAL
        {
            get { return _indexingHideFolderPAL; }
            set { _indexingHideFolderPAL = value; }
        }

        public bool IndexingAddSeparateDocument
        {
            get { return _indexingAddSeparateDocument; }
            set { _indexingAddSeparateDocument = value; }
        }

        public bool IndexingMovePagesToDocument
        {
            get { return _indexingMovePagesToDocument; }
            set { _indexingMovePagesToDocument = value; }
        }
        #endregion

        public UserIndexingSettings()
        {
            IndexingAutoExchange = false;
            IndexingAutoAcquire = false;
            IndexingDetachedViewer = false;
            IndexingRetainIndexes = false;
            IndexingDisableAppendWindow = false;
            // Prompt is 0, the same value an int field already holds by default.
            IndexingPostCommitAction = (int)PostCommitActions.Prompt;
            IndexingAutoOpenVFs = false;
            IndexingDetachedViewerLocation = System.Drawing.Point.Empty;
            IndexingDetachedViewerSize = System.Drawing.Size.Empty;
            IndexingDetachedViewerOnTop = false;
            IndexingDeleteFilesAfterAdd = false;
            IndexingAddDocFileTypes = 0;
            IndexingAutoStartMonitor = false;
            IndexingOpenMonitorOnListChange = false;
            // Defaults to zero. Nothing in this class checks the range of the interval.
            IndexingMonitorRefreshInterval = 0;
            IndexingMonitorIdList = null;
            IndexingClickIndexEnabled = false;
            IndexingHideFolderPAL = false;
            IndexingMovePagesToDocument = false;
        }

        #region Static Methods
        /// <summary>
        /// Returns the instance from the latest Load; it is not created on demand.
        /// </summary>
        public static UserIndexingSettings Current
        {
            get { return _instance; }
        }

        /// <summary>
        /// Replaces Current on each call. If the file exists but cannot be read or parsed, the
        /// exception leaves this method before the assignment, so the previous instance, or null,
        /// stays in place.
        /// </summary>
        public static void Load()
        {
            try
            {
                // Produces "<storage>\<domain>\indexing.settings.xml". Save builds the same path
                // in two steps, so the two must be changed together.
                string path = String.Format("{0}\\{1}\\indexing.settings.xml",
                    LocalStorage.GetLocalSettingsStorage(),
                    Shared.InternalClient.ApplicationDomain);

                if (File.Exists(path))
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        XmlSerializer xs = new XmlSerializer(
                            typeof(UserIndexingSettings));

                        _instance = (UserIndexingSettings)
                            xs.Deserialize(fs);
                    }
                }
                else
                {
                    // With no file, the defaults come from the constructor, and nothing is written
                    // to disk until Save is called.
                    _instance = new UserIndexingSettings();
                }
            }
            catch
            {
                throw;
            }
        }

        // Instance methods
        public void Save()
        {
            string dir = String.Format("{0}\\{1}",
                LocalStorage.GetLocalSettingsStorage(),
                Shared.InternalClient.ApplicationDomain);

            // CreateDirectory does nothing if the folder already exists and creates any missing
            // parent folders, so Save works before any file has been written.
            Directory.CreateDirectory(dir);

            dir += @"\indexing.settings.xml";

            // Serializes the runtime type. Load reads with typeof(UserIndexingSettings), so the
            // two match for this class.
            XmlSerializer xs = new XmlSerializer(this.GetType());
            // Overwrites any existing file. If Serialize throws, the file may be left partly
            // written, but it is closed.
            using (System.Xml.XmlTextWriter xtw =
                new System.Xml.XmlTextWriter(dir, Encoding.UTF8))
            {
                // Indented output makes the file readable by hand and does not change what Load
                // reads back.
                xtw.Formatting = System.Xml.Formatting.Indented;
                xs.Serialize(xtw, this);
                xtw.Close();
            }
        }
        #endregion
    }
}
