/*
 * Fills the list from saved "url|domain" entries, keeps OK disabled unless exactly one row is
 * selected, and lets a double-click take the same path as OK.
 */
using System;
using System.Windows.Forms;

using IvueGX.Properties;

namespace IvueGX
{
    /// <summary>
    /// Picks one of the servers used before (Settings.AltSPSList, "url|domain" entries); OK
    /// returns the chosen pair as URL and Domain.
    /// </summary>
    public partial class FormSelectSPS : Form
    {
        public FormSelectSPS()
        {
            InitializeComponent();
        }

        public string URL { get; private set; }
        public string Domain { get; private set; }

        private void FormSelectSPS_Load(object sender, EventArgs e)
        {
            if (Settings.Default.AltSPSList == null)
                return;

            foreach (string entry in Settings.Default.AltSPSList)
            {
                string[] parts = entry.Split('|');
                // An entry without '|' gets an empty domain column, so SubItems[1] always exists
                // later; "a|b|c" keeps only "a" and "b".
                lvServers.Items.Add(parts[0]).SubItems.Add(parts.Length > 1 ? parts[1] : string.Empty);
            }
        }

        private void lvServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lvServers.SelectedItems.Count == 1;
        }

        private void lvServers_DoubleClick(object sender, EventArgs e)
        {
            // PerformClick does nothing while OK is disabled, so a double-click with no selection
            // never reaches SelectedItems[0].
            btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            URL = lvServers.SelectedItems[0].Text;
            Domain = lvServers.SelectedItems[0].SubItems[1].Text;
            // OK carries no DialogResult of its own, so this assignment is what closes the dialog
            // with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
