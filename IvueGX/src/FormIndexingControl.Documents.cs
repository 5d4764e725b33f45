/*
 * Manages the document list of the indexing control. Through CloudClient.IndexingService it
 * closes, separates, combines and deletes documents of the current index list, then rebuilds the
 * grid from _currIndexDocuments. A document's MetaInfo XML drives auto-fill: it can choose the
 * application in comboBoxApps, select a subfolder node, and fill the index and attribute panels,
 * optionally followed by an RDA acquire. Changing the application rebuilds the subfolder tree and
 * the panels. Right-clicking a subfolder sets a per-pageset PAL value, and the navigation buttons
 * move the selection in listViewPages and load that page into the embedded or detached viewer.
 * Fields such as _currDocument, _currIndexList and _currIndexDocuments are shared by these methods
 * and reset as documents close.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;

using IvueGX.LangResources;
using System.Collections.Generic;
using System.Linq;


namespace IvueGX
{
    public partial class FormIndexingControl : UserControl
    {
        #region Button Event Handlers

        /// <summary>
        /// Closes the open document only after the server accepts ResequenceDocument. If the call
        /// returns false or throws, _currDocument and every view stay as they were. Otherwise it
        /// clears the viewer, the page list, the tree, the panels and the recognition state. It
        /// does nothing when no list or no document is open.
        /// </summary>
        private void CloseCurrentDocument()
        {
            if((_currIndexList == null) || (_currDocument == null)) return;

            this.Cursor = Cursors.WaitCursor;
            try
            {                    
                // A false return leaves through the finally block, which restores the cursor, so
                // none of the clearing below runs.
                if (!CloudClient.IndexingService.ResequenceDocument(_currIndexList.Id, _currDocument.DocId)) return;                    
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                ErrorHandling.ProcessException(exc);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Nulled before ResetTree runs, so AfterSelect, which checks _currDocument, loads no
            // page for the nodes of the closed document while the tree is cleared.
            _currDocument = null;

            // A detached viewer clears its own views. The embedded one also closes the web browser
            // and extents editor and frees the image.
            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
            else
            {
                CloseWebBrowser();
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
            }
            _currDocumentPageList.Clear();
            listViewPages.Items.Clear();

            if (_activeApplication != null)
            {
                ResetTree();
                // When the retain option is set the index values are kept, so the next document
                // starts with the previous document's indexes.
                if (!_optionRetainIndexes) EraseIndexes();
                EraseAttributes();
            }
            ClearIndexingStore();
            UIUpdateState();
            UIUpdateRecog(false);
            // Recognition data belongs to the closed document, so it is dropped and the page
            // number returns to 0.
            _pageRecogDataArr = null;
            _currRecogPageNum = 0;
        }

        /// <summary>
        /// Drops the current document from the local list only; no indexing-service call is made
        /// here. It then resets the UI, removes the first selected grid row, and opens the first
        /// remaining row if any.
        /// </summary>
        private void RemoveCurrentDocument()
        {
            if (_currDocument != null)
            {
                _currIndexDocuments.Remove(_currDocument);
                _currDocument = null;

                ResetDocumentUI();

                // Only the first selected row is removed from the grid, even when several are
                // selected.
                if (dgvDocuments.SelectedRows.Count > 0)
                {
                    dgvDocuments.Rows.Remove(dgvDocuments.SelectedRows[0]);
                    dgvDocuments.Refresh();
                }

                ClearDocumentSelections();
                _selectedIndex = -1;

                // The first remaining row is selected and scrolled into view. OpenListDocument
                // opens it only when the Open menu item is checked.
                if (dgvDocuments.Rows.Count > 0)
                {
                    dgvDocuments.Rows[0].Selected = true;
                    dgvDocuments.FirstDisplayedScrollingRowIndex = 0;
                    OpenListDocument();
                }
            }
        }

        /// <summary>
        /// Deselects rows one by one rather than calling ClearSelection, leaving the grid's current
        /// cell as it is.
        /// </summary>
        private void ClearDocumentSelections()
        {
            foreach (DataGridViewRow row in dgvDocuments.Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Performs the UI half of CloseCurrentDocument: no server resequence, no web browser close
        /// and no recognition reset. It leaves _currDocument untouched, so callers clear it
        /// themselves.
        /// </summary>
        private void ResetDocumentUI()
        {
            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
            else
            {
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
            }
            _currDocumentPageList.Clear();
            listViewPages.Items.Clear();

            if (_activeApplication != null)
            {
                ResetTree();
                if (!_optionRetainIndexes) EraseIndexes();
                EraseAttributes();
            }

            ClearIndexingStore();
            UIUpdateState();
        }

        /// <summary>
        /// Parses _currDocument.MetaInfo with LoadXml, so malformed XML throws XmlException to the
        /// caller. If there is an AutoFill element, it chooses the application when the list has
        /// none, selects the subfolder, fills FolderIndexes into the index panel and PagesetIndexes
        /// into the attribute panel. It returns false only when no application ends up selected. It
        /// returns true otherwise, including when there is no AutoFill element at all.
        /// </summary>
        private bool AutoFillMetadata()
        {
            ControlLayoutPanel layoutPanel = null;

            // The attribute step later checks this Tag for null and skips filling when nothing has
            // set it again during this call.
            panelAttributes.Tag = null;

            XmlDocument xMetaInfo = new XmlDocument();
            xMetaInfo.LoadXml(_currDocument.MetaInfo);
            bool indexesControlFilled = false;
            bool pageProcessComplete = false;
            bool setSubfolder = false;

            //
            // application
            //
            XmlNode nAutoFill = xMetaInfo.SelectSingleNode("*//AutoFill");
            if (nAutoFill != null)
            {
                // no appRefID? get appID
                if (_currIndexList.AppRefId < 1)
                {
                    if (null != nAutoFill.Attributes.GetNamedItem("targetAppId"))
                    {
                        // Int32.Parse throws FormatException on a non-numeric value, and nothing
                        // here catches it.
                        int autoFillTargetAppId = Int32.Parse(nAutoFill.Attributes["targetAppId"].Value);
                        bool selectTargAppId = false;
                        if (_activeApplication == null)
                            selectTargAppId = true;
                        else if (autoFillTargetAppId != _activeApplication.ID)
                            selectTargAppId = true;
                        // Example: targetAppId "12" while application 7 is active selects the
                        // combo item whose Id is 12. If no item has that Id, the selection stays
                        // as it was.
                        if (selectTargAppId)
                        {
                            foreach (ListItemEx item in comboBoxApps.Items)
                                if (item.Id == autoFillTargetAppId)
                                {
                                    comboBoxApps.SelectedItem = item;
                                    break;
                                }
                        }
                    }
                }

                // This also stops the fill when AppRefId was set but nothing was ever selected in
                // the combo.
                if (comboBoxApps.SelectedItem == null)
                {
                    MessageBox.Show(
                        Resource.IDS_IC_UNABLETOSELECTAPP,
                        Resource.IDS_IC_SELECTAPPLICATION,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                    return false;
                }

                // Current values are cleared first, so fields missing from the metadata end up
                // empty or reset instead of keeping the previous document's values.
                EraseIndexes();
                ResetIndexes();
                EraseAttributes();

                // Node id 0 is the key of the single default node that UpdateSubFolderTree builds
                // when the application has no subfolders.
                int nodeId = 0;

                //
                // sub-folder
                //                  
                if (_activeApplication.HasSubfolders)
                {
                    if (null != nAutoFill.Attributes.GetNamedItem("targetSubfolder"))
                    {
                        // attempt to process as integer node id
                        string targetSubfolder = nAutoFill.Attributes["targetSubfolder"].Value;
                        // Example: "15" gives node id 15, while a name such as "Invoices" goes
                        // through LookupSubfolderId. A lookup result of -1 skips the subfolder
                        // selection entirely.
                        if (!Int32.TryParse(targetSubfolder, out nodeId))
                            nodeId = _activeApplication.LookupSubfolderId(targetSubfolder); // not an integer, check app folder names
                        if (nodeId != -1)
                            setSubfolder = true;
                    }
                }
                else
                    // application does not define sub-folders but process as if there is a default: useful for value in node format id=path
                    setSubfolder = true;

                if (setSubfolder)
                {
                    // Find searches every level by key, and keys are subfolder ids as strings. A
                    // subfolder whose CanContain is false has no node, so nothing is selected and
                    // pageProcessComplete stays false.
                    TreeNode[] nodes = treeViewSubfolders.Nodes.Find(nodeId.ToString(), true);
                    if (nodes != null && nodes.Length > 0)
                    {
                        treeViewSubfolders.SelectedNode = nodes[0];
                        // Uses the same argument 1 as the all-pages buttons, then marks the page
                        // step done so the first child node is selected at the end.
                        MoveListPagesToSubfolder(1);
                        pageProcessComplete = true;
                    }
                }

                //
                // indexes
                //
                XmlNodeList indexes = xMetaInfo.SelectNodes("//FolderIndexes/*");
                if (indexes.Count > 0)
                {
                    // Recording that indexes came from the metadata lets the auto-acquire below
                    // run only when the RDA lookup has input values.
                    indexesControlFilled = true;
                    // panelIndexes.Tag is expected to hold the ControlLayoutPanel of the current
                    // application's index fields.
                    layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;
                    foreach (XmlNode element in indexes)
                    {
                        layoutPanel.SetControlText(element.Attributes["Name"].Value, element.Attributes["Value"].Value);
                    }
                }

                //
                // attributes
                //
                if (_activeApplication.HasAttributes)
                {
                    indexes = xMetaInfo.SelectNodes("//PagesetIndexes/*");
                    if (indexes.Count > 0)
                    {
                        layoutPanel = (ControlLayoutPanel)panelAttributes.Tag;
                        if (layoutPanel != null)
                        {
                            foreach (XmlNode element in indexes)
                            {
                                layoutPanel.SetControlText(element.Attributes["Name"].Value, element.Attributes["Value"].Value);
                            }
                            // AddAttributes runs only when the attribute panel existed and was
                            // filled from the metadata.
                            AddAttributes();
                        }
                    }
                }
            }

            // Auto-acquire needs both the option and filled folder indexes. Its result is ignored,
            // so a failed lookup does not change the return value.
            if (_optionAutoAcquire)
            {
                if (indexesControlFilled)
                    DoAcquire();
            }

            // After the pages move, this selects the first child of the chosen subfolder node, a
            // level-1 page node that AfterSelect then loads into the viewer.
            if (pageProcessComplete) treeViewSubfolders.SelectedNode = treeViewSubfolders.SelectedNode.FirstNode;

            return true;
        }

        /// <summary>
        /// The folder-index half of AutoFillMetadata. It selects the application and fills
        /// FolderIndexes only, with no subfolder selection, attributes or acquire. It returns
        /// silently when no application can be selected.
        /// </summary>
        private void AutoFillMetadataFX()
        {
            ControlLayoutPanel indexPanel = null;

            // Reset as in AutoFillMetadata. AutoFillMetadataAX later reads this Tag and skips the
            // attributes while it is null.
            panelAttributes.Tag = null;

            XmlDocument xMetaInfo = new XmlDocument();
            xMetaInfo.LoadXml(_currDocument.MetaInfo);

            //
            // application
            //
            XmlNode nAutoFill = xMetaInfo.SelectSingleNode("*//AutoFill");
            if (nAutoFill != null)
            {
                // no appRefID? get appID
                if (_currIndexList.AppRefId < 1)
                {
                    if (null != nAutoFill.Attributes.GetNamedItem("targetAppId"))
                    {
                        int autoFillTargetAppId = Int32.Parse(nAutoFill.Attributes["targetAppId"].Value);
                        bool selectTargAppId = false;
                        if (_activeApplication == null)
                            selectTargAppId = true;
                        else if (autoFillTargetAppId != _activeApplication.ID)
                            selectTargAppId = true;                        
                        if (selectTargAppId)
                        {
                            foreach (ListItemEx item in comboBoxApps.Items)
                                if (item.Id == autoFillTargetAppId)
                                {
                                    comboBoxApps.SelectedItem = item;
                                    break;
                                }
                        }
                    }
                }

                if (comboBoxApps.SelectedItem == null)
                {
                    MessageBox.Show(
                        Resource.IDS_IC_UNABLETOSELECTAPP,
                        Resource.IDS_IC_SELECTAPPLICATION,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                    return;
                }

                // Attributes are left alone here; AutoFillMetadataAX erases and fills them
                // separately.
                EraseIndexes();
                ResetIndexes();

                //
                // indexes
                //
                XmlNodeList indexes = xMetaInfo.SelectNodes("//FolderIndexes/*");
                if (indexes.Count > 0)
                {
                    indexPanel = (ControlLayoutPanel)panelIndexes.Tag;
                    foreach (XmlNode element in indexes)
                        indexPanel.SetControlText(element.Attributes["Name"].Value, element.Attributes["Value"].Value);
                }
            }
        }

        /// <summary>
        /// Fills only the attribute panel from PagesetIndexes and, unlike AutoFillMetadata, does
        /// not call AddAttributes. AfterSelect calls it when the selected subfolder has no stored
        /// attributes.
        /// </summary>
        private void AutoFillMetadataAX()
        {
            ControlLayoutPanel attribPanel = null;

            XmlDocument xMetaInfo = new XmlDocument();
            xMetaInfo.LoadXml(_currDocument.MetaInfo);

            XmlNode nAutoFill = xMetaInfo.SelectSingleNode("*//AutoFill");
            if (nAutoFill != null)
            {
                // Erasing happens whenever an AutoFill element exists, so attributes end up blank
                // when PagesetIndexes is empty.
                EraseAttributes();

                //
                // attributes
                //
                XmlNodeList indexes = xMetaInfo.SelectNodes("//PagesetIndexes/*");
                if (indexes.Count > 0)
                {
                    attribPanel = (ControlLayoutPanel)panelAttributes.Tag;
                    if (attribPanel != null)
                        foreach (XmlNode element in indexes)
                            attribPanel.SetControlText(element.Attributes["Name"].Value, element.Attributes["Value"].Value);
                }
            }
        }

        private void ToRDA(RDAClient rda, Control c)
        {
            if (c.Tag is IcmFieldMetadata)
            {
                IcmFieldMetadata fieldMeta = (IcmFieldMetadata)c.Tag;
                if (fieldMeta.Owner == 0)
                {
                    if (c is TextBox)
                    {
                        TextBox tb = (TextBox)c;
                        if (tb.TextLength > 0)
                            rda.SetInputValue(fieldMeta.ColumnName, tb.Text);
                    }
                    else if (c is ComboBox)
                    {
                        ComboBox cb = (ComboBox)c;
                        if (cb.SelectedIndex >= 0)
                        {
                            // The cast assumes string items; any other item type throws
                            // InvalidCastException.
                            string val = (string)cb.SelectedItem;
                            if (val != "<none>")
                                rda.SetInputValue(fieldMeta.ColumnName, val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the index panel's inputs into _rda, runs the lookup, and writes each returned
        /// value back into the index controls. It returns true only when at least one value came
        /// back. It returns false when there is no panel, when Execute throws, or when nothing was
        /// found.
        /// </summary>
        private bool DoAcquire()
        {
            if (panelIndexes.Tag == null)
                return false;

            ControlLayoutPanel indexPanel = (ControlLayoutPanel)panelIndexes.Tag;

            foreach (Control c in indexPanel.InputControls)
                ToRDA(_rda, c);

            Dictionary<string, string> outputValues = null;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                outputValues = _rda.Execute();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                ErrorHandling.ProcessException(ex);
                return false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // A null result (a failed server lookup) and an empty dictionary both mean "nothing
            // found".
            if (outputValues != null && outputValues.Count > 0)
            {
                foreach (KeyValuePair<string, string> output in outputValues)
                {
                    // Each returned key is passed as the name argument of SetControlText, in the
                    // same role as the metadata's Name attributes in AutoFillMetadata.
                    indexPanel.SetControlText(output.Key, output.Value);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Clears the tree, page list, both panels, indexing store and viewer. It leaves
        /// _currDocument and the server untouched.
        /// </summary>
        private void ResetForm()
        {
            if (_activeApplication != null) ResetTree();
            listViewPages.Items.Clear();
            ClearIndexesPanel();
            ClearAttributesPanel();
            ClearIndexingStore();
            UIUpdateState();

            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
            else
            {
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
            }
        }

        #endregion

        #region Indexing Event Handlers

        /// <summary>The rows selected when the right button went down; see dgvDocuments_CellClick.</summary>
        private DataGridViewRow[] _rowsAtRightClick = null;

        private void dgvDocuments_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises CellClick on the mouse down, before the click selects the row, and for the
            // right button too, which there selects the row; .NET selects first and keeps the
            // selection on a right click. The menu's Opening puts a right click's selection back.
            if (Control.MouseButtons == MouseButtons.Right)
            {
                _rowsAtRightClick = dgvDocuments.SelectedRows.Cast<DataGridViewRow>().Reverse().ToArray();
                return;
            }
            // A plain left click on a data row leaves exactly that row selected. With Ctrl or
            // Shift held, the grid's own multi-selection stands, and header clicks, with a
            // RowIndex below 0, change nothing.
            if (Control.MouseButtons == MouseButtons.Left && Control.ModifierKeys == Keys.None && e.RowIndex >= 0)
            {
                dgvDocuments.ClearSelection();
                dgvDocuments.Rows[e.RowIndex].Selected = true;
            }
            dgvDocuments.Enabled = false; // prevent mouse events until current images have been refreshed; otherwise risk broken communication with server
            // DoEvents lets the disabled grid and the new selection be processed before the slower
            // open call starts.
            Application.DoEvents();

            OpenListDocument();

            dgvDocuments.Enabled = true;
        }

        /// <summary>
        /// Opens a document only when the Open menu item is checked and exactly one row is
        /// selected. The recognition state is reset either way, including for multi-row selections.
        /// </summary>
        private void OpenListDocument()
        {
            if (menuItemOpen.Checked)
            {
                if(dgvDocuments.SelectedRows.Count == 1)
                {
                    OpenDocument();
                }
            }

            _pageRecogDataArr = null;
            _currRecogPageNum = 0;
        }

        /// <summary>
        /// After putting back the selection saved on a right click, this enables items by
        /// selection. Combine needs exactly two rows, Delete at least one, and Move exactly one.
        /// Delete All and Move All need any rows, and View Fill Data needs a current document with
        /// MetaInfo. Open is always enabled.
        /// </summary>
        private void ctxtMenuStripLVDoc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_rowsAtRightClick != null)
            {
                dgvDocuments.ClearSelection();
                foreach (DataGridViewRow row in _rowsAtRightClick)
                    row.Selected = true;
                _rowsAtRightClick = null;
            }
            menuItemOpen.Enabled = true;
            menuItemCombine.Enabled = false;
            menuItemDeleteItem.Enabled = false;
            menuItemDeleteAllItems.Enabled = false;
            menuItemViewFillData.Enabled = false;

            menuItemMove.Enabled = false;
            menuItemMoveAll.Enabled = false;

            if (dgvDocuments.Rows.Count > 0)
            {
                menuItemDeleteAllItems.Enabled = true;
                menuItemMoveAll.Enabled = true;

                if (dgvDocuments.SelectedRows.Count == 2)
                    menuItemCombine.Enabled = true;

                if (dgvDocuments.SelectedRows.Count > 0)
                    menuItemDeleteItem.Enabled = true;

                if (dgvDocuments.SelectedRows.Count == 1)
                    menuItemMove.Enabled = true; // move allowed only for list with one file
            }

            if (_currDocument != null)
            {
                if (!String.IsNullOrEmpty(_currDocument.MetaInfo))
                    menuItemViewFillData.Enabled = true;
            }
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            // The Open item works as a toggle for auto-opening. Unchecking it closes, and
            // therefore resequences, the current document.
            menuItemOpen.Checked = !menuItemOpen.Checked;
            if (!menuItemOpen.Checked) CloseCurrentDocument();
        }

        private void buttonSeparatePages_Click(object sender, EventArgs e)
        {
            PerformPageSeparation();
        }

        private void menuItemSeparate_Click(object sender, EventArgs e)
        {
            PerformPageSeparation();
        }

        /// <summary>
        /// Splits the current document at the one selected page. This is refused once pages have
        /// been placed in the tree, where _treePageCount is above 0. The server performs the split.
        /// Locally the original keeps the earlier pages and a new document holding the rest, with
        /// copied metadata and comment, is inserted after it. The grid is then rebuilt.
        /// </summary>
        private void PerformPageSeparation()
        {
            if (_treePageCount > 0)
            {
                MessageBox.Show(
                    Resource.IDS_IC_SEPDOC1, 
                    Resource.IDS_IC_SEPARATEDOCUMENT,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
            }
            else
            {
                if (listViewPages.SelectedItems.Count != 1)
                {
                    MessageBox.Show(
                        Resource.IDS_IC_SEPDOC2, 
                        Resource.IDS_IC_SEPARATEDOCUMENT,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                }
                else
                {
                    DialogResult dlgResult = MessageBox.Show(
                        Resource.IDS_IC_ASK_SPEDOCATSELPAGE, 
                        Resource.IDS_IC_SEPARATEDOCUMENT,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                        );
                    if (dlgResult == DialogResult.No) return;

                    // The item's Tag is the page number, and the separating page becomes page 1 of
                    // the new document.
                    int separatePage = (int)listViewPages.SelectedItems[0].Tag;
                    List<int> oldNonImagePages = new List<int>();
                    List<int> newNonImagePages = new List<int>();

                    // Worked example: separating at page 4 with non-image pages {2,5,7} keeps {2}
                    // in the original. The new document gets {5-4+1, 7-4+1} = {2,4}.
                    if (_currDocument.NonImagePageIds != null && _currDocument.NonImagePageIds.Length > 0)
                    {
                        // assign known non-image pages to new documents while tracking page positions
                        foreach (int n in _currDocument.NonImagePageIds)
                            if (n < separatePage)
                                oldNonImagePages.Add(n);
                            else
                                newNonImagePages.Add(n - separatePage + 1);
                    }

                    this.Cursor = Cursors.WaitCursor;
                    SeparateIndexListDocumentResult separateResult = null;

                    try
                    {
                        // If the call throws, the method returns before the local lists are
                        // touched.
                        separateResult = CloudClient.IndexingService.SeparateDocument(_currIndexList.Id, _currDocument.DocId, separatePage);
                    }
                    catch (Exception exc)
                    {
                        this.Cursor = Cursors.Default;
                        ErrorHandling.ProcessException(exc);
                        return;
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }

                    int docIndex = _currIndexDocuments.IndexOf(_currDocument);

                    // Page counts come from the server result. Example: OriginPages 10 and
                    // NewDocPages 6 leave 4 pages in the original.
                    _currIndexDocuments[docIndex].PageCount = separateResult.OriginPages - separateResult.NewDocPages;
                    _currIndexDocuments[docIndex].NonImagePageIds = oldNonImagePages.ToArray();

                    IndexDocument newIndexDoc = new IndexDocument();
                    newIndexDoc.CreateTime = DateTime.Now;
                    newIndexDoc.DocId = separateResult.NewDocId;
                    newIndexDoc.PageCount = separateResult.NewDocPages;
                    newIndexDoc.OriginDocId = _currDocument.DocId;
                    newIndexDoc.DocType = _currDocument.DocType;
                    newIndexDoc.MetaInfo = _currDocument.MetaInfo;
                    newIndexDoc.Comment = _currDocument.Comment;
                    newIndexDoc.NonImagePageIds = newNonImagePages.ToArray();

                    // Inserted right after its origin, so the rebuilt grid keeps the pages in
                    // sequence.
                    _currIndexDocuments.Insert(docIndex + 1, newIndexDoc);

                    // This must come after the new document has copied fields from _currDocument,
                    // because closing sets _currDocument to null.
                    CloseCurrentDocument();

                    // The grid is rebuilt from _currIndexDocuments, so its earlier selection is
                    // lost.
                    dgvDocuments.Rows.Clear();

                    for (int i = 0; i < _currIndexDocuments.Count; i++)
                        AddDocumentToView(_currIndexDocuments[i]);
                }
            }
        }

        /// <summary>
        /// Fills the two Combine captions with the document ids of the selected rows, taken in
        /// SelectedRows order.
        /// </summary>
        private void menuItemCombine_DropDownOpening(object sender, System.EventArgs e)
        {
            if (dgvDocuments.SelectedRows.Count != 2)
                return;

            IndexDocument doc1 = (IndexDocument)dgvDocuments.SelectedRows[0].Tag;
            IndexDocument doc2 = (IndexDocument)dgvDocuments.SelectedRows[1].Tag;

            menuItemCombineBefore.Text = string.Format(Resource.IDS_IC_COMBINE_BEFORE, doc1.DocId, doc2.DocId);
            menuItemCombineAfter.Text = string.Format(Resource.IDS_IC_COMBINE_AFTER, doc1.DocId, doc2.DocId);
        }

        private void menuItemCombineBefore_Click(object sender, EventArgs e)
        {
            // With n 2, doc2 is the target and doc1 the source. DoCombine keeps the source and
            // removes the target.
            DoCombine(2);
        }

        private void menuItemCombineAfter_Click(object sender, EventArgs e)
        {
            // With n 1, doc1 is the target and doc2 the source.
            DoCombine(1);
        }

        private void DoCombine(int n)
        {
            IndexDocument doc1 = (IndexDocument)dgvDocuments.SelectedRows[0].Tag;
            IndexDocument doc2 = (IndexDocument)dgvDocuments.SelectedRows[1].Tag;

            IndexDocument toDoc = (n == 1) ? doc1 : doc2;
            IndexDocument fromDoc = (n == 1) ? doc2 : doc1;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!CloudClient.IndexingService.CombineDocuments(_currIndexList.Id, toDoc, fromDoc)) return;
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                ErrorHandling.ProcessException(exc);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // assign known non-image pages to new documents while tracking page positions
            List<int> newNonImagePages = new List<int>();
            if (fromDoc.NonImagePageIds != null && fromDoc.NonImagePageIds.Length > 0)
                newNonImagePages.AddRange(fromDoc.NonImagePageIds);

            if (toDoc.NonImagePageIds != null && toDoc.NonImagePageIds.Length > 0)
                foreach (int pageNo in toDoc.NonImagePageIds) newNonImagePages.Add(pageNo + fromDoc.PageCount);

            // When neither document has non-image pages, fromDoc's existing array is left as it
            // is.
            if (newNonImagePages.Count > 0) fromDoc.NonImagePageIds = newNonImagePages.ToArray();

            // The shift above uses fromDoc.PageCount before this sum; swapping the two steps would
            // offset pages by the combined count.
            fromDoc.PageCount += toDoc.PageCount;
            _currIndexDocuments.Remove(toDoc);

            CloseCurrentDocument();

            dgvDocuments.Rows.Clear();

            for (int i = 0; i < _currIndexDocuments.Count; i++)
                AddDocumentToView(_currIndexDocuments[i]);
        }

        /// <summary>
        /// Deletes each selected document on the server after confirmation. A row is removed
        /// locally only when DeleteDocument returns true. An exception ends the loop, but rows
        /// already deleted stay removed.
        /// </summary>
        private void menuItemDeleteItem_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.SelectedRows.Count > 0)
            {
                DialogResult dlgResult = MessageBox.Show(
                    Resource.IDS_IC_ASK_DELETESELDOCUMENT, 
                    Resource.IDS_IC_DELETEDOCUMENTS,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation
                    );

                if (dlgResult == DialogResult.No) return;

                // The open document is closed first so that no deleted document remains loaded in
                // the viewer.
                CloseCurrentDocument();

                this.Cursor = Cursors.WaitCursor;
                try
                {
                    foreach (DataGridViewRow row in dgvDocuments.SelectedRows)
                    {
                        IndexDocument doc = (IndexDocument)row.Tag;
                        if (CloudClient.IndexingService.DeleteDocument(_currIndexList.Id, doc.DocId))
                        {
                            dgvDocuments.Rows.Remove(row);
                            _currIndexDocuments.Remove(doc);
                        }
                    }
                    ClearDocumentSelections();
                    _selectedIndex = -1;
                }
                catch (Exception exc)
                {
                    this.Cursor = Cursors.Default;
                    ErrorHandling.ProcessException(exc);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // The task list is released once the grid is empty, including when nothing was
            // selected to begin with.
            if (dgvDocuments.Rows.Count == 0)
                ReleaseTaskList();
        }

        private void menuItemDeleteAllItems_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult = MessageBox.Show(
                Resource.IDS_IC_ASK_DELETEAALLDOCUMENTS, 
                Resource.IDS_IC_DELETEDOCUMENTS,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation
                );

            if (dlgResult == DialogResult.No) return;

            CloseCurrentDocument();

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // A row whose server delete returns false is kept and the loop goes on with the
                // next row.
                int row = 0;
                // The index advances only on a failed delete, because RemoveAt shifts the next row
                // into the same index. Example: with rows A, B, C where B fails, A is removed, B
                // is kept at index 1, C is removed, and the loop ends with one row left.
                while (dgvDocuments.Rows.Count > row)
                {
                    IndexDocument doc = (IndexDocument)dgvDocuments.Rows[row].Tag;
                    if (CloudClient.IndexingService.DeleteDocument(_currIndexList.Id, doc.DocId))
                    {
                        dgvDocuments.Rows.RemoveAt(row);
                        _currIndexDocuments.Remove(doc);
                    }
                    else
                        row++;
                }

                _selectedIndex = -1;
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                ErrorHandling.ProcessException(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Runs regardless of whether some failed deletes left rows in the grid.
            ReleaseTaskList();
        }

        /// <summary>
        /// Shows MetaInfo with a line break after every '&gt;', so each tag ends its own line. The
        /// menu item is enabled only when MetaInfo is non-empty.
        /// </summary>
        private void menuItemViewFillData_Click(object sender, EventArgs e)
        {
            using (FormIndexingViewText frm = new FormIndexingViewText())
            {
                frm.SetCaption(Resource.IDS_IC_FILLDATA);
                frm.SetViewText(_currDocument.MetaInfo.Replace(">", ">\r\n"));
                frm.ShowDialog();
            }
        }

        #endregion

        #region Index Management and Related Event Handlers

        private void comboBoxApps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1, meaning the combo was cleared, triggers no application
            // change.
            if (comboBoxApps.SelectedIndex >= 0)
                UIManageApplicationChange(((ListItemEx)comboBoxApps.SelectedItem).Id);
        }

        /// <summary>
        /// Looks the application up in Shared.ApplicationDict, which throws KeyNotFoundException
        /// for an unknown id. It then rebuilds the subfolder tree and both panels, prepares RDA,
        /// and notifies the main form. _applicationChanging is true for the span of this rebuild.
        /// </summary>
        private void UIManageApplicationChange(int appId)
        {
            _applicationChanging = true;

            _activeApplication = Shared.ApplicationDict[appId];
            UpdateSubFolderTree();

            ClearIndexesPanel();
            FillIndexesPanel();

            ClearAttributesPanel();
            ShowAttributesSection(_activeApplication.HasAttributes);

            if (_rda.Enabled)
            {
                try
                {
                    // Acquire is enabled only if Prepare reports success. When Prepare throws, a
                    // message is shown and the button keeps its previous state.
                    buttonAcquire.Enabled = _rda.Prepare(appId);
                }
                catch (Exception roe)
                {
                    MessageBox.Show(
                        Resource.IDS_IC_FAILEDPREPARERDA + " " + roe.Message,
                        Resource.IDS_IC_RDA,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                }
            }
            else
            {
                buttonAcquire.Enabled = false;
            }

            FormMain.Instance.InternalSetApplication(appId, false);

            _applicationChanging = false;
        }

        private void UpdateSubFolderTree()
        {
            if (_activeApplication == null) return;

            // Rebuilds the tree with one node per subfolder that can contain pages, keyed by its
            // id as a string; page counts restart at zero. A pagesetPAL of -1 marks that no pageset
            // value is set yet, so the list's default applies.
            _treePageCount = 0;
            treeViewSubfolders.SelectedNode = null;
            treeViewSubfolders.Nodes.Clear();
            treeViewSubfolders.BeginUpdate();

            // handle case where app has no sub-folders
            if (!_activeApplication.HasSubfolders)
            {
                TreeNode noSFNode = treeViewSubfolders.Nodes.Add("0", Resource.IDS_IC_DOCUMENT, "NodeSubfolder", "NodeSubfolder");
                SubfolderEntry subfolder = new SubfolderEntry();
                subfolder.nodeId = 0;
                subfolder.nodePath = Resource.IDS_IC_DOCUMENT;
                subfolder.pagesetPAL = -1;
                noSFNode.Tag = subfolder;
            }
            else
            {
                // A subfolder whose CanContain is false gets no node, so it can neither receive
                // pages nor be found by key later.
                for (int j = 0; j < _activeApplication.SubfolderNodes.Length; j++)
                {
                    IcmSubfolderMetadata meta = _activeApplication.SubfolderNodes[j];
                    string nodePath = _activeApplication.GetSubfolderNodePath(meta.Id);
                    TreeNode folderNode;
                    if (meta.CanContain)
                    {
                        folderNode = treeViewSubfolders.Nodes.Add(meta.Id.ToString(), nodePath, "NodeSubfolder", "NodeSubfolder");
                        folderNode.ForeColor = Color.DarkSlateGray;
                    }
                    else
                        continue;
                    SubfolderEntry subfolder = new SubfolderEntry();
                    subfolder.nodeId = meta.Id;
                    subfolder.nodePath = nodePath;
                    subfolder.pagesetPAL = -1;
                    folderNode.Tag = subfolder;
                }
            }

            treeViewSubfolders.EndUpdate();
            // After one alphabetical sort, Sorted is set false so nodes added later, such as
            // pages, keep their insertion order.
            treeViewSubfolders.Sort();
            treeViewSubfolders.ExpandAll();
            treeViewSubfolders.Sorted = false;
        }

        /// <summary>
        /// The tree takes the full width of 456 when attributes are hidden and 215 when the
        /// attribute section shares the row.
        /// </summary>
        private void ShowAttributesSection(bool show)
        {
            if (show)
            {
                lblSubfolders.Width = 215;
                treeViewSubfolders.Width = 215;
                lblAttributes.Visible = true;
                tsAttributes.Visible = true;
                panelAttributes.Visible = true;
            }
            else
            {
                lblSubfolders.Width = 456;
                treeViewSubfolders.Width = 456;
                lblAttributes.Visible = false;
                tsAttributes.Visible = false;
                panelAttributes.Visible = false;
            }
        }

        /// <summary>
        /// Refreshes the UI state and loads a selected page. When the application has attributes,
        /// it reads the SubfolderEntry from the node or, for a page node, from its parent. Stored
        /// attributes are shown if the subfolder has them. Otherwise the panel is refilled from the
        /// metadata or reset.
        /// </summary>
        private void treeViewSubfolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UIUpdateState();

            // Level 1 nodes are pages whose text is the page number, so int.Parse relies on that
            // text format. Clearing the tree of a closed document moves the selection through its
            // page nodes, which have nothing to display.
            if (treeViewSubfolders.SelectedNode.Level == 1 && _currDocument != null)
            { // this will be a "page selected" node
                // The parent node's text, the subfolder path, is passed along with the page
                // number.
                LoadDisplayFile(int.Parse(e.Node.Text), e.Node.Parent.Text);
            }

            if (_activeApplication.HasAttributes)
            {
                SubfolderEntry sfNode = null;
                if (e.Node.Level == 0)
                    sfNode = (SubfolderEntry)e.Node.Tag;
                else
                    sfNode = (SubfolderEntry)e.Node.Parent.Tag;
                PrepareAttributesPanel();
                if (!sfNode.ContainsAttributes)
                {
                    EraseAttributes();
                    if (_currDocument != null)
                    {
                        if (!String.IsNullOrEmpty(_currDocument.MetaInfo))
                            AutoFillMetadataAX();
                        else
                            ResetAttributes();
                    }
                }
                else
                {
                    PutAttributesFieldData(sfNode.AttributesDict);
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Shows the value dialog at the clicked point. It returns -2 when no node is there, when
        /// the node has no children (a subfolder without pages), or when the dialog is cancelled. A
        /// pal of -1 starts the dialog at 0.
        /// </summary>
        int GetUIPAL(int pal, int x, int y, string assoc)
        {
            Point screenXY = treeViewSubfolders.PointToScreen(new Point(x, y));
            TreeNode node = treeViewSubfolders.GetNodeAt(x, y);
            if (node == null)
                return -2;
            if (node.Nodes.Count == 0)
                return -2;

            using (FormIndexingPAL frmPAL = new FormIndexingPAL())
            {
                frmPAL.labelAssoc.Text = assoc;
                frmPAL.nudPAL.Value = pal == -1 ? 0 : pal;

                frmPAL.Location = new Point(screenXY.X, screenXY.Y);

                if (DialogResult.OK == frmPAL.ShowDialog())
                    return (int)frmPAL.nudPAL.Value;
                else return -2;
            }
        }

        private void treeViewSubfolders_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // A right click does not select, so the clicked node is selected first and the value
            // below goes to the subfolder that was clicked.
            treeViewSubfolders.SelectedNode = treeViewSubfolders.GetNodeAt(e.X, e.Y) ?? treeViewSubfolders.SelectedNode;
            // Only top-level subfolder nodes take a value, and only when the list's flags include
            // _ALLOWPALOVERRIDE.
            if (treeViewSubfolders.SelectedNode.Level != 0) return;
            if ((_currIndexList.Flags & _ALLOWPALOVERRIDE) != _ALLOWPALOVERRIDE) return;

            int currPAL = -1;
            int uiPAL;
            SubfolderEntry sfNode = (SubfolderEntry)treeViewSubfolders.SelectedNode.Tag;
            // Example: with pagesetPAL -1 and a list default of 3, the dialog opens at 3.
            currPAL = sfNode.pagesetPAL == -1 ? _currIndexList.DefaultPagesetPAL : sfNode.pagesetPAL;
            uiPAL = GetUIPAL(currPAL, e.X, e.Y, "Pageset");
            if (uiPAL == -2)
                return;

            // Any " (n)" suffix is stripped by cutting at the space before '(', so a new value
            // replaces the old one; 0 clears the override. A node without the suffix gives IndexOf
            // -1, so leftPAL is -2 and the text stays unchanged.
            int leftPAL = treeViewSubfolders.SelectedNode.Text.IndexOf("(") - 1;
            if (leftPAL > 0) treeViewSubfolders.SelectedNode.Text = treeViewSubfolders.SelectedNode.Text.Remove(leftPAL);
            if (uiPAL == 0)
            {
                sfNode.pagesetPAL = -1;
            }
            else
            {
                // Example: "Invoices (3)" gives IndexOf 9, so leftPAL is 8; the text is cut to
                // "Invoices" and a new 5 makes it "Invoices (5)".
                sfNode.pagesetPAL = uiPAL;
                treeViewSubfolders.SelectedNode.Text = treeViewSubfolders.SelectedNode.Text + String.Format(" ({0})", uiPAL);
            }

            return;
        }

        #endregion

        #region File Navigation In Viewer

        /// <summary>
        /// Disables all four buttons unless exactly one page is selected among two or more.
        /// Otherwise First and Prev need a position above 0, and Next and Last a position below the
        /// end. Example: selection 4 of 5 enables only First and Prev.
        /// </summary>
        private void UIManageNavButtons()
        {
            try
            {
                if (listViewPages.SelectedIndices.Count != 1 || listViewPages.Items.Count == 1)
                {
                    tsImageFirst.Enabled = false;
                    tsImagePrev.Enabled = false;
                    tsImageNext.Enabled = false;
                    tsImageLast.Enabled = false;
                    return;
                }

                int n = listViewPages.SelectedIndices[0];
                tsImageFirst.Enabled = tsImagePrev.Enabled = (n > 0);
                tsImageLast.Enabled = tsImageNext.Enabled = (n < listViewPages.Items.Count - 1);
            }
            finally
            {
                // The finally block relays the states to a detached viewer even after the early
                // return.
                if (_isViewerDetached)
                    _frmPageViewer.RelayNavigationControl(tsImageFirst.Enabled, tsImagePrev.Enabled, tsImageNext.Enabled, tsImageLast.Enabled);
            }
        }

        /// <summary>
        /// Codes are -2 for first, -1 for previous, 1 for next and 2 for last; any other value goes
        /// to index 0. The method expects one selected item, because SelectedIndices[0] throws
        /// otherwise.
        /// </summary>
        private void NavToPage(int n)
        {
            int currIndex = listViewPages.SelectedIndices[0];
            listViewPages.Items[currIndex].Selected = false;

            int moveIndex = 0;
            switch (n)
            {
                case -2:
                    moveIndex = 0;
                    break;

                case -1:
                    moveIndex = currIndex - 1;
                    break;

                case 1:
                    moveIndex = currIndex + 1;
                    break;

                case 2:
                    moveIndex = listViewPages.Items.Count - 1;
                    break;
            }

            // throw out of bounds values back to end-points

            if (moveIndex < 0) moveIndex = 0;
            // Clamping keeps previous on the first page and next on the last page in place instead
            // of indexing out of range.
            if (moveIndex > listViewPages.Items.Count - 1) moveIndex = listViewPages.Items.Count - 1;

            listViewPages.Items[moveIndex].Selected = true;
            listViewPages.EnsureVisible(moveIndex);

            // do page view without node refresh

            if (_enableImageDisplay)
            {
                // Loads the page straight from the list item's Tag with the generic page label,
                // without selecting a tree node.
                LoadDisplayFile((int)(listViewPages.Items[moveIndex].Tag), Resource.IDS_PAGE);
            }
        }

        /// <summary>
        /// Exposes NavToPage with the same codes to callers outside this class.
        /// </summary>
        internal void InternalNavToPage(int n)
        {
            NavToPage(n);
        }

        private void tsImageFirst_Click(object sender, System.EventArgs e)
        {
            NavToPage(-2);
        }

        private void tsImagePrev_Click(object sender, System.EventArgs e)
        {
            NavToPage(-1);
        }

        private void tsImageNext_Click(object sender, System.EventArgs e)
        {
            NavToPage(1);
        }

        private void tsImageLast_Click(object sender, System.EventArgs e)
        {
            NavToPage(2);
        }

        #endregion

        #region Page Movement

        /// <summary>
        /// Argument 1 moves all list pages and 0 moves only the selected ones; each handler then
        /// refreshes the UI state.
        /// </summary>
        private void tsItemAllPages_Click(object sender, EventArgs e)
        {
            MoveListPagesToSubfolder(1);
            UIUpdateState();
        }

        private void buttonToAllPages_Click(object sender, EventArgs e)
        {
            MoveListPagesToSubfolder(1);
            UIUpdateState();
        }

        private void tsItemSelectPages_Click(object sender, EventArgs e)
        {
            MoveListPagesToSubfolder(0);
            UIUpdateState();
        }

        private void buttonToSelPages_Click(object sender, EventArgs e)
        {
            MoveListPagesToSubfolder(0);
            UIUpdateState();
        }

        #endregion

    }
}
