/*
 * Lists the stored recognition templates so the user can preview, apply or delete one. Before the
 * form is shown, the caller must set IndexingLists, which Load uses to name each template's list,
 * and ImageViewer, which draws the zones of the selected template. The templates come from the
 * shared cache in RecogTemplateStore. Each row's Tag holds the template Id, and that Id is how
 * selection, Apply and Delete find the template again. Apply puts the chosen template in
 * ApplyRecogTemplate and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;
using Garrador.UI.ImageViewer;

using IvueGX.Properties;

namespace IvueGX
{
    public partial class FormIndexingTemplateMgr : Form
    {
        private ImageControl _imageViewer;
        private Dictionary<int, string> _indexingLists;
        private RecogTemplate _applyRecogTemplate;


        public FormIndexingTemplateMgr()
        {
            InitializeComponent();
        }

        public ImageControl ImageViewer
        {
            get { return _imageViewer; }
            set { _imageViewer = value; }
        }

        public Dictionary<int, string> IndexingLists
        {
            get { return _indexingLists; }
            set { _indexingLists = value; }
        }

        /// <summary>
        /// Only btnApply sets this, so it stays null unless the dialog closed through Apply.
        /// </summary>
        public RecogTemplate ApplyRecogTemplate
        {
            get { return _applyRecogTemplate; }
            private set { _applyRecogTemplate = value; }
        }

        private void FormIndexingTemplateMgr_Load(object sender, EventArgs e)
        {
            // If the fetch fails, the list is left empty. Delete is then never enabled, and Apply
            // does nothing.
            if (!RecogTemplateStore.Localize())
                return;
            foreach (var recogTemplate in RecogTemplateStore.IndexRecogTemplates.OrderBy(p => p.TemplateName))
            {
                var item = this.lvTemplates.Items.Add(recogTemplate.TemplateName);
                item.Tag = recogTemplate.Id;
                // A ListId of zero or less is shown as "Any". An Id that IndexingLists does not
                // contain is shown as "Unknown".
                if (recogTemplate.ListId > 0)
                {
                    if (IndexingLists.ContainsKey(recogTemplate.ListId))
                        item.SubItems.Add(IndexingLists[recogTemplate.ListId]);
                    else
                        item.SubItems.Add("Unknown");
                }
                else
                {
                    item.SubItems.Add("Any");
                }
                if (Shared.ApplicationDict.ContainsKey(recogTemplate.AppId))
                    item.SubItems.Add(Shared.ApplicationDict[recogTemplate.AppId].Name);
                else
                    item.SubItems.Add("Unknown");
            }
            // Delete stays off until a row is selected.
            this.btnDelete.Enabled = false;
        }

        private void ShowZones(RecogTemplateZone[] templateZones)
        {
            var overlayList = new List<ROIOverlayObject>();
            foreach (RecogTemplateZone recogTemplateZone in templateZones)
            {
                var overlay = new ROIOverlayObject();
                // Each zone becomes one rectangle with a red border and light yellow fill, at the
                // template's own X, Y, Width and Height.
                overlay.RoiRect = new System.Drawing.RectangleF(recogTemplateZone.X, recogTemplateZone.Y, recogTemplateZone.Width, recogTemplateZone.Height);
                overlay.RoiBorderColor = System.Drawing.Color.Red;
                overlay.RoiFillColor = System.Drawing.Color.LightYellow;
                overlayList.Add(overlay);
            }
            ImageViewer.OverlayROIObjects(overlayList);
        }

        private void lvTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so this branch runs whenever a row is selected.
            if (this.lvTemplates.SelectedItems.Count == 1)
            {
                this.btnDelete.Enabled = true;
                var id = (int) this.lvTemplates.SelectedItems[0].Tag;

                // Single throws an exception unless exactly one cached template has this Id.
                RecogTemplate template =
                    RecogTemplateStore.IndexRecogTemplates.Single(p => p.Id == id);

                ShowZones(template.TemplateZones);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this.lvTemplates.SelectedItems.Count != 1)
                return;
            var id = (int) this.lvTemplates.SelectedItems[0].Tag;
            ApplyRecogTemplate =
                RecogTemplateStore.IndexRecogTemplates.Single(p => p.Id == id);
            // Setting DialogResult closes the modal form. The caller then reads
            // ApplyRecogTemplate.
            DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvTemplates.SelectedItems.Count != 1)
                return;
            int id = (int) this.lvTemplates.SelectedItems[0].Tag;
            // The service call comes first. If it throws, the row and the cached template are both
            // kept.
            CloudClient.IndexingService.GetService().DeleteRecogTemplate(Shared.InternalClient.SessionID, id);
            this.lvTemplates.SelectedItems[0].Remove();
            // The template is also removed from the shared cache, because Localize will not fetch
            // the list again.
            RecogTemplateStore.IndexRecogTemplates.Remove(RecogTemplateStore.IndexRecogTemplates.Single(p => p.Id == id));
            this.btnDelete.Enabled = false;
        }
    }
}
