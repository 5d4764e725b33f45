/*
 * Drives two parts of the indexing control: template-based zone recognition on the page image, and
 * moving documents to another index list. The zone list in _recogZoneList is shared state.
 * SetAutoTemplate fills it from a stored template, ShowRecogZonesOnImage draws it, and the
 * save-template dialog receives it. AutoProcessRecogZones and PerformAutoRecog apply a template by
 * extracting text per zone into the matching input controls. The move handlers ask for a target
 * list and close the open document. They then call the cloud indexing service, removing grid rows
 * only for documents whose move succeeded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Garrador.UI.ImageViewer;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;

namespace IvueGX
{
    public partial class FormIndexingControl : UserControl
    {
        #region Methods - Extraction Zones (Auto Recog)

        /// <summary>
        /// Builds one red-bordered, light-yellow overlay per zone in _recogZoneList. When there are
        /// no zones it passes null rather than an empty list, so the overlay call gets null.
        /// </summary>
        private void ShowRecogZonesOnImage()
        {
            List<ROIOverlayObject> roiObjects = new List<ROIOverlayObject>();
            ROIOverlayObject roiObject;

            foreach (RecogZone rz in _recogZoneList)
            {
                roiObject = new ROIOverlayObject();
                roiObject.RoiRect = rz.ZoneRect;
                roiObject.RoiBorderColor = Color.Red;
                roiObject.RoiFillColor = Color.LightYellow;
                roiObjects.Add(roiObject);
            }

            if (roiObjects.Count > 0)
            {
                imageControlIndexing.OverlayROIObjects(roiObjects);
            }
            else
            {
                imageControlIndexing.OverlayROIObjects(null);
            }
        }
        /// <summary>
        /// Empties the shared zone list as well as the overlay, so a later display or template save
        /// starts with no zones.
        /// </summary>
        private void tsImageRecogClearZones_Click(object sender, EventArgs e)
        {
            _recogZoneList.Clear();
            imageControlIndexing.OverlayROIObjects(null);
        }
        /// <summary>
        /// Redraws the current zones first so they are visible while the template dialog is open.
        /// An OK result triggers no further work here.
        /// </summary>
        private void tsImageRecogSaveTemplate_Click(object sender, EventArgs e)
        {
            ShowRecogZonesOnImage();
            
            using (FormIndexingTemplate fit = new FormIndexingTemplate())
            {
                fit.AppId = _currIndexList.AppRefId;
                fit.ListId = _currIndexList.Id;
                // The dialog is given the field's list object together with the current list's app
                // and list ids.
                fit.RecogZoneList = _recogZoneList;
                if (DialogResult.OK == fit.ShowDialog())
                {
                }
            }
        }
        private void tsImageTemplatesMgr_Click(object sender, EventArgs e)
        {
            // The index lists are fetched before the dialog opens so the manager can offer an
            // id-to-name choice. Dictionary.Add throws if two lists share an Id.
            IndexListsInfo listInfo = CloudClient.IndexingService.GetIndexLists(0);

            using (FormIndexingTemplateMgr fitm = new FormIndexingTemplateMgr())
            {
                fitm.ImageViewer = imageControlIndexing;
                fitm.IndexingLists = new Dictionary<int, string>();

                foreach (IndexList il in listInfo.indexLists)
                    fitm.IndexingLists.Add(il.Id, il.Name);

                if (DialogResult.OK == fitm.ShowDialog())
                {
                    // The chosen template is applied to the current image at once. It is then kept
                    // in _currAutoRecogTemplate so PerformAutoRecog can reapply it, and the toggle
                    // is enabled and checked.
                    AutoProcessRecogZones(fitm.ApplyRecogTemplate);
                    _currAutoRecogTemplate = fitm.ApplyRecogTemplate;

                    _autoRecog = true;
                    tsImageTemplateAutoEnabled.Enabled = true;
                    tsImageTemplateAutoEnabled.Checked = true;
                    tsImageRecogTplName.Text = fitm.ApplyRecogTemplate.TemplateName;
                }
            }
        }

        /// <summary>
        /// Does nothing unless PerformRecognition returns true. Each template zone gets an overlay
        /// and an extraction, whether or not a field matches it. A FieldRef matching no input
        /// control in either panel is skipped without notice.
        /// </summary>
        private void AutoProcessRecogZones(RecogTemplate recogTemplate)
        {
            if (PerformRecognition())
            {
                List<ROIOverlayObject> roiObjects = new List<ROIOverlayObject>();

                foreach (RecogTemplateZone rz in recogTemplate.TemplateZones)
                {
                    // Draw zone on image.
                    RectangleF zoneRect = new RectangleF(rz.X, rz.Y, rz.Width, rz.Height);

                    ROIOverlayObject roiObject = new ROIOverlayObject();
                    roiObject.RoiRect = zoneRect;
                    roiObject.RoiBorderColor = Color.Red;
                    roiObject.RoiFillColor = Color.LightYellow;
                    roiObjects.Add(roiObject);

                    string value = PerformZoneExtraction(zoneRect);

                    // Find control with fieldRef and set value
                    ControlLayoutPanel panel = (ControlLayoutPanel)panelIndexes.Tag;
                    // Assumes panelIndexes.Tag holds a ControlLayoutPanel. SingleOrDefault throws
                    // if two input controls share the name.
                    Control control = panel.InputControls.SingleOrDefault(c => c.Name == rz.FieldRef);
                    if (control != null)
                    {
                        panel.SetControlText(rz.FieldRef, value);
                    }
                    else
                    {
                        // The attributes panel is searched only when the index panel has no
                        // control of that name, and only if its Tag is set.
                        panel = (ControlLayoutPanel)panelAttributes.Tag;
                        if(panel!=null)
                        {
                            control = panel.InputControls.SingleOrDefault(c => c.Name == rz.FieldRef);
                            if (control != null)
                            {
                                panel.SetControlText(rz.FieldRef, value);
                            }
                        }
                    }
                }

                // The overlay is replaced once all fields are filled. A template with no zones
                // passes an empty list here, unlike the null used by ShowRecogZonesOnImage.
                imageControlIndexing.OverlayROIObjects(roiObjects);
            }
        }
        /// <summary>
        /// Loads the stored template for the current list and turns auto recognition on or off. If
        /// Localize fails, it returns after clearing the zones, leaving the toolbar and auto flags
        /// as they were.
        /// </summary>
        private void SetAutoTemplate()
        {
            _recogZoneList.Clear();

            if (!RecogTemplateStore.Localize())
                return;

            toolStripImageTemplates.Enabled = true;

            // An AppRefId of 0 skips the lookup and falls through to disabling auto mode.
            if(_currIndexList.AppRefId!=0)
            {
                // An exact list match wins. Otherwise an app-wide template, stored with ListId 0
                // and the same AppId, is used. SingleOrDefault throws if more than one template
                // matches either query.
                RecogTemplate recogTemplate = RecogTemplateStore.IndexRecogTemplates.SingleOrDefault(p => p.ListId == _currIndexList.Id);
                if (recogTemplate == null)
                {
                    // Look deeper 
                    recogTemplate = RecogTemplateStore.IndexRecogTemplates.SingleOrDefault(p => p.ListId == 0 && p.AppId == _currIndexList.AppRefId);
                }

                if (recogTemplate != null)
                {
                    _currAutoRecogTemplate = recogTemplate;

                    _autoRecog = true;
                    tsImageTemplateAutoEnabled.Enabled = true;
                    tsImageTemplateAutoEnabled.Checked = true;
                    tsImageRecogTplName.Text = recogTemplate.TemplateName;

                    // The template zones are copied into _recogZoneList so showing zones or saving
                    // a template works on them.
                    foreach (RecogTemplateZone rz in recogTemplate.TemplateZones)
                    {
                        RecogZone recogZone = new RecogZone();
                        recogZone.FieldName = rz.FieldRef;
                        recogZone.ZoneRect = new RectangleF(rz.X, rz.Y, rz.Width, rz.Height);
                        _recogZoneList.Add(recogZone);
                    }
                    _currRecogPageNum = 1;
                    return;
                }
            }
            // Reached when AppRefId is 0 or no template matched, so the toggle is disabled and the
            // template name cleared.
            _autoRecog = false;
            tsImageTemplateAutoEnabled.Enabled = false;
            tsImageTemplateAutoEnabled.Checked = false;
            tsImageRecogTplName.Text = string.Empty;
        }
        /// <summary>
        /// Runs only when a template has been loaded, either by SetAutoTemplate or the manager
        /// dialog, and the user has left the toggle checked.
        /// </summary>
        private void PerformAutoRecog()
        {
            if (_autoRecog && (tsImageTemplateAutoEnabled.Checked))
                AutoProcessRecogZones(_currAutoRecogTemplate);
        }
        /// <summary>
        /// Changes only the toggle's look: green with image and text when on, black text only when
        /// off.
        /// </summary>
        private void tsImageTemplateAutoEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (tsImageTemplateAutoEnabled.Checked)
            {
                tsImageTemplateAutoEnabled.ForeColor = Color.DarkGreen;
                tsImageTemplateAutoEnabled.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                tsImageTemplateAutoEnabled.ForeColor = Color.Black;
                tsImageTemplateAutoEnabled.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
        }
        /// <summary>
        /// If zone banding is active, the OCR button is clicked first so that mode is left through
        /// its own handler before the buttons change state.
        /// </summary>
        private void UIUpdateRecog(bool enabled)
        {
            if (_isZoneBanding)
                tsImageOCR.PerformClick();

            if (enabled)
            {
                tsImageOCR.Enabled = true;
                tsImageRecogShowZones.Enabled = true;
                tsImageRecogClearZones.Enabled = true;
                tsImageRecogSaveTemplate.Enabled = true;
            }
            else
            {
                // Disabling also resets the OCR button's caption and checked state, so it starts
                // unchecked when re-enabled.
                tsImageOCR.Text = "Recognize";
                tsImageOCR.Checked = false;
                tsImageOCR.Enabled = false;
                tsImageRecogShowZones.Enabled = false;
                tsImageRecogClearZones.Enabled = false;
                tsImageRecogSaveTemplate.Enabled = false;
            }
        }
        #endregion

        #region Methods - Move List

        /// <summary>
        /// Only a single selected row can be moved. The target is chosen before anything is closed,
        /// so cancelling the dialog leaves the open document untouched.
        /// </summary>
        private void menuItemMove_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.SelectedRows.Count != 1)
                return;

            IndexList listMoveTo = GetMoveToList();
            if (listMoveTo == null)
                return;

            // The selected row's document and row index are captured before closing the current
            // document, since the move and the row removal rely on them afterwards.
            IndexDocument doc = (IndexDocument)dgvDocuments.SelectedRows[0].Tag;
            int docId = doc.DocId;
            int rowIndex = dgvDocuments.SelectedRows[0].Index;

            // The open document is closed before the service call moves it.
            CloseCurrentDocument();

            // Tells the service whether source and target lists belong to the same app.
            bool sameApp = listMoveTo.AppRefId == _currIndexList.AppRefId;

            Cursor = Cursors.WaitCursor;
            try
            {
                RequestResult rr = CloudClient.IndexingService.GetService().MoveIndexListDocument(Shared.InternalClient.SessionID, _currIndexList.Id, docId, listMoveTo.Id, sameApp, null);
                if (rr.ServiceError != null)
                {
                    MessageBox.Show(rr.ServiceError.Message, "Service Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The row and cached document are removed only when there is no service error
                    // and the status is 0. Any other status leaves them without a message.
                    if (rr.StatusCode == 0)
                    {
                        dgvDocuments.Rows.RemoveAt(rowIndex);
                        _currIndexDocuments.Remove(doc);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Moves every row, always taking row 0, because each successful move removes that row and
        /// exposes the next. The first service error (shown) or nonzero status (silent) stops the
        /// loop, leaving the remaining rows in place.
        /// </summary>
        private void menuItemMoveAll_Click(object sender, EventArgs e)
        {
            if(dgvDocuments.Rows.Count == 0)
                return;

            IndexList listMoveTo = GetMoveToList();
            if(listMoveTo == null)
                return;

            CloseCurrentDocument();

            bool sameApp = listMoveTo.AppRefId == _currIndexList.AppRefId;

            Cursor = Cursors.WaitCursor;
            try
            {
                while (dgvDocuments.Rows.Count > 0)
                {
                    IndexDocument doc = (IndexDocument)dgvDocuments.Rows[0].Tag;

                    RequestResult rr = CloudClient.IndexingService.GetService().MoveIndexListDocument(Shared.InternalClient.SessionID, _currIndexList.Id, doc.DocId, listMoveTo.Id, sameApp, null);
                    if (rr.ServiceError != null)
                    {
                        MessageBox.Show(rr.ServiceError.Message, "Service Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                    else
                    {
                        if (rr.StatusCode != 0)
                            break;

                        dgvDocuments.Rows.RemoveAt(0);
                        _currIndexDocuments.Remove(doc);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Returns the list picked in the dialog, or null on cancel, which callers treat as abort.
        /// The selection is read inside the using block, before the dialog is disposed.
        /// </summary>
        private IndexList GetMoveToList()
        {
            using (FormIndexingMoveDocuments fimd = new FormIndexingMoveDocuments())
            {
                if (DialogResult.OK == fimd.ShowDialog())
                {
                    return fimd.SelectedIndexList;
                }
            }
            return null;
        }
        #endregion

        #region Generated

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
