// Stand-in for the maker's annotation libraries (Garrador.Imaging.Annotations.Dynamic and .Template): redaction rectangles and the template annotator's settings.
using System;
using System.Drawing;

namespace Garrador.Imaging.Annotations.Dynamic
{
    public enum AnnotationGraphicStyle
    {
        Default,
        TransparentFill
    }

    [Flags]
    public enum AnnotationGraphicChangeStatus
    {
        Comment = 1
    }

    /// <summary>A redaction rectangle on the page; bounds is in image pixels.</summary>
    public class AnnotationGraphicElement
    {
        public RectangleF bounds;
        public string comment;
        public int perm;
        public AnnotationGraphicChangeStatus status;
    }
}

namespace Garrador.Imaging.Annotations.Template
{
    /// <summary>Settings of template annotation rendering, which the program keeps disabled.</summary>
    public class TemplateAnnotator
    {
        public int ActiveLayer { get; set; }
        public int[] ActiveLayerList { get; set; }
        public bool RenderingEnabled { get; set; }
        public bool ShowBoundingRect { get; set; }
    }
}
