using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics;
using Com.Rendatix.Sdk.Common;
using Com.Rendatix.Sdk.Common.Device;
using Com.Rendatix.Sdk.Common.Socket;
using Com.Rendatix.Sdk.Common.Socket.Scan;
using Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand;
using Com.Rendatix.Sdk.Network.Discovery.Mfc;
using Com.Rendatix.Sdk.Usb.Discovery;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.AndroidMobile.Tools.Rendatix
{
    /// <summary>
    /// Remote scan on a Rendatix scanner (Com.Rendatix.Sdk binding): the scanner is found on USB,
    /// then on the local network; a scan command session runs on it and every scanned page is
    /// written as a JPEG file into the output directory.
    /// </summary>
    internal class RendatixScanJobController
    {
        private const string BroadcastAddress = "255.255.255.255";
        private const int JpegQuality = 90;

        private readonly Java.IO.File outputDirectory;

        internal RendatixScanJobController(Java.IO.File outputDirectory)
        {
            this.outputDirectory = outputDirectory ?? throw new ArgumentNullException(nameof(outputDirectory));
        }

        /// <summary>
        /// A scanner is available when the discovery finds a device that supports scanning.
        /// </summary>
        internal static bool IsAvailable()
        {
            try
            {
                return FindScanner() != null;
            }
            catch (Exception ex)
            {
                LoggingTools.LogWarn($"{nameof(RendatixScanJobController)}::{nameof(IsAvailable)}()", ex, null);
                return false;
            }
        }

        /// <summary>
        /// Scans the documents put in the scanner; Data holds the paths of the page files, in page
        /// order.
        /// </summary>
        internal IWorkflowResponse<List<string>> Scan(WorkflowContext workflowContext)
        {
            try
            {
                var scanner = FindScanner();
                if (scanner == null)
                    return new WorkflowResponse<List<string>> { Succeeded = false, UserFriendlyErrorMessage = "No scanner found" };

                if (!(scanner.CreateConnector(CountrySpec.Europe) is ISocketConnector connector))
                    return new WorkflowResponse<List<string>> { Succeeded = false, UserFriendlyErrorMessage = $"Unable to connect to the scanner {scanner.ModelName}" };

                var callback = new PageCollector();
                using (var client = new ScanCommandClient(callback))
                using (var socket = connector.CreateConnectionSocket(client))
                {
                    // The session runs while the client is bound to the scanner's socket.
                    bool scanned = socket != null && client.Bind(socket);
                    client.Close();
                    if (!scanned)
                        return new WorkflowResponse<List<string>> { Succeeded = false, UserFriendlyErrorMessage = $"Scan failed on {scanner.ModelName}" };
                }

                if (callback.Pages.Count == 0)
                    return new WorkflowResponse<List<string>> { Succeeded = false, UserFriendlyErrorMessage = "No document scanned" };

                Directory.CreateDirectory(outputDirectory.AbsolutePath);
                var files = new List<string>();
                string prefix = "scan_" + DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                foreach (var page in callback.Pages.OrderBy(p => p.Key))
                {
                    string path = System.IO.Path.Combine(outputDirectory.AbsolutePath, $"{prefix}_{page.Key + 1}.jpg");
                    using (var bitmap = page.Value.ToBitmap())
                    using (var stream = File.Create(path))
                        bitmap.Compress(Bitmap.CompressFormat.Jpeg, JpegQuality, stream);
                    files.Add(path);
                }

                return new WorkflowResponse<List<string>> { Succeeded = true, Data = files };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse<List<string>>(ex);
            }
        }

        /// <summary>
        /// First device supporting scanning: USB first, then the network broadcast discovery.
        /// </summary>
        private static ConnectorDescriptor FindScanner()
        {
            var managers = new ConnectorManager[] { new UsbConnectorDiscovery(), new RendatixMFCNetworkConnectorDiscovery(new List<string> { BroadcastAddress }) };
            foreach (var manager in managers)
            {
                using (manager)
                {
                    var found = manager.Discover()?.FirstOrDefault(d => d != null && d.Support(ConnectorDescriptor.Function.Scan));
                    if (found != null)
                        return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Receives the image bands of the scan and keeps them by page.
        /// </summary>
        private sealed class PageCollector : ScanCommandCallback
        {
            internal Dictionary<int, ScannedPage> Pages { get; } = new Dictionary<int, ScannedPage>();

            public override void OnScanImageRead(ScanImage image)
            {
                if (image == null)
                    return;
                if (!Pages.TryGetValue(image.PageIndex, out var page))
                    Pages[image.PageIndex] = page = new ScannedPage(image.Width, image.Format);
                page.Add(image);
            }

            public override void OnNotifyProcessAlive()
            {
            }

            public override void OnUpdateProcessProgress(int progress)
            {
            }
        }

        /// <summary>
        /// Raw lines of one page (the scanner's pixel format) turned into a bitmap.
        /// </summary>
        private sealed class ScannedPage
        {
            private readonly int width;
            private readonly ScanCommandParameters.ScanImageDataFormat format;
            private readonly List<(byte[] Line, bool Reverse)> lines = new List<(byte[], bool)>();

            internal ScannedPage(int width, ScanCommandParameters.ScanImageDataFormat format)
            {
                this.width = width;
                this.format = format;
            }

            internal void Add(ScanImage image)
            {
                var data = image.Data?.ToArray() ?? new byte[0];
                int stride = image.Stride;
                for (int i = 0; i < image.LineCount && (i + 1) * stride <= data.Length; i++)
                    lines.Add((data.Skip(i * stride).Take(stride).ToArray(), image.ReverseOrder));
            }

            internal Bitmap ToBitmap()
            {
                var bitmap = Bitmap.CreateBitmap(width, Math.Max(1, lines.Count), Bitmap.Config.Argb8888);
                for (int y = 0; y < lines.Count; y++)
                {
                    var line = lines[y].Line;
                    for (int x = 0; x < width; x++)
                        bitmap.SetPixel(lines[y].Reverse ? width - 1 - x : x, y, GetColor(line, x));
                }

                return bitmap;
            }

            private int GetColor(byte[] line, int x)
            {
                int r, g, b;
                if (format == ScanCommandParameters.ScanImageDataFormat.BitmapBlackAndWhite)
                {
                    // One bit a pixel, most significant first; a set bit is black.
                    bool black = x / 8 < line.Length && (line[x / 8] & (0x80 >> (x % 8))) != 0;
                    r = g = b = black ? 0 : 255;
                }
                else if (format == ScanCommandParameters.ScanImageDataFormat.BitmapRGB24 || format == ScanCommandParameters.ScanImageDataFormat.BitmapBGR24)
                {
                    int i = x * 3;
                    if (i + 2 >= line.Length)
                        return unchecked((int)0xFFFFFFFF);
                    bool bgr = format == ScanCommandParameters.ScanImageDataFormat.BitmapBGR24;
                    r = line[bgr ? i + 2 : i];
                    g = line[i + 1];
                    b = line[bgr ? i : i + 2];
                }
                else
                {
                    // Gray8 and RGB8: one byte a pixel, read as a gray level.
                    r = g = b = x < line.Length ? line[x] : 255;
                }

                return unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
            }
        }
    }
}
