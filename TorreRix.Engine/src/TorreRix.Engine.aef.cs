internal static partial class MessageHandlerRegistry
{
#if OTHER_VERSION // other version's tag-function table: see notes/engine-core-2.md
    /// <summary>
    /// Maps action names to handlers; lookup is by exact, case-sensitive key, and a duplicate key
    /// throws during type initialization, so each name must appear once. Names and targets need not
    /// match: "GetLocalAccessTokenSavedSecurely" resolves to GetCachedPlatform and
    /// "AttachEventHandlerOnCalendarDateTimeChanged" to ResolvePreviousFormName.
    /// </summary>
    internal static readonly System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver>
      HandlersById = new System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver>
    {
      { "MethodToInvoke", (HandlerHolder.Instance.MethodToInvoke) },
      { "GetRootFolder", (HandlerHolder.Instance.GetRootFolder)
      },
      { "ThrowExceptionIfDeviceTimeInvalid", (HandlerHolder.Instance.ThrowExceptionIfDeviceTimeInvalid) },
      { "GetDeviceId", (HandlerHolder.Instance.GetDeviceId) },
      { "GetPreciseTimestampInMs", (HandlerHolder.Instance.GetPreciseTimestampInMs) },
      { "GetLocalAccessTokenSavedSecurely", (TorreRix.Engine.Tools.PlatformSpecificTools.GetCachedPlatform) },
      { "GetClientTimeZoneName", (TorreRix.Engine.WorkflowEngine.PlatformSpecific.GetClientTimeZoneName) },
      { "GetInstalledIdentifier", (HandlerHolder.Instance.GetInstalledIdentifier) },
      { "GetServerCurrentTime", (HandlerHolder.Instance.GetServerCurrentTime) },
      { "GetDeviceClearInfo", (HandlerHolder.Instance.GetDeviceClearInfo) },
      { "GetUserAccessTokenAndLoginResponse", (HandlerHolder.Instance.GetUserAccessTokenAndLoginResponse) },
      { "GetUserAccessToken", (HandlerHolder.Instance.GetUserAccessToken) },
      { "GetDatabaseVersion", (HandlerHolder.Instance.GetDatabaseVersion) },
      { "GetAdditionnalInformationPlatform", (HandlerHolder.Instance.GetAdditionnalInformationPlatform) },
      { "RevivalServerTOTP", (HandlerHolder.Instance.RevivalServerTOTP) },
      { "ChangeIsoLanguage", (HandlerHolder.Instance.ChangeIsoLanguage) },
      { "TryGetValueFromInstance", (HandlerHolder.Instance.TryGetValueFromInstance) },
      { "DeleteDirectory", (HandlerHolder.Instance.DeleteDirectory) },
      { "DecodeFileEncodedAsUrl", (HandlerHolder.Instance.DecodeFileEncodedAsUrl) },
      { "Csv", (HandlerHolder.Instance.Csv) },
      { "GetCompleteOriginalFileName", (HandlerHolder.Instance.GetCompleteOriginalFileName) },
      { "AppendToObject", (HandlerHolder.Instance.AppendToObject) },
      { "RemoveFromArray", (HandlerHolder.Instance.RemoveFromArray) },
      { "RemoveWhere", (HandlerHolder.Instance.RemoveWhere) },
      { "InsertToArray", (HandlerHolder.Instance.InsertToArray) },
      { "AppendToArray", (HandlerHolder.Instance.AppendToArray) },
      { "CopyAllOf", (HandlerHolder.Instance.CopyAllOf) },
      { "RemoveAllLike", (HandlerHolder.Instance.RemoveAllLike) },
      { "Sum", (HandlerHolder.Instance.Sum) },
      { "MaxValue", (HandlerHolder.Instance.MaxValue) },
      { "MinValue", (HandlerHolder.Instance.MinValue) },
      { "MapSum", (HandlerHolder.Instance.MapSum) },
      { "SafeSum", (HandlerHolder.Instance.SafeSum) },
      { "Max", (HandlerHolder.Instance.Max) },
      { "Min", (HandlerHolder.Instance.Min) },
      { "DecodeMessageToReceive", (HandlerHolder.Instance.DecodeMessageToReceive) },
      { "UrlEncode", (HandlerHolder.Instance.UrlEncode) },
      { "ToBase64", (HandlerHolder.Instance.ToBase64) },
      { "GetB2CADALToken", (HandlerHolder.Instance.GetB2CADALToken) },
      { "GetChallenge", (HandlerHolder.Instance.GetChallenge) },
      { "TotpSha1", (HandlerHolder.Instance.TotpSha1) },
      { "TotpSha256", (HandlerHolder.Instance.TotpSha256) },
      { "AblyCreateClient", (HandlerHolder.Instance.AblyCreateClient) },
      { "AblyUserClient", (HandlerHolder.Instance.AblyUserClient) },
      { "AblyIsReady", (HandlerHolder.Instance.AblyIsReady) },
      { "AblySubscribeToMessage", (HandlerHolder.Instance.AblySubscribeToMessage) },
      { "AblyUnSubscribeToMessage", (HandlerHolder.Instance.AblyUnSubscribeToMessage) },
      { "AblyConnect", (HandlerHolder.Instance.AblyConnect) },
      { "AblyClose", (HandlerHolder.Instance.AblyClose) },
      { "NodeSubscribe", (HandlerHolder.Instance.NodeSubscribe) },
      { "NodeUnsubscribe", (HandlerHolder.Instance.NodeUnsubscribe) },
      { "NodeEmit", (HandlerHolder.Instance.NodeEmit) },
      { "NodeClose", (HandlerHolder.Instance.NodeClose) },
      { "GetCurrentLanguage", (TorreRix.Engine.EmbeddedLocalization.GetCurrentLanguage) },
      { 
      "EnsureProperInitAndValidityOfObject"
      , (HandlerHolder.Instance.EnsureProperInitAndValidityOfObject) }, { "DisableOnePropertyIf", (HandlerHolder.Instance.DisableOnePropertyIf) },
      { "HasDispatchMobileRight", (HandlerHolder.Instance.HasDispatchMobileRight) },
      { "HasDispatchMobilePackageRight", (HandlerHolder.Instance.HasDispatchMobilePackageRight) },
      { "CheckIfUserHasRight", (HandlerHolder.Instance.CheckIfUserHasRight) }, {
      "AttachEventHandlerOnCalendarDateTimeChanged", (TorreRix.Engine.Forms.FormBaseAbstract.ResolvePreviousFormName)
      }, { "ChangePageHeaderState", (HandlerHolder.Instance.ChangePageHeaderState) }, { "ChangeComboBoxValues", (HandlerHolder.Instance.ChangeComboBoxValues) }

      , { "UpdateSubmitState", (HandlerHolder.Instance.UpdateSubmitState) }, { "AutoSelectComboValue", (HandlerHolder.Instance.AutoSelectComboValue) }, { 
      "DataGridMultipleSelectionInitialisation", (HandlerHolder.Instance.DataGridMultipleSelectionInitialisation) }, { "BuildFileUploadScanAnswer"
      , (HandlerHolder.Instance.BuildFileUploadScanAnswer) }, { "AddMaxDimensionsToFileUpload", (HandlerHolder.Instance.AddMaxDimensionsToFileUpload) }, { "GenerateFieldWrapper"
      , (HandlerHolder.Instance.GenerateFieldWrapper) }, { "BuildCustomizableCheckBoxesUI", (HandlerHolder.Instance.BuildCustomizableCheckBoxesUI) }, { "BuildDateTime"
      , (HandlerHolder.Instance.BuildDateTime) }, { "BuildFileUpload", (HandlerHolder.Instance.BuildFileUpload) }, { "BuildRadios", (HandlerHolder.Instance.BuildRadios) }

      , { "GetSuggestFocalPointList", (HandlerHolder.Instance.GetSuggestFocalPointList) }, { "BuildPhoto", (HandlerHolder.Instance.BuildPhoto) }, { 
      "BuildMemo", (HandlerHolder.Instance.BuildMemo) }, { "BuildChecks", (HandlerHolder.Instance.BuildChecks) }, { "BuildSchedules", (HandlerHolder.Instance.BuildSchedules)
      }, { "BuildScan", (HandlerHolder.Instance.BuildScan) }, { "AddFieldTreeViewCheckBox", (HandlerHolder.Instance.AddFieldTreeViewCheckBox) }, {
      "BuildTreeViewChoices", (HandlerHolder.Instance.BuildTreeViewChoices) }, { "MoveCheckedFieldToTop", (HandlerHolder.Instance.MoveCheckedFieldToTop) }

      , { "AutoSelectModelSingleModel", (HandlerHolder.Instance.AutoSelectModelSingleModel) }, { "AutoSelectModelSingleModelForm"
      , (HandlerHolder.Instance.AutoSelectModelSingleModelForm) }, { "AutoSelectModelSingleItem", (HandlerHolder.Instance.AutoSelectModelSingleItem) }, { "AutoSelectModel"
      , (HandlerHolder.Instance.AutoSelectModel) }, { "AutoSelectActionType", (HandlerHolder.Instance.AutoSelectActionType) }, { "AutoSelectPriority"
      , (HandlerHolder.Instance.AutoSelectPriority) }, { "UpdateOk", (HandlerHolder.Instance.UpdateOk) }, { "onOptional", (HandlerHolder.Instance.OnOptional) }, { "onVeto"
      , (HandlerHolder.Instance.OnVeto) }, { "onUpgrade", (HandlerHolder.Instance.OnUpgrade) }, { "onDisable", (HandlerHolder.Instance.OnDisable) }, { "onEnable"
      , (HandlerHolder.Instance.OnEnable) }, { "onDrop", (HandlerHolder.Instance.OnDrop) }, { "onSign", (HandlerHolder.Instance.OnSign) }, { "onIntegrate"
      , (HandlerHolder.Instance.OnIntegrate) }, { "onDeprecate", (HandlerHolder.Instance.OnDeprecate) }, { "Encode", (HandlerHolder.Instance.Encode) }
    };
#endif
    /// <summary>
    /// Generic selector delegate that maps a single input to a result.
    /// </summary>
    internal delegate TResult ValueSelector<TResult, TInput>(TInput input);

#if OTHER_VERSION
    [System.Serializable]
    private sealed partial class HandlerHolder
    {
        /// <summary>
        /// Method-group entries in HandlersById read this field when the registry's static
        /// initializer runs, so the instance is created before the table is built; a null here
        /// would make that initializer throw.
        /// </summary>
        public static readonly HandlerHolder Instance = new HandlerHolder();

        /// <summary>
        /// Shared silent-call callback; it starts null until something assigns it.
        /// </summary>
        public static TorreRix.Engine.MiscTools.CallInSilentDelegate<string> SilentCallback;
    }
#endif
}
internal static partial class MissionHistoryQueries
{
}
internal static partial class OrderQueries
{
    internal partial class OrderFormBase : MissionQueries.MissionQueryOptions
    {
        /// <summary>
        /// Null means the option was never given, which is distinct from false.
        /// </summary>
        private System.Nullable<bool> firstOption = null;

