using System;
using Android.Graphics;
using TorreRix.DocumentScanner.Core;

namespace TorreRix.DocumentScanner.Android
{
    /// <summary>
    /// Bitmap scaling and the conversions between Android bitmaps and the scanner's pixel maps.
    /// </summary>
    internal static class BitmapTools
    {
        /// <summary>
        /// Scales the bitmap to the bounds. Stretched, it takes both bounds; otherwise it keeps its aspect ratio and fits
        /// within the bounds given (a null bound does not limit). With filter, the scaling is smoothed.
        /// </summary>
        internal static Bitmap ScaleBitmap(Bitmap bitmap, int? width, int? height, bool stretch, bool filter)
        {
            float scaleX, scaleY;
            if (stretch)
            {
                scaleX = (float)(width ?? bitmap.Width) / bitmap.Width;
                scaleY = (float)(height ?? bitmap.Height) / bitmap.Height;
            }
            else
            {
                var scale = Math.Min(width.HasValue ? (float)width.Value / bitmap.Width : float.MaxValue,
                    height.HasValue ? (float)height.Value / bitmap.Height : float.MaxValue);
                if (scale == float.MaxValue)
                {
                    return bitmap;
                }
                scaleX = scaleY = scale;
            }

            var matrix = new Matrix();
            matrix.PostScale(scaleX, scaleY);
            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, filter);
        }

        internal static Bitmap ToBitmap(this Bitmap bitmap, int width, int height, bool stretch, bool filter)
        {
            return ScaleBitmap(bitmap, width, height, stretch, filter);
        }

        internal static PixelMap ToPixelMap(this Bitmap bitmap)
        {
            var pixelMap = new PixelMap(bitmap.Width, bitmap.Height);
            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    pixelMap.SetPixel(x, y, bitmap.GetPixel(x, y));
                }
            }
            return pixelMap;
        }

        /// <summary>
        /// The image the scanner analyses.
        /// </summary>
        internal static PixelMap GetImageMat(this Bitmap bitmap)
        {
            return bitmap.ToPixelMap();
        }

        internal static Bitmap ToBitmap(this PixelMap pixelMap)
        {
            var bitmap = Bitmap.CreateBitmap(pixelMap.Width, pixelMap.Height, Bitmap.Config.Argb8888);
            for (var y = 0; y < pixelMap.Height; y++)
            {
                for (var x = 0; x < pixelMap.Width; x++)
                {
                    bitmap.SetPixel(x, y, pixelMap.GetPixelArgb(x, y));
                }
            }
            return bitmap;
        }
    }
}
