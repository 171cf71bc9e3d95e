using System.IO;
using System.IO.Compression;
using System.Text;

namespace TorreRix.Engine
{
    /// <summary>
    /// GZip compression of byte arrays and the UTF-8 conversions EncryptionTool and
    /// SerializationWrapper build on.
    /// </summary>
    internal static class Compression
    {
        /// <summary>
        /// The UTF-8 text, GZip-compressed.
        /// </summary>
        internal static byte[] CompressGZip(string text) => Compress(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// The text of GZip-compressed UTF-8 bytes.
        /// </summary>
        internal static string DecompressGZip(byte[] data) => Encoding.UTF8.GetString(Decompress(data));

        private static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal, true))
                    gzip.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        private static byte[] Decompress(byte[] data)
        {
            using (var input = new MemoryStream(data))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>Compresses bytes (EncryptionTool.Encrypt).</summary>
        internal static byte[] gjo(byte[] data) => Compress(data);

        /// <summary>The UTF-8 bytes of text.</summary>
        internal static byte[] gjo(string text) => Encoding.UTF8.GetBytes(text);

        /// <summary>Decompresses bytes (EncryptionTool.Decrypt).</summary>
        internal static byte[] gjp(byte[] data) => Decompress(data);

        /// <summary>The text of UTF-8 bytes.</summary>
        internal static string aaek(byte[] data) => Encoding.UTF8.GetString(data);
    }
}
