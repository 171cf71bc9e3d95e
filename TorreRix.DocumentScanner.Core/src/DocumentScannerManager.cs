/*
 * Finds a document's four corners in an ARGB image by running Canny edge detection, blob detection
 * and convex-hull quadrilateral fitting through a DetectionPipeline, retrying with other edge
 * settings when a pass fails. Pixel and PixelMap hold the packed colour data that Scan and the
 * colour-sampling helpers read. Scan picks an edge profile either progressively from the contrast
 * between the image centre and its top corners (kernel 7, then 5, then 3) or by rotating through a
 * fixed list whose position the manager keeps between calls. Found documents go into a short
 * history whose corners are averaged for smoothing. Analyze instead sweeps every profile
 * combination and reports matches to a callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// Four 8-bit channels unpacked from or packed into a 32-bit ARGB integer, with alpha in the
    /// top byte and blue in the bottom byte.
    /// </summary>
    public struct Pixel
    {
        public byte alpha;
        public byte red;
        public byte green;
        public byte blue;

        /// <summary>
        /// Splits the int by shifting and truncating to byte; e.g. 0xFF102030 gives alpha 255, red
        /// 0x10, green 0x20 and blue 0x30.
        /// </summary>
        public Pixel(int color)
        {
            alpha = (byte)(color >> 24);
            red = (byte)(color >> 16);
            green = (byte)(color >> 8);
            blue = (byte)color;
        }

        /// <summary>
        /// Opaque colour: alpha is set to 255.
        /// </summary>
        public Pixel(byte r, byte g, byte b)
        {
            alpha = 255;
            this.red = r;
            this.green = g;
            this.blue = b;
        }

        public Pixel(byte a, byte r, byte g, byte b)
        {
            this.alpha = a;
            this.red = r;
            this.green = g;
            this.blue = b;
        }

        /// <summary>
        /// Mid gray, used as the starting value of GetAverageColor's running blend.
        /// </summary>
        internal static Pixel CreateGray()
        {
            return new Pixel(128, 128, 128);
        }

        public int Argb
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Reverses the int constructor's unpacking. An alpha of 128 or more sets the sign
                // bit, so opaque colours come out as negative ints.
                return (alpha << 24)
                            | (red << 16)
                            | (green << 8)
                            | blue;
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                alpha = (byte)(value >> 24);
                red = (byte)(value >> 16);
                green = (byte)(value >> 8);
                blue = (byte)value;
            }
        }

        public byte Gray
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Unweighted mean of the three colour channels using integer division, ignoring
                // alpha; e.g. (200, 100, 51) gives 351 / 3 = 117.
                return (byte)((red + green + blue) / 3);
            }
        }

        public override string ToString()
        {
            // Upper-case hex in alpha, red, green, blue order, e.g. #FF102030.
            return $"#{alpha:X2}{red:X2}{green:X2}{blue:X2}";
        }
    }

    /// <summary>
    /// Image stored as one row-major array of packed ARGB ints, so the pixel at (x, y) sits at
    /// index x + y * Width.
    /// </summary>
    public sealed class PixelMap
    {
        public int Height { get; set; }

        public int[] Pixels { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// With instanciatePixels false, Pixels stays null until the caller assigns an array of
        /// Width * Height entries.
        /// </summary>
        public PixelMap(int width, int height, bool instanciatePixels = true)
        {
            Width = width;
            Height = height;
            if (instanciatePixels)
            {
                // Holds Width * Height ints, all zero at first, which unpacks to transparent
                // black.
                Pixels = new int[Width * Height];
            }
        }

        /// <summary>
        /// Deep copy: the new map gets its own array, so writes to it do not reach the original.
        /// </summary>
        public PixelMap(PixelMap original)
        {
            Width = original.Width;
            Height = original.Height;
            Pixels = new int[Width * Height];
            Array.Copy(original.Pixels, 0, Pixels, 0, original.Pixels.Length);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Pixel GetPixel(int x, int y)
        {
            // Only the array's own bounds are checked; e.g. in a 750-wide map, (5, 2) reads index
            // 5 + 2 * 750 = 1505.
            return new Pixel(Pixels[x + (y * Width)]);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetPixelArgb(int x, int y)
        {
            return Pixels[x + (y * Width)];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetPixel(int x, int y, int argb)
        {
            Pixels[x + (y * Width)] = argb;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetPixel(int x, int y, byte a, byte r, byte g, byte b)
        {
            // Packs the channels the same way as Pixel.Argb, so GetPixel on the same coordinates
            // returns these bytes.
            int color = 0;
            color |= a << 24;
            color |= r << 16;
            color |= g << 8;
            color |= b;

            Pixels[x + (y * Width)] = color;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetPixel(int x, int y, Pixel pixel)
        {
            Pixels[x + (y * Width)] = pixel.Argb;
        }
    }

    public sealed class DocumentScannerManager
    {
        /// <summary>
        /// Callback that Analyze invokes once per profile yielding an accepted document, with that
        /// analysis and the profile that produced it.
        /// </summary>
        public delegate void Match(DocumentAnalyze documentAnalyze, CannyEdgeProfile cannyEdgeProfile);

        /// <summary>
        /// Index into the static cannyEdgeProfile list, used when UseProgressiveAlgorithm is off.
        /// It survives between Scan calls, so the next scan starts from the profile last reached;
        /// Reset sets it back to 0.
        /// </summary>
        private int bestCannyConf;
        /// <summary>
        /// Counts Scan calls in a row that found no valid quadrilateral. A successful detection
        /// sets it to 0, and GetSmoothedDocument discards the history once it exceeds 2.
        /// </summary>
        private int incorrectDetectionCount;
        public bool ExperimentalAutoRepairQuadrilateral { get; set; }

        /// <summary>
        /// When true, Scan derives each pass's profile from the image colours via
        /// GetBestCannyConfStep; when false it rotates through the static profile list.
        /// </summary>
        private bool useProgressiveAlgorithm = true;
        public bool UseProgressiveAlgorithm
        {
            get { return useProgressiveAlgorithm; }
            set { useProgressiveAlgorithm = value; }
        }

        /// <summary>
        /// Values below 1 make Scan add a ScalePipelineStep with this factor before edge detection.
        /// The same value is passed to every Document that Scan builds.
        /// </summary>
        private double precision = 1;
        public double Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        /// <summary>
        /// How many of the blob detector's blobs Scan examines in each pass.
        /// </summary>
        private int blobDetectionLimit = 10;
        public int BlobDetectionLimit
        {
            get { return blobDetectionLimit; }
            set { blobDetectionLimit = value; }
        }

        private int nbTest;
        /// <summary>
        /// Number of recent documents kept and averaged by GetSmoothedDocument; a value of 1 or
        /// less stops Scan from adding to the history.
        /// </summary>
        public int DocumentEdgeSmoothingLevel { get => nbTest; set => nbTest = value; }

        private int maxConfigurationTest = 3;
        /// <summary>
        /// Number of passes Scan may make before giving up, unless forceFullTest is set.
        /// </summary>
        public int MaxConfigurationTest { get => maxConfigurationTest; set => maxConfigurationTest = value; }

        private int minimumDocumentWidth = 203;
        public int MinimumDocumentWidth { get => minimumDocumentWidth; set => minimumDocumentWidth = value; }

        private int minimumDocumentHeight = 203;
        public int MinimumDocumentHeight { get => minimumDocumentHeight; set => minimumDocumentHeight = value; }

        /// <summary>
        /// Area threshold for blobs and for the fallback rectangle; with the defaults it is 203 *
        /// 203 = 41209.
        /// </summary>
        internal int ComputeMinimumDocumentArea()
        {
            return MinimumDocumentWidth * MinimumDocumentHeight;
        }

        /// <summary>
        /// Shortest side a fitted quadrilateral may have; 0 or less disables the check.
        /// </summary>
        private int minimumLengthOfOneDocumentSide = 90;
        public int MinimumLengthOfOneDocumentSide { get => minimumLengthOfOneDocumentSide; set => minimumLengthOfOneDocumentSide = value; }

        public static readonly int? SuggestedImageDetectionWidth = 750;
        public static readonly int? SuggestedImageDetectionHeight = null;

        /// <summary>
        /// Pixels at each border that a corner must stay clear of. The margins also shrink the blob
        /// detector's maximum blob size.
        /// </summary>
        private int detectionMarginTop = 10;
        public int DetectionMarginTop { get => detectionMarginTop; set => detectionMarginTop = value; }

        private int detectionMarginBottom = 10;
        public int DetectionMarginBottom { get => detectionMarginBottom; set => detectionMarginBottom = value; }

        private int detectionMarginLeft = 10;
        public int DetectionMarginLeft { get => detectionMarginLeft; set => detectionMarginLeft = value; }

        private int detectionMarginRight = 10;
        public int DetectionMarginRight { get => detectionMarginRight; set => detectionMarginRight = value; }

        /// <summary>
        /// A single simplifier reused by every pass to reduce a hull outline to its corner points.
        /// </summary>
        private readonly QuadrilateralSorter quadrilateralSimplification = new QuadrilateralSorter(110f);
        /// <summary>
        /// Profiles tried in turn, indexed by bestCannyConf, when UseProgressiveAlgorithm is off.
        /// </summary>
        private static readonly List<CannyEdgeProfile> cannyEdgeProfile = new List<CannyEdgeProfile>()
        {
            CannyEdgeProfile.ParseString("{MinHysteresisThresh:20,MaxHysteresisThresh:60,GaussianKernelSigma:1.8,KernelSize:5,GaussianKernelRadius:3}"),
            CannyEdgeProfile.ParseString("{MinHysteresisThresh:10,MaxHysteresisThresh:25,GaussianKernelSigma:2.8,KernelSize:5,GaussianKernelRadius:3}"),
            CannyEdgeProfile.ParseString("{MinHysteresisThresh:20,MaxHysteresisThresh:70,GaussianKernelSigma:2,KernelSize:5,GaussianKernelRadius:3}"),
        };

        /// <summary>
        /// Computes a running blend rather than a plain mean. Starting from mid gray, each pixel in
        /// row order is averaged 50/50 with the result so far, so the last pixels weigh most. For
        /// example, red 128 then a pixel of 200 gives 164, and another 200 gives 182. The result is
        /// always opaque, and the size-by-size square must lie inside the map.
        /// </summary>
        private static Pixel GetAverageColor(PixelMap pixelMap, int left, int top, int size)
        {
            Pixel average = Pixel.CreateGray();
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    Pixel pixel = pixelMap.GetPixel(left + x, top + y);
                    average = new Pixel(
                        (byte)((average.red + pixel.red) / 2),
                        (byte)((average.green + pixel.green) / 2),
                        (byte)((average.blue + pixel.blue) / 2));
                }
            }

            return average;
        }

        private static Pixel GetCenterColor(PixelMap pixelMap)
        {
            // Selects a 96x96 square centred on the map; e.g. a 750x1000 map gives left 327 and
            // top 452. Maps narrower or shorter than 96 pixels put this square outside the array.
            int left = (pixelMap.Width / 2) - 48;
            int top = (pixelMap.Height / 2) - 48;
            return GetAverageColor(pixelMap, left, top, 96);
        }

        private static Pixel GetTopCornersColor(PixelMap pixelMap)
        {
            // Samples two 96x96 squares at the top-left and top-right corners and returns their
            // per-channel mean, which serves as the background colour estimate.
            Pixel topLeft = GetAverageColor(pixelMap, 0, 0, 96);
            Pixel topRight = GetAverageColor(pixelMap, pixelMap.Width - 96, 0, 96);
            return new Pixel(
                (byte)((topLeft.red + topRight.red) / 2),
                (byte)((topLeft.green + topRight.green) / 2),
                (byte)((topLeft.blue + topRight.blue) / 2));
        }

        /// <summary>
        /// Builds a Canny profile for the given kernel size from how much the image centre differs
        /// in colour from its top corners. A colorDistance below zero means the colours are not
        /// measured yet. The first call fills colorDistance and backgroundGray through the ref
        /// parameters, so later passes of the same Scan reuse them instead of sampling again.
        /// </summary>
        private static CannyEdgeProfile GetBestCannyConfStep(PixelMap pixelMap, int kernelSize, ref int colorDistance, ref byte backgroundGray)
        {
            if (colorDistance < 0)
            {
                Pixel center = GetCenterColor(pixelMap);
                Pixel background = GetTopCornersColor(pixelMap);
                backgroundGray = background.Gray;
                // Manhattan distance in RGB, ranging from 0 to 765; e.g. a centre of (250, 250,
                // 250) against corners of (40, 40, 40) gives 630.
                colorDistance = Math.Abs(center.red - background.red)
                    + Math.Abs(center.green - background.green)
                    + Math.Abs(center.blue - background.blue);
            }

            // Kernels above 5 (the first progressive pass uses 7) get sigma 3.8, a minimum
            // threshold of 0, and a maximum threshold taken from the first matching branch below.
            if (kernelSize > 5)
            {
                CannyEdgeProfile largeKernelConf = new CannyEdgeProfile
                {
                    GaussianKernelSigma = 3.8f,
                    KernelSize = kernelSize,
                    MinHysteresisThresh = 0,
                };

                // Branches are checked from the top down, so their order matters. For example,
                // distance 630 with background gray 40 fails the first two tests (40 is not above
                // 40) and lands on 80.
                if (colorDistance > 450 && backgroundGray > 198)
                {
                    largeKernelConf.MaxHysteresisThresh = 100;
                }
                else if (colorDistance > 400 && backgroundGray > 40)
                {
                    largeKernelConf.MaxHysteresisThresh = 90;
                }
                else if (colorDistance > 400)
                {
                    largeKernelConf.MaxHysteresisThresh = 80;
                }
                else if (colorDistance > 300)
                {
                    largeKernelConf.MaxHysteresisThresh = 70;
                }
                else if (colorDistance > 200)
                {
                    largeKernelConf.MaxHysteresisThresh = 32;
                }
                else if (colorDistance > 115)
                {
                    largeKernelConf.MaxHysteresisThresh = 18;
                }
                else if (colorDistance > 101)
                {
                    largeKernelConf.MaxHysteresisThresh = 15;
                }
                else if (colorDistance > 50 || backgroundGray < 128)
                {
                    largeKernelConf.MaxHysteresisThresh = 9;
                }
                else
                {
                    largeKernelConf.MaxHysteresisThresh = 4;
                }

                return largeKernelConf;
            }

            // Kernels of 4 or 5 get sigma 1.3 and a minimum of 2, with the maximum chosen from the
            // colour distance alone.
            if (kernelSize > 3)
            {
                CannyEdgeProfile mediumKernelConf = new CannyEdgeProfile
                {
                    GaussianKernelSigma = 1.3f,
                    KernelSize = kernelSize,
                    MinHysteresisThresh = 2,
                };

                if (colorDistance > 400)
                {
                    mediumKernelConf.MaxHysteresisThresh = 68;
                }
                else if (colorDistance > 300)
                {
                    mediumKernelConf.MaxHysteresisThresh = 50;
                }
                else if (colorDistance > 200)
                {
                    mediumKernelConf.MaxHysteresisThresh = 30;
                }
                else if (colorDistance > 115)
                {
                    mediumKernelConf.MaxHysteresisThresh = 18;
                }
                else if (colorDistance > 101)
                {
                    mediumKernelConf.MaxHysteresisThresh = 15;
                }
                else if (colorDistance > 25)
                {
                    mediumKernelConf.MaxHysteresisThresh = 9;
                }
                else
                {
                    mediumKernelConf.MaxHysteresisThresh = 4;
                }

                return mediumKernelConf;
            }

            // Kernels of 3 or smaller get sigma 2.4 and a minimum of 0. The maximum is picked from
            // the background gray, and colour distance only splits the brightest case; e.g. gray
            // 140 gives 4 and gray 110 gives 100.
            CannyEdgeProfile smallKernelConf = new CannyEdgeProfile
            {
                GaussianKernelSigma = 2.4f,
                KernelSize = kernelSize,
                MinHysteresisThresh = 0,
            };

            if (backgroundGray > 153)
            {
                if (colorDistance < 100)
                {
                    smallKernelConf.MaxHysteresisThresh = 50;
                }
                else
                {
                    smallKernelConf.MaxHysteresisThresh = 40;
                }
            }
            else if (backgroundGray > 130)
            {
                smallKernelConf.MaxHysteresisThresh = 4;
            }
            else if (backgroundGray > 100)
            {
                smallKernelConf.MaxHysteresisThresh = 100;
            }
            else
            {
                smallKernelConf.MaxHysteresisThresh = 50;
            }

            return smallKernelConf;
        }

        /// <summary>
        /// Reads one point per line in the form x;y. Blank lines, lines without exactly one
        /// semicolon, and lines whose parts do not parse as doubles in the current culture are
        /// skipped, so one bad line does not fail the file. For example, 12.5;40 gives (12.5, 40).
        /// </summary>
        public static List<Point> ParsePointsFile(string path)
        {
            string[] lines = File.ReadAllLines(path);

            List<Point> points = new List<Point>();
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                {
                    continue;
                }

                string[] coordinates = lines[i].Split(';');
                if (coordinates.Length != 2)
                {
                    continue;
                }

                if (double.TryParse(coordinates[0], out double pointX)
                    && double.TryParse(coordinates[1], out double pointY))
                {
                    points.Add(new Point(pointX, pointY));
                }
            }

            return points;
        }

        /// <summary>
        /// Runs an exhaustive sweep for tuning. It tries kernel sizes 3, 5 and 7, sigma from 1.2 to
        /// 4 in float steps of 0.2, and every even pair with 0 &lt;= min &lt; max &lt;= 90 (1035
        /// pairs), each through a one-shot Scan. match is called for each profile whose document is
        /// found. When exactly four reference points are given, each of the document's four corners
        /// must also lie within tolerance of some reference point.
        /// </summary>
        public void Analyze(PixelMap pixelMap, Match match, Point[] points = null, double tolerance = 20)
        {
            if (pixelMap == null)
            {
                throw new ArgumentNullException(nameof(pixelMap));
            }

            if (match == null)
            {
                throw new ArgumentNullException(nameof(match));
            }

            for (int kernelSize = 3; kernelSize <= 7; kernelSize += 2)
            {
                // Sigma accumulates in float, so rounding decides whether a value near 4 is the
                // last step.
                for (float kernelSigma = 1.2f; kernelSigma <= 4; kernelSigma += .2f)
                {
                    for (int min = 0; min < 90; min += 2)
                    {
                        for (int max = min + 2; max <= 90; max += 2)
                        {
                            CannyEdgeProfile cannyConf = new CannyEdgeProfile
                            {
                                GaussianKernelSigma = kernelSigma,
                                KernelSize = kernelSize,
                                MinHysteresisThresh = min,
                                MaxHysteresisThresh = max,
                            };
                            cannyConf.InvalidateComputedValues(true);

                            DocumentAnalyze analyze2 = new DocumentAnalyze();
                            // Cleared before every trial so the smoothing history cannot blend in
                            // documents found with other profiles.
                            ResetDocumentEdgeSmoothingCache();
                            try
                            {
                                // Passing the profile makes Scan run a single pass. A profile that
                                // throws is skipped rather than ending the sweep.
                                analyze2.Document = Scan(pixelMap, cannyConf, false);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            analyze2.GaussianKernelSigma = cannyConf.GaussianKernelSigma;
                            analyze2.KernelSize = cannyConf.KernelSize;

                            analyze2.MinHysteresisThreshold = cannyConf.MinHysteresisThresh;
                            analyze2.MaxHysteresisThreshold = cannyConf.MaxHysteresisThresh;

                            if (analyze2.Document.Found)
                            {
                                // Reference points that are null or not exactly four accept every
                                // found document.
                                if (points == null
                                    || points.Length != 4
                                    || (
                                        Point.IsWithinTolerance(points, analyze2.Document.TopLeftCorner, tolerance)
                                        && Point.IsWithinTolerance(points, analyze2.Document.TopRightCorner, tolerance)
                                        && Point.IsWithinTolerance(points, analyze2.Document.BottomLeftCorner, tolerance)
                                        && Point.IsWithinTolerance(points, analyze2.Document.BottomRightCorner, tolerance)
                                    ))
                                {
                                    match(analyze2, cannyConf);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the profile rotation to the first entry and empties the smoothing history.
        /// </summary>
        public void Reset()
        {
            bestCannyConf = 0;
            ResetDocumentEdgeSmoothingCache();
        }

        /// <summary>
        /// Works on a three-corner shape and writes four points into result. It first groups
        /// shape[1] and shape[2] by whether their X lies within MinimumDocumentWidth of shape[0].
        /// If one group holds a single point, the new corner takes that point's X and the Y of the
        /// farther point in the other group. Only when all three X values are close does it repeat
        /// this on Y with MinimumDocumentHeight; if those are close too, it returns false and
        /// leaves result unchanged.
        /// </summary>
        internal bool TryRepairQuadrilateral(List<Point> shape, List<Point> result)
        {
            List<Point> pointA = new List<Point>()
            {
                shape[0],
            };

            List<Point> pointB = new List<Point>();
            if (Math.Abs(shape[1].X - pointA[0].X) < MinimumDocumentWidth)
            {
                pointA.Add(shape[1]);
            }
            else
            {
                pointB.Add(shape[1]);
            }

            if (Math.Abs(shape[2].X - pointA[0].X) < MinimumDocumentWidth)
            {
                pointA.Add(shape[2]);
            }
            else
            {
                pointB.Add(shape[2]);
            }

            // Example with width 203: for (100,100), (500,110) and (480,600), both other points go
            // to pointB. The 600 point is farther in Y, so (100,600) is added, and result becomes
            // (100,100), (100,600), (500,110), (480,600).
            if (pointA.Count == 1)
            {
                pointA.Add(new Point(pointA[0].X, Math.Abs(pointA[0].Y - pointB[0].Y) > Math.Abs(pointA[0].Y - pointB[1].Y)
                    ? pointB[0].Y
                    : pointB[1].Y));

                result.Clear();
                result.AddRange(pointA);
                result.AddRange(pointB);

                return true;
            }
            else if (pointB.Count == 1)
            {
                // Here shape[0] has a close partner, so the lone far point gets the new corner at
                // the Y of the farther of the pair. The lone side is listed first in result.
                pointB.Add(new Point(pointB[0].X, Math.Abs(pointB[0].Y - pointA[0].Y) > Math.Abs(pointB[0].Y - pointA[1].Y)
                    ? pointA[0].Y
                    : pointA[1].Y));

                result.Clear();
                result.AddRange(pointB);
                result.AddRange(pointA);

                return true;
            }

            // Reached only when both other points are within MinimumDocumentWidth of shape[0] in
            // X; the same grouping is then repeated on Y.
            pointA = new List<Point>()
            {
                shape[0],
            };

            pointB = new List<Point>();
            if (Math.Abs(shape[1].Y - pointA[0].Y) < MinimumDocumentHeight)
            {
                pointA.Add(shape[1]);
            }
            else
            {
                pointB.Add(shape[1]);
            }

            if (Math.Abs(shape[2].Y - pointA[0].Y) < MinimumDocumentHeight)
            {
                pointA.Add(shape[2]);
            }
            else
            {
                pointB.Add(shape[2]);
            }

            if (pointA.Count == 1)
            {
                pointA.Add(new Point(Math.Abs(pointA[0].X - pointB[0].X) > Math.Abs(pointA[0].X - pointB[1].X) ? pointB[0].X : pointB[1].X, pointA[0].Y));

                result.Clear();
                result.AddRange(pointA);
                result.AddRange(pointB);

                return true;
            }
            else if (pointB.Count == 1)
            {
                pointB.Add(new Point(Math.Abs(pointB[0].X - pointA[0].X) > Math.Abs(pointB[0].X - pointA[1].X) ? pointA[0].X : pointA[1].X, pointB[0].Y));

                result.Clear();
                result.AddRange(pointB);
                result.AddRange(pointA);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Makes up to MaxConfigurationTest passes, with no pass limit when forceFullTest is set
        /// and a single pass with a forced profile. Each pass applies Canny edges and blob
        /// detection to the pipeline, then fits a quadrilateral to the hull of each large enough
        /// blob. The first quadrilateral that passes the shape, margin and side-length checks
        /// becomes the Document, possibly replaced by the smoothed history. If none passes, the
        /// result is a bounding rectangle around hull points collected inside the margins, else the
        /// smoothed history, else a Document built with null points.
        /// </summary>
        public Document Scan(PixelMap pixelMap, CannyEdgeProfile forcedCannyEdgeProfile = null, bool forceFullTest = false)
        {
            int testNumber = 0;

            List<Point> outOfBandPoints = new List<Point>();
            List<Point> noblePoints;

            // Starting profile index, kept so the non-progressive rotation can stop after a full
            // cycle.
            int k = this.bestCannyConf;

            // Passed as colorDistance: -1 means the centre and corner colours are not measured
            // yet. mostFrequentColour receives the background gray.
            int increase = -1;
            byte mostFrequentColour = 0;

            DetectionPipeline pipeline = new DetectionPipeline(pixelMap);
            CannyEdgeProfile currentCannyConf = forcedCannyEdgeProfile;

            for (; ; )
            {
                testNumber++;

                // With the defaults this allows three passes, which matches both the three static
                // profiles and the 7, 5, 3 progressive kernels.
                if (forceFullTest == false && testNumber > MaxConfigurationTest)
                {
                    break;
                }

                if (this.Precision < 1)
                {
                    // Added at the start of every pass, including passes that follow a
                    // pipeline.Reset.
                    pipeline.ApplyFilter(new ScalePipelineStep(Precision));
                }

                if (forcedCannyEdgeProfile == null)
                {
                    if (UseProgressiveAlgorithm == true)
                    {
                        // The first pass uses kernel 7. Later passes receive the previous profile,
                        // whose KernelSize was lowered by 2 at the end of the failed pass. Colours
                        // are sampled from the unscaled pixelMap.
                        currentCannyConf = GetBestCannyConfStep(pixelMap, (currentCannyConf == null ? 7 : currentCannyConf.KernelSize), ref increase, ref mostFrequentColour);
                    }
                    else
                    {
                        // Non-progressive mode takes the profile at the remembered index.
                        currentCannyConf = DocumentScannerManager.cannyEdgeProfile[this.bestCannyConf];
                    }
                }

                CannyEdgeStep cannyEdgeStep = new CannyEdgeStep
                {
                    Profile = currentCannyConf
                };
                pipeline.ApplyFilter(cannyEdgeStep);
                pipeline.ApplyRangeFusion();

                // Blobs must be at least the minimum document size and fit inside the margins;
                // e.g. a 750-wide map with 10-pixel side margins allows blobs up to 730 wide.
                BlobDetector blobCounter = new BlobDetector
                {
                    MinWidth = this.MinimumDocumentWidth,
                    MinHeight = this.MinimumDocumentHeight,
                    MaxHeight = pixelMap.Height - (this.DetectionMarginTop + this.DetectionMarginBottom),
                    MaxWidth = pixelMap.Width - (this.DetectionMarginLeft + this.DetectionMarginRight)
                };

                pipeline.ApplyFilter(blobCounter);
                pipeline.ApplyRangeFusion();
                // Only the first BlobDetectionLimit blobs, in the order the detector gives them,
                // are tried.
                foreach (DetectedBlob blobInfo2 in blobCounter.Blobs.Take(BlobDetectionLimit))
                {
                    // Compares the bounding-box area, with truncated sides, against
                    // MinimumDocumentWidth * MinimumDocumentHeight.
                    if ((int)blobInfo2.Rectangle.Width * (int)blobInfo2.Rectangle.Height >= ComputeMinimumDocumentArea())
                    {
                        List<Point> points = blobCounter.GetPoints(blobInfo2);

                        // Normally runs once. It repeats only when TryRepairQuadrilateral has
                        // replaced points with four repaired corners, so the hull is rebuilt from
                        // those corners.
                        while (points.Count >= 4)
                        {
                            List<Point> outlines = ConvexHull.GetOutlines(points);

                            foreach (Point xx in outlines)
                            {
                                // Keeps hull points that lie inside the margin frame, from blobs
                                // over 300 wide and at least 85 high, for the fallback rectangle
                                // built if every pass fails.
                                if (xx.X >= DetectionMarginLeft && xx.Y >= DetectionMarginTop && xx.X <= pixelMap.Width - DetectionMarginRight && xx.Y <= (pixelMap.Height - DetectionMarginBottom))
                                {
                                    if (blobInfo2.Rectangle.Width > 300 && blobInfo2.Rectangle.Height >= 85)
                                    {
                                        outOfBandPoints.Add(xx);
                                    }
                                }
                            }

                            if (outlines.Count < 4)
                            {
                                break;
                            }

                            // Reduces the hull to its corners; fewer than four corners ends the
                            // work on this blob.
                            noblePoints = quadrilateralSimplification.Simplify(outlines);
                            if (noblePoints.Count < 4)
                            {
                                break;
                            }

                            // Compares the fitted corners against the blob's points. A shape that
                            // fails this check can still be repaired below when it has three
                            // corners.
                            if (QuadrilateralValidator.IsPolygonNice(points, noblePoints))
                            {
                                // Corners inside the border margins are dropped. Any drop rejects
                                // this candidate unless exactly three corners remain and the
                                // repair succeeds.
                                int removedCount = noblePoints.RemoveAll(p => p.X < DetectionMarginLeft
                                                                || p.Y < DetectionMarginTop
                                                                || p.X > pixelMap.Width - DetectionMarginRight
                                                                || p.Y > (pixelMap.Height - DetectionMarginBottom));

                                if (removedCount > 0)
                                {
                                    // Repair needs more than four blob points,
                                    // ExperimentalAutoRepairQuadrilateral turned on, and three
                                    // remaining corners. On success, points holds the four new
                                    // corners and the while loop runs again.
                                    if (points.Count > 4 && noblePoints.Count == 3 && ExperimentalAutoRepairQuadrilateral && TryRepairQuadrilateral(noblePoints, points))
                                    {
                                        continue;
                                    }

                                    break;
                                }

                                // Rejects shapes with a side shorter than
                                // MinimumLengthOfOneDocumentSide, which is 90 by default.
                                double edge = PerimeterCalculator.MinimumEdge(noblePoints);
                                if (MinimumLengthOfOneDocumentSide > 0 && edge < MinimumLengthOfOneDocumentSide)
                                {
                                    break;
                                }

                                // A detection resets the failure streak, so GetSmoothedDocument
                                // keeps the history.
                                incorrectDetectionCount = 0;

                                Document document = new Document(pipeline, this.Precision, noblePoints);

                                // The history is kept only when the smoothing level exceeds 1. It
                                // is cleared when the image size changes or the top-left corner
                                // jumps more than a quarter of the map's width or height (187
                                // pixels on a 750-wide map), so a moved page starts a fresh
                                // average.
                                if (DocumentEdgeSmoothingLevel > 1)
                                {
                                    if (documents.Count > 0)
                                    {
                                        if (documents[0].OriginalImageWidth != document.OriginalImageWidth || documents[0].OriginalImageHeight != document.OriginalImageHeight)
                                        {
                                            // invalid cache
                                            ResetDocumentEdgeSmoothingCache();
                                        }
                                        else if (Math.Abs(document.TopLeftCorner.X - documents[0].TopLeftCorner.X) > pixelMap.Width / 4)
                                        {
                                            // invalid cache
                                            ResetDocumentEdgeSmoothingCache();
                                        }
                                        else if (Math.Abs(document.TopLeftCorner.Y - documents[0].TopLeftCorner.Y) > pixelMap.Height / 4)
                                        {
                                            // invalid cache
                                            ResetDocumentEdgeSmoothingCache();
                                        }
                                    }

                                    // Keeps at most DocumentEdgeSmoothingLevel entries by dropping
                                    // the oldest first.
                                    if (documents.Count >= DocumentEdgeSmoothingLevel)
                                    {
                                        documents.RemoveAt(0);
                                    }

                                    documents.Add(document);
                                }

                                // With two or more cached documents, the averaged corners are
                                // returned instead of this detection.
                                return GetSmoothedDocument(pipeline) ?? document;
                            }
                            else
                            {
                                if (points.Count > 4 && noblePoints.Count == 3 && ExperimentalAutoRepairQuadrilateral && TryRepairQuadrilateral(noblePoints, points))
                                {
                                    continue;
                                }

                                break;
                            }
                        }
                    }
                }

                if (forcedCannyEdgeProfile != null)
                {
                    // one shot configuration, no test
                    break;
                }

                if (UseProgressiveAlgorithm)
                {
                    // Kernel 3 was the last progressive step.
                    if (currentCannyConf.KernelSize <= 3)
                    {
                        break;
                    }

                    // None of the profiles GetBestCannyConfStep builds has a minimum of 4, so
                    // every failed progressive pass lowers the kernel: 7, then 5, then 3.
                    if (currentCannyConf.MinHysteresisThresh != 4)
                    {
                        currentCannyConf.KernelSize -= 2;
                    }

                    pipeline.Reset();
                }
                else
                {
                    // change to next canny config.
                    bestCannyConf++;

                    // Wraps around to the first profile when the index passes the end of the list.
                    if (bestCannyConf >= DocumentScannerManager.cannyEdgeProfile.Count)
                    {
                        bestCannyConf = 0;
                    }

                    // Coming back to the starting index k means every profile was tried; with the
                    // default MaxConfigurationTest of 3, the pass limit is also reached by then.
                    if (bestCannyConf == k)
                    {
                        break;
                    }

                    // reset created filters
                    pipeline.Reset();
                }
            }

            // Every exit from the loop arrives here without a document, so this counts one more
            // failed scan.
            ++this.incorrectDetectionCount;
            {
                // Fallback: the bounding rectangle of the collected in-margin hull points,
                // returned only if it reaches the minimum document area.
                List<Point> marginPoints = GetMarginPoints(outOfBandPoints, false, ref pixelMap);
                if (marginPoints.Count > 0)
                {
                    return new Document(pipeline, this.Precision, marginPoints);
                }
                else
                {
                    // Otherwise the averaged history stands in, and as a last resort a Document is
                    // built with null points.
                    return GetSmoothedDocument(pipeline) ?? new Document(pipeline, this.Precision, null);
                }
            }
        }

        /// <summary>
        /// Returns the bounding box of the given points as four corners, ordered (left, bottom),
        /// (left, top), (right, top), (right, bottom). With smoothed set, the box grows by the
        /// margins and is clamped to the map. Fewer than two points, or an area below the minimum,
        /// gives an empty list. For example, points spanning X 20 to 420 and Y 30 to 330 give 400 *
        /// 300 = 120000, above the default 41209.
        /// </summary>
        private List<Point> GetMarginPoints(List<Point> rectanglePointPosition, bool smoothed, ref PixelMap original)
        {
            if (rectanglePointPosition.Count < 2)
            {
                return new List<Point>();
            }

            double left = rectanglePointPosition.Min(p => p.X);
            double right = rectanglePointPosition.Max(p => p.X);
            double top = rectanglePointPosition.Min(p => p.Y);
            double bottom = rectanglePointPosition.Max(p => p.Y);

            if (smoothed)
            {
                left -= DetectionMarginLeft;
                if (left < 0)
                {
                    left = 0;
                }

                right += DetectionMarginRight;
                if (right > original.Width)
                {
                    right = original.Width - 1;
                }

                top -= DetectionMarginTop;
                if (top < 0)
                {
                    top = 0;
                }

                bottom += DetectionMarginBottom;
                if (bottom > original.Height)
                {
                    bottom = original.Height - 1;
                }
            }

            double width = right - left;
            double height = bottom - top;
            if ((int)width * (int)height < ComputeMinimumDocumentArea())
            {
                return new List<Point>();
            }

            return new List<Point>() { new Point(left, bottom), new Point(left, top), new Point(right, top), new Point(right, bottom) };
        }

        /// <summary>
        /// Empties the history that GetSmoothedDocument averages. Reset and Analyze call it, and
        /// Scan calls it when the cached documents no longer match the current image.
        /// </summary>
        public void ResetDocumentEdgeSmoothingCache()
        {
            documents.Clear();
        }

        /// <summary>
        /// Recent detections, oldest first, used for corner averaging.
        /// </summary>
        private readonly List<Document> documents = new List<Document>();

        /// <summary>
        /// Returns null when three or more scans in a row failed (clearing the history first) or
        /// when fewer than two documents are cached. Otherwise it returns a Document whose four
        /// corners are the means of the cached corners.
        /// </summary>
        private Document GetSmoothedDocument(DetectionPipeline pipeline)
        {
            if (incorrectDetectionCount > 2)
            {
                ResetDocumentEdgeSmoothingCache();
                return null;
            }

            if (documents.Count <= 1)
            {
                return null;
            }

            List<Point> coord = new List<Point>();

            coord.Add(GetSmoothedPoint(0));
            coord.Add(GetSmoothedPoint(1));
            coord.Add(GetSmoothedPoint(2));
            coord.Add(GetSmoothedPoint(3));

            return new Document(pipeline, Precision, coord);
        }

        /// <summary>
        /// Computes the arithmetic mean of one corner index over the history; e.g. cached X values
        /// of 100 and 110 at that index give 105.
        /// </summary>
        private Point GetSmoothedPoint(int index)
        {
            return new Point(
                documents.Sum(d => d.GetPointByIndice(index).X) / documents.Count,
                documents.Sum(d => d.GetPointByIndice(index).Y) / documents.Count
            );
        }
    }
}
