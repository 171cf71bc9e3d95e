/*
 * Loop position: an untyped ParentDataSource plus ItemIndex and ItemCount, both plain ints.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;

internal interface IIterationContext
{
    object ParentDataSource { get; set; }

    int ItemIndex { get; set; }

    int ItemCount { get; set; }
}
