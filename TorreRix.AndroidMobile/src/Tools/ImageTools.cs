using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Android.Graphics;
using Android.Media;
using Android.Runtime;
using TorreRix.CommonModern;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.AndroidMobile.Tools
{
    /// <summary>
    /// defines all methods that allow to decode bitmap from resources
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.Replace(System.String,System.String)")]
    [SuppressMessage("Microsoft.Naming", "CA1701")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    internal static partial class ImageTools
    {
        /// <summary>
        /// the coeff to adjust image size to TextSize
        /// </summary>
        private const float ImageCoeffToAdjustTextSize = 1.4F;

        /// <summary>
        /// Cache shared by all threads; keys combine media, file path, colour and pixel height, so
        /// each size and tint of one picture is held as its own bitmap.
        /// </summary>
        private static readonly FlowDictionary<ImageCacheKey, Bitmap> ImageCache = new FlowDictionary<ImageCacheKey, Bitmap> { IsThreadSafe = true };

        /// <summary>
        /// Caches Color values by their int code so repeated lookups reuse one instance.
        /// </summary>
        private static readonly FlowDictionary<int, Color> ColorCache = new FlowDictionary<int, Color> { IsThreadSafe = true };

        private partial class ImageCacheKey : IEquatable<ImageCacheKey>
        {
            private readonly EmbeddedMediasEnum media;
            private readonly string customPath;
            /// <summary>
            /// Height already converted to pixels, read by the loaders so the resize uses the same
            /// value the key was built with.
            /// </summary>
            internal readonly int? heightInPx;
            private readonly int? color;

            /// <summary>
            /// Lookups elsewhere call a five-argument constructor that also takes adjustToTextSize;
            /// this four-argument one only stores values already worked out.
            /// </summary>
            private ImageCacheKey(EmbeddedMediasEnum media, string customPath, int? color, int? heightInPx)
            {
                this.media = media;
                this.customPath = customPath;
                this.heightInPx = heightInPx;
                this.color = color;
            }

            public override bool Equals(object obj)
            {
                if (obj == null) return false;

                if (ReferenceEquals(this, obj)) return true;

                return obj.GetType() == GetType() && Equals((ImageCacheKey)obj);
            }

            public bool Equals(ImageCacheKey other)
            {
                if (other == null) return false;

                if (ReferenceEquals(this, other)) return true;

                // Null heights or colours match only other nulls, so an unsized or untinted entry
                // never collides with a sized or tinted one.
                return this.media == other.media
                    && string.Equals(this.customPath, other.customPath)
                    && !this.heightInPx.HasValue == !other.heightInPx.HasValue && (!this.heightInPx.HasValue || this.heightInPx.Value == other.heightInPx.Value)
                    && !this.color.HasValue == !other.color.HasValue && (!this.color.HasValue || this.color.Value == other.color.Value);
            }
        }

        /// <summary>
        /// GetWorkflowImage implementation for Android platform
        /// </summary>
        /// <param name="workflowImage">the worflow image</param>
        /// <param name="workflowContext">the workflow context</param>
        /// <param name="heightInDip">the height in dip</param>
        /// <param name="adjustToTextSize">flag to adjust to text size</param>
        /// <returns>the bitmap to show</returns>
        internal static Bitmap GetWorkflowImage(this IWorkflowImage workflowImage, WorkflowContext workflowContext, int? heightInDip = null, bool adjustToTextSize = false)
        {
            EmbeddedMediasEnum mediaType = workflowImage.GetImageType(workflowContext);

            switch (mediaType)
            {
                case EmbeddedMediasEnum.DataSource:
                    return GetImage(workflowImage.GetByteArray(workflowContext), heightInDip, null, adjustToTextSize);

                case EmbeddedMediasEnum.CustomImage:
                    return GetImage(workflowContext.Engine, workflowImage.GetPngFileName(workflowContext), heightInDip, adjustToTextSize: adjustToTextSize);

                default:
                    // Full-colour media are never tinted; other media take the workflow's computed
                    // colour filter, if any.
                    var color = mediaType.IsColorFullImage() ? null : workflowImage.GetComputedColorFilter(workflowContext);
                    return color.HasValue ? GetImage(mediaType, heightInDip, adjustToTextSize, workflowContext, color.Value) : GetImage(mediaType, heightInDip, adjustToTextSize, workflowContext);
            }
        }

        /// <summary>
        /// change the bitmap color.
        /// </summary>
        /// <param name="bitmap">the bitmap to change</param>
        /// <param name="colorCode">the color code</param>
        /// <returns>the changed bitmap</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "WP implementation requires it")]
        private static Bitmap ChangeBitmapColor(Bitmap bitmap, int? colorCode)
        {
            // Black counts as "no tint", so black or absent colours return the input bitmap
            // unchanged, not a copy.
            if (bitmap == null || colorCode == null || colorCode == (int)Color.Black)
                return bitmap;

            var colorToApply = GetColor(colorCode.Value);

            var config = bitmap.GetConfig();
            // GetConfig can be null for some bitmaps; without a config no same-format copy can be
            // made, so the original is kept.
            if (config == null)
                return bitmap;

            var resultBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, config);
            if (resultBitmap == null)
                return bitmap;

            var height = bitmap.Height;
            var width = bitmap.Width;
            for (var h = 0; h < height; h++)
            {
                for (var w = 0; w < width; w++)
                {
                    var pixel = bitmap.GetPixel(w, h);
                    // Fully transparent pixels (value 0) are skipped and stay transparent in the
                    // new bitmap.
                    if (pixel == 0)
                        continue;

                    // Each visible pixel takes the tint colour but keeps its own alpha, so
                    // anti-aliased edges stay smooth.
                    resultBitmap.SetPixel(w, h, colorToApply.SetAlpha(Color.GetAlphaComponent(pixel)));
                }
            }

            return resultBitmap;
        }

        /// <summary>
        /// Converts an integer to an android Color.
        /// </summary>
        /// <param name="color">The int color to convert.</param>
        /// <returns>The Android Color corresponding to the int.</returns>
        public static Color GetColor(this int color)
        {
            // Check-then-add is not atomic; two threads can both miss, so Add must tolerate a key
            // that already exists.
            if (!ColorCache.ContainsKey(color))
            {
                ColorCache.Add(color, new Color(color));
            }

            return ColorCache[color];
        }

        /// <summary>
        /// Converts an integer nullable to an android Color nullable.
        /// </summary>
        /// <param name="color">The int nullable color to convert.</param>
        /// <returns>The Android Color nullable corresponding to the int nullable.</returns>
        public static Color? GetColor(this int? color)
        {
            if (!color.HasValue)
            {
                return null;
            }

            if (!ColorCache.ContainsKey(color.Value))
            {
                ColorCache.Add(color.Value, new Color(color.Value));
            }

            return ColorCache[color.Value];
        }

        /// <summary>
        /// Get the image from an image
        /// </summary>
        /// <param name="engine">The parent Flow Engine</param>
        /// <param name="filename">the Engine image</param>
        /// <param name="heightInDip">the height in Dip</param>
        /// <param name="adjustToTextSize">flag to adjust to text size</param>
        /// <returns>the ImageXXXX</returns>
        public static Bitmap GetImage(WorkflowEngine engine, string filename, int? heightInDip = null, bool adjustToTextSize = false)
        {
            // Cache key uses the full path, so the same file name under different workflow
            // directories is cached separately.
            var path = System.IO.Path.Combine(CommonModernContext.Instance.GetWorkFlowDirectoryPath(engine), filename);
            var cacheKey = new ImageCacheKey(EmbeddedMediasEnum.CustomImage, path, null, heightInDip, adjustToTextSize);
            if (ImageCache.SafeContainsKey(cacheKey))
            {
                return ImageCache.Get(cacheKey);
            }

            // A missing file returns null and is not cached, so it is checked again on every call.
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            var result = BitmapFactory.DecodeFile(path);
            if (result == null)
            {
                return null;
            }

            if (heightInDip != null)
            {
                // Only the height limit is passed; width follows from the aspect ratio.
                var resizeResult = ResizeBitmap(result, null, cacheKey.heightInPx);
                if (resizeResult.Succeeded)
                {
                    result = resizeResult.Data;
                }
                else
                {
                    // A failed resize returns null instead of the unsized bitmap, so no wrongly
                    // sized image enters the cache.
                    return null;
                }
            }

            ImageCache.Set(cacheKey, result);
            return ImageCache.Get(cacheKey);
        }

        /// <summary>
        /// Get the image from an Image ID
        /// </summary>
        /// <param name="media">the Image</param>
        /// <param name="workflowContext">the workflow context</param>
        /// <param name="color">the image color, if any</param>
        /// <returns>the ImageXXXX</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public static Bitmap GetImage(EmbeddedMediasEnum media, WorkflowContext workflowContext, int? color = null)
        {
            return GetImage(media, null, null, false, workflowContext, color);
        }

        /// <summary>
        /// Get the image from an Image ID
        /// </summary>
        /// <param name="media">the Image</param>
        /// <param name="workflowContext">the workflow context</param>
        /// <param name="heightInDip">the height</param>
        /// <param name="color">the image color, if any</param>
        /// <returns>the ImageXXXX</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3")]
        public static Bitmap GetImage(EmbeddedMediasEnum media, int heightInDip, WorkflowContext workflowContext, int? color = null)
        {
            return GetImage(media, heightInDip, null, false, workflowContext, color);
        }

        /// <summary>
        /// Get the image from an Image ID
        /// </summary>
        /// <param name="media">the Image</param>
        /// <param name="workflowContext">the workflow context</param>
        /// <param name="heightInDip">the height</param>
        /// <param name="adjustToTextSize">flag to adjust to text size</param>
        /// <param name="color">the image color, if any</param>
        /// <returns>the ImageXXXX</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "4")]
        public static Bitmap GetImage(EmbeddedMediasEnum media, int? heightInDip, bool adjustToTextSize, WorkflowContext workflowContext, int? color = null)
        {
            return GetImage(media, heightInDip, null, adjustToTextSize, workflowContext, color);
        }

        internal static Bitmap GetImage(byte[] bytes, int? heightInPx, int? widthInPx)
        {
            // Null or empty input returns null without calling the decoder.
            var result = TorreRix.Engine.CollectionExtensions.IsCollectionNullOrEmpty(bytes) ? null : BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
            if (result == null)
            {
                return null;
            }

            if (heightInPx != null || widthInPx != null)
            {
                var resizeResult = ResizeBitmap(result, widthInPx, heightInPx);
                if (resizeResult.Succeeded)
                {
                    // If the resize fails, the unscaled decoded bitmap is returned instead.
                    return resizeResult.Data;
                }
            }

            return result;
        }

        internal static Bitmap GetImage(byte[] bytes, int? heightInDip, int? widthInDip, bool adjustToTextSize)
        {
            int? heightInPx = null;
            if (heightInDip.HasValue)
                heightInPx = GetImageSizeInPx(heightInDip.Value, adjustToTextSize);
            int? widthInPx = null;
            if (widthInDip.HasValue)
                widthInPx = GetImageSizeInPx(widthInDip.Value, adjustToTextSize);
            return GetImage(bytes, heightInPx, widthInPx);
        }


        // ReSharper disable UnusedParameter.Global
        /// <summary>
        /// Gets an image from an image local ID
        /// </summary>
        /// <param name="media">the local ID of the image</param>
        /// <param name="heightInDip">the desired height in dip</param>
        /// <param name="widthInDip">the desired width in dip</param>
        /// <param name="adjustToTextSize">Should the image size be adjusted to TextSize or not</param>
        /// <param name="workflowContext">the workflow context</param>
        /// <param name="color">the alpha chanel of that color will be used for the image if possible</param>
        /// <returns>The image associated to the local id</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Platform valid implementation")]
        public static Bitmap GetImage(EmbeddedMediasEnum media, int? heightInDip, int? widthInDip, bool adjustToTextSize, WorkflowContext workflowContext, int? color = null)
        {
            var cacheKey = new ImageCacheKey(media, null, color, heightInDip, adjustToTextSize);
            if (ImageCache.SafeContainsKey(cacheKey))
            {
                return ImageCache.Get(cacheKey);
            }

            var imageStream = EmbeddedMedias.GetMediaBytes(media, workflowContext);
            if (imageStream == null)
            {
                return null;
            }

            // Height comes from the cache key so the cached entry and the resized image agree;
            // width is converted here because it is not part of the key.
            var result = GetImage(imageStream, cacheKey.heightInPx, widthInDip == null ? null : (int?)GetImageSizeInPx(widthInDip.Value, adjustToTextSize));
            if (result == null)
            {
                return null;
            }

            // Backgrounds are neither tinted nor cached, so each call decodes them again.
#if OTHER_VERSION_EMBEDDED_MEDIAS // this version's EmbeddedMediasEnum has no background media (a form's background image comes as CustomImage/DataSource)
            if (media == EmbeddedMediasEnum.Background || media == EmbeddedMediasEnum.BackgroundHD)
            {
                return result;
            }
#endif

            // The stored bitmap is the tinted one, matching the colour held in the key.
            ImageCache.Set(cacheKey, ChangeBitmapColor(result, color));
            return ImageCache.Get(cacheKey);
        }
        // ReSharper restore UnusedParameter.Global

        /// <summary>
        /// Converts size from dip to pixel
        /// </summary>
        /// <param name="sizeInDip">the size in dip</param>
        /// <param name="adjustToTextSize">flag to adjust to text size</param>
        /// <returns>the size in pixel</returns>
        public static int GetImageSizeInPx(int sizeInDip, bool adjustToTextSize)
        {
            // Example: 20 dip, adjusted to text size, is 20 dip converted to px then times 1.4,
            // and finally scaled by device dpi / 240.
            var sizeInPx = (int)MathAndUnitTools.ConvertFromDipToPx(sizeInDip);
            if (adjustToTextSize)
            {
                sizeInPx = (int)(sizeInPx * ImageCoeffToAdjustTextSize);
            }

            // 320 is reference ResolutionDpi
            var displayDensityDpi = 320F;
            // If the density lookup fails, 320 dpi is used, which gives a factor of 320/240, about
            // 1.33.
            try
            {
                displayDensityDpi = AndroidContext.Instance.GetDisplayDensityDpi();
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch (Java.Lang.RuntimeException e)
            // ReSharper restore EmptyGeneralCatchClause
            { e.IgnoreThisException(); }
            catch (Exception e)
            // ReSharper restore EmptyGeneralCatchClause
            { e.IgnoreThisException(); }

            // Dividing by StandardAndroidDensity scales relative to a 240 dpi baseline on top of the dip conversion.
            return (int)(sizeInPx * (displayDensityDpi / AndroidContext.StandardAndroidDensity));
        }

        public static WorkflowResponse<Bitmap> LoadScaledBitmap(string filePath, int targetedWidth)
        {
            if (!System.IO.File.Exists(filePath))
            {
                throw new ArgumentException("File must exist");
            }

            if (targetedWidth <= 0)
            {
                throw new ArgumentException("targetedWidth must be > 0");
            }

            Bitmap preSizedBitmap = null;
            Bitmap sizedBitmap = null;

            try
            {
                // Sampled decode first keeps a large photo from being fully loaded before the
                // exact resize.
                preSizedBitmap = LoadSampleSizedBitmap(filePath, targetedWidth);
                if (preSizedBitmap == null)
                {
                    return new WorkflowResponse<Bitmap> { Succeeded = false };
                }

                var resizeResult = ResizeBitmap(preSizedBitmap, targetedWidth, null);
                if (!resizeResult.Succeeded)
                {
                    return resizeResult;
                }

                sizedBitmap = resizeResult.Data;

                // ResizeBitmap may return the same instance when no scaling is needed; it is
                // disposed only if a new bitmap was made.
                if (!ReferenceEquals(sizedBitmap, preSizedBitmap))
                {
                    preSizedBitmap.SafeDispose();
                }

                var rotatedBitmap = RotateBitmapFromExif(sizedBitmap, filePath);

                // Rotation likewise returns its input when the angle is 0.
                if (!ReferenceEquals(rotatedBitmap, sizedBitmap))
                {
                    sizedBitmap.SafeDispose();
                }

                return new WorkflowResponse<Bitmap> { Succeeded = true, Data = rotatedBitmap };
            }
            catch (Exception e)
            {
                // On failure both intermediates are disposed; the rotated result is only created
                // at the end, so nothing is returned here.
                if (preSizedBitmap != null)
                {
                    preSizedBitmap.SafeDispose();
                }

                if (sizedBitmap != null)
                {
                    sizedBitmap.SafeDispose();
                }

                return new WorkflowResponse<Bitmap>(e);
            }
        }

        public static WorkflowResponse<Bitmap> ResizeBitmap(this Bitmap originalBitmap, int? maxWidth, int? maxHeight)
        {
            if (originalBitmap == null)
            {
                throw new ArgumentNullException("originalBitmap");
            }

            if (maxWidth == null && maxHeight == null)
            {
                throw new ArgumentException("maxWidth or maxHeight must have a value");
            }

            // Zero passes this check; a zero ratio is then treated as "no resize" below.
            if ((maxWidth != null && maxWidth < 0) || (maxHeight != null && maxHeight < 0))
            {
                throw new ArgumentException("maxWidth or maxHeight must have a positive value");
            }

            try
            {
                var height = originalBitmap.Height;
                var width = originalBitmap.Width;
                float? ratioH = null;
                float? ratioV = null;
                if (maxWidth != null)
                {
                    ratioH = ((float?)maxWidth) / width;
                }

                if (maxHeight != null)
                {
                    ratioV = ((float?)maxHeight) / height;
                }

                float ratio;
                if (ratioH != null && ratioV != null)
                {
                    // With both limits set, the smaller ratio wins so the image fits inside both.
                    // Example: 1000x500 with max 500x100 gives ratios 0.5 and 0.2, so 0.2 is used
                    // and the result is 200x100.
                    ratio = ratioV < ratioH ? ratioV.Value : ratioH.Value;
                }
                else if (ratioH != null)
                {
                    ratio = ratioH.Value;
                }
                else
                {
                    ratio = ratioV == null ? 1F : ratioV.Value;
                }

                // A ratio of exactly 1 or one that is not positive returns the original instance;
                // callers compare references before disposing.
                if (ratio <= 0F || Math.Abs(ratio - 1F) < float.Epsilon)
                {
                    return new WorkflowResponse<Bitmap> { Succeeded = true, Data = originalBitmap };
                }

                var matrix = new Matrix();
                matrix.PostScale(ratio, ratio);
                // Filtering is on for a smoother scaled image; ratios above 1 enlarge it.
                var result = Bitmap.CreateBitmap(originalBitmap, 0, 0, width, height, matrix, true);
                return new WorkflowResponse<Bitmap> { Succeeded = true, Data = result };
            }
            catch (Exception e)
            {
                return new WorkflowResponse<Bitmap>(e);
            }
        }

        public static WorkflowResponse SaveBitmapIntoJpegFile(this Bitmap bitmapToSave, string filePath)
        {
            if (bitmapToSave == null)
            {
                throw new ArgumentNullException("bitmapToSave");
            }

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            try
            {
                using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                {
                    // Quality 100 keeps maximum JPEG quality; the stream is closed before EXIF is
                    // rewritten on the same file.
                    bitmapToSave.Compress(Bitmap.CompressFormat.Jpeg, 100, fileStream);
                }

                // EXIF tagging is best effort; a failure there still reports the save as
                // successful.
                try
                {
                    var oldExifInformation = new ExifInterface(filePath);
                    if (WorkflowEngine.CurrentDeviceContext != null && !WorkflowEngine.CurrentDeviceContext.LastLogin.IsNullOrWhiteSpace())
                    {
                        oldExifInformation.SetAttribute(ExifInterface.TagArtist, WorkflowEngine.CurrentDeviceContext.LastLogin);
                    }

                    oldExifInformation.SetAttribute(ExifInterface.TagUserComment, WorkflowEngine.ApplicationName);
                    oldExifInformation.SetAttribute(ExifInterface.TagCopyright, WorkflowEngine.ApplicationName);
                    oldExifInformation.SaveAttributes();
                }
                catch (Exception e)
                {
                    e.DoNothing();
                }

                return new WorkflowResponse(true);
            }
            catch (Exception e)
            {
                return new WorkflowResponse(e);
            }
        }

        public static Bitmap RotateBitmapFromExif(Bitmap sourceBitmap, string filePath)
        {
            var exif = new ExifInterface(filePath);
            // Missing orientation defaults to Normal, which gives angle 0 and no rotation.
            var orient = (int)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);
            var angle = 0;

            switch ((Orientation)orient)
            {
                // Mirrored and other orientations fall through to angle 0; only the pure rotations
                // are applied.
                default:
                    break;
                case Orientation.Rotate90:
                    angle = 90;
                    break;
                case Orientation.Rotate180:
                    angle = 180;
                    break;
                case Orientation.Rotate270:
                    angle = 270;
                    break;
            }

            return RotateBitmapFromAngle(sourceBitmap, angle);
        }

        public static Bitmap RotateBitmapFromAngle(Bitmap sourceBitmap, int angle)
        {
            if (sourceBitmap == null || angle == 0)
            {
                return sourceBitmap;
            }

            var matrix = new Matrix();
            // Negative angles skip PostRotate, but a copy is still made with an identity matrix.
            if (angle > 0)
            {
                matrix.PostRotate(angle);
            }

            return Bitmap.CreateBitmap(sourceBitmap, 0, 0, sourceBitmap.Width, sourceBitmap.Height, matrix, true);
        }

        private static Bitmap LoadSampleSizedBitmap(string filePath, int targetedWidth)
        {
            // Discover the image to compute a proper sample size
            var dimensionTestOptions = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(filePath, dimensionTestOptions);
            var width = dimensionTestOptions.OutWidth;
            var sampleSize = 1;
            // Sample size is integer division, so 3000 px wide at target 800 gives 3; the decoder
            // may round this down to a power of two. The exact width is reached by ResizeBitmap
            // afterwards.
            if (dimensionTestOptions.OutWidth > targetedWidth)
            {
                sampleSize = width / targetedWidth;
            }


            // Got to decode it after
            dimensionTestOptions.InSampleSize = sampleSize;
            // The same options object is reused, so the bounds-only flag must be cleared or no
            // pixels are decoded.
            dimensionTestOptions.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(filePath, dimensionTestOptions);
        }
    }
}
