/*
 * IDocumentBase variant that adds one settable string, LocalPath.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;

internal interface ILocalAttachment : IDocumentBase
{
    string LocalPath { get; set; }
}
