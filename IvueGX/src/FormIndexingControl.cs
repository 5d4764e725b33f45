/*
 * A Windows Forms user control for indexing documents checked out from a server index list. The
 * user picks a list in a dialog, PerformCheckout fetches a capped number of documents into the
 * grid, with each row's Tag holding its IndexDocument, and selects the list's application in the
 * combo. OpenDocument makes a selected row current, rebuilds the page list, fills index values
 * from the document's MetaInfo when present, and then shows the first page or moves pages to a
 * subfolder. CloseIndexList checks the list back in and clears list, document, grid, tree and
 * recognition state. Options are read from UserIndexingSettings in PostLoadInit and again after
 * the options dialog, and an Application.Idle handler keeps button states in step with the current
 * state.
 */
namespace IvueGX
{
  using System;
  using System.IO;
  using System.IO.Compression;
  using System.Xml.Serialization;
  using System.Xml.Schema;
  using System.Xml.Xsl;
  using System.Xml.XPath;
  using System.Runtime.Remoting;
  using Microsoft.Win32;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Garrador.UI.ImageViewer;
  using Garrador.Cloud.Client;
  using Garrador.Cloud.WsAuthentication;
  using Garrador.Cloud.WsIndex;
  using Microsoft.VisualBasic;

  public partial class FormIndexingControl : UserControl
  {
    /// <summary>
    /// True from the moment OpenDocument sets _currDocument until CloseIndexList sets it back to
    /// null.
    /// </summary>
    public bool HasDocument { get { return (_currDocument != null); } }

    private const string _WEBBROWSER_CTRLNAME = "WebBrowser";
    private const string _EXTENTS_CTRLNAME = "UCIndexingExtents";
    private const string _TEMPDIR = "GXITEMP";

    private RDAClient _rda = new RDAClient ();

    private IndexList _currIndexList = null;
    private List <IndexDocument> _currIndexDocuments = new List <IndexDocument> ();
    private IndexDocument _currDocument = null;
    /// <summary>
    /// Keyed by 1-based page number and rebuilt by FillPageList on every document open; SortedList
    /// keeps the entries ordered by page number.
    /// </summary>
    private SortedList <int, PageEntry > _currDocumentPageList = new SortedList <int, PageEntry> ();

    private bool _applicationChanging = false;
    private const int _ALLOWPALOVERRIDE = 1;
    private bool _optionHideFolderPAL = false;
    private bool _optionAutoAcquire = false;
    private bool _optionAutoExchange = false;
    private bool _optionRetainIndexes = false;
    private bool _optionDisableAppendWindow = false;
    private bool _optionAutoMovePages = false;
    private PostCommitActions _postCommitAction = PostCommitActions.Prompt;
    /// <summary>
    /// Requested document count for a checkout, taken from the list dialog and lowered in
    /// PerformCheckout to the list's own maximum when that maximum is positive.
    /// </summary>
    private int _maxAlloc = 0;
    private string _listXmlFilter = string.Empty;
    private int _treePageCount = 0;          // keeping track of pages in tree outside of document - used as a quick local check before checkin
    private bool _enableImageDisplay = true;
    private bool _recognitionInstalled = false;
    private Dictionary <string, AttributeEntity> _copyAttributesDict = new Dictionary <string, AttributeEntity> ();

    private IcmApplicationMetadata _activeApplication;
    private int _panelAXAssocSubfolder = -1; // -1 is none, any other number is a subfolder id (in access groups subfolder becomes aa autoexchange)
    private bool _hasRequiredPagesetIndexes = false;
    private bool _axRestrictedView = false;
    /// <summary>
    /// Grid row index of the open document; PerformCheckout sets it to -1 and OpenDocument sets it
    /// to the selected row.
    /// </summary>
    private int _selectedIndex;
    private int _commitFolderId = 0;
    private bool _nodeChangeOperation;
    private bool _append = false;
    private int _appendFolderId;
    private Dictionary <string, string> _fxDict = new Dictionary <string, string> ();

    private Rectangle dragBoxFromMouseDown;
    private Point screenOffset;
    private Point _ptImageControl;
    private PageEntry _currPageEntry;
    private bool _loading;
    private string _filePath;
    private string _displayFilePath;
    private PageEntry _displayFilePageEntry;
    private string _displayFileSubfolder;

