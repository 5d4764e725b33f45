/*
 * Works out which files a client must download by comparing file details read from local disk with
 * a file list supplied by the installer service. AddToClientList and AddToClientListUUC read
 * version, size and last-write data from disk into clientFiles, and AddToServerList appends the
 * service's items to serverFiles. FilesToDownload then matches the two lists by lower-cased file
 * name and returns the server items that are missing locally or differ by rules that depend on the
 * file extension. Both lists only grow, so all collecting calls should come before
 * FilesToDownload, and collecting the same source twice adds its entries a second time.
 */
namespace IVueInstaller {
    public class FileManager {
        #region Local Variables

        /// <summary>
        /// Filled by both client collectors. FilesToDownload keys it by lower-cased name, so two
        /// entries whose names differ only in case, or a directory collected twice, make its keyed
        /// Add throw.
        /// </summary>
        private System.Collections.Generic.List<IVueInstaller.IVueInstallerService.FileItem> clientFiles = new System.Collections.Generic.List<IVueInstaller.IVueInstallerService.FileItem>();
        /// <summary>
        /// Items from the service, appended in the order received; null items are kept as they are.
        /// </summary>
        private System.Collections.Generic.List<IVueInstaller.IVueInstallerService.FileItem> serverFiles = new System.Collections.Generic.List<IVueInstaller.IVueInstallerService.FileItem>();

        /// <summary>
        /// Scratch fields that the collectors overwrite for each file they read; they carry nothing
        /// meaningful from one call to the next.
        /// </summary>
        private IVueInstallerService.FileItem file;
        private string[] sFiles;
        private string sFileName;
        private System.Diagnostics.FileVersionInfo fvi;
        private System.IO.FileInfo fi;

        #endregion
        #region Methods

        /// <summary>
        /// Adds one entry per file in the directory, read from the version resource and the file
        /// system, and swallows every error after logging it, so the caller cannot tell a partial
        /// list from a full one.
        /// </summary>
        public void AddToClientList(string sDirectoryPath) {
            if (Program.EnableLogging) { Program.WriteLine("Info collecting the list of files in the client directory " + sDirectoryPath); }
            try {
                // Reads only the top level of the directory, not subdirectories. A missing or
                // unreadable directory throws here, the outer catch logs it, and no entries are
                // added.
                sFiles = System.IO.Directory.GetFiles(sDirectoryPath);
                if (sFiles != null && sFiles.Length > 0) {
                    foreach (string sFile in sFiles) {
                        // The per-file try lets one unreadable file be skipped while the remaining
                        // files are still collected.
                        try {
                            file = new IVueInstallerService.FileItem();

                            sFileName = System.IO.Path.GetFileName(sFile);

                            fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(sFile);
                            fi = new System.IO.FileInfo(sFile); ;

                            file.FileName = sFileName;

                            // The lower-cased name check skips UpdateUserConnection.xml in any
                            // casing, because AddToClientListUUC adds that file, and the keyed
                            // lookup in FilesToDownload needs a single entry per name.
                            if (sFileName.ToLower() != "updateuserconnection.xml") {
                                file.FileVersion = fvi.FileVersion;
                                file.FileModified = fi.LastWriteTime;
                                file.FileSize = fi.Length;
                                file.ProductName = fvi.ProductName;
                                file.ProductVersion = fvi.ProductVersion;

                                if (Program.EnableLogging) { Program.WriteLine("Info file " + sFile + " FileVersion:" + file.FileVersion); }
                                if (Program.EnableLogging) { Program.WriteLine("Info file " + sFile + " FileModified:" + file.FileModified.ToString("MM/dd/yyyy HH:mm:ss")); }
                                if (Program.EnableLogging) { Program.WriteLine("Info file " + sFile + " FileSize:" + file.FileSize.ToString()); }
                                if (Program.EnableLogging) { Program.WriteLine("Info file " + sFile + " ProductName:" + file.ProductName); }
                                if (Program.EnableLogging) { Program.WriteLine("Info file " + sFile + " ProductVersion:" + file.ProductVersion); }
                                if (Program.EnableLogging) { Program.WriteLine(""); }

                                clientFiles.Add(file);
                            }
                            else {
                                if (Program.EnableLogging) { Program.WriteLine("Info skipping file information for " + sFile); }
                            }

                            // Cleared only on success; after an exception the fields keep the
                            // failed file's objects until the next file overwrites them.
                            fi = null;
                            fvi = null;

                        }
                        catch (System.Exception ex) {
                            if (Program.EnableLogging) { Program.WriteLine("Error collecting file information for " + sFile + " : " + ex.Message); }
                        }
                    }
                }
                else {
                    if (Program.EnableLogging) { Program.WriteLine("Info no files found in the client directory " + sDirectoryPath); }
                }
            }
            catch (System.Exception ex) {
                if (Program.EnableLogging) { Program.WriteLine("Error collecting the list of files in the client directory " + sDirectoryPath + " : " + ex.Message); }
            }

        }

