namespace IvueGX
{
	partial class FormTrace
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
			this.tbxTraceInfo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbxTraceInfo
			// 
			this.tbxTraceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbxTraceInfo.Location = new System.Drawing.Point(12, 12);
			this.tbxTraceInfo.Multiline = true;
			this.tbxTraceInfo.Name = "tbxTraceInfo";
			this.tbxTraceInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxTraceInfo.Size = new System.Drawing.Size(424, 193);
			this.tbxTraceInfo.TabIndex = 0;
			// 
			// FormTrace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 217);
			this.Controls.Add(this.tbxTraceInfo);
			this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormTrace";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Trace";
			this.Load += new System.EventHandler(this.FormTrace_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox tbxTraceInfo;
	}
}
