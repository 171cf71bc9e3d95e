using System;
using TorreRix.DocumentScanner.Core;
using Xunit;

namespace TorreRix.Tests
{
    public class DocumentScannerCoreTests
    {
        private static readonly Point[] Corners =
        {
            new Point(100, 80), new Point(400, 95), new Point(390, 330), new Point(90, 310)
        };

        /// <summary>
        /// A light quadrilateral page on a dark background, with some dark "text" lines inside.
        /// </summary>
        private static PixelMap DrawPage()
        {
            var map = new PixelMap(500, 400);
            var background = new Pixel(50, 45, 40).Argb;
            var paper = new Pixel(235, 235, 230).Argb;
            var ink = new Pixel(20, 20, 20).Argb;
            for (int y = 0; y < map.Height; y++)
            {
                for (int x = 0; x < map.Width; x++)
                {
                    bool inside = IsInside(new Point(x, y));
                    bool text = inside && y % 30 < 3 && x > 150 && x < 330 && y > 120 && y < 280;
                    map.SetPixel(x, y, text ? ink : inside ? paper : background);
                }
            }
            return map;
        }

        private static bool IsInside(Point p)
        {
            for (int i = 0; i < 4; i++)
            {
                Point a = Corners[i], b = Corners[(i + 1) % 4];
                if ((b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static void AssertNear(Point expected, Point actual)
        {
            Assert.True(expected.DistanceTo(actual) <= 6, $"expected {expected}, found {actual}");
        }

        [Fact]
        public void Scan_FindsTheFourCornersOfTheDrawnPage()
        {
            var manager = new DocumentScannerManager();

            Document document = manager.Scan(DrawPage());

            Assert.True(document.Found);
            Assert.Equal(500, document.OriginalImageWidth);
            AssertNear(Corners[0], document.TopLeftCorner);
            AssertNear(Corners[1], document.TopRightCorner);
            AssertNear(Corners[2], document.BottomRightCorner);
            AssertNear(Corners[3], document.BottomLeftCorner);

            // Straightened at twice the size: paper right inside each corner, the size of the page.
            var big = new PixelMap(1000, 800);
            var small = DrawPage();
            for (int y = 0; y < 800; y++)
                for (int x = 0; x < 1000; x++)
                    big.SetPixel(x, y, small.GetPixelArgb(x / 2, y / 2));
            PixelMap page = document.RenderDocumentFromPixelMap(big);
            Assert.InRange(page.Width, 590, 615);
            Assert.InRange(page.Height, 450, 480);
            var paper = new Pixel(235, 235, 230).Argb;
            foreach (var (x, y) in new[] { (12, 12), (page.Width - 13, 12), (page.Width - 13, page.Height - 13), (12, page.Height - 13) })
                Assert.Equal(paper, page.GetPixelArgb(x, y));
        }

        [Fact]
        public void Scan_AtHalfPrecision_GivesCornersInOriginalPictureCoordinates()
        {
            var manager = new DocumentScannerManager { Precision = 0.5, MinimumDocumentWidth = 100, MinimumDocumentHeight = 100, MinimumLengthOfOneDocumentSide = 45 };

            Document document = manager.Scan(DrawPage());

            Assert.True(document.Found);
            Assert.True(Corners[0].DistanceTo(document.TopLeftCorner) <= 12);
            Assert.True(Corners[2].DistanceTo(document.BottomRightCorner) <= 12);
        }

        [Fact]
        public void Scan_OfAnEmptyPicture_FindsNoDocument()
        {
            var map = new PixelMap(500, 400);
            Array.Fill(map.Pixels, new Pixel(60, 60, 60).Argb);

            Assert.False(new DocumentScannerManager().Scan(map).Found);
        }
    }
}
