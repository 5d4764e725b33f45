/*
 * Draws a label whose whole background is a horizontal colour gradient, with its text painted over
 * it and centred vertically. The two colour properties hold the gradient ends, which OnPaint reads
 * on each repaint; setting them does not invalidate the control, so a change shows on the next
 * repaint.
 */
namespace IVueInstaller
{
    public class GLabel : System.Windows.Forms.Label
    {

        #region Members

        /// <summary>
        /// These are the gradient colours at the left and right edges.
        /// </summary>
        private System.Drawing.Color cLeft;
        private System.Drawing.Color cRight;

        #endregion
        #region Properties

        public System.Drawing.Color BeginColor
        {
            get
            {
                return cLeft;
            }
            set
            {
                cLeft = value;
            }
        }
        public System.Drawing.Color EndColor
        {
            get
            {
                return cRight;
            }
            set
            {
                cRight = value;
            }
        }

        #endregion
        #region Construction

        /// <summary>
        /// The gradient runs from ActiveCaption on the left to Control on the right until the
        /// properties are set.
        /// </summary>
        public GLabel()
        {
            cLeft = System.Drawing.SystemColors.ActiveCaption;
            cRight = System.Drawing.SystemColors.Control;
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Paints the whole area itself: the gradient first, then the text over it. The brushes and
        /// format are disposed only if drawing does not throw.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {

            // The brush runs from x 0 to the control's width along a constant y, so the colour
            // changes left to right only.
            System.Drawing.Drawing2D.LinearGradientBrush HGradient = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(this.Width, 0), cLeft, cRight);

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);

            e.Graphics.FillRectangle(HGradient, rect);

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();

            // The top edge uses integer division: with Height 30 and Font.Height 13, it is 15
            // minus 6, which is 9 pixels.
            System.Drawing.RectangleF RectF = new System.Drawing.RectangleF(0, Height / 2 - Font.Height / 2, Width, Height);

            //draw the text
            e.Graphics.DrawString(this.Text, this.Font, brush, RectF, format);

            format.Dispose();
            brush.Dispose();
            HGradient.Dispose();

        }


        #endregion

    }
}
