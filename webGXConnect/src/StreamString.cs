using System;
using System.IO;
using System.Text;


namespace webGXConnect
{
    /// <summary>
    /// The framing both ends of the named pipe use: a 4-byte little-endian length, then the
    /// string as UTF-8. ReadString returns "" at the end of the stream.
    /// </summary>
    public class StreamString
    {
        private Stream ioStream;

        public StreamString(Stream ioStream)
        {
            this.ioStream = ioStream;
        }

        public string ReadString()
        {
            byte[] lenBuffer = ReadBytes(4);
            if (lenBuffer == null)
            {
                return String.Empty;
            }

            byte[] inBuffer = ReadBytes(BitConverter.ToInt32(lenBuffer, 0));
            return inBuffer == null ? String.Empty : Encoding.UTF8.GetString(inBuffer);
        }

        public void WriteString(string outString)
        {
            byte[] outBuffer = Encoding.UTF8.GetBytes(outString);
            ioStream.Write(BitConverter.GetBytes(outBuffer.Length), 0, 4);
            ioStream.Write(outBuffer, 0, outBuffer.Length);
            ioStream.Flush();

        }

        // Reads exactly count bytes; null when the stream ends first.
        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = ioStream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    return null;
                }
                offset += read;
            }
            return buffer;
        }
    }
}
