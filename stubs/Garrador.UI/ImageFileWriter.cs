// Part of the stand-in for the maker's imaging libraries: saves a page as TIFF or JPEG with its resolution, which Mono's libgdiplus leaves out of both.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Garrador.Imaging.FileIO
{
    internal static class ImageFileWriter
    {
        public static void Save(Image image, string path, ImageFormat format)
        {
            image.Save(path, format);
            byte[] data = File.ReadAllBytes(path);
            float x = image.HorizontalResolution, y = image.VerticalResolution;
            if (format.Equals(ImageFormat.Jpeg) && data.Length > 18 && data[6] == 'J' && data[13] == 0)
            {
                // JFIF density: units 1 (dots per inch), then X and Y, big-endian.
                data[13] = 1;
                data[14] = (byte)((int)x >> 8); data[15] = (byte)x;
                data[16] = (byte)((int)y >> 8); data[17] = (byte)y;
                File.WriteAllBytes(path, data);
            }
            else if (format.Equals(ImageFormat.Tiff) && data[0] == 'I')
                File.WriteAllBytes(path, AddTiffResolution(data, x, y));
        }

        // Writes a new first directory holding the old entries plus XResolution, YResolution and
        // ResolutionUnit (inch), unless the file has them already.
        private static byte[] AddTiffResolution(byte[] data, float x, float y)
        {
            int ifd = BitConverter.ToInt32(data, 4), count = BitConverter.ToUInt16(data, ifd);
            SortedDictionary<int, byte[]> entries = new SortedDictionary<int, byte[]>();
            for (int i = 0; i < count; i++)
            {
                byte[] entry = new byte[12];
                Array.Copy(data, ifd + 2 + 12 * i, entry, 0, 12);
                entries[BitConverter.ToUInt16(entry, 0)] = entry;
            }
            if (entries.ContainsKey(282))
                return data;
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(stream))
            {
                w.Write(data);
                if (stream.Position % 2 == 1)
                    w.Write((byte)0);
                uint rationals = (uint)stream.Position;
                w.Write((uint)Math.Round(x * 100)); w.Write(100U);
                w.Write((uint)Math.Round(y * 100)); w.Write(100U);
                entries[282] = Entry(282, 5, rationals);
                entries[283] = Entry(283, 5, rationals + 8);
                entries[296] = Entry(296, 3, 2);
                uint newIfd = (uint)stream.Position;
                w.Write((ushort)entries.Count);
                foreach (byte[] entry in entries.Values)
                    w.Write(entry);
                w.Write(0U);
                stream.Position = 4;
                w.Write(newIfd);
                return stream.ToArray();
            }
        }

        private static byte[] Entry(ushort tag, ushort type, uint value)
        {
            byte[] entry = new byte[12];
            BitConverter.GetBytes(tag).CopyTo(entry, 0);
            BitConverter.GetBytes(type).CopyTo(entry, 2);
            BitConverter.GetBytes(1U).CopyTo(entry, 4);
            BitConverter.GetBytes(value).CopyTo(entry, 8);
            return entry;
        }
    }
}
