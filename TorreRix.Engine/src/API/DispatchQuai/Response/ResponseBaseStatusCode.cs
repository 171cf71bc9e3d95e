namespace TorreRix.Engine.API.DispatchQuai.Response
{
    /// <summary>
    /// Ok is 0; errors grouped by thousands 1000, 2000, 8000, 9000.
    /// </summary>
    internal enum ResponseBaseStatusCode
    {
        /// <summary>
        /// 200 Ok.
        /// </summary>
        Ok = 0,
        /// <summary>
        /// 1000 System error.
        /// </summary>
        SystemError = 1000,
        /// <summary>
        /// 1001 User cannot be loaded.
        /// </summary>
        UserCannotBeLoaded = 1001,
        /// <summary>
        /// 1002 Connecting system error.
        /// </summary>
        ConnectingSystemError = 1002,
        /// <summary>
        /// 1003 The user is already conected.
        /// </summary>
        UserAlreadyConnected = 1003,
        /// <summary>
        /// 2000 Failed to load the mission.
        /// </summary>
        FailedLoadingMission = 2000,
        /// <summary>
        /// 2001 Failed to load the package.
        /// </summary>
        FailedLoadingPackage = 2001,
        /// <summary>
        /// 2002 Failed to apply substate.
        /// </summary>
        FailedToApplySubstate = 2002,
        /// <summary>
        /// 2003 Failed to apply package state.
        /// </summary>
        FailedToApplyPackageState = 2003,
        /// <summary>
        /// 2004 Failed to search entity.
        /// </summary>
        FailedSearchingEntity = 2004,
        /// <summary>
        /// Password or user name is incorrect.
        /// </summary>
        BadCredentials = 8000, 
        /// <summary>
        /// 8001 User already connected and limit reached.
        /// </summary>
        ConnectionsLimitReached = 8001,
        /// <summary>
        /// A system user can't connect.
        /// </summary>
        IsSystemUser = 8002,
        /// <summary>
        /// The account have been disable on Dispatch.
        /// </summary>
        AccountDisabled = 8003,
        /// <summary>
        /// 8004 If a change have been detected on the target database.
        /// </summary>
        SessionExpired = 8004,
        /// <summary>
        /// 9000 On scan the scanned barcode did not match anything in Dispatch.
        /// </summary>
        InvalidSearchScanReference = 9000,
        /// <summary>
        /// 9001 On scan the scan search reference is empty.
        /// </summary>
        BarcodeNullOrEmpty = 9001,
        /// <summary>
        /// 9002 No state found on the target transition.
        /// </summary>
        NoStateToApply = 9002,
        /// <summary>
        /// 9003 The mission could not be found.
        /// </summary>
        MissionNotFound = 9003,
        /// <summary>
        /// 9004 The package could not be found.
        /// </summary>
        PackageNotFound = 9004,
        /// <summary>
        /// 9005 The substate could not be found.
        /// </summary>
        SubstateNotFound = 9005,
        /// <summary>
        /// 9006 The package state could not be found.
        /// </summary>
        PackageStateNotFound = 9006,
        /// <summary>
        /// 9007 A transport could not be casted into the targeted transport type.
        /// </summary>
        TransportCastError = 9007,
        /// <summary>
        /// Value 9008, last of the scan range.
        /// </summary>
        InvalidScanDate = 9008
    }
}
