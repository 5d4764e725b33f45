namespace IvueGX
   {
   partial class FormIndexingMonitor
      {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
         {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Private", System.Windows.Forms.HorizontalAlignment.Left);
         System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Public", System.Windows.Forms.HorizontalAlignment.Left);
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingMonitor));
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.btnApplyRefreshInterval = new System.Windows.Forms.Button();
         this.nudRefreshRate = new System.Windows.Forms.NumericUpDown();
         this.btnStartStop = new System.Windows.Forms.Button();
         this.btnRefreshNow = new System.Windows.Forms.Button();
         this.ckbAutoStart = new System.Windows.Forms.CheckBox();
         this.btnOpenList = new System.Windows.Forms.Button();
         this.lvIndexingLists = new System.Windows.Forms.ListView();
         this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
         this.ckbOpenChangeDetected = new System.Windows.Forms.CheckBox();
         this.btnConfigure = new System.Windows.Forms.Button();
         this.lblConfigSep = new System.Windows.Forms.Label();
         this.llsetupLists = new System.Windows.Forms.LinkLabel();
         this.btnShowError = new System.Windows.Forms.Button();
         this.groupBox3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.nudRefreshRate)).BeginInit();
         this.SuspendLayout();
         // 
         // groupBox3
         // 
         this.groupBox3.Controls.Add(this.btnApplyRefreshInterval);
         this.groupBox3.Controls.Add(this.nudRefreshRate);
         this.groupBox3.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.groupBox3.Location = new System.Drawing.Point(261, 477);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.Size = new System.Drawing.Size(151, 60);
         this.groupBox3.TabIndex = 10;
         this.groupBox3.TabStop = false;
         this.groupBox3.Text = "Refresh interval (minutes)";
         // 
         // btnApplyRefreshInterval
         // 
         this.btnApplyRefreshInterval.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.btnApplyRefreshInterval.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnApplyRefreshInterval.Location = new System.Drawing.Point(78, 24);
         this.btnApplyRefreshInterval.Name = "btnApplyRefreshInterval";
         this.btnApplyRefreshInterval.Size = new System.Drawing.Size(67, 21);
         this.btnApplyRefreshInterval.TabIndex = 1;
         this.btnApplyRefreshInterval.Text = "Apply";
         this.btnApplyRefreshInterval.UseVisualStyleBackColor = false;
         this.btnApplyRefreshInterval.Click += new System.EventHandler(this.btnApplyRefreshInterval_Click);
         // 
         // nudRefreshRate
         // 
         this.nudRefreshRate.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.nudRefreshRate.Location = new System.Drawing.Point(10, 24);
         this.nudRefreshRate.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
         this.nudRefreshRate.Name = "nudRefreshRate";
         this.nudRefreshRate.Size = new System.Drawing.Size(62, 21);
         this.nudRefreshRate.TabIndex = 0;
         this.nudRefreshRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // btnStartStop
         // 
         this.btnStartStop.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.btnStartStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnStartStop.Location = new System.Drawing.Point(306, 362);
         this.btnStartStop.Name = "btnStartStop";
         this.btnStartStop.Size = new System.Drawing.Size(106, 23);
         this.btnStartStop.TabIndex = 3;
         this.btnStartStop.Text = "Start";
         this.btnStartStop.UseVisualStyleBackColor = true;
         this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
         // 
         // btnRefreshNow
         // 
         this.btnRefreshNow.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.btnRefreshNow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnRefreshNow.Location = new System.Drawing.Point(306, 333);
         this.btnRefreshNow.Name = "btnRefreshNow";
         this.btnRefreshNow.Size = new System.Drawing.Size(106, 23);
         this.btnRefreshNow.TabIndex = 2;
         this.btnRefreshNow.Text = "Refresh Now";
         this.btnRefreshNow.UseVisualStyleBackColor = true;
         this.btnRefreshNow.Click += new System.EventHandler(this.btnRefreshNow_Click);
         // 
         // ckbAutoStart
         // 
         this.ckbAutoStart.AutoSize = true;
         this.ckbAutoStart.Location = new System.Drawing.Point(15, 496);
         this.ckbAutoStart.Name = "ckbAutoStart";
         this.ckbAutoStart.Size = new System.Drawing.Size(240, 17);
         this.ckbAutoStart.TabIndex = 8;
         this.ckbAutoStart.Text = "Auto start monitoring when application starts";
         this.ckbAutoStart.UseVisualStyleBackColor = true;
         this.ckbAutoStart.CheckedChanged += new System.EventHandler(this.ckbAutoStart_CheckedChanged);
         // 
         // btnOpenList
         // 
         this.btnOpenList.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.btnOpenList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnOpenList.Location = new System.Drawing.Point(306, 37);
         this.btnOpenList.Name = "btnOpenList";
         this.btnOpenList.Size = new System.Drawing.Size(106, 23);
         this.btnOpenList.TabIndex = 1;
         this.btnOpenList.Text = "Open List";
         this.btnOpenList.UseVisualStyleBackColor = true;
         this.btnOpenList.Click += new System.EventHandler(this.btnOpenList_Click);
         // 
         // lvIndexingLists
         // 
         this.lvIndexingLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
         this.lvIndexingLists.Font = new System.Drawing.Font("Calibri", 8.25F);
         this.lvIndexingLists.FullRowSelect = true;
         listViewGroup1.Header = "Private";
         listViewGroup1.Name = "listViewGroup1";
         listViewGroup2.Header = "Public";
         listViewGroup2.Name = "listViewGroup2";
         this.lvIndexingLists.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
         this.lvIndexingLists.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.lvIndexingLists.HideSelection = false;
         this.lvIndexingLists.Location = new System.Drawing.Point(12, 12);
         this.lvIndexingLists.MultiSelect = false;
         this.lvIndexingLists.Name = "lvIndexingLists";
         this.lvIndexingLists.Size = new System.Drawing.Size(288, 446);
         this.lvIndexingLists.SmallImageList = this.imageList1;
         this.lvIndexingLists.TabIndex = 0;
         this.lvIndexingLists.UseCompatibleStateImageBehavior = false;
         this.lvIndexingLists.View = System.Windows.Forms.View.Details;
         this.lvIndexingLists.SelectedIndexChanged += new System.EventHandler(this.lvIndexingLists_SelectedIndexChanged);
         this.lvIndexingLists.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvIndexingLists_MouseDoubleClick);
         // 
         // columnHeader1
         // 
         this.columnHeader1.Text = "Name";
         this.columnHeader1.Width = 160;
         // 
         // columnHeader2
         // 
         this.columnHeader2.Text = "Documents/Pages";
         this.columnHeader2.Width = 101;
         // 
         // imageList1
         // 
         this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
         this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
         this.imageList1.Images.SetKeyName(0, "CheckedBox.bmp");
         this.imageList1.Images.SetKeyName(1, "UncheckedBox.bmp");
         this.imageList1.Images.SetKeyName(2, "Execute");
         this.imageList1.Images.SetKeyName(3, "HelpQM.bmp");
         this.imageList1.Images.SetKeyName(4, "CheckMark.bmp");
         this.imageList1.Images.SetKeyName(5, "Increased.bmp");
         this.imageList1.Images.SetKeyName(6, "Decreased.bmp");
         this.imageList1.Images.SetKeyName(7, "Unchanged.bmp");
         // 
         // timer1
         // 
         this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
         // 
         // backgroundWorker1
         // 
         this.backgroundWorker1.WorkerSupportsCancellation = true;
         this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
         this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
         // 
         // ckbOpenChangeDetected
         // 
         this.ckbOpenChangeDetected.AutoSize = true;
         this.ckbOpenChangeDetected.Location = new System.Drawing.Point(15, 519);
         this.ckbOpenChangeDetected.Name = "ckbOpenChangeDetected";
         this.ckbOpenChangeDetected.Size = new System.Drawing.Size(221, 17);
         this.ckbOpenChangeDetected.TabIndex = 9;
         this.ckbOpenChangeDetected.Text = "Open this form when list change detected";
         this.ckbOpenChangeDetected.UseVisualStyleBackColor = true;
         this.ckbOpenChangeDetected.CheckedChanged += new System.EventHandler(this.ckbOpenChangeDetected_CheckedChanged);
         // 
         // btnConfigure
         // 
         this.btnConfigure.Location = new System.Drawing.Point(306, 435);
         this.btnConfigure.Name = "btnConfigure";
         this.btnConfigure.Size = new System.Drawing.Size(106, 23);
         this.btnConfigure.TabIndex = 5;
         this.btnConfigure.Text = "Configure >>";
         this.btnConfigure.UseVisualStyleBackColor = true;
         this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
         // 
         // lblConfigSep
         // 
         this.lblConfigSep.BackColor = System.Drawing.Color.LightSlateGray;
         this.lblConfigSep.Location = new System.Drawing.Point(12, 466);
         this.lblConfigSep.Name = "lblConfigSep";
         this.lblConfigSep.Size = new System.Drawing.Size(398, 2);
         this.lblConfigSep.TabIndex = 6;
         // 
         // llsetupLists
         // 
         this.llsetupLists.AutoSize = true;
         this.llsetupLists.Location = new System.Drawing.Point(12, 477);
         this.llsetupLists.Name = "llsetupLists";
         this.llsetupLists.Size = new System.Drawing.Size(138, 13);
         this.llsetupLists.TabIndex = 7;
         this.llsetupLists.TabStop = true;
         this.llsetupLists.Text = "Select Lists for Monitoring...";
         this.llsetupLists.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llsetupLists_LinkClicked);
         // 
         // btnShowError
         // 
         this.btnShowError.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold);
         this.btnShowError.ForeColor = System.Drawing.Color.Red;
         this.btnShowError.Location = new System.Drawing.Point(306, 406);
         this.btnShowError.Name = "btnShowError";
         this.btnShowError.Size = new System.Drawing.Size(106, 23);
         this.btnShowError.TabIndex = 4;
         this.btnShowError.Text = "Show Error...";
         this.btnShowError.UseVisualStyleBackColor = true;
         this.btnShowError.Click += new System.EventHandler(this.btnShowError_Click);
         // 
         // FormIndexingMonitor
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = global::IvueGX.Properties.Resources.background1;
         this.ClientSize = new System.Drawing.Size(419, 544);
         this.Controls.Add(this.btnShowError);
         this.Controls.Add(this.btnStartStop);
         this.Controls.Add(this.llsetupLists);
         this.Controls.Add(this.lblConfigSep);
         this.Controls.Add(this.btnRefreshNow);
         this.Controls.Add(this.btnConfigure);
         this.Controls.Add(this.ckbOpenChangeDetected);
         this.Controls.Add(this.ckbAutoStart);
         this.Controls.Add(this.groupBox3);
         this.Controls.Add(this.btnOpenList);
         this.Controls.Add(this.lvIndexingLists);
         this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormIndexingMonitor";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Indexing List Monitor";
         this.TopMost = true;
         this.Load += new System.EventHandler(this.FormIndexingMonitor_Load);
         this.VisibleChanged += new System.EventHandler(this.FormIndexingMonitor_VisibleChanged);
         this.groupBox3.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.nudRefreshRate)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

         }

      #endregion

      #region Private Variables

      private System.Windows.Forms.GroupBox    groupBox3;
      private System.Windows.Forms.Button      btnStartStop;
      private System.Windows.Forms.NumericUpDown       nudRefreshRate;
      private System.Windows.Forms.Button      btnRefreshNow;
      private System.Windows.Forms.Button      btnOpenList;
      private System.Windows.Forms.ListView    lvIndexingLists;
      private System.Windows.Forms.ColumnHeader columnHeader1;
      private System.Windows.Forms.ColumnHeader columnHeader2;
      private System.Windows.Forms.ImageList   imageList1;
      private System.Windows.Forms.Timer       timer1;
      private System.ComponentModel.BackgroundWorker backgroundWorker1;
      private System.Windows.Forms.CheckBox    ckbAutoStart;
      private System.Windows.Forms.CheckBox    ckbOpenChangeDetected;
      private System.Windows.Forms.Button      btnConfigure;
      private System.Windows.Forms.Label       lblConfigSep;
      private System.Windows.Forms.LinkLabel   llsetupLists;
      private System.Windows.Forms.Button      btnApplyRefreshInterval;
      private System.Windows.Forms.Button      btnShowError;
      #endregion
      }
   }
