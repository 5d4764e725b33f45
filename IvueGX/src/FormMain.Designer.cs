namespace IvueGX
{
    partial class FormMain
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
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFolderWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBulkFolderCreator = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemIndexingMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUpgradeSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelApplication = new System.Windows.Forms.ToolStripLabel();
            this.comboBoxApplications = new System.Windows.Forms.ToolStripComboBox();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelSearchArea = new System.Windows.Forms.Panel();
            this.toolStripSearch = new System.Windows.Forms.ToolStrip();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonClearSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenFolder = new System.Windows.Forms.ToolStripButton();
            this.buttonExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExportXML = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.splitterSearch = new System.Windows.Forms.Splitter();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.panelSearchArea.SuspendLayout();
            this.toolStripSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemTools});
            this.menuStripMain.Name = "menuStripMain";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLogin,
            this.menuItemConfig,
            this.toolStripSeparator1,
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Text = "&File";
            // 
            // menuItemLogin
            // 
            this.menuItemLogin.Name = "menuItemLogin";
            this.menuItemLogin.Text = "&Log in";
            this.menuItemLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
            // 
            // menuItemConfig
            // 
            this.menuItemConfig.Name = "menuItemConfig";
            this.menuItemConfig.Text = "&Configuration...";
            this.menuItemConfig.Click += new System.EventHandler(this.menuItemConfig_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewOptions,
            this.menuItemFolderWindow,
            this.menuItemBulkFolderCreator,
            this.menuItemIndexingMonitor,
            this.menuItemUpgradeSettings});
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Text = "&Tools";
            // 
            // menuItemViewOptions
            // 
            this.menuItemViewOptions.Enabled = false;
            this.menuItemViewOptions.Name = "menuItemViewOptions";
            this.menuItemViewOptions.Text = "&View options...";
            this.menuItemViewOptions.Click += new System.EventHandler(this.menuItemViewOptions_Click);
            // 
            // menuItemFolderWindow
            // 
            this.menuItemFolderWindow.Name = "menuItemFolderWindow";
            this.menuItemFolderWindow.Text = "&Folder window";
            this.menuItemFolderWindow.Click += new System.EventHandler(this.menuItemFolderWindow_Click);
            // 
            // menuItemBulkFolderCreator
            // 
            this.menuItemBulkFolderCreator.Enabled = false;
            this.menuItemBulkFolderCreator.Name = "menuItemBulkFolderCreator";
            this.menuItemBulkFolderCreator.Text = "&Bulk folder creator...";
            this.menuItemBulkFolderCreator.Click += new System.EventHandler(this.menuItemBulkFolderCreator_Click);
            // 
            // menuItemIndexingMonitor
            // 
            this.menuItemIndexingMonitor.Enabled = false;
            this.menuItemIndexingMonitor.Name = "menuItemIndexingMonitor";
            this.menuItemIndexingMonitor.Text = "Indexing &monitor...";
            this.menuItemIndexingMonitor.Click += new System.EventHandler(this.menuItemIndexingMonitor_Click);
            // 
            // menuItemUpgradeSettings
            // 
            this.menuItemUpgradeSettings.Name = "menuItemUpgradeSettings";
            this.menuItemUpgradeSettings.Text = "&Upgrade settings";
            this.menuItemUpgradeSettings.Click += new System.EventHandler(this.menuItemUpgradeSettings_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelApplication,
            this.comboBoxApplications});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // toolStripLabelApplication
            // 
            this.toolStripLabelApplication.Name = "toolStripLabelApplication";
            this.toolStripLabelApplication.Text = "Application:";
            // 
            // comboBoxApplications
            // 
            this.comboBoxApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxApplications.Name = "comboBoxApplications";
            this.comboBoxApplications.Size = new System.Drawing.Size(250, 25);
            this.comboBoxApplications.Sorted = true;
            this.comboBoxApplications.SelectedIndexChanged += new System.EventHandler(this.comboBoxApplications_SelectedIndexChanged);
            // 
            // panelLogin
            // 
            this.panelLogin.Controls.Add(this.labelUser);
            this.panelLogin.Controls.Add(this.textBoxUser);
            this.panelLogin.Controls.Add(this.labelPassword);
            this.panelLogin.Controls.Add(this.textBoxPassword);
            this.panelLogin.Controls.Add(this.buttonLogin);
            this.panelLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(1100, 34);
            this.panelLogin.Visible = false;
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(8, 9);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(40, 16);
            this.labelUser.Text = "User:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(50, 6);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(140, 20);
            this.textBoxUser.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(200, 9);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(60, 16);
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(262, 6);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(140, 20);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(412, 5);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(75, 23);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "Log in";
            this.buttonLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStripMain.Name = "statusStripMain";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSearchArea
            // 
            this.panelSearchArea.Controls.Add(this.dataGridViewResults);
            this.panelSearchArea.Controls.Add(this.panelSearch);
            this.panelSearchArea.Controls.Add(this.toolStripSearch);
            this.panelSearchArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchArea.Name = "panelSearchArea";
            this.panelSearchArea.Size = new System.Drawing.Size(1100, 240);
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSearch,
            this.buttonClearSearch,
            this.buttonOpenFolder,
            this.buttonExport});
            this.toolStripSearch.Name = "toolStripSearch";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClearSearch
            // 
            this.buttonClearSearch.Name = "buttonClearSearch";
            this.buttonClearSearch.Text = "Clear";
            this.buttonClearSearch.Click += new System.EventHandler(this.buttonClearSearch_Click);
            // 
            // buttonOpenFolder
            // 
            this.buttonOpenFolder.Name = "buttonOpenFolder";
            this.buttonOpenFolder.Text = "Open folder";
            this.buttonOpenFolder.Click += new System.EventHandler(this.buttonOpenFolder_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemExportCSV,
            this.menuItemExportXML});
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Text = "Export";
            // 
            // menuItemExportCSV
            // 
            this.menuItemExportCSV.Name = "menuItemExportCSV";
            this.menuItemExportCSV.Text = "As &CSV...";
            this.menuItemExportCSV.Click += new System.EventHandler(this.menuItemExport_Click);
            // 
            // menuItemExportXML
            // 
            this.menuItemExportXML.Name = "menuItemExportXML";
            this.menuItemExportXML.Text = "As &XML...";
            this.menuItemExportXML.Click += new System.EventHandler(this.menuItemExport_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.AutoScroll = true;
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(240, 215);
            // 
            // dataGridViewResults
            // 
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.AllowUserToDeleteRows = false;
            this.dataGridViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewResults.MultiSelect = false;
            this.dataGridViewResults.Name = "dataGridViewResults";
            this.dataGridViewResults.ReadOnly = true;
            this.dataGridViewResults.RowHeadersVisible = false;
            this.dataGridViewResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResults_CellDoubleClick);
            this.dataGridViewResults.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewResults_CellFormatting);
            // 
            // splitterSearch
            // 
            this.splitterSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterSearch.Name = "splitterSearch";
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv|XML files (*.xml)|*.xml";
            // 
            // FormMain
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 760);
            this.Controls.Add(this.splitterSearch);
            this.Controls.Add(this.panelSearchArea);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IvueGX";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.toolStripSearch.ResumeLayout(false);
            this.toolStripSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
            this.panelSearchArea.ResumeLayout(false);
            this.panelSearchArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.MenuStrip menuStripMain;
        internal System.Windows.Forms.ToolStripMenuItem menuItemFile;
        internal System.Windows.Forms.ToolStripMenuItem menuItemLogin;
        internal System.Windows.Forms.ToolStripMenuItem menuItemConfig;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem menuItemExit;
        internal System.Windows.Forms.ToolStripMenuItem menuItemTools;
        internal System.Windows.Forms.ToolStripMenuItem menuItemViewOptions;
        internal System.Windows.Forms.ToolStripMenuItem menuItemFolderWindow;
        internal System.Windows.Forms.ToolStripMenuItem menuItemBulkFolderCreator;
        internal System.Windows.Forms.ToolStripMenuItem menuItemIndexingMonitor;
        internal System.Windows.Forms.ToolStripMenuItem menuItemUpgradeSettings;
        internal System.Windows.Forms.ToolStrip toolStripMain;
        internal System.Windows.Forms.ToolStripLabel toolStripLabelApplication;
        internal System.Windows.Forms.ToolStripComboBox comboBoxApplications;
        internal System.Windows.Forms.Panel panelLogin;
        internal System.Windows.Forms.Label labelUser;
        internal System.Windows.Forms.TextBox textBoxUser;
        internal System.Windows.Forms.Label labelPassword;
        internal System.Windows.Forms.TextBox textBoxPassword;
        internal System.Windows.Forms.Button buttonLogin;
        internal System.Windows.Forms.StatusStrip statusStripMain;
        internal System.Windows.Forms.ToolStripStatusLabel statusLabel;
        internal System.Windows.Forms.Panel panelSearchArea;
        internal System.Windows.Forms.ToolStrip toolStripSearch;
        internal System.Windows.Forms.ToolStripButton buttonSearch;
        internal System.Windows.Forms.ToolStripButton buttonClearSearch;
        internal System.Windows.Forms.ToolStripButton buttonOpenFolder;
        internal System.Windows.Forms.ToolStripDropDownButton buttonExport;
        internal System.Windows.Forms.ToolStripMenuItem menuItemExportCSV;
        internal System.Windows.Forms.ToolStripMenuItem menuItemExportXML;
        internal System.Windows.Forms.Panel panelSearch;
        internal System.Windows.Forms.DataGridView dataGridViewResults;
        internal System.Windows.Forms.Splitter splitterSearch;
        internal System.Windows.Forms.SaveFileDialog saveFileDialogExport;
    }
}
