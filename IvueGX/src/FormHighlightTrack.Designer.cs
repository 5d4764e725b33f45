namespace IvueGX
{
    partial class FormHighlightTrack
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
            this.lblFieldName = new System.Windows.Forms.Label();
            this.lblFieldValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFieldName
            // 
            this.lblFieldName.AutoEllipsis = true;
            this.lblFieldName.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFieldName.Location = new System.Drawing.Point(4, 4);
            this.lblFieldName.Size = new System.Drawing.Size(192, 16);
            // 
            // lblFieldValue
            // 
            this.lblFieldValue.AutoEllipsis = true;
            this.lblFieldValue.ForeColor = System.Drawing.Color.Blue;
            this.lblFieldValue.Location = new System.Drawing.Point(4, 24);
            this.lblFieldValue.Size = new System.Drawing.Size(192, 18);
            // 
            // FormHighlightTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(200, 48);
            this.Controls.Add(this.lblFieldName);
            this.Controls.Add(this.lblFieldValue);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormHighlightTrack";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblFieldName;
        private System.Windows.Forms.Label lblFieldValue;
    }
}