        private System.Nullable<bool> secondOption = null;

        private System.Nullable<bool> thirdOption = null;

        private System.Nullable<bool> fourthOption = null;

        /// <summary>
        /// Unlike the four options above, this is a plain bool and defaults to false.
        /// </summary>
        private bool flag;
    }

#if OTHER_VERSION // no caller; its option accessors exist on neither ExtendedWayPoint nor OrderFormBase: see notes/engine-core-2.md
    internal sealed partial class OrderFormState : OrderFormBase
    {
        /// <summary>
        /// Plain bool, false until SetExtendedOption is called in the constructor.
        /// </summary>
        private bool extendedOption;

        /// <summary>
        /// Copies each option from the waypoint, from the fourth down to the first, then the base
        /// and extended options; a null waypoint throws before any option is set.
        /// </summary>
        public OrderFormState(WayPointQueries2.ExtendedWayPoint wayPoint)
        {
            SetFourthOption(wayPoint.GetFourthOption());
            SetThirdOption(wayPoint.GetThirdOption());
            SetSecondOption(wayPoint.GetSecondOption());
            SetFirstOption(wayPoint.GetFirstOption());
            SetBaseOption(wayPoint.GetBaseOption());
            SetExtendedOption(wayPoint.GetExtendedOption());
        }
    }
#endif
}
internal static partial class OrderStateLabels
{
#if OTHER_VERSION // keyed by OrderState members this version does not have: see notes/engine-core-2.md
    /// <summary>
    /// Icon name per order state. Undefined maps to an empty string, so a caller gets "" rather
    /// than a missing-key error for it; any state left out of this table has no entry at all.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<TorreRix.Engine.API.DispatchMobile.OrderState,string>
      iconNames = new System.Collections.Generic.Dictionary<TorreRix.Engine.API.DispatchMobile.OrderState,System.String>
    {
      { TorreRix.Engine.API.DispatchMobile.OrderState.AwaitingCreation, 
      "OrderStatePipeTemplated" }, { TorreRix.Engine.API.DispatchMobile.OrderState.InCreation
      , "OrderStateWrench" }, { TorreRix.Engine.API.DispatchMobile.OrderState.InPreparation, 
      "OrderStateClock" }, { TorreRix.Engine.API.DispatchMobile.OrderState.Ready, "OrderStateRocket"
      }, { TorreRix.Engine.API.DispatchMobile.OrderState.Current, "OrderStateCar" }, { TorreRix.Engine.API.DispatchMobile.OrderState.Finished
      , "OrderStateFinished" }, { TorreRix.Engine.API.DispatchMobile.OrderState.AwaitingCancellation
      , "OrderStateDduoHexagon" }, { TorreRix.Engine.API.DispatchMobile.OrderState.Canceled, 
      "OrderStateCanceled" }, { TorreRix.Engine.API.DispatchMobile.OrderState.Rejected, "OrderStateRejected"
      }, { TorreRix.Engine.API.DispatchMobile.OrderState.Deleted, "OrderStateTrash" }, {
      TorreRix.Engine.API.DispatchMobile.OrderState.Fictif, "OrderStateTemplatePencil" }
      , { TorreRix.Engine.API.DispatchMobile.OrderState.Verification, "OrderStateVerification"
      }, { TorreRix.Engine.API.DispatchMobile.OrderState.Undefined, string.Empty } };
#endif

