namespace IvueGX {
    partial class FormBulkFolderCreator {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxApps = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUpdateMappings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lvAppIndexes = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lvCtxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lvCtxtMenuSetDefaultValue = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDgv = new System.Windows.Forms.Label();
            this.ckbHasHeaders = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxFieldDelimiter = new System.Windows.Forms.ComboBox();
            this.dgvFileView = new System.Windows.Forms.DataGridView();
            this.btnFileOpen = new System.Windows.Forms.Button();
            this.btnLocationSelect = new System.Windows.Forms.Button();
            this.tbxImportDir = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lnklblMessage = new System.Windows.Forms.LinkLabel();
            this.lvRecordError = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.label9 = new System.Windows.Forms.Label();
            this.pbar = new System.Windows.Forms.ProgressBar();
            this.label7 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOpenFileRun = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.lvCtxtMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileView)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Application:";
            // 
            // cbxApps
            // 
            this.cbxApps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxApps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxApps.FormattingEnabled = true;
            this.cbxApps.Location = new System.Drawing.Point(78, 16);
            this.cbxApps.Name = "cbxApps";
            this.cbxApps.Size = new System.Drawing.Size(273, 21);
            this.cbxApps.Sorted = true;
            this.cbxApps.TabIndex = 1;
            this.cbxApps.SelectedIndexChanged += new System.EventHandler(this.cbxApps_SelectedIndexChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(12, 43);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(701, 618);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.btnSave);
            this.tabPage1.Controls.Add(this.btnUpdateMappings);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lvAppIndexes);
            this.tabPage1.Controls.Add(this.lblDgv);
            this.tabPage1.Controls.Add(this.ckbHasHeaders);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.cbxFieldDelimiter);
            this.tabPage1.Controls.Add(this.dgvFileView);
            this.tabPage1.Controls.Add(this.btnFileOpen);
            this.tabPage1.Controls.Add(this.btnLocationSelect);
            this.tabPage1.Controls.Add(this.tbxImportDir);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(693, 592);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configure";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 321);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(681, 2);
            this.label5.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(587, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnUpdateMappings
            // 
            this.btnUpdateMappings.Location = new System.Drawing.Point(587, 59);
            this.btnUpdateMappings.Name = "btnUpdateMappings";
            this.btnUpdateMappings.Size = new System.Drawing.Size(100, 23);
            this.btnUpdateMappings.TabIndex = 8;
            this.btnUpdateMappings.Text = "Update Mappings";
            this.btnUpdateMappings.UseVisualStyleBackColor = true;
            this.btnUpdateMappings.Click += new System.EventHandler(this.btnUpdateMappings_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Index/Field Mappings:";
            // 
            // lvAppIndexes
            // 
            this.lvAppIndexes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvAppIndexes.ContextMenuStrip = this.lvCtxtMenu;
            this.lvAppIndexes.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvAppIndexes.FullRowSelect = true;
            this.lvAppIndexes.GridLines = true;
            this.lvAppIndexes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvAppIndexes.Location = new System.Drawing.Point(6, 88);
            this.lvAppIndexes.MultiSelect = false;
            this.lvAppIndexes.Name = "lvAppIndexes";
            this.lvAppIndexes.Size = new System.Drawing.Size(681, 224);
            this.lvAppIndexes.TabIndex = 7;
            this.lvAppIndexes.UseCompatibleStateImageBehavior = false;
            this.lvAppIndexes.View = System.Windows.Forms.View.Details;
            this.lvAppIndexes.SelectedIndexChanged += new System.EventHandler(this.lvAppIndexes_SelectedIndexChanged);
            this.lvAppIndexes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAppIndexes_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Index";
            this.columnHeader1.Width = 225;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File Field / (Position)";
            this.columnHeader2.Width = 225;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Default Value";
            this.columnHeader3.Width = 189;
            // 
            // lvCtxtMenu
            // 
            this.lvCtxtMenu.Font = new System.Drawing.Font("Calibri", 9F);
            this.lvCtxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lvCtxtMenuSetDefaultValue});
            this.lvCtxtMenu.Name = "lvCtxtMenu";
            this.lvCtxtMenu.Size = new System.Drawing.Size(170, 26);
            this.lvCtxtMenu.Opening += new System.ComponentModel.CancelEventHandler(this.lvCtxtMenu_Opening);
            // 
            // lvCtxtMenuSetDefaultValue
            // 
            this.lvCtxtMenuSetDefaultValue.Name = "lvCtxtMenuSetDefaultValue";
            this.lvCtxtMenuSetDefaultValue.Size = new System.Drawing.Size(169, 22);
            this.lvCtxtMenuSetDefaultValue.Text = "Set Default Value";
            this.lvCtxtMenuSetDefaultValue.Click += new System.EventHandler(this.lvCtxtMenuSetDefaultValue_Click);
            // 
            // lblDgv
            // 
            this.lblDgv.Location = new System.Drawing.Point(6, 343);
            this.lblDgv.Name = "lblDgv";
            this.lblDgv.Size = new System.Drawing.Size(575, 13);
            this.lblDgv.TabIndex = 10;
            // 
            // ckbHasHeaders
            // 
            this.ckbHasHeaders.AutoSize = true;
            this.ckbHasHeaders.Location = new System.Drawing.Point(234, 43);
            this.ckbHasHeaders.Name = "ckbHasHeaders";
            this.ckbHasHeaders.Size = new System.Drawing.Size(86, 17);
            this.ckbHasHeaders.TabIndex = 5;
            this.ckbHasHeaders.Text = "Has Headers";
            this.ckbHasHeaders.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Field Delimiter:";
            // 
            // cbxFieldDelimiter
            // 
            this.cbxFieldDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFieldDelimiter.FormattingEnabled = true;
            this.cbxFieldDelimiter.Items.AddRange(new object[] {
            "Comma",
            "Tab",
            "Pipe",
            "Semi Colon"});
            this.cbxFieldDelimiter.Location = new System.Drawing.Point(104, 39);
            this.cbxFieldDelimiter.Name = "cbxFieldDelimiter";
            this.cbxFieldDelimiter.Size = new System.Drawing.Size(104, 21);
            this.cbxFieldDelimiter.TabIndex = 4;
            // 
            // dgvFileView
            // 
            this.dgvFileView.AllowUserToAddRows = false;
            this.dgvFileView.AllowUserToDeleteRows = false;
            this.dgvFileView.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvFileView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvFileView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFileView.Location = new System.Drawing.Point(6, 359);
            this.dgvFileView.MultiSelect = false;
            this.dgvFileView.Name = "dgvFileView";
            this.dgvFileView.ReadOnly = true;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvFileView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFileView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dgvFileView.Size = new System.Drawing.Size(681, 224);
            this.dgvFileView.TabIndex = 11;
            this.dgvFileView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFileView_ColumnHeaderMouseClick);
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.Location = new System.Drawing.Point(587, 330);
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(100, 23);
            this.btnFileOpen.TabIndex = 12;
            this.btnFileOpen.Text = "Open File...";
            this.btnFileOpen.UseVisualStyleBackColor = true;
            this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // btnLocationSelect
            // 
            this.btnLocationSelect.Location = new System.Drawing.Point(466, 12);
            this.btnLocationSelect.Name = "btnLocationSelect";
            this.btnLocationSelect.Size = new System.Drawing.Size(100, 23);
            this.btnLocationSelect.TabIndex = 2;
            this.btnLocationSelect.Text = "Select Location...";
            this.btnLocationSelect.UseVisualStyleBackColor = true;
            this.btnLocationSelect.Click += new System.EventHandler(this.btnLocationSelect_Click);
            // 
            // tbxImportDir
            // 
            this.tbxImportDir.Location = new System.Drawing.Point(104, 13);
            this.tbxImportDir.Name = "tbxImportDir";
            this.tbxImportDir.Size = new System.Drawing.Size(356, 21);
            this.tbxImportDir.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Import file location:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lnklblMessage);
            this.tabPage2.Controls.Add(this.lvRecordError);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.pbar);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.lblStatus);
            this.tabPage2.Controls.Add(this.btnOpenFileRun);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(693, 592);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Run Import";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lnklblMessage
            // 
            this.lnklblMessage.AutoSize = true;
            this.lnklblMessage.LinkColor = System.Drawing.Color.Red;
            this.lnklblMessage.Location = new System.Drawing.Point(233, 48);
            this.lnklblMessage.Name = "lnklblMessage";
            this.lnklblMessage.Size = new System.Drawing.Size(56, 13);
            this.lnklblMessage.TabIndex = 4;
            this.lnklblMessage.TabStop = true;
            this.lnklblMessage.Text = "linkLabel1";
            this.lnklblMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblMessage_LinkClicked);
            // 
            // lvRecordError
            // 
            this.lvRecordError.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lvRecordError.FullRowSelect = true;
            this.lvRecordError.GridLines = true;
            this.lvRecordError.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRecordError.HideSelection = false;
            this.lvRecordError.Location = new System.Drawing.Point(6, 71);
            this.lvRecordError.Name = "lvRecordError";
            this.lvRecordError.Size = new System.Drawing.Size(678, 216);
            this.lvRecordError.TabIndex = 6;
            this.lvRecordError.UseCompatibleStateImageBehavior = false;
            this.lvRecordError.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Position";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Index Name";
            this.columnHeader5.Width = 167;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 167;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Data Error";
            this.columnHeader7.Width = 138;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Data Type";
            this.columnHeader8.Width = 117;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Status:";
            // 
            // pbar
            // 
            this.pbar.Location = new System.Drawing.Point(584, 48);
            this.pbar.Name = "pbar";
            this.pbar.Size = new System.Drawing.Size(100, 13);
            this.pbar.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.SlateGray;
            this.label7.Location = new System.Drawing.Point(6, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(678, 2);
            this.label7.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(52, 48);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status";
            // 
            // btnOpenFileRun
            // 
            this.btnOpenFileRun.Location = new System.Drawing.Point(6, 7);
            this.btnOpenFileRun.Name = "btnOpenFileRun";
            this.btnOpenFileRun.Size = new System.Drawing.Size(100, 23);
            this.btnOpenFileRun.TabIndex = 0;
            this.btnOpenFileRun.Text = "Open File...";
            this.btnOpenFileRun.UseVisualStyleBackColor = true;
            this.btnOpenFileRun.Click += new System.EventHandler(this.btnOpenFileRun_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.SelectedPath = "C:\\";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "csv";
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Filter = "CSV files|*.csv";
            this.openFileDialog.InitialDirectory = "C:";
            this.openFileDialog.Title = "Open Import File";
            // 
            // FormBulkFolderCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 673);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxApps);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBulkFolderCreator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bulk Folder Creator";
            this.Load += new System.EventHandler(this.FormBulkFolderCreator_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.lvCtxtMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileView)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxApps;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblDgv;
        private System.Windows.Forms.CheckBox ckbHasHeaders;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxFieldDelimiter;
        private System.Windows.Forms.DataGridView dgvFileView;
        private System.Windows.Forms.Button btnFileOpen;
        private System.Windows.Forms.Button btnLocationSelect;
        private System.Windows.Forms.TextBox tbxImportDir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lvAppIndexes;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnUpdateMappings;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ContextMenuStrip lvCtxtMenu;
        private System.Windows.Forms.ToolStripMenuItem lvCtxtMenuSetDefaultValue;
        private System.Windows.Forms.Button btnOpenFileRun;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar pbar;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListView lvRecordError;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.LinkLabel lnklblMessage;
    }
}
