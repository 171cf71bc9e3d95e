/*
 * A 2D point with double coordinates, plus the arithmetic, exact equality, distance and tolerance
 * helpers that the scanner uses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TorreRix.DocumentScanner.Core
{
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Point Add(Point point2)
        {
            return new Point(X + point2.X, Y + point2.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Point Subtract(Point point2)
        {
            return new Point(X - point2.X, Y - point2.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Point Divide(int factor)
        {
            return new Point(X / factor, Y / factor);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator ==(Point c1, Point c2)
        {
            // Compares exactly through double.Equals, so NaN equals NaN here while 0.1 + 0.2 does
            // not equal 0.3.
            return c1.X.Equals(c2.X) && c1.Y.Equals(c2.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator !=(Point c1, Point c2)
        {
            return !c1.X.Equals(c2.X) || !c1.Y.Equals(c2.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double DistanceTo(Point destination)
        {
            // Euclidean distance; e.g. (0,0) to (3,4) is 5.
            return Math.Sqrt(Math.Pow(destination.X - X, 2) + Math.Pow(destination.Y - Y, 2));
        }

        /// <summary>
        /// Checks each axis separately, so the accepted area is a square of side 2 * tolerance
        /// rather than a circle; with tolerance 20, (115,118) matches (100,100). Returns true as
        /// soon as any listed point matches, and an empty collection gives false.
        /// </summary>
        internal static bool IsWithinTolerance(ICollection<Point> points, Point p, double tolerance)
        {
            foreach (Point point in points)
            {
                if (Math.Abs(p.X - point.X) <= tolerance && Math.Abs(p.Y - point.Y) <= tolerance)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // Rounds both coordinates to whole numbers; e.g. (12.4, 39.6) prints as X=12,Y=40.
            return string.Format("X={0:0},Y={1:0}", X, Y);
        }
    }
}
