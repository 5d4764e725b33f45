using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Garrador.Cloud.WsCore;

namespace IvueGX
{
    /// <summary>
    /// Picks which of the included search indexes (IncludeList, names without their prefix) go
    /// into the application's searchIndexDuplication list; OK stores and saves the choice.
    /// </summary>
    public partial class FormSearchIndexDup : Form
    {
        public FormSearchIndexDup()
        {
            InitializeComponent();
        }

        public ApplicationDesign AppDesign { get; set; }
        public UserAppOptions AppOptions { get; set; }
        public List<string> IncludeList { get; set; }

        private void FormSearchIndexDup_Load(object sender, EventArgs e)
        {
            if (AppDesign != null)
                Text = Text + " - " + AppDesign.Name;

            foreach (string index in IncludeList)
                clbIndexes.Items.Add(index, AppOptions.searchIndexDuplication != null && AppOptions.searchIndexDuplication.Contains(index));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            AppOptions.searchIndexDuplication = clbIndexes.CheckedItems.Cast<string>().ToList();
            AppOptions.Save();
        }
    }
}
