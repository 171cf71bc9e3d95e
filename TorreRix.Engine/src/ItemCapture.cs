/*
 * Static class with no members, so it can be neither instantiated nor inherited.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal static class ItemCapture
{
}
