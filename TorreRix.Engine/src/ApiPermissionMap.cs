internal static partial class ApiPermissionMap
{
    /// <summary>
    /// The collection initializer calls Add, so a repeated key throws while ApiPermissionMap
    /// initializes and the whole map becomes unusable. Each resolver is bound to the single
    /// PermissionFilterCache.instance, which initializes on first access from this initializer.
    /// </summary>
#if OTHER_VERSION // ResolveField1..20 (bodies lost, keys hidden strings) exist nowhere: no permission tag is resolved
    internal static readonly System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver> apiPermissions = new System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver>(){{ StreamStateHolder.GetString(-2038012668), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField1) }, { StreamStateHolder.GetString(-2038012629), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField2) }, { StreamStateHolder.GetString(-2038012172), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField3) }, { StreamStateHolder.GetString(-2038012231), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField4) }, { StreamStateHolder.GetString(-2038012291), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField5) }, { StreamStateHolder.GetString(-2038012396), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField6) }, { StreamStateHolder.GetString(-2038012370), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField7) }, { StreamStateHolder.GetString(-2038011961), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField8) }, { StreamStateHolder.GetString(-2038012001), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField9) }, { StreamStateHolder.GetString(-2038011983), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField10) }, { StreamStateHolder.GetString(-2038012040), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField11) }, { StreamStateHolder.GetString(-2038012097), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField12) }, { StreamStateHolder.GetString(-2038013760), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField13) }, { StreamStateHolder.GetString(-2038013808), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField14) }, { StreamStateHolder.GetString(-2038013865), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField15) }, { StreamStateHolder.GetString(-2038013924), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField16) }, { StreamStateHolder.GetString(-2038013906), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField17) }, { StreamStateHolder.GetString(-2038013449), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField18) }, { StreamStateHolder.GetString(-2038013510), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField19) }, { StreamStateHolder.GetString(-2038013569), new FieldMapper.FieldResolver(ApiPermissionMap.PermissionFilterCache.instance.ResolveField20) }};
#else
    internal static readonly System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver> apiPermissions = new System.Collections.Generic.Dictionary<string, FieldMapper.FieldResolver>();
#endif

    [System.Serializable]
    private sealed partial class PermissionFilterCache
    {
        /// <summary>
        /// Static cached delegates; they start null and are shared by every user of this class.
        /// </summary>
        public static System.Func<TorreRix.Engine.API.DispatchUser.Users.UserPermissionV1Dto, bool> isActiveUser;

        public static System.Func<TorreRix.Engine.API.DispatchUser.Users.UserPermissionV1Dto, bool> isManagerUser;

        public static System.Func<TorreRix.Engine.API.DispatchUser.Users.UserPermissionV1Dto, bool> isGuestUser;

        /// <summary>
        /// Selectors keyed by different planning properties, held statically so each is created at
        /// most once.
        /// </summary>
        public static MessageHandlerRegistry.ValueSelector<string, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByCode;

        public static MessageHandlerRegistry.ValueSelector<string, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByName;

        public static MessageHandlerRegistry.ValueSelector<string, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByKey;

        public static MessageHandlerRegistry.ValueSelector<int, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningById;

        public static MessageHandlerRegistry.ValueSelector<System.Nullable<System.DateTime>, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByStartDate;

        public static MessageHandlerRegistry.ValueSelector<System.Nullable<System.DateTime>, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByEndDate;

        public static MessageHandlerRegistry.ValueSelector<System.Nullable<int>, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByNullableId;

        public static MessageHandlerRegistry.ValueSelector<System.Nullable<int>, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByNullableCount;

        /// <summary>
        /// Filter and name selector for planning entities; entityFilterB and entityNameSelectorB
        /// form a second pair.
        /// </summary>
        public static System.Func<TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity.PlanningEntityV1Dto, bool> entityFilter;

        public static System.Func<TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity.PlanningEntityV1Dto, string> entityNameSelector;

        public static MessageHandlerRegistry.ValueSelector<string, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByTitle;

        public static System.Func<TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity.PlanningEntityV1Dto, bool> entityFilterB;

        public static System.Func<TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity.PlanningEntityV1Dto, string> entityNameSelectorB;

        public static MessageHandlerRegistry.ValueSelector<string, TorreRix.Engine.API.DispatchUser.Appointments.Plannings.PlanningV1Dto> planningByLabel;

        /// <summary>
        /// Sole instance used as the delegate target for every resolver in apiPermissions.
        /// </summary>
        public static readonly ApiPermissionMap.PermissionFilterCache instance = new ApiPermissionMap.PermissionFilterCache();
    }
}
