/*
 * Three ToolStrip renderers that keep the professional renderer's item drawing and change only how
 * the strip is painted: its background, and in two of them its border. Each fill covers
 * e.AffectedBounds with a brush that is disposed as soon as the fill is done.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace IvueGX
{
    public class CustomToolStripRenderer : ToolStripProfessionalRenderer
    {
        #region - FIELDS (PUBLIC)

        //define some colors
        public readonly static Color s_primaryGradientColor = Color.FromArgb(128, 84, 109, 142);

        #endregion
        #region - METHODS (OVERRIDES)
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Vertical gradient from WhiteSmoke at the top of the affected area to LightSteelBlue
            // at the bottom.
            using (Brush br = new LinearGradientBrush(e.AffectedBounds, Color.WhiteSmoke, Color.LightSteelBlue, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(br, e.AffectedBounds);
            }
        }
        #endregion
    }

    #region - ENHANCED MENUSTRIP

    public class CustomToolStripRendererMain : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (Brush br = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(br, e.AffectedBounds);
            }
        }
        /// <summary>
        /// Empty override: no border is drawn, so the white strip has no outline around it.
        /// </summary>
        protected override void OnRenderToolStripBorder(System.Windows.Forms.ToolStripRenderEventArgs e)
        {

        }

    }

    // second type with a light steel blue background
    public class CustomToolStripRendererMainIndex : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (Brush br = new SolidBrush(Color.LightSteelBlue))
            {
                e.Graphics.FillRectangle(br, e.AffectedBounds);
            }
        }
        /// <summary>
        /// Likewise left empty, so this light steel blue strip is drawn without a border line.
        /// </summary>
        protected override void OnRenderToolStripBorder(System.Windows.Forms.ToolStripRenderEventArgs e)
        {
            
        }

    }
    #endregion
}
