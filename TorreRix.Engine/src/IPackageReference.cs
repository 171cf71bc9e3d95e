/*
 * Identifies a package by one settable string PackageId, which can be null.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IPackageReference
{
    string PackageId { get; set; }
}
