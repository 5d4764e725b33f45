/*
 * Dialog that saves the caller's OCR recognition zones as a template on the indexing service,
 * scoped to an indexing list or a whole application. The caller sets AppId, ListId and
 * RecogZoneList before showing it. Load fills the list view from RecogZoneList, and removing
 * checked rows also removes those entries from that list. OK looks up any existing template for
 * the chosen scope in RecogTemplateStore, optionally replaces it, then sends the new one and keeps
 * the store in step with what the service accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;
using static IvueGX.Shared;

namespace IvueGX
{
    public partial class FormIndexingTemplate : Form
    {
        public FormIndexingTemplate()
        {
            InitializeComponent();
        }

        public int        AppId                   { get; set; }
        public int        ListId                  { get; set; }
        /// <summary>
        /// The caller's own list: removals here change it, and row i of lvFieldZones stays entry i
        /// of this list.
        /// </summary>
        public List<RecogZone>RecogZoneList       { get; set; }
        public string     TemplateName            { get { return tbxTemplateName.Text; } }

        private void FormIndexingTemplate_Load(object sender, EventArgs e)
        {
            foreach (RecogZone rz in RecogZoneList)
            {
                ListViewItem lvi = lvFieldZones.Items.Add(rz.FieldName);
                // Origin then size, three decimals each: X=0.1234, Y=0.5, Width=0.25, Height=0.1
                // shows as "(0.123 , 0.500) 0.250 x 0.100".
                string s = string.Format("({0:0.000} , {1:0.000}) {2:0.000} x {3:0.000}", rz.ZoneRect.X, rz.ZoneRect.Y, rz.ZoneRect.Width, rz.ZoneRect.Height);
                lvi.SubItems.Add(s);
            }

            btnRemove.Enabled = false;
            btnOK.Enabled = false;

            // With no list id only application scope is possible, so the list option is unchecked
            // and locked.
            if (ListId == 0)
            {
                rbIndexingList.Checked = false;
                rbIndexingList.Enabled = false;
                rbApplication.Checked = true;
            }
        }

        private void lvFieldZones_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (lvFieldZones.CheckedItems.Count > 0)
            {
                btnRemove.Enabled = true;
                btnRemove.Text = string.Format("Remove ({0})", lvFieldZones.CheckedItems.Count);
            }
            else
            {
                btnRemove.Enabled = false;
                btnRemove.Text = "Remove";
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvFieldZones.CheckedItems)
            {
                // Removes by the row's current index before the row goes, so the list entry and
                // the row drop together and indices keep matching.
                RecogZoneList.RemoveAt(lvi.Index);
                lvi.Remove();
            }

            btnRemove.Enabled = false;
            btnRemove.Text = "Remove";
        }

        private void tbxTemplateName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = (tbxTemplateName.TextLength > 0);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            RecogTemplate rt = null;

            // For application scope the match is the template with ListId 0 and this AppId.
            // SingleOrDefault throws if the store holds more than one match.
            if( rbIndexingList.Checked)
                rt = RecogTemplateStore.IndexRecogTemplates.SingleOrDefault(p => p.ListId.Equals(ListId));
            else
                rt = RecogTemplateStore.IndexRecogTemplates.SingleOrDefault(p => (p.ListId == 0 && p.AppId == AppId));

            if (rt != null)
            {
                // The replacement takes the existing template's name, since the new template's
                // name is read from this box further down.
                this.tbxTemplateName.Text = rt.TemplateName;

                if (DialogResult.Yes != MessageBox.Show("Are you sure you want to replace this existing template?", "Save Template", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;

                // The old template is deleted on the service before the new one is added (it has
                // the same name); if the add then fails, the old one is added back below.
                CloudClient.IndexingService.GetService().DeleteRecogTemplate(InternalClient.SessionID, rt.Id);
                RecogTemplateStore.IndexRecogTemplates.Remove(RecogTemplateStore.IndexRecogTemplates.Single(p => p.Id == rt.Id));
            }

            RecogTemplate nrt = new RecogTemplate();

            List<RecogTemplateZone> list = new List<RecogTemplateZone>();

            for (int i = 0; i < RecogZoneList.Count; i++)
            {
                RecogTemplateZone rtz = new RecogTemplateZone();

                rtz.FieldRef = RecogZoneList[i].FieldName;
                rtz.X = RecogZoneList[i].ZoneRect.X;
                rtz.Y = RecogZoneList[i].ZoneRect.Y;
                rtz.Width = RecogZoneList[i].ZoneRect.Width;
                rtz.Height = RecogZoneList[i].ZoneRect.Height;

                list.Add(rtz);
            }

            // Application scope is stored as ListId 0, the same marker the lookup above uses.
            nrt.ListId = rbIndexingList.Checked ? ListId: 0;
            nrt.AppId = AppId;
            nrt.TemplateName = tbxTemplateName.Text;
            nrt.TemplateZones = list.ToArray();

            int result = CloudClient.IndexingService.GetService().AddRecogTemplate(InternalClient.SessionID, nrt);

            // On failure the deleted template is sent back, and it returns to the local store only
            // if the service accepts it again.
            if (result != 1 && rt != null && CloudClient.IndexingService.GetService().AddRecogTemplate(InternalClient.SessionID, rt) == 1)
                RecogTemplateStore.IndexRecogTemplates.Add(rt);

            // Both failure messages leave the dialog open, so the user can change the name and
            // retry.
            if (result == 2601)
            {
                MessageBox.Show("A template with that name already exists", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (result != 1)
            {
                MessageBox.Show("An error has occured", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                RecogTemplateStore.IndexRecogTemplates.Add(nrt);
                // Reached only when the service returned 1; setting DialogResult closes a modal
                // dialog.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
