/*
 * IDocumentBase variant that adds a settable Filename string, which can be null or empty.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IFileItem : IDocumentBase
{
    string Filename { get; set; }
}
