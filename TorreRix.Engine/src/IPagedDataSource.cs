/*
 * Aggregate contract inheriting six interfaces. Some are listed both directly and through another,
 * which C# allows. It adds a Virtualize flag and a read-only nullable LastCount.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Interfaces;

internal interface IPagedDataSource : IPaginationSettings, IIterationSettings, IDataSourceSettings, IIteratorSettings, IDataSourceProxy, IAggregationSettings
{
    bool Virtualize { get; set; }

    int? LastCount { get; }
}
