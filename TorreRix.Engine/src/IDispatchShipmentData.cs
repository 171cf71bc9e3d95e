/*
 * Shipment data contract over IEntities: settable lists of shipments, packages and package care
 * entries, plus customer, service and agency code strings and two bool flags.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;

internal interface IDispatchShipmentData : IEntities
{
    List<Shipment> Shipments { get; set; }

    List<Package> WebPackages { get; set; }

    /// <summary>
    /// A second List&lt;Package&gt; beside WebPackages. Both are settable and either can be null.
    /// </summary>
    List<Package> NewWebPackagesForUndo { get; set; }

    List<PackageCare> PackageCareList { get; set; }

    string CustomerCode { get; set; }

    string ServiceCode { get; set; }

    string AgencyCode { get; set; }

    bool RechercheOrdreFaite { get; set; }

    bool RechercheColisFaite { get; set; }
}
