/*
 * Describes, as a tree of nested plain classes, the data a caller sends to create one or more
 * transports in a single command. The command holds a list of transports, and each transport
 * carries its pickup and delivery steps, service, custom subservices, packing, references,
 * comments and cash-on-delivery settings. The classes have no logic and no constructors, so every
 * collection and nested object stays null until a caller or serializer sets it. Every class here,
 * down to the deepest nested one, implements IDispatchApiDto.
 */
namespace TorreRix.Engine.API.DispatchUser.Transports
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    public class CreateMissionV1Command : IDispatchApiDto
    {
        #region Public Properties

        /// <summary>
        /// Nothing here creates this list, so it is null unless assigned, and code reading the
        /// command must handle null as well as empty.
        /// </summary>
        public List<TransportDto> Transports { get; set; }

        #endregion


        public class TransportDto : IDispatchApiDto
        {
            #region Public Properties

            public string CustomerCode { get; set; }

            public string AgencyCode { get; set; }

            public string Receipt { get; set; }

            /// <summary>
            /// Nullable, so a transport may leave out the customer call time entirely.
            /// </summary>
            public DateTime? CustomerCallLocalDateTime { get; set; }

            public StepDto PickupStep { get; set; }

            public StepDto DeliveryStep { get; set; }

            public string ServiceCode { get; set; }

            /// <summary>
            /// Declared as List, while References and Comments below are ICollection, so values
            /// assigned to each must match its own declared type.
            /// </summary>
            public List<SubserviceDto> CustomSubservices { get; set; }

            public PackingDto Packing { get; set; }

            public ICollection<CustomerReferenceDto> References { get; set; }

            public ICollection<CommentDto> Comments { get; set; }

            public CashOnDeliveryDto CashOnDelivery { get; set; }

            #endregion


            /// <summary>
            /// AddressId and Address are both optional, so a step can carry an id, a full address,
            /// both or neither; nothing in this class chooses between them.
            /// </summary>
            public class StepDto : IDispatchApiDto
            {
                #region Public Properties

                public int? AddressId { get; set; }

                public AddressDto Address { get; set; }

                /// <summary>
                /// Null unless set, like every other nested object in this tree.
                /// </summary>
                public TransportDateTimeSlotV1Dto LocalDateTimeSlot { get; set; }

                #endregion


                public class AddressDto : IDispatchApiDto
                {
                    #region Public Properties

                    /// <summary>
                    /// Same pattern as the step: a city may be given by CityId, by a CityDto, by
                    /// both or by neither.
                    /// </summary>
                    public int? CityId { get; set; }

                    public CityDto City { get; set; }

                    public string Name { get; set; }

                    public string StreetNumber { get; set; }

                    public string StreetName { get; set; }

                    public string AddressLine1 { get; set; }

                    public string AddressLine2 { get; set; }

                    public ContactDto Contact { get; set; }

                    #endregion


                    public class CityDto : IDispatchApiDto
                    {
                        #region Public Properties

                        public string CountryCode { get; set; }

                        public string PostCode { get; set; }

                        public string CityName { get; set; }

                        #endregion
                    }


                    public class ContactDto : IDispatchApiDto
                    {
                        #region Public Properties

                        public string ContactName { get; set; }

                        public string Phone { get; set; }

                        public string AlternativePhone { get; set; }

                        public string MobilePhone { get; set; }

                        public string Fax { get; set; }

                        /// <summary>
                        /// May be null, empty, or hold several addresses; no count or format is
                        /// enforced here.
                        /// </summary>
                        public List<string> Emails { get; set; }

                        #endregion
                    }
                }
            }

            public class SubserviceDto : IDispatchApiDto
            {
                #region Public Properties

                public string Code { get; set; }

                /// <summary>
                /// Nullable, unlike Quantity on package lines, so an absent sell quantity stays
                /// distinguishable from zero.
                /// </summary>
                public decimal? SellQuantity { get; set; }

                #endregion
            }

            public class PackingDto : IDispatchApiDto
            {
                #region Public Properties

                public List<PackageLineDto> Lines { get; set; }

                public List<TotalBulkSizeDto> TotalBulkSizes { get; set; }

                #endregion


                public class PackageLineDto : IDispatchApiDto
                {
                    #region Public Properties

                    public int? NatureId { get; set; }

                    public string Nature { get; set; }

                    /// <summary>
                    /// A plain decimal, so an unset quantity reads as 0 rather than null and cannot
                    /// be told apart from an explicit zero.
                    /// </summary>
                    public decimal Quantity { get; set; }

                    public List<PackageReferenceDto> References { get; set; }

                    #endregion


                    public class PackageReferenceDto : IDispatchApiDto
                    {
                        #region Public Properties

                        /// <summary>
                        /// An int, so an unset index reads as 0; nothing here checks that indexes
                        /// within a line are distinct.
                        /// </summary>
                        public int ReferenceIndex { get; set; }

                        public string Value { get; set; }

                        #endregion
                    }
                }


                public class TotalBulkSizeDto : IDispatchApiDto
                {
                    #region Public Properties

                    public string UnitCode { get; set; }

                    /// <summary>
                    /// Defaults to false when not set.
                    /// </summary>
                    public bool IsAutoComputed { get; set; }

                    public decimal Value { get; set; }

                    #endregion
                }
            }

            public class CustomerReferenceDto : IDispatchApiDto
            {
                #region Public Properties

                /// <summary>
                /// Number and Value are independent, and nothing here prevents two references with
                /// the same number.
                /// </summary>
                public int Number { get; set; }

                public string Value { get; set; }

                #endregion
            }

            public class CommentDto : IDispatchApiDto
            {
                #region Public Properties

                /// <summary>
                /// Same shape as CustomerReferenceDto; duplicate numbers are not rejected by this
                /// class.
                /// </summary>
                public int Number { get; set; }

                public string Value { get; set; }

                #endregion
            }


            public class CashOnDeliveryDto : IDispatchApiDto
            {
                #region Public Properties

                /// <summary>
                /// IsEnabled and Price are separate fields, so a price may be present while cash on
                /// delivery is disabled, and an unset Price reads as 0.
                /// </summary>
                public bool IsEnabled { get; set; }

                public decimal Price { get; set; }

                #endregion
            }
        }
    }
}
