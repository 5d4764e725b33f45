namespace IvueGX
{
    partial class FormViewOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewOptions));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSX = new System.Windows.Forms.TabPage();
            this.btnIndexDuplication = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.ucAvInSX = new IvueGX.UCAvIn();
            this.tabPageRC = new System.Windows.Forms.TabPage();
            this.checkBoxIncludePagesetCreateTime = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ucAvInRC = new IvueGX.UCAvIn();
            this.tabPagePA = new System.Windows.Forms.TabPage();
            this.ucAvInPA = new IvueGX.UCAvIn();
            this.tabPageSS = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxTemplateSort = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.nudRedactionZoneLevel = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoOpenFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxMinFVWithMain = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxSearchPaged = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownMaxFolders = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxDateTimeFormat = new System.Windows.Forms.ComboBox();
            this.textBoxNullValue = new System.Windows.Forms.TextBox();
            this.tabPageCU = new System.Windows.Forms.TabPage();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageSX.SuspendLayout();
            this.tabPageRC.SuspendLayout();
            this.tabPagePA.SuspendLayout();
            this.tabPageSS.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRedactionZoneLevel)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxFolders)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSX);
            this.tabControl1.Controls.Add(this.tabPageRC);
            this.tabControl1.Controls.Add(this.tabPagePA);
            this.tabControl1.Controls.Add(this.tabPageSS);
            this.tabControl1.Controls.Add(this.tabPageCU);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPageSX
            // 
            this.tabPageSX.Controls.Add(this.btnIndexDuplication);
            this.tabPageSX.Controls.Add(this.label5);
            this.tabPageSX.Controls.Add(this.ucAvInSX);
            resources.ApplyResources(this.tabPageSX, "tabPageSX");
            this.tabPageSX.Name = "tabPageSX";
            this.tabPageSX.UseVisualStyleBackColor = true;
            // 
            // btnIndexDuplication
            // 
            resources.ApplyResources(this.btnIndexDuplication, "btnIndexDuplication");
            this.btnIndexDuplication.Name = "btnIndexDuplication";
            this.btnIndexDuplication.UseVisualStyleBackColor = true;
            this.btnIndexDuplication.Click += new System.EventHandler(this.btnIndexDuplication_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Name = "label5";
            // 
            // ucAvInSX
            // 
            resources.ApplyResources(this.ucAvInSX, "ucAvInSX");
            this.ucAvInSX.Name = "ucAvInSX";
            // 
            // tabPageRC
            // 
            this.tabPageRC.Controls.Add(this.checkBoxIncludePagesetCreateTime);
            this.tabPageRC.Controls.Add(this.label4);
            this.tabPageRC.Controls.Add(this.ucAvInRC);
            resources.ApplyResources(this.tabPageRC, "tabPageRC");
            this.tabPageRC.Name = "tabPageRC";
            this.tabPageRC.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludePagesetCreateTime
            // 
            resources.ApplyResources(this.checkBoxIncludePagesetCreateTime, "checkBoxIncludePagesetCreateTime");
            this.checkBoxIncludePagesetCreateTime.Name = "checkBoxIncludePagesetCreateTime";
            this.checkBoxIncludePagesetCreateTime.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Name = "label4";
            // 
            // ucAvInRC
            // 
            resources.ApplyResources(this.ucAvInRC, "ucAvInRC");
            this.ucAvInRC.Name = "ucAvInRC";
            // 
            // tabPagePA
            // 
            this.tabPagePA.Controls.Add(this.ucAvInPA);
            resources.ApplyResources(this.tabPagePA, "tabPagePA");
            this.tabPagePA.Name = "tabPagePA";
            this.tabPagePA.UseVisualStyleBackColor = true;
            // 
            // ucAvInPA
            // 
            resources.ApplyResources(this.ucAvInPA, "ucAvInPA");
            this.ucAvInPA.Name = "ucAvInPA";
            // 
            // tabPageSS
            // 
            this.tabPageSS.Controls.Add(this.groupBox1);
            this.tabPageSS.Controls.Add(this.groupBox7);
            this.tabPageSS.Controls.Add(this.groupBox6);
            this.tabPageSS.Controls.Add(this.groupBox3);
            this.tabPageSS.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPageSS, "tabPageSS");
            this.tabPageSS.Name = "tabPageSS";
            this.tabPageSS.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxTemplateSort);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxTemplateSort
            // 
            resources.ApplyResources(this.checkBoxTemplateSort, "checkBoxTemplateSort");
            this.checkBoxTemplateSort.Name = "checkBoxTemplateSort";
            this.checkBoxTemplateSort.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.nudRedactionZoneLevel);
            this.groupBox7.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // nudRedactionZoneLevel
            // 
            resources.ApplyResources(this.nudRedactionZoneLevel, "nudRedactionZoneLevel");
            this.nudRedactionZoneLevel.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudRedactionZoneLevel.Name = "nudRedactionZoneLevel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkBoxAutoOpenFolder);
            this.groupBox6.Controls.Add(this.checkBoxMinFVWithMain);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // checkBoxAutoOpenFolder
            // 
            resources.ApplyResources(this.checkBoxAutoOpenFolder, "checkBoxAutoOpenFolder");
            this.checkBoxAutoOpenFolder.Name = "checkBoxAutoOpenFolder";
            this.checkBoxAutoOpenFolder.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinFVWithMain
            // 
            resources.ApplyResources(this.checkBoxMinFVWithMain, "checkBoxMinFVWithMain");
            this.checkBoxMinFVWithMain.Name = "checkBoxMinFVWithMain";
            this.checkBoxMinFVWithMain.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxSearchPaged);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.numericUpDownMaxFolders);
            this.groupBox3.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxSearchPaged
            // 
            resources.ApplyResources(this.checkBoxSearchPaged, "checkBoxSearchPaged");
            this.checkBoxSearchPaged.Name = "checkBoxSearchPaged";
            this.checkBoxSearchPaged.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numericUpDownMaxFolders
            // 
            this.numericUpDownMaxFolders.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownMaxFolders, "numericUpDownMaxFolders");
            this.numericUpDownMaxFolders.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownMaxFolders.Name = "numericUpDownMaxFolders";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.comboBoxDateTimeFormat);
            this.groupBox2.Controls.Add(this.textBoxNullValue);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxDateTimeFormat
            // 
            this.comboBoxDateTimeFormat.FormattingEnabled = true;
            this.comboBoxDateTimeFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxDateTimeFormat.Items")});
            resources.ApplyResources(this.comboBoxDateTimeFormat, "comboBoxDateTimeFormat");
            this.comboBoxDateTimeFormat.Name = "comboBoxDateTimeFormat";
            // 
            // textBoxNullValue
            // 
            resources.ApplyResources(this.textBoxNullValue, "textBoxNullValue");
            this.textBoxNullValue.Name = "textBoxNullValue";
            // 
            // tabPageCU
            // 
            resources.ApplyResources(this.tabPageCU, "tabPageCU");
            this.tabPageCU.Name = "tabPageCU";
            this.tabPageCU.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormViewOptions
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormViewOptions";
            this.Load += new System.EventHandler(this.FormViewOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageSX.ResumeLayout(false);
            this.tabPageRC.ResumeLayout(false);
            this.tabPageRC.PerformLayout();
            this.tabPagePA.ResumeLayout(false);
            this.tabPageSS.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRedactionZoneLevel)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxFolders)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSX;
        private System.Windows.Forms.TabPage tabPageRC;
        private System.Windows.Forms.TabPage tabPagePA;
        private System.Windows.Forms.TabPage tabPageSS;
        private UCAvIn ucAvInRC;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCancel;
        private UCAvIn ucAvInSX;
        private UCAvIn ucAvInPA;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxDateTimeFormat;
        private System.Windows.Forms.TextBox textBoxNullValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxFolders;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxSearchPaged;
        private System.Windows.Forms.CheckBox checkBoxIncludePagesetCreateTime;
        private System.Windows.Forms.TabPage tabPageCU;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox checkBoxMinFVWithMain;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.NumericUpDown nudRedactionZoneLevel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxTemplateSort;
        private System.Windows.Forms.CheckBox checkBoxAutoOpenFolder;
        private System.Windows.Forms.Button btnIndexDuplication;
    }
}
