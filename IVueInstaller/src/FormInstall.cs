/*
 * Shows install progress in a borderless, centred window while Program.Install runs on a
 * BackgroundWorker started once the form is shown. Install's (percent, text) callbacks go through
 * ReportProgress, so the bar and status label change on the UI thread. On completion the return
 * code is copied into Result and the form closes, letting Application.Run return so Main can read
 * it.
 */
namespace IVueInstaller
{
    /// <summary>
    /// The installer's one window: a GLabel caption, the progress bar and the current step. It runs
    /// Program.Install in the background and closes when the install ends.
    /// </summary>
    public class FormInstall : System.Windows.Forms.Form
    {
        #region Members

        private GLabel glCaption;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.BackgroundWorker bwInstall;

        /// <summary>
        /// Program.Install's result, 1 until the install has ended.
        /// </summary>
        public int Result = 1;

        #endregion
        #region Construction

        public FormInstall()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.glCaption = new GLabel();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.bwInstall = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // glCaption
            //
            this.glCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.glCaption.Font = new System.Drawing.Font(System.Drawing.SystemFonts.CaptionFont, System.Drawing.FontStyle.Bold);
            this.glCaption.Size = new System.Drawing.Size(400, 24);
            this.glCaption.Text = Properties.Settings.Default.AppName + " Installer";
            //
            // pbProgress
            //
            this.pbProgress.Location = new System.Drawing.Point(12, 36);
            this.pbProgress.Size = new System.Drawing.Size(376, 20);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 62);
            this.lblStatus.Size = new System.Drawing.Size(376, 20);
            //
            // bwInstall
            //
            this.bwInstall.WorkerReportsProgress = true;
            this.bwInstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwInstall_DoWork);
            this.bwInstall.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwInstall_ProgressChanged);
            this.bwInstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwInstall_RunWorkerCompleted);
            //
            // FormInstall
            //
            this.ClientSize = new System.Drawing.Size(400, 92);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.glCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = this.glCaption.Text;
            this.ResumeLayout(false);
        }

        #endregion
        #region Events

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.bwInstall.RunWorkerAsync();
        }

        private void bwInstall_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ReportProgress works only because WorkerReportsProgress is set to true; with three
            // files, the second download reports 1 * 100 / 3 = 33.
            e.Result = Program.Install(delegate (int iPercent, string sText) { this.bwInstall.ReportProgress(iPercent, sText); });
        }

        private void bwInstall_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.pbProgress.Value = e.ProgressPercentage;
            this.lblStatus.Text = (string)e.UserState;
        }

        private void bwInstall_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Result = (int)e.Result;
            this.Close();
        }

        #endregion
    }
}
