namespace IvueGX
{
    partial class FormConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.lblURL = new System.Windows.Forms.Label();
            this.textBoxServerURL = new System.Windows.Forms.TextBox();
            this.gbxServerProviderSite = new System.Windows.Forms.GroupBox();
            this.textBoxServerDomainName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.checkBoxShowLogin = new System.Windows.Forms.CheckBox();
            this.checkBoxRoamingProfiles = new System.Windows.Forms.CheckBox();
            this.gbxNetworkCredentials = new System.Windows.Forms.GroupBox();
            this.textBoxNetCredPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.textBoxNetCredUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.gbxProxy = new System.Windows.Forms.GroupBox();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.textBoxProxyHost = new System.Windows.Forms.TextBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.gbxRemoteControl = new System.Windows.Forms.GroupBox();
            this.comboBoxRemoteControl = new System.Windows.Forms.ComboBox();
            this.buttonSPS = new System.Windows.Forms.Button();
            this.gbxServerProviderSite.SuspendLayout();
            this.gbxNetworkCredentials.SuspendLayout();
            this.gbxProxy.SuspendLayout();
            this.gbxRemoteControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblURL
            // 
            resources.ApplyResources(this.lblURL, "lblURL");
            this.lblURL.Name = "lblURL";
            // 
            // textBoxServerURL
            // 
            resources.ApplyResources(this.textBoxServerURL, "textBoxServerURL");
            this.textBoxServerURL.Name = "textBoxServerURL";
            // 
            // gbxServerProviderSite
            // 
            this.gbxServerProviderSite.Controls.Add(this.textBoxServerDomainName);
            this.gbxServerProviderSite.Controls.Add(this.lblURL);
            this.gbxServerProviderSite.Controls.Add(this.textBoxServerURL);
            resources.ApplyResources(this.gbxServerProviderSite, "gbxServerProviderSite");
            this.gbxServerProviderSite.Name = "gbxServerProviderSite";
            this.gbxServerProviderSite.TabStop = false;
            // 
            // textBoxServerDomainName
            // 
            resources.ApplyResources(this.textBoxServerDomainName, "textBoxServerDomainName");
            this.textBoxServerDomainName.Name = "textBoxServerDomainName";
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
            // lblDomainName
            // 
            resources.ApplyResources(this.lblDomainName, "lblDomainName");
            this.lblDomainName.Name = "lblDomainName";
            // 
            // checkBoxShowLogin
            // 
            resources.ApplyResources(this.checkBoxShowLogin, "checkBoxShowLogin");
            this.checkBoxShowLogin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxShowLogin.Name = "checkBoxShowLogin";
            this.checkBoxShowLogin.UseVisualStyleBackColor = true;
            // 
            // checkBoxRoamingProfiles
            // 
            resources.ApplyResources(this.checkBoxRoamingProfiles, "checkBoxRoamingProfiles");
            this.checkBoxRoamingProfiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxRoamingProfiles.Name = "checkBoxRoamingProfiles";
            this.checkBoxRoamingProfiles.UseVisualStyleBackColor = true;
            // 
            // gbxNetworkCredentials
            // 
            this.gbxNetworkCredentials.Controls.Add(this.textBoxNetCredPassword);
            this.gbxNetworkCredentials.Controls.Add(this.lblPassword);
            this.gbxNetworkCredentials.Controls.Add(this.textBoxNetCredUsername);
            this.gbxNetworkCredentials.Controls.Add(this.lblUsername);
            resources.ApplyResources(this.gbxNetworkCredentials, "gbxNetworkCredentials");
            this.gbxNetworkCredentials.Name = "gbxNetworkCredentials";
            this.gbxNetworkCredentials.TabStop = false;
            // 
            // textBoxNetCredPassword
            // 
            resources.ApplyResources(this.textBoxNetCredPassword, "textBoxNetCredPassword");
            this.textBoxNetCredPassword.Name = "textBoxNetCredPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // textBoxNetCredUsername
            // 
            resources.ApplyResources(this.textBoxNetCredUsername, "textBoxNetCredUsername");
            this.textBoxNetCredUsername.Name = "textBoxNetCredUsername";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // gbxProxy
            // 
            this.gbxProxy.Controls.Add(this.textBoxProxyPort);
            this.gbxProxy.Controls.Add(this.lblPort);
            this.gbxProxy.Controls.Add(this.textBoxProxyHost);
            this.gbxProxy.Controls.Add(this.lblHost);
            resources.ApplyResources(this.gbxProxy, "gbxProxy");
            this.gbxProxy.Name = "gbxProxy";
            this.gbxProxy.TabStop = false;
            // 
            // textBoxProxyPort
            // 
            resources.ApplyResources(this.textBoxProxyPort, "textBoxProxyPort");
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // textBoxProxyHost
            // 
            resources.ApplyResources(this.textBoxProxyHost, "textBoxProxyHost");
            this.textBoxProxyHost.Name = "textBoxProxyHost";
            // 
            // lblHost
            // 
            resources.ApplyResources(this.lblHost, "lblHost");
            this.lblHost.Name = "lblHost";
            // 
            // gbxRemoteControl
            // 
            this.gbxRemoteControl.Controls.Add(this.comboBoxRemoteControl);
            resources.ApplyResources(this.gbxRemoteControl, "gbxRemoteControl");
            this.gbxRemoteControl.Name = "gbxRemoteControl";
            this.gbxRemoteControl.TabStop = false;
            // 
            // comboBoxRemoteControl
            // 
            this.comboBoxRemoteControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRemoteControl.FormattingEnabled = true;
            this.comboBoxRemoteControl.Items.AddRange(new object[] {
            resources.GetString("comboBoxRemoteControl.Items"),
            resources.GetString("comboBoxRemoteControl.Items1"),
            resources.GetString("comboBoxRemoteControl.Items2")});
            resources.ApplyResources(this.comboBoxRemoteControl, "comboBoxRemoteControl");
            this.comboBoxRemoteControl.Name = "comboBoxRemoteControl";
            this.comboBoxRemoteControl.SelectedIndexChanged += new System.EventHandler(this.comboBoxRemoteControl_SelectedIndexChanged);
            // 
            // buttonSPS
            // 
            resources.ApplyResources(this.buttonSPS, "buttonSPS");
            this.buttonSPS.Name = "buttonSPS";
            this.buttonSPS.UseVisualStyleBackColor = true;
            this.buttonSPS.Click += new System.EventHandler(this.buttonSPS_Click);
            // 
            // FormConfig
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonSPS);
            this.Controls.Add(this.gbxRemoteControl);
            this.Controls.Add(this.gbxProxy);
            this.Controls.Add(this.gbxNetworkCredentials);
            this.Controls.Add(this.checkBoxRoamingProfiles);
            this.Controls.Add(this.checkBoxShowLogin);
            this.Controls.Add(this.lblDomainName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gbxServerProviderSite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormConfig_Load);
            this.DoubleClick += new System.EventHandler(this.FormConfig_DoubleClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormConfig_MouseDoubleClick);
            this.gbxServerProviderSite.ResumeLayout(false);
            this.gbxServerProviderSite.PerformLayout();
            this.gbxNetworkCredentials.ResumeLayout(false);
            this.gbxNetworkCredentials.PerformLayout();
            this.gbxProxy.ResumeLayout(false);
            this.gbxProxy.PerformLayout();
            this.gbxRemoteControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblURL;
        private System.Windows.Forms.TextBox textBoxServerURL;
        private System.Windows.Forms.GroupBox gbxServerProviderSite;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxServerDomainName;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.CheckBox checkBoxShowLogin;
        private System.Windows.Forms.CheckBox checkBoxRoamingProfiles;
        private System.Windows.Forms.GroupBox gbxNetworkCredentials;
        private System.Windows.Forms.TextBox textBoxNetCredPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox textBoxNetCredUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.GroupBox gbxProxy;
        private System.Windows.Forms.TextBox textBoxProxyPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox textBoxProxyHost;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.GroupBox gbxRemoteControl;
        private System.Windows.Forms.ComboBox comboBoxRemoteControl;
        private System.Windows.Forms.Button buttonSPS;
    }
}
