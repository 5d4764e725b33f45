/*
 * Polls the cloud indexing service for the index lists the user chose to watch and shows, in a
 * grouped list view, whether each list's document count rose, fell, stayed the same or is checked
 * out since the previous poll. PrepareMIL builds the watched set and has to run before any
 * refresh; CheckMILActivity fetches details and UpdateListView compares and redraws. Timer ticks
 * fetch on a BackgroundWorker, and its completion handler updates the view or stops monitoring.
 * The owning window hears about closing, opening a list, refresh progress and start/stop through
 * OnRelayEvent, while settings changes are saved at once.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Garrador.Cloud.Client;

using IvueGX.Properties;



using Garrador.XUI.Folder;


using Garrador.Cloud.WsIndex;

#endregion

namespace IvueGX
   {
   /// <summary>
   /// Kinds of notice sent through OnRelayEvent; Data carries the IndexList for OpenList, 0/1/2 for
   /// Refresh (started, done, change detected) and 1/0 for RunState (started, stopped).
   /// </summary>
   public enum MILRelayEventType { FormClose, OpenList, Refresh, RunState }

   /// <summary>
   /// Outcome of one poll for one list, chosen in UpdateListView and mapped there to an image key
   /// in imageList1.
   /// </summary>
   public enum MonitorIndexListStatus { Unchanged, Increased, Decreased, Checkedout }

   public class MILRelayEventArgs : EventArgs
      {
      private MILRelayEventType  _type;
      private Object             _data;   

      public MILRelayEventType Type
         {
         get { return _type;  }
         set { _type = value; }
         }

      public Object Data
         {
         get { return _data;  }
         set { _data = value; }
         }
      }

   /// <summary>
   /// Per-list polling state; DocumentCount of -1 marks a list not yet polled, so its first poll
   /// only sets the baseline.
   /// </summary>
   public class MonitorIndexList
      {
      public IndexList               IndexList;
      public Int32                   DocumentCount;
      public Int32                   PageCount;
      public MonitorIndexListStatus  Status;
      }

   public partial class FormIndexingMonitor : Form
      {
      /// <summary>
      /// Converts the saved interval in minutes to Timer milliseconds, e.g. 5 minutes gives 300000.
      /// </summary>
      private const int MSPERMIN = 60000;
      /// <summary>
      /// Used by WndProc to catch the window's close command.
      /// </summary>
      private const int WM_SYSCOMMAND = 0x112;
      private const int SC_CLOSE      = 0xF060;

      /// <summary>
      /// Filled by PrepareMIL, given new counts and statuses by UpdateListView, and searched by id
      /// in OpenList.
      /// </summary>
      private List<MonitorIndexList> _monitorILList = new List<MonitorIndexList>();

      private const int _collapsedHeight = 466;
      /// <summary>
      /// Written by CheckMILActivity, sometimes on the worker thread, and read by UpdateListView on
      /// the UI thread only after a successful fetch.
      /// </summary>
      private IndexListsInfo            _indexListsInfo;

      /// <summary>
      /// btnConfigure.Tag holds one of these to record whether the dialog is currently expanded or
      /// collapsed.
      /// </summary>
      private const int _EXPAND_DIALOG = 1;
      private const int _COLLAPSE_DIALOG = 0;
      private int _expandedHeight;

      /// <summary>
      /// Set by the DoWork handler and read in RunWorkerCompleted, because DoWork does not use
      /// e.Result.
      /// </summary>
      private bool _checkReturn = false;
      private Exception _lastException;

      #region Events and Delegates 

      public delegate void RelayEventHandler(Object sender, MILRelayEventArgs e);
      /// <summary>
      /// Every raise checks for null, so the form also works with no subscriber.
      /// </summary>
      public event RelayEventHandler OnRelayEvent;

      #endregion

      #region Constructor

      public FormIndexingMonitor()
         {
         InitializeComponent();
         }

      #endregion

      #region Form Events

      /// <summary>
      /// Setting Checked to a new value raises the CheckedChanged handlers, which save the settings
      /// again; the NumericUpDown accepts only 0 to 240.
      /// </summary>
      private void FormIndexingMonitor_Load(object sender, EventArgs e)
         {
         ckbAutoStart.Checked = UserIndexingSettings.Current.IndexingAutoStartMonitor;
         ckbOpenChangeDetected.Checked = UserIndexingSettings.Current.IndexingOpenMonitorOnListChange;
         nudRefreshRate.Value  = UserIndexingSettings.Current.IndexingMonitorRefreshInterval;

         // Builds the watched set before any refresh can call UpdateListView.
         PrepareMIL();

         btnOpenList.Enabled = false;
         btnStartStop.Text = "Start";
         // Tag 0 means stopped and 1 means started; btnStartStop_Click casts it to int.
         btnStartStop.Tag = 0;
         Text = "Indexing List Monitor (Stopped)";
         btnShowError.Enabled = false;

         // Captures the full designer height before DoConfigure shrinks the form.
         _expandedHeight = this.ClientRectangle.Height;

         // Marking the dialog as expanded makes the following toggle collapse it, so the form
         // opens without the settings area.
         btnConfigure.Tag = _EXPAND_DIALOG;
         DoConfigure();
         }

      /// <summary>
      /// With a subscriber attached, a system close command is swallowed and FormClose is raised so
      /// the owner decides what happens; with none, the normal close goes ahead.
      /// </summary>
      protected override void WndProc(ref Message m)
         {
         MILRelayEventArgs args;

         // The low four bits of wParam are used by the system, so they are masked off before
         // comparing with SC_CLOSE.
         if (m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt32() & 0xFFF0) == SC_CLOSE)
            if (OnRelayEvent != null)
               {
               args = new MILRelayEventArgs();
               args.Type = MILRelayEventType.FormClose;
               OnRelayEvent(this, args);
               return;
               }

         base.WndProc(ref m);
         }

      #endregion

      #region Control Events

      /// <summary>
      /// OpenList itself guards against an empty selection, so the button stays enabled after
      /// deselection.
      /// </summary>
      private void lvIndexingLists_SelectedIndexChanged( object sender, EventArgs e )
         {
         btnOpenList.Enabled = true;
         }

      /// <summary>
      /// Refreshes synchronously on the UI thread; skipping while the worker is busy keeps two
      /// fetches from writing _indexListsInfo at once. A failure here shows the error at once but
      /// does not stop monitoring.
      /// </summary>
      private void btnRefreshNow_Click( object sender, EventArgs e )
         {
         if ( backgroundWorker1.IsBusy ) return;

         ClearError();

         if (CheckMILActivity())
            UpdateListView();
         else
            DisplayError();
         }

      #endregion

      #region Internal Interface Methods

      /// <summary>
      /// Refreshes once, then starts the timer, whose first tick comes only after one full
      /// interval.
      /// </summary>
      internal void Start()
         {
         btnRefreshNow.PerformClick();
         PerformStart();
         }

      private void btnStartStop_Click( object sender, EventArgs e )
         {
        if ((int)btnStartStop.Tag == 0)
            PerformStart();
        else
            PerformStop(false);
         }

      /// <summary>
      /// A saved interval of 0 becomes 300000 ms (5 minutes), since a Timer interval must be
      /// positive; 10 minutes gives 600000.
      /// </summary>
      private void PerformStart()
         {
         if (UserIndexingSettings.Current.IndexingMonitorRefreshInterval == 0)
            timer1.Interval = 300000;
         else
            timer1.Interval = UserIndexingSettings.Current.IndexingMonitorRefreshInterval * MSPERMIN;

         timer1.Start();
         
         btnStartStop.Text = "Stop";
         btnStartStop.Tag = 1;
         Text = "Indexing List Monitor (Started)";

         if (OnRelayEvent != null)
            {
            MILRelayEventArgs args = new MILRelayEventArgs();
            args.Type = MILRelayEventType.RunState;
            args.Data = 1;
            OnRelayEvent(this, args);
            }
         }

      /// <summary>
      /// error only changes the caption; RunState is raised with Data 0 in both cases.
      /// </summary>
      private void PerformStop(bool error)
         {
         timer1.Stop();
         btnStartStop.Text = "Start";
         btnStartStop.Tag = 0;

         if (error)
            Text = "Indexing List Monitor (Stopped on Error)";
         else
            Text = "Indexing List Monitor (Stopped)";

         if (OnRelayEvent != null)
            {
            MILRelayEventArgs args = new MILRelayEventArgs();
            args.Type = MILRelayEventType.RunState;
            args.Data = 0;
            OnRelayEvent(this, args);
            }
         }

      #endregion

      #region Private Methods

      /// <summary>
      /// Fetches the list catalog and keeps only the lists whose Id is in the saved monitor id
      /// list; a failed call is reported and leaves the set empty, since it was cleared first.
      /// </summary>
      private void PrepareMIL()
         {
         // Set up _monitorILList.
         _monitorILList.Clear();

         IndexListsInfo listsInfo = null;

         try
            {
            listsInfo = CloudClient.IndexingService.GetIndexLists(0);
            }
         catch (Exception ex)
            {
            ErrorHandling.ProcessException(ex);
            return;
            }

         if (listsInfo == null || null == listsInfo.indexLists) return;

         foreach (Garrador.Cloud.WsIndex.IndexList il in listsInfo.indexLists)
            {
            if (UserIndexingSettings.Current.IndexingMonitorIdList != null)
               {
               if (UserIndexingSettings.Current.IndexingMonitorIdList.Contains(il.Id))
                  {
                  MonitorIndexList mil = new MonitorIndexList();
                  mil.IndexList = il;
                  // -1 is the not-yet-polled marker checked in UpdateListView.
                  mil.DocumentCount = -1;
                  mil.PageCount = 0;
                  _monitorILList.Add(mil);
                  }
               }
            }
         }
      
      /// <summary>
      /// Touches no controls, which lets the timer path run it inside DoWork; on failure it keeps
      /// the exception for the Show Error button and leaves _indexListsInfo null, so no stale data
      /// remains.
      /// </summary>
      private Boolean CheckMILActivity()
         {
         _indexListsInfo = null;

         try
            {
            _indexListsInfo = CloudClient.IndexingService.GetIndexLists(1); // Get lists details.
            return true;
            }
         catch (Exception ex)
            {
            _lastException = ex;
            return false;
            }
         }

      /// <summary>
      /// Runs two passes: first each list's status and baseline are updated from the fetched
      /// details, then the list view is rebuilt. It expects a non-null _indexListsInfo, so callers
      /// run it only after CheckMILActivity returned true.
      /// </summary>
      private void UpdateListView()
         {
         bool detected = false;
         IndexListDetail listDetail;

         foreach (MonitorIndexList mil in _monitorILList)
            {
            // The detail whose CheckoutUser is "*" (documents nobody holds) counts as this list's
            // row; with none, a user's checkout detail does, so a fully checked-out list shows as
            // Checkedout. A list with no detail is shown as Unchanged and "Empty", and its
            // baseline resets to 0. SingleOrDefault throws if two "*" details share the same ListId.
            listDetail = _indexListsInfo.indexListsDetails.SingleOrDefault(p => p.ListId.Equals(mil.IndexList.Id) && p.CheckoutUser.Equals("*"))
               ?? _indexListsInfo.indexListsDetails.FirstOrDefault(p => p.ListId.Equals(mil.IndexList.Id));
            if (listDetail == null)
               {
               mil.Status = MonitorIndexListStatus.Unchanged;
               mil.DocumentCount = 0;
               mil.PageCount = 0;
               continue;
               }

            // The first poll after PrepareMIL records counts without flagging a change.
            if (mil.DocumentCount == -1)
               mil.Status = MonitorIndexListStatus.Unchanged;
            else if (!string.IsNullOrEmpty(listDetail.CheckoutUser) && !listDetail.CheckoutUser.Equals("*"))
               mil.Status = MonitorIndexListStatus.Checkedout;
            else if (listDetail.TotalDocuments > mil.DocumentCount)
               {
               mil.Status = MonitorIndexListStatus.Increased;
               detected = true;
               }
            else if (listDetail.TotalDocuments < mil.DocumentCount)
               {
               mil.Status = MonitorIndexListStatus.Decreased;
               detected = true;
               }
            else
               mil.Status = MonitorIndexListStatus.Unchanged;

            // The new counts become the baseline for the next poll.
            mil.DocumentCount = listDetail.TotalDocuments;
            mil.PageCount = listDetail.TotalDocumentPages;
            }

         lvIndexingLists.Items.Clear();

         lvIndexingLists.BeginUpdate();

         ListViewItem listItem;
         ListViewGroup listGroup;
         string listName;
         string itemImageKey;

         foreach (MonitorIndexList mil in _monitorILList)
            {
            // Groups are keyed by AppRefId as a string, so the designer's "Private" and "Public"
            // groups are never matched here; AppRefId 0 gets the heading "Any List".
            listName = mil.IndexList.AppRefId == 0 ? "Any List" : Shared.ApplicationDict[mil.IndexList.AppRefId].Name;
               
            listGroup = lvIndexingLists.Groups[mil.IndexList.AppRefId.ToString()];
            if (listGroup == null)
               listGroup = lvIndexingLists.Groups.Add(mil.IndexList.AppRefId.ToString(), listName);

            listGroup.Tag = mil.IndexList.AppRefId;

            itemImageKey = string.Empty;
            switch (mil.Status)
               {
               case MonitorIndexListStatus.Increased:
                  itemImageKey = "Increased.bmp"; break;
               case MonitorIndexListStatus.Decreased:
                  itemImageKey = "Decreased.bmp"; break;
               case MonitorIndexListStatus.Unchanged:
                  itemImageKey = "Unchanged.bmp"; break;
               case MonitorIndexListStatus.Checkedout:
                  itemImageKey = "CheckMark.bmp"; break;
               }

            // The image keys match the names given to imageList1's images in the designer.
            listItem = lvIndexingLists.Items.Add(mil.IndexList.Name, itemImageKey);
            // OpenList acts only on int Tags, which leaves out the "Refreshing..." placeholder row
            // whose Tag is null.
            listItem.Tag = mil.IndexList.Id;
            listItem.Group = listGroup;

            // Shows "Empty" for zero documents, otherwise documents and pages, e.g. "12 / 48".
            if (mil.DocumentCount == 0)
               listItem.SubItems.Add("Empty");
            else
               listItem.SubItems.Add(String.Format("{0} / {1}", mil.DocumentCount, mil.PageCount));
            }

         lvIndexingLists.EndUpdate();

         if (OnRelayEvent != null)
            {
            MILRelayEventArgs args = new MILRelayEventArgs();
            args.Type = MILRelayEventType.Refresh;
            // 2 tells the owner that at least one list rose or fell; 1 means the refresh finished
            // without such a change.
            args.Data = detected ? 2 : 1;
            OnRelayEvent(this, args);
            }
         }
      
      /// <summary>
      /// Skips a tick while an earlier fetch is still running. It then announces the refresh, shows
      /// a placeholder, disables Refresh Now until completion and fetches on the worker thread.
      /// </summary>
      private void timer1_Tick( object sender, EventArgs e )
         {
         if (backgroundWorker1.IsBusy) return;

         if (OnRelayEvent != null)
            {
            MILRelayEventArgs args = new MILRelayEventArgs();
            args.Type = MILRelayEventType.Refresh;
            args.Data = 0;
            OnRelayEvent(this, args);
            }

         lvIndexingLists.Items.Clear();
         lvIndexingLists.Items.Add("Refreshing...");

         btnRefreshNow.Enabled = false;
         ClearError();
         backgroundWorker1.RunWorkerAsync();
         }

      private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
         {
         _checkReturn = CheckMILActivity();
         }

      /// <summary>
      /// Runs back on the UI thread; a failed timed fetch stops monitoring with the error caption
      /// and enables Show Error without popping a message.
      /// </summary>
      private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
         {
         if (_checkReturn)
            {
            UpdateListView();
            }
         else
            {
            lvIndexingLists.Items.Clear();
            PerformStop(true);
            btnShowError.Enabled = true;
            }

         btnRefreshNow.Enabled = true;
         }
      #endregion

      private void lvIndexingLists_MouseDoubleClick( object sender, MouseEventArgs e )
         {
         OpenList();
         }

      private void btnOpenList_Click( object sender, EventArgs e )
         {
         OpenList();
         }

      /// <summary>
      /// Finds the watched list by the selected row's id, hides the form and hands the IndexList to
      /// the owner through OpenList.
      /// </summary>
      private void OpenList()
         {
         if (lvIndexingLists.SelectedItems.Count == 0) return;

         if (!(lvIndexingLists.SelectedItems[0].Tag is int)) return;

         int id = (int)lvIndexingLists.SelectedItems[0].Tag;

         MonitorIndexList mil = _monitorILList.SingleOrDefault(p => p.IndexList.Id.Equals(id));
         if (mil != null)
            {
            this.Hide();

            if (OnRelayEvent != null)
               {
               MILRelayEventArgs args = new MILRelayEventArgs();
               args.Type = MILRelayEventType.OpenList;
               args.Data = mil.IndexList;
               OnRelayEvent(this, args);
               }
            }
         }

      private void FormIndexingMonitor_VisibleChanged(object sender, EventArgs e)
         {
         }

      private void btnConfigure_Click(object sender, EventArgs e)
         {
         DoConfigure();
         }

      /// <summary>
      /// Toggles between the full height and the separator's Top, hiding everything below the line:
      /// the list picker link, both checkboxes and the interval box.
      /// </summary>
      private void DoConfigure()
         {
         if ((int)btnConfigure.Tag == _COLLAPSE_DIALOG) // Expand
            {
            ClientSize = new System.Drawing.Size(this.ClientRectangle.Width, _expandedHeight);
            btnConfigure.Tag = _EXPAND_DIALOG;
            btnConfigure.Text = "Configure <<";
            }
        else // Collapse
            {
            // The separator sits at the collapsed height (_collapsedHeight in design units); its
            // scaled Top keeps the buttons visible when the form is scaled for another font.
            ClientSize = new System.Drawing.Size(this.ClientRectangle.Width, lblConfigSep.Top);
            btnConfigure.Tag = _COLLAPSE_DIALOG;
            btnConfigure.Text = "Configure >>";
            }
         }

      /// <summary>
      /// Reloads the watched set after the dialog, which resets every baseline to -1; the view
      /// itself is rebuilt only at the next refresh.
      /// </summary>
      private void llsetupLists_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
         {
         using (FormIndexingListsMgr listsForm = new FormIndexingListsMgr())
            {
            listsForm.ShowDialog();
            }

         PrepareMIL();
         }

      /// <summary>
      /// Each toggle is saved at once.
      /// </summary>
      private void ckbAutoStart_CheckedChanged(object sender, EventArgs e)
         {
         UserIndexingSettings.Current.IndexingAutoStartMonitor = ckbAutoStart.Checked;
         UserIndexingSettings.Current.Save();
         }

      private void ckbOpenChangeDetected_CheckedChanged(object sender, EventArgs e)
         {
         UserIndexingSettings.Current.IndexingOpenMonitorOnListChange = ckbOpenChangeDetected.Checked;
         UserIndexingSettings.Current.Save();
         }

      /// <summary>
      /// Saves the interval and applies it to the timer; the timer is restarted only if it was
      /// running, so applying never starts a stopped monitor. E.g. 0 gives 300000 ms and 15 gives
      /// 900000 ms.
      /// </summary>
      private void btnApplyRefreshInterval_Click(object sender, EventArgs e)
         {
         int refreshInterval = (int)nudRefreshRate.Value;
         UserIndexingSettings.Current.IndexingMonitorRefreshInterval = refreshInterval;
         UserIndexingSettings.Current.Save();

         bool bStopped = false;

         if (timer1.Enabled)
            {
            timer1.Stop();
            bStopped = true;
            }

         if (refreshInterval == 0)
            refreshInterval = 300000;
         else
            refreshInterval *= MSPERMIN;

         timer1.Interval = refreshInterval;

         if (bStopped)
            timer1.Start();
         }

      private void ClearError()
         {
         btnShowError.Enabled = false;
         }

      /// <summary>
      /// The button is enabled first because PerformClick raises Click only on a button that can be
      /// selected.
      /// </summary>
      private void DisplayError()
         {
         btnShowError.Enabled = true;
         btnShowError.PerformClick();
         }

      /// <summary>
      /// Shows the message of the exception stored by the most recent failed fetch.
      /// </summary>
      private void btnShowError_Click(object sender, EventArgs e)
         {
         if (_lastException != null)
            {
            MessageBox.Show(_lastException.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
      }
   }
