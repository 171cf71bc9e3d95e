/*
 * IDocumentBase variant carrying a settable string Body.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal interface ITextContent : IDocumentBase
{
    string Body { get; set; }
}