    private bool _isViewerDetached = false;
    private FormIndexingPageViewer _frmPageViewer = new FormIndexingPageViewer ();

    private List <Process> _nativeProcessList = new List <Process> ();

    //
    // recognition
    //
    private int _currRecogPageNum = 0;
    private string _zoneField = string.Empty;
    private bool _isZoneBanding = false;
    private List <RecogZone> _recogZoneList = new List <RecogZone> ();
    private bool _autoRecog = false;
    private List <OCRWordInfo> _ocrWordInfoList = new List <OCRWordInfo> ();

    private bool _isClickIndexHighlighted = false;
    private string _hlClickIndexWord = string.Empty;
    private FormHighlightTrack _frmHighlightTrack = null;

    private PageRecognitionCharInfo[] _pageRecogDataArr;
    private RecogTemplate _currAutoRecogTemplate;
    private RectangleF _rectClickIndexHighlighted;
    private System.ComponentModel.IContainer components = null;


    public FormIndexingControl ()
    {
      // Each of the four tool strips gets its own renderer instance of the same custom type.
      InitializeComponent ();
      toolStripMain.RenderMode = ToolStripRenderMode.Professional;
      toolStripMain.Renderer = new CustomToolStripRendererMainIndex ();
      toolStripImage.RenderMode = ToolStripRenderMode.Professional;
      toolStripImage.Renderer = new CustomToolStripRendererMainIndex ();
      toolStripImageTemplates.RenderMode = ToolStripRenderMode.Professional;
      toolStripImageTemplates.Renderer = new CustomToolStripRendererMainIndex ();
      tsAttributes.RenderMode = ToolStripRenderMode.Professional;
      tsAttributes.Renderer = new CustomToolStripRendererMainIndex ();
    }  // public FormIndexingControl ()

    public bool DisplayLogo
    {
      get { return imageControlIndexing.DisplayLogo; }
      set { imageControlIndexing.DisplayLogo = value; }
    }

    // called from resource task popup to bring the main form to the front
    internal void InternalActivate ()
    {
      try
      {
        // Walks up the parent chain to the control named FormMain; if there is none, c becomes
        // null, c.Name throws, and the empty catch turns the call into a no-op.
        Control c = this.Parent;
        while (c.Name != "FormMain")
          c = c.Parent;
        c.BringToFront ();
        // Pumps pending window messages before returning to the caller.
        Application.DoEvents ();
      }
      catch { ; }
    }

    private void FormIndexing_Load(object sender, EventArgs e)
    {
      _ptImageControl = imageControlIndexing.Location;
      // Stores the image control's designer position so code elsewhere can restore it.
      imageControlIndexing.OnZoneChange += new ImageControl.ZoneChangeHandler (imageControlIndexing_OnZoneChange);
      tssbRedact.Tag = false;
    } // FormIndexing_Load  

    protected override bool ProcessCmdKey (ref Message msg, Keys keyData)
    {
      // Enter pressed anywhere inside the control clicks the search button, and returning true
      // stops further handling of the key; every other key goes to the base class.
      if (keyData == Keys.Enter)
        // we didn't trap this from child controls due to there being no on Leave/OnFocus - so add here
      {
        buttonSearch.PerformClick ();
        return true;
      }
      return base.ProcessCmdKey (ref msg, keyData);
    } // ProcessCmdKey

