using System.Globalization;
using System.Runtime.CompilerServices;

namespace TorreRix.Engine
{
    public static class IntegerExtensions
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int EnsureMin(this int instance, int min) => instance < min ? min : instance;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int EnsureMax(this int instance, int max) => instance > max ? max : instance;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        public static string ArgbToHtml(this int? argb)
        {
            // A missing colour gives null rather than an empty string.
            if (!argb.HasValue)
                return null;

            const int OPAQUE = 255;
            // Cast to uint so the shift is logical. On a signed int, an alpha of 255 shifts to -1
            // and would never equal OPAQUE. For example, 0xFF336699 gives "#336699", while
            // 0x80336699 keeps alpha in front and gives "#80336699".
            return (uint)argb.Value >> 24 == OPAQUE
                ? string.Format(CultureInfo.InvariantCulture, "#{0:X6}", argb.Value & 0xFFFFFF)
                : string.Format(CultureInfo.InvariantCulture, "#{0:X8}", argb.Value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ArgbToHtml(this int argb) => ArgbToHtml((int?)argb);
    }
}
