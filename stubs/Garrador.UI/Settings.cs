// Stand-in for the maker's settings-storage library (Garrador.SSP): the per-application and indexing settings that Upgrade migrates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Garrador.Cloud.Client;

namespace Garrador.SSP
{
    public enum AttributeDisplayOrder
    {
        Default
    }

    public class Setting<T>
    {
        public T Value { get; set; }
    }

    public static class ComplexConverter
    {
        public static string PointToString(Point point)
        {
            return String.Format("{0},{1}", point.X, point.Y);
        }

        public static string SizeToString(Size size)
        {
            return String.Format("{0},{1}", size.Width, size.Height);
        }
    }

    public class ApplicationOptions
    {
        public Setting<bool> AutoOpenFolder { get; set; } = new Setting<bool>();
        public Setting<string> DateTimeFormat { get; set; } = new Setting<string>();
        public Setting<int> DefaultRedactZonePAL { get; set; } = new Setting<int>();
        public Setting<string> FolderViewLocation { get; set; } = new Setting<string>();
        public Setting<string> FolderViewSize { get; set; } = new Setting<string>();
        public Setting<bool> FormFolderViewAlwaysOnTop { get; set; } = new Setting<bool>();
        public Setting<bool> IncludePagesetCreatetime { get; set; } = new Setting<bool>();
        public Setting<string> LastSortColumnName { get; set; } = new Setting<string>();
        public Setting<int> LastSortDirection { get; set; } = new Setting<int>();
        public Setting<int> MaxFolders { get; set; } = new Setting<int>();
        public Setting<bool> MinFolderViewerWithMainForm { get; set; } = new Setting<bool>();
        public Setting<int> MultiViewOption { get; set; } = new Setting<int>();
        public Setting<string> NullValueSubstitution { get; set; } = new Setting<string>();
        public Setting<bool> PagedSearchResults { get; set; } = new Setting<bool>();
        public Setting<List<string>> ResultsetColumnList { get; set; } = new Setting<List<string>>();
        public Setting<List<string>> SearchIndexList { get; set; } = new Setting<List<string>>();
        public Setting<bool> TemplateAutoSortEnabled { get; set; } = new Setting<bool>();
        public Setting<List<string>> ViewerPagesetAttrList { get; set; } = new Setting<List<string>>();
        public Setting<bool> SearchPartialMatching { get; set; } = new Setting<bool>();
        public Setting<List<string>> SearchIndexDuplication { get; set; } = new Setting<List<string>>();
    }

    public class FolderViewOptions
    {
        public Setting<AttributeDisplayOrder> AddContentADO { get; set; } = new Setting<AttributeDisplayOrder>();
        public Setting<bool> AddContentDeleteSourceChecked { get; set; } = new Setting<bool>();
        public Setting<bool> AddContentEachImageSinglePageset { get; set; } = new Setting<bool>();
        public Setting<string> AddContentLastDir { get; set; } = new Setting<string>();
        public Setting<int> CPAltPALPage { get; set; } = new Setting<int>();
        public Setting<int> CPAltPALPageset { get; set; } = new Setting<int>();
        public Setting<int> CPAltPALRedaction { get; set; } = new Setting<int>();
        public Setting<string> CPExportPath { get; set; } = new Setting<string>();
        public Setting<string> CPPrinterName { get; set; } = new Setting<string>();
        public Setting<AttributeDisplayOrder> EditADO { get; set; } = new Setting<AttributeDisplayOrder>();
        public Setting<string> FileInitDir { get; set; } = new Setting<string>();
        public Setting<int> ImageViewerInteractMode { get; set; } = new Setting<int>();
        public Setting<int> PageLoadDefaultFit { get; set; } = new Setting<int>();
        public Setting<string> PortfolioPagesetSort { get; set; } = new Setting<string>();
        public Setting<int> PortfolioWidth { get; set; } = new Setting<int>();
    }

    public class FolderViewPortfolioOptions
    {
        public Setting<bool> EnableExpandFolderIndexes { get; set; } = new Setting<bool>();
        public Setting<bool> EnableExpandPagesets { get; set; } = new Setting<bool>();
        public Setting<bool> EnableExpandSubfolders { get; set; } = new Setting<bool>();
        public Setting<bool> EnableOpenFirstPage { get; set; } = new Setting<bool>();
        public Setting<bool> EnableRedactMode { get; set; } = new Setting<bool>();
        public Setting<bool> EnableShowFolderNotes { get; set; } = new Setting<bool>();
        public Setting<bool> EnableShowPageNotes { get; set; } = new Setting<bool>();
        public Setting<bool> EnableTemplateAnnotations { get; set; } = new Setting<bool>();
        public Setting<bool> EnableUseNativeViewer { get; set; } = new Setting<bool>();
        public Setting<bool> HideCreateUserAndTime { get; set; } = new Setting<bool>();
    }

    public class IndexingSettings
    {
        public Setting<int> AddDocFileTypes { get; set; } = new Setting<int>();
        public Setting<bool> AddSeparateDocument { get; set; } = new Setting<bool>();
        public Setting<bool> MovePagesToDocument { get; set; } = new Setting<bool>();
        public Setting<bool> AutoAcquire { get; set; } = new Setting<bool>();
        public Setting<bool> AutoExchange { get; set; } = new Setting<bool>();
        public Setting<bool> AutoOpenVFs { get; set; } = new Setting<bool>();
        public Setting<bool> AutoStartMonitor { get; set; } = new Setting<bool>();
        public Setting<bool> ClickIndexEnabled { get; set; } = new Setting<bool>();
        public Setting<bool> DeleteFilesAfterAdd { get; set; } = new Setting<bool>();
        public Setting<bool> DetachedViewer { get; set; } = new Setting<bool>();
        public Setting<string> DetachedViewerLocation { get; set; } = new Setting<string>();
        public Setting<bool> DetachedViewerOnTop { get; set; } = new Setting<bool>();
        public Setting<string> DetachedViewerSize { get; set; } = new Setting<string>();
        public Setting<bool> DisableAppendWindow { get; set; } = new Setting<bool>();
        public Setting<bool> HideFolderPAL { get; set; } = new Setting<bool>();
        public Setting<int[]> MonitorIdList { get; set; } = new Setting<int[]>();
        public Setting<int> MonitorRefreshInterval { get; set; } = new Setting<int>();
        public Setting<bool> OpenMonitorOnListChange { get; set; } = new Setting<bool>();
        public Setting<int> PostCommitAction { get; set; } = new Setting<int>();
        public Setting<bool> RetainIndexes { get; set; } = new Setting<bool>();
    }

    public class ApplicationSettings
    {
        public int appId;
        public ApplicationOptions Application;
        public FolderViewOptions FolderView;
        public FolderViewPortfolioOptions FolderViewPortfolio;
    }

    public class SettingsStore
    {
        public List<ApplicationSettings> ApplicationSection { get; set; } = new List<ApplicationSettings>();
    }

    public class SettingsStorageProvider
    {
        private static SettingsStorageProvider _current;

        public static SettingsStorageProvider Current
        {
            get { return _current ?? (_current = new SettingsStorageProvider()); }
        }

        public SettingsStore Settings { get; set; } = new SettingsStore();

        public IndexingSettings IndexingSettingsSection { get; set; }

        /// <summary>Stores the settings with the provider for the session's user (settings/{user}.xml in the store).</summary>
        public void SaveCloud(string sessionId)
        {
            string file = ProviderSettings.File(sessionId);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (StreamWriter w = new StreamWriter(file))
                new XmlSerializer(typeof(SettingsStorageProvider)).Serialize(w, this);
        }
    }
}
