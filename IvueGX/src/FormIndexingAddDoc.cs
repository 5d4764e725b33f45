/*
 * Uploads local files as documents into an index list chosen from a grouped list view, through
 * CloudClient.IndexingService. On load it restores two checkbox settings, fills the list view, and
 * hooks Application.Idle so the Remove and Add buttons follow the current selections. Files reach
 * the list box from the file dialog or by drag-and-drop. Add then sends every file as pages of one
 * new document, or makes one document per file. Multi-frame TIFFs are split into temp pages read
 * back as ~P00001.TIF upward and then deleted, and documents added to the list whose Id equals
 * CurrentListId are recorded in NewDocList for the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Garrador.Imaging.FileIO;
using System.Linq;
using Garrador.Cloud.WsIndex;
using Garrador.Cloud.Client;
using IvueGX.LangResources;

namespace IvueGX
{
    public partial class FormIndexingAddDoc : Form
    {
        /// <summary>
        /// Set by FillIDL from the service reply; stays null when no lists came back.
        /// </summary>
        private IndexList[] _indexLists = null;
        /// <summary>
        /// Progress window shared by both add paths, each of which opens it with Invoke, updates it
        /// per file and closes it.
        /// </summary>
        private UIProgress _uiProgress = new UIProgress();
        /// <summary>
        /// Lowercase extensions counted as image pages; the comparison lowercases the file's
        /// extension first, so ".TIF" matches too.
        /// </summary>
        private string[] _IMAGEFILEEXTS = { ".tif", ".tiff", ".jpg", ".jpeg" };

        public FormIndexingAddDoc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Checked below may raise CheckedChanged, whose handler saves the same value back
        /// to the settings.
        /// </summary>
        private void FormAddIndexDoc_Load(object sender, EventArgs e)
        {
            ckbSeparateDocument.Checked = UserIndexingSettings.Current.IndexingAddSeparateDocument;
            ckbDeleteSourceFiles.Checked = UserIndexingSettings.Current.IndexingDeleteFilesAfterAdd;
            // OnIdle runs every time the application goes idle, so button states follow the
            // selections without a handler on each control.
            Application.Idle += OnIdle;

            FillIDL();
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // Remove needs at least one selected file.
            if (listBoxFiles.SelectedItems.Count > 0)
                buttonRemove.Enabled = true;
            else
                buttonRemove.Enabled = false;

            // The "no lists found" placeholder can be selected and enable Add; the add methods
            // then return early because it has no Tag.
            if (listBoxFiles.Items.Count > 0 && listViewDocLists.SelectedItems.Count == 1)
                buttonAdd.Enabled = true;
            else
                buttonAdd.Enabled = false;
        }

        /// <summary>
        /// The filter choice is stored whether the dialog ends with OK or Cancel.
        /// </summary>
        private void buttonSelectFiles_Click(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = true;
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.FileName = "";
            openFileDialog1.DefaultExt = ".TIF";
            openFileDialog1.RestoreDirectory = false;
            // Two filter entries, so FilterIndex (1-based) is 1 for images and 2 for all files.
            openFileDialog1.Filter = "Image Files(*.TIF;*.TIFF;*.JPG)|*.TIF;*.TIFF;*.JPG|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = UserIndexingSettings.Current.IndexingAddDocFileTypes;

            // Chosen paths are appended with no check for duplicates already in the list.
            if (DialogResult.OK == openFileDialog1.ShowDialog())
                foreach (var fn in openFileDialog1.FileNames)
                    listBoxFiles.Items.Add(fn);

            UserIndexingSettings.Current.IndexingAddDocFileTypes = openFileDialog1.FilterIndex;
            UserIndexingSettings.Current.Save();
        }

        private void listBoxFiles_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect; with None for anything else, DragDrop is not
            // raised for other data.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listBoxFiles_DragDrop(object sender, DragEventArgs e)
        {
            // The FileDrop format yields an array of full paths of the dropped items.
            string[] fileList =
               (string[])e.Data.GetData(DataFormats.FileDrop);

            // Add to the ListBox
            listBoxFiles.Items.AddRange(fileList);
        }

        /// <summary>
        /// The checkbox picks one document per file or one document holding all files.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (ckbSeparateDocument.Checked)
                PerformAddEach();
            else
                PerformAddAll();
        }

        /// <summary>
        /// Set by the caller; when the selected list has this Id, documents are created with
        /// checkout and recorded in NewDocList.
        /// </summary>
        public int CurrentListId { get; set; }
        /// <summary>
        /// Stays null until the first document is recorded, so a caller must allow for null.
        /// </summary>
        public List<IndexDocument> NewDocList { get; private set; }

        /// <summary>
        /// Creates one document and uploads every listed file into it as pages, in list order.
        /// </summary>
        private void PerformAddAll()
        {
            if (listBoxFiles.Items.Count == 0)
                return;

            if (listViewDocLists.SelectedItems.Count == 0)
                return;

            // Only the placeholder item lacks a Tag; real items carry their IndexList.
            if (null == listViewDocLists.SelectedItems[0].Tag)
                return;

            var indexList = (IndexList)(listViewDocLists.SelectedItems[0].Tag);

            Cursor = Cursors.WaitCursor;
            _uiProgress.Invoke();
            _uiProgress.SetHeader("Adding Index List Document");
            // The bar runs from 0 to count-1 and is stepped once per file; 3 files give a range of
            // 0 to 2.
            _uiProgress.SetIndicatorBar1(0, listBoxFiles.Items.Count - 1, Brushes.Cyan, Brushes.White);

            try
            {
                int docId;
                if (CurrentListId == indexList.Id)
                    docId = CloudClient.IndexingService.AddIndexListDocumentWithCheckout(indexList.Id, 0, textBoxComment.Text, "");
                else
                    docId = CloudClient.IndexingService.AddIndexListDocument(indexList.Id, 0, textBoxComment.Text, "");
                // A -1 id is treated as failure; this return still passes through finally, which
                // cleans temp files and resets the cursor.
                if (docId == -1)
                {
                    _uiProgress.Close();
                    MessageBox.Show(Resource.IDS_IAD_ADDFAILED, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // pageCount sums what the service returns per page; pageId numbers pages 1-based
                // across all files to mark non-image pages.
                var pageCount = 0;
                var nonImagePageId = new List<int>();
                var pageId = 1;

                var imgTotalFiles = listBoxFiles.Items.Count;
                var imgFileIndex = 0;

                // The list is consumed from the front, so after a cancel or an exception only
                // files not yet uploaded remain listed.
                while (listBoxFiles.Items.Count > 0)
                {
                    var filePath = (string)listBoxFiles.Items[0];
                    var fileExt = Path.GetExtension(filePath);

                    _uiProgress.SetTextLine1(filePath);

                    // Only .tif and .tiff are opened for frame counting; any other file is sent as
                    // one page.
                    var pageCountInFile = 1;
                    if (fileExt.Equals(".tif", StringComparison.OrdinalIgnoreCase) ||
                         fileExt.Equals(".tiff", StringComparison.OrdinalIgnoreCase))
                    {
                        pageCountInFile = PreprocessImageFile(filePath, 1);
                    }

                    // A single-frame TIFF is sent whole with its own extension rather than from
                    // the temp folder.
                    if (pageCountInFile == 1)
                    {
                        _uiProgress.SetTextLine2("Adding Page 1 of 1 ...");
                        pageCount += CloudClient.IndexingService.AddIndexListDocumentPage(indexList.Id, docId, fileExt, File.ReadAllBytes(filePath));
                        // For example, a .png uploaded as the third page puts 3 into
                        // nonImagePageId.
                        if (!_IMAGEFILEEXTS.Contains(fileExt.ToLower()))
                            nonImagePageId.Add(pageId);
                        pageId++;
                    }
                    else
                    {
                        // A 3-frame file is read back as ~P00001.TIF to ~P00003.TIF and sent as
                        // .TIF pages, so none of them is marked non-image.
                        for (var ii = 1; ii <= pageCountInFile; ii++)
                        {
                            _uiProgress.SetTextLine2(String.Format("Adding Page {0} of {1} ...", ii, pageCountInFile));
                            var newPageFile = String.Format("{0}\\~P{1:D5}.TIF", Path.GetTempPath(), ii);
                            pageCount += CloudClient.IndexingService.AddIndexListDocumentPage(indexList.Id, docId, ".TIF", File.ReadAllBytes(newPageFile));
                            pageId++;
                        }

                        _uiProgress.SetTextLine2("Cleaning ...");
                        // Deletes every file matching ~P*.* in the temp folder, so the next
                        // multi-frame file starts from an empty set of page files.
                        CleanupTempFiles();
                    }

                    if (ckbDeleteSourceFiles.Checked)
                    {
                        _uiProgress.SetTextLine2("Deleting source file ...");
                        // A failed delete is ignored and the file still leaves the list.
                        try { File.Delete(filePath); }
                        catch
                        {
                            // ignore
                        }
                    }

                    listBoxFiles.Items.RemoveAt(0);
                    // Pre-increment makes the count 1-based: the first file shows "1 of N".
                    _uiProgress.SetTextLine1(String.Format("Added Document {0} of {1}", ++imgFileIndex, imgTotalFiles));
                    _uiProgress.StepIndicatorBar1();

                    // Cancel is checked only after a file is fully uploaded.
                    if (_uiProgress.CheckIfCanceled())
                    {
                        break;
                    }
                }

                // Built once after the loop, so a canceled run still records the document with the
                // pages uploaded so far.
                if (CurrentListId == indexList.Id)
                {
                    var doc = new IndexDocument();
                    doc.DocId = docId;
                    doc.Comment = textBoxComment.Text;
                    doc.PageCount = pageCount;
                    doc.MetaInfo = null;
                    // Creation time comes from the local clock, not from the service.
                    doc.CreateTime = DateTime.Now;

                    if(nonImagePageId.Count > 0)
                        doc.NonImagePageIds = nonImagePageId.ToArray();

                    if (NewDocList == null)
                        NewDocList = new List<IndexDocument>();

                    NewDocList.Add(doc);
                }

                _uiProgress.Close();
                Cursor = Cursors.Default;
                MessageBox.Show(Resource.IDS_IAD_ADDSUCCESS, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Remaining files stay in the list box; the message appends the exception text to
                // the resource string.
                _uiProgress.Close();
                Cursor = Cursors.Default;
                MessageBox.Show(Resource.IDS_IAD_ADDPAGEFAILED.FixString() + ex.Message, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after both the success path and the catch, so temp pages are removed
                // however the method ends; Close and the cursor reset repeat here.
                CleanupTempFiles();
                _uiProgress.Close();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Creates a separate document per listed file, each with the same comment text.
        /// </summary>
        private void PerformAddEach()
        {
            if (listBoxFiles.Items.Count == 0)
                return;

            if (listViewDocLists.SelectedItems.Count == 0)
                return;

            if (null == listViewDocLists.SelectedItems[0].Tag)
                return;

            var indexList = (IndexList)(listViewDocLists.SelectedItems[0].Tag);

            Cursor = Cursors.WaitCursor;
            _uiProgress.Invoke();
            _uiProgress.SetHeader("Adding Index List Documents");
            _uiProgress.SetIndicatorBar1(0, listBoxFiles.Items.Count - 1, Brushes.Cyan, Brushes.White);

            var imgIndex = 0;
            var imgTotalFiles = listBoxFiles.Items.Count;

            try
            {
                while (listBoxFiles.Items.Count > 0)
                {
                    var filePath = (string)listBoxFiles.Items[0];
                    var fileExt = Path.GetExtension(filePath);

                    var pageCountInFile = 1;
                    if (fileExt.Equals(".tif", StringComparison.OrdinalIgnoreCase) ||
                         fileExt.Equals(".tiff", StringComparison.OrdinalIgnoreCase))
                    {
                        // Frames are extracted before the document is created, so a TIFF that
                        // fails to load throws before any document exists for it.
                        pageCountInFile = PreprocessImageFile(filePath, 1);
                    }

                    int docId;
                    if (CurrentListId == indexList.Id)
                        docId = CloudClient.IndexingService.AddIndexListDocumentWithCheckout(indexList.Id, 0, textBoxComment.Text, "");
                    else
                        docId = CloudClient.IndexingService.AddIndexListDocument(indexList.Id, 0, textBoxComment.Text, "");
                    // Returning here leaves this file and the ones after it in the list; documents
                    // already created stay in NewDocList.
                    if (docId == -1)
                    {
                        _uiProgress.Close();
                        MessageBox.Show(Resource.IDS_IAD_ADDFAILED, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Counted per document, unlike PerformAddAll's running total.
                    var pageCount = 0;
                    if (pageCountInFile == 1)
                    {
                        _uiProgress.SetTextLine2("Adding Page 1 of 1 ...");
                        pageCount += CloudClient.IndexingService.AddIndexListDocumentPage(indexList.Id, docId, fileExt, File.ReadAllBytes(filePath));
                    }
                    else
                    {
                        for (var ii = 1; ii <= pageCountInFile; ii++)
                        {
                            _uiProgress.SetTextLine2(String.Format("Adding Page {0} of {1} ...", ii, pageCountInFile));
                            var newPageFile = String.Format("{0}\\~P{1:D5}.TIF", Path.GetTempPath(), ii);
                            pageCount += CloudClient.IndexingService.AddIndexListDocumentPage(indexList.Id, docId, ".TIF", File.ReadAllBytes(newPageFile));
                        }

                        _uiProgress.SetTextLine2("Cleaning ...");
                        CleanupTempFiles();
                    }

                    // Each document is recorded right after its pages, so a later failure keeps
                    // earlier entries.
                    if (CurrentListId == indexList.Id)
                    {
                        var doc = new IndexDocument();
                        doc.DocId = docId;
                        doc.Comment = textBoxComment.Text;
                        doc.PageCount = pageCount;
                        doc.MetaInfo = null;
                        doc.CreateTime = DateTime.Now;
                        // A file outside _IMAGEFILEEXTS is the document's one page, a non-image page.
                        if (!_IMAGEFILEEXTS.Contains(fileExt.ToLower()))
                            doc.NonImagePageIds = new int[] { 1 };

                        if (NewDocList == null)
                            NewDocList = new List<IndexDocument>();

                        NewDocList.Add(doc);
                    }

                    if (ckbDeleteSourceFiles.Checked)
                    {
                        _uiProgress.SetTextLine2("Deleting source file ...");
                        try { File.Delete(filePath); }
                        catch
                        {
                            // ignore
                        }
                    }

                    listBoxFiles.Items.RemoveAt(0);
                    _uiProgress.SetTextLine1(String.Format("Added Document {0} of {1}", ++imgIndex, imgTotalFiles));
                    _uiProgress.StepIndicatorBar1();

                    if (_uiProgress.CheckIfCanceled())
                    {
                        break;
                    }

                }

                _uiProgress.Close();
                Cursor = Cursors.Default;

                MessageBox.Show(Resource.IDS_IAD_ADDSUCCESS, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                _uiProgress.Close();
                Cursor = Cursors.Default;
                MessageBox.Show(Resource.IDS_IAD_ADDPAGEFAILED.FixString() + ex.Message, Resource.IDS_IAD_ADDDOCUMENT, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CleanupTempFiles();
                _uiProgress.Close();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the file and, when it has more than one frame, writes each frame to the temp
        /// folder with prefix "~P", numbering them from startPage; both callers pass 1. The frame
        /// count is returned whether or not anything was extracted, and is read after Release.
        /// </summary>
        private int PreprocessImageFile(string filePath, int startPage)
        {
            var fImg = new FileImage(filePath);
            try
            {
                fImg.LoadImage();

                if (fImg.FrameCount > 1)
                {
                    for (var ii = 0; ii < fImg.FrameCount; ii++)
                    {
                        _uiProgress.SetTextLine2(String.Format("Extracting Page {0} of {1} ...", ii + 1, fImg.FrameCount));
                        fImg.Extract(Path.GetTempPath(), "~P", ii, startPage++);
                    }
                }
            }
            finally
            {
                // Release runs even when LoadImage or Extract throws.
                fImg.Release();
            }
            return fImg.FrameCount;
        }

        /// <summary>
        /// Exceptions from File.Delete, such as a page still in use, are not caught here.
        /// </summary>
        private void CleanupTempFiles()
        {
            foreach (var f in Directory.EnumerateFiles(Path.GetTempPath(), "~P*.*"))
            {
                File.Delete(f);
            }
        }

        /// <summary>
        /// Asks the service for index lists with argument 0, groups them by AppRefId, names each
        /// group after its application and fills the list view with groups sorted by that name.
        /// </summary>
        private void FillIDL()
        {
            IndexListsInfo indexLists = null;

            try
            {
                indexLists = CloudClient.IndexingService.GetIndexLists(0);
            }
            catch (Exception ex)
            {
                // After the error is handled, fetching falls through to the placeholder below.
                ErrorHandling.ProcessException(ex);
            }

            if (null == indexLists || null == indexLists.indexLists)
            {
                // This placeholder item has no Tag, which the add methods check for.
                listViewDocLists.Items.Add(Resource.IDS_IDL_NOLISTSFOUND);
            }
            else
            {
                _indexLists = indexLists.indexLists;

                SortedDictionary<string, List<IndexList>> sortedDict = new SortedDictionary<string, List<IndexList>>();

                // Within each AppRefId group, lists are taken in Name order.
                foreach (var g in _indexLists.GroupBy(p => p.AppRefId))
                {
                    var list = new List<IndexList>();
                    // Ends up equal to the group key, since every member of the group shares its
                    // AppRefId.
                    int appRefId = -1;
                    foreach (var p in g.OrderBy(p => p.Name))
                    {
                        list.Add(p);
                        appRefId = p.AppRefId;
                    }

                    string appName = string.Empty;
                    // AppRefId 0 gets the "any" label; groups whose id is absent from
                    // Shared.ApplicationDict are dropped.
                    if (appRefId == 0)
                        appName = LangResources.Resource.IDS_IDL_ANY;
                    else if (Shared.ApplicationDict.ContainsKey(appRefId))
                        appName = Shared.ApplicationDict[appRefId].Name;
                    else
                        continue; // discard if the application doesn't exist

                    // Add throws ArgumentException if two application ids resolve to the same
                    // name.
                    sortedDict.Add(appName, list);
                }

                // Suppresses redraw while groups and items are added; paired with EndUpdate below.
                listViewDocLists.BeginUpdate();

                foreach (var s in sortedDict)
                {
                    // The application name serves as both key and header, and groups are added in
                    // the dictionary's sorted order.
                    ListViewGroup group = listViewDocLists.Groups.Add(s.Key, s.Key);

                    foreach (var il in s.Value)
                    {
                        ListViewItem lvi = listViewDocLists.Items.Add(il.Name);
                        lvi.Group = group;
                        lvi.SubItems.Add(il.Type);
                        // The Tag carries the IndexList that PerformAddAll and PerformAddEach read
                        // back.
                        lvi.Tag = il;
                    }
                }

                listViewDocLists.EndUpdate();
            }
        }

        /// <summary>
        /// Walks selected indices from the last down, so removing a higher index never shifts a
        /// lower one still to be removed; with 1 and 3 selected, 3 goes first, then 1.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            for (var ii = listBoxFiles.SelectedIndices.Count - 1; ii >= 0; ii--)
                listBoxFiles.Items.RemoveAt(listBoxFiles.SelectedIndices[ii]);
        }

        /// <summary>
        /// Saves the setting as soon as it changes, so it carries over to the next time the dialog
        /// opens.
        /// </summary>
        private void ckbDeleteSourceFiles_CheckedChanged(object sender, EventArgs e)
        {
            UserIndexingSettings.Current.IndexingDeleteFilesAfterAdd = ckbDeleteSourceFiles.Checked;
            UserIndexingSettings.Current.Save();
        }

        /// <summary>
        /// Saved immediately, like the delete option; the Add click reads this checkbox to pick the
        /// add path.
        /// </summary>
        private void ckbSeparateDocument_CheckedChanged(object sender, EventArgs e)
        {
            UserIndexingSettings.Current.IndexingAddSeparateDocument = ckbSeparateDocument.Checked;
            UserIndexingSettings.Current.Save();
        }
    }
}
