/*
 * Defines the data shapes the dispatch API uses for a transport. They hold values only, through
 * settable properties, and contain no logic. The main record holds identifiers, status, pricing,
 * references and pickup and delivery steps. It also holds packing and an optional group of
 * included service and customer objects. The current packing shape uses capped collections, while
 * the V1 shapes use plain lists. A V1 reference shape pairs a numbered string with a transport id.
 */
using TorreRix.Engine.API.DispatchUser.Customers;
using TorreRix.Engine.API.DispatchUser.Packages;
using TorreRix.Engine.API.DispatchUser.Services;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// Mission and quotation fields use nullable types, so a transport's mission or quotation links
    /// may be left unset.
    /// </summary>
    public class TransportDto : IDispatchApiDto
    {
        public Guid Uid { get; set; }
        public int TransportId { get; set; }
        public int? MissionNumber { get; set; }
        public Guid? MissionUid { get; set; }
        public String MissionTrackId { get; set; }

        /// <summary>
        /// Número correspondiente al presupuesto que generó este transporte.
        /// </summary>
        public int? QuotationNumber { get; set; }
        public Guid? QuotationUid { get; set; }
        public String QuotationTrackId { get; set; }

        /// <summary>
        /// Indica si el presupuesto que generó este transporte ha sido archivado.
        /// </summary>
        public Boolean? IsQuotationArchived { get; set; }
        /// <summary>
        /// Indica si el presupuesto que generó este transporte estuvo pendiente de aprobación.
        /// </summary>
        public Boolean? IsQuotationSubjectToApproval { get; set; }

        public int? SourceQuotationNumber { get; set; }
        public int RoundId { get; set; }
        public String CustomerCode { get; set; }
        public String AgencyCode { get; set; }
        public String OrdererCode { get; set; }
        public String OrdererName { get; set; }
        public String Status { get; set; }
        public String SubStateCode { get; set; }
        public NoTimeZoneDateTimeDto CustomerCallDateTime { get; set; }
        public Int32? DriverId { get; set; }
        public String Sign { get; set; }
        public String SecretCode { get; set; }
        public String Notes { get; set; }
        public Boolean IsRoundTrip { get; set; }
        public Boolean HasBankData { get; set; }
        public String ServiceCode { get; set; }
        /// <summary>
        /// Sub-services are wrapped in CappedCollectionDto rather than a plain list, the same
        /// wrapper the current packing shape uses.
        /// </summary>
        public CappedCollectionDto<TransportSubServiceDto> SubServices { get; set; }
        public TransportPickupStepDto PickupStep { get; set; }
        public TransportDeliveryStepDto DeliveryStep { get; set; }
        public TransportPackingDto Packing { get; set; }

        public Decimal? DistanceKm { get; set; }

        /// <summary>
        /// SellPrice and ForcedSellPrice are non-nullable decimals, so they read as zero when never
        /// assigned, while the fuel surcharge can be null.
        /// </summary>
        public Decimal SellPrice { get; set; }
        /// <summary>
        /// Indica un precio total final que debe ser respetado en el proceso de regenerar precios.
        /// </summary>
        public Decimal ForcedSellPrice { get; set; }
        public Decimal? SellFuelSurchargePrice { get; set; }
        public String SellCurrencyCode { get; set; }
        public String Reference1 { get; set; }
        public String Reference2 { get; set; }
        public String Reference3 { get; set; }
        public TransportCommentDto Comment { get; set; }

        public TransportCashOnDeliveryDto CashOnDelivery { get; set; }
        /// <summary>
        /// Included groups full ServiceDto and CustomerDto objects. As a reference type it may be
        /// null when nothing is attached.
        /// </summary>
        public TransportIncludedDto Included { get; set; }
    }

    public class TransportIncludedDto : IDispatchApiDto
    {
        public ServiceDto Service { get; set; }

        public CustomerDto Customer { get; set; }
    }

    public class TransportPackingDto : IDispatchApiDto
    {
        public CappedCollectionDto<PackageLineDto> Lines { get; set; }
        public CappedCollectionDto<PackagesTotalBulkSizeDto> TotalBulkSizes { get; set; }
    }

    /// <summary>
    /// The V1 packing variant keeps the same two members but uses List properties and V1 line types
    /// instead of capped collections.
    /// </summary>
    public class TransportPackingV1Dto : IDispatchApiDto
    {
        public List<PackageLineV1Dto> Lines { get; set; }
        public List<PackagesTotalBulkSizeV1Dto> TotalBulkSizes { get; set; }
    }

    /// <summary>
    /// Adds an integer TransportId to what NumberedStringV1Dto carries.
    /// </summary>
    public class TransportReferenceV1Dto : NumberedStringV1Dto
    {
        public Int32 TransportId { get; set; }
    }
}
