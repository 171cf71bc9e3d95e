/*
 * Holds two static lookup tables that pick workflow code by key, with no methods of their own.
 * requestsApiCreator is indexed first by workflow action and then by dispatch target, and gives a
 * builder that turns the WorkflowContext into an object. taskApiDic is indexed by dispatch target
 * alone, and gives a step handler that works on an IDispatchRequest together with that same
 * context. Both tables are filled once, when the class is first initialized. After that they are
 * read through the nested delegate types ResultHandler and StepHandler, which fix the shape of
 * every entry, so a handler with another signature will not compile into either table.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;

/// <summary>
/// Static holder of the dispatch tables that map workflow actions and dispatch targets to their
/// handlers. It has no instances, and it is internal, so only this assembly can reach it.
/// </summary>
internal static class ActionTables
{
    #region Fields

    /// <summary>
    /// Step handler for each dispatch target, kept apart from the per-action request builders
    /// below. It holds only DispatchMobile, so DispatchWeb and DispatchOrderer have no step handler
    /// in this table, even though the request table has builders for them. To add a target you need
    /// an entry here and also inner entries under the actions that should support it. The value
    /// must match StepHandler, which takes the dispatch request and the workflow context and
    /// returns nothing, so any outcome has to be written into those arguments.
    /// </summary>
    private static readonly FlowDictionary<RequestApiDestinationEnum, StepHandler> taskApiDic = new FlowDictionary<RequestApiDestinationEnum, StepHandler>()
    {
        { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.ExecuteDispatchMobile }
    };

    /// <summary>
    /// Two-level table of request builders: the outer key is the action to perform, and the inner
    /// key is the dispatch target. Most actions list only DispatchMobile, built by LookupHelpers.
    /// Some also list DispatchWeb, built by ColumnConverters. DispatchOrdererTask lists only
    /// DispatchOrderer, and ExportReportTask lists only DispatchWeb. A builder may be shared across
    /// actions: GetCountryFromGeoPosition2Task and GetCountryFromGeoPositionTask both use
    /// BuildGetCountryFromGeoPosition, and TrackAndTraceHistoricIfNoResultsV2Task reuses the
    /// TrackAndTraceHistoricV2 builders for both targets. Swapping one of these shared builders
    /// therefore changes every action that points to it.
    /// </summary>
    private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, ResultHandler>> requestsApiCreator = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, ResultHandler>>()
    {
        #region  (52) Tasks TrackAndTraceHistoricLocalizationIfNoResultsTask
        { ActionARealiserEnum.TrackAndTraceHistoricLocalizationIfNoResultsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricLocalizationIfNoResults }
            }
        },
        #endregion
        #region  (21) Tasks ValidateTrackAndTraceHistoricLocalizationIfNoResultsResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricLocalizationIfNoResultsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricLocalizationIfNoResultsResponse },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebValidateTrackAndTraceHistoricLocalizationIfNoResultsResponse }
            }
        },
        #endregion
        #region  (37) Tasks TrackAndTraceReportIfNoResultsTask
        { ActionARealiserEnum.TrackAndTraceReportIfNoResultsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceReportIfNoResults },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceReportIfNoResults }
            }
        },
        #endregion
        #region  (38) Tasks TrackAndTraceReportV2Task
        { ActionARealiserEnum.TrackAndTraceReportV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceReportV2 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceReportV2 }
            }
        },
        #endregion
        #region  (27) Tasks TrackAndTraceHistoricTask
        { ActionARealiserEnum.TrackAndTraceHistoricTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoric },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceHistoric }
            }
        },
        #endregion
        #region  (28) Tasks TrackAndTraceHistoricV2Task
        { ActionARealiserEnum.TrackAndTraceHistoricV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricV2 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceHistoricV2 }
            }
        },
        #endregion
        #region (29) Task PreValidateServiceTask
        { ActionARealiserEnum.PreValidateServiceTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildPreValidateService },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebPreValidateService }
            }
        },
        #endregion
        #region  (26) Tasks ValidateAsynchronousResponsesTask
        { ActionARealiserEnum.ValidateAsynchronousResponsesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateAsynchronousResponses },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebValidateAsynchronousResponses }
            }
        },
        #endregion
        #region  (39) Tasks CreateServiceRequestTask
        { ActionARealiserEnum.CreateServiceRequestTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCreateServiceRequest },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebCreateServiceRequest }
            }
        },
        #endregion
        #region  (48) Tasks StoreUserRequestInformationTask
        { ActionARealiserEnum.StoreUserRequestInformationTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildStoreUserRequestInformation },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebStoreUserRequestInformation }
            }
        },
        #endregion
        #region (43) Task CreateServiceRequestTaskFNB
        { ActionARealiserEnum.CreateServiceRequestTaskFNB ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCreateServiceRequestFNB }
            }
        },
        #endregion
        #region  (42) Tasks UserHasFirstErrandFreeTask
        { ActionARealiserEnum.UserHasFirstErrandFreeTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildUserHasFirstErrandFree }
            }
        },
        #endregion
        #region (45) Task SendCreateServiceRequestProcessMessagesTaskFNB
        { ActionARealiserEnum.SendCreateServiceRequestProcessMessagesTaskFNB ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildSendCreateServiceRequestProcessMessagesFNB }
            }
        },
        #endregion
        #region (46) Task CreateServiceRequestTaskStopErrand
        { ActionARealiserEnum.CreateServiceRequestTaskStopErrand ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCreateServiceRequestStopErrand }
            }
        },
        #endregion
        #region  (9) Tasks ValidateGetAgentsResponseTask
        { ActionARealiserEnum.ValidateGetAgentsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateGetAgentsResponse }
            }
        },
        #endregion
        #region  (8) Tasks GetAgentsTask
        { ActionARealiserEnum.GetAgentsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetAgents }
            }
        },
        #endregion
        #region  (7) Tasks GetCountryFromGeoPosition2Task
        { ActionARealiserEnum.GetCountryFromGeoPosition2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCountryFromGeoPosition }
            }
        },
        #endregion
        #region  (6) Tasks GetCountryFromGeoPositionTask
        { ActionARealiserEnum.GetCountryFromGeoPositionTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCountryFromGeoPosition }
            }
        },
        #endregion
        #region  (5) Tasks AssignCountryToRequestElementsTask
        { ActionARealiserEnum.AssignCountryToRequestElementsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildAssignCountryToRequestElements }
            }
        },
        #endregion
        #region  (4) Tasks ValidateTemporarlyListsResponseTask
        { ActionARealiserEnum.ValidateTemporarlyListsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTemporarlyListsResponse }
            }
        },
        #endregion
        #region  (3) Tasks ValidateSynchronousResponsesTask
        { ActionARealiserEnum.ValidateSynchronousResponsesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateSynchronousResponses }
            }
        },
        #endregion
        #region  (2) Tasks GetTemporarlyListsTask
        { ActionARealiserEnum.GetTemporarlyListsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetTemporarlyLists }
            }
        },
        #endregion
        #region  (1) Tasks GetCustomConfigurationTask
        { ActionARealiserEnum.GetCustomConfigurationTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCustomConfiguration }
            }
        },
        #endregion
        #region  (10) Tasks GetAgentLocalizationsTask
        { ActionARealiserEnum.GetAgentLocalizationsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetAgentLocalizations },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebGetAgentLocalizations }
            }
        },
        #endregion
        #region  (34) Tasks TrackAndTraceHistoricIfNoResultsV2Task
        { ActionARealiserEnum.TrackAndTraceHistoricIfNoResultsV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricV2 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceHistoricV2 }
            }
        },
        #endregion
        #region  (50) Tasks TrackAndTraceReportV3Task
        { ActionARealiserEnum.TrackAndTraceReportV3Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceReportV3 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceReportV3 }
            }
        },
        #endregion
        #region  (35) Tasks TrackAndTraceHistoricLocalizationTask
        { ActionARealiserEnum.TrackAndTraceHistoricLocalizationTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricLocalization },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceHistoricLocalization }
            }
        },
        #endregion
        #region  (36) Tasks TrackAndTraceHistoricLocalizationV2Task
        { ActionARealiserEnum.TrackAndTraceHistoricLocalizationV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricLocalizationV2 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceHistoricLocalizationV2 }
            }
        },
        #endregion
        #region  (40) Tasks SendCreateServiceRequestProcessMessagesTask
        { ActionARealiserEnum.SendCreateServiceRequestProcessMessagesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildSendCreateServiceRequestProcessMessages }
            }
        },
        #endregion
        #region  (41) Tasks StoreUserCreditsTask
        { ActionARealiserEnum.StoreUserCreditsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildStoreUserCredits }
            }
        },
        #endregion
        #region  (22) Tasks TrackAndTraceReportTask
        { ActionARealiserEnum.TrackAndTraceReportTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceReport },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceReport }
            }
        },
        #endregion
        #region  (30) Tasks SendNotificationsTask
        { ActionARealiserEnum.SendNotificationsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildSendNotifications }
            }
        },
        #endregion
        #region  (31) Tasks SendLaundryNotificationsTask
        { ActionARealiserEnum.SendLaundryNotificationsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildSendLaundryNotifications }
            }
        },
        #endregion
        #region  (32) Tasks GetCurrentCustomerDeliveryPaymentMethodTask
        { ActionARealiserEnum.GetCurrentCustomerDeliveryPaymentMethodTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCurrentCustomerDeliveryPaymentMethod }
            }
        },
        #endregion
        #region  (33) Tasks TrackAndTraceHistoricIfNoResultsTask
        { ActionARealiserEnum.TrackAndTraceHistoricIfNoResultsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricIfNoResults }
            }
        },
        #endregion
        #region  (19) Tasks ValidateTrackAndTraceReportIfNoResultsResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceReportIfNoResultsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceReportIfNoResultsResponse }
            }
        },
        #endregion
        #region  (18) Tasks ValidateTrackAndTraceHistoricIfNoResultsV3ResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricIfNoResultsV3ResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricIfNoResultsV3Response }
            }
        },
        #endregion
        #region  (20) Tasks ValidateTrackAndTraceHistoricIfNoResultsV2ResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricIfNoResultsV2ResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricIfNoResultsV2Response }
            }
        },
        #endregion
        #region  (14) Tasks GetUpgradeServiceRequestOverheadTimeTask
        { ActionARealiserEnum.GetUpgradeServiceRequestOverheadTimeTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetUpgradeServiceRequestOverheadTime }
            }
        },
        #endregion
        #region  (13) Tasks GetUpgradeServiceRequestByCustomerTask
        { ActionARealiserEnum.GetUpgradeServiceRequestByCustomerTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetUpgradeServiceRequestByCustomer }
            }
        },
        #endregion
        #region  (17) Tasks ValidateTrackAndTraceHistoricLocalizationIfNoResultsV2ResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricLocalizationIfNoResultsV2ResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricLocalizationIfNoResultsV2Response }
            }
        },
        #endregion
        #region  (11) Tasks ValidateGetAgentLocalizationsResponseTask
        { ActionARealiserEnum.ValidateGetAgentLocalizationsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateGetAgentLocalizationsResponse }
            }
        },
        #endregion
        #region  (12) Tasks GetUpgradeServicesByPriorityTask
        { ActionARealiserEnum.GetUpgradeServicesByPriorityTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetUpgradeServicesByPriority }
            }
        },
        #endregion
        #region  (15) Tasks ValidateTrackAndTraceHistoricLocalizationIfNoResultsV3ResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricLocalizationIfNoResultsV3ResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricLocalizationIfNoResultsV3Response }
            }
        },
        #endregion
        #region  (16) Tasks GetRequestByPriorityTask
        { ActionARealiserEnum.GetRequestByPriorityTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetRequestByPriority }
            }
        },
        #endregion
        #region  (25) Tasks CheckRequestTimeoutTask
        { ActionARealiserEnum.CheckRequestTimeoutTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCheckRequestTimeout }
            }
        },
        #endregion
        #region  (23) Tasks ValidateCreateServiceRequestResponseTask
        { ActionARealiserEnum.ValidateCreateServiceRequestResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateCreateServiceRequestResponse }
            }
        },
        #endregion
        #region  (24) Tasks ValidateTrackAndTraceHistoricIfNoResultsResponseTask
        { ActionARealiserEnum.ValidateTrackAndTraceHistoricIfNoResultsResponseTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildValidateTrackAndTraceHistoricIfNoResultsResponse }
            }
        },
        #endregion
        #region (44) Task CreateServiceRequestTaskFNBReverse
        { ActionARealiserEnum.CreateServiceRequestTaskFNBReverse ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCreateServiceRequestFNBReverse }
            }
        },
        #endregion
        #region  (51) Tasks TrackAndTraceHistoricLocalizationIfNoResultsV2Task
        { ActionARealiserEnum.TrackAndTraceHistoricLocalizationIfNoResultsV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricLocalizationIfNoResultsV2 }
            }
        },
        #endregion
        #region  (53) Tasks CalculateCostTaskFNB
        { ActionARealiserEnum.CalculateCostTaskFNB ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCalculateCostFNB }
            }
        },
        #endregion
        #region  (54) Tasks CalculateCostTaskFNBReverse
        { ActionARealiserEnum.CalculateCostTaskFNBReverse ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildCalculateCostFNBReverse }
            }
        },
        #endregion
        #region  (55) Tasks TrackAndTraceHistoricIfNoResultsV3Task
        { ActionARealiserEnum.TrackAndTraceHistoricIfNoResultsV3Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricIfNoResultsV3 }
            }
        },
        #endregion
        #region (56) Task SendCreateServiceRequestProcessMessagesTaskFNBReverse
        { ActionARealiserEnum.SendCreateServiceRequestProcessMessagesTaskFNBReverse ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildSendCreateServiceRequestProcessMessagesFNBReverse }
            }
        },
        #endregion
        #region  (57) Tasks TrackAndTraceHistoricLocalizationIfNoResultsV3Task
        { ActionARealiserEnum.TrackAndTraceHistoricLocalizationIfNoResultsV3Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceHistoricLocalizationIfNoResultsV3 }
            }
        },
        #endregion
        #region  (58) Tasks GetServiceTypesTask
        { ActionARealiserEnum.GetServiceTypesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetServiceTypes }
            }
        },
        #endregion
        #region  (59) Tasks GetServiceStatusesTask
        { ActionARealiserEnum.GetServiceStatusesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetServiceStatuses }
            }
        },
        #endregion
        #region  (60) Tasks GetServicePhasesTask
        { ActionARealiserEnum.GetServicePhasesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetServicePhases }
            }
        },
        #endregion
        #region  (61) Tasks GetStationsTask
        { ActionARealiserEnum.GetStationsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetStations }
            }
        },
        #endregion
        #region  (62) Tasks GetCustomersTask
        { ActionARealiserEnum.GetCustomersTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCustomers }
            }
        },
        #endregion
        #region  (63) Tasks GetOperatorsTask
        { ActionARealiserEnum.GetOperatorsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetOperators }
            }
        },
        #endregion
        #region  (64) Tasks GetBillingAccountsTask
        { ActionARealiserEnum.GetBillingAccountsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetBillingAccounts }
            }
        },
        #endregion
        #region  (65) Tasks GetPaymentTypesTask
        { ActionARealiserEnum.GetPaymentTypesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetPaymentTypes }
            }
        },
        #endregion
        #region  (66) Tasks GetWeightTolerancesTask
        { ActionARealiserEnum.GetWeightTolerancesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetWeightTolerances }
            }
        },
        #endregion
        #region  (67) Tasks GetCustomFieldsTask
        { ActionARealiserEnum.GetCustomFieldsTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetCustomFields }
            }
        },
        #endregion
        #region  (68) Tasks GetPackagesTask
        { ActionARealiserEnum.GetPackagesTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildGetPackages }
            }
        },
        #endregion
        #region  (69) Tasks DispatchOrdererTask
        { ActionARealiserEnum.DispatchOrdererTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchOrderer, DispatchOrdererHandlers.BuildDispatchOrderer }
            }
        },
        #endregion
        #region  (70) Tasks TrackAndTraceOrderTask
        { ActionARealiserEnum.TrackAndTraceOrderTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceOrder },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceOrder }
            }
        },
        #endregion
        #region  (71) Tasks TrackAndTraceOrderV2Task
        { ActionARealiserEnum.TrackAndTraceOrderV2Task ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchMobile, LookupHelpers.BuildTrackAndTraceOrderV2 },
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebTrackAndTraceOrderV2 }
            }
        },
        #endregion
        #region  (72) Tasks ExportReportTask
        { ActionARealiserEnum.ExportReportTask ,
            new FlowDictionary<RequestApiDestinationEnum, ResultHandler>() {
                { RequestApiDestinationEnum.DispatchWeb, ColumnConverters.BuildWebExportReport }
            }
        },
        #endregion
    };

    #endregion

    /// <summary>
    /// Signature every request builder in requestsApiCreator must match. The return type is object,
    /// so callers must cast or otherwise interpret the result for each target. Declaring it after
    /// the fields that use it is legal C#, because declaration order inside a type does not matter.
    /// </summary>
    private delegate object ResultHandler(WorkflowContext workflowContext);

    /// <summary>
    /// Nested type that pairs a value with the dispatch target it belongs to. Both fields are
    /// private and the class has no members that expose them.
    /// </summary>
    internal sealed class RequestState
    {
        /// <summary>
        /// Typed as object to match what a ResultHandler returns.
        /// </summary>
        private object value;
        /// <summary>
        /// Target that the value belongs to. It uses the same enum as the inner keys of
        /// requestsApiCreator.
        /// </summary>
        private RequestApiDestinationEnum destination;
    }

    /// <summary>
    /// Signature for the step handlers in taskApiDic. It returns void, so a handler can only report
    /// its work through the request or the workflow context it is given.
    /// </summary>
    private delegate void StepHandler(IDispatchRequest request, WorkflowContext workflowContext);
}