        /// <summary>
        /// Adds the entry for UpdateUserConnection.xml from the given directory and creates the
        /// directory first if needed. Unlike AddToClientList, it re-throws failures to the caller.
        /// </summary>
        public void AddToClientListUUC(string sDirectoryPath) {
            string sPath = string.Empty;

            if (Program.EnableLogging) { Program.WriteLine("Info AddToClientListUUC collecting UpdateUserConnection.xml file info in directory " + sDirectoryPath); }

            try {

                try {
                    // A directory that cannot be checked or created stops the method before any
                    // file lookup is made.
                    if (!System.IO.Directory.Exists(sDirectoryPath)) {
                        if (Program.EnableLogging) { Program.WriteLine("Info creating directory " + sDirectoryPath + " ..."); }
                        System.IO.Directory.CreateDirectory(sDirectoryPath);
                    }
                }
                catch (System.Exception ex) {
                    if (Program.EnableLogging) { Program.WriteLine("Error checking for or creating directory " + sDirectoryPath + " : " + ex.Message); }
                    if (Program.EnableLogging) { Program.WriteLine("Info re-throwing error"); }

                    throw;
                }

                try {

                    sFileName = "UpdateUserConnection.xml";
                    // The path is joined with a backslash, so sDirectoryPath is expected without a
                    // trailing separator.
                    sPath = sDirectoryPath + "\\" + sFileName;

                    // If the file is absent, nothing is added. FilesToDownload then finds no
                    // client entry for it and includes the server's copy as missing.
                    if (System.IO.File.Exists(sPath)) {
                        file = new IVueInstallerService.FileItem();

                        fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(sPath);
                        fi = new System.IO.FileInfo(sPath);

                        file.FileName = sFileName;
                        file.FileVersion = fvi.FileVersion;
                        file.FileModified = fi.LastWriteTime;
                        file.FileSize = fi.Length;
                        file.ProductName = fvi.ProductName;
                        file.ProductVersion = fvi.ProductVersion;

                        if (Program.EnableLogging) { Program.WriteLine("Info file " + sPath + " FileVersion:" + file.FileVersion); }
                        if (Program.EnableLogging) { Program.WriteLine("Info file " + sPath + " FileModified:" + file.FileModified.ToString("MM/dd/yyyy HH:mm:ss")); }
                        if (Program.EnableLogging) { Program.WriteLine("Info file " + sPath + " FileSize:" + file.FileSize.ToString()); }
                        if (Program.EnableLogging) { Program.WriteLine("Info file " + sPath + " ProductName:" + file.ProductName); }
                        if (Program.EnableLogging) { Program.WriteLine("Info file " + sPath + " ProductVersion:" + file.ProductVersion); }
                        if (Program.EnableLogging) { Program.WriteLine(""); }

                        clientFiles.Add(file);

                        fi = null;
                        fvi = null;
                    }

                }
                catch (System.Exception ex) {
                    // The exception also passes through the outer catch, so it is logged twice
                    // before it reaches the caller.
                    if (Program.EnableLogging) { Program.WriteLine("Error getting file info for " + sPath + " : " + ex.Message); }
                    if (Program.EnableLogging) { Program.WriteLine("Info re-throwing error"); }

                    throw;
                }

            }
            catch (System.Exception ex) {
                if (Program.EnableLogging) { Program.WriteLine("Error checking, creating directory, or getting file info dir: " + sDirectoryPath + "  file: UpdateUserConnection.xml " + ex.Message); }
                if (Program.EnableLogging) { Program.WriteLine("Info re-throwing error"); }

                throw;
            }
        }

