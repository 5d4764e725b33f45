namespace IvueGX
{
    public partial class FormIndexingControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ListView listViewPages;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ContextMenuStrip ctxtMenuStripLVDoc;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemCombine;
        private System.Windows.Forms.ToolStripMenuItem menuItemCombineBefore;
        private System.Windows.Forms.ToolStripMenuItem menuItemCombineAfter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeleteAllItems;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewFillData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemMove;
        private System.Windows.Forms.ToolStripMenuItem menuItemMoveAll;
        private System.Windows.Forms.Panel panelIndexes;
        private System.Windows.Forms.ComboBox comboBoxApps;
        private System.Windows.Forms.TreeView treeViewSubfolders;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbTaskLists;
        private System.Windows.Forms.ToolStripButton tsbReleaseTaskList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbOptions;
        private System.Windows.Forms.ToolStripDropDownButton tsMenuTools;
        private System.Windows.Forms.ToolStripMenuItem tsItemAllPages;
        private System.Windows.Forms.ToolStripMenuItem tsItemSelectPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsItemUndoAllPages;
        private System.Windows.Forms.ToolStripMenuItem tsItemUndoSelectPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsItemMoveUp;
        private System.Windows.Forms.ToolStripMenuItem tsItemMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsItemCommit;
        private System.Windows.Forms.ToolStripMenuItem tsItemAcquire;
        private System.Windows.Forms.ToolStripMenuItem tsItemClear;
        private System.Windows.Forms.ToolStripMenuItem tsItemReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsItemAddDocument;
        private System.Windows.Forms.ToolStripButton tsbDetachViewer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton tsbSelect;
        private System.Windows.Forms.Panel panelAttributes;
        private System.Windows.Forms.Button buttonDeletePages;
        private System.Windows.Forms.Button buttonPageDown;
        private System.Windows.Forms.Button buttonPageUp;
        private System.Windows.Forms.Button buttonFromSelPages;
        private System.Windows.Forms.Button buttonFromAllPages;
        private System.Windows.Forms.Button buttonToSelPages;
        private System.Windows.Forms.Button buttonToAllPages;
        private System.Windows.Forms.ToolStrip toolStripImage;
        private System.Windows.Forms.ToolStripButton tsImageFirst;
        private System.Windows.Forms.ToolStripButton tsImagePrev;
        private System.Windows.Forms.ToolStripButton tsImageNext;
        private System.Windows.Forms.ToolStripButton tsImageLast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tsImageRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsImageZoomIn;
        private System.Windows.Forms.ToolStripButton tsImageZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsImageRotateLeft;
        private System.Windows.Forms.ToolStripButton tsImageFlip;
        private System.Windows.Forms.ToolStripButton tsImageRotateRight;
        private System.Windows.Forms.ToolStripButton tsImageSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSplitButton tssbRedact;
        private System.Windows.Forms.ToolStripMenuItem tssbRedactMenuRemoveZone;
        private System.Windows.Forms.ToolStripMenuItem tssbRedactMenuRemoveAllZones;
        private System.Windows.Forms.ToolStripButton tsImageExtents;
        private System.Windows.Forms.ToolStripLabel tsLabel;
        private System.Windows.Forms.Button buttonSeparatePages;
        private System.Windows.Forms.ToolStrip toolStripImageTemplates;
        private System.Windows.Forms.ToolStripButton tsImageTemplatesMgr;
        private System.Windows.Forms.ToolStripButton tsImageTemplateAutoEnabled;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton tsImageOCR;
        private System.Windows.Forms.ToolStripButton tsImageRecogShowZones;
        private System.Windows.Forms.ToolStripButton tsImageRecogClearZones;
        private System.Windows.Forms.ToolStripButton tsImageRecogSaveTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripLabel tsImageRecogTplName;
        private System.Windows.Forms.Button buttonCommit;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonReset;
        private Garrador.UI.ImageViewer.ImageControl imageControlIndexing;
        private System.Windows.Forms.Button buttonAcquire;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip tsAttributes;
        private System.Windows.Forms.ToolStripButton tsBtnApply;
        private System.Windows.Forms.ToolStripButton tsBtnRepeat;
        private System.Windows.Forms.ToolStripButton tsBtnClear;
        private System.Windows.Forms.ToolStripButton tsBtnReset;
        private System.Windows.Forms.ToolStripLabel tsLblApplied;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAttributes;
        private System.Windows.Forms.Label lblSubfolders;
        private System.Windows.Forms.Label lblApplications;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.DataGridView dgvDocuments;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTimeIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPages;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFillData;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingControl));
            Garrador.Imaging.Annotations.Template.TemplateAnnotator templateAnnotator1 = new Garrador.Imaging.Annotations.Template.TemplateAnnotator();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.listViewPages = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.ctxtMenuStripLVDoc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemCombine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCombineBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCombineAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeleteAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemViewFillData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panelIndexes = new System.Windows.Forms.Panel();
            this.comboBoxApps = new System.Windows.Forms.ComboBox();
            this.treeViewSubfolders = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsbTaskLists = new System.Windows.Forms.ToolStripButton();
            this.tsbReleaseTaskList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOptions = new System.Windows.Forms.ToolStripButton();
            this.tsMenuTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsItemAllPages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemSelectPages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemUndoAllPages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemUndoSelectPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemCommit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemAcquire = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemAddDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDetachViewer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSelect = new System.Windows.Forms.ToolStripButton();
            this.panelAttributes = new System.Windows.Forms.Panel();
            this.buttonDeletePages = new System.Windows.Forms.Button();
            this.buttonPageDown = new System.Windows.Forms.Button();
            this.buttonPageUp = new System.Windows.Forms.Button();
            this.buttonFromSelPages = new System.Windows.Forms.Button();
            this.buttonFromAllPages = new System.Windows.Forms.Button();
            this.buttonToSelPages = new System.Windows.Forms.Button();
            this.buttonToAllPages = new System.Windows.Forms.Button();
            this.toolStripImage = new System.Windows.Forms.ToolStrip();
            this.tsImageFirst = new System.Windows.Forms.ToolStripButton();
            this.tsImagePrev = new System.Windows.Forms.ToolStripButton();
            this.tsImageNext = new System.Windows.Forms.ToolStripButton();
            this.tsImageLast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsImageRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsImageZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsImageZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsImageRotateLeft = new System.Windows.Forms.ToolStripButton();
            this.tsImageFlip = new System.Windows.Forms.ToolStripButton();
            this.tsImageRotateRight = new System.Windows.Forms.ToolStripButton();
            this.tsImageSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tssbRedact = new System.Windows.Forms.ToolStripSplitButton();
            this.tssbRedactMenuRemoveZone = new System.Windows.Forms.ToolStripMenuItem();
            this.tssbRedactMenuRemoveAllZones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImageExtents = new System.Windows.Forms.ToolStripButton();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.buttonSeparatePages = new System.Windows.Forms.Button();
            this.toolStripImageTemplates = new System.Windows.Forms.ToolStrip();
            this.tsImageTemplatesMgr = new System.Windows.Forms.ToolStripButton();
            this.tsImageTemplateAutoEnabled = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsImageOCR = new System.Windows.Forms.ToolStripButton();
            this.tsImageRecogShowZones = new System.Windows.Forms.ToolStripButton();
            this.tsImageRecogClearZones = new System.Windows.Forms.ToolStripButton();
            this.tsImageRecogSaveTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsImageRecogTplName = new System.Windows.Forms.ToolStripLabel();
            this.buttonCommit = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.imageControlIndexing = new Garrador.UI.ImageViewer.ImageControl();
            this.buttonAcquire = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tsAttributes = new System.Windows.Forms.ToolStrip();
            this.tsBtnApply = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRepeat = new System.Windows.Forms.ToolStripButton();
            this.tsBtnClear = new System.Windows.Forms.ToolStripButton();
            this.tsBtnReset = new System.Windows.Forms.ToolStripButton();
            this.tsLblApplied = new System.Windows.Forms.ToolStripLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAttributes = new System.Windows.Forms.Label();
            this.lblSubfolders = new System.Windows.Forms.Label();
            this.lblApplications = new System.Windows.Forms.Label();
            this.lblPages = new System.Windows.Forms.Label();
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.ColumnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTimeIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFillData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxtMenuStripLVDoc.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.toolStripImage.SuspendLayout();
            this.toolStripImageTemplates.SuspendLayout();
            this.tsAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewPages
            // 
            resources.ApplyResources(this.listViewPages, "listViewPages");
            this.listViewPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.listViewPages.FullRowSelect = true;
            this.listViewPages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPages.HideSelection = false;
            this.listViewPages.Name = "listViewPages";
            this.listViewPages.UseCompatibleStateImageBehavior = false;
            this.listViewPages.View = System.Windows.Forms.View.Details;
            this.listViewPages.SelectedIndexChanged += new System.EventHandler(this.listViewPages_SelectedIndexChanged);
            this.listViewPages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewPages_MouseClick);
            this.listViewPages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewPages_MouseDown);
            this.listViewPages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewPages_MouseMove);
            this.listViewPages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewPages_MouseUp);
            this.listViewPages.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.listViewPages_GiveFeedback);
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // ctxtMenuStripLVDoc
            // 
            resources.ApplyResources(this.ctxtMenuStripLVDoc, "ctxtMenuStripLVDoc");
            this.ctxtMenuStripLVDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpen,
            this.toolStripSeparator2,
            this.menuItemCombine,
            this.toolStripSeparator14,
            this.menuItemDeleteItem,
            this.menuItemDeleteAllItems,
            this.toolStripSeparator13,
            this.menuItemViewFillData,
            this.toolStripSeparator16,
            this.moveToolStripMenuItem});
            this.ctxtMenuStripLVDoc.Name = "ctxtMenuStripListItems";
            this.ctxtMenuStripLVDoc.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuStripLVDoc_Opening);
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Name = "menuItemOpen";
            resources.ApplyResources(this.menuItemOpen, "menuItemOpen");
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuItemCombine
            // 
            this.menuItemCombine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCombineBefore,
            this.menuItemCombineAfter});
            this.menuItemCombine.Name = "menuItemCombine";
            resources.ApplyResources(this.menuItemCombine, "menuItemCombine");
            this.menuItemCombine.DropDownOpening += new System.EventHandler(this.menuItemCombine_DropDownOpening);
            // 
            // menuItemCombineBefore
            // 
            this.menuItemCombineBefore.Name = "menuItemCombineBefore";
            resources.ApplyResources(this.menuItemCombineBefore, "menuItemCombineBefore");
            this.menuItemCombineBefore.Click += new System.EventHandler(this.menuItemCombineBefore_Click);
            // 
            // menuItemCombineAfter
            // 
            this.menuItemCombineAfter.Name = "menuItemCombineAfter";
            resources.ApplyResources(this.menuItemCombineAfter, "menuItemCombineAfter");
            this.menuItemCombineAfter.Click += new System.EventHandler(this.menuItemCombineAfter_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // menuItemDeleteItem
            // 
            resources.ApplyResources(this.menuItemDeleteItem, "menuItemDeleteItem");
            this.menuItemDeleteItem.Name = "menuItemDeleteItem";
            this.menuItemDeleteItem.Click += new System.EventHandler(this.menuItemDeleteItem_Click);
            // 
            // menuItemDeleteAllItems
            // 
            this.menuItemDeleteAllItems.Name = "menuItemDeleteAllItems";
            resources.ApplyResources(this.menuItemDeleteAllItems, "menuItemDeleteAllItems");
            this.menuItemDeleteAllItems.Click += new System.EventHandler(this.menuItemDeleteAllItems_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // menuItemViewFillData
            // 
            this.menuItemViewFillData.Name = "menuItemViewFillData";
            resources.ApplyResources(this.menuItemViewFillData, "menuItemViewFillData");
            this.menuItemViewFillData.Click += new System.EventHandler(this.menuItemViewFillData_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemMove,
            this.menuItemMoveAll});
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            resources.ApplyResources(this.moveToolStripMenuItem, "moveToolStripMenuItem");
            // 
            // menuItemMove
            // 
            this.menuItemMove.Name = "menuItemMove";
            resources.ApplyResources(this.menuItemMove, "menuItemMove");
            this.menuItemMove.Click += new System.EventHandler(this.menuItemMove_Click);
            // 
            // menuItemMoveAll
            // 
            this.menuItemMoveAll.Name = "menuItemMoveAll";
            resources.ApplyResources(this.menuItemMoveAll, "menuItemMoveAll");
            this.menuItemMoveAll.Click += new System.EventHandler(this.menuItemMoveAll_Click);
            // 
            // panelIndexes
            // 
            resources.ApplyResources(this.panelIndexes, "panelIndexes");
            this.panelIndexes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(235)))), ((int)(((byte)(237)))));
            this.panelIndexes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelIndexes.Name = "panelIndexes";
            // 
            // comboBoxApps
            // 
            this.comboBoxApps.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxApps, "comboBoxApps");
            this.comboBoxApps.Name = "comboBoxApps";
            this.comboBoxApps.Sorted = true;
            this.comboBoxApps.SelectedIndexChanged += new System.EventHandler(this.comboBoxApps_SelectedIndexChanged);
            // 
            // treeViewSubfolders
            // 
            this.treeViewSubfolders.AllowDrop = true;
            resources.ApplyResources(this.treeViewSubfolders, "treeViewSubfolders");
            this.treeViewSubfolders.BackColor = System.Drawing.Color.GhostWhite;
            this.treeViewSubfolders.FullRowSelect = true;
            this.treeViewSubfolders.HideSelection = false;
            this.treeViewSubfolders.ImageList = this.imageList1;
            this.treeViewSubfolders.Name = "treeViewSubfolders";
            this.treeViewSubfolders.ShowLines = false;
            this.treeViewSubfolders.ShowNodeToolTips = true;
            this.treeViewSubfolders.ShowPlusMinus = false;
            this.treeViewSubfolders.ShowRootLines = false;
            this.treeViewSubfolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSubfolders_AfterSelect);
            this.treeViewSubfolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewSubfolders_DragDrop);
            this.treeViewSubfolders.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewSubfolders_DragOver);
            this.treeViewSubfolders.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSubfolders_MouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "PagesAll");
            this.imageList1.Images.SetKeyName(1, "PagesSelect");
            this.imageList1.Images.SetKeyName(2, "PageRemove");
            this.imageList1.Images.SetKeyName(3, "PageRemoveAll");
            this.imageList1.Images.SetKeyName(4, "PagesDelete");
            this.imageList1.Images.SetKeyName(5, "PageMoveUp");
            this.imageList1.Images.SetKeyName(6, "PageMoveDown");
            this.imageList1.Images.SetKeyName(7, "Plus");
            this.imageList1.Images.SetKeyName(8, "Repeat");
            this.imageList1.Images.SetKeyName(9, "NavFirst");
            this.imageList1.Images.SetKeyName(10, "NavPrev");
            this.imageList1.Images.SetKeyName(11, "NavNext");
            this.imageList1.Images.SetKeyName(12, "NavLast");
            this.imageList1.Images.SetKeyName(13, "Checked");
            this.imageList1.Images.SetKeyName(14, "NodeExpanded");
            this.imageList1.Images.SetKeyName(15, "NodeCollapsed");
            this.imageList1.Images.SetKeyName(16, "NodeSubfolder");
            this.imageList1.Images.SetKeyName(17, "ZoomEnlarge");
            this.imageList1.Images.SetKeyName(18, "ZoomReduce");
            this.imageList1.Images.SetKeyName(19, "RotateLeft");
            this.imageList1.Images.SetKeyName(20, "RotateRight");
            this.imageList1.Images.SetKeyName(21, "Flip");
            this.imageList1.Images.SetKeyName(22, "Refresh");
            this.imageList1.Images.SetKeyName(23, "Redact");
            this.imageList1.Images.SetKeyName(24, "RedactOn");
            this.imageList1.Images.SetKeyName(25, "Save");
            this.imageList1.Images.SetKeyName(26, "Separate");
            // 
            // toolStripMain
            // 
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTaskLists,
            this.tsbReleaseTaskList,
            this.toolStripSeparator1,
            this.tsbOptions,
            this.tsMenuTools,
            this.tsbDetachViewer,
            this.toolStripSeparator15,
            this.tsbSelect});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // tsbTaskLists
            // 
            this.tsbTaskLists.Image = global::IvueGX.ResourcesIndexing.Lists1;
            resources.ApplyResources(this.tsbTaskLists, "tsbTaskLists");
            this.tsbTaskLists.Name = "tsbTaskLists";
            this.tsbTaskLists.Click += new System.EventHandler(this.tsbTaskLists_Click);
            // 
            // tsbReleaseTaskList
            // 
            this.tsbReleaseTaskList.Image = global::IvueGX.ResourcesIndexing.CheckMark;
            resources.ApplyResources(this.tsbReleaseTaskList, "tsbReleaseTaskList");
            this.tsbReleaseTaskList.Name = "tsbReleaseTaskList";
            this.tsbReleaseTaskList.Click += new System.EventHandler(this.tsbReleaseTaskList_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbOptions
            // 
            this.tsbOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbOptions, "tsbOptions");
            this.tsbOptions.Name = "tsbOptions";
            this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
            // 
            // tsMenuTools
            // 
            this.tsMenuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsItemAllPages,
            this.tsItemSelectPages,
            this.toolStripSeparator3,
            this.tsItemUndoAllPages,
            this.tsItemUndoSelectPage,
            this.toolStripSeparator5,
            this.tsItemMoveUp,
            this.tsItemMoveDown,
            this.toolStripSeparator4,
            this.tsItemDelete,
            this.toolStripSeparator6,
            this.tsItemCommit,
            this.tsItemAcquire,
            this.tsItemClear,
            this.tsItemReset,
            this.toolStripSeparator12,
            this.tsItemAddDocument});
            this.tsMenuTools.Image = global::IvueGX.ResourcesIndexing.Tools1;
            resources.ApplyResources(this.tsMenuTools, "tsMenuTools");
            this.tsMenuTools.Name = "tsMenuTools";
            // 
            // tsItemAllPages
            // 
            this.tsItemAllPages.Name = "tsItemAllPages";
            resources.ApplyResources(this.tsItemAllPages, "tsItemAllPages");
            this.tsItemAllPages.Click += new System.EventHandler(this.tsItemAllPages_Click);
            // 
            // tsItemSelectPages
            // 
            this.tsItemSelectPages.Name = "tsItemSelectPages";
            resources.ApplyResources(this.tsItemSelectPages, "tsItemSelectPages");
            this.tsItemSelectPages.Click += new System.EventHandler(this.tsItemSelectPages_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsItemUndoAllPages
            // 
            this.tsItemUndoAllPages.Name = "tsItemUndoAllPages";
            resources.ApplyResources(this.tsItemUndoAllPages, "tsItemUndoAllPages");
            this.tsItemUndoAllPages.Click += new System.EventHandler(this.tsItemUndoAllPages_Click);
            // 
            // tsItemUndoSelectPage
            // 
            this.tsItemUndoSelectPage.Name = "tsItemUndoSelectPage";
            resources.ApplyResources(this.tsItemUndoSelectPage, "tsItemUndoSelectPage");
            this.tsItemUndoSelectPage.Click += new System.EventHandler(this.tsItemUndoSelectPage_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsItemMoveUp
            // 
            this.tsItemMoveUp.Name = "tsItemMoveUp";
            resources.ApplyResources(this.tsItemMoveUp, "tsItemMoveUp");
            this.tsItemMoveUp.Click += new System.EventHandler(this.tsItemMoveUp_Click);
            // 
            // tsItemMoveDown
            // 
            this.tsItemMoveDown.Name = "tsItemMoveDown";
            resources.ApplyResources(this.tsItemMoveDown, "tsItemMoveDown");
            this.tsItemMoveDown.Click += new System.EventHandler(this.tsItemMoveDown_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsItemDelete
            // 
            this.tsItemDelete.Name = "tsItemDelete";
            resources.ApplyResources(this.tsItemDelete, "tsItemDelete");
            this.tsItemDelete.Click += new System.EventHandler(this.tsItemDelete_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsItemCommit
            // 
            this.tsItemCommit.Name = "tsItemCommit";
            resources.ApplyResources(this.tsItemCommit, "tsItemCommit");
            this.tsItemCommit.Click += new System.EventHandler(this.tsItemCommit_Click);
            // 
            // tsItemAcquire
            // 
            this.tsItemAcquire.Name = "tsItemAcquire";
            resources.ApplyResources(this.tsItemAcquire, "tsItemAcquire");
            this.tsItemAcquire.Click += new System.EventHandler(this.tsItemAcquire_Click);
            // 
            // tsItemClear
            // 
            this.tsItemClear.Name = "tsItemClear";
            resources.ApplyResources(this.tsItemClear, "tsItemClear");
            this.tsItemClear.Click += new System.EventHandler(this.tsItemClear_Click);
            // 
            // tsItemReset
            // 
            this.tsItemReset.Name = "tsItemReset";
            resources.ApplyResources(this.tsItemReset, "tsItemReset");
            this.tsItemReset.Click += new System.EventHandler(this.tsItemReset_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // tsItemAddDocument
            // 
            this.tsItemAddDocument.Name = "tsItemAddDocument";
            resources.ApplyResources(this.tsItemAddDocument, "tsItemAddDocument");
            this.tsItemAddDocument.Click += new System.EventHandler(this.tsItemAddDocument_Click);
            // 
            // tsbDetachViewer
            // 
            this.tsbDetachViewer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbDetachViewer.CheckOnClick = true;
            this.tsbDetachViewer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbDetachViewer, "tsbDetachViewer");
            this.tsbDetachViewer.Name = "tsbDetachViewer";
            this.tsbDetachViewer.Click += new System.EventHandler(this.tsbDetachViewer_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // tsbSelect
            // 
            this.tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbSelect, "tsbSelect");
            this.tsbSelect.Name = "tsbSelect";
            this.tsbSelect.Click += new System.EventHandler(this.tsbSelect_Click);
            // 
            // panelAttributes
            // 
            resources.ApplyResources(this.panelAttributes, "panelAttributes");
            this.panelAttributes.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAttributes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAttributes.Name = "panelAttributes";
            // 
            // buttonDeletePages
            // 
            resources.ApplyResources(this.buttonDeletePages, "buttonDeletePages");
            this.buttonDeletePages.ImageList = this.imageList1;
            this.buttonDeletePages.Name = "buttonDeletePages";
            this.toolTip.SetToolTip(this.buttonDeletePages, resources.GetString("buttonDeletePages.ToolTip"));
            this.buttonDeletePages.UseVisualStyleBackColor = true;
            this.buttonDeletePages.Click += new System.EventHandler(this.buttonDeletePages_Click);
            // 
            // buttonPageDown
            // 
            resources.ApplyResources(this.buttonPageDown, "buttonPageDown");
            this.buttonPageDown.ImageList = this.imageList1;
            this.buttonPageDown.Name = "buttonPageDown";
            this.toolTip.SetToolTip(this.buttonPageDown, resources.GetString("buttonPageDown.ToolTip"));
            this.buttonPageDown.UseVisualStyleBackColor = true;
            this.buttonPageDown.Click += new System.EventHandler(this.buttonPageDown_Click);
            // 
            // buttonPageUp
            // 
            resources.ApplyResources(this.buttonPageUp, "buttonPageUp");
            this.buttonPageUp.ImageList = this.imageList1;
            this.buttonPageUp.Name = "buttonPageUp";
            this.toolTip.SetToolTip(this.buttonPageUp, resources.GetString("buttonPageUp.ToolTip"));
            this.buttonPageUp.UseVisualStyleBackColor = true;
            this.buttonPageUp.Click += new System.EventHandler(this.buttonPageUp_Click);
            // 
            // buttonFromSelPages
            // 
            resources.ApplyResources(this.buttonFromSelPages, "buttonFromSelPages");
            this.buttonFromSelPages.ImageList = this.imageList1;
            this.buttonFromSelPages.Name = "buttonFromSelPages";
            this.toolTip.SetToolTip(this.buttonFromSelPages, resources.GetString("buttonFromSelPages.ToolTip"));
            this.buttonFromSelPages.UseVisualStyleBackColor = true;
            this.buttonFromSelPages.Click += new System.EventHandler(this.buttonFromSelPages_Click);
            // 
            // buttonFromAllPages
            // 
            resources.ApplyResources(this.buttonFromAllPages, "buttonFromAllPages");
            this.buttonFromAllPages.ImageList = this.imageList1;
            this.buttonFromAllPages.Name = "buttonFromAllPages";
            this.toolTip.SetToolTip(this.buttonFromAllPages, resources.GetString("buttonFromAllPages.ToolTip"));
            this.buttonFromAllPages.UseVisualStyleBackColor = true;
            this.buttonFromAllPages.Click += new System.EventHandler(this.buttonFromAllPages_Click);
            // 
            // buttonToSelPages
            // 
            resources.ApplyResources(this.buttonToSelPages, "buttonToSelPages");
            this.buttonToSelPages.ImageList = this.imageList1;
            this.buttonToSelPages.Name = "buttonToSelPages";
            this.toolTip.SetToolTip(this.buttonToSelPages, resources.GetString("buttonToSelPages.ToolTip"));
            this.buttonToSelPages.UseVisualStyleBackColor = true;
            this.buttonToSelPages.Click += new System.EventHandler(this.buttonToSelPages_Click);
            // 
            // buttonToAllPages
            // 
            resources.ApplyResources(this.buttonToAllPages, "buttonToAllPages");
            this.buttonToAllPages.ImageList = this.imageList1;
            this.buttonToAllPages.Name = "buttonToAllPages";
            this.toolTip.SetToolTip(this.buttonToAllPages, resources.GetString("buttonToAllPages.ToolTip"));
            this.buttonToAllPages.UseVisualStyleBackColor = true;
            this.buttonToAllPages.Click += new System.EventHandler(this.buttonToAllPages_Click);
            // 
            // toolStripImage
            // 
            resources.ApplyResources(this.toolStripImage, "toolStripImage");
            this.toolStripImage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsImageFirst,
            this.tsImagePrev,
            this.tsImageNext,
            this.tsImageLast,
            this.toolStripSeparator9,
            this.tsImageRefresh,
            this.toolStripSeparator7,
            this.tsImageZoomIn,
            this.tsImageZoomOut,
            this.toolStripSeparator8,
            this.tsImageRotateLeft,
            this.tsImageFlip,
            this.tsImageRotateRight,
            this.tsImageSave,
            this.toolStripSeparator11,
            this.tssbRedact,
            this.tsImageExtents,
            this.tsLabel});
            this.toolStripImage.Name = "toolStripImage";
            // 
            // tsImageFirst
            // 
            this.tsImageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageFirst.Image = global::IvueGX.ResourcesIndexing.NavFirst;
            resources.ApplyResources(this.tsImageFirst, "tsImageFirst");
            this.tsImageFirst.Name = "tsImageFirst";
            this.tsImageFirst.Click += new System.EventHandler(this.tsImageFirst_Click);
            // 
            // tsImagePrev
            // 
            this.tsImagePrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImagePrev.Image = global::IvueGX.ResourcesIndexing.NavPrev;
            resources.ApplyResources(this.tsImagePrev, "tsImagePrev");
            this.tsImagePrev.Name = "tsImagePrev";
            this.tsImagePrev.Click += new System.EventHandler(this.tsImagePrev_Click);
            // 
            // tsImageNext
            // 
            this.tsImageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageNext.Image = global::IvueGX.ResourcesIndexing.NavNext;
            resources.ApplyResources(this.tsImageNext, "tsImageNext");
            this.tsImageNext.Name = "tsImageNext";
            this.tsImageNext.Click += new System.EventHandler(this.tsImageNext_Click);
            // 
            // tsImageLast
            // 
            this.tsImageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageLast.Image = global::IvueGX.ResourcesIndexing.NavLast;
            resources.ApplyResources(this.tsImageLast, "tsImageLast");
            this.tsImageLast.Name = "tsImageLast";
            this.tsImageLast.Click += new System.EventHandler(this.tsImageLast_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsImageRefresh
            // 
            this.tsImageRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRefresh.Image = global::IvueGX.ResourcesIndexing.Refresh;
            resources.ApplyResources(this.tsImageRefresh, "tsImageRefresh");
            this.tsImageRefresh.Name = "tsImageRefresh";
            this.tsImageRefresh.Click += new System.EventHandler(this.tsImageRefresh_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsImageZoomIn
            // 
            this.tsImageZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageZoomIn.Image = global::IvueGX.ResourcesIndexing.ZoomEnlarge;
            resources.ApplyResources(this.tsImageZoomIn, "tsImageZoomIn");
            this.tsImageZoomIn.Name = "tsImageZoomIn";
            this.tsImageZoomIn.Click += new System.EventHandler(this.tsImageZoomIn_Click);
            // 
            // tsImageZoomOut
            // 
            this.tsImageZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageZoomOut.Image = global::IvueGX.ResourcesIndexing.ZoomReduce;
            resources.ApplyResources(this.tsImageZoomOut, "tsImageZoomOut");
            this.tsImageZoomOut.Name = "tsImageZoomOut";
            this.tsImageZoomOut.Click += new System.EventHandler(this.tsImageZoomOut_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsImageRotateLeft
            // 
            this.tsImageRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRotateLeft.Image = global::IvueGX.ResourcesIndexing.RotateLeft1;
            resources.ApplyResources(this.tsImageRotateLeft, "tsImageRotateLeft");
            this.tsImageRotateLeft.Name = "tsImageRotateLeft";
            this.tsImageRotateLeft.Click += new System.EventHandler(this.tsImageRotateLeft_Click);
            // 
            // tsImageFlip
            // 
            this.tsImageFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageFlip.Image = global::IvueGX.ResourcesIndexing.Flip1;
            resources.ApplyResources(this.tsImageFlip, "tsImageFlip");
            this.tsImageFlip.Name = "tsImageFlip";
            this.tsImageFlip.Click += new System.EventHandler(this.tsImageFlip_Click);
            // 
            // tsImageRotateRight
            // 
            this.tsImageRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRotateRight.Image = global::IvueGX.ResourcesIndexing.RotateRight1;
            resources.ApplyResources(this.tsImageRotateRight, "tsImageRotateRight");
            this.tsImageRotateRight.Name = "tsImageRotateRight";
            this.tsImageRotateRight.Click += new System.EventHandler(this.tsImageRotateRight_Click);
            // 
            // tsImageSave
            // 
            this.tsImageSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageSave.ForeColor = System.Drawing.Color.Blue;
            this.tsImageSave.Image = global::IvueGX.ResourcesIndexing.Save;
            resources.ApplyResources(this.tsImageSave, "tsImageSave");
            this.tsImageSave.Name = "tsImageSave";
            this.tsImageSave.Click += new System.EventHandler(this.tsImageSave_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tssbRedact
            // 
            this.tssbRedact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssbRedact.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbRedactMenuRemoveZone,
            this.tssbRedactMenuRemoveAllZones});
            resources.ApplyResources(this.tssbRedact, "tssbRedact");
            this.tssbRedact.Image = global::IvueGX.ResourcesIndexing.Redact;
            this.tssbRedact.Name = "tssbRedact";
            this.tssbRedact.ButtonClick += new System.EventHandler(this.tssbRedact_ButtonClick);
            this.tssbRedact.DropDownOpening += new System.EventHandler(this.tssbRedact_DropDownOpening);
            // 
            // tssbRedactMenuRemoveZone
            // 
            this.tssbRedactMenuRemoveZone.Name = "tssbRedactMenuRemoveZone";
            resources.ApplyResources(this.tssbRedactMenuRemoveZone, "tssbRedactMenuRemoveZone");
            this.tssbRedactMenuRemoveZone.Click += new System.EventHandler(this.tssbRedactMenuRemoveZone_Click);
            // 
            // tssbRedactMenuRemoveAllZones
            // 
            this.tssbRedactMenuRemoveAllZones.Name = "tssbRedactMenuRemoveAllZones";
            resources.ApplyResources(this.tssbRedactMenuRemoveAllZones, "tssbRedactMenuRemoveAllZones");
            this.tssbRedactMenuRemoveAllZones.Click += new System.EventHandler(this.tssbRedactMenuRemoveAllZones_Click);
            // 
            // tsImageExtents
            // 
            this.tsImageExtents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageExtents, "tsImageExtents");
            this.tsImageExtents.ForeColor = System.Drawing.Color.Maroon;
            this.tsImageExtents.Name = "tsImageExtents";
            this.tsImageExtents.Click += new System.EventHandler(this.tsImageExtents_Click);
            // 
            // tsLabel
            // 
            this.tsLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.tsLabel.Name = "tsLabel";
            resources.ApplyResources(this.tsLabel, "tsLabel");
            this.tsLabel.Click += new System.EventHandler(this.tsLabel_Click);
            // 
            // buttonSeparatePages
            // 
            resources.ApplyResources(this.buttonSeparatePages, "buttonSeparatePages");
            this.buttonSeparatePages.ImageList = this.imageList1;
            this.buttonSeparatePages.Name = "buttonSeparatePages";
            this.toolTip.SetToolTip(this.buttonSeparatePages, resources.GetString("buttonSeparatePages.ToolTip"));
            this.buttonSeparatePages.UseVisualStyleBackColor = true;
            this.buttonSeparatePages.Click += new System.EventHandler(this.buttonSeparatePages_Click);
            // 
            // toolStripImageTemplates
            // 
            resources.ApplyResources(this.toolStripImageTemplates, "toolStripImageTemplates");
            this.toolStripImageTemplates.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripImageTemplates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsImageTemplatesMgr,
            this.tsImageTemplateAutoEnabled,
            this.toolStripSeparator17,
            this.tsImageOCR,
            this.tsImageRecogShowZones,
            this.tsImageRecogClearZones,
            this.tsImageRecogSaveTemplate,
            this.toolStripSeparator10,
            this.tsImageRecogTplName});
            this.toolStripImageTemplates.Name = "toolStripImageTemplates";
            // 
            // tsImageTemplatesMgr
            // 
            this.tsImageTemplatesMgr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageTemplatesMgr, "tsImageTemplatesMgr");
            this.tsImageTemplatesMgr.Name = "tsImageTemplatesMgr";
            this.tsImageTemplatesMgr.Click += new System.EventHandler(this.tsImageTemplatesMgr_Click);
            // 
            // tsImageTemplateAutoEnabled
            // 
            this.tsImageTemplateAutoEnabled.CheckOnClick = true;
            this.tsImageTemplateAutoEnabled.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsImageTemplateAutoEnabled.Image = global::IvueGX.ResourcesIndexing.CheckMark;
            resources.ApplyResources(this.tsImageTemplateAutoEnabled, "tsImageTemplateAutoEnabled");
            this.tsImageTemplateAutoEnabled.Name = "tsImageTemplateAutoEnabled";
            this.tsImageTemplateAutoEnabled.CheckedChanged += new System.EventHandler(this.tsImageTemplateAutoEnabled_CheckedChanged);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // tsImageOCR
            // 
            this.tsImageOCR.CheckOnClick = true;
            this.tsImageOCR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageOCR, "tsImageOCR");
            this.tsImageOCR.Name = "tsImageOCR";
            this.tsImageOCR.Click += new System.EventHandler(this.tsImageOCR_Click);
            this.tsImageOCR.CheckedChanged += new System.EventHandler(this.tsImageOCR_CheckedChanged);
            // 
            // tsImageRecogShowZones
            // 
            this.tsImageRecogShowZones.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageRecogShowZones, "tsImageRecogShowZones");
            this.tsImageRecogShowZones.Name = "tsImageRecogShowZones";
            this.tsImageRecogShowZones.Click += new System.EventHandler(this.tsImageRecogShowZones_Click);
            // 
            // tsImageRecogClearZones
            // 
            this.tsImageRecogClearZones.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageRecogClearZones, "tsImageRecogClearZones");
            this.tsImageRecogClearZones.Name = "tsImageRecogClearZones";
            this.tsImageRecogClearZones.Click += new System.EventHandler(this.tsImageRecogClearZones_Click);
            // 
            // tsImageRecogSaveTemplate
            // 
            this.tsImageRecogSaveTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageRecogSaveTemplate, "tsImageRecogSaveTemplate");
            this.tsImageRecogSaveTemplate.Name = "tsImageRecogSaveTemplate";
            this.tsImageRecogSaveTemplate.Click += new System.EventHandler(this.tsImageRecogSaveTemplate_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // tsImageRecogTplName
            // 
            this.tsImageRecogTplName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageRecogTplName, "tsImageRecogTplName");
            this.tsImageRecogTplName.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.tsImageRecogTplName.Name = "tsImageRecogTplName";
            // 
            // buttonCommit
            // 
            resources.ApplyResources(this.buttonCommit, "buttonCommit");
            this.buttonCommit.ForeColor = System.Drawing.Color.Green;
            this.buttonCommit.Name = "buttonCommit";
            this.buttonCommit.UseVisualStyleBackColor = false;
            this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.ForeColor = System.Drawing.Color.Blue;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Tag = "";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.ForeColor = System.Drawing.Color.OrangeRed;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // imageControlIndexing
            // 
            resources.ApplyResources(this.imageControlIndexing, "imageControlIndexing");
            this.imageControlIndexing.AnnotationText = "";
            templateAnnotator1.ActiveLayer = 1;
            templateAnnotator1.ActiveLayerList = null;
            templateAnnotator1.RenderingEnabled = false;
            templateAnnotator1.ShowBoundingRect = false;
            this.imageControlIndexing.Annotator = templateAnnotator1;
            this.imageControlIndexing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imageControlIndexing.ContextMenuEnabled = true;
            this.imageControlIndexing.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imageControlIndexing.DefaultRedactionZonePAL = 0;
            this.imageControlIndexing.DisplayLogo = true;
            this.imageControlIndexing.IgnorePaintMessage = false;
            this.imageControlIndexing.InteractMode = Garrador.UI.ImageViewer.InteractModes.Move;
            this.imageControlIndexing.LoadFit = Garrador.UI.ImageViewer.LoadFit.Optimal;
            this.imageControlIndexing.Name = "imageControlIndexing";
            this.imageControlIndexing.SaveZoomFactorX = 0F;
            this.imageControlIndexing.SaveZoomFactorY = 0F;
            this.imageControlIndexing.ToolBarOverlay = false;
            this.imageControlIndexing.ZoneCommentEnabled = false;
            this.imageControlIndexing.ZoomFactorX = 0F;
            this.imageControlIndexing.ZoomFactorY = 0F;
            this.imageControlIndexing.ZoomPercent = 0.05F;
            // 
            // buttonAcquire
            // 
            resources.ApplyResources(this.buttonAcquire, "buttonAcquire");
            this.buttonAcquire.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.buttonAcquire.Name = "buttonAcquire";
            this.buttonAcquire.UseVisualStyleBackColor = false;
            this.buttonAcquire.Click += new System.EventHandler(this.buttonAcquire_Click);
            // 
            // buttonSearch
            // 
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.ForeColor = System.Drawing.Color.Teal;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // tsAttributes
            // 
            resources.ApplyResources(this.tsAttributes, "tsAttributes");
            this.tsAttributes.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsAttributes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnApply,
            this.tsBtnRepeat,
            this.tsBtnClear,
            this.tsBtnReset,
            this.tsLblApplied});
            this.tsAttributes.Name = "tsAttributes";
            // 
            // tsBtnApply
            // 
            this.tsBtnApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnApply, "tsBtnApply");
            this.tsBtnApply.ForeColor = System.Drawing.Color.Green;
            this.tsBtnApply.Name = "tsBtnApply";
            this.tsBtnApply.Click += new System.EventHandler(this.tsBtnApply_Click);
            // 
            // tsBtnRepeat
            // 
            this.tsBtnRepeat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnRepeat, "tsBtnRepeat");
            this.tsBtnRepeat.ForeColor = System.Drawing.Color.Purple;
            this.tsBtnRepeat.Name = "tsBtnRepeat";
            this.tsBtnRepeat.Click += new System.EventHandler(this.tsBtnRepeat_Click);
            // 
            // tsBtnClear
            // 
            this.tsBtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnClear, "tsBtnClear");
            this.tsBtnClear.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnClear.Name = "tsBtnClear";
            this.tsBtnClear.Click += new System.EventHandler(this.tsBtnClear_Click);
            // 
            // tsBtnReset
            // 
            this.tsBtnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnReset, "tsBtnReset");
            this.tsBtnReset.ForeColor = System.Drawing.Color.OrangeRed;
            this.tsBtnReset.Name = "tsBtnReset";
            this.tsBtnReset.Click += new System.EventHandler(this.tsBtnReset_Click);
            // 
            // tsLblApplied
            // 
            this.tsLblApplied.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsLblApplied, "tsLblApplied");
            this.tsLblApplied.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.tsLblApplied.Name = "tsLblApplied";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(235)))), ((int)(((byte)(237)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblAttributes
            // 
            this.lblAttributes.BackColor = System.Drawing.Color.Gainsboro;
            this.lblAttributes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblAttributes, "lblAttributes");
            this.lblAttributes.Name = "lblAttributes";
            // 
            // lblSubfolders
            // 
            this.lblSubfolders.BackColor = System.Drawing.Color.GhostWhite;
            this.lblSubfolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSubfolders, "lblSubfolders");
            this.lblSubfolders.Name = "lblSubfolders";
            // 
            // lblApplications
            // 
            resources.ApplyResources(this.lblApplications, "lblApplications");
            this.lblApplications.Name = "lblApplications";
            // 
            // lblPages
            // 
            this.lblPages.BackColor = System.Drawing.Color.White;
            this.lblPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblPages, "lblPages");
            this.lblPages.Name = "lblPages";
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDocuments.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocuments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDocuments.BackgroundColor = System.Drawing.Color.White;
            this.dgvDocuments.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(4);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnId,
            this.ColumnTimeIn,
            this.ColumnPages,
            this.ColumnFillData});
            this.dgvDocuments.ContextMenuStrip = this.ctxtMenuStripLVDoc;
            this.dgvDocuments.EnableHeadersVisualStyles = false;
            this.dgvDocuments.GridColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.dgvDocuments, "dgvDocuments");
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.RowHeadersVisible = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDocuments.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellClick);
            // 
            // ColumnId
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnId.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnId, "ColumnId");
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTimeIn
            // 
            resources.ApplyResources(this.ColumnTimeIn, "ColumnTimeIn");
            this.ColumnTimeIn.Name = "ColumnTimeIn";
            this.ColumnTimeIn.ReadOnly = true;
            this.ColumnTimeIn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPages
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnPages.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColumnPages, "ColumnPages");
            this.ColumnPages.Name = "ColumnPages";
            this.ColumnPages.ReadOnly = true;
            this.ColumnPages.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFillData
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = "null";
            this.ColumnFillData.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColumnFillData, "ColumnFillData");
            this.ColumnFillData.Name = "ColumnFillData";
            this.ColumnFillData.ReadOnly = true;
            this.ColumnFillData.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFillData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FormIndexingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dgvDocuments);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.lblApplications);
            this.Controls.Add(this.panelIndexes);
            this.Controls.Add(this.lblSubfolders);
            this.Controls.Add(this.toolStripImageTemplates);
            this.Controls.Add(this.buttonCommit);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.lblAttributes);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.toolStripImage);
            this.Controls.Add(this.tsAttributes);
            this.Controls.Add(this.imageControlIndexing);
            this.Controls.Add(this.comboBoxApps);
            this.Controls.Add(this.buttonAcquire);
            this.Controls.Add(this.panelAttributes);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonFromAllPages);
            this.Controls.Add(this.buttonSeparatePages);
            this.Controls.Add(this.buttonPageDown);
            this.Controls.Add(this.buttonPageUp);
            this.Controls.Add(this.buttonToAllPages);
            this.Controls.Add(this.treeViewSubfolders);
            this.Controls.Add(this.buttonToSelPages);
            this.Controls.Add(this.buttonFromSelPages);
            this.Controls.Add(this.listViewPages);
            this.Controls.Add(this.buttonDeletePages);
            resources.ApplyResources(this, "$this");
            this.Name = "FormIndexingControl";
            this.Load += new System.EventHandler(this.FormIndexing_Load);
            this.ctxtMenuStripLVDoc.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripImage.ResumeLayout(false);
            this.toolStripImage.PerformLayout();
            this.toolStripImageTemplates.ResumeLayout(false);
            this.toolStripImageTemplates.PerformLayout();
            this.tsAttributes.ResumeLayout(false);
            this.tsAttributes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
