using System.Windows.Forms;
using System.Drawing;

namespace IvueGX
{
    public class UCProgressBar : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Defaults give a 0 to 100 range advancing by 1, with a green bar on a white background.
        /// </summary>
        public UCProgressBar()
        {
            this.Minimum = 0;
            this.Maximum = 100;
            this.Step = 1;
            this.FillColor = Brushes.White;
            this.BarColor = Brushes.LawnGreen;
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public int Step { get; set; }
        public Brush FillColor { get; set; }
        public Brush BarColor { get; set; }
        public bool PercentComplete = false;
        public int BarType = 0;

        private int _currStep = 0;
        public int Value
        {
            get { return _currStep; }
            // Any value is accepted and a repaint is always requested; nothing clamps it to
            // Minimum or Maximum.
            set { _currStep = value; this.Invalidate(); }
        }

        public void PerformStep()
        {
            _currStep += this.Step;
            // _currStep keeps growing past Maximum; repaints stop there, so the bar stays at its
            // last drawn width while Value reports the larger count.
            if (!(_currStep > this.Maximum))        //call invalidate only if we don't exceed maximum bounds
                this.Invalidate();

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every repaint redraws the outline, background and bar from scratch, so a lower Value
            // shrinks the bar.
            DoPaint(e.Graphics);
        }

        private void DoPaint(Graphics gfx)
        {
            //start by outlining the rectangle...
            Rectangle ctrlRect = this.ClientRectangle;
            gfx.DrawRectangle(Pens.White, ctrlRect);
            
            //and now adjust for borders
            ctrlRect.Inflate(-1, -1);

            //use the specified fillcolor for the fill
            gfx.FillRectangle(this.FillColor, ctrlRect);

            //if currstep = 0 then we return immediately
            if ((this._currStep == 0) | (this.Maximum == 0))
                return;

            //find next step position... we need to know how far 'across'
            //the progress bar we are drawing to
            int newStop = 0;

           
            //we don't want the progress bar to overlap the 
            //outline border...
                        
            //do the simple thing to calculate new position, in pixels...
            newStop = ((this._currStep * this.Width) / this.Maximum);
                        
            //watch out for boundary cases...
            if (newStop >= ctrlRect.Width)
                newStop = ctrlRect.Width;
            
            //crop our new progress to the designated width of our rectangle... 
            ctrlRect.Width = newStop;
                        
            //now fill in the client rectangle with the selected brush pattern...
            gfx.FillRectangle(this.BarColor, ctrlRect);


            if (PercentComplete)
            {
                // Uses the raw step count, so with Maximum 100 and Value 150 this shows 150% over
                // a full-width bar; Minimum is not subtracted here or in the width.
                int percent = (this._currStep * 100 / this.Maximum);

                // A new bold font and format are made each paint and disposed straight after.
                using (Font percentFont = new Font(this.Font, FontStyle.Bold))
                using (StringFormat percentFormat = new StringFormat())
                {
                    percentFormat.Alignment = StringAlignment.Center;  //align the text to the center of the progress bar
                    percentFormat.LineAlignment = StringAlignment.Center;

                    // ctrlRect has been cropped to the filled width, so the text centres on the
                    // filled part and shrinks with it, not on the whole control.
                    RectangleF percentRect = new RectangleF(ctrlRect.X, ctrlRect.Y, ctrlRect.Width, ctrlRect.Height);

                    //now draw the text percentage on top of the progress bar
                    gfx.DrawString(percent.ToString() + "%", percentFont , Brushes.Black, percentRect, percentFormat);
                }
            }


        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCProgressBar
            // 
            this.Name = "UCProgressBar";
            this.Size = new System.Drawing.Size(251, 40);
            this.ResumeLayout(false);

        }
      
    }
}
