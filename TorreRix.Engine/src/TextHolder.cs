/*
 * Non-sealed class with one private string that is null until set; subclasses cannot reach it.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;

internal class TextHolder
{
    private string _initialMessage;
}