    /// <summary>
    /// Holds a current index list next to the one before it, so a change between the two can be
    /// compared.
    /// </summary>
    internal sealed partial class IntIndexState
    {
        private System.Collections.Generic.List<int> indices;

        private System.Collections.Generic.List<int> previousIndices;
    }
}
#if OTHER_VERSION // handler delegate type DestinationHandlerRegistry exists nowhere, handlers absent, no caller: see notes/engine-core-2.md
internal static partial class RequestHandlerRegistry
{
    /// <summary>
    /// Maps request names to handlers; each key must be unique or type initialization fails.
    /// </summary>
    internal static readonly TorreRix.Engine.Core.FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate>
      Handlers = new TorreRix.Engine.Core.FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate>
    {
      { "GetParentFolder", GetParentFolder }, { "MapWaitingPointAndRequestState", 
      MapWaitingPointAndRequestState }, { "OrderByTriggerAndShipLoading", OrderByTriggerAndShipLoading
      }, { "SortMissionToFollow", SortMissionToFollow }, {
      "GetPackage", GetPackage }, { "ChangeMissionPriorityCommand", ChangeMissionPriorityCommand }, { "ChangeMissionSubstateCommand", ChangeMissionSubstateCommand }, {
      "DispatchCommand", DispatchCommand }, { "DispatchChange", DispatchChange
      }
    };
}
#endif
internal static partial class HandlerTable
{
    /// <summary>
    /// Single-entry table; only "GetFormattedOrderOfPackageById" resolves here.
    /// </summary>
    internal static readonly TorreRix.Engine.Core.FlowDictionary<string, RequestDestinationRegistry.RequestHandler>
      Handlers = new TorreRix.Engine.Core.FlowDictionary<string, RequestDestinationRegistry.RequestHandler>
    {
#if OTHER_VERSION // GetFormattedOrderOfPackageById (DispatchOrderer handler) exists nowhere
      { "GetFormattedOrderOfPackageById", GetFormattedOrderOfPackageById }
#endif
    };
}
/// <summary>
/// Keeps a private list of strings that starts empty rather than null.
/// </summary>
internal sealed class StringListHolder
{
    private readonly System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
}
internal static partial class DestinationRouter
{
    /// <summary>
    /// Routes a request destination to its handler; only DispatchMobile and DispatchWeb have
    /// routes, so any other destination value has no entry.
    /// </summary>
    private static readonly TorreRix.Engine.Core.FlowDictionary<TorreRix.Engine.RequestApiDestinationEnum, DestinationRouter.RouteHandler>
      Routes = new TorreRix.Engine.Core.FlowDictionary<TorreRix.Engine.RequestApiDestinationEnum,DestinationRouter.RouteHandler>
    {
      { TorreRix.Engine.RequestApiDestinationEnum.DispatchMobile, DispatchMobileRequestHandler.Handle },
      { 
      TorreRix.Engine.RequestApiDestinationEnum.DispatchWeb, DispatchWebRequestHandler.Handle } }

