/*
 * Maps the RendezVousAssocierReservation action to GetReferentielListeMission under two resolver
 * delegate types, and maps one composed consultation key to the string type.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine;

internal sealed class ActionRealiserRegistry : RequestHandlerBase
{
    private static readonly Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver> DictionnaireMutualisation =
        new Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver>
        {
            {
                ActionARealiserEnum.RendezVousAssocierReservation,
                GetReferentielListeMission
            },
        };

    /// <summary>
    /// The same method group must convert to ContextResolver here and to ObjectContextResolver
    /// above, so each dictionary binds a compatible signature.
    /// </summary>
    private static readonly Dictionary<ActionARealiserEnum, RequestHandlerBase.ContextResolver> DictionnaireMutualisationContexte =
        new Dictionary<ActionARealiserEnum, RequestHandlerBase.ContextResolver>
        {
            {
                ActionARealiserEnum.RendezVousAssocierReservation,
                GetReferentielListeMission
            },
        };

    /// <summary>
    /// Keys join ConsultFormAction with the endpoint enum's name, so lookups must build the key the
    /// same way.
    /// </summary>
    internal static readonly Dictionary<string, Type> TypeLookup = new Dictionary<string, Type>
    {
        {
            ActionTypeEnum.ConsultFormAction + EndPointUrlEnum.RendezVousListeMissionConsultation.ToString(),
            typeof(string)
        },
    };
}
