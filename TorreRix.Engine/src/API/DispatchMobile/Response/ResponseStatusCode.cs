namespace TorreRix.Engine.API.DispatchMobile.Response
{
    /// <summary>
    /// Codes grouped by thousands: 1000 mobile module, 2000 site, 3000 manager, 8000 call errors.
    /// </summary>
    internal enum ResponseStatusCode
    {
        /// <summary>
        /// 200 Ok
        /// </summary>
        Ok = 0,

        /// <summary>
        /// 200 Ok but we have warnings.
        /// </summary>
        OkWithWarnings = 1,

        // 1000 : DispatchMobile Module issue
        /// <summary>
        /// 1000 Standards communications.
        /// </summary>
        DisconnectedMobileModule = 1000,
        /// <summary>
        /// 1001 URL not reachable
        /// </summary>
        UnreachableMobileModule = 1001,
        /// <summary>
        /// 1002 Unauthorized access to the mobile module.
        /// </summary>
        UnauthorizedAccessToMobileModule = 1002,
        /// <summary>
        /// 1003 Internal mobile module error.
        /// </summary>
        InternalMobileModuleError = 1003,
        /// <summary>
        /// 1004 Weird error when DispatchMobile Manager returns a 400 codes or 500 code but with bad content.
        /// </summary>
        UnableToFormatResponseFromMobileManager = 1004, 
        /// <summary>
        /// 1005 Session expired
        /// </summary>
        SessionExpired = 1005,

        // 2000 : DispatchMobile.Site issue
        /// <summary>
        /// 2000 DispatchMobile.Module.Module issue
        /// </summary>
        UnreachableMobileSite = 2000,
        /// <summary>
        /// 2001 DispatchMobile.Module.Module issue
        /// </summary>
        UnauthorizedAccessToMobileSite = 2001,
        /// <summary>
        /// 2002 DispatchMobile.Module.Module issue
        /// </summary>
        BadRequestOnMobileSite = 2002,

        // 3000 : DispatchFilter.Mobile manager issue
        /// <summary>
        /// 3000 User is not authorized to access DispatchMobile.
        /// </summary>
        UnauthorizedAccessToMobileManager = 3000,
        /// <summary>
        /// 3001 Web UI Error code.
        /// </summary>
        BadRequestOnMobileManager = 3001,

        // 8000 : DispatchMobile Calls Error codes
        /// <summary>
        /// 8000 The credential license does not match the license on the server.
        /// </summary>
        WrongLicense = 8000, 
        /// <summary>
        /// 8001 Password or user name is incorrect.
        /// </summary>
        BadCredentials = 8001, 
        /// <summary>
        /// 8002 Missing mandatory fields.
        /// </summary>
        MissingMandatoryFields = 8002,
        /// <summary>
        /// 8003 The accessor tried to load an entity that does not exist.
        /// </summary>
        EntityNotFound = 8003,
        /// <summary>
        /// 8004 The accessor tried to load a transport but he is neither its driver or immatriculation.
        /// </summary>
        UnauthorizedAccessToTransport = 8004,
        /// <summary>
        /// 8005 The driver tried to load a transport that does not exist.
        /// </summary>
        TransportNotFound = 8005,
        /// <summary>
        /// 8006 One the Customer cannot be found.
        /// </summary>
        CustomerNotFound = 8006,
        /// <summary>
        /// 8007 One the Agency cannot be found.
        /// </summary>
        AgencyNotFound = 8007,
        /// <summary>
        /// 8008 One the Service cannot be found.
        /// </summary>
        ServiceNotFound = 8008,
        /// <summary>
        /// 8009 One the PackageType cannot be found.
        /// </summary>
        PackageTypeNotFound = 8009,
        /// <summary>
        /// 8010 Missing rights for the action.
        /// </summary>
        Forbidden = 8010,
        /// <summary>
        /// Value 8011, between Forbidden (8010) and UnableToProceedDueToData (8012).
        /// </summary>
        UnableToProceed = 8011,
        /// <summary>
        /// 8012 Filter says: "Unabel to proceed for this action because of the data encountered during the request"
        /// </summary>
        UnableToProceedDueToData = 8012
    }
}
