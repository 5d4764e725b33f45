using System.Drawing;
using System.Windows.Forms;

namespace IvueGX
{
	public partial class FormProgress2 : Form
	{
		/// <summary>
		/// Set only by the Cancel button; the code running the dialog has to poll it, because
		/// nothing here stops the work.
		/// </summary>
		internal bool _canceled = false;

		private System.Drawing.Pen _borderPen;

		public FormProgress2()
		{
			InitializeComponent();

			// Assigned in the constructor so OnPaintBackground never draws with a null pen.
			this.BorderPen = Pens.Orange;
		}

		private void FormProgress2_Load(object sender, System.EventArgs e)
		{
			// Clears the designer placeholder text before the dialog first appears.
			this.lblHeader.Text = "";
			this.lblIndicator1Var.Text = "";
			this.lblIndicator2Var.Text = "";
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
			Rectangle rect = this.ClientRectangle;
			rect.Width -= 1;
			rect.Height -= 1;
			// The border runs along the form's edges, whatever part of it is repainted; it is
			// drawn only once the form is more than 100 pixels tall.
			if (rect.Height > 100)
			{
				// only draw border when ready for display
				e.Graphics.DrawRectangle(this.BorderPen, rect);
			}
		}

		public System.Drawing.Pen BorderPen
		{
			get { return _borderPen; }
			set { _borderPen = value; }
		}

		public System.Windows.Forms.Label LblHeader
		{
			get { return this.lblHeader; }
		}

		public System.Windows.Forms.Label LblIndicator1Var
		{
			get { return this.lblIndicator1Var; }
		}

		public UCProgressBar PbIndicator1
		{
			get { return this.pbIndicator1; }
		}

		public System.Windows.Forms.Label LblIndicator2Var
		{
			get { return this.lblIndicator2Var; }
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this._canceled = true;
		}
	}
}
