/*
 * Runs the commit of an indexed document and shows its pages. On commit, it checks either the
 * folder index fields or the subfolder tree, creates or updates a folder on the server, sends one
 * index document container at a time, and then applies a post-commit action to the current
 * document before it opens the next document or checks out more. Pages are looked up in a
 * temp-directory cache or downloaded. They are shown in the image control, a native viewer, an
 * embedded WebBrowser, or the detached viewer form. Shared state links the steps: _fxDict holds
 * validated folder values, _commitFolderId holds the target folder, _treePageCount chooses between
 * the folder-only path and the document path, and the _displayFile* fields remember the last page
 * so it can be shown again when the viewer is attached or detached.
 */
using Garrador.Cloud.Client;
using Garrador.Cloud.WsCore;
using Garrador.Cloud.WsIndex;
using Garrador.XUI.Folder;
using IvueGX.LangResources;
using IvueGX.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IvueGX
{
  public partial class FormIndexingControl : UserControl
  {
    /// <summary>
    /// Clears page assignments from every top-level subfolder node. Child page nodes go through
    /// Clear rather than the loop, and an emptied node turns DarkSlateGray. The page count returns
    /// to zero, so UIUpdateState enables the application combo box again.
    /// </summary>
    private void ResetTree()
    {
      foreach (TreeNode tn in treeViewSubfolders.Nodes)
      {
        ((SubfolderEntry)tn.Tag).Reset();
        tn.BackColor = treeViewSubfolders.BackColor;

        if (tn.Nodes.Count > 0)
        {
          tn.Nodes.Clear();
          tn.ForeColor = Color.DarkSlateGray;
        }
      }

      _treePageCount = 0;

      treeViewSubfolders.SelectedNode = null;

      ClearAttributesPanel();
    }

    /// <summary>
    /// Returns early when there is no internal client and changes nothing. Otherwise it first
    /// disables every page-move button together with its toolstrip twin, then enables each one
    /// again from the current list and tree selection, so the two stay in step.
    /// </summary>
    private void UIUpdateState()
    {
      if (null == Shared.InternalClient)
          return;
      int level, siblingCount;

      buttonToAllPages.Enabled = tsItemAllPages.Enabled = false;
      buttonToSelPages.Enabled = tsItemSelectPages.Enabled = false;
      buttonFromAllPages.Enabled = tsItemUndoAllPages.Enabled = false;
      buttonFromSelPages.Enabled = tsItemUndoSelectPage.Enabled = false;
      buttonPageUp.Enabled = tsItemMoveUp.Enabled = false;
      buttonPageDown.Enabled = tsItemMoveDown.Enabled = false;           
      // Delete depends only on the page list selection, whatever is selected in the tree.
      buttonDeletePages.Enabled = tsItemDelete.Enabled = listViewPages.SelectedItems.Count > 0;   
      buttonSeparatePages.Enabled = false;
      // Separate is offered only for exactly one selected page that is not the first. An item at
      // index 0 leaves it disabled, and so does a selection of two items.
      if (listViewPages.SelectedItems.Count == 1)
        if (listViewPages.SelectedItems[0].Index > 0)
            buttonSeparatePages.Enabled = true;

      if (treeViewSubfolders.SelectedNode != null)
      {
        // A red node turns off every tree action below, and the buttons stay in the disabled state
        // set above.
        if (treeViewSubfolders.SelectedNode.ForeColor != Color.Red)
        {
          level = treeViewSubfolders.SelectedNode.Level;

          // Level 0 is a subfolder node and level 1 is a page under it. Pages can be added to a
          // subfolder only while the subfolder itself is selected, and a single page can be taken
          // back only while that page node is selected.
          tsItemAllPages.Enabled = buttonToAllPages.Enabled = level == 0 && listViewPages.Items.Count > 0;
          tsItemSelectPages.Enabled = buttonToSelPages.Enabled = level == 0 && listViewPages.SelectedItems.Count > 0;
          tsItemUndoAllPages.Enabled = buttonFromAllPages.Enabled = level == 0 && treeViewSubfolders.SelectedNode.Nodes.Count > 0;
          tsItemUndoSelectPage.Enabled = buttonFromSelPages.Enabled = level == 1;

          if (level == 1)
          {
            siblingCount = treeViewSubfolders.SelectedNode.Parent.Nodes.Count;
            // With 3 sibling pages, the node at index 2 can move up (2 > 0) but not down (2 < 2 is
            // false). The node at index 0 can only move down.
            tsItemMoveUp.Enabled = buttonPageUp.Enabled = treeViewSubfolders.SelectedNode.Index > 0;                                                      
            tsItemMoveDown.Enabled = buttonPageDown.Enabled = treeViewSubfolders.SelectedNode.Index < (siblingCount - 1);                                           
          }
        }
      }

      // The application can be changed only while no page sits in the tree and a document is open.
      comboBoxApps.Enabled = _treePageCount == 0 && _currDocument != null;
    }

    private void TvSetNodeFeedback(TreeNode tn, int imageIndex, Color clrBkgnd)
    {
      tn.BackColor = clrBkgnd;
    }   

    private void listViewPages_SelectedIndexChanged(object sender, EventArgs e)
    {
      UIUpdateState();
    }

    /// <summary>
    /// Only works when image display is on. A click on empty space finds no item and does nothing.
    /// The item's Tag holds the page id passed on for loading.
    /// </summary>
    private void listViewPages_MouseClick(object sender, MouseEventArgs e)
    {
      if (_enableImageDisplay)
      {
        ListViewItem lvi = listViewPages.GetItemAt(e.X, e.Y);
        if (null != lvi)
          LoadDisplayFile((int)lvi.Tag, Resource.IDS_PAGE);
      }
    }

    /// <summary>
    /// Selects the first listed page and shows it. An empty list leaves the viewer unchanged.
    /// </summary>
    private void DisplayPageFromList()
    {
      if (_enableImageDisplay)
      {
        if (listViewPages.Items.Count > 0)
        {
          ListViewItem lvi = listViewPages.Items[0];
          if (null != lvi)
          {
            lvi.Selected = true;
            LoadDisplayFile((int)lvi.Tag, Resource.IDS_PAGE);
          }
        }
      }
    }

    /// <summary>
    /// Shows a page from the local cache when possible, otherwise downloads it. Cache files are
    /// named from three ids, each padded to five digits, with any extension. For example, list 12,
    /// document 345 and page 7 give the pattern "000120034500007.*".
    /// </summary>
    private void LoadDisplayFile(int pageId, string subfolder)
    {
      string path = string.Empty;

      string dir = Path.GetTempPath() + _TEMPDIR;
      if (!Directory.Exists(dir))
          Directory.CreateDirectory(dir);
      string fileToFind = string.Format("{0:D5}{1:D5}{2:D5}.*",
        _currIndexList.Id, _currDocument.DocId, pageId);
      string[] filesFound = Directory.GetFiles(dir, fileToFind);
      // The cache is used only when exactly one file matches. No match, or several, leads to a
      // fresh download into the same _TEMPDIR folder.
      if (filesFound.Length == 1)
      {
          path = filesFound[0];
      }
      else
      {

          this.Cursor = Cursors.WaitCursor;

          try
          {
              path = CloudClient.IndexingService.DownloadFileFromServer(
                  _currIndexList.Id, _currDocument.DocId, pageId,
                  _TEMPDIR);
          }
          catch (Exception ex)
          {
              this.Cursor = Cursors.Default;
              // A download error is reported and the method returns without showing anything.
              ErrorHandling.ProcessException(ex);
              return;
          }
          finally
          {
              this.Cursor = Cursors.Default;
          }
          if (null == path)
          {
              MessageBox.Show(Resource.IDS_IC_LOADDOCUMENTFAILED, Resource.IDS_IC_LOADDOCUMENT,
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return;
          }
      }

      // The page id is used directly as the index into _currDocumentPageList.
      PageEntry pe = _currDocumentPageList[pageId];
      DisplayFile(path, pe, subfolder);

      // DisplayFile has just set _currPageEntry to this page unless it returned early. Recognition
      // controls are switched on only for the entry with Location 1 and PageID 1.
      if (_recognitionInstalled)
      {
        if (_currPageEntry != null && _currPageEntry.Location == 1 && _currPageEntry.PageID == 1)
        {
          UIUpdateRecog(true);
        }
        else
        {
          UIUpdateRecog(false);
        }
      }
    }

    private void buttonCommit_Click(object sender, EventArgs e)
    {
      CommitActiveDocument();
    }

    // 1. check that all required indexes have values
    // 2. add folder (or return if no pages)
    // 3. apply tree changes to document pages
    // 4. process document
     private bool CheckFolderIndexes()
     {
      // Clears _fxDict first so values from an earlier attempt are never sent. Errors on the panel
      // held in panelIndexes.Tag are also cleared, so only this run's errors show.
      _fxDict.Clear();

      // Holds the first failing control in FolderFields order. Every invalid field still gets its
      // own error mark, but focus goes to the first one.
      Control ctrlErr = null;

      ControlLayoutPanel pnl = (ControlLayoutPanel)panelIndexes.Tag;
      pnl.ClearErrors();

      foreach (IcmFieldMetadata ic in _activeApplication.FolderFields)
      {
        string s = pnl.GetControlText(ic.ColumnName);

        if (ic.FieldType == IcmFieldType.DateTime)
        {
          // Date fields, which the panel shows as date pickers (an unchecked one reads "*nc*"),
          // skip ValidateFolderField. An empty value or the "*nc*" marker is left out
          // of the dictionary, and any other text is parsed in the current culture and stored in
          // sortable "s" form, so 3/4/2021 in en-US becomes "2021-03-04T00:00:00". Text that does
          // not parse is marked as an invalid date like any other invalid field.
          DateTime dt;
          if (!string.IsNullOrEmpty(s) && s != "*nc*")
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
              _fxDict.Add(ic.ColumnName, dt.ToString("s"));
            else
            {
              Control ctrl = pnl.GetControl(ic.ColumnName);
              pnl.SetError(ctrl, LanguageLocalizer.LiteralizeValidateFieldResult(IcmFieldMetadata.ValidateFieldResult.InvalidDate));
              if (null == ctrlErr)
                ctrlErr = ctrl;
            }
        }
        else
        {
          // Non-date fields are validated as text, and their valid values are stored exactly as
          // typed.
          IcmFieldMetadata.ValidateFieldResult vfr = ic.ValidateFolderField(s);
          if (vfr == IcmFieldMetadata.ValidateFieldResult.Success)
          {
            // Dictionary.Add throws if two folder fields share a ColumnName.
            _fxDict.Add(ic.ColumnName, s);
          }
          else
          {
            Control ctrl = pnl.GetControl(ic.ColumnName);
            pnl.SetError(ctrl, LanguageLocalizer.LiteralizeValidateFieldResult(vfr));
            if (null == ctrlErr)
              ctrlErr = ctrl;
          }
        }
      }

      if (null != ctrlErr)
      {
        // After any error the dictionary is emptied, so WAddFolder can never send a partial set of
        // values.
        _fxDict.Clear();     

        ctrlErr.Focus();
                            
        MessageBox.Show(Resource.IDS_IC_INDEXERRORS, Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return false;
      }

      return true;
    }

   /// <summary>
   /// Adds to the caller's dictionary only the fields whose panel text differs from _fxDict, and
   /// returns true if at least one differs. The _fxDict indexer throws if any folder field is
   /// missing as a key.
   /// </summary>
   private bool HaveFolderIndexesChanged(Dictionary<string, string> dict)
   {
      ControlLayoutPanel pnl = (ControlLayoutPanel)panelIndexes.Tag;

      foreach (IcmFieldMetadata ic in _activeApplication.FolderFields)
      {
        string s = pnl.GetControlText(ic.ColumnName);
        // This compares against _fxDict, which SetAppend fills with the folder's values for every
        // folder field as the panel shows them. A changed date is sent as CheckFolderIndexes sends
        // it, in sortable "s" form, and an unchecked one ("*nc*") as empty; text that does not
        // parse goes as it is, for the server's field check to report.
        DateTime dt;
        if (s != _fxDict[ic.ColumnName])
          if (ic.FieldType != IcmFieldType.DateTime)
            dict.Add(ic.ColumnName, s);
          else
            dict.Add(ic.ColumnName, s == "*nc*" ? "" : DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt) ? dt.ToString("s") : s);
      }

      return dict.Count > 0;
    }

   // verify all required attributes are filled
   private bool CheckTree()
   {
    SubfolderEntry se;
    string s;
    
    foreach (TreeNode ftn in treeViewSubfolders.Nodes)
    {
     if (ftn.Nodes.Count == 0)
        continue;

      se = null;
      if (ftn.Tag is SubfolderEntry)
        se = (SubfolderEntry)ftn.Tag;
      else
        continue;

      if (_activeApplication.HasAttributes)
      {
       if (_hasRequiredPagesetIndexes)
        {
         // The subfolder fails if it carries no attributes at all.
         if (se == null || !se.ContainsAttributes)
          {
           MessageBox.Show(Resource.IDS_IC_MISSINGREQATTRIBUTES, Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
           treeViewSubfolders.SelectedNode = ftn;
           return false;
          }          

         foreach (IcmFieldMetadata ic in _activeApplication.AttributeFields)
         {
          if (ic.IsRequired)
          {
           s = "";
           // A required field with no entry in AttributesDict counts as empty, just like an empty
           // inputValue.
           if (se.AttributesDict.ContainsKey(ic.ColumnName))
           s = se.AttributesDict[ic.ColumnName].inputValue;

           if (string.IsNullOrEmpty(s))
            {
             MessageBox.Show(Resource.IDS_IC_MISSINGREQATTRIBUTES, Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              treeViewSubfolders.SelectedNode = ftn;
              return false;
            }
          }
         }
        }
      }
    }
      return true;
    }
    

    // add a folder in the database
    private bool WAddFolder()
    {
      int pal = 0;

      if (panelIndexes.Controls.ContainsKey("PAL"))
      {
        if (!int.TryParse(panelIndexes.Controls["PAL"].Text, out pal))
          pal = 0;
      }
      else
      {
        pal = _currIndexList.DefaultFolderPAL;
      }

      FolderUpdateRequest fur = new FolderUpdateRequest();
      fur.AppId = _activeApplication.ID;
      // FolderId 0 in the request stands for a new folder.
      fur.FolderId = 0;
      fur.AccessLevel = pal;

      List<FieldInput> lfi = new List<FieldInput>();

      foreach (KeyValuePair<string, string> kvp in _fxDict)
      {
        FieldInput fi = new FieldInput();
        fi.Name = kvp.Key;
        fi.Value = kvp.Value;
        lfi.Add(fi);
      }


      fur.FieldInputs = lfi.ToArray();

      this.Cursor = Cursors.WaitCursor;

      FolderUpdateResponse response = null;

      try
      {
        response = CloudClient.ApplicationService.ExecuteFolderUpdate(fur);
        // A null response returns false without any message.
        if (null == response)
            return false;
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

      // Each field error becomes one line, "Source - Message (Code)", and the folder is not used.
      if (response.FieldErrors != null && response.FieldErrors.Length > 0)
      {
        StringBuilder sb = new StringBuilder();
        foreach (FieldError fe in response.FieldErrors)
          sb.AppendFormat("{0} - {1} ({2})\n", fe.Source, fe.Message, fe.Code);

        MessageBox.Show(sb.ToString(), Resource.IDS_IC_ADDFOLDER_DATAERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
      else
      {
        // hit a duplicate condition
        if (response.ResultCode == 2)
        {
          // With pages in the tree, the user may append to the existing folder. When the append
          // prompt is disabled, the existing folder is used without asking. Without pages, the
          // request is dropped with an information message.
          if (_treePageCount > 0)
          {
            if (!_optionDisableAppendWindow)
            {
              DialogResult dlg = MessageBox.Show(
                string.Format(ResourceHelper.FixString(Resource.IDS_IC_FOLDEREXISTSASKAPPEND), response.DuplicateKeys),
                Resource.IDS_IC_COMMIT, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

              if (dlg == DialogResult.No) return false;
            }
          }
          else
          {
            MessageBox.Show(Resource.IDS_IC_REQUESTIGNORED, Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
          }

          if (response.FolderId == -1)
          {
            MessageBox.Show(Resource.IDS_IC_UNEXPECTEDERROR, Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }

        // Result codes 1 and 2 store the server's folder id as the commit target. Any other code
        // without field errors returns true and leaves _commitFolderId as it was.
        if (response.ResultCode == 1 || response.ResultCode == 2)
        {
          _commitFolderId = response.FolderId;
        }
      }

      return true;
    }

    /// <summary>
    /// Sends only the changed index fields of folder _commitFolderId. Field errors and result code
    /// 2 (duplicate keys) both return false after a message. Unlike WAddFolder, there is no choice
    /// to continue on a duplicate.
    /// </summary>
    private bool WModifyFolder(Dictionary<string, string> dict)
    {
      this.Cursor = Cursors.WaitCursor;

      FolderUpdateResponse fur = null;

      try
      {
          fur = CloudClient.ApplicationService.UpdateFolderIndexes(_activeApplication.ID, _commitFolderId, dict);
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

      if (fur.FieldErrors != null && fur.FieldErrors.Length > 0)
      {
        StringBuilder sb = new StringBuilder();
        foreach (FieldError fe in fur.FieldErrors)
          sb.AppendFormat("{0} - {1} ({2})\n", fe.Source, fe.Message, fe.Code);

        MessageBox.Show(sb.ToString(), Resource.IDS_IC_UPDATEERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
      else
      {
        if (fur.ResultCode == 2)
        {
          string s = string.Format(ResourceHelper.FixString(Resource.IDS_IC_DUPLICATEERROR), fur.DuplicateKeys);

          MessageBox.Show(s, Resource.IDS_IC_UPDATEERROR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Attributes are added first for applications that have attributes but no subfolders, and a
    /// failure there stops the commit. After that, _treePageCount selects the path. With zero pages
    /// only a folder is created. Otherwise the tree is checked, a folder is appended to or added,
    /// and the document containers are built and committed.
    /// </summary>
    private bool CommitActiveDocument()
    {  
      if (null == _activeApplication)
    	  return false;
      if (!_activeApplication.HasSubfolders)  
        if (_activeApplication.HasAttributes)  {
        	 if (!AddAttributes())
        	     return false;    
        }

      DialogResult dlgResult;

      // add/modify a folder
      if (_treePageCount == 0)
      {
        // A null Tag means no index panel has been built, so the method returns quietly.
        if (panelIndexes.Tag == null)
          return false;

        // Appending needs pages, so an append with an empty tree is refused.
        if (_appendFolderId != 0)
        {
          MessageBox.Show(ResourceHelper.FixString(Resource.IDS_IC_APPENDERRORNOPAGES), Resource.IDS_IC_COMMIT, 
            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        dlgResult = MessageBox.Show(ResourceHelper.FixString(Resource.IDS_IC_ASK_NOPAGESEMPTYFOLDER), Resource.IDS_IC_COMMIT, 
          MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (dlgResult == DialogResult.No)
          return false;

        if (!CheckFolderIndexes())
          return false;

        // This path ends with the folder alone: no containers are built and no post-commit action
        // runs.
        if (!WAddFolder())
          return false;
      }
      else // add a folder and add/ modify a document
      {
        if (!CheckTree())
          return false;

        if (_appendFolderId != 0)
        {
          dlgResult = MessageBox.Show(ResourceHelper.FixString(Resource.IDS_IC_ASK_EXISTINGFOLDERAPPEND), Resource.IDS_IC_COMMIT, 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

          if (dlgResult == DialogResult.No)
          {
            // Declining the append clears both folder ids, so the next commit creates a new
            // folder.
            _appendFolderId = 0;
            _commitFolderId = 0;
            return false;
          }

          // The append target becomes the commit target. Folder indexes are sent only if some
          // field differs from what was loaded.
          _commitFolderId = _appendFolderId;
          Dictionary<string, string> dict = new Dictionary<string, string>();
          if (HaveFolderIndexesChanged(dict))
            if (!WModifyFolder(dict))
              return false;
        }
        else
        {
          if (!CheckFolderIndexes())
            return false;

          if (!WAddFolder())
            return false;
        }                     

        // build the IndexDocuments
          IndexDocumentContainer[] idas = null;
          // By this point the folder add or update has already been sent. A build error shows a
          // message, and no container is committed.
          try
          {
              idas = BuildIndexDocumentContainers(_activeApplication.ID);
          }
          catch (Exception ex)
          {
              MessageBox.Show(ResourceHelper.FixString(Resource.IDS_IC_BUILDCONTAINERERROR) + ex.Message, 
                  Resource.IDS_IC_COMMIT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return false;
          }

        // modify the document
        return CommitIndexDocumentContainers(_commitFolderId, idas);
      }

      return true;
    }

    /// <summary>
    /// Gives each container the target folder id and commits them in order. An exception stops the
    /// loop, so containers already sent stay committed and the rest are not sent. The method then
    /// returns false.
    /// </summary>
    private bool CommitIndexDocumentContainers(int fid, IndexDocumentContainer[] containers)
    {
      this.Cursor = Cursors.WaitCursor;

      try
      {
        foreach (IndexDocumentContainer ida in containers)
        {
          ida.targetFolderId = fid;
          CloudClient.IndexingService.CommitIndexDocument(ida);
        }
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

      // determine what to do with _currDocument
      bool delete = false;
      bool unindexed = false;
      bool pages = false;

      // A fixed post-commit setting is applied directly. Otherwise a dialog asks, and it is told
      // whether unassigned pages remain in the list (1) or not (0).
      if (_postCommitAction == PostCommitActions.DeleteDocument) delete = true;
      else if (_postCommitAction == PostCommitActions.PreserveDocument) pages = true;
      else if (_postCommitAction == PostCommitActions.PreserveUnindexed) unindexed = true;
      else
      {
        using (FormIndexingPostCommit ci = new FormIndexingPostCommit())
        {
          ci._postCommitOption = (listViewPages.Items.Count > 0) ? 1 : 0;

          ci.ShowDialog();

          switch (ci._postCommitAction)
          {
            case (int)PostCommitActions.PreserveDocument: pages = true; break;
            case (int)PostCommitActions.PreserveUnindexed: unindexed = true; break;
            case (int)PostCommitActions.DeleteDocument: delete = true; break;
            // Any other dialog result leaves all three flags false, and the current document is
            // left as it is.
            default: break;
          }
        } // using
      }

      if (delete)
      {
        DeleteCurrentDocument();
      }
      else if (pages)
      {
        CloseCurrentDocument();
      }
      else if (unindexed)
      {
        // Removes only the committed pages. If none remain, the whole document is deleted;
        // otherwise it is closed.
        ResetPartialDocument();

        if (_currDocument.PageCount == 0)
          DeleteCurrentDocument();
        else
          CloseCurrentDocument();
      }

      // An empty grid triggers a new checkout from the same index list. Otherwise, unless the
      // document was deleted, row _selectedIndex is selected and opened again.
      if (dgvDocuments.Rows.Count == 0)
      {
        PerformCheckout(_currIndexList);
      }
      else if (!delete)
      {
        if (_selectedIndex >= 0 && dgvDocuments.Rows.Count > 0)
        {
          dgvDocuments.Rows[_selectedIndex].Selected = true;
          OpenDocument();
        }
      }

      return true;
    }

    /// <summary>
    /// Collects the page ids held in the Tags of every level-1 node and deletes them on the server.
    /// Only when the server returns true are the page count and the grid's third column reduced.
    /// For example, 10 pages with 4 in the tree leave 6. Errors are reported and the count stays
    /// unchanged.
    /// </summary>
    private void ResetPartialDocument()
    {
      List<int> pageIds = new List<int>();

      foreach (TreeNode tnf in treeViewSubfolders.Nodes)
        if (tnf.Nodes.Count > 0)
        {
          foreach (TreeNode tnd in tnf.Nodes)
            pageIds.Add((int)tnd.Tag);
        }

      this.Cursor = Cursors.WaitCursor;

      try
      {
        if (CloudClient.IndexingService.DeleteIndexListDocumentPages(_currIndexList.Id, _currDocument.DocId, pageIds.ToArray()))
        {
          _currDocument.PageCount -= pageIds.Count;
          dgvDocuments.Rows[_selectedIndex].Cells[2].Value = _currDocument.PageCount.ToString(); 
        }
      }
      catch (Exception ex)
      {
        this.Cursor = Cursors.Default;
        ErrorHandling.ProcessException(ex);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// The document is removed locally only after the server confirms the delete. On failure or an
    /// exception it stays in the grid.
    /// </summary>
    private void DeleteCurrentDocument()
    {
      this.Cursor = Cursors.WaitCursor;

      try
      {
        if (CloudClient.IndexingService.DeleteDocument(_currIndexList.Id, _currDocument.DocId))
          RemoveCurrentDocument();
      }
      catch (Exception ex)
      {
        this.Cursor = Cursors.Default;
        ErrorHandling.ProcessException(ex);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }    

    private void KillProcesses()
    {       
    }

    private void tssbPageViewerFullScreen_Click(object sender, EventArgs e)
    {
        
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
      return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// Routes the menu item through the button so the same commit handler runs.
    /// </summary>
    private void tsItemCommit_Click(object sender, EventArgs e)
    {
      buttonCommit.PerformClick();
    }

    private void tsItemAcquire_Click(object sender, EventArgs e)
    {
      buttonAcquire.PerformClick();
    }

    /// <summary>
    /// The detach handler toggles, so this call reattaches only when the viewer is currently
    /// detached. The check state is then cleared to match.
    /// </summary>
    internal void AttachViewer()
    {
      tsbDetachViewer_Click(tsbDetachViewer, null);

      tsbDetachViewer.CheckState = CheckState.Unchecked;
    }

    /// <summary>
    /// The first branch attaches the viewer. It saves the form's position and size, hides the form,
    /// brings back the local image UI and shows the last page in it. The second branch detaches,
    /// reversing these steps so the page shows only in the form.
    /// </summary>
    private void tsbDetachViewer_Click(object sender, EventArgs e)
    {
      if (_isViewerDetached)
      {
        UserIndexingSettings.Current.IndexingDetachedViewerLocation = _frmPageViewer.Location;
        UserIndexingSettings.Current.IndexingDetachedViewerSize = _frmPageViewer.Size;
        UserIndexingSettings.Current.Save();
        _frmPageViewer.Hide();
        _isViewerDetached = false;
        toolStripImage.Show();
        toolStripImageTemplates.Show();
        imageControlIndexing.Show();
        DisplayFile(_displayFilePath, _displayFilePageEntry, _displayFileSubfolder);

        tsbDetachViewer.Text = Resource.IDS_IC_DETACHVIEWER;
      }
      else
      {
        if (!UserIndexingSettings.Current.IndexingDetachedViewerLocation.IsEmpty)
        {
            // A saved position is used only when both coordinates are positive. For example, (-8,
            // 100) places the form at (0, 0).
            if (UserIndexingSettings.Current.IndexingDetachedViewerLocation.X > 0  &&  UserIndexingSettings.Current.IndexingDetachedViewerLocation.Y > 0)
                _frmPageViewer.Location = UserIndexingSettings.Current.IndexingDetachedViewerLocation;
            else
                _frmPageViewer.Location = new Point(0, 0);
        }

        if (!UserIndexingSettings.Current.IndexingDetachedViewerSize.IsEmpty)
        {
            _frmPageViewer.Size = UserIndexingSettings.Current.IndexingDetachedViewerSize;
        }
        toolStripImage.Hide();
        toolStripImageTemplates.Hide();
        CloseWebBrowser();
        // The local image and browser are released before the form takes over, so the page is not
        // held open twice.
        imageControlIndexing.FreeImage();
        imageControlIndexing.Hide();

        _frmPageViewer._parentControl = this;
        _frmPageViewer._activeApplication = _activeApplication;
        _frmPageViewer.TopMost = UserIndexingSettings.Current.IndexingDetachedViewerOnTop;
        _frmPageViewer.Show();
        _isViewerDetached = true;
        _frmPageViewer.DisplayFile(_displayFilePath, _displayFilePageEntry, _displayFileSubfolder);

        tsbDetachViewer.Text = Resource.IDS_IC_ATTACHVIEWER;
      }
    }

    /// <summary>
    /// Records the path, entry and subfolder so the page can be shown again after an attach or
    /// detach. A detached viewer just receives them. An empty path or no open document changes
    /// nothing.
    /// </summary>
    public void DisplayFile(string path, PageEntry pe, string subfolder)
    {
      if (string.IsNullOrEmpty(path) || _currDocument == null)
        return;

      _displayFilePath = path;
      _displayFilePageEntry = pe;
      _displayFileSubfolder = subfolder;

      if (_isViewerDetached)
      {
        _frmPageViewer.DisplayFile(_displayFilePath, _displayFilePageEntry, _displayFileSubfolder);
        _currPageEntry = pe;

        return;
      }

      // _loading stays true until the end of the method, while the previous image, browser and
      // extents control are cleared.
      _loading = true;
      imageControlIndexing.FreeImage();
      CloseWebBrowser();
      CloseEditExtentsControl();
      string format = Path.GetExtension(path).ToLower();


    // The label shows the page id, the lowercase extension and the subfolder, for example "3.tif"
    // followed by the subfolder text.
    tsLabel.Text = string.Format("{0}{1} {2}", pe.PageID, format, subfolder);

      _filePath = path;
       

      if (format.Equals(".tif") || format.Equals(".tiff")
        || format.Equals(".jpg") || format.Equals(".jpeg"))
      {
        // The zoom is read before loading and applied again afterwards only when it is nonzero.
        // Rotation is applied only when it differs from the angle the page needs.
        float x = imageControlIndexing.SaveZoomFactorX;
        float y = imageControlIndexing.SaveZoomFactorY;

        imageControlIndexing.LoadImage(path, 0);

        if (imageControlIndexing.RotatationAngle != pe.ApplyRotationAngle)
          imageControlIndexing.Rotate(pe.ApplyRotationAngle);

        if (x != 0)
        {
          imageControlIndexing.ZoomIn(x, y);
        }
      }
      else
      {
        // PDFs in a 64-bit process get -1, which always opens the native viewer. In a 32-bit
        // process they go to the embedded browser unless auto-open is set, as every other
        // non-image file does.
        int pdfOption = 0;
        if (Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
        { 
          if (System.Environment.Is64BitProcess)
            pdfOption = -1; 
          else
           pdfOption = 1;
               
        }
          if (UserIndexingSettings.Current.IndexingAutoOpenVFs || pdfOption == -1)
        {
          InvokeNativeFileViewer();
        }
        else
        {
            Console.WriteLine(">>>>"+path);
          OpenWebBrowser(path);
        }
      }

      // Green marks a page that has extents.
      if (pe.ContainsExtents)
        tsImageExtents.ForeColor = Color.Green;
      else
        tsImageExtents.ForeColor = SystemColors.ControlText;

      _currPageEntry = pe;

    

      imageControlIndexing.DisableEditAnnotations(false);
      // The redaction flag is stored in the Tag for TurnOnOffRedactor to read. With zone banding
      // active, OCR runs again on each newly shown page.
      tssbRedact.Tag = _currPageEntry.ContainsRedactions;
      TurnOnOffRedactor();

      if (_isZoneBanding)
      {
        tsImageOCR.PerformClick();
      }

      _loading = false;
    }

    private bool IsWebBrowserOpened()
    {
      return Controls.ContainsKey(_WEBBROWSER_CTRLNAME);
    }

    /// <summary>
    /// Disposes and removes the browser when one is present. The image control is shown again in
    /// every case.
    /// </summary>
    private void CloseWebBrowser()
    {
      if (Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
      {
        WebBrowser wb = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
        wb.Dispose();
        Controls.RemoveByKey(_WEBBROWSER_CTRLNAME);
      }

      imageControlIndexing.Show();
    }

    /// <summary>
    /// The name lets IsWebBrowserOpened, CloseWebBrowser and CloseEditExtentsControl find the
    /// browser. It takes the image control's bounds and is anchored on all sides, so it resizes
    /// with the control.
    /// </summary>
    private void OpenWebBrowser(string path)
    {
      WebBrowser wb = new WebBrowser();
      wb.Name = _WEBBROWSER_CTRLNAME;
      wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
      Controls.Add(wb);
      wb.Location = new Point(imageControlIndexing.Location.X, imageControlIndexing.Location.Y);
      wb.Size = new Size(imageControlIndexing.Size.Width, imageControlIndexing.Size.Height);
      wb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      imageControlIndexing.Hide();
      wb.Visible = true;
      wb.Show();
      wb.Navigate(path);
    }

    private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      WebBrowser wb = (WebBrowser)sender;
      // When the browser loads its "Navigation Canceled" page, it is sent to a blank page instead.
      if (wb.DocumentText.Contains("<title>Navigation Canceled</title>"))
        wb.Navigate("about:blank");
    }

    /// <summary>
    /// Removes the extents control when present and grows whichever viewer is in use upward by that
    /// control's height. For example, a viewer at Y 120 and height 400, with an 80-high extents
    /// control, moves to Y 40 and height 480.
    /// </summary>
    private void CloseEditExtentsControl()
    {
      if (!this.Controls.ContainsKey(_EXTENTS_CTRLNAME))
        return;

      // determine y-coordinate and height of imageControlIndexing/WebBrowser
      int ctrlHeight = this.Controls[_EXTENTS_CTRLNAME].Height;
      this.Controls[_EXTENTS_CTRLNAME].Dispose();
      this.Controls.RemoveByKey(_EXTENTS_CTRLNAME);

      if (Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
      {
        WebBrowser wb = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
        wb.Location = new Point(wb.Location.X, wb.Location.Y - ctrlHeight);
        wb.Size = new Size(wb.Size.Width, wb.Size.Height + ctrlHeight);
      }
      else
      {
        imageControlIndexing.Location = new Point(imageControlIndexing.Location.X, imageControlIndexing.Location.Y - ctrlHeight);
        imageControlIndexing.Size = new Size(imageControlIndexing.Size.Width, imageControlIndexing.Size.Height + ctrlHeight);
      }
    }   

  }
}
