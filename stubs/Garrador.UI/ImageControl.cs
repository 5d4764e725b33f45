// Stand-in for the maker's image viewer control (Garrador.UI.ImageViewer.ImageControl): shows TIFF and JPEG pages with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Garrador.Imaging.Annotations.Dynamic;
using Garrador.Imaging.FileIO;
using Garrador.Imaging.Annotations.Template;

namespace Garrador.UI.ImageViewer
{
    /// <summary>
    /// A page viewer. Image coordinates are those of the page as shown (after rotation): redaction
    /// bounds are in its pixels; zones, regions and mouse locations are in inches, i.e. pixels
    /// divided by FileHRes.
    /// </summary>
    public class ImageControl : UserControl
    {
        public delegate void ZoneChangeHandler(object sender, ZoneEventArgs e);
        public delegate void BandingZoneCompleteHandler(object sender, ZoneEventArgs e);
        public delegate void ROIMouseRelayHandler(object sender, ROIMouseRelayEventArgs e);

        public event ZoneChangeHandler OnZoneChange;
        public event BandingZoneCompleteHandler OnBandingZoneComplete;
        public event ROIMouseRelayHandler OnROIMouseRelay;

        // Angle at which this control last rewrote a file, with the file's write time, so that
        // loading the rewritten file reports that angle instead of turning it twice.
        private static readonly Dictionary<string, KeyValuePair<int, DateTime>> _rewritten = new Dictionary<string, KeyValuePair<int, DateTime>>();

        private string _path;
        private Bitmap _loaded;
        private Bitmap _image;
        private int _loadedAngle;
        private int _angle;
        private float _dpi;
        private float _zoomX, _zoomY;
        private bool _fit;
        private bool _editRedactions, _showAnnotations, _banding;
        private readonly List<AnnotationGraphicElement> _annotations = new List<AnnotationGraphicElement>();
        private AnnotationGraphicElement _selected;
        private List<ROIOverlayObject> _overlay = new List<ROIOverlayObject>();
        private readonly List<RectangleF> _highlights = new List<RectangleF>();
        private Point? _bandStart, _panStart;
        private Point _panScroll;
        private Rectangle _band;

        public ImageControl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            ZoomPercent = 0.05F;
        }

        public string AnnotationText { get; set; }
        public TemplateAnnotator Annotator { get; set; }
        public bool ContextMenuEnabled { get; set; }
        public int DefaultRedactionZonePAL { get; set; }
        public bool DisplayLogo { get; set; }
        public bool IgnorePaintMessage { get; set; }
        public InteractModes InteractMode { get; set; }
        public LoadFit LoadFit { get; set; }
        /// <summary>The zoom the user chose last; 0 until the user zooms.</summary>
        public float SaveZoomFactorX { get; set; }
        public float SaveZoomFactorY { get; set; }
        public bool ToolBarOverlay { get; set; }
        public bool ZoneCommentEnabled { get; set; }
        /// <summary>Screen pixels per image pixel; 0 means fit by LoadFit.</summary>
        public float ZoomFactorX { get { return _zoomX; } set { _zoomX = value; UpdateView(); } }
        public float ZoomFactorY { get { return _zoomY; } set { _zoomY = value; UpdateView(); } }
        /// <summary>The step added or taken by ZoomIn and ZoomOut.</summary>
        public float ZoomPercent { get; set; }
        public AnnotationGraphicStyle AnnotationStyle { get; set; }

        /// <summary>The page as shown; null when nothing is loaded.</summary>
        public Image CurrImage { get { return _image; } }
        public int RotatationAngle { get { return _angle; } }
        /// <summary>Horizontal resolution of the file, in dots per inch.</summary>
        public float FileHRes { get { return _dpi; } }

        #region Viewing

        /// <summary>Loads frame page (0-based) of a TIFF or JPEG file; the file is not kept open.</summary>
        public void LoadImage(string path, int page)
        {
            FreeImage();
            using (Image img = Image.FromFile(path))
            {
                if (page > 0)
                    img.SelectActiveFrame(FrameDimension.Page, page);
                _loaded = new Bitmap(img);
                _dpi = img.HorizontalResolution > 0 ? img.HorizontalResolution : 96F;
                _loaded.SetResolution(_dpi, img.VerticalResolution > 0 ? img.VerticalResolution : _dpi);
            }
            _path = Path.GetFullPath(path);
            KeyValuePair<int, DateTime> rewritten;
            if (_rewritten.TryGetValue(_path, out rewritten) && rewritten.Value == File.GetLastWriteTimeUtc(_path))
                _loadedAngle = _angle = rewritten.Key;
            ShowRotated();
            _fit = true;
            UpdateView();
        }

