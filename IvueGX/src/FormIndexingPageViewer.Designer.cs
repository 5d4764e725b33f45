namespace IvueGX
{
    partial class FormIndexingPageViewer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingPageViewer));
            Garrador.Imaging.Annotations.Template.TemplateAnnotator templateAnnotator1 = new Garrador.Imaging.Annotations.Template.TemplateAnnotator();
            this.imageControl1 = new Garrador.UI.ImageViewer.ImageControl();
            this.toolStripForm = new System.Windows.Forms.ToolStrip();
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
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageControl1
            // 
            resources.ApplyResources(this.imageControl1, "imageControl1");
            this.imageControl1.AnnotationText = "";
            templateAnnotator1.ActiveLayer = 1;
            templateAnnotator1.ActiveLayerList = null;
            templateAnnotator1.RenderingEnabled = false;
            templateAnnotator1.ShowBoundingRect = false;
            this.imageControl1.Annotator = templateAnnotator1;
            this.imageControl1.ContextMenuEnabled = true;
            this.imageControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imageControl1.DefaultRedactionZonePAL = 0;
            this.imageControl1.DisplayLogo = true;
            this.imageControl1.IgnorePaintMessage = false;
            this.imageControl1.LoadFit = Garrador.UI.ImageViewer.LoadFit.BestFit;
            this.imageControl1.Name = "imageControl1";
            this.imageControl1.ToolBarOverlay = false;
            this.imageControl1.ZoneCommentEnabled = false;
            this.imageControl1.ZoomPercent = 0.05F;
            this.imageControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageControl1_MouseDoubleClick);
            // 
            // toolStripForm
            // 
            resources.ApplyResources(this.toolStripForm, "toolStripForm");
            this.toolStripForm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripSeparator10,
            this.tsLabel});
            this.toolStripForm.Name = "toolStripForm";
            this.toolStripForm.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripForm_ItemClicked);
            // 
            // tsImageFirst
            // 
            this.tsImageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageFirst.Image = ResourcesIndexing.NavFirst;
            resources.ApplyResources(this.tsImageFirst, "tsImageFirst");
            this.tsImageFirst.Name = "tsImageFirst";
            // 
            // tsImagePrev
            // 
            this.tsImagePrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImagePrev.Image = ResourcesIndexing.NavPrev;
            resources.ApplyResources(this.tsImagePrev, "tsImagePrev");
            this.tsImagePrev.Name = "tsImagePrev";
            // 
            // tsImageNext
            // 
            this.tsImageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageNext.Image = ResourcesIndexing.NavNext;
            resources.ApplyResources(this.tsImageNext, "tsImageNext");
            this.tsImageNext.Name = "tsImageNext";
            // 
            // tsImageLast
            // 
            this.tsImageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageLast.Image = ResourcesIndexing.NavLast;
            resources.ApplyResources(this.tsImageLast, "tsImageLast");
            this.tsImageLast.Name = "tsImageLast";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsImageRefresh
            // 
            this.tsImageRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRefresh.Image = ResourcesIndexing.Refresh;
            resources.ApplyResources(this.tsImageRefresh, "tsImageRefresh");
            this.tsImageRefresh.Name = "tsImageRefresh";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsImageZoomIn
            // 
            this.tsImageZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageZoomIn.Image = ResourcesIndexing.ZoomEnlarge;
            resources.ApplyResources(this.tsImageZoomIn, "tsImageZoomIn");
            this.tsImageZoomIn.Name = "tsImageZoomIn";
            // 
            // tsImageZoomOut
            // 
            this.tsImageZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageZoomOut.Image = ResourcesIndexing.ZoomReduce;
            resources.ApplyResources(this.tsImageZoomOut, "tsImageZoomOut");
            this.tsImageZoomOut.Name = "tsImageZoomOut";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsImageRotateLeft
            // 
            this.tsImageRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRotateLeft.Image = ResourcesIndexing.RotateLeft1;
            resources.ApplyResources(this.tsImageRotateLeft, "tsImageRotateLeft");
            this.tsImageRotateLeft.Name = "tsImageRotateLeft";
            // 
            // tsImageFlip
            // 
            this.tsImageFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageFlip.Image = ResourcesIndexing.Flip1;
            resources.ApplyResources(this.tsImageFlip, "tsImageFlip");
            this.tsImageFlip.Name = "tsImageFlip";
            // 
            // tsImageRotateRight
            // 
            this.tsImageRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageRotateRight.Image = ResourcesIndexing.RotateRight1;
            resources.ApplyResources(this.tsImageRotateRight, "tsImageRotateRight");
            this.tsImageRotateRight.Name = "tsImageRotateRight";
            // 
            // tsImageSave
            // 
            this.tsImageSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsImageSave.ForeColor = System.Drawing.Color.Blue;
            this.tsImageSave.Image = ResourcesIndexing.Save;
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
            this.tssbRedact.Image = ResourcesIndexing.Redact;
            this.tssbRedact.Name = "tssbRedact";
            this.tssbRedact.ButtonClick += new System.EventHandler(this.tssbRedact_ButtonClick);
            // 
            // tssbRedactMenuRemoveZone
            // 
            this.tssbRedactMenuRemoveZone.Name = "tssbRedactMenuRemoveZone";
            resources.ApplyResources(this.tssbRedactMenuRemoveZone, "tssbRedactMenuRemoveZone");
            // 
            // tssbRedactMenuRemoveAllZones
            // 
            this.tssbRedactMenuRemoveAllZones.Name = "tssbRedactMenuRemoveAllZones";
            resources.ApplyResources(this.tssbRedactMenuRemoveAllZones, "tssbRedactMenuRemoveAllZones");
            // 
            // tsImageExtents
            // 
            this.tsImageExtents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsImageExtents, "tsImageExtents");
            this.tsImageExtents.ForeColor = System.Drawing.Color.Maroon;
            this.tsImageExtents.Name = "tsImageExtents";
            this.tsImageExtents.Click += new System.EventHandler(this.tsImageExtents_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // tsLabel
            // 
            this.tsLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsLabel, "tsLabel");
            this.tsLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.tsLabel.Name = "tsLabel";
            // 
            // FormIndexingPageViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripForm);
            this.Controls.Add(this.imageControl1);
            this.Name = "FormIndexingPageViewer";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIndexingPageViewer_FormClosing);
            this.Load += new System.EventHandler(this.FormPageViewer_Load);
            this.toolStripForm.ResumeLayout(false);
            this.toolStripForm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Garrador.UI.ImageViewer.ImageControl imageControl1;
        private System.Windows.Forms.ToolStrip toolStripForm;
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripLabel tsLabel;
    }
}
