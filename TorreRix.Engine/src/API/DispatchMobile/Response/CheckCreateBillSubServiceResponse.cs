/*
 * Response payload classes for dispatch-mobile operations on transport distance, vehicles,
 * working-time declarations, mission packages and sub-services, each extending ResponseTypeBase or
 * ResponseType. They add only properties, plus one constructor that starts the package lists
 * empty.
 */
namespace TorreRix.Engine.API.DispatchMobile.Response
{
	using System.Collections.Generic;

	internal class SetTransportDistanceResponse : ResponseTypeBase
    {
        #region Properties (2) 

        public decimal BuyingPrice { get; set; }

        public MissionServiceDetails ServiceDetails { get; set; }

        #endregion Properties 
    }

    internal class SetTransportVehicleResponse : ResponseTypeBase
    {
        #region Properties (1) 

        public Vehicle VehicleDetails { get; set; }

        #endregion Properties 
    }

    internal class SetVehicleResponse : ResponseType
    {
        #region Properties (5) 

        public string VehicleCode { get; set; }

        public string Immatriculation { get; set; }

        /// <summary>
        /// Nullable so a vehicle can be reported with no mileage value instead of a zero.
        /// </summary>
        public int? Mileage { get; set; }

        public string VehicleLabel { get; set; }

        public string VehicleTypeCode { get; set; }

        #endregion Properties 
    }

    internal class SetWorkingTimesDeclarationResponseType:ResponseType
    {
        #region Properties (2) 

        public Declaration Declaration { get; set; }

        public bool HasValueToDeclare { get; set; }

        #endregion Properties 
    }

    internal class UpdateMissionPackagesResponse : ResponseType
    {
        #region Constructors (1) 

        /// <summary>
        /// Creating both lists here lets callers add items or serialize without null checks;
        /// UpdateMissionSubServicesResponse has no such constructor, so its SubServices and
        /// NewSubServiceGuids start null.
        /// </summary>
        public UpdateMissionPackagesResponse()
        {
            Packages = new List<Package>();
            NewPackageIds = new List<int>();
        }

        #endregion Constructors 

        #region Properties (2) 

        public List<Package> Packages { get; set; }

        public List<int> NewPackageIds { get; set; }

        #endregion Properties 
    }

    internal class UpdateMissionSubServicesResponse : ResponseTypeBase
    {
        #region Properties (4) 

        /// <summary>
        /// Prices use decimal, which keeps decimal fractions of money amounts exactly where double
        /// would round them.
        /// </summary>
        public decimal BuyingPriceWithoutTaxes { get; set; }

        public decimal SellingPriceWithoutTaxes { get; set; }

        public List<SubService> SubServices { get; set; }

        public List<string> NewSubServiceGuids { get; set; }

        #endregion Properties 
    }
}
