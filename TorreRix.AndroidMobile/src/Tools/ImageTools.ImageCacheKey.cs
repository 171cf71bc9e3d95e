using TorreRix.Engine;

namespace TorreRix.AndroidMobile.Tools
{
    internal static partial class ImageTools
    {
        /// <summary>
        /// The lookup side of the image cache key: the height asked in dip is worked out in pixels
        /// (GetImageSizeInPx, text-size coefficient included) before it is stored, and the hash
        /// agrees with Equals.
        /// </summary>
        private partial class ImageCacheKey
        {
            internal ImageCacheKey(EmbeddedMediasEnum media, string customPath, int? color, int? heightInDip, bool adjustToTextSize)
                : this(media, customPath, color, heightInDip.HasValue ? GetImageSizeInPx(heightInDip.Value, adjustToTextSize) : (int?)null)
            {
            }

            public override int GetHashCode()
            {
                return System.HashCode.Combine(media, customPath, heightInPx, color);
            }
        }
    }
}
