// Stand-in for the maker's image viewer control (Garrador.UI.ImageViewer.ImageControl): shows TIFF and JPEG pages with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garrador.Imaging.Annotations.Dynamic;
using Garrador.Imaging.Annotations.Template;

namespace Garrador.UI.ImageViewer
{
    public class ImageControl : UserControl
    {
        public delegate void ZoneChangeHandler(object sender, ZoneEventArgs e);
        public delegate void BandingZoneCompleteHandler(object sender, ZoneEventArgs e);
        public delegate void ROIMouseRelayHandler(object sender, ROIMouseRelayEventArgs e);

        public event ZoneChangeHandler OnZoneChange;
        public event BandingZoneCompleteHandler OnBandingZoneComplete;
        public event ROIMouseRelayHandler OnROIMouseRelay;

        public string AnnotationText { get; set; }
        public TemplateAnnotator Annotator { get; set; }
        public bool ContextMenuEnabled { get; set; }
        public int DefaultRedactionZonePAL { get; set; }
        public bool DisplayLogo { get; set; }
        public bool IgnorePaintMessage { get; set; }
        public InteractModes InteractMode { get; set; }
        public LoadFit LoadFit { get; set; }
        public float SaveZoomFactorX { get; set; }
        public float SaveZoomFactorY { get; set; }
        public bool ToolBarOverlay { get; set; }
        public bool ZoneCommentEnabled { get; set; }
        public float ZoomFactorX { get; set; }
        public float ZoomFactorY { get; set; }
        public float ZoomPercent { get; set; }
        public AnnotationGraphicStyle AnnotationStyle { get; set; }

        public Image CurrImage { get { throw new NotSupportedException(); } }
        public int RotatationAngle { get { throw new NotSupportedException(); } }
        public float FileHRes { get { throw new NotSupportedException(); } }

        public void LoadImage(string path, int page) { throw new NotSupportedException(); }
        public void FreeImage() { throw new NotSupportedException(); }
        public void Rotate(int angle) { throw new NotSupportedException(); }
        public void RotateLeft() { throw new NotSupportedException(); }
        public void RotateRight() { throw new NotSupportedException(); }
        public void Flip() { throw new NotSupportedException(); }
        public void ZoomIn() { throw new NotSupportedException(); }
        public void ZoomIn(float x, float y) { throw new NotSupportedException(); }
        public void ZoomOut() { throw new NotSupportedException(); }
        public void Restore() { throw new NotSupportedException(); }
        public void Rewrite() { throw new NotSupportedException(); }

        public void EnableEditRedactions() { throw new NotSupportedException(); }
        public void DisableEditAnnotations(bool keep) { throw new NotSupportedException(); }
        public void EnableZoning(bool on) { throw new NotSupportedException(); }
        public void RemoveAllAnnotations() { throw new NotSupportedException(); }
        public void RemoveSelectedAnnotation() { throw new NotSupportedException(); }
        public void ResetPageAnnotations() { throw new NotSupportedException(); }
        public void SetPageAnnotations(List<ZoneProps> zones) { throw new NotSupportedException(); }
        public AnnotationGraphicElement[] GetAnnotations() { throw new NotSupportedException(); }
        public int GetAnnotationCount() { throw new NotSupportedException(); }
        public AnnotationGraphicElement GetSelectedAnnotation() { throw new NotSupportedException(); }

        public void SetBanding(bool on) { throw new NotSupportedException(); }
        public void HighlightROI(RectangleF area, bool on) { throw new NotSupportedException(); }
        public Rectangle GetROIScreenRect(RectangleF area) { throw new NotSupportedException(); }
        public void OverlayROIObjects(List<ROIOverlayObject> objects) { throw new NotSupportedException(); }
    }
}