        /// <summary>Empties the viewer with its zones, regions and highlights.</summary>
        public void FreeImage()
        {
            if (_image != null)
                _image.Dispose();
            if (_loaded != null)
                _loaded.Dispose();
            _image = _loaded = null;
            _path = null;
            _angle = _loadedAngle = 0;
            _annotations.Clear();
            _selected = null;
            _overlay = new List<ROIOverlayObject>();
            _highlights.Clear();
            UpdateView();
        }

        /// <summary>Turns the page to an absolute clockwise angle (a multiple of 90).</summary>
        public void Rotate(int angle)
        {
            if (_image == null)
                return;
            _angle = ((angle % 360) + 360) % 360;
            ShowRotated();
            UpdateView();
        }

        public void RotateLeft()
        {
            Rotate(_angle - 90);
        }

        public void RotateRight()
        {
            Rotate(_angle + 90);
        }

        /// <summary>Turns the page upside down.</summary>
        public void Flip()
        {
            Rotate(_angle + 180);
        }

        public void ZoomIn()
        {
            Zoom(CurrentZoomX() + ZoomPercent);
        }

        /// <summary>Shows the page at the given zoom factors.</summary>
        public void ZoomIn(float x, float y)
        {
            _fit = false;
            _zoomX = x;
            _zoomY = y;
            UpdateView();
        }

        public void ZoomOut()
        {
            Zoom(Math.Max(ZoomPercent, CurrentZoomX() - ZoomPercent));
        }

        /// <summary>Shows the page as it was loaded: its loaded angle, fitted by LoadFit.</summary>
        public void Restore()
        {
            _fit = true;
            SaveZoomFactorX = SaveZoomFactorY = 0;
            Rotate(_loadedAngle);
        }

        /// <summary>Writes the page as shown back to its file, in the file's format.</summary>
        public void Rewrite()
        {
            if (_image == null)
                return;
            string ext = Path.GetExtension(_path).ToLower();
            ImageFileWriter.Save(_image, _path, ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ImageFormat.Tiff);
            _rewritten[_path] = new KeyValuePair<int, DateTime>(_angle, File.GetLastWriteTimeUtc(_path));
            _loaded.Dispose();
            _loaded = (Bitmap)_image.Clone();
            _loadedAngle = _angle;
        }

        private void ShowRotated()
        {
            if (_image != null)
                _image.Dispose();
            _image = (Bitmap)_loaded.Clone();
            int turn = (_angle - _loadedAngle + 360) % 360;
            switch (turn)
            {
                case 90: _image.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 180: _image.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 270: _image.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            bool turned = turn % 180 != 0;
            _image.SetResolution(turned ? _loaded.VerticalResolution : _loaded.HorizontalResolution, turned ? _loaded.HorizontalResolution : _loaded.VerticalResolution);
        }

        private void Zoom(float x)
        {
            if (_image == null)
                return;
            float y = x * _image.HorizontalResolution / _image.VerticalResolution;
            SaveZoomFactorX = x;
            SaveZoomFactorY = y;
            ZoomIn(x, y);
        }

        private float CurrentZoomX()
        {
            return _zoomX > 0 ? _zoomX : 1F;
        }

        /// <summary>Fits the page when asked to, sizes the scroll area and repaints.</summary>
        private void UpdateView()
        {
            if (_image != null && (_fit || _zoomX <= 0 || _zoomY <= 0))
            {
                float aspect = _image.HorizontalResolution / _image.VerticalResolution;
                float width = ClientSize.Width - (LoadFit == LoadFit.Optimal && !VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0);
                float fit = Math.Max(width, 1) / _image.Width;
                if (LoadFit == LoadFit.BestFit)
                    fit = Math.Min(fit, Math.Max(ClientSize.Height, 1) / (_image.Height * aspect));
                _zoomX = fit;
                _zoomY = fit * aspect;
            }
            AutoScrollMinSize = _image == null ? Size.Empty : Size.Ceiling(new SizeF(_image.Width * _zoomX, _image.Height * _zoomY));
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_fit)
                UpdateView();
        }

