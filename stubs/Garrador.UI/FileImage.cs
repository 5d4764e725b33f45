// Stand-in for the maker's image file library (Garrador.Imaging.FileIO): splits a multi-page image file into single-page TIFFs.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Garrador.Imaging.FileIO
{
    public class FileImage
    {
        private readonly string _path;
        private Image _image;

        public FileImage(string path)
        {
            _path = path;
        }

        /// <summary>Number of pages; it stays readable after Release.</summary>
        public int FrameCount { get; private set; }

        public void LoadImage()
        {
            Release();
            _image = Image.FromFile(_path);
            FrameCount = _image.GetFrameCount(FrameDimension.Page);
        }

        /// <summary>Writes page frameIndex (0-based) as {dir}\{prefix}{pageNo:D5}.TIF.</summary>
        public void Extract(string dir, string prefix, int frameIndex, int pageNo)
        {
            _image.SelectActiveFrame(FrameDimension.Page, frameIndex);
            using (Bitmap page = new Bitmap(_image))
            {
                page.SetResolution(_image.HorizontalResolution, _image.VerticalResolution);
                ImageFileWriter.Save(page, Path.Combine(dir, String.Format("{0}{1:D5}.TIF", prefix, pageNo)), ImageFormat.Tiff);
            }
        }

        public void Release()
        {
            if (_image != null)
                _image.Dispose();
            _image = null;
        }
    }
}
