namespace IvueGX
{
    partial class FormIndexingTemplate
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
            this.lblTemplateName = new System.Windows.Forms.Label();
            this.tbxTemplateName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lvFieldZones = new System.Windows.Forms.ListView();
            this.chField = new System.Windows.Forms.ColumnHeader();
            this.chZone = new System.Windows.Forms.ColumnHeader();
            this.btnRemove = new System.Windows.Forms.Button();
            this.rbIndexingList = new System.Windows.Forms.RadioButton();
            this.rbApplication = new System.Windows.Forms.RadioButton();
            this.gbxScope = new System.Windows.Forms.GroupBox();
            this.gbxScope.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTemplateName
            // 
            this.lblTemplateName.AutoSize = true;
            this.lblTemplateName.Location = new System.Drawing.Point(5, 131);
            this.lblTemplateName.Name = "lblTemplateName";
            this.lblTemplateName.Size = new System.Drawing.Size(84, 13);
            this.lblTemplateName.TabIndex = 2;
            this.lblTemplateName.Text = "Template Name:";
            // 
            // tbxTemplateName
            // 
            this.tbxTemplateName.Location = new System.Drawing.Point(8, 147);
            this.tbxTemplateName.Name = "tbxTemplateName";
            this.tbxTemplateName.Size = new System.Drawing.Size(371, 21);
            this.tbxTemplateName.TabIndex = 3;
            this.tbxTemplateName.TextChanged += new System.EventHandler(this.tbxTemplateName_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(223, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lvFieldZones
            // 
            this.lvFieldZones.CheckBoxes = true;
            this.lvFieldZones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chField,
            this.chZone});
            this.lvFieldZones.Location = new System.Drawing.Point(8, 8);
            this.lvFieldZones.Name = "lvFieldZones";
            this.lvFieldZones.Size = new System.Drawing.Size(371, 97);
            this.lvFieldZones.TabIndex = 0;
            this.lvFieldZones.UseCompatibleStateImageBehavior = false;
            this.lvFieldZones.View = System.Windows.Forms.View.Details;
            this.lvFieldZones.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvFieldZones_ItemChecked);
            // 
            // chField
            // 
            this.chField.Text = "Field";
            this.chField.Width = 174;
            // 
            // chZone
            // 
            this.chZone.Text = "Zone";
            this.chZone.Width = 168;
            // 
            // btnRemove
            // 
            this.btnRemove.ForeColor = System.Drawing.Color.Red;
            this.btnRemove.Location = new System.Drawing.Point(304, 111);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // rbIndexingList
            // 
            this.rbIndexingList.AutoSize = true;
            this.rbIndexingList.Checked = true;
            this.rbIndexingList.Location = new System.Drawing.Point(9, 20);
            this.rbIndexingList.Name = "rbIndexingList";
            this.rbIndexingList.Size = new System.Drawing.Size(83, 17);
            this.rbIndexingList.TabIndex = 0;
            this.rbIndexingList.TabStop = true;
            this.rbIndexingList.Text = "Indexing List";
            this.rbIndexingList.UseVisualStyleBackColor = true;
            // 
            // rbApplication
            // 
            this.rbApplication.AutoSize = true;
            this.rbApplication.Location = new System.Drawing.Point(98, 20);
            this.rbApplication.Name = "rbApplication";
            this.rbApplication.Size = new System.Drawing.Size(78, 17);
            this.rbApplication.TabIndex = 2;
            this.rbApplication.Text = "Application";
            this.rbApplication.UseVisualStyleBackColor = true;
            // 
            // gbxScope
            // 
            this.gbxScope.Controls.Add(this.rbIndexingList);
            this.gbxScope.Controls.Add(this.rbApplication);
            this.gbxScope.Location = new System.Drawing.Point(8, 174);
            this.gbxScope.Name = "gbxScope";
            this.gbxScope.Size = new System.Drawing.Size(209, 52);
            this.gbxScope.TabIndex = 4;
            this.gbxScope.TabStop = false;
            this.gbxScope.Text = "Scope";
            // 
            // FormIndexingTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 237);
            this.Controls.Add(this.gbxScope);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lvFieldZones);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbxTemplateName);
            this.Controls.Add(this.lblTemplateName);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Save OCR Zones Template";
            this.Load += new System.EventHandler(this.FormIndexingTemplate_Load);
            this.gbxScope.ResumeLayout(false);
            this.gbxScope.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTemplateName;
        private System.Windows.Forms.TextBox tbxTemplateName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListView lvFieldZones;
        private System.Windows.Forms.ColumnHeader chField;
        private System.Windows.Forms.ColumnHeader chZone;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.RadioButton rbIndexingList;
        private System.Windows.Forms.RadioButton rbApplication;
        private System.Windows.Forms.GroupBox gbxScope;
    }
}
