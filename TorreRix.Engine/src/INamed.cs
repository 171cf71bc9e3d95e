/*
 * Exposes a read-only Name; the contract never lets callers set it.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal interface INamed
{
    string Name { get; }
}
