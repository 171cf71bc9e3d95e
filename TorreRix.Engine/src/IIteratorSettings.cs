/*
 * Single-property base that IAggregationSettings, IDataSourceSettings and IPagedDataSource each
 * inherit to expose IteratorSource.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IIteratorSettings
{
    IterateurSourceEnum IteratorSource { get; set; }
}
