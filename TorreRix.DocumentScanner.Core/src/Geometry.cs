using System;
using System.Collections.Generic;
using System.Linq;

namespace TorreRix.DocumentScanner.Core
{
    public static class ConvexHull
    {
        /// <summary>
        /// The convex hull of the points (monotone chain), clockwise in image coordinates (y
        /// down), without repeated or collinear points.
        /// </summary>
        public static List<Point> GetOutlines(List<Point> points)
        {
            var sorted = points.Distinct().OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
            if (sorted.Count < 3)
            {
                return sorted;
            }
            var hull = new List<Point>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (var p in sorted)
                {
                    while (hull.Count >= start + 2 && Geometry.Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                    {
                        hull.RemoveAt(hull.Count - 1);
                    }
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                sorted.Reverse();
            }
            return hull;
        }
    }

    /// <summary>
    /// Reduces a convex outline to its corners.
    /// </summary>
    public sealed class QuadrilateralSorter
    {
        private readonly float maxCornerAngle;

        /// <param name="maxCornerAngle">Widest interior angle, in degrees, that still counts as a
        /// document corner.</param>
        public QuadrilateralSorter(float maxCornerAngle)
        {
            this.maxCornerAngle = maxCornerAngle;
        }

        /// <summary>
        /// Removes, one at a time, the outline point whose removal loses the least area, until four
        /// remain; of those, the ones whose angle is wider than the maximum are dropped, so fewer
        /// than four are returned when the outline is no quadrilateral.
        /// </summary>
        public List<Point> Simplify(List<Point> outline)
        {
            var points = new List<Point>(outline);
            while (points.Count > 4)
            {
                int best = 0;
                double bestArea = double.MaxValue;
                for (int i = 0; i < points.Count; i++)
                {
                    double area = Math.Abs(Geometry.Cross(points[(i + points.Count - 1) % points.Count], points[i], points[(i + 1) % points.Count]));
                    if (area < bestArea)
                    {
                        bestArea = area;
                        best = i;
                    }
                }
                points.RemoveAt(best);
            }
            var corners = new List<Point>();
            for (int i = 0; i < points.Count; i++)
            {
                if (Geometry.Angle(points[(i + points.Count - 1) % points.Count], points[i], points[(i + 1) % points.Count]) <= maxCornerAngle)
                {
                    corners.Add(points[i]);
                }
            }
            return corners;
        }
    }

    public static class QuadrilateralValidator
    {
        /// <summary>
        /// True when the quadrilateral is convex and at least 90% of the blob's points lie on its
        /// sides (within 4% of its shorter diagonal, at least 3 pixels): the blob is the outline
        /// of that shape, not a filled or ragged patch.
        /// </summary>
        public static bool IsPolygonNice(List<Point> points, List<Point> quadrilateral)
        {
            if (quadrilateral.Count != 4 || points.Count == 0)
            {
                return false;
            }
            int sign = 0;
            for (int i = 0; i < 4; i++)
            {
                double cross = Geometry.Cross(quadrilateral[i], quadrilateral[(i + 1) % 4], quadrilateral[(i + 2) % 4]);
                int s = Math.Sign(cross);
                if (s == 0 || (sign != 0 && s != sign))
                {
                    return false;
                }
                sign = s;
            }
            double tolerance = Math.Max(3, 0.04 * Math.Min(quadrilateral[0].DistanceTo(quadrilateral[2]), quadrilateral[1].DistanceTo(quadrilateral[3])));
            int near = points.Count(p => Enumerable.Range(0, 4).Min(i => Geometry.DistanceToSegment(p, quadrilateral[i], quadrilateral[(i + 1) % 4])) <= tolerance);
            return near >= 0.9 * points.Count;
        }
    }

    public static class PerimeterCalculator
    {
        /// <summary>
        /// Length of the shortest side of the closed polygon.
        /// </summary>
        public static double MinimumEdge(List<Point> polygon)
        {
            double min = double.MaxValue;
            for (int i = 0; i < polygon.Count; i++)
            {
                min = Math.Min(min, polygon[i].DistanceTo(polygon[(i + 1) % polygon.Count]));
            }
            return min;
        }
    }

    internal static class Geometry
    {
        /// <summary>
        /// Cross product of (b - a) and (c - b); twice the signed area of the triangle.
        /// </summary>
        internal static double Cross(Point a, Point b, Point c)
        {
            return ((b.X - a.X) * (c.Y - b.Y)) - ((b.Y - a.Y) * (c.X - b.X));
        }

        /// <summary>
        /// Angle at b between the rays to a and to c, in degrees.
        /// </summary>
        internal static double Angle(Point a, Point b, Point c)
        {
            double ux = a.X - b.X, uy = a.Y - b.Y, vx = c.X - b.X, vy = c.Y - b.Y;
            double norm = Math.Sqrt((ux * ux) + (uy * uy)) * Math.Sqrt((vx * vx) + (vy * vy));
            if (norm == 0)
            {
                return 180;
            }
            double cos = Math.Max(-1, Math.Min(1, ((ux * vx) + (uy * vy)) / norm));
            return Math.Acos(cos) * 180 / Math.PI;
        }

        internal static double DistanceToSegment(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double length = (dx * dx) + (dy * dy);
            double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, (((p.X - a.X) * dx) + ((p.Y - a.Y) * dy)) / length));
            return p.DistanceTo(new Point(a.X + (t * dx), a.Y + (t * dy)));
        }
    }
}
