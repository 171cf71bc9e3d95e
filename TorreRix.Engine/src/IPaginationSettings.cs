/*
 * Extends IIterationSettings with string Limit and Skip, which need parsing before use, and a
 * Chain flag.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core;

internal interface IPaginationSettings : IIterationSettings
{
    string Limit { get; set; }

    string Skip { get; set; }

    bool Chain { get; set; }
}
