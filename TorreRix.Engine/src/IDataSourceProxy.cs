/*
 * Paging state for a data source. Four members carry XmlIgnore and JsonIgnore; only MaxPageSize
 * carries XML output markers, as an attribute with a declared default of 0.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IDataSourceProxy
{
    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    System.Collections.IList ViewModels { get; set; }

    /// <summary>
    /// Nullable, so "no next page index" (null) stays distinct from page 0.
    /// </summary>
    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    int? NextViewModelsPageIndex { get; set; }

    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    bool EndOfPaginatedViewModels { get; set; }

    [XmlIgnore]
    [Newtonsoft.Json.JsonIgnore]
    TorreRix.Engine.Interfaces.IForeachPaginationProxy PaginationProxy { get; set; }

    [DefaultValue(0)]
    [XmlAttribute]
    int MaxPageSize { get; set; }
}