        #endregion

        #region Coordinates

        private PointF Origin()
        {
            return new PointF(AutoScrollPosition.X + Math.Max(0, (ClientSize.Width - _image.Width * _zoomX) / 2),
                AutoScrollPosition.Y + Math.Max(0, (ClientSize.Height - _image.Height * _zoomY) / 2));
        }

        /// <summary>Client point to image pixels.</summary>
        private PointF ToImage(Point p)
        {
            PointF o = Origin();
            return new PointF((p.X - o.X) / _zoomX, (p.Y - o.Y) / _zoomY);
        }

        /// <summary>Image pixels to client rectangle.</summary>
        private RectangleF ToClient(RectangleF r)
        {
            PointF o = Origin();
            return new RectangleF(o.X + r.X * _zoomX, o.Y + r.Y * _zoomY, r.Width * _zoomX, r.Height * _zoomY);
        }

        private RectangleF InchesToPixels(RectangleF r)
        {
            return new RectangleF(r.X * _dpi, r.Y * _dpi, r.Width * _dpi, r.Height * _dpi);
        }

        private RectangleF PixelsToInches(RectangleF r)
        {
            return new RectangleF(r.X / _dpi, r.Y / _dpi, r.Width / _dpi, r.Height / _dpi);
        }

        /// <summary>Screen rectangle of a region given in inches.</summary>
        public Rectangle GetROIScreenRect(RectangleF area)
        {
            return RectangleToScreen(Rectangle.Round(ToClient(InchesToPixels(area))));
        }

        #endregion

        #region Zones, regions and redactions

        public void SetBanding(bool on)
        {
            _banding = on;
        }

        public void EnableZoning(bool on)
        {
            _banding = on;
        }

        public void HighlightROI(RectangleF area, bool on)
        {
            _highlights.Remove(area);
            if (on)
                _highlights.Add(area);
            Invalidate();
        }

        /// <summary>Draws these regions over the page, replacing the previous ones; null clears them.</summary>
        public void OverlayROIObjects(List<ROIOverlayObject> objects)
        {
            _overlay = objects == null ? new List<ROIOverlayObject>() : new List<ROIOverlayObject>(objects);
            Invalidate();
        }

        /// <summary>Lets the user draw, select, edit and delete redaction rectangles.</summary>
        public void EnableEditRedactions()
        {
            _editRedactions = _showAnnotations = true;
            Invalidate();
        }

        /// <summary>Ends editing; the rectangles stay shown when keepShown is set, else they are removed.</summary>
        public void DisableEditAnnotations(bool keepShown)
        {
            _editRedactions = false;
            _selected = null;
            _showAnnotations = keepShown;
            if (!keepShown)
                _annotations.Clear();
            Invalidate();
        }

        public void RemoveAllAnnotations()
        {
            _annotations.Clear();
            _selected = null;
            Invalidate();
        }

        public void RemoveSelectedAnnotation()
        {
            _annotations.Remove(_selected);
            _selected = null;
            Invalidate();
        }

        /// <summary>Clears the selection and the change flags of the rectangles shown.</summary>
        public void ResetPageAnnotations()
        {
            foreach (AnnotationGraphicElement element in _annotations)
                element.status = 0;
            _selected = null;
        }

        /// <summary>Shows saved zones, whose coordinates are in inches.</summary>
        public void SetPageAnnotations(List<ZoneProps> zones)
        {
            foreach (ZoneProps zone in zones)
                _annotations.Add(new AnnotationGraphicElement { bounds = InchesToPixels(zone.zoneCoords), comment = zone.zoneComment, perm = zone.zonePAL });
            _showAnnotations = true;
            Invalidate();
        }

        public AnnotationGraphicElement[] GetAnnotations()
        {
            return _annotations.ToArray();
        }

        public int GetAnnotationCount()
        {
            return _annotations.Count;
        }

        public AnnotationGraphicElement GetSelectedAnnotation()
        {
            return _selected;
        }

        private void RaiseZoneChange()
        {
            if (OnZoneChange != null && _selected != null)
                OnZoneChange(this, new ZoneEventArgs { mode = ZoneMode.Properties });
        }

        #endregion

