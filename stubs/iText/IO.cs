// Stand-in for iText 7's iText.IO: encodings, random-access byte sources and image data, as Telvenor.Core.PDF
// uses them.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace iText.IO.Font
{
    public static class PdfEncodings
    {
        /// <summary>Without an encoding each character gives one byte (its low byte).</summary>
        public static byte[] ConvertToBytes(string text, string encoding) =>
            encoding == null ? text.Select(c => (byte)c).ToArray() : Encoding.GetEncoding(encoding).GetBytes(text);
    }
}

namespace iText.IO.Source
{
    public interface IRandomAccessSource
    {
        /// <summary>Copies up to len bytes from position; -1 at the end.</summary>
        int Get(long position, byte[] bytes, int off, int len);

        long Length();
    }

    public class RandomAccessFileOrArray
    {
        private readonly byte[] bytes;

        public RandomAccessFileOrArray(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public IRandomAccessSource CreateSourceView() => new ArraySource(bytes);
    }

    public class RandomAccessSourceFactory
    {
        /// <summary>The source's byte ranges (start, length pairs) one after the other.</summary>
        public IRandomAccessSource CreateRanged(IRandomAccessSource source, long[] ranges)
        {
            var result = new MemoryStream();
            for (int i = 0; i + 1 < ranges.Length; i += 2)
            {
                var part = new byte[ranges[i + 1]];
                source.Get(ranges[i], part, 0, part.Length);
                result.Write(part, 0, part.Length);
            }
            return new ArraySource(result.ToArray());
        }
    }

    internal class ArraySource : IRandomAccessSource
    {
        private readonly byte[] bytes;

        public ArraySource(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public int Get(long position, byte[] buffer, int off, int len)
        {
            if (position >= bytes.Length) return -1;
            int count = (int)Math.Min(len, bytes.Length - position);
            Array.Copy(bytes, position, buffer, off, count);
            return count;
        }

        public long Length() => bytes.Length;
    }

    /// <summary>A random-access source read from start to end.</summary>
    public class RASInputStream : Stream
    {
        private readonly IRandomAccessSource source;
        private long position;

        public RASInputStream(IRandomAccessSource source)
        {
            this.source = source;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = source.Get(position, buffer, offset, count);
            if (read <= 0) return 0;
            position += read;
            return read;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => source.Length();
        public override long Position { get => position; set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}

namespace iText.IO.Image
{
    public class ImageData
    {
        internal readonly byte[] Bytes;

        internal ImageData(byte[] bytes)
        {
            Bytes = bytes;
        }
    }

    public static class ImageDataFactory
    {
        /// <summary>Image file bytes (PNG, JPEG, BMP: what PDFsharp reads).</summary>
        public static ImageData Create(byte[] bytes) => new ImageData(bytes);
    }
}
