/*
 * Label that paints itself as a horizontal progress bar: it fills the client area with FillColor,
 * then draws a TickColor bar whose length is Tick out of Maximum, optionally with the percentage
 * centered on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IvueGX
{
public class ProgressBarLabel : System.Windows.Forms.Label
{
    public int Minimum = 0;
    public int Maximum = 100;
    public int Tick = 0;
    public bool PercentComplete = false;
    public int BarType = 0;

    public Brush FillColor = Brushes.White;
    public Brush TickColor = Brushes.LawnGreen;

    private int _currTicks = 0;

    public ProgressBarLabel() : base() { }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        base.OnPaint(e);
        this.DoPaint(e.Graphics);
    }

    void DoPaint(Graphics gfx)
    {
        _currTicks = Tick;
        Rectangle r = ClientRectangle;
        gfx.FillRectangle(FillColor, r);

        // Only the background shows when there is no progress, which also avoids dividing by a
        // zero Maximum.
        if (_currTicks == 0 || Maximum == 0) return;

        // Integer scaling: Tick 30 of Maximum 100 on a 200-pixel label gives a 60-pixel bar.
        int barWidth = (_currTicks * Width) / Maximum;

        RectangleF drawArea = new RectangleF(r.X, r.Y, r.Width, r.Height);
        gfx.FillRectangle(FillColor, r);

        // Capped one pixel short of the full width, even when Tick exceeds Maximum.
        r.Width = Math.Min(barWidth, (r.Width - 1));

        gfx.FillRectangle(TickColor, r);

        if (PercentComplete)
        {
            // Truncates: Tick 2 of Maximum 3 shows 66%.
            int pct = (_currTicks * 100) / Maximum;

            using (Font f = new Font(this.Font, FontStyle.Bold))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                gfx.DrawString(pct.ToString() + "%", f, Brushes.Black, drawArea, sf);
            }
        }
    }
}
}