    internal void PostLoadInit ()
    {
      // The assignment inside the condition saves the service's answer in _recognitionInstalled.
      // When it is false the templates strip is hidden, and the image control is moved up to just
      // below where the strip was and made taller by the strip's height, so it fills the freed
      // space.
      if (!(_recognitionInstalled = Garrador.Cloud.Client.CloudClient.IndexingService.GetService ().IsRecognitionInstalled ()))
      {
        toolStripImageTemplates.Visible = false;
        imageControlIndexing.Location = new Point (imageControlIndexing.Location.X, toolStripImageTemplates.Top + 3);
        imageControlIndexing.Size = new Size (imageControlIndexing.Width, imageControlIndexing.Height + toolStripImageTemplates.Height);
      }
      // From here on OnIdle runs whenever the message queue empties.
      Application.Idle += new EventHandler (OnIdle);
      tsbReleaseTaskList.Enabled = false;
      UIUpdateState ();
      Location = new Point (8, 8);

      // fill applications combo
      comboBoxApps.Items.Clear ();
      // Only applications the user has Read rights on are listed, and each item's Id is the
      // dictionary key that PerformCheckout and OpenDocument later match against the list's
      // AppRefId.
      foreach (KeyValuePair <int, IcmApplicationMetadata> kv in Shared.ApplicationDict)
      {
        // skip apps without read rights - can't select
        if (!kv.Value.HasRight (ApplicationUserRights.Read))
          continue;
        ListItemEx item = new ListItemEx ();
        item.Id = kv.Key;
        item.Value = kv.Value.Name;
        comboBoxApps.Items.Add (item);
      }

      // Settings must be loaded before Current is read; the values are copied into fields so later
      // code does not query the settings again.
      UserIndexingSettings.Load ();
      _optionHideFolderPAL = UserIndexingSettings.Current.IndexingHideFolderPAL;
      _optionAutoAcquire = UserIndexingSettings.Current.IndexingAutoAcquire;
      _optionAutoExchange = UserIndexingSettings.Current.IndexingAutoExchange;
      _optionRetainIndexes = UserIndexingSettings.Current.IndexingRetainIndexes;
      _optionDisableAppendWindow = UserIndexingSettings.Current.IndexingDisableAppendWindow;
      _optionAutoMovePages = UserIndexingSettings.Current.IndexingMovePagesToDocument;
      _postCommitAction = (PostCommitActions) UserIndexingSettings.Current.IndexingPostCommitAction;

      buttonAcquire.Enabled = false;
      _rda.Initialize ();

      // A failed localization disables the templates strip instead of hiding it.
      if (!RecogTemplateStore.Localize ())
      {
        // could be problem with access and we don't want display of templates
        toolStripImageTemplates.Enabled = false;
      }
      UIUpdateRecog (false);

      // size form based on possibly changed size
      toolStripMain.Location = new Point (3, 1);
      // Each strip stretches to 8 pixels short of the control's right edge. Right is in parent
      // coordinates, and the control was just placed at X = 8. Example: width 1000 gives Right =
      // 1008, so toolStripMain at X = 3 becomes 1008 - 3 - 8 = 997 wide.
      toolStripMain.Size = new Size (Right - toolStripMain.Location.X - 8, toolStripMain.Size.Height);
      toolStripImage.Size = new Size (Right - toolStripImage.Location.X - 8, toolStripImage.Size.Height);
      toolStripImageTemplates.Size = new Size (Right - toolStripImageTemplates.Location.X - 8, toolStripImageTemplates.Size.Height);
      // The lower controls are extended downward the same way, to 8 pixels above Bottom.
      listViewPages.Size = new Size (listViewPages.Size.Width, Bottom - listViewPages.Location.Y - 8);
      treeViewSubfolders.Size = new Size (treeViewSubfolders.Size.Width, Bottom - treeViewSubfolders.Location.Y - 8);
      panelAttributes.Size = new Size (panelAttributes.Size.Width, Bottom - panelAttributes.Location.Y - 8);
      panelIndexes.Size = new Size (panelIndexes.Size.Width, Bottom - panelIndexes.Location.Y - 8);
      imageControlIndexing.Size = new Size (Right - imageControlIndexing.Location.X - 8, Bottom - imageControlIndexing.Location.Y - 8);
    } // PostLoadInit

