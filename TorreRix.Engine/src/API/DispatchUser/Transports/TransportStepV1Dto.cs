/*
 * Holds one transport step as a plain data object: a name, address parts, contact numbers,
 * geocoding and operation zone data, and access and unloading flags. It has only public get/set
 * properties and no logic or validation, so any combination of values can be set. Unset strings
 * stay null. Like TransportSubServiceDto, it implements IDispatchApiDto.
 */
using TorreRix.Engine.API.DispatchUser.Addresses;
using TorreRix.Engine.API.DispatchUser.Services;
using TorreRix.Engine.API.DispatchUser.Time;
using TorreRix.Engine.Core.Enumerations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// Transport step v1 Dto.
    /// </summary>
    public class TransportStepV1Dto
        : IDispatchApiDto
    {
        /// <summary>
        /// A plain int, so an instance whose Id is never assigned reports 0, not a missing value.
        /// </summary>
        public int                               Id                           { get; set; }
        public string                            Name                         { get; set; }
        public string                            StreetNumber                 { get; set; }
        public string                            StreetName                   { get; set; }
        public string                            AddressLine1                 { get; set; }
        public string                            AddressLine2                 { get; set; }
        public string                            ContactName                  { get; set; }
        public string                            Phone                        { get; set; }
        public string                            AlternativePhone             { get; set; }
        public string                            MobilePhone                  { get; set; }
        public string                            Fax                          { get; set; }
        public string                            Email                        { get; set; }
        /// <summary>
        /// Not nullable, so an unset level takes the enum's zero value; the same holds for
        /// OperationZoneStatus.
        /// </summary>
        public GeocodingLevelEnumV1Dto           GeocodingLevel               { get; set; }
        /// <summary>
        /// Latitude and Longitude are nullable and set independently, so a step may have no
        /// coordinates, or only one of the two.
        /// </summary>
        public decimal?                          Latitude                     { get; set; }
        public decimal?                          Longitude                    { get; set; }
        /// <summary>
        /// AddressId and CityId may be null while CityName, PostCode and the other text fields
        /// still hold values.
        /// </summary>
        public int?                              AddressId                    { get; set; }
        public int?                              CityId                       { get; set; }
        public string                            CityName                     { get; set; }
        public string                            PostCode                     { get; set; }
        public string                            SectorCode                   { get; set; }
        public string                            CountryCode                  { get; set; }
        public string                            OperationZoneCode            { get; set; }
        public OperationZoneStatusEnumV1Dto      OperationZoneStatus          { get; set; }
        public bool                              IsHeightRestrictedAccess     { get; set; }
        /// <summary>
        /// A plain int that reads 0 when unset, whether IsHeightRestrictedAccess is true or false;
        /// nothing here links the two.
        /// </summary>
        public int                               HeightLimitation             { get; set; }
        /// <summary>
        /// These flags default to false when a step is built without setting them.
        /// </summary>
        public bool                              IsHatchBackMandatory         { get; set; }
        public bool                              IsWarehousemanMandatory      { get; set; }
        public bool                              IsHandlingEquipmentMandatory { get; set; }
        public bool                              IsSecuritySuitcaseMandatory  { get; set; }
        public bool                              IsSideUnloading              { get; set; }
        public bool                              IsCraneUnloading             { get; set; }
        /// <summary>
        /// Four free-text complements with no length or order rule applied here.
        /// </summary>
        public string                            AddressComplement1           { get; set; }
        public string                            AddressComplement2           { get; set; }
        public string                            AddressComplement3           { get; set; }
        public string                            AddressComplement4           { get; set; }
    }
}
