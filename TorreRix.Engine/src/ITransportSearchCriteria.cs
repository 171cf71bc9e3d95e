/*
 * Transport search fields extending IAttributeBag, so page index, page size and sort settings come
 * with them. Every member except three bools is a string, dates included.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core;

internal interface ITransportSearchCriteria : IAttributeBag
{
    string ReferenceColis1 { get; set; }

    string CodesEtatOrdre { get; set; }

    string IdOm { get; set; }

    string Recepisse { get; set; }

    string Reference1 { get; set; }

    string Reference2 { get; set; }

    string Reference3 { get; set; }

    string CodeClients { get; set; }

    string CodesABarresColis { get; set; }

    string TrackIds { get; set; }

    string DatesDeReference { get; set; }

    /// <summary>
    /// DateDebut and DateFin are strings, not DateTime, so their format and any parsing are fixed
    /// by the reader, not by this contract.
    /// </summary>
    string DateDebut { get; set; }

    string DateFin { get; set; }

    bool ChargerHistorique { get; set; }

    bool PreserverLeContexteDonneurOrdre { get; set; }

    bool EcranAttente { get; set; }

    string NomEnlevement { get; set; }

    string NomLivraison { get; set; }

    /// <summary>
    /// The Enlevement and Livraison groups each have three parallel string members. Each is set on
    /// its own, and none is derived from another.
    /// </summary>
    string CodesPostauxEnlevement { get; set; }

    string VillesEnlevement { get; set; }

    string IdsVillesEnlevement { get; set; }

    string CodesPostauxLivraison { get; set; }

    string VillesLivraison { get; set; }

    string IdsVillesLivraison { get; set; }

    string RechercherUnDevis { get; set; }

    string RechercherUnDevisArchive { get; set; }

    string RechercherUnDevisEnApprobation { get; set; }
}
