/*
 * Carries a mission-update request as plain data. It holds an order number, reference and
 * proof-of-delivery strings, a reported position, and full pickup and delivery point records, plus
 * selectors that name which of these fields are to be applied. Selection can be given two ways.
 * The hidden bit-flag property UpdatesToApply covers nine text and size fields.
 * ListOfUpdateToApply holds MissionFieldEnum codes, which also reach the pickup block (100-122),
 * the delivery block (200-222) and the transport-security flag (300). Every property is a bare
 * get/set over its own field with no checks, so whoever builds or reads the request must keep
 * values and selectors consistent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
	/// <summary>
	/// Derives from RequestType, but nothing here overrides or calls into the base, so the class
	/// adds only state. No constructor is declared, so until a setter runs, reference fields are
	/// null, numbers are zero, bools are false and DateTime fields are DateTime.MinValue.
	/// </summary>
	public class RequestUpdateMissionFields : RequestType
	{
		/// <summary>
		/// Bit set of MissionFieldsEnum values, defaulting to None (0), meaning nothing is
		/// selected.
		/// </summary>
		private RequestUpdateMissionFields.MissionFieldsEnum updatesToApply;
		/// <summary>
		/// Plain int, so an unset id reads 0 and cannot be told apart from an explicit zero.
		/// </summary>
		private int internalOrderId;
		private string reference1;
		private string reference2;
		private string reference3;
		private string receipt;
		private string pickupSigner;
		private string pickupComment;
		private string deliverySigner;
		private string deliveryComment;
		/// <summary>
		/// Nullable decimal, so null separates an absent position from a real 0,0 reading, unlike
		/// the non-nullable double point coordinates further down.
		/// </summary>
		private decimal? latitude;
		private decimal? longitude;
		/// <summary>
		/// Nullable like the coordinates. The Utc suffix is only a name: nothing here checks or
		/// converts DateTime.Kind.
		/// </summary>
		private DateTime? positionDateUtc;
		/// <summary>
		/// Pickup point block. Most fields have a like-named MissionFieldEnum code in the 100
		/// range, and the delivery block mirrors it in the 200 range. The enum's ForcedGeolocation
		/// codes (114, 214) have no like-named field, and the point latitude/longitude fields have
		/// no like-named code.
		/// </summary>
		private int pickupPointAddressId;
		private string pickupPointAddressExternalCode;
		private string pickupPointName;
		private string pickupPointStreetNumber;
		private string pickupPointStreet;
		private string pickupPointAdressLine1;
		private string pickupPointAdressLine2;
		private string pickupPointAddressComplement1;
		private string pickupPointAddressComplement2;
		private string pickupPointAddressComplement3;
		private string pickupPointAddressComplement4;
		private string pickupPointPostalCode;
		private string pickupPointCity;
		private string pickupPointCountry;
		/// <summary>
		/// Non-nullable double: an unset coordinate reads 0.0, which is a valid map position, so
		/// the value alone cannot show whether it was set.
		/// </summary>
		private double pickupPointLatitude;
		private double pickupPointLongitude;
		private string pickupPointContactPhone;
		private string pickupPointContactPhone2;
		private string pickupPointContactPhone3;
		/// <summary>
		/// Non-nullable, so it reads DateTime.MinValue when never set, while the planned end date
		/// beside it is nullable and reads null.
		/// </summary>
		private DateTime pickupPointPlannedActionDate;
		/// <summary>
		/// Stored as given; nothing in this class ties it to the planned date or checks it.
		/// </summary>
		private RelDate pickupPointPlannedActionDateCondition;
		private DateTime? pickupPointPlannedEndActionDate;
		private string pickupPointContactEmail;
		private string pickupPointContact;
		/// <summary>
		/// Delivery block mirrors the pickup block field for field, with the same types and the
		/// same defaults.
		/// </summary>
		private int deliveryPointAddressId;
		private string deliveryPointAddressExternalCode;
		private string deliveryPointName;
		private string deliveryPointStreetNumber;
		private string deliveryPointStreet;
		private string deliveryPointAdressLine1;
		private string deliveryPointAdressLine2;
		private string deliveryPointAddressComplement1;
		private string deliveryPointAddressComplement2;
		private string deliveryPointAddressComplement3;
		private string deliveryPointAddressComplement4;
		private string deliveryPointPostalCode;
		private string deliveryPointCity;
		private string deliveryPointCountry;
		private double deliveryPointLatitude;
		private double deliveryPointLongitude;
		private string deliveryPointContactPhone;
		private string deliveryPointContactPhone2;
		private string deliveryPointContactPhone3;
		private DateTime deliveryPointPlannedActionDate;
		private RelDate deliveryPointPlannedActionDateCondition;
		private DateTime? deliveryPointPlannedEndActionDate;
		private string deliveryPointContactEmail;
		private string deliveryPointContact;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private List<Size> totalSizes;
		private bool isTransportSecured;
		/// <summary>
		/// May be null, empty or hold the same code more than once; the class neither removes
		/// duplicates nor checks codes.
		/// </summary>
		private List<RequestUpdateMissionFields.MissionFieldEnum> listOfUpdateToApply;
		private string notes;
		/// <summary>
		/// EditorBrowsable(Never) only hides this property from IntelliSense in other assemblies;
		/// it stays public, so callers can still read and set it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RequestUpdateMissionFields.MissionFieldsEnum UpdatesToApply
		{
			get
			{
				return this.updatesToApply;
			}
			set
			{
				this.updatesToApply = value;
			}
		}
		/// <summary>
		/// No range check; reads 0 when never set.
		/// </summary>
		public int InternalOrderId
		{
			get
			{
				return this.internalOrderId;
			}
			set
			{
				this.internalOrderId = value;
			}
		}
		/// <summary>
		/// Reference1-3, Receipt and the signer and comment strings each have both a
		/// MissionFieldsEnum bit and a MissionFieldEnum code, so either selector form can name
		/// them.
		/// </summary>
		public string Reference1
		{
			get
			{
				return this.reference1;
			}
			set
			{
				this.reference1 = value;
			}
		}
		public string Reference2
		{
			get
			{
				return this.reference2;
			}
			set
			{
				this.reference2 = value;
			}
		}
		public string Reference3
		{
			get
			{
				return this.reference3;
			}
			set
			{
				this.reference3 = value;
			}
		}
		public string Receipt
		{
			get
			{
				return this.receipt;
			}
			set
			{
				this.receipt = value;
			}
		}
		public string PickupSigner
		{
			get
			{
				return this.pickupSigner;
			}
			set
			{
				this.pickupSigner = value;
			}
		}
		public string PickupComment
		{
			get
			{
				return this.pickupComment;
			}
			set
			{
				this.pickupComment = value;
			}
		}
		public string DeliverySigner
		{
			get
			{
				return this.deliverySigner;
			}
			set
			{
				this.deliverySigner = value;
			}
		}
		public string DeliveryComment
		{
			get
			{
				return this.deliveryComment;
			}
			set
			{
				this.deliveryComment = value;
			}
		}
		/// <summary>
		/// Latitude and Longitude are set independently; setting one neither requires nor clears
		/// the other.
		/// </summary>
		public decimal? Latitude
		{
			get
			{
				return this.latitude;
			}
			set
			{
				this.latitude = value;
			}
		}
		public decimal? Longitude
		{
			get
			{
				return this.longitude;
			}
			set
			{
				this.longitude = value;
			}
		}
		public DateTime? PositionDateUtc
		{
			get
			{
				return this.positionDateUtc;
			}
			set
			{
				this.positionDateUtc = value;
			}
		}
		/// <summary>
		/// Setting this property does not add MissionFieldEnum.PickupPointAddressId (100) to
		/// ListOfUpdateToApply; the selector has to be added separately.
		/// </summary>
		public int PickupPointAddressId
		{
			get
			{
				return this.pickupPointAddressId;
			}
			set
			{
				this.pickupPointAddressId = value;
			}
		}
		public string PickupPointAddressExternalCode
		{
			get
			{
				return this.pickupPointAddressExternalCode;
			}
			set
			{
				this.pickupPointAddressExternalCode = value;
			}
		}
		public string PickupPointName
		{
			get
			{
				return this.pickupPointName;
			}
			set
			{
				this.pickupPointName = value;
			}
		}
		public string PickupPointStreetNumber
		{
			get
			{
				return this.pickupPointStreetNumber;
			}
			set
			{
				this.pickupPointStreetNumber = value;
			}
		}
		public string PickupPointStreet
		{
			get
			{
				return this.pickupPointStreet;
			}
			set
			{
				this.pickupPointStreet = value;
			}
		}
		public string PickupPointAdressLine1
		{
			get
			{
				return this.pickupPointAdressLine1;
			}
			set
			{
				this.pickupPointAdressLine1 = value;
			}
		}
		public string PickupPointAdressLine2
		{
			get
			{
				return this.pickupPointAdressLine2;
			}
			set
			{
				this.pickupPointAdressLine2 = value;
			}
		}
		public string PickupPointAddressComplement1
		{
			get
			{
				return this.pickupPointAddressComplement1;
			}
			set
			{
				this.pickupPointAddressComplement1 = value;
			}
		}
		public string PickupPointAddressComplement2
		{
			get
			{
				return this.pickupPointAddressComplement2;
			}
			set
			{
				this.pickupPointAddressComplement2 = value;
			}
		}
		public string PickupPointAddressComplement3
		{
			get
			{
				return this.pickupPointAddressComplement3;
			}
			set
			{
				this.pickupPointAddressComplement3 = value;
			}
		}
		public string PickupPointAddressComplement4
		{
			get
			{
				return this.pickupPointAddressComplement4;
			}
			set
			{
				this.pickupPointAddressComplement4 = value;
			}
		}
		public string PickupPointPostalCode
		{
			get
			{
				return this.pickupPointPostalCode;
			}
			set
			{
				this.pickupPointPostalCode = value;
			}
		}
		public string PickupPointCity
		{
			get
			{
				return this.pickupPointCity;
			}
			set
			{
				this.pickupPointCity = value;
			}
		}
		public string PickupPointCountry
		{
			get
			{
				return this.pickupPointCountry;
			}
			set
			{
				this.pickupPointCountry = value;
			}
		}
		public double PickupPointLatitude
		{
			get
			{
				return this.pickupPointLatitude;
			}
			set
			{
				this.pickupPointLatitude = value;
			}
		}
		public double PickupPointLongitude
		{
			get
			{
				return this.pickupPointLongitude;
			}
			set
			{
				this.pickupPointLongitude = value;
			}
		}
		public string PickupPointContactPhone
		{
			get
			{
				return this.pickupPointContactPhone;
			}
			set
			{
				this.pickupPointContactPhone = value;
			}
		}
		public string PickupPointContactPhone2
		{
			get
			{
				return this.pickupPointContactPhone2;
			}
			set
			{
				this.pickupPointContactPhone2 = value;
			}
		}
		public string PickupPointContactPhone3
		{
			get
			{
				return this.pickupPointContactPhone3;
			}
			set
			{
				this.pickupPointContactPhone3 = value;
			}
		}
		public DateTime PickupPointPlannedActionDate
		{
			get
			{
				return this.pickupPointPlannedActionDate;
			}
			set
			{
				this.pickupPointPlannedActionDate = value;
			}
		}
		public RelDate PickupPointPlannedActionDateCondition
		{
			get
			{
				return this.pickupPointPlannedActionDateCondition;
			}
			set
			{
				this.pickupPointPlannedActionDateCondition = value;
			}
		}
		public DateTime? PickupPointPlannedEndActionDate
		{
			get
			{
				return this.pickupPointPlannedEndActionDate;
			}
			set
			{
				this.pickupPointPlannedEndActionDate = value;
			}
		}
		public string PickupPointContactEmail
		{
			get
			{
				return this.pickupPointContactEmail;
			}
			set
			{
				this.pickupPointContactEmail = value;
			}
		}
		public string PickupPointContact
		{
			get
			{
				return this.pickupPointContact;
			}
			set
			{
				this.pickupPointContact = value;
			}
		}
		public int DeliveryPointAddressId
		{
			get
			{
				return this.deliveryPointAddressId;
			}
			set
			{
				this.deliveryPointAddressId = value;
			}
		}
		public string DeliveryPointAddressExternalCode
		{
			get
			{
				return this.deliveryPointAddressExternalCode;
			}
			set
			{
				this.deliveryPointAddressExternalCode = value;
			}
		}
		public string DeliveryPointName
		{
			get
			{
				return this.deliveryPointName;
			}
			set
			{
				this.deliveryPointName = value;
			}
		}
		public string DeliveryPointStreetNumber
		{
			get
			{
				return this.deliveryPointStreetNumber;
			}
			set
			{
				this.deliveryPointStreetNumber = value;
			}
		}
		public string DeliveryPointStreet
		{
			get
			{
				return this.deliveryPointStreet;
			}
			set
			{
				this.deliveryPointStreet = value;
			}
		}
		public string DeliveryPointAdressLine1
		{
			get
			{
				return this.deliveryPointAdressLine1;
			}
			set
			{
				this.deliveryPointAdressLine1 = value;
			}
		}
		public string DeliveryPointAdressLine2
		{
			get
			{
				return this.deliveryPointAdressLine2;
			}
			set
			{
				this.deliveryPointAdressLine2 = value;
			}
		}
		public string DeliveryPointAddressComplement1
		{
			get
			{
				return this.deliveryPointAddressComplement1;
			}
			set
			{
				this.deliveryPointAddressComplement1 = value;
			}
		}
		public string DeliveryPointAddressComplement2
		{
			get
			{
				return this.deliveryPointAddressComplement2;
			}
			set
			{
				this.deliveryPointAddressComplement2 = value;
			}
		}
		public string DeliveryPointAddressComplement3
		{
			get
			{
				return this.deliveryPointAddressComplement3;
			}
			set
			{
				this.deliveryPointAddressComplement3 = value;
			}
		}
		public string DeliveryPointAddressComplement4
		{
			get
			{
				return this.deliveryPointAddressComplement4;
			}
			set
			{
				this.deliveryPointAddressComplement4 = value;
			}
		}
		public string DeliveryPointPostalCode
		{
			get
			{
				return this.deliveryPointPostalCode;
			}
			set
			{
				this.deliveryPointPostalCode = value;
			}
		}
		public string DeliveryPointCity
		{
			get
			{
				return this.deliveryPointCity;
			}
			set
			{
				this.deliveryPointCity = value;
			}
		}
		public string DeliveryPointCountry
		{
			get
			{
				return this.deliveryPointCountry;
			}
			set
			{
				this.deliveryPointCountry = value;
			}
		}
		public double DeliveryPointLatitude
		{
			get
			{
				return this.deliveryPointLatitude;
			}
			set
			{
				this.deliveryPointLatitude = value;
			}
		}
		public double DeliveryPointLongitude
		{
			get
			{
				return this.deliveryPointLongitude;
			}
			set
			{
				this.deliveryPointLongitude = value;
			}
		}
		public string DeliveryPointContactPhone
		{
			get
			{
				return this.deliveryPointContactPhone;
			}
			set
			{
				this.deliveryPointContactPhone = value;
			}
		}
		public string DeliveryPointContactPhone2
		{
			get
			{
				return this.deliveryPointContactPhone2;
			}
			set
			{
				this.deliveryPointContactPhone2 = value;
			}
		}
		public string DeliveryPointContactPhone3
		{
			get
			{
				return this.deliveryPointContactPhone3;
			}
			set
			{
				this.deliveryPointContactPhone3 = value;
			}
		}
		public DateTime DeliveryPointPlannedActionDate
		{
			get
			{
				return this.deliveryPointPlannedActionDate;
			}
			set
			{
				this.deliveryPointPlannedActionDate = value;
			}
		}
		public RelDate DeliveryPointPlannedActionDateCondition
		{
			get
			{
				return this.deliveryPointPlannedActionDateCondition;
			}
			set
			{
				this.deliveryPointPlannedActionDateCondition = value;
			}
		}
		public DateTime? DeliveryPointPlannedEndActionDate
		{
			get
			{
				return this.deliveryPointPlannedEndActionDate;
			}
			set
			{
				this.deliveryPointPlannedEndActionDate = value;
			}
		}
		public string DeliveryPointContactEmail
		{
			get
			{
				return this.deliveryPointContactEmail;
			}
			set
			{
				this.deliveryPointContactEmail = value;
			}
		}
		public string DeliveryPointContact
		{
			get
			{
				return this.deliveryPointContact;
			}
			set
			{
				this.deliveryPointContact = value;
			}
		}
		/// <summary>
		/// Stores the caller's list reference, not a copy, so changes made to that list after
		/// assignment are seen through TotalSizes.
		/// </summary>
		public List<Size> TotalSizes
		{
			get
			{
				return this.totalSizes;
			}
			set
			{
				this.totalSizes = value;
			}
		}
		/// <summary>
		/// False when unset. Its code, MissionFieldEnum.IsTransportSecured (300), has no
		/// MissionFieldsEnum bit, so only the list form can name it.
		/// </summary>
		public bool IsTransportSecured
		{
			get
			{
				return this.isTransportSecured;
			}
			set
			{
				this.isTransportSecured = value;
			}
		}
		/// <summary>
		/// Assigning replaces the whole list reference. The list is kept apart from UpdatesToApply,
		/// and nothing here merges or reconciles the two.
		/// </summary>
		public List<RequestUpdateMissionFields.MissionFieldEnum> ListOfUpdateToApply
		{
			get
			{
				return this.listOfUpdateToApply;
			}
			set
			{
				this.listOfUpdateToApply = value;
			}
		}
		/// <summary>
		/// Has MissionFieldEnum.Notes (10) but no MissionFieldsEnum bit.
		/// </summary>
		public string Notes
		{
			get
			{
				return this.notes;
			}
			set
			{
				this.notes = value;
			}
		}
		/// <summary>
		/// Field codes grouped by hundreds: 0-10 general fields, 100-122 pickup point, 200-222
		/// delivery point, 300 transport security. Pickup and delivery codes differ by exactly 100,
		/// for example PickupPointCity is 112 and DeliveryPointCity is 212. These are single
		/// values, not bits, so several fields are listed as separate entries rather than combined
		/// with |.
		/// </summary>
		public enum MissionFieldEnum
		{
			/// <summary>
			/// Values after None are implicit and sequential (Reference1 = 1 through Notes = 10),
			/// so inserting a member here renumbers every later one up to Notes and changes what
			/// existing stored or transmitted numbers mean.
			/// </summary>
			None,
			Reference1,
			Reference2,
			Reference3,
			Receipt,
			PickupSigner,
			PickupComment,
			DeliverySigner,
			DeliveryComment,
			TotalSizes,
			Notes,
			PickupPointAddressId = 100,
			PickupPointAddressExternalCode = 101,
			PickupPointName = 102,
			PickupPointStreetNumber = 103,
			PickupPointStreet = 104,
			PickupPointAdressLine1 = 105,
			PickupPointAdressLine2 = 106,
			PickupPointAddressComplement1 = 107,
			PickupPointAddressComplement2 = 108,
			PickupPointAddressComplement3 = 109,
			PickupPointAddressComplement4 = 110,
			PickupPointPostalCode = 111,
			PickupPointCity = 112,
			PickupPointCountry = 113,
			/// <summary>
			/// PickupPointContact (115) is numbered before the phone codes even though its property
			/// is declared after the email, so codes follow this list, not property order.
			/// </summary>
			PickupPointForcedGeolocation = 114,
			PickupPointContact = 115,
			PickupPointContactPhone = 116,
			PickupPointContactPhone2 = 117,
			PickupPointContactPhone3 = 118,
			PickupPointPlannedActionDate = 119,
			PickupPointPlannedActionDateCondition = 120,
			PickupPointPlannedEndActionDate = 121,
			PickupPointContactEmail = 122,
			DeliveryPointAddressId = 200,
			DeliveryPointAddressExternalCode = 201,
			DeliveryPointName = 202,
			DeliveryPointStreetNumber = 203,
			DeliveryPointStreet = 204,
			DeliveryPointAdressLine1 = 205,
			DeliveryPointAdressLine2 = 206,
			DeliveryPointAddressComplement1 = 207,
			DeliveryPointAddressComplement2 = 208,
			DeliveryPointAddressComplement3 = 209,
			DeliveryPointAddressComplement4 = 210,
			DeliveryPointPostalCode = 211,
			DeliveryPointCity = 212,
			DeliveryPointCountry = 213,
			DeliveryPointForcedGeolocation = 214,
			DeliveryPointContact = 215,
			DeliveryPointContactPhone = 216,
			DeliveryPointContactPhone2 = 217,
			DeliveryPointContactPhone3 = 218,
			DeliveryPointPlannedActionDate = 219,
			DeliveryPointPlannedActionDateCondition = 220,
			DeliveryPointPlannedEndActionDate = 221,
			DeliveryPointContactEmail = 222,
			/// <summary>
			/// Set explicitly to 300, outside both point ranges.
			/// </summary>
			IsTransportSecured = 300
		}

		/// <summary>
		/// Members are powers of two so they combine with |, for example Reference1 | Reference3 =
		/// 1 | 4 = 5, and Receipt | TotalSizes = 8 | 256 = 264. Names overlap with MissionFieldEnum
		/// but numbers do not: Receipt is 8 here and 4 there. Converting between the two enums by
		/// casting the integer therefore lands on a different field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Flags]
		public enum MissionFieldsEnum
		{
			/// <summary>
			/// None is 0, so HasFlag(None) is true for any value; an empty selection shows only as
			/// a value equal to None.
			/// </summary>
			None = 0,
			Reference1 = 1,
			Reference2 = 2,
			Reference3 = 4,
			Receipt = 8,
			PickupSigner = 16,
			PickupComment = 32,
			DeliverySigner = 64,
			DeliveryComment = 128,
			/// <summary>
			/// The highest bit is 256. There are no Notes, point or transport-security members, so
			/// in this class those fields can be named only through ListOfUpdateToApply.
			/// </summary>
			TotalSizes = 256
		}
	}
}
