/*
 * A fixed-size dialog that shows and edits the shared indexing settings object. On load it fills a
 * checked list with eight option labels, ticks each one from UserIndexingSettings.Current, and
 * then checks the radio button that matches the stored post-commit action. Clicking OK copies
 * every tick and the chosen radio button back into that same object and saves it to disk. Cancel
 * only closes the dialog, so any edits are thrown away. UserIndexingSettings.Load must run before
 * the form loads, because Current is only assigned there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using Garrador.Cloud.Client;
using Garrador.GXConduit;

namespace IvueGX
{
    public class FormIndexingOptions : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckedListBox checkedListBoxOptions;
        /// <summary>
        /// Holds the four post-commit radio buttons, so checking one of them unchecks the others.
        /// </summary>
        private System.Windows.Forms.GroupBox gbxPostCommit;
        private System.Windows.Forms.RadioButton rbPreserveUnindexed;
        private System.Windows.Forms.RadioButton rbDeleteDocument;
        private System.Windows.Forms.RadioButton rbPreserveEntire;
        private System.Windows.Forms.RadioButton rbPrompt;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components =
            null;

		public FormIndexingOptions() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Runs on the form's Load event, which InitializeComponent wires up, so the controls show
        /// the saved settings before this form instance is first displayed.
        /// </summary>
        private void FormIndexingOptions_Load(object sender,
            System.EventArgs e)
        {
            // Each label's position is the index used by SetItemChecked below and by
            // GetItemChecked in buttonOK_Click, so inserting or reordering a label means changing
            // all three places together.
            checkedListBoxOptions.Items.Add("Enable Auto Exchange");
            checkedListBoxOptions.Items.Add("Enable Auto Acquire");
            checkedListBoxOptions.Items.Add("Post Commit (Retain Index Values)");
            checkedListBoxOptions.Items.Add("Do not show commit/append confirmation window");
            checkedListBoxOptions.Items.Add("Enable Auto Open Non-Image Pages Natively");
            checkedListBoxOptions.Items.Add("Enable detached viewer always on top");
            checkedListBoxOptions.Items.Add("Hide folder permission access level");
            checkedListBoxOptions.Items.Add("Move pages to Document on select (non-subfolder application)");

            // Index 0 is the first label added above, so if IndexingAutoExchange is true the
            // "Enable Auto Exchange" box starts ticked.
            checkedListBoxOptions.SetItemChecked(0,
                UserIndexingSettings.Current.IndexingAutoExchange);
            checkedListBoxOptions.SetItemChecked(1,
                UserIndexingSettings.Current.IndexingAutoAcquire);
            checkedListBoxOptions.SetItemChecked(2,
                UserIndexingSettings.Current.IndexingRetainIndexes);
            checkedListBoxOptions.SetItemChecked(3,
                UserIndexingSettings.Current.IndexingDisableAppendWindow);
            checkedListBoxOptions.SetItemChecked(4,
                UserIndexingSettings.Current.IndexingAutoOpenVFs);
            checkedListBoxOptions.SetItemChecked(5,
                UserIndexingSettings.Current.IndexingDetachedViewerOnTop);
            checkedListBoxOptions.SetItemChecked(6,
                UserIndexingSettings.Current.IndexingHideFolderPAL);
            checkedListBoxOptions.SetItemChecked(7,
                UserIndexingSettings.Current.IndexingMovePagesToDocument);

            // The stored int is cast back to the enum. A value outside 0 to 3 matches no case, so
            // no radio button starts checked.
            switch ((PostCommitActions)
                UserIndexingSettings.Current.IndexingPostCommitAction)
            {
                case PostCommitActions.Prompt:
                    rbPrompt.Checked = true;
                    break;

                case PostCommitActions.DeleteDocument:
                    rbDeleteDocument.Checked = true;
                    break;

                case PostCommitActions.PreserveDocument:
                    rbPreserveEntire.Checked = true;
                    break;

                case PostCommitActions.PreserveUnindexed:
                    rbPreserveUnindexed.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so this runs as the dialog closes with OK and writes
        /// every control back into the shared settings object.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            UserIndexingSettings.Current.IndexingAutoExchange =
                checkedListBoxOptions.GetItemChecked(0);
            UserIndexingSettings.Current.IndexingAutoAcquire =
                checkedListBoxOptions.GetItemChecked(1);
            UserIndexingSettings.Current.IndexingRetainIndexes =
                checkedListBoxOptions.GetItemChecked(2);
            UserIndexingSettings.Current.IndexingDisableAppendWindow =
                checkedListBoxOptions.GetItemChecked(3);
            UserIndexingSettings.Current.IndexingAutoOpenVFs =
                checkedListBoxOptions.GetItemChecked(4);
            UserIndexingSettings.Current.IndexingDetachedViewerOnTop =
                checkedListBoxOptions.GetItemChecked(5);
            UserIndexingSettings.Current.IndexingHideFolderPAL =
                checkedListBoxOptions.GetItemChecked(6);
            UserIndexingSettings.Current.IndexingMovePagesToDocument =
                checkedListBoxOptions.GetItemChecked(7);
            // Only one radio button can be checked, so at most one branch assigns. If none is
            // checked, for example after an out-of-range stored value, the previous post-commit
            // value is kept.
            if (rbPrompt.Checked)
                UserIndexingSettings.Current.IndexingPostCommitAction =
                    (int)PostCommitActions.Prompt;
            else if (rbDeleteDocument.Checked)
                UserIndexingSettings.Current.IndexingPostCommitAction =
                    (int)PostCommitActions.DeleteDocument;
            else if (rbPreserveEntire.Checked)
                UserIndexingSettings.Current.IndexingPostCommitAction =
                    (int)PostCommitActions.PreserveDocument;
            else if (rbPreserveUnindexed.Checked)
                UserIndexingSettings.Current.IndexingPostCommitAction =
                    (int)PostCommitActions.PreserveUnindexed;
            // Save writes the whole object, so settings this dialog never shows are saved again
            // with their current values.
            UserIndexingSettings.Current.Save();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, while the base class is
			// called in both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingOptions));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkedListBoxOptions = new System.Windows.Forms.CheckedListBox();
            this.gbxPostCommit = new System.Windows.Forms.GroupBox();
            this.rbPrompt = new System.Windows.Forms.RadioButton();
            this.rbDeleteDocument = new System.Windows.Forms.RadioButton();
            this.rbPreserveEntire = new System.Windows.Forms.RadioButton();
            this.rbPreserveUnindexed = new System.Windows.Forms.RadioButton();
            this.gbxPostCommit.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxOptions
            // 
            this.checkedListBoxOptions.CheckOnClick = true;
            this.checkedListBoxOptions.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBoxOptions, "checkedListBoxOptions");
            this.checkedListBoxOptions.Name = "checkedListBoxOptions";
            // 
            // gbxPostCommit
            // 
            this.gbxPostCommit.Controls.Add(this.rbPrompt);
            this.gbxPostCommit.Controls.Add(this.rbDeleteDocument);
            this.gbxPostCommit.Controls.Add(this.rbPreserveEntire);
            this.gbxPostCommit.Controls.Add(this.rbPreserveUnindexed);
            resources.ApplyResources(this.gbxPostCommit, "gbxPostCommit");
            this.gbxPostCommit.Name = "gbxPostCommit";
            this.gbxPostCommit.TabStop = false;
            // 
            // rbPrompt
            // 
            resources.ApplyResources(this.rbPrompt, "rbPrompt");
            this.rbPrompt.Name = "rbPrompt";
            this.rbPrompt.TabStop = true;
            this.rbPrompt.UseVisualStyleBackColor = true;
            // 
            // rbDeleteDocument
            // 
            resources.ApplyResources(this.rbDeleteDocument, "rbDeleteDocument");
            this.rbDeleteDocument.Name = "rbDeleteDocument";
            this.rbDeleteDocument.TabStop = true;
            this.rbDeleteDocument.UseVisualStyleBackColor = true;
            // 
            // rbPreserveEntire
            // 
            resources.ApplyResources(this.rbPreserveEntire, "rbPreserveEntire");
            this.rbPreserveEntire.Name = "rbPreserveEntire";
            this.rbPreserveEntire.TabStop = true;
            this.rbPreserveEntire.UseVisualStyleBackColor = true;
            // 
            // rbPreserveUnindexed
            // 
            resources.ApplyResources(this.rbPreserveUnindexed, "rbPreserveUnindexed");
            this.rbPreserveUnindexed.Name = "rbPreserveUnindexed";
            this.rbPreserveUnindexed.TabStop = true;
            this.rbPreserveUnindexed.UseVisualStyleBackColor = true;
            // 
            // FormIndexingOptions
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.gbxPostCommit);
            this.Controls.Add(this.checkedListBoxOptions);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingOptions";
            this.Load += new System.EventHandler(this.FormIndexingOptions_Load);
            this.gbxPostCommit.ResumeLayout(false);
            this.gbxPostCommit.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
