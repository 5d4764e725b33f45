namespace IvueGX
{
    partial class FormIndexingPostCommit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.rbPreserveDocument = new System.Windows.Forms.RadioButton();
            this.rbPreserveUnindexed = new System.Windows.Forms.RadioButton();
            this.rbDeleteDocument = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(9, 9);
            this.lblInfo.Size = new System.Drawing.Size(320, 18);
            // 
            // rbPreserveDocument
            // 
            this.rbPreserveDocument.Location = new System.Drawing.Point(12, 32);
            this.rbPreserveDocument.Size = new System.Drawing.Size(320, 20);
            this.rbPreserveDocument.TabIndex = 0;
            this.rbPreserveDocument.Text = "Keep the whole document in the list";
            // 
            // rbPreserveUnindexed
            // 
            this.rbPreserveUnindexed.Location = new System.Drawing.Point(12, 56);
            this.rbPreserveUnindexed.Size = new System.Drawing.Size(320, 20);
            this.rbPreserveUnindexed.TabIndex = 1;
            this.rbPreserveUnindexed.Text = "Delete the committed pages, keep the unassigned ones";
            // 
            // rbDeleteDocument
            // 
            this.rbDeleteDocument.Location = new System.Drawing.Point(12, 80);
            this.rbDeleteDocument.Size = new System.Drawing.Size(320, 20);
            this.rbDeleteDocument.TabIndex = 2;
            this.rbDeleteDocument.Text = "Delete the document";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(176, 112);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 112);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // FormIndexingPostCommit
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 147);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.rbPreserveDocument);
            this.Controls.Add(this.rbPreserveUnindexed);
            this.Controls.Add(this.rbDeleteDocument);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingPostCommit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Document Committed";
            this.Load += new System.EventHandler(this.FormIndexingPostCommit_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.RadioButton rbPreserveDocument;
        private System.Windows.Forms.RadioButton rbPreserveUnindexed;
        private System.Windows.Forms.RadioButton rbDeleteDocument;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
