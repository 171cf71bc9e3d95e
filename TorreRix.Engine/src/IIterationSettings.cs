/*
 * Two loop settings, both strings, so a numeric IterationNumber needs parsing before use.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IIterationSettings
{
    string While { get; set; }

    string IterationNumber { get; set; }
}
