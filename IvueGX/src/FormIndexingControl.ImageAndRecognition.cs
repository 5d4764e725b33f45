/*
 * Runs the image side of the indexing control: the page-extents editor, rotation saving,
 * redaction-zone editing, OCR zone recognition and click indexing, the temp file store, and the
 * export of pages into IndexDocumentContainer arrays. Most handlers read or change _currPageEntry,
 * the page entry being shown. Page settings and zones collected here end up in
 * BuildIndexDocumentContainers, which copies them into XPage records. The redact button's Tag
 * holds a boxed bool that the toggle flips and TurnOnOffRedactor then reads. Recognition runs in a
 * set order: PerformRecognition fills _pageRecogDataArr, and only then can
 * ClickIndexBuildOcrWordList and PerformZoneExtraction read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using Garrador.Cloud.WsIndex;
using Garrador.UI.ImageViewer;

namespace IvueGX
{
    public partial class FormIndexingControl : UserControl
    {
        /// <summary>
        /// Places the extents editor over the top of the web browser if one is open, otherwise over
        /// the image viewer. That control moves down and loses the editor's height. Example: a
        /// viewer at Y=30 with height 500 and an editor 80 high puts the editor at Y=30 and the
        /// viewer at Y=110 with height 420. The editor takes the other control's width.
        /// </summary>
        private void OpenEditExtentsControl()
        {
            // Stops a second editor from opening and pushing the viewer down again.
            if (Controls.ContainsKey(_EXTENTS_CTRLNAME))
                return;

            UCIndexingExtents uce = new UCIndexingExtents();

            uce.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            uce.Visible = true;

            uce.OnActionEvent += new UCIndexingExtents.ActionEventHandler(uce_OnActionEvent);

            if (!Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
            {
                uce.Location = new System.Drawing.Point(imageControlIndexing.Location.X, imageControlIndexing.Location.Y);

                imageControlIndexing.Location = new System.Drawing.Point(imageControlIndexing.Location.X, imageControlIndexing.Location.Y + uce.Height);
                imageControlIndexing.Size = new System.Drawing.Size(imageControlIndexing.Size.Width, imageControlIndexing.Size.Height - uce.Height);
                uce.Size = new System.Drawing.Size(imageControlIndexing.Size.Width, uce.Height);
            }
            else
            {
                WebBrowser browser = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
                uce.Location = new System.Drawing.Point(browser.Location.X, browser.Location.Y);

                browser.Location = new System.Drawing.Point(browser.Location.X, browser.Location.Y + uce.Height);
                browser.Size = new System.Drawing.Size(browser.Size.Width, browser.Size.Height - uce.Height);
                uce.Size = new System.Drawing.Size(browser.Size.Width, uce.Height);
            }

            Controls.Add(uce);

            // With no active application, no bookmark list is passed and bookmark editing stays
            // hidden.
            string[] bookmarks = null;
            bool isBookmarksVisible = false;
            if (_activeApplication != null)
            {
                bookmarks = _activeApplication.Design.Bookmarks;
                isBookmarksVisible = _activeApplication.HasRight(Garrador.Cloud.WsAuthentication.ApplicationUserRights.PAGE_EXTENTION_BOOKMARKING);
            }

            // The editor starts from the current page's values, so _currPageEntry must be set
            // before the editor is opened.
            uce.InitControl(bookmarks, isBookmarksVisible, _currPageEntry.PermAccessLevel, _currPageEntry.Bookmark, _currPageEntry.NoteText);
        }

        /// <summary>
        /// Apply copies the editor's values onto the current page. Remove resets the level to 0 and
        /// both texts to empty strings. Any other event type leaves the page unchanged, and the
        /// editor closes in every case.
        /// </summary>
        void uce_OnActionEvent(object sender, ActionEventArgs e)
        {
            if (e.EventType == ActionEventTypes.Apply)
            {
                _currPageEntry.PermAccessLevel = e.PermAccessLevel;
                _currPageEntry.Bookmark = e.BookmarkValue;
                _currPageEntry.NoteText = e.NoteTextValue;
            }
            else if (e.EventType == ActionEventTypes.Remove)
            {
                _currPageEntry.PermAccessLevel = 0;
                _currPageEntry.Bookmark = "";
                _currPageEntry.NoteText = "";
            }

            CloseEditExtentsControl();
        }

        private void tsImageExtents_Click(object sender, EventArgs e)
        {
            OpenEditExtentsControl();
        }


        /// <summary>
        /// The launched process is kept in _nativeProcessList so that ClearIndexingStore can kill
        /// it later.
        /// </summary>
        private void InvokeNativeFileViewer()
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = _filePath;
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
            _nativeProcessList.Add(proc);
        }

        private void tsLabel_Click(object sender, EventArgs e)
        {
            // Before any page is shown there is no file to open.
            if (!string.IsNullOrEmpty(_filePath))
                InvokeNativeFileViewer();
        }

        /// <summary>
        /// Only records the viewer's angle on the page entry; the angle goes out later as XPage.sr.
        /// On Yes, every page of the current document gets the same angle, replacing any angle it
        /// had before.
        /// </summary>
        private void tsImageSave_Click(object sender, EventArgs e)
        {
            _currPageEntry.ApplyRotationAngle = imageControlIndexing.RotatationAngle;

            if (DialogResult.Yes == MessageBox.Show(LangResources.Resource.IDS_IC_ASK_APPLYROTATIONS, LangResources.Resource.IDS_IC_SAVEROTATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                foreach (KeyValuePair<int, PageEntry> pair in _currDocumentPageList)
                {
                    pair.Value.ApplyRotationAngle = _currPageEntry.ApplyRotationAngle;
                }
            }
        }

        private void tssbRedact_ButtonClick(object sender, EventArgs e)
        {
            // Tag must already hold a bool, or this cast throws. The state is flipped before
            // TurnOnOffRedactor reads it.
            tssbRedact.Tag = !(bool)tssbRedact.Tag;
            TurnOnOffRedactor();
        }

        private void tssbRedact_DropDownOpening(object sender, EventArgs e)
        {
            // Zone removal is offered only while redaction editing is on.
            tssbRedactMenuRemoveZone.Enabled = (bool)tssbRedact.Tag;
            tssbRedactMenuRemoveAllZones.Enabled = (bool)tssbRedact.Tag;
        }

        private void tssbRedactMenuRemoveZone_Click(object sender, EventArgs e)
        {
            imageControlIndexing.RemoveSelectedAnnotation();
        }

        private void tssbRedactMenuRemoveAllZones_Click(object sender, EventArgs e)
        {
            imageControlIndexing.RemoveAllAnnotations();
        }

        /// <summary>
        /// Only the Properties zone mode opens the dialog; other modes are ignored here.
        /// </summary>
        private void imageControlIndexing_OnZoneChange(object sender, ZoneEventArgs e)
        {
            if (e.mode == ZoneMode.Properties)
            {
                using (FormZone zone = new FormZone())
                {
                    Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement graph = imageControlIndexing.GetSelectedAnnotation();
                    // When no annotation is selected the dialog opens with default values, and
                    // OK then has no zone to change.
                    if (graph != null)
                    {
                        zone.Comment = graph.comment;
                        zone.PermAccessLevel = graph.perm;
                    }

                    zone.isCommentEnabled = true;
                    DialogResult dr = zone.ShowDialog();
                    // The Comment flag is ORed into status, so other change flags already set on
                    // the zone are kept.
                    if (dr == DialogResult.OK && graph != null)
                    {
                        graph.comment = zone.Comment;
                        graph.perm = zone.PermAccessLevel;
                        graph.status |= Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicChangeStatus.Comment;

                    }
                    else if (zone.isSetAll)
                    {
                        // This branch runs only when the single-zone branch did not, meaning no
                        // selected zone or a result other than OK. If the dialog reports isSetAll,
                        // every annotation on the page gets its comment and level.
                        Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement[] graphs = imageControlIndexing.GetAnnotations();
                        foreach (Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement g in graphs)
                        {
                            g.comment = zone.Comment;
                            g.perm = zone.PermAccessLevel;
                            g.status |= Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicChangeStatus.Comment;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turning on clears the viewer and reloads the page's saved zones. Turning off with no
        /// zones on screen and none saved just ends editing, without asking. Otherwise the user
        /// confirms. Yes saves the valid on-screen zones, No clears the saved zones, and any other
        /// result leaves them as they were.
        /// </summary>
        private void TurnOnOffRedactor()
        {
            bool isEditState = (bool)tssbRedact.Tag;

            if (isEditState)
            {
                tssbRedact.Image = ResourcesIndexing.RedactOn;

                imageControlIndexing.RemoveAllAnnotations();
                imageControlIndexing.ResetPageAnnotations();
                imageControlIndexing.Refresh();

                imageControlIndexing.AnnotationStyle = Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicStyle.Default;
                imageControlIndexing.ZoneCommentEnabled = true;
                // New zones start with the default access level from the application options.
                imageControlIndexing.DefaultRedactionZonePAL = FormMain.Instance.AppOptions.defaultRedactZonePAL;
                imageControlIndexing.EnableEditRedactions();

                if (_currPageEntry.ContainsRedactions)
                    imageControlIndexing.SetPageAnnotations(_currPageEntry.ZonePropsList);
            }
            else
            {
                tssbRedact.Image = ResourcesIndexing.Redact;

                if (imageControlIndexing.GetAnnotationCount() == 0)
                {
                    if (!_currPageEntry.ContainsRedactions)
                    {
                        imageControlIndexing.DisableEditAnnotations(false);
                        return;
                    }
                }

                using (FormIndexingRedactConfirm confirm = new FormIndexingRedactConfirm())
                {
                    DialogResult confirmResult = confirm.ShowDialog();
                    if (confirmResult == DialogResult.Yes)
                    {
                        List<Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement> graphs = new List<Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement>(imageControlIndexing.GetAnnotations());

                        if (graphs.Count > 0)
                        {
                            // Walks backwards so that RemoveAt does not shift unvisited items. A
                            // zone with a negative origin or a zero or negative width or height is
                            // dropped, so a zone with width 0 is never saved.
                            for (int i = graphs.Count - 1; i >= 0; --i)
                            {
                                if (graphs[i].bounds.X < 0 || graphs[i].bounds.Y < 0 || graphs[i].bounds.Width <= 0 || graphs[i].bounds.Height <= 0)
                                    graphs.RemoveAt(i);
                            }
                        }

                        if (graphs.Count > 0)
                        {
                            // Clearing the list rather than appending to it makes the saved zones
                            // replace the old set.
                            if (_currPageEntry.ZonePropsList == null)
                                _currPageEntry.ZonePropsList = new List<ZoneProps>();
                            else
                                _currPageEntry.ZonePropsList.Clear();

                            ZoneProps zn;
                            foreach (Garrador.Imaging.Annotations.Dynamic.AnnotationGraphicElement ani in graphs)
                            {
                                zn = new ZoneProps();
                                zn.zoneCoords = new RectangleF();
                                // Divides the pixel bounds by FileHRes; the Y, width and height
                                // values are divided by FileHRes too. Example: a zone at X=600 px
                                // on a file with FileHRes 300 is stored with X=2.
                                zn.zoneCoords.X = ani.bounds.X / imageControlIndexing.FileHRes;
                                zn.zoneCoords.Y = ani.bounds.Y / imageControlIndexing.FileHRes;
                                zn.zoneCoords.Width = ani.bounds.Width / imageControlIndexing.FileHRes;
                                zn.zoneCoords.Height = ani.bounds.Height / imageControlIndexing.FileHRes;
                                zn.zoneComment = ani.comment;
                                zn.zonePAL = ani.perm;

                                _currPageEntry.ZonePropsList.Add(zn);
                            }
                        }
                        else
                        {
                            // When every zone was dropped as invalid, Yes ends with no saved
                            // zones.
                            if (_currPageEntry.ZonePropsList != null)
                                _currPageEntry.ZonePropsList.Clear();
                        }
                    }
                    else if (confirmResult == DialogResult.No)
                    {
                        if (_currPageEntry.ZonePropsList != null)
                            _currPageEntry.ZonePropsList.Clear();
                    }
                }

                imageControlIndexing.DisableEditAnnotations(true);
                imageControlIndexing.Refresh();
            }
        }

        private void tsImageRefresh_Click(object sender, EventArgs e)
        {
            imageControlIndexing.Refresh();
        }

        private void tsImageZoomIn_Click(object sender, EventArgs e)
        {
            imageControlIndexing.ZoomIn();
        }

        private void tsImageZoomOut_Click(object sender, EventArgs e)
        {
            imageControlIndexing.ZoomOut();
        }

        private void tsImageRotateLeft_Click(object sender, EventArgs e)
        {
            imageControlIndexing.RotateLeft();
        }

        private void tsImageFlip_Click(object sender, EventArgs e)
        {
            imageControlIndexing.Flip();
        }

        private void tsImageRotateRight_Click(object sender, EventArgs e)
        {
            imageControlIndexing.RotateRight();
        }

        /// <summary>
        /// Does nothing without a current document. It loads dict into the index fields and
        /// remembers folderId. The commit button then shows the append caption.
        /// </summary>
        public void SetAppend(int folderId, Dictionary<string, string> dict)
        {
            if (_currDocument == null)
                return;

            EraseIndexes();
            PutIndexesFieldData(dict);
            // The folder's values as shown, so that the commit sends only the indexes changed since.
            _fxDict.Clear();
            // Needs _activeApplication and a ControlLayoutPanel in panelIndexes.Tag.
            foreach (Garrador.Cloud.Client.IcmFieldMetadata ic in _activeApplication.FolderFields)
                _fxDict.Add(ic.ColumnName, ((ControlLayoutPanel)panelIndexes.Tag).GetControlText(ic.ColumnName));

            _appendFolderId = folderId;
            buttonCommit.Text = LangResources.Resource.IDS_IC_COMMITAPPEND;
        }

        /// <summary>
        /// Builds one container for each subfolder node that holds page nodes, and skips empty
        /// subfolders. Each container points at appId, with folder -1 and the subfolder's nodeId.
        /// _currIndexList and _currDocument must be set.
        /// </summary>
        public IndexDocumentContainer[] BuildIndexDocumentContainers(int appId)
        {
            List<IndexDocumentContainer> containers = new List<IndexDocumentContainer>();

            foreach (TreeNode subFolderNode in this.treeViewSubfolders.Nodes)
            {
                if (subFolderNode.Nodes.Count == 0) continue;

                IndexDocumentContainer cont = new IndexDocumentContainer();
                containers.Add(cont);

                cont.sourceListId = _currIndexList.Id;
                cont.sourceDocId = _currDocument.DocId;

                cont.targetAppId = appId;
                cont.targetFolderId = -1;
                SubfolderEntry entry = (SubfolderEntry)subFolderNode.Tag;
                cont.targetSubfolderId = entry.nodeId;

                // A page-set level of -1 falls back to the list default. Example: -1 gives
                // DefaultPagesetPAL, and 3 stays 3.
                if (-1 == entry.pagesetPAL)
                    cont.permAccessLevel = _currIndexList.DefaultPagesetPAL;
                else
                    cont.permAccessLevel = entry.pagesetPAL;

                if (entry.ContainsAttributes)
                {
                    List<IndexEntity> attrList = new List<IndexEntity>();
                    foreach (KeyValuePair<string, AttributeEntity> pairEnt in entry.AttributesDict)
                    {
                        // Attributes with empty input are not sent. A recode of -1 sends the typed
                        // text; any other recode is sent as its number. Example: input "Yes" with
                        // recode 2 sends "2".
                        if (!string.IsNullOrEmpty(pairEnt.Value.inputValue))
                        {
                            IndexEntity index = new IndexEntity();
                            index.n = pairEnt.Key;
                            if (pairEnt.Value.recodeValue == -1)
                                index.v = pairEnt.Value.inputValue;
                            else
                                index.v = pairEnt.Value.recodeValue.ToString();

                            attrList.Add(index);
                        }
                    }

                    // Without attributes, PagesetIndexes is not set on the container.
                    cont.PagesetIndexes = attrList.ToArray();
                }

                List<XPage> xPageList = new List<XPage>();
                foreach (TreeNode treeNode in subFolderNode.Nodes)
                {
                    XPage xPage = new XPage();
                    xPageList.Add(xPage);
                    // Each page node's Tag is the int key of its entry in _currDocumentPageList; a
                    // missing key throws KeyNotFoundException.
                    PageEntry pEntry = _currDocumentPageList[(int)treeNode.Tag];
                    xPage.id = pEntry.PageID;
                    xPage.sr = pEntry.ApplyRotationAngle;

                    // px marks a page that carries extras. An empty bookmark or note and a level
                    // of 0 or less are sent as null, so only values that were set go out.
                    if(pEntry.ContainsExtents)
                    { 
                        xPage.px = true;
                        xPage.bm = string.IsNullOrEmpty(pEntry.Bookmark)?null:pEntry.Bookmark;
                        xPage.nt = string.IsNullOrEmpty(pEntry.NoteText) ? null : pEntry.NoteText;
                        xPage.pal = pEntry.PermAccessLevel>0 ? pEntry.PermAccessLevel.ToString():null;
                    }
                    
                    // Zones go out in the FileHRes-scaled units saved by TurnOnOffRedactor.
                    // ZonePropsList is read without a null check whenever ContainsRedactions is
                    // true.
                    if (pEntry.ContainsRedactions)
                    {
                        xPage.px = true;
                        List<XPageRedaction> redactions = new List<XPageRedaction>();
                        
                        foreach(ZoneProps zp in pEntry.ZonePropsList)
                        {
                            XPageRedaction redact = new XPageRedaction();
                            redact.x = zp.zoneCoords.X;
                            redact.y = zp.zoneCoords.Y;
                            redact.w = zp.zoneCoords.Width;
                            redact.h = zp.zoneCoords.Height;
                            redact.pal = zp.zonePAL;
                            redact.c = string.IsNullOrEmpty(zp.zoneComment) ? null : zp.zoneComment;

                            redactions.Add(redact);
                        }
                        xPage.ra = redactions.ToArray();
                    }
                    else
                        xPage.ra = null;
                }
                cont.XPages = xPageList.ToArray();
            }

            return containers.ToArray();
        }

        /// <summary>
        /// Kills the viewer processes started by InvokeNativeFileViewer, closes the browser, then
        /// deletes every file at the top level of the temp store folder. Subfolders are left alone.
        /// </summary>
        public void ClearIndexingStore()
        {
            foreach (System.Diagnostics.Process p in _nativeProcessList)
            {
                // Kill throws for a process that has already exited; that failure is ignored so
                // the other processes are still killed.
                try
                {
                    p.Kill();
                }
                catch { }
            }

            _nativeProcessList.Clear();

            CloseWebBrowser();

            // Path.GetTempPath already ends with a separator, so the path has a doubled backslash,
            // which Windows accepts.
            string path = string.Format("{0}\\{1}", Path.GetTempPath(), _TEMPDIR);

            if (!Directory.Exists(path))
                return;

            string filter = "*.*";
            string[] files = Directory.GetFiles(path, filter);
            int rcnt;
            foreach (string file in files)
            {
                // Each file gets up to 5 delete attempts. Setting the counter to 0 marks success
                // and ends the loop.
                rcnt = 5;
                while (rcnt-- > 0)
                {
                    try
                    {
                        File.Delete(file);
                        rcnt = 0;
                    }
                    catch (IOException ioe)
                    {
                        // A file reported as in use gets a one-second wait before the next
                        // attempt; other IO errors retry at once. Exceptions other than
                        // IOException are not caught and leave the method.
                        if (ioe.Message.Contains("used by another process"))
                        {
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Reached only after a successful delete.
                    break;
                }

                // The counter ends at 0 only on success. When attempts run out it is -1, and the
                // user is told.
                if (rcnt != 0)
                    MessageBox.Show("Could not delete file: " + file, "Clear Indexing Store Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ids are zero-padded to at least five digits. Example: list 12, doc 345, page 6 gives
        /// "000120034500006.*". A file is deleted only when exactly one matches, and any error is
        /// ignored.
        /// </summary>
        public void RemoveIndexingStoreFiles(int listId, int docId, int pageId)
        {
            string path = string.Format("{0}\\{1}", Path.GetTempPath(), _TEMPDIR);

            if (!Directory.Exists(path))
                return;

            string filter = String.Format("{0:D5}{1:D5}{2:D5}.*", listId, docId, pageId);

            try
            {
                string[] files = Directory.GetFiles(path, filter);
                if (files.Length == 1)
                    File.Delete(files[0]);
            }
            catch { }
        }

        /// <summary>
        /// The list id is 0 when no list is current. After the dialog, new documents are appended
        /// and the grid scrolls to the first new row. Example: with 10 rows and 3 added, it scrolls
        /// to row 10.
        /// </summary>
        private void tsItemAddDocument_Click(object sender, EventArgs e)
        {
            using (FormIndexingAddDoc dlg = new FormIndexingAddDoc())
            {
                if (_currIndexList != null)
                    dlg.CurrentListId = _currIndexList.Id;
                else
                    dlg.CurrentListId = 0;

                dlg.ShowDialog();

                if (dlg.NewDocList != null)
                {
                    int rowIdx = dgvDocuments.Rows.Count;

                    foreach (IndexDocument dc in dlg.NewDocList)
                        AddDocumentToView(dc);

                    dgvDocuments.FirstDisplayedScrollingRowIndex = rowIdx;
                }
            }
        }

        private void tsbSelect_Click(object sender, EventArgs e)
        {
            FormMain.Instance.RelayIndexingAppend();
        }

        /// <summary>
        /// Switches zone banding on or off. Handlers are removed with new delegates of the same
        /// target and method; delegate equality lets these match the ones added earlier. The
        /// click-index relay is removed only if the setting is still on, matching how it was added.
        /// </summary>
        private void tsImageOCR_Click(object sender, EventArgs e)
        {
            if (_isZoneBanding)
            {
                imageControlIndexing.SetBanding(false);
                imageControlIndexing.OnBandingZoneComplete -= new ImageControl.BandingZoneCompleteHandler(imageControlIndexing_OnBandingZoneComplete);
                if (UserIndexingSettings.Current.IndexingClickIndexEnabled)
                    imageControlIndexing.OnROIMouseRelay -= new ImageControl.ROIMouseRelayHandler(imageControlIndexing_OnROIMouseRelay);
                ClearClickIndex();
                _isZoneBanding = false;
                tsImageOCR.ForeColor = Color.Black;
                tsImageOCR.Checked = false;
                ControlLayoutPanel clpIndexes = (ControlLayoutPanel)panelIndexes.Tag;
                clpIndexes.OnEditSelected -= new ControlLayoutPanel.EditSelectedHandler(clpIndexes_OnEditSelected);
                ControlLayoutPanel clpAttributes = (ControlLayoutPanel)panelAttributes.Tag;
                if (clpAttributes != null)
                {
                    clpAttributes.OnEditSelected -= new ControlLayoutPanel.EditSelectedHandler(clpAttributes_OnEditSelected);
                }
                tsImageOCR.Text = "Recognize";
                _zoneField = string.Empty;
            }
            else
            {
                imageControlIndexing.SetBanding(true);
                imageControlIndexing.OnBandingZoneComplete += new ImageControl.BandingZoneCompleteHandler(imageControlIndexing_OnBandingZoneComplete);
                if (UserIndexingSettings.Current.IndexingClickIndexEnabled)
                {
                    imageControlIndexing.OnROIMouseRelay += new ImageControl.ROIMouseRelayHandler(imageControlIndexing_OnROIMouseRelay);
                }
                _isZoneBanding = true;
                tsImageOCR.ForeColor = Color.DarkRed;
                tsImageOCR.Checked = true;
                ControlLayoutPanel clpIndexes = (ControlLayoutPanel)panelIndexes.Tag;
                // SetNextControl("PAL") gives the field that will receive the text; when it is
                // empty, the button keeps its current caption.
                _zoneField = clpIndexes.SetNextControl("PAL");
                clpIndexes.OnEditSelected += new ControlLayoutPanel.EditSelectedHandler(clpIndexes_OnEditSelected);
                ControlLayoutPanel clpAttributes = (ControlLayoutPanel)panelAttributes.Tag;
                if (clpAttributes != null)
                {
                    clpAttributes.OnEditSelected += new ControlLayoutPanel.EditSelectedHandler(clpAttributes_OnEditSelected);
                }
                if (!string.IsNullOrEmpty(_zoneField))
                    tsImageOCR.Text = "Recognize: " + _zoneField;
            }
        }

        /// <summary>
        /// Builds a list of words from the character data in reading order. A space or an all-zero
        /// box ends a word. The first character sets the box and later ones widen it. Example: 'A'
        /// at X=10, W=8, H=12 followed by 'B' at X=20, W=9, H=14 gives a box at X=10 with width
        /// (20+9)-10=19 and height 14. The box keeps the first character's Y.
        /// </summary>
        private void ClickIndexBuildOcrWordList()
        {
            _ocrWordInfoList.Clear();

            string wordChars = string.Empty;
            RectangleF wordRect = Rectangle.Empty;

            foreach (PageRecognitionCharInfo oci in _pageRecogDataArr)
            {
                if (oci.Char == ' ' || (oci.X == 0 && oci.Y == 0 &&
                    oci.Width == 0 && oci.Height == 0))
                {
                    if (wordChars.Length > 0)
                    {
                        OCRWordInfo wordInfo = new OCRWordInfo();
                        wordInfo.Word = wordChars;
                        wordInfo.Bounds = new RectangleF(wordRect.X, wordRect.Y, wordRect.Width, wordRect.Height);
                        _ocrWordInfoList.Add(wordInfo);
                        wordChars = string.Empty;
                    }

                    continue;
                }

                if (wordChars.Length == 0)
                {
                    wordRect.X = oci.X;
                    wordRect.Y = oci.Y;
                    wordRect.Width = oci.Width;
                    wordRect.Height = oci.Height;
                }
                else
                {
                    // The word box grows to the right edge of the latest character, and its height
                    // is the tallest character. A word still open after the last character is
                    // added after the loop.
                    wordRect.Width = (oci.X + oci.Width) - wordRect.X;
                    wordRect.Height = Math.Max(wordRect.Height, oci.Height);
                }

                wordChars += oci.Char;
            }

            if (wordChars.Length > 0)
            {
                OCRWordInfo wordInfo = new OCRWordInfo();
                wordInfo.Word = wordChars;
                wordInfo.Bounds = new RectangleF(wordRect.X, wordRect.Y, wordRect.Width, wordRect.Height);
                _ocrWordInfoList.Add(wordInfo);
            }
        }

        /// <summary>
        /// Errors from the hover and click handling are swallowed, so they never reach the image
        /// control.
        /// </summary>
        void imageControlIndexing_OnROIMouseRelay(object sender, ROIMouseRelayEventArgs e)
        {
            try
            {
                ProcessROIMouseRelay(e);
            }
            catch { }
        }

        /// <summary>
        /// A click while a word is highlighted sends that word to the selected field, looking first
        /// in the index panel and then the attributes panel. It then removes the highlight and
        /// moves to the next field if validation passes. A click with nothing highlighted falls
        /// through to the hover handling below.
        /// </summary>
        private void ProcessROIMouseRelay(ROIMouseRelayEventArgs e)
        {
            if (e.Clicked)
            {
                if (_isClickIndexHighlighted)
                {
                    ControlLayoutPanel clp = (ControlLayoutPanel)panelIndexes.Tag;
                    if (clp.GetControl(ControlLayoutPanel.SelectedControlName) != null)
                    {
                        clp.SetControlText(ControlLayoutPanel.SelectedControlName, _hlClickIndexWord);
                    }
                    else
                    {
                        clp = (ControlLayoutPanel)panelAttributes.Tag;
                        if (clp != null)
                        {
                            clp.SetControlText(ControlLayoutPanel.SelectedControlName, _hlClickIndexWord);
                        }
                    }
                    imageControlIndexing.HighlightROI(_rectClickIndexHighlighted, false);
                    _isClickIndexHighlighted = false;
                    if (_frmHighlightTrack != null)
                    {
                        _frmHighlightTrack.Dispose();
                        _frmHighlightTrack = null;
                    }

                    // Validation happens after the text is written, so a declined value stays in
                    // the field; only the move to the next field is held back.
                    if (ClickIndexValidateInput(ControlLayoutPanel.SelectedControlName, _hlClickIndexWord))
                        clp.SetNextControl(ControlLayoutPanel.SelectedControlName);

                    return;
                }
            }

            // The first word under the pointer is highlighted only if nothing is highlighted yet.
            // Moving onto another word keeps the old highlight, and leaving every word clears it.
            foreach (OCRWordInfo owi in _ocrWordInfoList)
            {
                if (owi.Bounds.Contains(e.CurrentLocation))
                {
                    if (!_isClickIndexHighlighted)
                    {
                        imageControlIndexing.HighlightROI(owi.Bounds, true);
                        _rectClickIndexHighlighted = owi.Bounds;
                        _hlClickIndexWord = owi.Word;
                        _isClickIndexHighlighted = true;
                        _frmHighlightTrack = new FormHighlightTrack();
                        _frmHighlightTrack.Show();
                        Rectangle rcHL = imageControlIndexing.GetROIScreenRect(owi.Bounds);
                        // The tracking form goes 4 px below and right of the word. If it would
                        // pass the viewer's right edge, it moves 4 px above and left instead.
                        // Example: with the word ending at 900, a form 200 wide and the viewer
                        // ending at 1000, 904+200 > 1000, so it flips.
                        Point ptHL = new Point(rcHL.Right, rcHL.Bottom);
                        ptHL.Offset(4, 4);
                        Rectangle icScreenRect = imageControlIndexing.RectangleToScreen(imageControlIndexing.ClientRectangle);
                        if ((ptHL.X + _frmHighlightTrack.ClientRectangle.Width) > icScreenRect.Right)
                        {
                            ptHL = new Point(rcHL.Left, rcHL.Top);
                            ptHL.Offset(-_frmHighlightTrack.Width - 4, -_frmHighlightTrack.Height - 4);
                        }
                        _frmHighlightTrack.Location = ptHL;
                        _frmHighlightTrack.Size = new Size(_frmHighlightTrack.Size.Width, 48);
                        _frmHighlightTrack.SetFieldName(ControlLayoutPanel.SelectedControlName);
                        _frmHighlightTrack.SetFieldValue(_hlClickIndexWord);
                    }
                    return;
                }
            }

            if (_isClickIndexHighlighted)
            {
                imageControlIndexing.HighlightROI(_rectClickIndexHighlighted, false);
                _isClickIndexHighlighted = false;
                if (_frmHighlightTrack != null)
                {
                    _frmHighlightTrack.Dispose();
                    _frmHighlightTrack = null;
                }
            }
        }

        /// <summary>
        /// Returns false only when the value fails and the user answers No. With no field of that
        /// name, or a valid value, it returns true. SingleOrDefault throws if two folder fields
        /// share the name.
        /// </summary>
        private bool ClickIndexValidateInput(string fieldName, string value)
        {
            var folderField = _activeApplication.FolderFields.SingleOrDefault(f => f.FieldName == fieldName);
            if (folderField != null)
            {
                var vr = folderField.ValidateFolderField(value);
                if (vr != Garrador.Cloud.Client.IcmFieldMetadata.ValidateFieldResult.Success)
                {
                    var yorn = MessageBox.Show(Garrador.Cloud.Client.LanguageLocalizer.LiteralizeValidateFieldResult(vr) + "\r\n\r\nDo you want to contine?", "Error : " + fieldName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (yorn == System.Windows.Forms.DialogResult.No)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the highlight, the tracking form and the word list; the list is built again the
        /// next time a banding zone completes.
        /// </summary>
        private void ClearClickIndex()
        {
            if (_isClickIndexHighlighted)
            {
                imageControlIndexing.HighlightROI(_rectClickIndexHighlighted, false);
                _isClickIndexHighlighted = false;
            }
            if (_frmHighlightTrack != null)
            {
                _frmHighlightTrack.Dispose();
                _frmHighlightTrack = null;
            }
            _ocrWordInfoList.Clear();
            _rectClickIndexHighlighted = Rectangle.Empty;
            _hlClickIndexWord = string.Empty;
        }

        /// <summary>
        /// A chosen attribute field becomes the recognition target, the same way as an index field.
        /// </summary>
        private void clpAttributes_OnEditSelected(object sender, EditSelectedEventArgs e)
        {
            tsImageOCR.Text = "Recognize: " + e.ControlName;
            _zoneField = e.ControlName;
        }

        private void clpIndexes_OnEditSelected(object sender, EditSelectedEventArgs e)
        {
            tsImageOCR.Text = "Recognize: " + e.ControlName;
            _zoneField = e.ControlName;
        }

        private void tsImageOCR_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Makes sure recognition data exists, rebuilds the click-index word list if that setting
        /// is on, then reads the text in the zone. With no target field, the text is only shown in
        /// a message and no zone is recorded. Otherwise the text goes to the selected control, and
        /// the zone is added to _recogZoneList for ShowRecogZonesOnImage.
        /// </summary>
        void imageControlIndexing_OnBandingZoneComplete(object sender, ZoneEventArgs e)
        {
            if (PerformRecognition())
            {
                if (UserIndexingSettings.Current.IndexingClickIndexEnabled)
                {
                    ClickIndexBuildOcrWordList();
                }
                string recogStr = PerformZoneExtraction(e.imageArea);
                if (_zoneField.Length == 0)
                {
                    MessageBox.Show(recogStr, "No Field Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    ControlLayoutPanel clp = (ControlLayoutPanel)panelIndexes.Tag;
                    if (clp.GetControl(ControlLayoutPanel.SelectedControlName) != null)
                    {
                        clp.SetControlText(ControlLayoutPanel.SelectedControlName, recogStr);
                    }
                    else
                    {
                        clp = (ControlLayoutPanel)panelAttributes.Tag;
                        if (clp != null)
                        {
                            clp.SetControlText(ControlLayoutPanel.SelectedControlName, recogStr);
                        }
                    }

                    RecogZone rz = new RecogZone();
                    rz.FieldName = ControlLayoutPanel.SelectedControlName;
                    rz.ZoneRect = e.imageArea;
                    _recogZoneList.Add(rz);
                }
            }
        }

        /// <summary>
        /// Fetches recognition data once per page: if the same page id already has data, that data
        /// is reused. Without a list, document and page it returns false. The finally block cancels
        /// the wait indicator on every path. The earlier cancels clear it before a message box
        /// opens.
        /// </summary>
        private bool PerformRecognition()
        {
            if (_currIndexList == null || _currDocument == null || _currPageEntry == null)
                return false;

            if (_currRecogPageNum == _currPageEntry.PageID && _pageRecogDataArr != null)
            {
                return true;
            }

            WaitProgress wp = new WaitProgress();
            wp.Message = "Performing initial page recognition - Please Wait...";
            wp.Begin();

            try
            {
                GetPageRecognitionDataResult result = Garrador.Cloud.Client.CloudClient.IndexingService.GetService().GetPageRecognitionData(Shared.InternalClient.SessionID, _currIndexList.Id, _currDocument.DocId, _currPageEntry.PageID);

                // A status code of -100 ends with false and no message.
                if (result.StatusCode == -100)
                    return false;

                if (result.ServiceError != null)
                {
                    wp.Cancel();
                    MessageBox.Show(result.ServiceError.Message, "Service Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (result.PageRecogCharInfo == null)
                {
                    wp.Cancel();
                    MessageBox.Show("Failed to acquire recognition data.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                _pageRecogDataArr = result.PageRecogCharInfo;
                _currRecogPageNum = _currPageEntry.PageID;
            }
            catch (Exception eg)
            {
                wp.Cancel();
                ErrorHandling.ProcessException(eg);
                return false;
            }
            finally
            {
                wp.Cancel();
            }

            return true;
        }

        /// <summary>
        /// Scans the characters in reading order. A sized character whose box starts above and left
        /// of the zone is skipped. One that ends right of and below the zone stops the scan.
        /// Characters that overlap the zone are appended. An all-zero box after at least one hit
        /// adds a space. Example: for zone (100,100,200,50), a character at (150,110,8,12) is kept,
        /// and one at (320,200,8,12) stops the scan.
        /// </summary>
        private string PerformZoneExtraction(RectangleF zoneRect)
        {
            StringBuilder zoneStr = new StringBuilder();

            int found = 0;
            foreach (PageRecognitionCharInfo oci in _pageRecogDataArr)
            {
                RectangleF pciRect = new RectangleF(oci.X, oci.Y, oci.Width, oci.Height);
                if ((oci.Width > 0) && (oci.Height > 0))
                {
                    if ((pciRect.Left < zoneRect.Left) && (pciRect.Top < zoneRect.Top))
                        continue;

                    if ((pciRect.Right > zoneRect.Right) && (pciRect.Bottom > zoneRect.Bottom))
                        break;
                }
                if (zoneRect.Contains(pciRect) || zoneRect.IntersectsWith(pciRect))
                {
                    zoneStr.Append(oci.Char);
                    found++;
                }
                else
                {
                    if (found > 0)
                    {
                        if ((oci.X == 0) && (oci.Y == 0) && (oci.Width == 0) && (oci.Height == 0))
                        {
                            zoneStr.Append(" ");
                        }
                    }
                }
            }

            // Trim removes the spaces added by separators at the ends.
            return zoneStr.ToString().Trim();
        }

        /// <summary>
        /// Does nothing until at least one recognized zone has been recorded.
        /// </summary>
        private void tsImageRecogShowZones_Click(object sender, EventArgs e)
        {
            if (_recogZoneList.Count == 0)
                return;

            ShowRecogZonesOnImage();
        }

    }
}
