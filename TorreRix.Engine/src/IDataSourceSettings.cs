/*
 * Data source contract that merges the iteration, iterator and proxy interfaces, so an implementer
 * carries their members as well. On top, it adds path, source, API and caching settings.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;

internal interface IDataSourceSettings : IIterationSettings, IIteratorSettings, IDataSourceProxy
{
    string DataSourcePath { get; set; }

    string Source { get; set; }

    string OnGetItems { get; set; }

    bool UseContext { get; set; }

    RequestApiDestinationEnum Api { get; set; }

    /// <summary>
    /// A second untyped IList, kept out of XML and JSON and separate from the proxy's ViewModels.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    IList ViewModelsCache { get; set; }

    bool KeepSourceInCache { get; set; }
}
