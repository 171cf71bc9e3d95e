using System.Collections.Generic;
using System.Drawing;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// A group of connected edge pixels and its bounding box.
    /// </summary>
    public sealed class DetectedBlob
    {
        internal DetectedBlob(Rectangle rectangle, List<Point> points)
        {
            Rectangle = rectangle;
            Points = points;
        }

        public Rectangle Rectangle { get; }

        internal List<Point> Points { get; }
    }

    /// <summary>
    /// Finds the groups of edge pixels connected to each other (8 neighbours) whose bounding box
    /// is between the minimum and maximum sizes. Blobs lists them largest box first; the picture
    /// is left unchanged.
    /// </summary>
    public sealed class BlobDetector : IPipelineStep
    {
        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public int MaxWidth { get; set; } = int.MaxValue;

        public int MaxHeight { get; set; } = int.MaxValue;

        public List<DetectedBlob> Blobs { get; } = new List<DetectedBlob>();

        public List<Point> GetPoints(DetectedBlob blob)
        {
            return new List<Point>(blob.Points);
        }

        PixelMap IPipelineStep.Apply(PixelMap image)
        {
            Blobs.Clear();
            int w = image.Width;
            int h = image.Height;
            var seen = new bool[w * h];
            var stack = new Stack<int>();
            for (int start = 0; start < seen.Length; start++)
            {
                if (seen[start] || !DetectionPipeline.IsEdge(image, start % w, start / w))
                {
                    continue;
                }
                var points = new List<Point>();
                int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
                seen[start] = true;
                stack.Push(start);
                while (stack.Count > 0)
                {
                    int p = stack.Pop();
                    int px = p % w;
                    int py = p / w;
                    points.Add(new Point(px, py));
                    if (px < left) left = px;
                    if (px > right) right = px;
                    if (py < top) top = py;
                    if (py > bottom) bottom = py;
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            int nx = px + dx;
                            int ny = py + dy;
                            if (nx < 0 || ny < 0 || nx >= w || ny >= h)
                            {
                                continue;
                            }
                            int n = nx + (ny * w);
                            if (!seen[n] && DetectionPipeline.IsEdge(image, nx, ny))
                            {
                                seen[n] = true;
                                stack.Push(n);
                            }
                        }
                    }
                }
                int width = right - left + 1;
                int height = bottom - top + 1;
                if (width >= MinWidth && height >= MinHeight && width <= MaxWidth && height <= MaxHeight)
                {
                    Blobs.Add(new DetectedBlob(new Rectangle(left, top, width, height), points));
                }
            }
            Blobs.Sort((a, b) => (b.Rectangle.Width * b.Rectangle.Height).CompareTo(a.Rectangle.Width * a.Rectangle.Height));
            return image;
        }
    }
}
