namespace IvueGX
{
	partial class FormProgress2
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

		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblIndicator1Var = new System.Windows.Forms.Label();
			this.lblIndicator2Var = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pbIndicator1 = new UCProgressBar();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.Orange;
			this.lblHeader.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.ForeColor = System.Drawing.Color.Black;
			this.lblHeader.Location = new System.Drawing.Point(1, 1);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(399, 18);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "lblHeader";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIndicator1Var
			// 
			this.lblIndicator1Var.BackColor = System.Drawing.Color.Transparent;
			this.lblIndicator1Var.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIndicator1Var.ForeColor = System.Drawing.Color.Black;
			this.lblIndicator1Var.Location = new System.Drawing.Point(4, 25);
			this.lblIndicator1Var.Name = "lblIndicator1Var";
			this.lblIndicator1Var.Size = new System.Drawing.Size(393, 14);
			this.lblIndicator1Var.TabIndex = 1;
			this.lblIndicator1Var.Text = "lblIndicator1Var";
			// 
			// lblIndicator2Var
			// 
			this.lblIndicator2Var.BackColor = System.Drawing.Color.Transparent;
			this.lblIndicator2Var.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIndicator2Var.ForeColor = System.Drawing.Color.Black;
			this.lblIndicator2Var.Location = new System.Drawing.Point(4, 64);
			this.lblIndicator2Var.Name = "lblIndicator2Var";
			this.lblIndicator2Var.Size = new System.Drawing.Size(393, 14);
			this.lblIndicator2Var.TabIndex = 3;
			this.lblIndicator2Var.Text = "lblIndicator2Var";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Red;
			this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
			this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.Red;
			this.btnCancel.Location = new System.Drawing.Point(157, 90);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pbIndicator1
			// 
			this.pbIndicator1.BackColor = System.Drawing.Color.White;
			this.pbIndicator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbIndicator1.Location = new System.Drawing.Point(7, 42);
			this.pbIndicator1.Maximum = 100;
			this.pbIndicator1.Minimum = 0;
			this.pbIndicator1.Name = "pbIndicator1";
			this.pbIndicator1.Size = new System.Drawing.Size(387, 10);
			this.pbIndicator1.Step = 1;
			this.pbIndicator1.TabIndex = 2;
			this.pbIndicator1.Value = 0;
			// 
			// FormProgress2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(401, 126);
			this.ControlBox = false;
			this.Controls.Add(this.pbIndicator1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.lblIndicator1Var);
			this.Controls.Add(this.lblIndicator2Var);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProgress2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FormProgress2_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblIndicator1Var;
		private System.Windows.Forms.Label lblIndicator2Var;
		private System.Windows.Forms.Button btnCancel;
		private UCProgressBar pbIndicator1;
	}
}
