/*
 * Size settings: a unit code and a quantity, both strings, so the quantity must be parsed, plus an
 * IsTotalSize flag.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface ISizeSettings
{
    string SizeUnitCode { get; set; }

    string SizeUnitQuantity { get; set; }

    bool IsTotalSize { get; set; }
}
