/*
 * IDocumentBase variant whose content is a settable byte array, which can be null.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IBinaryAttachment : IDocumentBase
{
    byte[] Bytes { get; set; }
}
