/*
 * One-method contract: Initialize takes no arguments and returns nothing.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal interface IInitializable
{
    void Initialize();
}
