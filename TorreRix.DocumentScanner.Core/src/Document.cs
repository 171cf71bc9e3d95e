using System;
using System.Collections.Generic;
using System.Linq;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// A corner of a detected document, in whole pixels of the original picture.
    /// </summary>
    public sealed class DocumentCorner
    {
        public enum DocumentCornerKind
        {
            BottomLeft,
            TopLeft,
            TopRight,
            BottomRight
        }

        public DocumentCorner(int x, int y, DocumentCornerKind kind)
        {
            X = x;
            Y = y;
            Kind = kind;
        }

        public int X { get; }

        public int Y { get; }

        public DocumentCornerKind Kind { get; }

        public static implicit operator Point(DocumentCorner corner)
        {
            return new Point(corner.X, corner.Y);
        }
    }

    /// <summary>
    /// The result of one scan: the picture's size and, when a document was found, its four
    /// corners. Corner indexes follow DocumentCornerKind: bottom-left, top-left, top-right,
    /// bottom-right.
    /// </summary>
    public sealed class Document
    {
        private readonly DocumentCorner[] corners;
        private readonly PixelMap original;

        /// <summary>
        /// Points found on the pipeline's working picture, which the precision scaled; they are
        /// scaled back to the original picture.
        /// </summary>
        public Document(DetectionPipeline pipeline, double precision, List<Point> points)
            : this(pipeline.Original, points == null ? null : points.Select(p => new Point(p.X / precision, p.Y / precision)).ToList())
        {
        }

        public Document(PixelMap original, List<Point> points)
        {
            this.original = original;
            OriginalImageWidth = original.Width;
            OriginalImageHeight = original.Height;
            if (points != null && points.Count == 4)
            {
                corners = SortCorners(points);
            }
        }

        public bool Found
        {
            get { return corners != null; }
        }

        public int OriginalImageWidth { get; }

        public int OriginalImageHeight { get; }

        public DocumentCorner BottomLeftCorner
        {
            get { return GetDocumentCorner(DocumentCorner.DocumentCornerKind.BottomLeft); }
        }

        public DocumentCorner TopLeftCorner
        {
            get { return GetDocumentCorner(DocumentCorner.DocumentCornerKind.TopLeft); }
        }

        public DocumentCorner TopRightCorner
        {
            get { return GetDocumentCorner(DocumentCorner.DocumentCornerKind.TopRight); }
        }

        public DocumentCorner BottomRightCorner
        {
            get { return GetDocumentCorner(DocumentCorner.DocumentCornerKind.BottomRight); }
        }

        /// <summary>
        /// Null when no document was found.
        /// </summary>
        public DocumentCorner GetDocumentCorner(DocumentCorner.DocumentCornerKind kind)
        {
            return corners == null ? null : corners[(int)kind];
        }

        public Point GetPointByIndice(int index)
        {
            return corners[index];
        }

        /// <summary>
        /// The corner closest to the given picture point.
        /// </summary>
        public DocumentCorner FindNearestDocumentEdge(int x, int y)
        {
            if (corners == null)
            {
                return null;
            }
            var target = new Point(x, y);
            return corners.OrderBy(c => ((Point)c).DistanceTo(target)).First();
        }

        /// <summary>
        /// Moves one corner, as when the user drags it.
        /// </summary>
        public void UpdateDocumentEdge(DocumentCorner.DocumentCornerKind kind, Point point)
        {
            if (corners != null)
            {
                corners[(int)kind] = Corner(point, kind);
            }
        }

        /// <summary>
        /// The document cut out of the picture and straightened to a rectangle. The picture may
        /// be larger than the one the corners were found on: the corners are scaled to it.
        /// </summary>
        public PixelMap RenderDocumentFromPixelMap(PixelMap picture)
        {
            if (corners == null)
            {
                return null;
            }
            double sx = (double)picture.Width / OriginalImageWidth;
            double sy = (double)picture.Height / OriginalImageHeight;
            Func<DocumentCorner, Point> scale = c => new Point(c.X * sx, c.Y * sy);
            return Warp(picture, scale(TopLeftCorner), scale(TopRightCorner), scale(BottomRightCorner), scale(BottomLeftCorner));
        }

        /// <summary>
        /// The zone (bottom-left, top-left, top-right, bottom-right) of the picture the document
        /// was found on, straightened to a rectangle.
        /// </summary>
        public PixelMap RenderDocumentZone(List<Point> zone)
        {
            return Warp(original, zone[1], zone[2], zone[3], zone[0]);
        }

        /// <summary>
        /// Maps the output rectangle onto the quadrilateral (projective mapping of the unit square)
        /// and takes the nearest source pixel, clamped to the picture.
        /// </summary>
        private static PixelMap Warp(PixelMap source, Point tl, Point tr, Point br, Point bl)
        {
            int w = (int)Math.Round(Math.Max(tl.DistanceTo(tr), bl.DistanceTo(br)));
            int h = (int)Math.Round(Math.Max(tl.DistanceTo(bl), tr.DistanceTo(br)));
            if (w <= 0 || h <= 0)
            {
                return new PixelMap(0, 0);
            }
            double sumX = tl.X - tr.X + br.X - bl.X, sumY = tl.Y - tr.Y + br.Y - bl.Y;
            double g = 0, k = 0;
            if (sumX != 0 || sumY != 0)
            {
                double dx1 = tr.X - br.X, dx2 = bl.X - br.X, dy1 = tr.Y - br.Y, dy2 = bl.Y - br.Y;
                double den = (dx1 * dy2) - (dx2 * dy1);
                g = ((sumX * dy2) - (dx2 * sumY)) / den;
                k = ((dx1 * sumY) - (sumX * dy1)) / den;
            }
            double a = tr.X - tl.X + (g * tr.X), b = bl.X - tl.X + (k * bl.X);
            double d = tr.Y - tl.Y + (g * tr.Y), e = bl.Y - tl.Y + (k * bl.Y);
            var result = new PixelMap(w, h);
            for (int y = 0; y < h; y++)
            {
                double v = (y + 0.5) / h;
                for (int x = 0; x < w; x++)
                {
                    double u = (x + 0.5) / w;
                    double q = (g * u) + (k * v) + 1;
                    int srcX = Math.Min(source.Width - 1, Math.Max(0, (int)(((a * u) + (b * v) + tl.X) / q)));
                    int srcY = Math.Min(source.Height - 1, Math.Max(0, (int)(((d * u) + (e * v) + tl.Y) / q)));
                    result.Pixels[x + (y * w)] = source.Pixels[srcX + (srcY * source.Width)];
                }
            }
            return result;
        }

        private static DocumentCorner Corner(Point point, DocumentCorner.DocumentCornerKind kind)
        {
            return new DocumentCorner((int)Math.Round(point.X), (int)Math.Round(point.Y), kind);
        }

        /// <summary>
        /// Top-left has the smallest x + y and bottom-right the largest; of the other two,
        /// top-right has the smaller y - x.
        /// </summary>
        private static DocumentCorner[] SortCorners(List<Point> points)
        {
            var result = new DocumentCorner[4];
            var rest = new List<Point>(points);
            var topLeft = rest.OrderBy(p => p.X + p.Y).First();
            rest.Remove(topLeft);
            var bottomRight = rest.OrderBy(p => p.X + p.Y).Last();
            rest.Remove(bottomRight);
            var topRight = rest.OrderBy(p => p.Y - p.X).First();
            rest.Remove(topRight);
            var bottomLeft = rest[0];
            result[(int)DocumentCorner.DocumentCornerKind.TopLeft] = Corner(topLeft, DocumentCorner.DocumentCornerKind.TopLeft);
            result[(int)DocumentCorner.DocumentCornerKind.TopRight] = Corner(topRight, DocumentCorner.DocumentCornerKind.TopRight);
            result[(int)DocumentCorner.DocumentCornerKind.BottomRight] = Corner(bottomRight, DocumentCorner.DocumentCornerKind.BottomRight);
            result[(int)DocumentCorner.DocumentCornerKind.BottomLeft] = Corner(bottomLeft, DocumentCorner.DocumentCornerKind.BottomLeft);
            return result;
        }
    }

    /// <summary>
    /// One profile tried by DocumentScannerManager.Analyze and the document it found.
    /// </summary>
    public sealed class DocumentAnalyze
    {
        public Document Document { get; set; }

        public float GaussianKernelSigma { get; set; }

        public int KernelSize { get; set; }

        public int MinHysteresisThreshold { get; set; }

        public int MaxHysteresisThreshold { get; set; }
    }
}
