/*
 * Copies per-user settings from older stores into SettingsStorageProvider.Current and uploads
 * them. MigrateApplicationSettings builds one ApplicationSettings for an app id. It draws on
 * UserAppOptions and on the domain's local UserAppSettings file, then adds the result to the
 * application section. MigrateIndexingSettings fills the indexing section from
 * UserIndexingSettings. SaveCloud is called only from Commit, so the two migration methods only
 * write into the provider's Settings and IndexingSettingsSection.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Garrador.GXConduit;
using Garrador.XUI.Folder;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using Garrador.SSP;
using SSP=Garrador.SSP;

namespace IvueGX
{
    /// <summary>
    /// Has no fields of its own. All shared state sits in SettingsStorageProvider.Current,
    /// UserAppSettings.Current and UserIndexingSettings.Current, each of which the methods below
    /// read or fill.
    /// </summary>
    class Upgrade
    {
        public static void Commit(string sessionId)
        {
            // Pushes whatever MigrateApplicationSettings and MigrateIndexingSettings placed into the shared settings store. If
            // Commit runs before them, none of the migrated values are included.
            SettingsStorageProvider.Current.SaveCloud(sessionId);
        }

        /// <summary>
        /// domain only selects the local-storage subfolder that holds the per-app settings file.
        /// appid selects the UserAppOptions record and is also stamped on the new entry. Each call
        /// builds a fresh ApplicationSettings and passes it to ApplicationSection.Add.
        /// </summary>
        public static void MigrateApplicationSettings(String domain, int appid)
        {
            // Main App Settings

            UserAppOptions settings = UserAppOptions.Load(appid);

            SSP.ApplicationSettings applicationSetting = new ApplicationSettings();
            applicationSetting.appId = appid;
            applicationSetting.Application = new SSP.ApplicationOptions();
            applicationSetting.Application.AutoOpenFolder.Value = settings.autoOpenFolder;
            applicationSetting.Application.DateTimeFormat.Value = settings.dateTimeFormat;
            applicationSetting.Application.DefaultRedactZonePAL.Value = settings.defaultRedactZonePAL;
            // Location and size go through ComplexConverter before being stored, unlike the
            // neighbouring options, which are copied as they are.
            applicationSetting.Application.FolderViewLocation.Value = ComplexConverter.PointToString(settings.folderViewLocation);
            applicationSetting.Application.FolderViewSize.Value = ComplexConverter.SizeToString(settings.folderViewSize);
            applicationSetting.Application.FormFolderViewAlwaysOnTop.Value = settings.formFolderViewAlwaysOnTop;
            applicationSetting.Application.IncludePagesetCreatetime.Value = settings.includePagesetCreatetime;
            applicationSetting.Application.LastSortColumnName.Value = settings.lastSortColumnName;
            applicationSetting.Application.LastSortDirection.Value = settings.lastSortDirection;
            applicationSetting.Application.MaxFolders.Value = settings.maxFolders;
            applicationSetting.Application.MinFolderViewerWithMainForm.Value = settings.minFolderViewerWithMainForm;
            applicationSetting.Application.MultiViewOption.Value = settings.MultiViewOption;
            applicationSetting.Application.NullValueSubstitution.Value = settings.nullValueSubstitution;
            applicationSetting.Application.PagedSearchResults.Value = settings.pagedSearchResults;
            applicationSetting.Application.ResultsetColumnList.Value = settings.resultsetColumnList;
            applicationSetting.Application.SearchIndexList.Value = settings.searchIndexList;
            applicationSetting.Application.TemplateAutoSortEnabled.Value = settings.templateAutoSortEnabled;
            applicationSetting.Application.ViewerPagesetAttrList.Value = settings.viewerPagesetAttrList;
            applicationSetting.Application.SearchPartialMatching.Value = settings.SearchPartialMatching;
            applicationSetting.Application.SearchIndexDuplication.Value = settings.searchIndexDuplication;

            SettingsStorageProvider.Current.Settings.ApplicationSection.Add(applicationSetting);

            // Folder Viewer App Specific Settings


            UserAppSettings.Load(LocalStorage.GetLocalSettingsStorage(), domain, appid);

            // These reads rely on the UserAppSettings.Load call just above, because Current is
            // null until a Load has run. When the domain's FVC_App settings file is missing, Load
            // supplies a new object, so defaults such as ImageViewerInteractMode 1 are migrated.
            // If Load throws, the method exits after ApplicationSection.Add has already received
            // applicationSetting but before FolderView and FolderViewPortfolio are assigned.
            SSP.FolderViewOptions fvOptions = new FolderViewOptions();
            fvOptions.AddContentADO.Value = UserAppSettings.Current.AddContentADO;
            fvOptions.AddContentDeleteSourceChecked.Value = UserAppSettings.Current.AddContentDeleteSourceChecked;
            fvOptions.AddContentEachImageSinglePageset.Value = UserAppSettings.Current.AddContentEachImageSinglePageset;
            fvOptions.AddContentLastDir.Value = UserAppSettings.Current.AddContentLastDir;
            fvOptions.CPAltPALPage.Value = UserAppSettings.Current.CPAltPALPage;
            fvOptions.CPAltPALPageset.Value = UserAppSettings.Current.CPAltPALPageset;
            fvOptions.CPAltPALRedaction.Value = UserAppSettings.Current.CPAltPALRedaction;
            fvOptions.CPExportPath.Value = UserAppSettings.Current.CPExportPath;
            fvOptions.CPPrinterName.Value = UserAppSettings.Current.CPPrinterName;
            fvOptions.EditADO.Value = UserAppSettings.Current.EditADO;
            // FileInitDir, CPExportPath and the two ADO values above are XmlIgnore in
            // UserAppSettings. Even when a settings file exists, they come from its constructor:
            // "C:", "C:", 0 and 0.
            fvOptions.FileInitDir.Value = UserAppSettings.Current.FileInitDir;
            fvOptions.ImageViewerInteractMode.Value = UserAppSettings.Current.ImageViewerInteractMode;
            fvOptions.PageLoadDefaultFit.Value = UserAppSettings.Current.PageLoadDefaultFit;
            fvOptions.PortfolioPagesetSort.Value = UserAppSettings.Current.PortfolioPagesetSort;
            fvOptions.PortfolioWidth.Value = UserAppSettings.Current.PortfolioWidth;

            applicationSetting.FolderView = fvOptions;
           
            // Folder Viewer Portfolio Settings

            FolderViewPortfolioOptions fvpo = new FolderViewPortfolioOptions();
            // The portfolio flags come from the same UserAppSettings.Current instance loaded
            // above. They are grouped into their own options object and attached separately from
            // FolderView.
            fvpo.EnableExpandFolderIndexes.Value = UserAppSettings.Current.EnableExpandFolderIndexes;
            fvpo.EnableExpandPagesets.Value = UserAppSettings.Current.EnableExpandPagesets;
            fvpo.EnableExpandSubfolders.Value = UserAppSettings.Current.EnableExpandSubfolders;
            fvpo.EnableOpenFirstPage.Value = UserAppSettings.Current.EnableOpenFirstPage;
            fvpo.EnableRedactMode.Value = UserAppSettings.Current.EnableRedactMode;
            fvpo.EnableShowFolderNotes.Value = UserAppSettings.Current.EnableShowFolderNotes;
            fvpo.EnableShowPageNotes.Value = UserAppSettings.Current.EnableShowPageNotes;
            fvpo.EnableTemplateAnnotations.Value = UserAppSettings.Current.EnableTemplateAnnotations;
            fvpo.EnableUseNativeViewer.Value = UserAppSettings.Current.EnableUseNativeViewer;
            fvpo.HideCreateUserAndTime.Value = UserAppSettings.Current.HideCreateUserAndTime;
            applicationSetting.FolderViewPortfolio = fvpo;
        }

        /// <summary>
        /// UserIndexingSettings.Load must run first, since every read below goes through
        /// UserIndexingSettings.Current. This method takes no domain or app id, so the source it
        /// reads is chosen inside that Load.
        /// </summary>
        public static void MigrateIndexingSettings()
        {
            UserIndexingSettings.Load();

            SSP.IndexingSettings indexingSettings = new IndexingSettings();

            // Source properties carry an Indexing prefix that the target drops; for example,
            // IndexingAutoAcquire feeds AutoAcquire. Apart from that, values pass straight across.
            indexingSettings.AddDocFileTypes.Value = UserIndexingSettings.Current.IndexingAddDocFileTypes;
            indexingSettings.AddSeparateDocument.Value = UserIndexingSettings.Current.IndexingAddSeparateDocument;
            indexingSettings.MovePagesToDocument.Value = UserIndexingSettings.Current.IndexingMovePagesToDocument;
            indexingSettings.AutoAcquire.Value = UserIndexingSettings.Current.IndexingAutoAcquire;
            indexingSettings.AutoExchange.Value = UserIndexingSettings.Current.IndexingAutoExchange;
            indexingSettings.AutoOpenVFs.Value = UserIndexingSettings.Current.IndexingAutoOpenVFs;
            indexingSettings.AutoStartMonitor.Value = UserIndexingSettings.Current.IndexingAutoStartMonitor;
            indexingSettings.ClickIndexEnabled.Value = UserIndexingSettings.Current.IndexingClickIndexEnabled;
            indexingSettings.DeleteFilesAfterAdd.Value = UserIndexingSettings.Current.IndexingDeleteFilesAfterAdd;
            indexingSettings.DetachedViewer.Value = UserIndexingSettings.Current.IndexingDetachedViewer;
            // Only the detached viewer location and size are converted, through ComplexConverter,
            // the same way MigrateApplicationSettings treats the folder view's location and size.
            indexingSettings.DetachedViewerLocation.Value = ComplexConverter.PointToString(UserIndexingSettings.Current.IndexingDetachedViewerLocation);
            indexingSettings.DetachedViewerOnTop.Value = UserIndexingSettings.Current.IndexingDetachedViewerOnTop;
            indexingSettings.DetachedViewerSize.Value = ComplexConverter.SizeToString(UserIndexingSettings.Current.IndexingDetachedViewerSize);
            indexingSettings.DisableAppendWindow.Value = UserIndexingSettings.Current.IndexingDisableAppendWindow;
            indexingSettings.HideFolderPAL.Value = UserIndexingSettings.Current.IndexingHideFolderPAL;
            indexingSettings.MonitorIdList.Value = UserIndexingSettings.Current.IndexingMonitorIdList;
            indexingSettings.MonitorRefreshInterval.Value = UserIndexingSettings.Current.IndexingMonitorRefreshInterval;
            indexingSettings.OpenMonitorOnListChange.Value = UserIndexingSettings.Current.IndexingOpenMonitorOnListChange;
            indexingSettings.PostCommitAction.Value = UserIndexingSettings.Current.IndexingPostCommitAction;
            indexingSettings.RetainIndexes.Value = UserIndexingSettings.Current.IndexingRetainIndexes;
         
            // Replaces the whole indexing section instead of merging, so a previously stored
            // indexing section is overwritten. MigrateIndexingSettings takes no app id, so one section serves all
            // applications.
            SettingsStorageProvider.Current.IndexingSettingsSection = indexingSettings;
        }
    }
}
