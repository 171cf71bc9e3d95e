using System;
using System.Collections.Generic;
using System.Globalization;

namespace TorreRix.DocumentScanner.Core
{
    /// <summary>
    /// Settings of one Canny edge detection: Gaussian blur (kernel size, sigma, optional radius)
    /// and the two hysteresis thresholds, on gradient magnitudes scaled to 0..255.
    /// </summary>
    public sealed class CannyEdgeProfile
    {
        private float[] gaussianKernel;

        public int MinHysteresisThresh { get; set; }

        public int MaxHysteresisThresh { get; set; }

        public float GaussianKernelSigma { get; set; }

        public int KernelSize { get; set; }

        /// <summary>
        /// Blur radius; 0 means half the kernel size.
        /// </summary>
        public int GaussianKernelRadius { get; set; }

        /// <summary>
        /// Reads "{Name:value,Name:value}" with the property names above; numbers use '.'.
        /// </summary>
        public static CannyEdgeProfile ParseString(string text)
        {
            var profile = new CannyEdgeProfile();
            foreach (var pair in text.Trim().TrimStart('{').TrimEnd('}').Split(','))
            {
                var parts = pair.Split(':');
                if (parts.Length != 2)
                {
                    throw new FormatException(pair);
                }
                var value = parts[1].Trim();
                switch (parts[0].Trim())
                {
                    case nameof(MinHysteresisThresh): profile.MinHysteresisThresh = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case nameof(MaxHysteresisThresh): profile.MaxHysteresisThresh = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case nameof(GaussianKernelSigma): profile.GaussianKernelSigma = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case nameof(KernelSize): profile.KernelSize = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case nameof(GaussianKernelRadius): profile.GaussianKernelRadius = int.Parse(value, CultureInfo.InvariantCulture); break;
                    default: throw new FormatException(pair);
                }
            }
            return profile;
        }

        /// <summary>
        /// Drops the Gaussian kernel computed from earlier settings; with recompute, builds the
        /// new one at once.
        /// </summary>
        public void InvalidateComputedValues(bool recompute)
        {
            gaussianKernel = null;
            if (recompute)
            {
                GetGaussianKernel();
            }
        }

        /// <summary>
        /// The normalized one-dimensional Gaussian weights, from -radius to +radius.
        /// </summary>
        internal float[] GetGaussianKernel()
        {
            int radius = GaussianKernelRadius > 0 ? GaussianKernelRadius : Math.Max(KernelSize / 2, 1);
            if (gaussianKernel != null && gaussianKernel.Length == (radius * 2) + 1)
            {
                return gaussianKernel;
            }
            var kernel = new float[(radius * 2) + 1];
            double sigma = GaussianKernelSigma > 0 ? GaussianKernelSigma : 1;
            double sum = 0;
            for (int i = -radius; i <= radius; i++)
            {
                double w = Math.Exp(-(i * i) / (2 * sigma * sigma));
                kernel[i + radius] = (float)w;
                sum += w;
            }
            for (int i = 0; i < kernel.Length; i++)
            {
                kernel[i] = (float)(kernel[i] / sum);
            }
            gaussianKernel = kernel;
            return kernel;
        }
    }
}