    private void OnIdle (object sender, EventArgs e)
    {
      // Search needs an active application; the attribute and clear/reset tools depend on whether
      // the panels' Tag values are set.
      buttonSearch.Enabled = (_activeApplication != null);
      tsAttributes.Enabled = (panelAttributes.Tag != null);
      tsItemClear.Enabled = buttonClear.Enabled = tsItemReset.Enabled = buttonReset.Enabled = (panelIndexes.Tag != null);

      UIManageNavButtons ();

      bool haveImages = (imageControlIndexing.CurrImage != null);

      // While the web browser view is open, every image tool is disabled except the extents
      // button; otherwise each image tool follows whether an image is loaded.
      if (IsWebBrowserOpened ())
      {
        tsImageRefresh.Enabled = false;
        tsImageZoomIn.Enabled = false;
        tsImageZoomOut.Enabled = false;
        tsImageRotateLeft.Enabled = false;
        tsImageFlip.Enabled = false;
        tsImageRotateRight.Enabled = false;
        tsImageSave.Enabled = false;
        tssbRedact.Enabled = false;
        tsImageExtents.Enabled = true; // show annotations control
      }
      else
      {
        tsImageRefresh.Enabled = haveImages;
        tsImageZoomIn.Enabled = haveImages;
        tsImageZoomOut.Enabled = haveImages;
        tsImageRotateLeft.Enabled = haveImages;
        tsImageFlip.Enabled = haveImages;
        tsImageRotateRight.Enabled = haveImages;
        tsImageSave.Enabled = haveImages;
        tssbRedact.Enabled = haveImages;
        tsImageExtents.Enabled = haveImages; // show annotations control
      }
      // if the listview has embed files, text format, then we can make that the viewing window - not just document types
      bool haveEmbeds = false;
      if (_currPageEntry != null)
        if (_currPageEntry.NonImage)
          haveEmbeds = true;

      // The status label is cleared only when there is neither a loaded image nor a current
      // non-image page entry.
      if (!haveImages && !haveEmbeds)
        tsLabel.Text = string.Empty;
    } // OnIdle

    protected override void OnPaintBackground (PaintEventArgs e)
    {
      base.OnPaintBackground (e);
    } // OnPaintBackground 

    private void InternalTraceDump (IndexDocumentContainer [] idc)
    {
      // File.Delete does not throw for a missing file, and FileMode.Create would overwrite an
      // existing one anyway; the whole array is serialized as one XML document.
      System.IO.File.Delete ("c:\\GXIDUMP.XML");
      XmlSerializer xs = new XmlSerializer (typeof (IndexDocumentContainer []));
      FileStream fs = new FileStream ("c:\\GXIDUMP.XML", FileMode.Create);
      xs.Serialize (fs, idc);
      fs.Close ();
    } // InternalTraceDump

    private void tsbOptions_Click (object sender, EventArgs e)
    {
      using (FormIndexingOptions frm = new FormIndexingOptions ())
      {
        DialogResult dr = frm.ShowDialog ();
        // Only OK re-reads the settings into the option fields. The index panel is rebuilt only
        // when the hide-folder flag actually changed and an application is active.
        if (DialogResult.OK == dr)
        {
          _optionAutoAcquire = UserIndexingSettings.Current.IndexingAutoAcquire;
          _optionAutoExchange = UserIndexingSettings.Current.IndexingAutoExchange;
          _optionRetainIndexes = UserIndexingSettings.Current.IndexingRetainIndexes;
          _optionDisableAppendWindow = UserIndexingSettings.Current.IndexingDisableAppendWindow;
          _optionAutoMovePages = UserIndexingSettings.Current.IndexingMovePagesToDocument;
          _postCommitAction = (PostCommitActions)UserIndexingSettings.Current.IndexingPostCommitAction;
          if (_optionHideFolderPAL != UserIndexingSettings.Current.IndexingHideFolderPAL)
          {
            _optionHideFolderPAL = UserIndexingSettings.Current.IndexingHideFolderPAL;
            if (_activeApplication != null)
            {
              ClearIndexesPanel ();
              FillIndexesPanel ();
            }
          }
        }
      }
    } // tsbOptions_Click 

    private void tsbTaskLists_Click (object sender, EventArgs e)
    {
      UserSelectIndexList ();
    } // tsbTaskLists_Click 

    private void tsbReleaseTaskList_Click (object sender, EventArgs e)
    {
      ReleaseTaskList ();
    } // tsbReleaseTaskList_Click

    internal void ReleaseTaskList ()
    {
      // CloseIndexList returns -1 only when the user declines; any other result resets the toolbar
      // buttons and the recognition state.
      if (-1 != CloseIndexList ())
      {
        tsbTaskLists.Enabled = true;
        tsbReleaseTaskList.Enabled = false;
        tsbReleaseTaskList.Text = IvueGX.LangResources.Resource.IDS_IC_CHECKIN;
        _pageRecogDataArr = null;
        _currRecogPageNum = 0;
        UIUpdateRecog (false);
      }
    } // ReleaseTaskList

