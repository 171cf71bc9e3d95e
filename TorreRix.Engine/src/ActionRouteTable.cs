/*
 * Builds, once when the type is first used, a fixed two-level routing table that pairs each
 * business action with, per API destination, the handler that processes a compiled request against
 * the current workflow context. The outer key is the action and the inner key is the destination,
 * so finding a handler takes two lookups: first the action's inner table, then the destination's
 * handler inside it. All 33 actions listed here are routed only for the DispatchMobile
 * destination. Several actions share one handler, so a change to a shared MissionFilters method
 * affects every action that points to it.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.RequestAndOperation;

/// <summary>
/// A static class has no instances, so the routing state is held entirely in its one static field.
/// That field is filled by the static constructor before any code in the class can read it, so the
/// table is already complete when it is used.
/// </summary>
internal static class ActionRouteTable
{
    /// <summary>
    /// Any method with exactly this shape, taking a CompiledRequest and a WorkflowContext and
    /// returning nothing, can be stored in the table. Each MissionFilters member named below is
    /// converted to this delegate type, so changing either parameter list breaks those conversions
    /// at compile time. Because the delegate returns void, a handler cannot pass a result back as a
    /// return value.
    /// </summary>
    private delegate void CompiledRequestHandler(CompiledRequest compiledRequest, WorkflowContext context);

    /// <summary>
    /// Being readonly, this reference can be assigned only in the static constructor; afterwards it
    /// always points to the same outer table. That does not by itself freeze the inner tables'
    /// contents. Worked lookup: ActionARealiserEnum.API_Place_Get gives its inner table, and
    /// RequestApiDestinationEnum.DispatchMobile in that table gives MissionFilters.PlaceGetFilter.
    /// A pair with no entry, such as any action with a destination other than DispatchMobile,
    /// matches nothing here.
    /// </summary>
    private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>> realisersCreators;
    /// <summary>
    /// Constructeur static de ActionRouteTable.
    /// Variable realisersCreators : Chaque action demande une vision differente du workflow courant
    /// Ce diconnaire est faite de facon a associer les actions métiers appelé par le workflow courant
    /// avec la manière de les décompiler.
    /// </summary>
    static ActionRouteTable()
    {
        // The collection-initializer syntax calls the table's Add method once for each key and
        // value, outer and inner, so FlowDictionary must offer an Add taking a key and a value.
        // Every inner table has exactly one entry. Only AlerteSignaleActiveAllCommune uses
        // AlertCommuneFilter, while the other eleven Alerte actions share AlertFilter. Three
        // place-writing actions share PlaceAddFilter, four place-reading actions share
        // PlaceGetFilter, the two Itineraire actions share RouteFilter, and the three
        // Signalisation actions share SignalisationFilter. To route a new action, add a new outer
        // entry with its own inner table. To add a destination to an existing action, add a pair
        // inside that action's inner table.
        realisersCreators = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>>
        {
            {
                ActionARealiserEnum.AlerteSignaleActiveAllCommune, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertCommuneFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteSignaleActiveAllCoords, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteSignaleActiveDetailAllCommune, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteSignaleActiveDetailAllCoords, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteSignaleActiveLimitAllCommune, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteSignaleActiveLimitAllCoords, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateEtatRecuTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateEtatEnCoursTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateEtatTermineTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateEtatAnnuleTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateEtatRetourTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.AlerteUpdateMarketTrajetComm, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AlertFilter
                    }
                }
            },

            {
                ActionARealiserEnum.SimpleCallWebService, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.WebServiceFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_ChercheAdresseAvecTypeV1, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AddressSearchFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_ChercherItineraire, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.RouteSearchFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Itineraire, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.RouteFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Itineraire_WayPoint_Versionning, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.RouteFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Place_Add, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceAddFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Place_AddOrUpdate, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceAddFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_PlaceWaypointsPascher_AddToLasts, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceAddFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_HistoriqueRecherchePost, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.SearchHistoryPostFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_HistoriqueRechercheGet, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.SearchHistoryGetFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Place_Get, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceGetFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Place_GetHomeAndWork, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceGetFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Place_GetWaypointsRecents, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceGetFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_PlaceWaypointsPascher_GetLastsWaypointsBatch, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.PlaceGetFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_GetInfosItineraire, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.RouteInfoFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_ChercheIdAdresse, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.AddressIdFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_TypesVehicle, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.VehicleTypesFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Report_Current_State, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.ReportStateFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Signalisation_Create, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.SignalisationFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Signalisation_Update, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.SignalisationFilter
                    }
                }
            },

            {
                ActionARealiserEnum.API_Signalisation_Delete, new FlowDictionary<RequestApiDestinationEnum, CompiledRequestHandler>
                {
                    {
                        RequestApiDestinationEnum.DispatchMobile,
                        MissionFilters.SignalisationFilter
                    }
                }
            },
        };
    }
}
