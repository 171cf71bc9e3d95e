/*
 * Holds common dip sizes converted to pixels once, at type initialization; SmallMargin returns the
 * same value as Five.
 */
namespace TorreRix.AndroidMobile.Tools
{
	internal static class GetPixelsFromDip
	{
		internal static int One { get; } = 1.DipsToPixels();
		
		internal static int Three { get; } = 3.DipsToPixels();
		
		internal static int Five { get; } = 5.DipsToPixels();
		
		internal static int SmallMargin => Five;
		
		internal static int Ten { get; } = 10.DipsToPixels();
	}
}
