// Stand-in of the Syncfusion PDF library (Syncfusion.Pdf, Syncfusion.Pdf.Graphics, Syncfusion.Drawing): the members
// the app calls to put an image on a page and save the document. It writes a real PDF file: one page a page added,
// JPEG images embedded as they are (DCTDecode), PNG images decoded and embedded deflated (FlateDecode).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Drawing
{
    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}

namespace Syncfusion.Pdf
{
    public class PdfDocument : IDisposable
    {
        public PdfSectionCollection Sections { get; } = new PdfSectionCollection();

        /// <summary>
        /// Writes the document as a PDF file to the stream.
        /// </summary>
        public void Save(Stream stream)
        {
            var writer = new PdfWriter(stream);
            var pages = new List<PdfPage>();
            foreach (var section in Sections.Items)
            {
                pages.AddRange(section.Pages.Items);
            }
            // Objects: 1 catalog, 2 page tree, then for each page its page, its content and its images.
            var pageIds = new List<int>();
            var next = 3;
            foreach (var page in pages)
            {
                pageIds.Add(next);
                next += 2 + page.Graphics.Images.Count;
            }
            writer.Object(1, "<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            foreach (var id in pageIds)
            {
                kids.Append(id).Append(" 0 R ");
            }
            writer.Object(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            for (var i = 0; i < pages.Count; i++)
            {
                var page = pages[i];
                var id = pageIds[i];
                var images = new StringBuilder();
                for (var j = 0; j < page.Graphics.Images.Count; j++)
                {
                    images.Append("/Im").Append(j).Append(' ').Append(id + 2 + j).Append(" 0 R ");
                }
                writer.Object(id, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + PdfWriter.Number(page.Size.Width) + " " + PdfWriter.Number(page.Size.Height) +
                    "] /Resources << /XObject << " + images + ">> >> /Contents " + (id + 1) + " 0 R >>");
                writer.Stream(id + 1, "", Encoding.ASCII.GetBytes(page.Graphics.Content(page.Size.Height)));
                for (var j = 0; j < page.Graphics.Images.Count; j++)
                {
                    var image = page.Graphics.Images[j];
                    writer.Stream(id + 2 + j, "/Type /XObject /Subtype /Image /Width " + image.PixelWidth + " /Height " + image.PixelHeight +
                        " /ColorSpace " + image.ColorSpace + " /BitsPerComponent 8 /Filter " + image.Filter, image.Data);
                }
            }
            writer.Close(next - 1);
        }

        public void Dispose()
        {
        }
    }

    public class PdfSectionCollection
    {
        internal readonly List<PdfSection> Items = new List<PdfSection>();

        public PdfSection Add()
        {
            var section = new PdfSection();
            Items.Add(section);
            return section;
        }
    }

    public class PdfSection
    {
        internal PdfSection()
        {
            Pages = new PdfSectionPageCollection(this);
        }

        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

        public PdfSectionPageCollection Pages { get; }
    }

    /// <summary>
    /// Page size in points; A4 by default.
    /// </summary>
    public class PdfPageSettings
    {
        public float Width { get; set; } = 595f;

        public float Height { get; set; } = 842f;
    }

    public class PdfSectionPageCollection
    {
        private readonly PdfSection section;
        internal readonly List<PdfPage> Items = new List<PdfPage>();

        internal PdfSectionPageCollection(PdfSection section)
        {
            this.section = section;
        }

        public PdfPage Add()
        {
            var page = new PdfPage(new SizeF(section.PageSettings.Width, section.PageSettings.Height));
            Items.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal PdfPage(SizeF size)
        {
            Size = size;
        }

        public SizeF Size { get; }

        public PdfGraphics Graphics { get; } = new PdfGraphics();
    }

    internal sealed class PdfWriter
    {
        private readonly Stream stream;
        private readonly SortedDictionary<int, long> offsets = new SortedDictionary<int, long>();
        private long position;

        internal PdfWriter(Stream stream)
        {
            this.stream = stream;
            Write(Encoding.ASCII.GetBytes("%PDF-1.4\n"));
        }

        internal static string Number(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        internal void Object(int id, string body)
        {
            offsets[id] = position;
            Write(Encoding.ASCII.GetBytes(id + " 0 obj\n" + body + "\nendobj\n"));
        }

        internal void Stream(int id, string dictionary, byte[] data)
        {
            offsets[id] = position;
            Write(Encoding.ASCII.GetBytes(id + " 0 obj\n<< " + dictionary + " /Length " + data.Length + " >>\nstream\n"));
            Write(data);
            Write(Encoding.ASCII.GetBytes("\nendstream\nendobj\n"));
        }

        internal void Close(int lastId)
        {
            var xref = position;
            var table = new StringBuilder();
            table.Append("xref\n0 ").Append(lastId + 1).Append('\n').Append("0000000000 65535 f \n");
            for (var id = 1; id <= lastId; id++)
            {
                table.Append(offsets[id].ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            table.Append("trailer\n<< /Size ").Append(lastId + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            Write(Encoding.ASCII.GetBytes(table.ToString()));
            stream.Flush();
        }

        private void Write(byte[] data)
        {
            stream.Write(data, 0, data.Length);
            position += data.Length;
        }
    }
}

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        internal readonly List<PdfImage> Images = new List<PdfImage>();
        private readonly List<(int Index, PointF Point, SizeF Size)> drawings = new List<(int, PointF, SizeF)>();

        /// <summary>
        /// Draws the image at the point (from the page's top left corner) stretched to the size, in points.
        /// </summary>
        public void DrawImage(PdfImage image, PointF point, SizeF size)
        {
            var index = Images.IndexOf(image);
            if (index < 0)
            {
                Images.Add(image);
                index = Images.Count - 1;
            }
            drawings.Add((index, point, size));
        }

        internal string Content(float pageHeight)
        {
            var content = new StringBuilder();
            foreach (var (index, point, size) in drawings)
            {
                content.Append("q ").Append(PdfWriter.Number(size.Width)).Append(" 0 0 ").Append(PdfWriter.Number(size.Height)).Append(' ')
                    .Append(PdfWriter.Number(point.X)).Append(' ').Append(PdfWriter.Number(pageHeight - point.Y - size.Height))
                    .Append(" cm /Im").Append(index).Append(" Do Q\n");
            }
            return content.ToString();
        }
    }

    /// <summary>
    /// An image read from a JPEG or PNG stream.
    /// </summary>
    public abstract class PdfImage
    {
        internal int PixelWidth;
        internal int PixelHeight;
        internal string ColorSpace;
        internal string Filter;
        internal byte[] Data;

        /// <summary>
        /// The image's size in points, at 96 pixels an inch.
        /// </summary>
        public SizeF PhysicalDimension => new SizeF(PixelWidth * 72f / 96f, PixelHeight * 72f / 96f);

        public static PdfImage FromStream(Stream stream)
        {
            byte[] data;
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                data = memory.ToArray();
            }
            if (data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8)
            {
                return PdfBitmap.FromJpeg(data);
            }
            if (data.Length > 8 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                return PdfBitmap.FromPng(data);
            }
            throw new NotSupportedException("Only JPEG and PNG images are supported");
        }
    }

    internal sealed class PdfBitmap : PdfImage
    {
        internal static PdfBitmap FromJpeg(byte[] data)
        {
            var i = 2;
            while (i + 9 < data.Length)
            {
                if (data[i] != 0xFF)
                {
                    i++;
                    continue;
                }
                var marker = data[i + 1];
                var length = (data[i + 2] << 8) | data[i + 3];
                // The start-of-frame markers (SOF0..SOF15 but DHT, JPG and DAC) hold the size and the components.
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    var components = data[i + 9];
                    return new PdfBitmap
                    {
                        PixelHeight = (data[i + 5] << 8) | data[i + 6],
                        PixelWidth = (data[i + 7] << 8) | data[i + 8],
                        ColorSpace = components == 1 ? "/DeviceGray" : components == 4 ? "/DeviceCMYK" : "/DeviceRGB",
                        Filter = "/DCTDecode",
                        Data = data
                    };
                }
                i += 2 + length;
            }
            throw new InvalidDataException("The JPEG image has no frame header");
        }

        internal static PdfBitmap FromPng(byte[] data)
        {
            int width = 0, height = 0, bitDepth = 0, colorType = 0, interlace = 0;
            byte[] palette = null;
            var idat = new MemoryStream();
            var i = 8;
            while (i + 8 <= data.Length)
            {
                var length = (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
                var type = Encoding.ASCII.GetString(data, i + 4, 4);
                var start = i + 8;
                if (type == "IHDR")
                {
                    width = (data[start] << 24) | (data[start + 1] << 16) | (data[start + 2] << 8) | data[start + 3];
                    height = (data[start + 4] << 24) | (data[start + 5] << 16) | (data[start + 6] << 8) | data[start + 7];
                    bitDepth = data[start + 8];
                    colorType = data[start + 9];
                    interlace = data[start + 12];
                }
                else if (type == "PLTE")
                {
                    palette = new byte[length];
                    Array.Copy(data, start, palette, 0, length);
                }
                else if (type == "IDAT")
                {
                    idat.Write(data, start, length);
                }
                else if (type == "IEND")
                {
                    break;
                }
                i = start + length + 4;
            }
            if (bitDepth != 8 || interlace != 0)
            {
                throw new NotSupportedException("Only 8-bit, non-interlaced PNG images are supported");
            }
            var channels = colorType switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => throw new InvalidDataException("Bad PNG colour type") };
            var rows = Unfilter(Inflate(idat.ToArray()), width, height, channels);
            var gray = colorType == 0 || colorType == 4;
            var outChannels = gray ? 1 : 3;
            var pixels = new byte[width * height * outChannels];
            for (var p = 0; p < width * height; p++)
            {
                var s = p * channels;
                if (colorType == 3)
                {
                    Array.Copy(palette, rows[s] * 3, pixels, p * 3, 3);
                }
                else
                {
                    Array.Copy(rows, s, pixels, p * outChannels, outChannels);
                }
            }
            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                zlib.Write(pixels, 0, pixels.Length);
            }
            return new PdfBitmap
            {
                PixelWidth = width,
                PixelHeight = height,
                ColorSpace = gray ? "/DeviceGray" : "/DeviceRGB",
                Filter = "/FlateDecode",
                Data = compressed.ToArray()
            };
        }

        private static byte[] Inflate(byte[] data)
        {
            using (var zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var result = new MemoryStream())
            {
                zlib.CopyTo(result);
                return result.ToArray();
            }
        }

        /// <summary>
        /// Undoes the PNG row filters (None, Sub, Up, Average, Paeth).
        /// </summary>
        private static byte[] Unfilter(byte[] raw, int width, int height, int bpp)
        {
            var stride = width * bpp;
            var result = new byte[stride * height];
            for (var y = 0; y < height; y++)
            {
                var filter = raw[y * (stride + 1)];
                var src = y * (stride + 1) + 1;
                var dst = y * stride;
                for (var x = 0; x < stride; x++)
                {
                    int a = x >= bpp ? result[dst + x - bpp] : 0;
                    int b = y > 0 ? result[dst - stride + x] : 0;
                    int c = x >= bpp && y > 0 ? result[dst - stride + x - bpp] : 0;
                    int value = raw[src + x];
                    switch (filter)
                    {
                        case 1: value += a; break;
                        case 2: value += b; break;
                        case 3: value += (a + b) / 2; break;
                        case 4:
                            var p = a + b - c;
                            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            value += pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
                            break;
                    }
                    result[dst + x] = (byte)value;
                }
            }
            return result;
        }
    }
}
