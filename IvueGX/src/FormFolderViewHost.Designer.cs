namespace IvueGX
{
    partial class FormFolderViewHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFolderViewHost));
            this.folderViewControl = new Garrador.XUI.Folder.FolderViewControl();
            this.SuspendLayout();
            // 
            // folderViewControl
            // 
            this.folderViewControl.BackColor = System.Drawing.Color.Gainsboro;
            this.folderViewControl.DisplayLogo = true;
            resources.ApplyResources(this.folderViewControl, "folderViewControl");
            this.folderViewControl.LocalFileStorePath = "C:\\Users\\demo\\AppData\\Local\\Temp\\";
            this.folderViewControl.LocalSettingsPath = "C:\\Users\\demo\\AppData\\Local\\Temp\\";
            this.folderViewControl.Name = "folderViewControl";
            this.folderViewControl.PassiveMode = false;
            // 
            // FormFolderViewHost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folderViewControl);
            this.Name = "FormFolderViewHost";
            this.Activated += new System.EventHandler(this.FormFolderViewHost_Activated);
            this.LocationChanged += new System.EventHandler(this.FormFolderViewHost_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.FormFolderViewHost_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private Garrador.XUI.Folder.FolderViewControl folderViewControl;
    }
}