    private void UserSelectIndexList ()
    {
      // pull list of index lists and allow user to select one
      IndexList indexList = null;
      // On cancel, or when not exactly one list is selected, indexList stays null and
      // InternalPerformCheckout does nothing, but the filter has already been cleared.
      _listXmlFilter = string.Empty; // hold onto last one until cleared or replaced
      using (FormIndexingDocLists frm = new FormIndexingDocLists ())
      {
        DialogResult dr = frm.ShowDialog ();
        if (DialogResult.OK == dr)
        {
          _listXmlFilter = frm._xmlFilter;
          _maxAlloc = frm._maxAlloc;
          if (1 == frm.listViewDocLists.SelectedItems.Count)
            indexList = frm._indexList;
        }
      }
      InternalPerformCheckout (indexList);
    } // UserSelectIndexList 

    internal void InternalPerformCheckout (IndexList indexList)
    {
      // A null list is ignored. On success, checkout is disabled and release is enabled and
      // labelled with the list name until the list is closed.
      if (indexList != null)
      {
        if (PerformCheckout (indexList))
        {
          tsbTaskLists.Enabled = false;
          tsbReleaseTaskList.Enabled = true;
          tsbReleaseTaskList.Text =
            string.Format (IvueGX.LangResources.Resource.IDS_IC_CHECKINWITHNAME, _currIndexList.Name);
          listViewPages.Focus ();
          SetAutoTemplate ();
        }
      }
    }

