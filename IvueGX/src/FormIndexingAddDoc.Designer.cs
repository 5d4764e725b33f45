namespace IvueGX
{
    partial class FormIndexingAddDoc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingAddDoc));
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listBoxFiles = new System.Windows.Forms.ListBox();
            this.buttonSelectFiles = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.listViewDocLists = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.ckbDeleteSourceFiles = new System.Windows.Forms.CheckBox();
            this.ckbSeparateDocument = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBoxComment
            // 
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.Name = "textBoxComment";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listBoxFiles
            // 
            this.listBoxFiles.AllowDrop = true;
            this.listBoxFiles.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxFiles, "listBoxFiles");
            this.listBoxFiles.Name = "listBoxFiles";
            this.listBoxFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxFiles_DragDrop);
            this.listBoxFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxFiles_DragEnter);
            // 
            // buttonSelectFiles
            // 
            resources.ApplyResources(this.buttonSelectFiles, "buttonSelectFiles");
            this.buttonSelectFiles.Name = "buttonSelectFiles";
            this.buttonSelectFiles.UseVisualStyleBackColor = true;
            this.buttonSelectFiles.Click += new System.EventHandler(this.buttonSelectFiles_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // listViewDocLists
            // 
            this.listViewDocLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.listViewDocLists, "listViewDocLists");
            this.listViewDocLists.FullRowSelect = true;
            this.listViewDocLists.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDocLists.HideSelection = false;
            this.listViewDocLists.MultiSelect = false;
            this.listViewDocLists.Name = "listViewDocLists";
            this.listViewDocLists.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDocLists.UseCompatibleStateImageBehavior = false;
            this.listViewDocLists.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SlateGray;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // ckbDeleteSourceFiles
            // 
            resources.ApplyResources(this.ckbDeleteSourceFiles, "ckbDeleteSourceFiles");
            this.ckbDeleteSourceFiles.Name = "ckbDeleteSourceFiles";
            this.ckbDeleteSourceFiles.UseVisualStyleBackColor = true;
            this.ckbDeleteSourceFiles.CheckedChanged += new System.EventHandler(this.ckbDeleteSourceFiles_CheckedChanged);
            // 
            // ckbSeparateDocument
            // 
            resources.ApplyResources(this.ckbSeparateDocument, "ckbSeparateDocument");
            this.ckbSeparateDocument.Name = "ckbSeparateDocument";
            this.ckbSeparateDocument.UseVisualStyleBackColor = true;
            this.ckbSeparateDocument.CheckedChanged += new System.EventHandler(this.ckbSeparateDocument_CheckedChanged);
            // 
            // FormIndexingAddDoc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.ckbSeparateDocument);
            this.Controls.Add(this.ckbDeleteSourceFiles);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listViewDocLists);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxFiles);
            this.Controls.Add(this.buttonSelectFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingAddDoc";
            this.Load += new System.EventHandler(this.FormAddIndexDoc_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonAdd;
        internal System.Windows.Forms.ListBox listBoxFiles;
        private System.Windows.Forms.Button buttonSelectFiles;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.ListView listViewDocLists;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.CheckBox ckbDeleteSourceFiles;
        private System.Windows.Forms.CheckBox ckbSeparateDocument;
    }
}
