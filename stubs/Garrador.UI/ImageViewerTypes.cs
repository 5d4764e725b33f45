// Stand-in for the small types of the maker's image viewer library (Garrador.UI.ImageViewer): event args, zones, overlays and modes.
using System;
using System.Drawing;

namespace Garrador.UI.ImageViewer
{
    public enum ZoneMode
    {
        Properties
    }

    public enum InteractModes
    {
        Move
    }

    /// <summary>How a page is sized when it loads: Optimal fits its width, BestFit the whole page.</summary>
    public enum LoadFit
    {
        Optimal,
        BestFit
    }

    /// <summary>A zone event; imageArea is in inches of the page as shown.</summary>
    public class ZoneEventArgs : EventArgs
    {
        public ZoneMode mode;
        public RectangleF imageArea;
    }

    /// <summary>A mouse move or click over the page; CurrentLocation is in inches of the page as shown.</summary>
    public class ROIMouseRelayEventArgs : EventArgs
    {
        public bool Clicked;
        public PointF CurrentLocation;
    }

    /// <summary>A region drawn over the page; RoiRect is in inches.</summary>
    public class ROIOverlayObject
    {
        public RectangleF RoiRect;
        public Color RoiBorderColor;
        public Color RoiFillColor;
    }

    /// <summary>A saved redaction zone; zoneCoords is in inches.</summary>
    public class ZoneProps
    {
        public RectangleF zoneCoords;
        public string zoneComment;
        public int zonePAL;
    }
}
