namespace IvueGX
{
    partial class FormIndexingPAL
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
            this.labelAssoc = new System.Windows.Forms.Label();
            this.nudPAL = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPAL)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAssoc
            // 
            this.labelAssoc.AutoEllipsis = true;
            this.labelAssoc.Location = new System.Drawing.Point(9, 14);
            this.labelAssoc.Size = new System.Drawing.Size(100, 16);
            // 
            // nudPAL
            // 
            this.nudPAL.Location = new System.Drawing.Point(115, 12);
            this.nudPAL.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudPAL.Size = new System.Drawing.Size(50, 21);
            this.nudPAL.TabIndex = 0;
            this.nudPAL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 45);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 45);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // FormIndexingPAL
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 80);
            this.Controls.Add(this.labelAssoc);
            this.Controls.Add(this.nudPAL);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormIndexingPAL";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Access Level";
            ((System.ComponentModel.ISupportInitialize)(this.nudPAL)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Label labelAssoc;
        internal System.Windows.Forms.NumericUpDown nudPAL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
