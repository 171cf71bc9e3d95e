/*
 * Paging and sort parameters, all held as strings. Numeric ones such as PageIndex or
 * MaxResultsPerPage must be parsed by whoever reads them.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IAttributeBag
{
    [XmlAttribute]
    string PageIndex { get; set; }

    [XmlAttribute]
    string MaxResultsPerPage { get; set; }

    [XmlAttribute]
    string Sort { get; set; }

    [XmlAttribute]
    string FieldsWithDescendingSort { get; set; }
}