        /// <summary>
        /// Appends every item, including nulls, without checking for duplicates. A null array makes
        /// foreach throw, which is logged and leaves serverFiles unchanged.
        /// </summary>
        public void AddToServerList(IVueInstallerService.FileItem[] FileItemList) {

            try {

                foreach (IVueInstallerService.FileItem item in FileItemList) {
                    if (Program.EnableLogging) { Program.WriteLine("Info AddToServerList add file to serverFiles : " + (item != null && !string.IsNullOrEmpty(item.FileName) ? item.FileName : string.Empty)); }
                    serverFiles.Add(item);
                }
            }
            catch (System.Exception ex) {
                if (Program.EnableLogging) { Program.WriteLine("Error AddToServerList : " + ex.Message); }
            }
        }

        /// <summary>
        /// Returns the server items to download, in serverFiles order. A file is included when it
        /// has no client entry with the same name ignoring case, or when the rule for its extension
        /// finds a difference. Any error is logged and the list built so far is returned.
        /// </summary>
        public System.Collections.ArrayList FilesToDownload() {
            System.Collections.ArrayList rList = new System.Collections.ArrayList();
            System.Collections.Specialized.HybridDictionary hdClient = new System.Collections.Specialized.HybridDictionary();
            System.Collections.Specialized.HybridDictionary hdServer = new System.Collections.Specialized.HybridDictionary();

            try {

                foreach (IVueInstallerService.FileItem item in clientFiles) {
                    if (Program.EnableLogging) { Program.WriteLine("Info AddToServerList add file to clientFiles : " + (item != null && !string.IsNullOrEmpty(item.FileName) ? item.FileName : string.Empty)); }
                    // A null item or a duplicate lower-cased name throws here. The catch then
                    // leaves the rest of clientFiles out of the index, so those files look missing
                    // and are downloaded.
                    hdClient.Add(item.FileName.ToLower(), item);
                }
            }
            catch (System.Exception ex) {
                if (Program.EnableLogging) { Program.WriteLine("Error FilesToDownload error building clientFiles : " + ex.Message); }
            }

            try {

                foreach (IVueInstallerService.FileItem item in serverFiles) {
                    if (Program.EnableLogging) { Program.WriteLine("Info AddToServerList add file to serverFiles : " + (item != null && !string.IsNullOrEmpty(item.FileName) ? item.FileName : string.Empty)); }
                    hdServer.Add(item.FileName.ToLower(), item);
                }
            }
            catch (System.Exception ex) {
                if (Program.EnableLogging) { Program.WriteLine("Error FilesToDownload error building serverFiles : " + ex.Message); }
            }

            if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload checking for download requirement"); }
            IVueInstallerService.FileItem oClientFile;
            try {

                // The tests run in this order: .config, .xml and .reg by ending; then .rtr by
                // ending; then names containing .dll or .exe anywhere; then every other file. For
                // example, app.exe.config takes the .config rule.
                foreach (IVueInstallerService.FileItem oServerFile in serverFiles) {
                    if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload checking file " + oServerFile.FileName); }

                    // The lookup ignores case, so App.DLL on the server matches app.dll on the
                    // client.
                    if (hdClient.Contains(oServerFile.FileName.ToLower())) {
                        oClientFile = (IVueInstallerService.FileItem)hdClient[oServerFile.FileName.ToLower()];

                        //for .config, .xml, or .reg files, check for file size and FileModified
                        if (oServerFile.FileName.ToLower().EndsWith(".config") ||
                            oServerFile.FileName.ToLower().EndsWith(".xml") ||
                            oServerFile.FileName.ToLower().EndsWith(".reg")
                            ) {


                            //special handling for UpdateUserConnection.xml
                            //only check date modified, ignore size
                            if (oServerFile.FileName.ToLower().Contains("updateuserconnection")) {
                                // The dates must match exactly, so an older server copy is
                                // downloaded as well as a newer one.
                                if (oServerFile.FileModified != oClientFile.FileModified) {
                                    if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (.config|.xml|.reg:updateuserconnection) Including file " + oServerFile.FileName + " because FileModified date"); }
                                    rList.Add(oServerFile);
                                }
                            }
                            else {

                                // Either a size or a date difference is enough. For example, sizes
                                // 512 and 512 with different dates still include the file.
                                if (oServerFile.FileSize != oClientFile.FileSize || oServerFile.FileModified != oClientFile.FileModified) {
                                    if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (.config|.xml|.reg:!updateuserconnection) Including file " + oServerFile.FileName + " because FileSize or FileModified date"); }
                                    rList.Add(oServerFile);
                                }

                            }

                        }
                        else {

                            //for .rtr, filesize comparison ok
                            if (oServerFile.FileName.ToLower().EndsWith(".rtr")) {
                                // Only the size is compared; a changed date with equal sizes does
                                // not trigger a download.
                                if (oServerFile.FileSize != oClientFile.FileSize) {
                                    if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (!(.config|.xml|.reg):(.rtr)) Including file " + oServerFile.FileName + " because FileSize"); }
                                    rList.Add(oServerFile);
                                }
                            }
                            else {

                                //for .dll or .exe, check for file version
                                //you can get file version by right click->Properties->Version tab
                                //if Fileversion or product version is null to either prepare for interesting results, or rely on .net to handle 
                                if (oServerFile.FileName.ToLower().Contains(".dll") ||
                                    oServerFile.FileName.ToLower().Contains(".exe")
                                    ) {
                                    if (oServerFile.FileVersion != null && oClientFile.FileVersion != null && oServerFile.FileVersion != oClientFile.FileVersion) {
                                        if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (!(.config|.xml|.reg):(.dll|.exe)) Including file " + oServerFile.FileName + " because FileVersion"); }
                                        rList.Add(oServerFile);
                                    }
                                    else if (oServerFile.ProductVersion != null && oClientFile.ProductVersion != null && oServerFile.ProductVersion != oClientFile.ProductVersion) {
                                        if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (!(.config|.xml|.reg):(.dll|.exe)) Including file " + oServerFile.FileName + " because ProductVersion"); }
                                        rList.Add(oServerFile);
                                    }
                                    else if (oServerFile.FileSize != oClientFile.FileSize || oServerFile.FileModified != oClientFile.FileModified) {
                                        if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (!(.config|.xml|.reg):(.dll|.exe)) Including file " + oServerFile.FileName + " because FileSize or FileModified date"); }
                                        rList.Add(oServerFile);
                                    }
                                }
                                else {
                                    //for all remaining files just check the date
                                    if (oServerFile.FileModified > oClientFile.FileModified) {
                                        // This is the only rule that needs the server date to be
                                        // strictly later; an older server copy is left alone.
                                        if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload (!(.config|.xml|.reg):!(.dll|.exe)) Including file " + oServerFile.FileName + " because FileModified date"); }
                                        rList.Add(oServerFile);
                                    }
                                }
                            }
                        }

                    }
                    else {
                        if (Program.EnableLogging) { Program.WriteLine("Info FilesToDownload Including file " + oServerFile.FileName + " because missing"); }
                        // A file with no client entry is always included, whatever its extension.
                        rList.Add(oServerFile);
                    }
                }

            }
            catch (System.Exception ex) {
                // An exception here, such as a null server item, ends the scan, and only the files
                // collected before it are returned.
                if (Program.EnableLogging) { Program.WriteLine("Error FilesToDownload error checking for download requirement : " + ex.Message); }
            }

            return rList;
        }


        #endregion
    }
}
