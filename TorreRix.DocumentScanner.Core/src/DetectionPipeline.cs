using System;
using System.Collections.Generic;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// One image processing step of the detection.
    /// </summary>
    internal interface IPipelineStep
    {
        PixelMap Apply(PixelMap image);
    }

    /// <summary>
    /// Runs the detection steps one after the other on a working copy of the picture. Edge maps
    /// are white (edge) on black.
    /// </summary>
    public sealed class DetectionPipeline
    {
        private const int White = unchecked((int)0xFFFFFFFF);
        private const int Black = unchecked((int)0xFF000000);

        private readonly PixelMap original;
        private PixelMap current;

        public DetectionPipeline(PixelMap original)
        {
            this.original = original;
            current = original;
        }

        public PixelMap Original
        {
            get { return original; }
        }

        public PixelMap Current
        {
            get { return current; }
        }

        internal void ApplyFilter(IPipelineStep step)
        {
            current = step.Apply(current);
        }

        /// <summary>
        /// Fuses edge pixels lying within one pixel of each other (a 3x3 dilation), closing
        /// one-pixel gaps so that an outline becomes one blob.
        /// </summary>
        public void ApplyRangeFusion()
        {
            int w = current.Width;
            int h = current.Height;
            var result = new PixelMap(w, h);
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int color = Black;
                    for (int dy = -1; dy <= 1 && color == Black; dy++)
                    {
                        int yy = y + dy;
                        if (yy < 0 || yy >= h)
                        {
                            continue;
                        }
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            int xx = x + dx;
                            if (xx >= 0 && xx < w && current.Pixels[xx + (yy * w)] == White)
                            {
                                color = White;
                                break;
                            }
                        }
                    }
                    result.Pixels[x + (y * w)] = color;
                }
            }
            current = result;
        }

        /// <summary>
        /// Back to the original picture, dropping every step applied.
        /// </summary>
        public void Reset()
        {
            current = original;
        }

        internal static bool IsEdge(PixelMap map, int x, int y)
        {
            return map.Pixels[x + (y * map.Width)] == White;
        }

        internal static int EdgeColor
        {
            get { return White; }
        }

        internal static int BackgroundColor
        {
            get { return Black; }
        }
    }

    /// <summary>
    /// Resizes the picture by a factor (nearest pixel); detection at a factor below 1 is faster.
    /// </summary>
    public sealed class ScalePipelineStep : IPipelineStep
    {
        private readonly double factor;

        public ScalePipelineStep(double factor)
        {
            this.factor = factor;
        }

        PixelMap IPipelineStep.Apply(PixelMap image)
        {
            int w = Math.Max(1, (int)(image.Width * factor));
            int h = Math.Max(1, (int)(image.Height * factor));
            var result = new PixelMap(w, h);
            for (int y = 0; y < h; y++)
            {
                int sy = Math.Min(image.Height - 1, (int)(y / factor));
                for (int x = 0; x < w; x++)
                {
                    int sx = Math.Min(image.Width - 1, (int)(x / factor));
                    result.Pixels[x + (y * w)] = image.Pixels[sx + (sy * image.Width)];
                }
            }
            return result;
        }
    }
}
