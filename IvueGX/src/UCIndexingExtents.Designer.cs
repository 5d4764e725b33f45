namespace IvueGX
{
    partial class UCIndexingExtents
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnMin = new System.Windows.Forms.Button();
            this.btnMax = new System.Windows.Forms.Button();
            this.nudLevel = new System.Windows.Forms.NumericUpDown();
            this.lblAccessLevel = new System.Windows.Forms.Label();
            this.cbxBookmark = new System.Windows.Forms.ComboBox();
            this.lblBookmark = new System.Windows.Forms.Label();
            this.tbxNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnExtClose = new System.Windows.Forms.Button();
            this.btnExtRemove = new System.Windows.Forms.Button();
            this.btExtApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMin
            // 
            this.btnMin.ForeColor = System.Drawing.Color.Green;
            this.btnMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMin.Location = new System.Drawing.Point(167, 10);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(36, 21);
            this.btnMin.TabIndex = 3;
            this.btnMin.Text = "&Min";
            this.btnMin.UseVisualStyleBackColor = true;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnMax
            // 
            this.btnMax.ForeColor = System.Drawing.Color.Red;
            this.btnMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMax.Location = new System.Drawing.Point(132, 10);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(36, 21);
            this.btnMax.TabIndex = 2;
            this.btnMax.Text = "Ma&x";
            this.btnMax.UseVisualStyleBackColor = true;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // nudLevel
            // 
            this.nudLevel.Location = new System.Drawing.Point(86, 11);
            this.nudLevel.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudLevel.Name = "nudLevel";
            this.nudLevel.Size = new System.Drawing.Size(40, 21);
            this.nudLevel.TabIndex = 1;
            this.nudLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAccessLevel
            // 
            this.lblAccessLevel.AutoSize = true;
            this.lblAccessLevel.Location = new System.Drawing.Point(6, 13);
            this.lblAccessLevel.Name = "lblAccessLevel";
            this.lblAccessLevel.Size = new System.Drawing.Size(69, 13);
            this.lblAccessLevel.TabIndex = 0;
            this.lblAccessLevel.Text = "Access Level:";
            // 
            // cbxBookmark
            // 
            this.cbxBookmark.FormattingEnabled = true;
            this.cbxBookmark.Location = new System.Drawing.Point(86, 37);
            this.cbxBookmark.Name = "cbxBookmark";
            this.cbxBookmark.Size = new System.Drawing.Size(366, 21);
            this.cbxBookmark.Sorted = true;
            this.cbxBookmark.TabIndex = 5;
            // 
            // lblBookmark
            // 
            this.lblBookmark.AutoSize = true;
            this.lblBookmark.Location = new System.Drawing.Point(6, 39);
            this.lblBookmark.Name = "lblBookmark";
            this.lblBookmark.Size = new System.Drawing.Size(57, 13);
            this.lblBookmark.TabIndex = 4;
            this.lblBookmark.Text = "Bookmark:";
            // 
            // tbxNote
            // 
            this.tbxNote.AcceptsReturn = true;
            this.tbxNote.Location = new System.Drawing.Point(86, 64);
            this.tbxNote.Multiline = true;
            this.tbxNote.Name = "tbxNote";
            this.tbxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxNote.Size = new System.Drawing.Size(366, 96);
            this.tbxNote.TabIndex = 7;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(6, 63);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(33, 13);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Note:";
            // 
            // btnExtClose
            // 
            this.btnExtClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExtClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnExtClose.Location = new System.Drawing.Point(171, 168);
            this.btnExtClose.Name = "btnExtClose";
            this.btnExtClose.Size = new System.Drawing.Size(75, 23);
            this.btnExtClose.TabIndex = 10;
            this.btnExtClose.Text = "Close";
            this.btnExtClose.UseVisualStyleBackColor = true;
            this.btnExtClose.Click += new System.EventHandler(this.btnExtClose_Click);
            // 
            // btnExtRemove
            // 
            this.btnExtRemove.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExtRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnExtRemove.Location = new System.Drawing.Point(90, 168);
            this.btnExtRemove.Name = "btnExtRemove";
            this.btnExtRemove.Size = new System.Drawing.Size(75, 23);
            this.btnExtRemove.TabIndex = 9;
            this.btnExtRemove.Text = "Remove";
            this.btnExtRemove.UseVisualStyleBackColor = true;
            this.btnExtRemove.Click += new System.EventHandler(this.btnExtRemove_Click);
            // 
            // btExtApply
            // 
            this.btExtApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btExtApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btExtApply.Location = new System.Drawing.Point(9, 168);
            this.btExtApply.Name = "btExtApply";
            this.btExtApply.Size = new System.Drawing.Size(75, 23);
            this.btExtApply.TabIndex = 8;
            this.btExtApply.Text = "Apply";
            this.btExtApply.UseVisualStyleBackColor = true;
            this.btExtApply.Click += new System.EventHandler(this.btExtApply_Click);
            // 
            // UCIndexingExtents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnExtClose);
            this.Controls.Add(this.btnExtRemove);
            this.Controls.Add(this.btExtApply);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.tbxNote);
            this.Controls.Add(this.lblBookmark);
            this.Controls.Add(this.cbxBookmark);
            this.Controls.Add(this.lblAccessLevel);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.nudLevel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UCIndexingExtents";
            this.Size = new System.Drawing.Size(464, 203);
            this.Load += new System.EventHandler(this.UCIndexingExtents_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnMin;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.NumericUpDown nudLevel;
        private System.Windows.Forms.Label lblAccessLevel;
        private System.Windows.Forms.ComboBox cbxBookmark;
        private System.Windows.Forms.Label lblBookmark;
        private System.Windows.Forms.TextBox tbxNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnExtClose;
        private System.Windows.Forms.Button btnExtRemove;
        private System.Windows.Forms.Button btExtApply;
    }
}
