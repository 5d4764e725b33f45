/*
 * A modal three-button dialog whose only outcome is its DialogResult: Save gives Yes, Undo gives
 * No, and Keep gives Cancel. With ControlBox off and a fixed dialog border there is no title-bar
 * close box, so the buttons are how the user answers. The caller reads the choice from ShowDialog,
 * where setting DialogResult closes the form.
 */
using System;
using Garrador.GXConduit;

namespace IvueGX
{
    /// <summary>
    /// Confirmation dialog for a redaction; the choice is returned as the DialogResult.
    /// </summary>
    public class FormIndexingRedactConfirm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonUndo;
        private System.Windows.Forms.Button buttonKeep;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so disposal here goes straight to the
            // base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingRedactConfirm));
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonKeep = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.ForeColor = System.Drawing.Color.ForestGreen;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonUndo
            // 
            this.buttonUndo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.buttonUndo, "buttonUndo");
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // buttonKeep
            // 
            this.buttonKeep.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.buttonKeep, "buttonKeep");
            this.buttonKeep.Name = "buttonKeep";
            this.buttonKeep.UseVisualStyleBackColor = true;
            this.buttonKeep.Click += new System.EventHandler(this.buttonKeep_Click);
            // 
            // FormIndexingRedactConfirm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonKeep);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.buttonSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingRedactConfirm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FormIndexingRedactConfirm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set Dialog Result, which closes the form
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Undo maps to No, kept separate from Cancel so the caller can tell undo apart from keep.
        /// </summary>
        private void buttonUndo_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.No;
        }

        /// <summary>
        /// Keep maps to Cancel, the third distinct result the caller can test for.
        /// </summary>
        private void buttonKeep_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