        #region Mouse, keys and painting

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (_image == null)
                return;
            if (_editRedactions)
            {
                PointF p = ToImage(e.Location);
                _selected = _annotations.FindLast(a => a.bounds.Contains(p));
                if (e.Button == MouseButtons.Right && ContextMenuEnabled && _selected != null)
                {
                    ContextMenuStrip menu = new ContextMenuStrip();
                    menu.Items.Add("Properties...", null, (s, a) => RaiseZoneChange()).Enabled = ZoneCommentEnabled;
                    menu.Items.Add("Delete", null, (s, a) => RemoveSelectedAnnotation());
                    menu.Show(this, e.Location);
                }
                else if (e.Button == MouseButtons.Left && _selected == null)
                    _bandStart = e.Location;
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left && _banding)
                _bandStart = e.Location;
            else if (e.Button == MouseButtons.Left && InteractMode == InteractModes.Move)
            {
                _panStart = e.Location;
                _panScroll = AutoScrollPosition;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_image == null)
                return;
            if (_bandStart.HasValue)
            {
                _band = Rectangle.FromLTRB(Math.Min(_bandStart.Value.X, e.X), Math.Min(_bandStart.Value.Y, e.Y), Math.Max(_bandStart.Value.X, e.X), Math.Max(_bandStart.Value.Y, e.Y));
                Invalidate();
            }
            else if (_panStart.HasValue)
                AutoScrollPosition = new Point(_panStart.Value.X - e.X - _panScroll.X, _panStart.Value.Y - e.Y - _panScroll.Y);
            RelayMouse(e.Location, false);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _panStart = null;
            if (!_bandStart.HasValue)
                return;
            _bandStart = null;
            Rectangle band = _band;
            _band = Rectangle.Empty;
            Invalidate();
            if (band.Width < 3 || band.Height < 3)
                return;
            PointF topLeft = ToImage(band.Location), bottomRight = ToImage(new Point(band.Right, band.Bottom));
            RectangleF area = RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
            area.Intersect(new RectangleF(0, 0, _image.Width, _image.Height));
            if (_editRedactions)
            {
                _selected = new AnnotationGraphicElement { bounds = area, perm = DefaultRedactionZonePAL };
                _annotations.Add(_selected);
            }
            else if (OnBandingZoneComplete != null)
                OnBandingZoneComplete(this, new ZoneEventArgs { imageArea = PixelsToInches(area) });
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
                RelayMouse(e.Location, true);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_editRedactions && ZoneCommentEnabled)
                RaiseZoneChange();
        }

        private void RelayMouse(Point location, bool clicked)
        {
            if (OnROIMouseRelay != null && _image != null)
            {
                PointF p = ToImage(location);
                OnROIMouseRelay(this, new ROIMouseRelayEventArgs { Clicked = clicked, CurrentLocation = new PointF(p.X / _dpi, p.Y / _dpi) });
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && _editRedactions)
                RemoveSelectedAnnotation();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null || IgnorePaintMessage)
                return;
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.DrawImage(_image, ToClient(new RectangleF(0, 0, _image.Width, _image.Height)));
            foreach (ROIOverlayObject roi in _overlay)
                DrawArea(g, ToClient(InchesToPixels(roi.RoiRect)), Color.FromArgb(96, roi.RoiFillColor), roi.RoiBorderColor, false);
            foreach (RectangleF area in _highlights)
                DrawArea(g, ToClient(InchesToPixels(area)), Color.FromArgb(96, Color.Yellow), Color.Blue, false);
            if (_showAnnotations)
            {
                Color fill = AnnotationStyle == AnnotationGraphicStyle.TransparentFill ? Color.FromArgb(96, Color.Black) : Color.Black;
                foreach (AnnotationGraphicElement a in _annotations)
                    DrawArea(g, ToClient(a.bounds), fill, a == _selected ? Color.Red : Color.Gray, a == _selected);
            }
            if (!_band.IsEmpty)
                DrawArea(g, _band, Color.Transparent, Color.Blue, true);
        }

        private static void DrawArea(Graphics g, RectangleF area, Color fill, Color border, bool dashed)
        {
            using (Brush brush = new SolidBrush(fill))
                g.FillRectangle(brush, area);
            using (Pen pen = new Pen(border, dashed ? 2 : 1))
            {
                if (dashed)
                    pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
            }
        }

        #endregion
    }
}
