/*
 * Shows one page file either in the image viewer control or, for other file types, in an embedded
 * web browser or an external program, and lets the user rotate, redact and edit per-page extents.
 * The parent FormIndexingControl drives it through DisplayFile and RelayNavigationControl, and
 * gets back navigation, activation and reattach calls from toolbar clicks, double-clicks and the
 * window close command. The current PageEntry in _currPageEntry is the shared state: the rotation,
 * redaction and extents handlers write their results into it. The browser and extents panel are
 * created on demand and found by Control.Name, and an idle handler keeps the toolbar enablement in
 * step with what is loaded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;
using Garrador.UI.ImageViewer;
using Garrador.Imaging.Annotations.Dynamic;
using Garrador.Imaging.Annotations.Template;

#pragma warning disable 1591 // internal class

namespace IvueGX
{
    public partial class FormIndexingPageViewer : Form
    {
        /// <summary>
        /// Win32 system-command message and its close code, used by WndProc to intercept the
        /// title-bar close.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        /// <summary>
        /// These strings are assigned as Control.Name to the dynamically added controls, so
        /// Controls.ContainsKey and the Controls indexer can find and remove them by key.
        /// </summary>
        private const String _WEBBROWSER_CTRLNAME = "WebBrowser";
        private const String _EXTENTS_CTRLNAME = "UCIndexingExtents";

        public FormIndexingPageViewer()
        {
            InitializeComponent();

            toolStripForm.RenderMode = ToolStripRenderMode.Professional;
            toolStripForm.Renderer = new CustomToolStripRenderer();
        }

        /// <summary>
        /// Dereferenced without a null check on close, double-click and navigation, so it must be
        /// set before the form is shown.
        /// </summary>
        internal FormIndexingControl _parentControl;
        /// <summary>
        /// May be null; OpenEditExtentsControl then passes no bookmarks and no permission-events
        /// right.
        /// </summary>
        internal IcmApplicationMetadata _activeApplication;

        private Point _ptImageControl;

        /// <summary>
        /// Set by DisplayFile and read by the redaction, save and extents handlers; those
        /// dereference it unchecked, so they assume a page has been displayed.
        /// </summary>
        private PageEntry _currPageEntry = null;
        private bool _loading = false;

        /// <summary>
        /// Path of the last displayed file, reused by the external viewer and by a click on the
        /// label.
        /// </summary>
        private String _filePath;

        private void FormPageViewer_Load(object sender, EventArgs e)
        {
            _ptImageControl = imageControl1.Location;
            // Stores a boxed false as the redactor's on/off state; every reader casts Tag to bool,
            // which would throw if it were still null.
            tssbRedact.Tag = false;

            Application.Idle += OnIdle;
            // Application.Idle is static, so the handler is detached on dispose to stop it from
            // running against a disposed form.
            Disposed += delegate { Application.Idle -= OnIdle; };
        }

        private void FormIndexingPageViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearViews();
        }

        /// <summary>
        /// Runs whenever the message queue empties, recomputing button states from what is
        /// currently shown.
        /// </summary>
        private void OnIdle(object sender, EventArgs e)
        {
            bool bCurrImageLoaded;

            bCurrImageLoaded = (imageControl1.CurrImage != null);

            // With the browser showing a non-image file, the image tools have nothing to act on;
            // only the extents button stays available.
            if (IsWebBrowserOpened())
            {
                tsImageRefresh.Enabled = false;
                tsImageZoomIn.Enabled = false;
                tsImageZoomOut.Enabled = false;
                tsImageRotateLeft.Enabled = false;
                tsImageFlip.Enabled = false;
                tsImageRotateRight.Enabled = false;
                tsImageSave.Enabled = false;
                tssbRedact.Enabled = false;
                tsImageExtents.Enabled = true;
            }
            else
            {
                tsImageRefresh.Enabled = bCurrImageLoaded;
                tsImageZoomIn.Enabled = bCurrImageLoaded;
                tsImageZoomOut.Enabled = bCurrImageLoaded;
                tsImageRotateLeft.Enabled = bCurrImageLoaded;
                tsImageFlip.Enabled = bCurrImageLoaded;
                tsImageRotateRight.Enabled = bCurrImageLoaded;
                tsImageSave.Enabled = bCurrImageLoaded;
                tssbRedact.Enabled = bCurrImageLoaded;
                tsImageExtents.Enabled = bCurrImageLoaded;
            }

            // A page entry marked NonImage still allows extents editing without a loaded image.
            bool bSupportPermissions = false;
            if (_currPageEntry != null)
                if (_currPageEntry.NonImage)
                    bSupportPermissions = true;

            // These two assignments override the values set in either branch above, so the final
            // state of the extents and redact buttons depends only on these lines.
            tsImageExtents.Enabled = bCurrImageLoaded ? true : bSupportPermissions;
            tssbRedact.Enabled = bCurrImageLoaded;
            if ((bCurrImageLoaded == false) && (bSupportPermissions == false))
                tsLabel.Text = "";
        }

        protected override void WndProc(ref Message m)
        {
            // The low four bits of wParam are used internally by Windows, so they are masked off
            // before comparing with SC_CLOSE.
            if (m.Msg == WM_SYSCOMMAND &&
                (m.WParam.ToInt32() & 0xFFF0) == SC_CLOSE)
            {
                // The close command is swallowed, since base.WndProc is not called: the form stays
                // open, its views are released and the parent is asked to reattach the viewer.
                ClearViews();

                _parentControl.AttachViewer();
            }
            else
                base.WndProc(ref m);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The clip rectangle is moved below the toolstrip but keeps its height; e.g. a clip at
            // Y 0 with height 500 and a 25-pixel toolstrip fills from Y 25.
            Rectangle rect = e.ClipRectangle;
            rect.Y = toolStripForm.Height;
            e.Graphics.FillRectangle(Brushes.SteelBlue, rect);
        }

        /// <summary>
        /// Called by the parent to mirror its own page-navigation availability onto the four nav
        /// buttons.
        /// </summary>
        public void RelayNavigationControl(bool first, bool prev, bool next, bool last)
        {
            tsImageFirst.Enabled = first;
            tsImagePrev.Enabled = prev;
            tsImageNext.Enabled = next;
            tsImageLast.Enabled = last;
        }

        internal void ClearViews()
        {
            // CloseWebBrowser also shows the image control again before its image is freed.
            CloseWebBrowser();
            imageControl1.FreeImage();
        }

        internal void Restore()
        {
            imageControl1.Restore();
        }
        
        public void DisplayFile(String path, PageEntry pe, String subfolder)
        {
            // An empty path leaves the current view untouched. pe must not be null, since its
            // fields are read without a check.
            if (String.IsNullOrEmpty(path)) return;

            _loading = true;

            // Any previous image, browser or extents panel is removed first so only one view of
            // the new file is present.
            imageControl1.FreeImage();
            CloseWebBrowser();
            CloseEditExtentsControl();

            String ext = System.IO.Path.GetExtension(path).ToLower();
            
            tsLabel.Text = String.Format("{0}{1} {2}", pe.PageID, ext, subfolder);

            _filePath = path;

            // Only these four lowercased extensions are loaded in the image control; everything
            // else goes to the browser or an external program.
            if (ext == ".tif" || ext == ".tiff" || ext == ".jpg" || ext == ".jpeg")
                imageControl1.LoadImage(path, 0);
            else
            {
                int nPDFViewerStatus = 0;
                if (System.IO.Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    // A PDF in a 64-bit process gets status -1 and is always sent to the external
                    // viewer; any other non-image type follows the auto-open setting.
                    if (Environment.Is64BitProcess) // 64-bit process on 64-bit os
                        nPDFViewerStatus = -1;  // should use NativeViewer
                    else
                        nPDFViewerStatus = 1;   // should use another external application
                }

                if (UserIndexingSettings.Current.IndexingAutoOpenVFs || nPDFViewerStatus == -1)
                {
                    // use externel viewer for these type of file extentions
                    InvokeNativeFileViewer();
                }
                else
                    OpenWebBrowser(path);
            }

            // The stored rotation is applied after the load, and only when it differs from the
            // control's current angle.
            if (imageControl1.RotatationAngle != pe.ApplyRotationAngle)
                imageControl1.Rotate(pe.ApplyRotationAngle);

            if (pe.ContainsExtents)
                tsImageExtents.ForeColor = System.Drawing.Color.Green;
            else
                tsImageExtents.ForeColor = System.Drawing.SystemColors.ControlText;

            // Must be assigned before TurnOnOffRedactor, which reads the page's redactions and
            // zone list.
            _currPageEntry = pe;

            imageControl1.EnableZoning(false);
            // Seeds the redactor state from the page: pages with redactions open in edit mode with
            // their zones reloaded; otherwise the off branch runs, which returns quietly only if
            // no annotations exist and the page holds no redactions.
            tssbRedact.Tag = _currPageEntry.ContainsRedactions;
            TurnOnOffRedactor();
            
            _loading = false;
        }

        private bool IsWebBrowserOpened()
        {
            return Controls.ContainsKey(_WEBBROWSER_CTRLNAME);
        }

        private void CloseWebBrowser()
        {
            if (Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
            {
                // remove webbrowser from page viewer
                // to delete all active event tasks 
                WebBrowser wb = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
                // The control is disposed and then removed from the collection by its name key.
                wb.Dispose();
                Controls.RemoveByKey(_WEBBROWSER_CTRLNAME);
            }

            imageControl1.Show();
        }

        private void OpenWebBrowser(String url)
        {
            // The browser takes the image control's place: same position and size, anchored on all
            // four sides so it resizes with the form, while the image control is hidden.
            WebBrowser wb = new WebBrowser();
            wb.Name = _WEBBROWSER_CTRLNAME;
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
            Controls.Add(wb);

            wb.Location = new System.Drawing.Point(imageControl1.Location.X, imageControl1.Location.Y);
            wb.Size = new System.Drawing.Size(imageControl1.Size.Width, imageControl1.Size.Height);
            wb.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            imageControl1.Hide();
            wb.Visible = true;
            wb.Show();
            wb.Navigate(url);
        }

        private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = (WebBrowser)sender;
            // A "Navigation Canceled" error page is replaced by a blank page.
            if (wb.DocumentText.Contains("<title>Navigation Canceled</title>")) 
                wb.Navigate("about:blank");
        }

        private void CloseEditExtentsControl()
        {
            // Only one extents panel may exist; closing when none is open does nothing.
            if (!Controls.ContainsKey(_EXTENTS_CTRLNAME)) return;

            // The panel's height is the distance the visible viewer moves back up and grows by,
            // undoing OpenEditExtentsControl.
            int nDelta = Controls[_EXTENTS_CTRLNAME].Height;
            Controls[_EXTENTS_CTRLNAME].Dispose();
            Controls.RemoveByKey(_EXTENTS_CTRLNAME);

            if (Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
            {
                // resize web browser so that it replaces hidden extents control
                WebBrowser wb = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
                wb.Location = new Point(wb.Location.X, wb.Location.Y - nDelta);
                wb.Size = new System.Drawing.Size(wb.Size.Width, wb.Size.Height + nDelta);
            }
            else
            {
                // resize computer image control so that it replaces hidden extents control
                imageControl1.Location = new Point(imageControl1.Location.X, imageControl1.Location.Y - nDelta);
                imageControl1.Size = new System.Drawing.Size(imageControl1.Size.Width, imageControl1.Size.Height + nDelta);
            }
        }

        private void OpenEditExtentsControl()
        {
            // Opening twice is ignored, so the viewer is never shrunk twice.
            if (Controls.ContainsKey(_EXTENTS_CTRLNAME)) return;

            UCIndexingExtents c = new UCIndexingExtents();
            c.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            c.Visible = true;
            c.OnActionEvent += new UCIndexingExtents.ActionEventHandler(c_OnActionEvent);

            // The panel takes the top of whichever viewer is visible; e.g. an image control at Y
            // 25 with height 400 and a panel 80 high puts the panel at 25 and the image at 105
            // with height 320.
            if (!Controls.ContainsKey(_WEBBROWSER_CTRLNAME))
            {
                // control is fit to the top of the viewer just below of toolstrip
                c.Location = new Point(imageControl1.Location.X, imageControl1.Location.Y);

                // shrink viewer 
                imageControl1.Location = new Point(imageControl1.Location.X, imageControl1.Location.Y + c.Height);
                imageControl1.Size = new Size(imageControl1.Size.Width, imageControl1.Size.Height - c.Height);

                c.Size = new Size(imageControl1.Size.Width, c.Height);
            }
            else
            {
                // control is fit to the top of the webbrowser control
                WebBrowser wb = (WebBrowser)Controls[_WEBBROWSER_CTRLNAME];
                c.Location = new Point(wb.Location.X, wb.Location.Y);

                // shrink browser 
                wb.Location = new Point(wb.Location.X, wb.Location.Y + c.Height);
                wb.Size = new Size(wb.Size.Width, wb.Size.Height - c.Height);

                c.Size = new Size(wb.Size.Width, c.Height);
            }
            Controls.Add(c);
            
            string[] bookmarks = null;
            bool permissionEvents = false;
            if (_activeApplication != null)
            {
                bookmarks = _activeApplication.Design.Bookmarks;
                permissionEvents = _activeApplication.HasRight(ApplicationUserRights.PermissionEvents);
            }
            // Seeds the panel with the current page's access level, bookmark and note.
            c.InitControl(bookmarks, permissionEvents, _currPageEntry.PermAccessLevel, _currPageEntry.Bookmark, _currPageEntry.NoteText);
        }
        
        private void c_OnActionEvent(object sender, ActionEventArgs e)
        {
            // Apply copies the panel values into the page; Remove resets them to 0 and empty
            // strings; any other event type only closes the panel.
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

        private void tsImageSave_Click(object sender, EventArgs e)
        {
            // The toolbar's ItemClicked handler also runs for this button, storing the angle again
            // and calling Rewrite.
            _currPageEntry.ApplyRotationAngle = imageControl1.RotatationAngle;
        }

        private void tsImageExtents_Click(object sender, EventArgs e)
        {
            OpenEditExtentsControl();
        }

        private void InvokeNativeFileViewer()
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = _filePath;
            System.Diagnostics.Process.Start(psi);
        }

        private void tssbRedact_ButtonClick(object sender, EventArgs e)
        {
            // Flips the boxed on/off state; TurnOnOffRedactor then acts on the new value.
            tssbRedact.Tag = !((bool)tssbRedact.Tag);
            TurnOnOffRedactor();
        }

        private void tssbRedact_DropDownOpening(object sender, EventArgs e)
        {
            // Zone removal is offered only while the redactor is on.
            tssbRedactMenuRemoveZone.Enabled = (bool)tssbRedact.Tag;
            tssbRedactMenuRemoveAllZones.Enabled = (bool)tssbRedact.Tag;
        }

        private void tssbRedactMenuRemoveZone_Click(object sender, EventArgs e)
        {
            imageControl1.RemoveSelectedAnnotation();
        }

        private void tssbRedactMenuRemoveAllZones_Click(object sender, EventArgs e)
        {
            imageControl1.RemoveAllAnnotations();
        }

        private void TurnOnOffRedactor()
        {
            // On: clears the control's annotations, switches it to redaction editing and reloads
            // the page's saved zones. Off: asks whether to keep the zones and writes them back
            // into the page entry.
            bool bCmdOn = (bool)tssbRedact.Tag;

            if (bCmdOn == true)
            {
                tssbRedact.Image = ResourcesIndexing.RedactOn;
                imageControl1.RemoveAllAnnotations();
                imageControl1.ResetPageAnnotations();
                imageControl1.Refresh();
                imageControl1.AnnotationStyle = AnnotationGraphicStyle.TransparentFill;
                imageControl1.ZoneCommentEnabled = true;
                // New zones take the application's default permission level.
                imageControl1.DefaultRedactionZonePAL = FormMain.Instance.AppOptions.defaultRedactZonePAL;
                imageControl1.EnableEditRedactions();
                if (_currPageEntry.ContainsRedactions)
                    imageControl1.SetPageAnnotations(_currPageEntry.ZonePropsList);
            }
            else
            {
                tssbRedact.Image = ResourcesIndexing.Redact;
                // Nothing drawn and nothing stored means there is nothing to confirm, so editing
                // is simply turned off.
                if (imageControl1.GetAnnotationCount() == 0)
                {
                    // no annotations on image, check if page contains any and clear them
                    if (_currPageEntry.ContainsRedactions == false)
                    {
                        imageControl1.DisableEditAnnotations(false);
                        return;
                    }
                }

                DialogResult dr;
                using (FormIndexingRedactConfirm myForm = new FormIndexingRedactConfirm())
                    dr = myForm.ShowDialog();
                if (dr == DialogResult.Yes)
                {
                    // The list is copied so empty zones can be dropped without touching the
                    // control's annotations. Iterating backwards keeps RemoveAt from skipping the
                    // element after each removed one.
                    List<AnnotationGraphicElement> elements = new List<AnnotationGraphicElement>(imageControl1.GetAnnotations());
                    // remove empty zones
                    if (elements.Count > 0)
                    {
                        for (int i = elements.Count - 1; i >= 0; i--)
                        {
                            if ((elements[i].bounds.X < 0) ||
                                (elements[i].bounds.Y < 0) ||
                                (elements[i].bounds.Width <= 0) ||
                                (elements[i].bounds.Height <= 0))
                                elements.RemoveAt(i);
                        }
                    }

                    if (elements.Count > 0)
                    {
                        if (_currPageEntry.ZonePropsList == null)
                            _currPageEntry.ZonePropsList = new List<ZoneProps>();
                        else
                            _currPageEntry.ZonePropsList.Clear();

                        ZoneProps zone;
                        foreach (AnnotationGraphicElement el in elements)
                        {
                            zone = new ZoneProps();

                            zone.zoneCoords = new System.Drawing.RectangleF();
                            // Bounds are divided by the file's horizontal resolution on both axes;
                            // e.g. bounds 600, 900, 300, 150 at FileHRes 300 give 2, 3, 1, 0.5.
                            zone.zoneCoords.X = el.bounds.X / imageControl1.FileHRes;
                            zone.zoneCoords.Y = el.bounds.Y / imageControl1.FileHRes;
                            zone.zoneCoords.Width = el.bounds.Width / imageControl1.FileHRes;
                            zone.zoneCoords.Height = el.bounds.Height / imageControl1.FileHRes;

                            zone.zoneComment = el.comment;
                            zone.zonePAL = el.perm;

                            _currPageEntry.ZonePropsList.Add(zone);
                        }
                    }
                    else if (_currPageEntry.ZonePropsList != null)
                        _currPageEntry.ZonePropsList.Clear();
                }
                else if (dr == DialogResult.No)
                    if (_currPageEntry.ZonePropsList != null)
                        _currPageEntry.ZonePropsList.Clear();

                imageControl1.DisableEditAnnotations(true);
                imageControl1.Refresh();
            }
        }

        private void imageControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Invoke runs the parent's InternalActivate synchronously on the parent control's
            // thread.
            _parentControl.Invoke(new FormIndexingControl.FireInternalActivate(_parentControl.InternalActivate));
        }

        private void toolStripForm_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tsImageFirst":
                    // The parent receives -2, -1, 1 or 2 for first, previous, next and last.
                    _parentControl.InternalNavToPage(-2);
                    break;
                case "tsImagePrev":
                    _parentControl.InternalNavToPage(-1);
                    break;
                case "tsImageNext":
                    _parentControl.InternalNavToPage(1);
                    break;
                case "tsImageLast":
                    _parentControl.InternalNavToPage(2);
                    break;

                case "tsImageRefresh": imageControl1.Refresh(); break;
                case "tsImageZoomIn": imageControl1.ZoomIn(); break;
                case "tsImageZoomOut": imageControl1.ZoomOut(); break;
                case "tsImageRotateLeft": imageControl1.RotateLeft(); break;
                case "tsImageFlip": imageControl1.Flip(); break;
                case "tsImageRotateRight": imageControl1.RotateRight(); break;
                case "tsImageSave":
                    // Runs in addition to tsImageSave_Click; the angle is stored in the page
                    // before the control rewrites the image.
                    _currPageEntry.ApplyRotationAngle = imageControl1.RotatationAngle;
                    imageControl1.Rewrite();
                    break;

                // Opens the current file with the program the system associates with its type,
                // once a file has been shown.
                case "tsLabel":  // double click on the item to open file in external application
                    // Without a displayed file there is nothing to open.
                    if (String.IsNullOrEmpty(_filePath))
                        break;
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = _filePath;
                    System.Diagnostics.Process.Start(psi);
                    break;
            }
        }
    }
}
