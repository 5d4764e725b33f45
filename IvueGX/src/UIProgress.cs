/*
 * Drives a FormProgress2 window while code runs long work on the UI thread. Invoke creates and
 * shows the topmost form and must come before any other call, since the other methods use _frm;
 * Close disposes it. Text and bar setters pump messages with Application.DoEvents so the form
 * repaints between steps, and CheckIfCanceled turns the form's cancel flag into a confirmed
 * answer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IvueGX
{
	public class UIProgress
	{
		#region Members
		private FormProgress2 _frm = null;
		private Pen _headerPen = null;
		#endregion 

		#region Methods
		public void SetHeaderBackColor(Color color)
		{
			_frm.LblHeader.BackColor = color;
            // The pen made by the previous call is no longer drawn with.
            if (_headerPen != null) _headerPen.Dispose();
            _frm.BorderPen = _headerPen = new Pen(color);
		}

		public void SetHeaderTextColor(Color color)
		{
			_frm.LblHeader.ForeColor = color;
		}

        /// <summary>
        /// A pen given here is not kept in _headerPen, so this class never disposes it.
        /// </summary>
        public void SetBorderPen(Pen pen)
        {
            _frm.BorderPen = pen;
        }

		public void SetHeader(string text)
		{
			_frm.LblHeader.Text = text;
            Application.DoEvents();
		}

		public void SetTextLine1(string text)
		{
			_frm.LblIndicator1Var.Text = text;
            Application.DoEvents();
		}

		public void StepIndicatorBar1()
		{
            _frm.PbIndicator1.PerformStep();
            Application.DoEvents();
		}
		
	
		public void SetIndicatorBar1(int min, int max, Brush brBarColor, Brush brFillColor)
		{
			_frm.PbIndicator1.BarColor = brBarColor;
			_frm.PbIndicator1.FillColor = brFillColor;
            _frm.PbIndicator1.Minimum = min;
            _frm.PbIndicator1.Maximum = max;
            _frm.PbIndicator1.Value = -1;
            Application.DoEvents();
		}

		public void SetTextLine2(string text)
		{
			_frm.LblIndicator2Var.Text = text;
            Application.DoEvents();
		}

		public bool CheckIfCanceled()
		{
			if (_frm._canceled)
			{
				DialogResult answer = MessageBox.Show("Are you sure you want to cancel?.\n\nClick 'Yes' to cancel or 'No' to continue.", _frm.LblHeader.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				if (answer == DialogResult.Yes)
				{
					return true;
				}
				// Choosing No clears the flag, so later checks stay quiet until cancel is
				// requested again.
				_frm._canceled = false;
			}
			return false;
		}

		public void Invoke()
		{
			_frm = new FormProgress2();
            _frm.TopMost = true;
			_frm.Show();
		}

		public void Close()
		{
			// Repeated calls do nothing once the form is gone.
			if (_frm != null)
			{
				_frm.Dispose();
				_frm = null;
			}
		}

		#endregion
	}
}
