/*
 * Each test writes TIFF files into its own temporary folder with WriteTiff, opens them with
 * ImageControl or FileImage, and checks sizes, resolution, angles and coordinates against values
 * worked out from the page sizes. The single black pixel at the top-left of each page shows where
 * that corner ends up after a turn or flip, and IsBlack reads it back. MouseImageControl feeds a
 * drag through the protected mouse handlers, so banding and redaction zones can be drawn without
 * real input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garrador.Imaging.FileIO;
using Garrador.UI.ImageViewer;
using Xunit;

namespace GX.Tests
{
    // The rules the indexing jobs rest on in the viewer stand-in: pages of multi-page TIFFs, the
    // rotation a page is saved with, image coordinates in inches, and splitting added files.
    public class ImageViewerTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance, so tests never share files; Dispose removes the
        /// folder together with everything in it.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "gx-viewer-" + Guid.NewGuid().ToString("N"));

        public ImageViewerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // Writes an uncompressed 8-bit grey TIFF (libgdiplus can't save several pages) with one
        // 200 dpi white page per size, each with a black top-left pixel.
        string WriteTiff(string name, params Size[] sizes)
        {
            string path = Path.Combine(_dir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The TIFF header, followed by a 4-byte slot, remembered in next, that later
                // receives the first directory's offset.
                w.Write((ushort)0x4949);
                w.Write((ushort)42);
                long next = w.BaseStream.Position;
                w.Write(0);
                foreach (Size size in sizes)
                {
                    // Each page is laid out as its pixel bytes, then the resolution value, then
                    // its directory. For a first page of 100 x 50, length is 5000, the pixels
                    // start at 8, the resolution at 5008 and the directory at 5016.
                    uint pixels = (uint)w.BaseStream.Position, length = (uint)(size.Width * size.Height);
                    // One black byte followed by length - 1 white bytes, one byte per pixel in row
                    // order, so the black pixel is the top-left one.
                    w.Write(new byte[] { 0 }.Concat(Enumerable.Repeat((byte)255, (int)length - 1)).ToArray());
                    uint dpi = (uint)w.BaseStream.Position;
                    // The ints 200 and 1 form the value at offset dpi that both resolution entries
                    // point to: 200 over 1.
                    w.Write(200);
                    w.Write(1);
                    uint ifd = (uint)w.BaseStream.Position;
                    // Jumps back to the slot remembered in next, which is the header's slot for
                    // the first page and the previous directory's slot for later ones. It writes
                    // this directory's offset there and returns, linking the pages into a chain.
                    w.BaseStream.Position = next;
                    w.Write(ifd);
                    w.BaseStream.Position = ifd;
                    // Triples of tag, field type and value; type 3 entries hold 16-bit values, and
                    // type 4 and 5 entries hold 32-bit values or offsets, here the pixel and
                    // resolution offsets.
                    uint[] tags = { 256, 3, (uint)size.Width, 257, 3, (uint)size.Height, 258, 3, 8, 259, 3, 1, 262, 3, 1, 273, 4, pixels,
                        277, 3, 1, 278, 3, (uint)size.Height, 279, 4, length, 282, 5, dpi, 283, 5, dpi, 296, 3, 2 };
                    // The 36 numbers make 12 entries of 12 bytes each: tag, type, a count of 1,
                    // and the value.
                    w.Write((ushort)(tags.Length / 3));
                    for (int i = 0; i < tags.Length; i += 3)
                    {
                        w.Write((ushort)tags[i]);
                        w.Write((ushort)tags[i + 1]);
                        w.Write(1);
                        // A 16-bit value is masked but still written as 4 bytes; since
                        // BinaryWriter is little-endian, it fills the first two bytes of the value
                        // field and the rest are zero.
                        w.Write(tags[i + 1] == 3 ? tags[i + 2] & 0xFFFF : tags[i + 2]);
                    }
                    // Marks this directory's own next-offset slot and fills it with 0, so the last
                    // page ends the chain unless a following page overwrites the slot.
                    next = w.BaseStream.Position;
                    w.Write(0);
                }
            }
            return path;
        }

        static bool IsBlack(Image image, int x, int y)
        {
            // Compares ARGB values because Color's equality also checks whether a colour is named,
            // so a pixel read as black would not equal Color.Black directly.
            return ((Bitmap)image).GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
        }

        [Fact]
        public void ViewPage_LoadsTheRequestedFrameAtTheFileResolution()
        {
            string path = WriteTiff("doc.tif", new Size(100, 50), new Size(120, 60), new Size(140, 70));
            using (ImageControl viewer = new ImageControl())
            {
                viewer.LoadImage(path, 1);
                // Frame 1 is the second page written, 120 x 60, and its resolution is the file's
                // 200 dpi.
                Assert.Equal(new Size(120, 60), viewer.CurrImage.Size);
                Assert.Equal(200F, viewer.FileHRes);
                Assert.Equal(0, viewer.RotatationAngle);

                viewer.FreeImage();
                Assert.Null(viewer.CurrImage);
            }
        }

        [Fact]
        public void ViewPage_RotatesFlipsAndSavesTheRotationWithoutTurningTwice()
        {
            string path = WriteTiff("page.tif", new Size(100, 50));
            using (ImageControl viewer = new ImageControl())
            {
                viewer.LoadImage(path, 0);
                // Turning right moves the top-left black pixel of the 100 x 50 page to the
                // top-right of the 50 x 100 result, at x 49.
                viewer.RotateRight();
                Assert.Equal(90, viewer.RotatationAngle);
                Assert.Equal(new Size(50, 100), viewer.CurrImage.Size);
                Assert.True(IsBlack(viewer.CurrImage, 49, 0));

                // Flip takes the angle from 90 to 270 and moves the black pixel to the opposite
                // corner, (0, 99).
                viewer.Flip();
                Assert.Equal(270, viewer.RotatationAngle);
                Assert.True(IsBlack(viewer.CurrImage, 0, 99));

                // Three left turns of 90 bring 270 back to 0 and return the black pixel to the
                // origin.
                viewer.RotateLeft();
                viewer.RotateLeft();
                viewer.RotateLeft();
                Assert.Equal(0, viewer.RotatationAngle);
                Assert.True(IsBlack(viewer.CurrImage, 0, 0));

                // Saving writes the turned page; showing it again reports the saved angle, so the
                // caller's "rotate when the angle differs" leaves it as it is.
                viewer.Rotate(90);
                viewer.Rewrite();
                viewer.FreeImage();
                viewer.LoadImage(path, 0);
                Assert.Equal(90, viewer.RotatationAngle);
                Assert.Equal(new Size(50, 100), viewer.CurrImage.Size);
                Assert.Equal(200F, viewer.FileHRes);
                // Turning back to 0 from the saved 90 restores the original 100 x 50 page, with
                // its black pixel at the origin.
                viewer.Rotate(0);
                Assert.Equal(new Size(100, 50), viewer.CurrImage.Size);
                Assert.True(IsBlack(viewer.CurrImage, 0, 0));
            }
        }

        class MouseImageControl : ImageControl
        {
            /// <summary>
            /// Calls the protected handlers directly, in press, move, release order with the left
            /// button, as a real drag would raise them.
            /// </summary>
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void Zones_AreInInchesOfThePageAndRedactionsInPixels()
        {
            // A 2 x 1 inch page best fitted into 200 x 200 is shown at half size, centred
            // vertically: client (50, 100) is page pixel (100, 100), i.e. (0.5, 0.5) inches.
            string path = WriteTiff("zone.tif", new Size(400, 200));
            using (MouseImageControl viewer = new MouseImageControl())
            {
                // Both are set before LoadImage, which the half-size mapping in the comment above
                // relies on.
                viewer.LoadFit = LoadFit.BestFit;
                viewer.Size = new Size(200, 200);
                viewer.LoadImage(path, 0);

                List<RectangleF> zones = new List<RectangleF>();
                List<PointF> moves = new List<PointF>();
                // Zones come back through events: the completed band as a rectangle in inches, and
                // each mouse move as a location in inches.
                viewer.OnBandingZoneComplete += (s, e) => zones.Add(e.imageArea);
                viewer.OnROIMouseRelay += (s, e) => moves.Add(e.CurrentLocation);
                viewer.SetBanding(true);
                viewer.Drag(new Point(50, 100), new Point(150, 125));
                // The 100 x 25 client rectangle is 200 x 50 page pixels at half size, which is 1 x
                // 0.25 inches at 200 dpi; the drag's end at (150, 125) maps to pixel (300, 150),
                // that is (1.5, 0.75) inches.
                Assert.Equal(new RectangleF(0.5F, 0.5F, 1F, 0.25F), zones.Single());
                Assert.Equal(new PointF(1.5F, 0.75F), moves.Last());

                // The zone in inches maps back to the same client rectangle the drag drew, (50,
                // 100, 100, 25), given in screen coordinates.
                viewer.CreateControl();
                Assert.Equal(viewer.RectangleToScreen(new Rectangle(50, 100, 100, 25)), viewer.GetROIScreenRect(zones[0]));

                viewer.SetBanding(false);
                // The same drag in redaction mode gives the selected annotation in page pixels,
                // (100, 100, 200, 50), rather than in inches.
                viewer.EnableEditRedactions();
                viewer.Drag(new Point(50, 100), new Point(150, 125));
                Assert.Equal(new RectangleF(100, 100, 200, 50), viewer.GetSelectedAnnotation().bounds);

                viewer.RemoveAllAnnotations();
                // Zones given in inches are stored in pixels: 0.5, 0.25, 1 and 0.5 inches times
                // 200 dpi give (100, 50, 200, 100).
                viewer.SetPageAnnotations(new List<ZoneProps> { new ZoneProps { zoneCoords = new RectangleF(0.5F, 0.25F, 1F, 0.5F), zonePAL = 3 } });
                Assert.Equal(new RectangleF(100, 50, 200, 100), viewer.GetAnnotations().Single().bounds);
            }
        }

        [Fact]
        public void AddDocument_SplitsAMultiPageTiffIntoNumberedSinglePageFiles()
        {
            string path = WriteTiff("add.tif", new Size(100, 50), new Size(120, 60));
            FileImage file = new FileImage(path);
            file.LoadImage();
            for (int frame = 0; frame < file.FrameCount; frame++)
                file.Extract(_dir, "~P", frame, frame + 3);
            file.Release();

            // FrameCount is read after Release and is still expected to be 2.
            Assert.Equal(2, file.FrameCount);
            using (Image page = Image.FromFile(Path.Combine(_dir, "~P00004.TIF")))
            {
                // The extracted file has a single page with the second page's size and resolution.
                Assert.Equal(1, page.GetFrameCount(FrameDimension.Page));
                Assert.Equal(new Size(120, 60), page.Size);
                Assert.Equal(200F, page.HorizontalResolution);
            }
        }
    }
}
