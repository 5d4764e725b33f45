/*
 * Edits the connection settings in Settings.Default. Load copies the stored values into the
 * controls, and OK copies them back and saves them. Cancel leaves the settings untouched. OK also
 * records the current URL and domain pair in AltSPSList. The button that picks from that list
 * stays disabled until the list exists, and picking only fills the two text boxes; nothing is
 * saved until OK.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using IvueGX.Properties;

namespace IvueGX
{
    public partial class FormConfig : Form
    {
        public FormConfig()
        {
            InitializeComponent();
        }

        private void FormConfig_Load(System.Object sender, System.EventArgs e)
        {
            this.textBoxServerURL.Text = Settings.Default.ConnectURL;
            this.textBoxServerDomainName.Text = Settings.Default.ConnectDomain;

            this.checkBoxShowLogin.Checked = Settings.Default.ShowLogin;
            this.checkBoxRoamingProfiles.Checked = Settings.Default.RoamingProfiles;
            
            // The stored value is matched against the combo items ignoring case, because OK
            // saves it lowercased.
            string runAs = Settings.Default.RunAs;
            if (!string.IsNullOrEmpty(runAs))
            {
                foreach (string item in this.comboBoxRemoteControl.Items)
                {
                    if (runAs.Equals(item, StringComparison.OrdinalIgnoreCase))
                    {
                        this.comboBoxRemoteControl.SelectedItem = item;
                        break;
                    }
                }
            }
            // The list is created by the first OK, so before any OK there is nothing to choose
            // from.
            if (Settings.Default.AltSPSList != null)
                this.buttonSPS.Enabled = true;
            else
                this.buttonSPS.Enabled = false;
        }

        private void buttonOK_Click(System.Object sender, System.EventArgs e)
        {
            // This must run before the Contains check, which would otherwise be called on a null
            // list.
            if (Settings.Default.AltSPSList == null)
                Settings.Default.AltSPSList = new StringCollection();

            // The pair is stored as one string, URL then "|" then domain, so URL "a" with domain
            // "b" gives "a|b". An exact match that is already in the list is not added again.
            string item = this.textBoxServerURL.Text + "|" + this.textBoxServerDomainName.Text;

            if (!Settings.Default.AltSPSList.Contains(item))
                Settings.Default.AltSPSList.Add(this.textBoxServerURL.Text + "|" + this.textBoxServerDomainName.Text);

            Settings.Default.ConnectURL = this.textBoxServerURL.Text;
            Settings.Default.ConnectDomain = this.textBoxServerDomainName.Text;

            Settings.Default.ShowLogin = this.checkBoxShowLogin.Checked;
            Settings.Default.RoamingProfiles = this.checkBoxRoamingProfiles.Checked;
            // With no item selected, the stored RunAs value is kept as it was.
            if (this.comboBoxRemoteControl.SelectedItem != null)
                Settings.Default.RunAs = this.comboBoxRemoteControl.SelectedItem.ToString().ToLower();
            // The designer gives this button DialogResult.OK, so the form closes with OK after
            // this handler has run.
            Settings.Default.Save();
        }

        private void FormConfig_DoubleClick(object sender, EventArgs e)
        {
        }

        private void FormConfig_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a right-button double-click changes the height, to 512 pixels. Other buttons do
            // nothing.
            if (e.Button == MouseButtons.Right)
            {
                Height = 512;
            }
        }

        private void comboBoxRemoteControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is saved with the other settings by OK, so Cancel undoes it.
        }

        private void buttonSPS_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the block ends, so its URL and Domain are read inside
            // the block.
            using (FormSelectSPS frmSelect = new FormSelectSPS())
            {
                if (frmSelect.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxServerURL.Text = frmSelect.URL;
                    this.textBoxServerDomainName.Text = frmSelect.Domain;
                }
            }
        }
    }
}
