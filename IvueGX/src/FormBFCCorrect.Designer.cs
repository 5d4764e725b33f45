namespace IvueGX
{
    partial class FormBFCCorrect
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
            this.lblActualValue = new System.Windows.Forms.Label();
            this.tbxActualValue = new System.Windows.Forms.TextBox();
            this.lblCorrectValue = new System.Windows.Forms.Label();
            this.tbxCorrectValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblActualValue
            // 
            this.lblActualValue.AutoSize = true;
            this.lblActualValue.Location = new System.Drawing.Point(9, 12);
            this.lblActualValue.Text = "Invalid value:";
            // 
            // tbxActualValue
            // 
            this.tbxActualValue.Location = new System.Drawing.Point(90, 9);
            this.tbxActualValue.ReadOnly = true;
            this.tbxActualValue.Size = new System.Drawing.Size(198, 21);
            this.tbxActualValue.TabStop = false;
            // 
            // lblCorrectValue
            // 
            this.lblCorrectValue.AutoSize = true;
            this.lblCorrectValue.Location = new System.Drawing.Point(9, 40);
            this.lblCorrectValue.Text = "Correct value:";
            // 
            // tbxCorrectValue
            // 
            this.tbxCorrectValue.Location = new System.Drawing.Point(90, 37);
            this.tbxCorrectValue.Size = new System.Drawing.Size(198, 21);
            this.tbxCorrectValue.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(132, 70);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 70);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Stop Import";
            // 
            // FormBFCCorrect
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 105);
            this.Controls.Add(this.lblActualValue);
            this.Controls.Add(this.tbxActualValue);
            this.Controls.Add(this.lblCorrectValue);
            this.Controls.Add(this.tbxCorrectValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBFCCorrect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Correct Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblActualValue;
        private System.Windows.Forms.TextBox tbxActualValue;
        private System.Windows.Forms.Label lblCorrectValue;
        private System.Windows.Forms.TextBox tbxCorrectValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
