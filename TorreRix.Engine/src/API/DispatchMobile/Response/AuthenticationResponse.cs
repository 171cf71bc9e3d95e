/*
 * Response shapes for the dispatch mobile API, built on one of two base types, ResponseTypeBase or
 * ResponseType. The classes hold only properties and no behaviour. Some constructors create their
 * lists so that a new instance exposes an empty collection instead of null. The other list
 * properties stay null until a value is assigned, so readers must check them before enumerating.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    /// <summary>
    /// Holds the same user, version name, version code and server time as
    /// AuthentificationResponseType below, but derives from ResponseTypeBase and adds a session
    /// token instead of a Name.
    /// </summary>
    class AuthenticationResponse : ResponseTypeBase
    {
        public User User { get; set; }
        public string DispatchMobileVersionName { get; set; }
        public int DispatchMobileVersionCode { get; set; }
        public string SessionToken { get; set; }
        public MachineTime ServerTime { get; set; }
    }

    /// <summary>
    /// Derives from ResponseType rather than ResponseTypeBase, so its inherited members follow that
    /// base type.
    /// </summary>
    class AuthentificationResponseType : ResponseType
    {
        public string Name { get; set; }
        public User User { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public MachineTime ServerTime { get; set; }
    }

    class AutocompleteCityResponseType : ResponseType
    {
        public List<City> CitiesList { get; set; }
    }

    class CheckDriverNotificationsResponseType : ResponseType
    {
        /// <summary>
        /// The two booleans report separate kinds of news, so both can be true in the same
        /// response.
        /// </summary>
        public bool HasOrderModifications { get; set; }
        public int OrderLastHistoryId { get; set; }
        public bool HasNewChatMessages { get; set; }
        public long OrderLastHistoryTick { get; set; }
    }

    class CompensateDepositResponse : ResponseTypeBase
    {
        public bool CompensationOccured { get; set; }
    }
    class ComputeTransportsItineraryResponse : ResponseTypeBase
    {
        public ComputeTransportsItineraryResponse()
        {
            // Only the waypoint list is created here, and ComputeErrorMessage stays null unless it
            // is assigned.
            RecalculatedWaypoints = new List<OrganizedWaypointsIndexes>();
        }

        public string ComputeErrorMessage { get; set; }
        public List<OrganizedWaypointsIndexes> RecalculatedWaypoints { get; set; }
    }

    class CreateLinehaulResponse : ResponseTypeBase
    {
        /// <summary>
        /// Being a plain int, TransportId reads 0 when unset, unlike the nullable TransportId in
        /// CreateRoundResponse.
        /// </summary>
        public int TransportId { get; set; }
        public int LinehaulId { get; set; }
        public string LinehaulLabel { get; set; }
    }

    class CreateMissionResponse : ResponseType
    {
        /// <summary>
        /// No constructor creates this list, so Missions is null until it is assigned.
        /// </summary>
        public List<Mission> Missions { get; set; }
    }

    class CreateRoundResponse : ResponseTypeBase
    {
        public int RoundId { get; set; }
        public string RoundLabel { get; set; }
        /// <summary>
        /// The nullable type lets "no transport" stay distinct from an id of 0.
        /// </summary>
        public int? TransportId { get; set; }
    }

    class DriverGetDeclarationResponseType : ResponseType
    {
        public DriverGetDeclarationResponseType()
        {
            Declarations = new List<Declaration>();
        }
        public List<Declaration> Declarations { get; set; }
    }

    class GetAbsenceReasonResponseType : ResponseType
    {
        /// <summary>
        /// Each entry pairs two strings, using the KeyValuePairOfstringstring type from the
        /// Core.API namespace.
        /// </summary>
        public List<TorreRix.Engine.Core.API.KeyValuePairOfstringstring> AbsenceReasonCode { get; set; }
    }

    class GetAddressDepositBalanceResponse : ResponseTypeBase
    {
        public List<DepositBalance> DepositBalances { get; set; }
    }

    class GetAnomaliesTypesResponse : ResponseType
    {
        public GetAnomaliesTypesResponse()
        {
            Anomalies = new List<Anomaly>();
        }
        public List<Anomaly> Anomalies { get; set; }
    }

    class GetBarcodeConfigurationsResponseType : ResponseType
    {
        /// <summary>
        /// This list is not created at construction and is null until set.
        /// </summary>
        public List<BarcodeConfiguration> BarcodeConfigurations { get; set; }
    }

    class GetChatConversationResponseType : ResponseType
    {
        public List<ChatMessage> Conversation { get; set; }
        /// <summary>
        /// Both photos are plain strings, and nothing here defines their encoding.
        /// </summary>
        public string ContactPhoto { get; set; }
        public string DriverPhoto { get; set; }
    }

    class GetCircuitAddressesResponse : ResponseType
    {
        /// <summary>
        /// Like the other lists with no constructor, CircuitAddresses starts as null.
        /// </summary>
        public List<CircuitAddress> CircuitAddresses { get; set; }
    }

    class GetCompanyParametersResponseType : ResponseType
    {
        public CompanyParameters CompanyParameters { get; set; }
    }

    class GetCurrentDriverAbsenceDeclarationResponseType : ResponseType
    {
        public GetCurrentDriverAbsenceDeclarationResponseType()
        {
            AbsenceList = new List<Absence>();
        }
        public List<Absence> AbsenceList { get; set; }
    }

    class GetCustomParametersResponseType : ResponseType
    {
        public GetCustomParametersResponseType()
        {
            Parameters = new List<CustomParameter>();
        }
        public List<CustomParameter> Parameters { get; set; }
    }

    class GetCustomerResponseType : ResponseType
    {
        public Customer CustomerObject { get; set; }
    }

    class GetDisputesTypesResponse : ResponseType
    {
        public GetDisputesTypesResponse()
        {
            Disputes = new List<Dispute>();
        }
        /// <summary>
        /// Created empty in the constructor, so enumerating it on a new instance yields nothing
        /// instead of throwing.
        /// </summary>
        public List<Dispute> Disputes { get; set; }
    }
}
