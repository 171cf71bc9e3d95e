using System;
using System.Collections.Generic;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// Canny edge detection: gray levels, Gaussian blur, Sobel gradients, thinning to the local
    /// maxima along the gradient, then hysteresis: pixels above MaxHysteresisThresh are edges, and
    /// so are pixels above MinHysteresisThresh connected to them. Gradients are scaled so that the
    /// strongest one is 255.
    /// </summary>
    public sealed class CannyEdgeStep : IPipelineStep
    {
        public CannyEdgeProfile Profile { get; set; }

        PixelMap IPipelineStep.Apply(PixelMap image)
        {
            int w = image.Width;
            int h = image.Height;
            float[] gray = new float[w * h];
            for (int i = 0; i < gray.Length; i++)
            {
                gray[i] = new Pixel(image.Pixels[i]).Gray;
            }

            float[] blurred = Blur(gray, w, h, Profile.GetGaussianKernel());

            float[] magnitude = new float[w * h];
            byte[] direction = new byte[w * h];
            float max = 0;
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    int i = x + (y * w);
                    float gx = (blurred[i - w + 1] + (2 * blurred[i + 1]) + blurred[i + w + 1])
                        - (blurred[i - w - 1] + (2 * blurred[i - 1]) + blurred[i + w - 1]);
                    float gy = (blurred[i + w - 1] + (2 * blurred[i + w]) + blurred[i + w + 1])
                        - (blurred[i - w - 1] + (2 * blurred[i - w]) + blurred[i - w + 1]);
                    float m = (float)Math.Sqrt((gx * gx) + (gy * gy));
                    magnitude[i] = m;
                    if (m > max)
                    {
                        max = m;
                    }
                    // Direction rounded to 0, 45, 90 or 135 degrees.
                    double angle = Math.Atan2(gy, gx) * 180 / Math.PI;
                    if (angle < 0)
                    {
                        angle += 180;
                    }
                    direction[i] = angle < 22.5 || angle >= 157.5 ? (byte)0 : angle < 67.5 ? (byte)1 : angle < 112.5 ? (byte)2 : (byte)3;
                }
            }

            float[] thin = new float[w * h];
            float scale = max > 0 ? 255f / max : 0;
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    int i = x + (y * w);
                    float m = magnitude[i];
                    float a, b;
                    switch (direction[i])
                    {
                        case 0: a = magnitude[i - 1]; b = magnitude[i + 1]; break;
                        case 1: a = magnitude[i - w + 1]; b = magnitude[i + w - 1]; break;
                        case 2: a = magnitude[i - w]; b = magnitude[i + w]; break;
                        default: a = magnitude[i - w - 1]; b = magnitude[i + w + 1]; break;
                    }
                    thin[i] = m >= a && m >= b ? m * scale : 0;
                }
            }

            var result = new PixelMap(w, h);
            for (int i = 0; i < result.Pixels.Length; i++)
            {
                result.Pixels[i] = DetectionPipeline.BackgroundColor;
            }
            var stack = new Stack<int>();
            for (int i = 0; i < thin.Length; i++)
            {
                if (thin[i] > Profile.MaxHysteresisThresh && result.Pixels[i] != DetectionPipeline.EdgeColor)
                {
                    result.Pixels[i] = DetectionPipeline.EdgeColor;
                    stack.Push(i);
                    while (stack.Count > 0)
                    {
                        int p = stack.Pop();
                        int px = p % w;
                        int py = p / w;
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
                                if (thin[n] > Profile.MinHysteresisThresh && result.Pixels[n] != DetectionPipeline.EdgeColor)
                                {
                                    result.Pixels[n] = DetectionPipeline.EdgeColor;
                                    stack.Push(n);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Separable blur, the picture's border pixels repeated outward.
        /// </summary>
        private static float[] Blur(float[] source, int w, int h, float[] kernel)
        {
            int r = kernel.Length / 2;
            var tmp = new float[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    float sum = 0;
                    for (int k = -r; k <= r; k++)
                    {
                        int xx = Math.Min(w - 1, Math.Max(0, x + k));
                        sum += source[xx + (y * w)] * kernel[k + r];
                    }
                    tmp[x + (y * w)] = sum;
                }
            }
            var result = new float[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    float sum = 0;
                    for (int k = -r; k <= r; k++)
                    {
                        int yy = Math.Min(h - 1, Math.Max(0, y + k));
                        sum += tmp[x + (yy * w)] * kernel[k + r];
                    }
                    result[x + (y * w)] = sum;
                }
            }
            return result;
        }
    }
}
