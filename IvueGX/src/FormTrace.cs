/*
 * Resizable trace window whose only behavior is showing text from SetText, replacing earlier
 * content.
 */
using System;
using System.Windows.Forms;

namespace IvueGX
{
	public partial class FormTrace : Form
	{
		public FormTrace()
		{
			InitializeComponent();
		}

		private void FormTrace_Load(object sender, EventArgs e)
		{
		}

		public void SetText(string s)
		{
			tbxTraceInfo.Text = s;
		}
	}
}