    private bool PerformCheckout (IndexList indexList)
    {
      // Example: a request of 50 against a list maximum of 20 checks out 20; a maximum of 0 leaves
      // the cap off and keeps 50.
      if (indexList.MaxCheckoutDocs > 0)
        _maxAlloc = Math.Min (_maxAlloc, indexList.MaxCheckoutDocs);
      // Set before the service call; an empty result puts it back to null before returning false.
      _currIndexList = indexList;
      _currIndexDocuments.Clear ();
      // User selects an index list
      Cursor = Cursors.WaitCursor;
      IndexDocument [] idc = null;
      try
      {
        // allow smaller of what you asked or what is available
        idc = Garrador.Cloud.Client.CloudClient.IndexingService.CheckoutIndexListDocuments (indexList.Id, _maxAlloc, _listXmlFilter);
        if (idc == null || idc.Length == 0)
        {
          MessageBox.Show (IvueGX.LangResources.Resource.IDS_IC_NODOCSSELECTED,
                           IvueGX.LangResources.Resource.IDS_IC_CHECKOUT,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
          _currIndexList = null;
          return false; // no docs
        }
      }
      catch (Exception ex)
      {
        // The cursor is reset here and again in finally, so it is restored on every path.
        Cursor = Cursors.Default;
        ErrorHandling.ProcessException (ex);
        return false;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
      // Documents reach the list and the grid only after a non-empty result, in the order the
      // service returned them.
      _currIndexDocuments.AddRange (idc);

      for (int i = 0; i < idc.Length; ++i)
        AddDocumentToView (idc [i]);

      // find and select app in app combo
      comboBoxApps.SelectedItem = null; // force reselect
      // When no item matches AppRefId, for example because the user lacks Read rights on that
      // application, the combo stays unselected.
      foreach (ListItemEx item in comboBoxApps.Items)
      {
        if (item.Id == _currIndexList.AppRefId)
        {
          comboBoxApps.SelectedItem = item;
          break;
        }
      }

      comboBoxApps.Enabled = true; // only now that we have a list selected
      menuItemOpen.Checked = true;
      ClearDocumentSelections ();
      _selectedIndex = -1;  // will be set to zero when document autofill happens
      return true;
    } // PerformCheckout -  

    private void AddDocumentToView (IndexDocument xd)
    {
      SetDocumentViewRow (-1, xd);
    } // AddDocumentToView  

    private void InsertDocumentToView (int index, IndexDocument xd)
    {
      SetDocumentViewRow (index, xd);
    }

    private void SetDocumentViewRow(int atIndex, IndexDocument xd)
    {
      // The four cells are the document id, the creation date and time, the page count, and "YES"
      // when MetaInfo is non-empty.
      List<object> valueList = new List<object>();
      valueList.Add(xd.DocId.ToString());
      valueList.Add(xd.CreateTime.ToShortDateString() + " " + xd.CreateTime.ToShortTimeString());
      valueList.Add(xd.PageCount.ToString());
      valueList.Add(string.IsNullOrEmpty(xd.MetaInfo) ? "" : "YES");  // FILL DATA?
      int index;
      // -1 appends at the end; any other value inserts at that row. In both cases the row's Tag
      // receives the document, which OpenDocument reads back.
      if (atIndex == -1)
      {
        index = dgvDocuments.Rows.Add(valueList.ToArray());
      }
      else
      {
        dgvDocuments.Rows.Insert(atIndex, valueList.ToArray());
        index = atIndex;
      }
      dgvDocuments.Rows [index].Tag = xd;
    }

    internal bool CheckOpenIndexDocumentList ()
    {
      // Returns true when there is no internal client, when no list is open, or after a close;
      // false only when the user refuses the close prompt.
      if (Shared.InternalClient != null)
      {
        if (0 == CloseIndexList ())
        {
          tsbTaskLists.Enabled = true;
          tsbReleaseTaskList.Enabled = false;
          tsbReleaseTaskList.Text = IvueGX.LangResources.Resource.IDS_IC_CHECKIN;
          _pageRecogDataArr = null;
          _currRecogPageNum = 0;
          return true;
        }
        else
          return false; // user selects not to close the list
      }
      return true;
    } // CheckOpenIndexDocumentList 

    private int CloseIndexList ()
    {
      // Returns 0 when no list is open or after the check-in attempt, and -1 only when the user
      // answers No.
      if (_currIndexList == null)
        return 0; // not opened 

      // The current document is closed before the prompt, so it stays closed even if the user then
      // refuses.
      CloseCurrentDocument ();
      // The prompt appears only while pages are counted in the subfolder tree.
      if (_treePageCount > 0)
      {
        DialogResult dr =
          MessageBox.Show (ResourceHelper.FixString (IvueGX.LangResources.Resource.IDS_IC_CLOSECHECKINMSG),
                           IvueGX.LangResources.Resource.IDS_IC_CLOSECHECKIN,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (dr == DialogResult.No)
          return -1;
      }

      Cursor = Cursors.WaitCursor;
      // A failed check-in is reported and the local state is still cleared below, so the
      // form always ends up with no list open once the user has agreed.
      try
      {
        Garrador.Cloud.Client.CloudClient.IndexingService.CheckinIndexListDocuments (_currIndexList.Id);
      }
      catch (Exception exc)
      {
        Cursor = Cursors.Default;
        ErrorHandling.ProcessException (exc);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
      _currIndexDocuments.Clear ();
      _currIndexList = null;
      _currDocument = null;
      ResetForm ();

      // now clear out the form
      dgvDocuments.Rows.Clear ();
      treeViewSubfolders.Nodes.Clear ();
      comboBoxApps.SelectedIndex = -1;
      comboBoxApps.Enabled = false;
      _activeApplication = null;
      ShowAttributesSection (false);

      _pageRecogDataArr = null;
      _currRecogPageNum = 0;
      tsImageTemplateAutoEnabled.Checked = false;
      toolStripImageTemplates.Enabled = false;
      tsImageRecogTplName.Text = string.Empty;
      return 0;
    } // CloseIndexList  

    private void OpenDocument ()
    {
      // Expects at least one selected grid row. Selecting the row that is already open returns at
      // once, so nothing reloads.
      IndexDocument xd = (IndexDocument)dgvDocuments.SelectedRows[0].Tag;
      if (xd == _currDocument)
        return; // same as current one

      CloseCurrentDocument ();
      _selectedIndex = dgvDocuments.SelectedRows[0].Index;

      _currDocument = xd;
      FillPageList ();

      bool metadataFilled = false;
      // With auto-exchange on, the combo is first switched to the list's application, and the
      // document's metadata is then filled by AutoFillMetadata; otherwise AutoFillMetadataFX is
      // used. A false return ends the method before any page display and recognition. An exception
      // is reported and leaves metadataFilled false.
      if (_optionAutoExchange)
      {
        // Fill applications combo-box with active application
        if (comboBoxApps.SelectedItem != null)
        {
          // The switch happens only when something is already selected and it is not the list's
          // application.
          if (((ListItemEx) comboBoxApps.SelectedItem).Id != _currIndexList.AppRefId)
          {
            foreach (ListItemEx item in comboBoxApps.Items)
            {
              if (item.Id == _currIndexList.AppRefId)
              {
                comboBoxApps.SelectedItem = item;
                break;
              }
            }
          }
        }

        // Fill metadata from document
        if (!string.IsNullOrEmpty (_currDocument.MetaInfo))
        {
          try
          {
            // if we are doing the autofill due to AutoExchange and 
            // it fails, then we assume that the app must be 
            // wrong and not required since we checked that out before we got here
            if (!AutoFillMetadata ())
              return; 
            
            metadataFilled = true;
          }
          catch (Exception ex)
          {
            ErrorHandling.ProcessException (ex);
          }
        }
      }
      else
      {
        // Fill metadata from document
        if (!string.IsNullOrEmpty (_currDocument.MetaInfo))
        {
          try
          {
            AutoFillMetadataFX ();
            metadataFilled = true;
          }
          catch (Exception ex)
          {
            ErrorHandling.ProcessException (ex);
          }
        }
      }

      // Clear metadata when it is not filled up from the document
      if (!metadataFilled)
      {
        // Unfilled index values are cleared through the reset button unless the retain-indexes
        // option keeps the previous document's values.
        if(!_optionRetainIndexes)
        {
          buttonReset.PerformClick ();
        }
      }

      // Display the first page of the document, if any
      if (listViewPages.Items.Count > 0)
      {
        // Move pages to subfolder
        if (_activeApplication != null && !_activeApplication.HasSubfolders && _optionAutoMovePages)
        {
          treeViewSubfolders.SelectedNode = treeViewSubfolders.Nodes[0];
          MoveListPagesToSubfolder (1);
        }
        else
        {
          treeViewSubfolders.SelectedNode = null;
          listViewPages.Items[0].Selected = true;
          UIUpdateState ();
          if (_enableImageDisplay)
          {
            // The item's Tag is the int page number that FillPageList stored.
            LoadDisplayFile ((int)listViewPages.Items[0].Tag, IvueGX.LangResources.Resource.IDS_PAGE);
          }
        }
      }
      // Recognition is started on every open that reaches this point, including documents with no
      // pages. Mono's PerformClick clicks a disabled item too; .NET's does nothing then.
      if (tsImageOCR.Enabled)
        tsImageOCR.PerformClick ();
    } // OpenDocument - given the selected doc 

    private void FillPageList ()
    {
      _currDocumentPageList.Clear ();
      listViewPages.Items.Clear ();
      // With no NonImagePageIds, highlight stays false for every page; otherwise it is recomputed
      // per page.
      List <int> nonImageIds = null;
      if (_currDocument.NonImagePageIds != null)
        nonImageIds = new List <int> (_currDocument.NonImagePageIds);

      bool highlight = false;
      // Redraw is suspended while items are added and resumes at EndUpdate.
      listViewPages.BeginUpdate ();
      // Example: PageCount 3 with NonImagePageIds {2} gives items "1", "2" and "3", where only
      // page 2 is light blue and its PageEntry is created with true; PageCount 0 leaves both lists
      // empty.
      for (int pageNo = 1; pageNo <= _currDocument.PageCount; ++pageNo)
      {
        if (nonImageIds != null)
          highlight = nonImageIds.Contains (pageNo);

        ListViewItem item = listViewPages.Items.Add (pageNo.ToString ());
        if (highlight)
          item.BackColor = Color.LightBlue;
        _currDocumentPageList.Add (pageNo, new PageEntry (pageNo, highlight));
        item.Tag = pageNo;
      }
      listViewPages.EndUpdate ();
    } // FillPageList 
  }
}
