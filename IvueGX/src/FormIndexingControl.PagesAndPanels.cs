/*
 * Assembles pages into subfolders and handles index entry for the indexing control. Pages of the
 * current document sit in listViewPages until they are dragged or moved under a subfolder node of
 * treeViewSubfolders. From there they can be sent back, reordered or deleted on the server. A
 * page's PageID serves both as its list item's Tag and as its index into _currDocumentPageList,
 * while PageEntry.Location records where it sits (0 list, 1 tree) and _treePageCount counts pages
 * in the tree. panelIndexes (folder fields) and panelAttributes (attribute fields) are built from
 * application metadata and keep their ControlLayoutPanel in the panel's Tag, which ResetIndexes,
 * ResetAttributes, ApplySaveAttributes and PutIndexesFieldData read back, so the matching Fill
 * call must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Collections;
using System.Drawing;


using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;

using Garrador.Cloud.WsIndex;

using Garrador.UI.ImageViewer;
using System.Globalization;

using IvueGX.LangResources;


namespace IvueGX
{
    public partial class FormIndexingControl : UserControl
    {
        #region Class Methods

        /*** List View Events ***/

        private void listViewPages_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Use the default cursor.
            e.UseDefaultCursors = true;
        }

        /// <summary>
        /// Records a drag-threshold box of SystemInformation.DragSize centred on the press point;
        /// with a 4x4 drag size and a press at (100, 50) the box spans (98, 48) to (102, 52).
        /// MouseMove starts a drag only once the pointer leaves this box, so plain clicks still
        /// just select items.
        /// </summary>
        private void listViewPages_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the drag cursor size.
            Size dragSize = SystemInformation.DragSize;

            // Create a rectangle using the DragSize, with the mouse position as being
            // in the center of the rectangle.
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                            e.Y - (dragSize.Height / 2)), dragSize);
        }

        /// <summary>
        /// A drag starts only while the left button is held and the box from MouseDown is set;
        /// MouseUp resets it to Rectangle.Empty.
        /// </summary>
        private void listViewPages_MouseMove(object sender, MouseEventArgs e)
        {
            // If the left mouse button is down...
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // And the cursor has moved outside the rectangle...
                if (dragBoxFromMouseDown != Rectangle.Empty &&
                    !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // With nothing selected there is nothing to drop, so no drag is started.
                    if (listViewPages.SelectedItems.Count == 0) return;
                    // The drag payload is just 0, because the drop handler reads
                    // listViewPages.SelectedItems itself instead of the dragged data.
                    screenOffset = SystemInformation.WorkingArea.Location;
                    // Do Drag and Drop
                    listViewPages.DoDragDrop(0, DragDropEffects.Move);
                }
            }
        }

        private void listViewPages_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the box means a later move with the button held cannot start a drag until a
            // fresh MouseDown.
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        #region Button Actions

        /// <summary>
        /// Sends every page under the selected subfolder back to the list, then clears whichever
        /// viewer is in use; buttonFromAllPages_Click runs the same steps.
        /// </summary>
        private void tsItemUndoAllPages_Click(object sender, EventArgs e)
        {
            MoveSubfolderPagesAllToList();
            UIUpdateState();
            // _isViewerDetached picks which viewer holds the shown page: the detached form's views
            // are cleared, or else the edit-extents control is closed and the embedded image
            // freed.
            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
            else
            {
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
            }
        }

        /// <summary>
        /// MoveSubfolderPagesAllToList does nothing unless a subfolder (level 0) node is selected,
        /// but the viewer is cleared either way.
        /// </summary>
        private void buttonFromAllPages_Click(object sender, EventArgs e)
        {
            MoveSubfolderPagesAllToList();
            UIUpdateState();
            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
            else
            {
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
            }
        }

        /*** List View to Tree View ***/
        private void tsItemUndoSelectPage_Click(object sender, EventArgs e)
        {
            // Routed through the button so both entry points share buttonFromSelPages_Click.
            buttonFromSelPages.PerformClick();
        }

        /// <summary>
        /// Only the detached viewer is cleared here; with the embedded viewer,
        /// MoveSubfolderPageToList itself frees the image and shows the next page.
        /// </summary>
        private void buttonFromSelPages_Click(object sender, EventArgs e)
        {
            MoveSubfolderPageToList();
            UIUpdateState();
            if (_isViewerDetached)
                _frmPageViewer.ClearViews();
        }

        /*** Tree view level event functions ***/
        private void tsItemMoveUp_Click(object sender, EventArgs e)
        {
            // Direction 0 swaps the selected page with the one above it; 1 swaps it with the one
            // below.
            MoveNode(0);
        }

        private void buttonPageUp_Click(object sender, EventArgs e)
        {
            MoveNode(0);
        }

        private void tsItemMoveDown_Click(object sender, EventArgs e)
        {
            MoveNode(1);
        }

        private void buttonPageDown_Click(object sender, EventArgs e)
        {
            MoveNode(1);
        }

        private void tsItemDelete_Click(object sender, EventArgs e)
        {
            // The menu item and the button share DeletePages, which asks for confirmation first.
            DeletePages();
        }

        private void buttonDeletePages_Click(object sender, EventArgs e)
        {
            DeletePages();
        }

        #endregion

        /*** PagesList Methods ***/

        private void MoveListPagesToSubfolder(int mode)
        {
            // Mode 0 moves only the selected list items, any other value moves them all, each
            // becoming a child of the selected tree node. Non-image pages get the key "V" plus
            // their number and an italic RoyalBlue look; image pages get "I" plus their number and
            // Blue. The first node added becomes the selection, and auto-recognition runs at the
            // end.
            TreeNode selected = treeViewSubfolders.SelectedNode;

            // Items are copied into a queue first because each is removed from listViewPages
            // inside the loop, which would disturb enumeration of the live collection.
            Queue<ListViewItem> moveQ = new Queue<ListViewItem>();

            ListViewItem listItem;
            if (mode == 0)
            {
                foreach (ListViewItem item in listViewPages.SelectedItems)
                {
                    moveQ.Enqueue(item);
                }
            }
            else
            {
                foreach (ListViewItem item in listViewPages.Items)
                {
                    moveQ.Enqueue(item);
                }
            }

            TreeNode rootNode = null;
            TreeNode treeNode = null;

            int ndx;
            PageEntry page;

            // Both controls suspend redrawing for the whole batch so a large move repaints once.
            listViewPages.BeginUpdate();
            treeViewSubfolders.BeginUpdate();
            while (moveQ.Count > 0)
            {
                listItem = moveQ.Dequeue();
                // The list item's Tag is the page index into _currDocumentPageList, as PutListPage
                // set it.
                ndx = (int)listItem.Tag;
                page = _currDocumentPageList[ndx];
                if (page.NonImage)
                {
                    treeNode = selected.Nodes.Add("V" + listItem.Text, listItem.Text, "NodeCollapsed", "NodeCollapsed");
                    treeNode.ForeColor = Color.RoyalBlue;
                    treeNode.NodeFont = new Font(treeViewSubfolders.Font, FontStyle.Italic);
                }
                else
                {
                    treeNode = selected.Nodes.Add("I" + listItem.Text, listItem.Text, "NodeCollapsed", "NodeCollapsed");
                    treeNode.ForeColor = Color.Blue;
                }
                // Only the first moved page is kept, so after moving pages 3, 4 and 7 the
                // selection lands on page 3.
                if (rootNode == null) rootNode = treeNode;
                treeNode.Tag = listItem.Tag;
                // Location 1 marks the page as placed in a subfolder; PutListPage sets it back to
                // 0.
                page.Location = 1;

                listItem.Remove();
                // _treePageCount rises by one per moved page and falls in the two methods that
                // return pages to the list.
                _treePageCount++;
            }
            listViewPages.EndUpdate();
            treeViewSubfolders.EndUpdate();

            selected.Expand();
            // Blue marks a subfolder holding pages; emptying it restores DarkSlateGray.
            selected.ForeColor = Color.Blue;

            treeViewSubfolders.SelectedNode = rootNode;

            // Runs after the selection has moved to the first new page.
            PerformAutoRecog();
        }

        private void MoveSubfolderPageToList()
        {
            TreeNode selected = treeViewSubfolders.SelectedNode;
            // Only a page node (level above 0) can be returned on its own; a selected subfolder
            // node is ignored.
            if (selected.Level == 0) return;

            // The parent is captured before Remove, since a removed node is detached from it.
            TreeNode treeParentNode = selected.Parent;

            _treePageCount--;
            selected.Remove();
            // The node's Tag is the page index; PutListPage re-inserts the page into the list in
            // PageID order.
            PutListPage((int)selected.Tag);

            // An emptied subfolder is greyed; otherwise the viewer is cleared and a neighbouring
            // page is selected and shown.
            if (treeParentNode.Nodes.Count == 0)
            {
                treeParentNode.ForeColor = Color.DarkSlateGray;
            }
            else
            {
                CloseEditExtentsControl();
                imageControlIndexing.FreeImage();
                int ndx = selected.Index;
                // The sibling at ndx takes the removed node's place; when ndx is past the end it
                // steps back one, so with ndx 2 and two siblings left, ndx becomes 1.
                if (ndx >= treeParentNode.Nodes.Count) ndx--;

                treeViewSubfolders.SelectedNode = treeParentNode.Nodes[ndx];

                TreeNode treeNode = treeViewSubfolders.SelectedNode;
                // The page number comes from the node's Text and the subfolder from its parent's
                // Text; LoadDisplayFile is given both to show the new selection.
                LoadDisplayFile(int.Parse(treeNode.Text), treeNode.Parent.Text);
            }
        }

        private void MoveSubfolderPagesAllToList()
        {
            TreeNode parentNode = treeViewSubfolders.SelectedNode;
            // Works only with a subfolder node (level 0) selected; a page node selection leaves
            // everything in place.
            if (parentNode.Level != 0) return;

            // Nodes are collected and removed after the loop because removing them from
            // parentNode.Nodes during foreach would disturb the enumeration.
            List<TreeNode> removeList = new List<TreeNode>();

            listViewPages.BeginUpdate();
            foreach (TreeNode pgNode in parentNode.Nodes)
            {
                removeList.Add(pgNode);
                _treePageCount--;
                // Each page returns to the list in PageID order while the tree still holds its
                // node.
                PutListPage((int)pgNode.Tag);
            }
            listViewPages.EndUpdate();

            treeViewSubfolders.BeginUpdate();
            for (int ndx = 0; ndx < removeList.Count; ndx++)
                removeList[ndx].Remove();
            treeViewSubfolders.EndUpdate();

            if (parentNode.Nodes.Count == 0)
                parentNode.ForeColor = Color.DarkSlateGray;
        }

        /// <summary>
        /// Marks the page as back in the list and inserts its PageID at the position that keeps the
        /// list sorted ascending by the number in each item's Text.
        /// </summary>
        private void PutListPage(int pageNum)
        {
            PageEntry p = _currDocumentPageList[pageNum];
            p.Location = 0;

            ListViewItem item = null;
            if (listViewPages.Items.Count == 0)
                item = listViewPages.Items.Add(p.PageID.ToString());
            else
            {
                int ndx = 0;

                int num;
                // Counts the items whose number is smaller and stops at the first that is not; for
                // items 2, 5, 9 and PageID 7, ndx ends at 2 and the list becomes 2, 5, 7, 9. An
                // equal number also stops the scan, so a duplicate goes before the existing item.
                foreach (ListViewItem listItem in listViewPages.Items)
                {
                    num = int.Parse(listItem.Text);
                    if (num < p.PageID)
                    {
                        ndx++;
                    }
                    else
                    {
                        break;
                    }
                }
                item = listViewPages.Items.Insert(ndx, p.PageID.ToString());
            }

            // The Tag holds the PageID, which MoveListPagesToSubfolder and DeletePages read back
            // as the page's index or number.
            item.Tag = p.PageID;
            if (p.NonImage)
                item.BackColor = Color.LightBlue;
        }

        /*** Tree View Level ***/
        private void MoveNode(int n)
        {
            // _nodeChangeOperation is true only while SwapTreePages changes the tree selection,
            // and is cleared before UIUpdateState runs.
            _nodeChangeOperation = true;

            SwapTreePages(n);

            _nodeChangeOperation = false;

            UIUpdateState();
        }

        private void SwapTreePages(int swapDirection)
        {
            TreeNode selected = treeViewSubfolders.SelectedNode;
            // Tree nodes never move. The page data swaps between the selected node and its
            // neighbour (Text, Tag, Name, colour and font), and then the neighbour is selected.
            // With pages 4 and 6 and 6 selected, direction 0 leaves the upper node as 6, the lower
            // as 4, and selects the upper one. Subfolder nodes are not moved.
            if (selected.Level == 0) return;

            TreeNode swapTarget = null;

            // first, make ID swap
            int id = int.Parse(selected.Text);

            int siblingID;
            // Direction 0 uses PrevNode, any other value NextNode; a neighbour must exist in that
            // direction.
            if (swapDirection == 0)
            {
                siblingID = int.Parse(selected.PrevNode.Text);
                selected.Text = siblingID.ToString();
                selected.PrevNode.Text = id.ToString();

                // The Tag (page index) is swapped along with the Text so each node's number and
                // index still refer to the same page.
                object swapID = selected.Tag;
                selected.Tag = selected.PrevNode.Tag;
                selected.PrevNode.Tag = swapID;

                swapTarget = selected.PrevNode;
            }
            else
            {
                siblingID = int.Parse(selected.NextNode.Text);
                selected.Text = siblingID.ToString();
                selected.NextNode.Text = id.ToString();

                object swapID = selected.Tag;
                selected.Tag = selected.NextNode.Tag;
                selected.NextNode.Tag = swapID;

                swapTarget = selected.NextNode;
            }
            // The key, colour and font that mark the page type go with the page.
            string swapName = selected.Name;
            selected.Name = swapTarget.Name;
            swapTarget.Name = swapName;
            Color swapColor = selected.ForeColor;
            selected.ForeColor = swapTarget.ForeColor;
            swapTarget.ForeColor = swapColor;
            Font swapFont = selected.NodeFont;
            selected.NodeFont = swapTarget.NodeFont;
            swapTarget.NodeFont = swapFont;
            // Selecting the neighbour makes the selection follow the page that moved.
            treeViewSubfolders.SelectedNode = swapTarget;
        }

        private void DeletePages()
        {
            // Deletes the pages selected in listViewPages from the current document on the server
            // after a Yes/No confirmation.
            if (listViewPages.SelectedItems.Count == 0) return;

            DialogResult response = MessageBox.Show(Resource.IDS_IC_ASK_DELETESELPAGES,
                  Resource.IDS_IC_DELETEPAGES, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (response == DialogResult.No) return;

            // Image display stays off for the whole delete and is turned back on at the end.
            _enableImageDisplay = false;

            List<int> page_number_list = new List<int>();

            // Each item's Tag is a page number sent to the service.
            foreach (ListViewItem item in listViewPages.SelectedItems)
            {
                page_number_list.Add((int)item.Tag);
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Only a true result changes the list and counts; a false result leaves them as
                // they were.
                if (CloudClient.IndexingService.DeleteIndexListDocumentPages(_currIndexList.Id, _currDocument.DocId, page_number_list.ToArray()))
                {
                    listViewPages.BeginUpdate();
                    foreach (ListViewItem item in listViewPages.SelectedItems)
                    {
                        item.Remove();
                    }
                    listViewPages.EndUpdate();
                    // The page count drops by the number deleted, e.g. 10 minus 3 gives 7, and the
                    // third cell of the selected document row shows the new count.
                    _currDocument.PageCount = (_currDocument.PageCount - page_number_list.Count);
                    dgvDocuments.SelectedRows[0].Cells[2].Value = _currDocument.PageCount.ToString();

                    // A document left with no pages is removed, and if no document rows remain the
                    // task list is released as well.
                    if (_currDocument.PageCount == 0)
                    {
                        DeleteCurrentDocument();
                        if (dgvDocuments.Rows.Count == 0)
                            ReleaseTaskList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to ErrorHandling.ProcessException; the finally block restores the
                // cursor on every path.
                this.Cursor = Cursors.Default;
                ErrorHandling.ProcessException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            _enableImageDisplay = true;
        }

        /*** Panel Indexes ***/

        private void ClearIndexesPanel()
        {
            // Tag is cleared with the controls so ResetIndexes sees no layout and returns early.
            panelIndexes.Controls.Clear();
            panelIndexes.Tag = null;
        }

        /// <summary>
        /// Uses the default 8-point font.
        /// </summary>
        private void FillIndexesPanel()
        {
            FillIndexesPanel(8.0f);
        }
        private void FillIndexesPanel(float fontSize)
        {
            // Lays out labels and inputs in one column at x 6. Each field adds DefaultLabelHeight
            // + 2 for the label and 22 for the input. With a 13-pixel label height the first label
            // sits at y 7, its input at 21, and the next label at 44.
            const int labelX = 6;
            int labelY = 6;
            const int incFieldY = 22;

            ControlLayoutPanel layoutPanel = new ControlLayoutPanel(panelIndexes);
            panelIndexes.Tag = layoutPanel;

            // Input width is the panel width minus a vertical scroll bar, an 8-pixel margin and
            // the left inset; a 300-pixel panel with a 17-pixel scroll bar gives 269.
            layoutPanel.DefaultControlWidth = panelIndexes.Width - SystemInformation.VerticalScrollBarWidth - 8 - labelX;

            Font fontNormal = new Font("Calibri", fontSize, FontStyle.Regular);
            Font fontBold = new Font(fontNormal, FontStyle.Bold);

            ControlDefinition ctrlDef = null;
            // Unless the option hides it, a numeric PAL control comes first, named "PAL" so
            // ResetIndexes and EraseIndexes can find it by key.
            if (!_optionHideFolderPAL)
            {
                ctrlDef = new ControlDefinition();

                ctrlDef.labelX = labelX;
                ctrlDef.labelY = labelY + 1;
                ctrlDef.labelName = "LAccessLevel";
                ctrlDef.labelText = Resource.IDS_IC_PAL;
                ctrlDef.labelTag = "FXPAL";
                ctrlDef.labelForeColor = Color.DeepSkyBlue;
                ctrlDef.labelFont = fontBold;
                labelY += layoutPanel.DefaultLabelHeight + 2;

                ctrlDef.inputType = ControlType.NumericUpDown;
                ctrlDef.inputMaxLength = 2;
                ctrlDef.inputX = labelX;
                ctrlDef.inputY = labelY;
                ctrlDef.inputName = "PAL";
                ctrlDef.inputTag = null;
                ctrlDef.inputFont = fontBold;

                // The PAL input stays enabled only when _activeApplication.HasRight grants the
                // right value 1024.
                const long rightEditAccessLevel = 1024;
                if (!_activeApplication.HasRight((ApplicationUserRights)rightEditAccessLevel))
                    ctrlDef.inputEnabled = false;

                layoutPanel.CreateControl(ctrlDef);
                labelY += incFieldY;
            }

            // One label and input per folder field; the input's Tag holds the field metadata that
            // ResetIndexes reads defaults from.
            foreach (IcmFieldMetadata field in _activeApplication.FolderFields)
            {
                ctrlDef = new ControlDefinition();

                ctrlDef.labelX = labelX;
                ctrlDef.labelY = labelY + 1;
                ctrlDef.labelName = "L" + field.ColumnName;
                ctrlDef.labelText = field.ColumnName;
                ctrlDef.labelTag = "FX";

                // Required fields get a bold OrangeRed label, all others a normal DarkSlateGray
                // one.
                if (field.IsRequired)
                {
                    ctrlDef.labelFont = fontBold;
                    ctrlDef.labelForeColor = Color.OrangeRed;
                }
                else
                {
                    ctrlDef.labelFont = fontNormal;
                    ctrlDef.labelForeColor = Color.DarkSlateGray;
                }
                labelY += layoutPanel.DefaultLabelHeight + 2;

                ctrlDef.inputX = labelX;
                ctrlDef.inputY = labelY;
                ctrlDef.inputName = field.ColumnName;
                ctrlDef.inputTag = field;
                ctrlDef.inputFont = fontBold;
                ctrlDef.inputMaxLength = 0;

                // Date fields use a date picker, and Char or String fields a combo box filled with
                // lookup values. All other types use a text box. Combo and text boxes are limited
                // to MaxLength + 2 characters, e.g. 12 for a 10-character field.
                if (field.FieldType == IcmFieldType.DateTime)
                {
                    ctrlDef.inputType = ControlType.DateTimePicker;
                }
                else if (field.FieldType == IcmFieldType.Char || field.FieldType == IcmFieldType.String)
                {
                    ctrlDef.inputType = ControlType.ComboBox;
                    ctrlDef.inputMaxLength = field.MaxLength + 2;
                    ctrlDef.inputExtra = field.LookupValues;
                }
                else
                {
                    ctrlDef.inputType = ControlType.TextBox;
                    ctrlDef.inputMaxLength = field.MaxLength + 2;
                }

                layoutPanel.CreateControl(ctrlDef);
                labelY += incFieldY;
            }
        }

        private void ResetIndexes()
        {
            // With no layout built there is nothing to reset.
            if (null == panelIndexes.Tag) return;

            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;
            layoutPanel.ClearErrors();
            layoutPanel.ResetControls();

            IcmFieldMetadata field;
            foreach (Control ctrl in layoutPanel.InputControls)
            {
                field = (IcmFieldMetadata)ctrl.Tag;
                if (!String.IsNullOrEmpty(field.DefaultValue))
                {
                    // Only defaults beginning with "/" are applied, with the slash stripped, so
                    // "/ABC" puts ABC in a text box or selects it in a combo box. A date picker is
                    // set to now and checked only for "/TODAY". Other defaults leave the control
                    // as ResetControls left it.
                    if (field.DefaultValue.IndexOf("/") == 0)
                    {
                        if (ctrl is ComboBox)
                        {
                            ((ComboBox)ctrl).SelectedItem = field.DefaultValue.Substring(1);
                        }
                        else if (ctrl is DateTimePicker)
                        {
                            ((DateTimePicker)ctrl).Value = DateTime.Now;
                            if (field.DefaultValue == "/TODAY")
                                ((DateTimePicker)ctrl).Checked = true;
                            else
                                ((DateTimePicker)ctrl).Checked = false;
                        }
                        else
                        {
                            ctrl.Text = field.DefaultValue.Substring(1);
                        }
                    }
                }
            }

            // PAL is set after the field loop from the index list's default folder PAL.
            if (null != _currIndexList)
                if (panelIndexes.Controls.ContainsKey("PAL"))
                    panelIndexes.Controls["PAL"].Text = _currIndexList.DefaultFolderPAL.ToString();
        }

        /// <summary>
        /// Restores PAL to the index list default, then clears errors and resets the inputs,
        /// skipping that step when no layout has been built.
        /// </summary>
        private void EraseIndexes()
        {
            if (null != _currIndexList)
                if (panelIndexes.Controls.ContainsKey("PAL"))
                    panelIndexes.Controls["PAL"].Text = _currIndexList.DefaultFolderPAL.ToString();

            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;
            if (layoutPanel != null)
            {
                layoutPanel.ClearErrors();
                layoutPanel.ResetControls();
            }
        }

        /// <summary>
        /// Positional fill: the nth value goes to the nth input control, so the list needs an entry
        /// for every input control, in the same order. An empty string leaves its control
        /// unchanged; dates are parsed with DateTime.Parse under the current culture and check the
        /// picker.
        /// </summary>
        private void PutIndexesFieldData(List<string> fieldValueList)
        {
            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;
            layoutPanel.ClearErrors();

            int ndx = 0;
            foreach (Control ctrl in layoutPanel.InputControls)
            {
                if (!String.IsNullOrEmpty(fieldValueList[ndx]))
                {
                    if (ctrl is ComboBox)
                        ((ComboBox)ctrl).SelectedItem = fieldValueList[ndx];
                    else if (ctrl is DateTimePicker)
                    {
                        ((DateTimePicker)ctrl).Value = DateTime.Parse(fieldValueList[ndx]);
                        ((DateTimePicker)ctrl).Checked = true;
                    }
                    else
                        ctrl.Text = fieldValueList[ndx];
                }
                ndx++;
            }
        }

        /// <summary>
        /// Name-keyed fill: each key is looked up with GetControl and keys without a control are
        /// skipped. An empty value unchecks a date picker and blanks a text box; for a combo box it
        /// becomes the SelectedItem.
        /// </summary>
        private void PutIndexesFieldData(Dictionary<string, string> dict)
        {
            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;
            layoutPanel.ClearErrors();

            Control ctrl;
            foreach (KeyValuePair<string, string> kvp in dict)
            {
                ctrl = layoutPanel.GetControl(kvp.Key);
                if (ctrl != null)
                {
                    if (ctrl is ComboBox)
                        ((ComboBox)ctrl).SelectedItem = kvp.Value;
                    else if (ctrl is DateTimePicker)
                    {
                        if (String.IsNullOrEmpty(kvp.Value))
                            ((DateTimePicker)ctrl).Checked = false;
                        else
                        {
                            ((DateTimePicker)ctrl).Value = DateTime.Parse(kvp.Value);
                            ((DateTimePicker)ctrl).Checked = true;
                        }
                    }
                    else
                        ctrl.Text = kvp.Value;
                }
            }
        }

        /***  Attributes  ***/

        private void ClearAttributesPanel()
        {
            // Disposing a control also removes it from the panel.
            while (panelAttributes.Controls.Count > 0)
                panelAttributes.Controls[0].Dispose();
            // Tag is cleared so ResetAttributes sees no layout.
            panelAttributes.Tag = null;
            // -1 matches no folder id, so the next PrepareAttributesPanel always rebuilds.
            _panelAXAssocSubfolder = -1;
        }

        private void EraseAttributes()
        {
            // Blanks each input by type without reading metadata: text boxes emptied, combo boxes
            // deselected, date pickers set to now and unchecked.
            foreach (Control c in panelAttributes.Controls)
            {
                if (c is TextBox)
                    ((TextBox)c).Text = String.Empty;
                else if (c is ComboBox)
                    ((ComboBox)c).SelectedIndex = -1;
                else if (c is DateTimePicker)
                {
                    ((DateTimePicker)c).Value = DateTime.Now;
                    ((DateTimePicker)c).Checked = false;
                }
            }
        }

        /// <summary>
        /// Applies attribute defaults after ResetControls; returns early when no layout exists.
        /// </summary>
        private void ResetAttributes()
        {
            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelAttributes.Tag;
            if (layoutPanel == null) return;

            layoutPanel.ClearErrors();
            layoutPanel.ResetControls();

            IcmFieldMetadata field;
            foreach (Control ctrl in layoutPanel.InputControls)
            {
                field = (IcmFieldMetadata)ctrl.Tag;

                if (!String.IsNullOrEmpty(field.DefaultValue))
                {
                    // Defaults starting with ':' or a space are skipped. Date pickers always end
                    // at now and unchecked, whatever the default says; combo and text boxes take
                    // the default as it stands.
                    if (field.DefaultValue[0] == ':' || field.DefaultValue[0] == ' ') continue;
                    if (ctrl is ComboBox)
                    {
                        ((ComboBox)ctrl).SelectedItem = field.DefaultValue;
                    }
                    else if (ctrl is DateTimePicker)
                    {
                        ((DateTimePicker)ctrl).Value = DateTime.Now;
                        ((DateTimePicker)ctrl).Checked = false;
                    }
                    else
                    {
                        ctrl.Text = field.DefaultValue;
                    }
                }
            }
        }

        /// <summary>
        /// Replays the values kept by the last ApplySaveAttributes into the current panel, carrying
        /// one subfolder's attributes to the next.
        /// </summary>
        private void CopyAttributes()
        {
            PutAttributesFieldData(_copyAttributesDict);
        }

        /// <summary>
        /// Keys are column names, which are also the input control names; entries without a
        /// matching control are skipped. A null value blanks a text box, while an empty or null
        /// date leaves the picker as it was.
        /// </summary>
        private void PutAttributesFieldData(Dictionary<string, AttributeEntity> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                Control ctrl;
                foreach (KeyValuePair<string, AttributeEntity> kvp in dict)
                {
                    if (panelAttributes.Controls.ContainsKey(kvp.Key))
                    {
                        ctrl = panelAttributes.Controls[kvp.Key];
                        if (ctrl is TextBox)
                        {
                            if (kvp.Value.inputValue == null) ((TextBox)ctrl).Text = String.Empty;
                            else ((TextBox)ctrl).Text = kvp.Value.inputValue;
                        }
                        else if (ctrl is ComboBox)
                        {
                            ((ComboBox)ctrl).SelectedItem = kvp.Value.inputValue;
                        }
                        else if (ctrl is DateTimePicker)
                        {
                            if (!String.IsNullOrEmpty(kvp.Value.inputValue))
                            {
                                ((DateTimePicker)ctrl).Value = DateTime.Parse(kvp.Value.inputValue);
                                ((DateTimePicker)ctrl).Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads every attribute field that has a control into a new dictionary keyed by column
        /// name and validates each value. Returns false, with focus on the first invalid control,
        /// when any value fails.
        /// </summary>
        private bool ApplySaveAttributes()
        {
            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelAttributes.Tag;
            layoutPanel.ClearErrors();

            Control errControl = null;

            Dictionary<string, AttributeEntity> attributeValueDict = new Dictionary<string, AttributeEntity>();
            Control ctrl;
            int recodeValue;

            foreach (IcmFieldMetadata field in _activeApplication.AttributeFields)
            {
                if (panelAttributes.Controls.ContainsKey(field.ColumnName))
                {
                    ctrl = panelAttributes.Controls[field.ColumnName];
                    // Empty control text yields an entity built without a value, which still goes
                    // through validation below.
                    if (String.IsNullOrEmpty(ctrl.Text))
                        attributeValueDict[field.ColumnName] = new AttributeEntity();
                    else if (ctrl is TextBox)
                        attributeValueDict[field.ColumnName] = new AttributeEntity(ctrl.Text);
                    else if (ctrl is ComboBox)
                        attributeValueDict[field.ColumnName] = new AttributeEntity(((ComboBox)ctrl).Text);
                    else if (ctrl is DateTimePicker)
                    {
                        // A checked picker stores its displayed text and an unchecked one an empty
                        // entity; both skip validation through the continue.
                        if (((DateTimePicker)ctrl).Checked)
                            attributeValueDict[field.ColumnName] = new AttributeEntity(((DateTimePicker)ctrl).Text);
                        else
                            attributeValueDict[field.ColumnName] = new AttributeEntity();
                        continue;
                    }

                    // recodeValue starts at -1 so an unchanged value can be told apart from a
                    // recode.
                    recodeValue = -1;
                    IcmFieldMetadata.ValidateFieldResult validateResult = field.ValidateAttributeField(attributeValueDict[field.ColumnName].inputValue, ref recodeValue);
                    if (validateResult == IcmFieldMetadata.ValidateFieldResult.Success ||
                        validateResult == IcmFieldMetadata.ValidateFieldResult.Recoded)
                    {
                        // A recode is stored on the entity; otherwise a date-type value is
                        // re-parsed under the current culture and rewritten in the sortable "s"
                        // pattern yyyy-MM-ddTHH:mm:ss.
                        if (recodeValue != -1)
                        {
                            attributeValueDict[field.ColumnName].recodeValue = recodeValue;
                        }
                        else
                            if (field.FieldType == IcmFieldType.DateTime)
                        {
                            if (!String.IsNullOrEmpty(attributeValueDict[field.ColumnName].inputValue))
                                attributeValueDict[field.ColumnName].inputValue = DateTime.Parse(attributeValueDict[field.ColumnName].inputValue, CultureInfo.CurrentCulture).ToString("s");
                        }
                    }
                    else
                    {
                        // Each failing field gets its localized message; only the first failing
                        // control is kept for focus.
                        layoutPanel.SetError(ctrl, LanguageLocalizer.LiteralizeValidateFieldResult(validateResult));
                        if (errControl == null) errControl = ctrl;
                    }
                }
            }

            // Stored before the error check, so Repeat and AddAttributes also see values that
            // failed validation.
            _copyAttributesDict = attributeValueDict;

            if (errControl != null)
            {
                errControl.Focus();
                return false;
            }
            return true;
        }

        /*** Regular Controls ***/

        private void treeViewSubfolders_DragOver(object sender, DragEventArgs e)
        {
            // Every drag over the tree is offered as a move; the drop handler decides whether it
            // takes effect.
            e.Effect = DragDropEffects.Move;
        }

        private void treeViewSubfolders_DragDrop(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates, converted to tree client space before
            // hit-testing.
            Point targetPoint = treeViewSubfolders.PointToClient(new Point(e.X, e.Y));

            TreeViewHitTestInfo testInfo = treeViewSubfolders.HitTest(targetPoint);
            if (testInfo != null && testInfo.Node != null)
            {
                // Drops are taken only on subfolder nodes (level 0) whose colour is not Red; a
                // drop on a page node reports no effect.
                if (testInfo.Node.Level > 0)
                    e.Effect = DragDropEffects.None;
                else if (testInfo.Node.ForeColor != Color.Red)
                {
                    // The target is selected first because MoveListPagesToSubfolder adds pages
                    // under the selected node.
                    treeViewSubfolders.SelectedNode = testInfo.Node;

                    // Lets pending window messages be processed before the move starts.
                    Application.DoEvents();
                    MoveListPagesToSubfolder(0);
                }
            }
        }

        /*** Attributes Panel Methods */

        private bool PrepareAttributesPanel()
        {
            // Rebuilds panelAttributes for the selected subfolder and returns true only when it
            // did. A page node, an unchanged folder or an unknown positive folder id returns false
            // and keeps the current panel.
            if (treeViewSubfolders.SelectedNode.Level != 0)
                return false;

            // The subfolder node's Name holds its folder id as a number.
            int folderId = Int32.Parse(treeViewSubfolders.SelectedNode.Name);
            if (_panelAXAssocSubfolder == folderId) return false; // no need to refresh attributes

            IcmSubfolderMetadata curSubfolder = null;
            // A positive id must name a known subfolder; zero or a negative id builds the full
            // attribute panel.
            if (folderId > 0)
            {
                if (_activeApplication.ContainsSubfolder(folderId))
                {
                    curSubfolder = _activeApplication.LookupSubfolder(folderId);
                }
                else
                    return false;
            }

            ClearAttributesPanel();
            _panelAXAssocSubfolder = folderId;

            if (curSubfolder != null)
            {
                // A subfolder with associated attributes shows only those, matched by display
                // name. Without them, all fields are shown only when the application has no
                // associated attributes; otherwise the panel stays empty.
                if (curSubfolder.AssocAttributes != null && curSubfolder.AssocAttributes.Count > 0)
                    FillAttributesPanel(8f, new List<string>(curSubfolder.AssocAttributes));

                else if (!_activeApplication.HasAssocAttributes)
                    FillAttributesPanel();
            }
            else
                FillAttributesPanel();

            return true;
        }

        /// <summary>
        /// Default 8-point font and no filter, so every eligible attribute field is shown.
        /// </summary>
        private void FillAttributesPanel()
        {
            FillAttributesPanel(8f, null);
        }

        private void FillAttributesPanel(float fontSize, List<string>includeList)
        {
            // Hides the Applied label and recomputes _hasRequiredPagesetIndexes, using the same
            // column layout as FillIndexesPanel.
            tsLblApplied.Visible = false;
            _hasRequiredPagesetIndexes = false;

            const int labelX = 6;
            int labelY = 6;
            const int incFieldY = 22;

            ControlLayoutPanel layoutPanel = new ControlLayoutPanel(panelAttributes);
            panelAttributes.Tag = layoutPanel;

            layoutPanel.DefaultControlWidth = panelAttributes.Width - SystemInformation.VerticalScrollBarWidth - 8 - labelX;

            Font fontNormal = new Font("Calibri", fontSize, FontStyle.Regular);
            Font fontBold = new Font(fontNormal, FontStyle.Bold);

            ControlDefinition ctrlDef;
            foreach (IcmFieldMetadata field in _activeApplication.AttributeFields)
            {
                // includeList is matched against DisplayName, while controls are named by
                // ColumnName.
                if (includeList != null && !includeList.Contains(field.DisplayName)) continue;

                // Required fields are always shown and set the flag; optional ones appear only
                // when IsAttributeIndex is set.
                if (field.IsRequired) _hasRequiredPagesetIndexes = true;
                else if (!field.IsAttributeIndex) continue;

                ctrlDef = new ControlDefinition();

                ctrlDef.labelX = labelX;
                ctrlDef.labelY = labelY + 1;
                ctrlDef.labelName = "L" + field.ColumnName;
                ctrlDef.labelText = field.DisplayName;
                ctrlDef.labelTag = "AX";

                if (field.IsRequired)
                {
                    ctrlDef.labelFont = fontBold;
                    ctrlDef.labelForeColor = Color.OrangeRed;
                }
                else
                {
                    ctrlDef.labelFont = fontNormal;
                    ctrlDef.labelForeColor = Color.DarkSlateGray;
                }
                labelY += layoutPanel.DefaultLabelHeight + 2;

                ctrlDef.inputX = labelX;
                ctrlDef.inputY = labelY;
                ctrlDef.inputName = field.ColumnName;
                ctrlDef.inputTag = field;
                ctrlDef.inputFont = fontBold;
                ctrlDef.inputMaxLength = 0;

                // Date fields get pickers, and Smartchar or Smartstring fields combo boxes with
                // lookup values. All others get text boxes, disabled when marked read-only. No
                // length limit is set here.
                switch (field.FieldType)
                {
                    case IcmFieldType.DateTime:
                        ctrlDef.inputType = ControlType.DateTimePicker;
                        break;
                    case IcmFieldType.Smartchar:
                        ctrlDef.inputType = ControlType.ComboBox;
                        ctrlDef.inputExtra = field.LookupValues;
                        break;
                    case IcmFieldType.Smartstring:
                        ctrlDef.inputType = ControlType.ComboBox;
                        ctrlDef.inputExtra = field.LookupValues;
                        break;
                    default:
                        ctrlDef.inputType = ControlType.TextBox;
                        if (field.IsAttributeIndexReadonly)
                            ctrlDef.inputEnabled = false;
                        break;
                }

                layoutPanel.CreateControl(ctrlDef);

                labelY += incFieldY;
            }
        }

        private bool AddAttributes()
        {
            tsLblApplied.Visible = false;
            // Returns false at once when nothing is selected in the tree.
            if (treeViewSubfolders.SelectedNode == null) return false;

            bool doApply = ApplySaveAttributes();

            // The host is the selected subfolder node, or the parent of a selected page node.
            TreeNode hostNode;
            if (treeViewSubfolders.SelectedNode.Level == 0)
                hostNode = treeViewSubfolders.SelectedNode;
            else
                hostNode = treeViewSubfolders.SelectedNode.Parent;

            // save current state of attributes fields
            ((SubfolderEntry)hostNode.Tag).AttributesDict = _copyAttributesDict;
            // Values go onto the SubfolderEntry and the node gets green feedback before the
            // validation result is checked, so invalid values are stored as well.
            TvSetNodeFeedback(hostNode, 0, Color.LightGreen);

            // Success shows the Applied label; failure shows an error box and returns false.
            if (doApply)
            {
                tsLblApplied.Visible = true;
                return true;
            }
            else
            {
                MessageBox.Show(IvueGX.LangResources.Resource.IDS_IC_APPLYATTRIBUTES_ERROR, IvueGX.LangResources.Resource.IDS_IC_APPLYATTRIBUTES, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
        #region Event Handlers

        #region Indexing Tab Strip

        /// <summary>
        /// Forwards to the button so the menu item and the button share one handler.
        /// </summary>
        private void tsItemClear_Click(object sender, EventArgs e)
        {
            buttonClear.PerformClick();
        }

        private void tsItemReset_Click(object sender, EventArgs e)
        {
            buttonReset.PerformClick();
        }

        #endregion
        #region Indexing and Attributes Button Panels
        private void buttonReset_Click(object sender, EventArgs e)
        {
            ResetIndexes();
        }

        /// <summary>
        /// Resets the commit caption and append target to 0, clears the folder indexes and clears
        /// the main form's search.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            buttonCommit.Text = Resource.IDS_IC_COMMIT;
            _appendFolderId = 0;
            EraseIndexes();
            FormMain.Instance.ClearSearch();
        }

        /// <summary>
        /// The four attribute toolbar buttons act only when the attributes panel holds controls.
        /// </summary>
        private void tsBtnApply_Click(object sender, EventArgs e)
        {
            if (panelAttributes.Controls.Count > 0)
                AddAttributes();
        }

        private void tsBtnRepeat_Click(object sender, EventArgs e)
        {
            if (panelAttributes.Controls.Count > 0)
                CopyAttributes();
        }

        private void tsBtnClear_Click(object sender, EventArgs e)
        {
            if (panelAttributes.Controls.Count > 0)
                EraseAttributes();
        }

        private void tsBtnReset_Click(object sender, EventArgs e)
        {
            if (panelAttributes.Controls.Count > 0)
                ResetAttributes();
        }

        #endregion

        #region Acquire Button

        /// <summary>
        /// A false result from DoAcquire is reported as no data found.
        /// </summary>
        private void buttonAcquire_Click(object sender, EventArgs e)
        {
            if (!DoAcquire())
                MessageBox.Show("No Data Found", "Remote Data Acquisition", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Resets the commit state as buttonClear does, then collects non-empty folder field values
        /// keyed by column name, leaving out the literal "*nc*".
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            buttonCommit.Text = Resource.IDS_IC_COMMIT;
            _appendFolderId = 0;

            Dictionary<string, string> folderValueDict = new Dictionary<string, string>();

            ControlLayoutPanel layoutPanel = (ControlLayoutPanel)panelIndexes.Tag;

            string fieldValue;
            foreach (IcmFieldMetadata field in _activeApplication.FolderFields)
            {
                fieldValue = layoutPanel.GetControlText(field.ColumnName);
                if (!String.IsNullOrEmpty(fieldValue))
                    if (fieldValue != "*nc*")
                        folderValueDict.Add(field.ColumnName, fieldValue);
            }
            // The search runs only when at least one value was collected.
            if (folderValueDict.Count > 0)
                FormMain.Instance.PerformFormSearchExchange(folderValueDict);
        }
        #endregion
        #endregion
    }
}
