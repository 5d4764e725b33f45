using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;

namespace IvueGX
{
    /// <summary>
    /// Chooses the index lists that the monitor watches: every list, grouped by application, with
    /// the watched ones checked. OK saves the checked ids in the indexing settings.
    /// </summary>
    public partial class FormIndexingListsMgr : Form
    {
        public FormIndexingListsMgr()
        {
            InitializeComponent();
        }

        private void FormIndexingListsMgr_Load(object sender, EventArgs e)
        {
            IndexListsInfo indexLists = null;

            try
            {
                indexLists = CloudClient.IndexingService.GetIndexLists(0);
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(ex);
            }

            if (null == indexLists || null == indexLists.indexLists)
            {
                // Nothing to choose from, so OK can't wipe the saved choice.
                lvIndexLists.Items.Add(LangResources.Resource.IDS_IDL_NOLISTSFOUND);
                btnOK.Enabled = false;
                return;
            }

            int[] monitored = UserIndexingSettings.Current.IndexingMonitorIdList ?? new int[0];

            // Grouped by application name as in the index list picker; AppRefId 0 is any
            // application, and lists of an application the user doesn't have are left out.
            SortedDictionary<string, IGrouping<int, IndexList>> sortedDict = new SortedDictionary<string, IGrouping<int, IndexList>>();
            foreach (var g in indexLists.indexLists.GroupBy(p => p.AppRefId))
            {
                if (g.Key == 0)
                    sortedDict.Add(LangResources.Resource.IDS_IDL_ANY, g);
                else if (Shared.ApplicationDict.ContainsKey(g.Key))
                    sortedDict.Add(Shared.ApplicationDict[g.Key].Name, g);
            }

            lvIndexLists.BeginUpdate();
            foreach (var s in sortedDict)
            {
                ListViewGroup group = lvIndexLists.Groups.Add(s.Key, s.Key);
                foreach (IndexList il in s.Value.OrderBy(p => p.Name))
                {
                    ListViewItem lvi = lvIndexLists.Items.Add(il.Name);
                    lvi.Group = group;
                    lvi.SubItems.Add(il.Type);
                    lvi.Tag = il;
                    lvi.Checked = monitored.Contains(il.Id);
                }
            }
            lvIndexLists.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            UserIndexingSettings.Current.IndexingMonitorIdList = lvIndexLists.CheckedItems.Cast<ListViewItem>()
                .Where(i => i.Tag != null).Select(i => ((IndexList)i.Tag).Id).ToArray();
            UserIndexingSettings.Current.Save();
        }
    }
}
