namespace IvueGX
{
    partial class FormZone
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
            this.lblComment = new System.Windows.Forms.Label();
            this.tbxComment = new System.Windows.Forms.TextBox();
            this.lblPAL = new System.Windows.Forms.Label();
            this.nudPAL = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSetAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPAL)).BeginInit();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(9, 9);
            this.lblComment.Text = "Comment:";
            // 
            // tbxComment
            // 
            this.tbxComment.Location = new System.Drawing.Point(12, 27);
            this.tbxComment.Size = new System.Drawing.Size(276, 21);
            this.tbxComment.TabIndex = 0;
            // 
            // lblPAL
            // 
            this.lblPAL.AutoSize = true;
            this.lblPAL.Location = new System.Drawing.Point(9, 62);
            this.lblPAL.Text = "Access level:";
            // 
            // nudPAL
            // 
            this.nudPAL.Location = new System.Drawing.Point(100, 60);
            this.nudPAL.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudPAL.Size = new System.Drawing.Size(50, 21);
            this.nudPAL.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(51, 96);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnSetAll
            // 
            this.btnSetAll.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSetAll.Location = new System.Drawing.Point(132, 96);
            this.btnSetAll.Size = new System.Drawing.Size(75, 23);
            this.btnSetAll.TabIndex = 3;
            this.btnSetAll.Text = "Apply to All";
            this.btnSetAll.Click += new System.EventHandler(this.btnSetAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 96);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // FormZone
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 131);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.tbxComment);
            this.Controls.Add(this.lblPAL);
            this.Controls.Add(this.nudPAL);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSetAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZone";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Redaction Zone";
            this.Load += new System.EventHandler(this.FormZone_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudPAL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox tbxComment;
        private System.Windows.Forms.Label lblPAL;
        private System.Windows.Forms.NumericUpDown nudPAL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSetAll;
        private System.Windows.Forms.Button btnCancel;
    }
}