    ;

    /// <summary>
    /// Signature shared by every route handler: the entities, the workflow context and a flag in,
    /// one workflow response out.
    /// </summary>
    internal delegate TorreRix.Engine.Core.Interfaces.IWorkflowResponse RouteHandler(TorreRix.Engine.IEntities entities, TorreRix.Engine.WorkflowContext context, bool flag);
}
internal sealed partial class ReportNode : TextHolder
{
    /// <summary>
    /// Key and text stay null until Parse sets them; the parameterless constructor leaves them
    /// null.
    /// </summary>
    private string key = null;

    private string text = null;

    /// <summary>
    /// Child nodes, kept in the order they were added; the list is never null.
    /// </summary>
    private readonly System.Collections.Generic.List<ReportNode> children = new System.Collections.Generic.List<ReportNode>();

    private readonly System.Collections.Generic.List<ValueFormatter> formatters = new System.Collections.Generic.List<ValueFormatter>();

    public ReportNode()
    {
    }

    /// <summary>
    /// Parses from source starting at position; position is passed by ref, so after this call it
    /// points past what this node consumed and the caller can continue from there.
    /// </summary>
    public ReportNode(string source, ref int position, System.Text.StringBuilder builder, bool flag)
    {
        Parse(source, ref position, builder, flag);
    }

    /// <summary>
    /// Returns the rendered node instead of the type name, so string interpolation and logging show
    /// the report text.
    /// </summary>
    public override string ToString()
    {
        return Render();
    }
}
