using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Controllers.API.DispatchMobile
{
	/// <summary>
	/// Barcode matching result
	/// </summary>
	public sealed class BarcodeMatchResult
	{
		/// <summary>
		/// Individual id
		/// </summary>
		public int? IdIndividu { get; set; }

		/// <summary>
		/// String to display on the left of the decoy (has no signification)
		/// </summary>
		public string StringToDisplay { get; set; }

		/// <summary>
		/// Or id
		/// </summary>
		public int? IdOr { get; set; }

		/// <summary>
		/// Shared transport code
		/// </summary>
		public string MutualizedScheduledTransportCode { get; set; }

		/// <summary>
		/// Remote OM id
		/// </summary>
		public int? IdOmDistant { get; set; }

		/// <summary>
		/// OM id
		/// </summary>
		public int? IdOm { get; set; }

		/// <summary>
		/// Pick up or delivery
		/// </summary>
		public EnlevementLivraisonEnum TrackingAction { get; set; } = EnlevementLivraisonEnum.NonDefini;

		/// <summary>
		/// Ot id
		/// </summary>
		public int? IdOt { get; set; }

		/// <summary>
		/// Remote OT id
		/// </summary>
		public int? IdOtr { get; set; }

		/// <summary>
		/// Colis id
		/// </summary>
		public int? IdColis { get; set; }

		/// <summary>
		/// Package typology code
		/// </summary>
		public string PackageTypologyCode { get; set; }

		/// <summary>
		/// Client family code
		/// </summary>
		public string CustomerFamilyCode { get; set; }

		/// <summary>
		/// Package number
		/// </summary>
		public int? PackageNumber { get; set; }

		/// <summary>
		/// Package count
		/// </summary>
		public int? PackageCount { get; set; }

		/// <summary>
		/// Address id
		/// </summary>
		public int? AddressId { get; set; }

		/// <summary>
		/// Main address ids
		/// </summary>
		public List<int> MainAddressIds { get; set; } = new List<int>();

		/// <summary>
		/// Pickup address ids
		/// </summary>
		public List<int> PickupAddressIds { get; set; } = new List<int>();

		/// <summary>
		/// Delivery address ids
		/// </summary>
		public List<int> DeliveryAddressIds { get; set; } = new List<int>();

		/// <summary>
		/// Anomaly address ids
		/// </summary>
		public List<int> AnomalyAddressIds { get; set; } = new List<int>();

		/// <summary>
		/// External address code
		/// </summary>
		public string ExternalAddressCode { get; set; }

		/// <summary>
		/// External main address codes
		/// </summary>
		public List<string> ExternalMainAddressCodes { get; set; } = new List<string>();

		/// <summary>
		/// External pickup address codes
		/// </summary>
		public List<string> ExternalPickupAddressCodes { get; set; } = new List<string>();

		/// <summary>
		/// External delivery address codes
		/// </summary>
		public List<string> ExternalDeliveryAddressCodes { get; set; } = new List<string>();

		/// <summary>
		/// External anomaly address codes
		/// </summary>
		public List<string> ExternalAnomalyAddressCodes { get; set; } = new List<string>();

		/// <summary>
		/// Reference 1
		/// </summary>
		public string Reference1 { get; set; }

		/// <summary>
		/// Reference 2
		/// </summary>
		public string Reference2 { get; set; }

		/// <summary>
		/// Reference 3
		/// </summary>
		public string Reference3 { get; set; }

		/// <summary>
		/// Package code
		/// </summary>
		public string PackageCode { get; set; }

		/// <summary>
		/// Customer code
		/// </summary>
		public string CustomerCode { get; set; }

		/// <summary>
		/// Barcode of the match result
		/// </summary>
		public string Barcode { get; set; }

		/// <summary>
		/// Indicates if the check succeeded
		/// </summary>
		public bool IsMatching { get; set; }

		/// <summary>
		/// Indicates where the match as found
		/// </summary>
		public int Precision { get; set; }

		/// <summary>
		/// Barcode matching configuration
		/// </summary>
		public BarcodeConfiguration Configuration { get; set; }

		/// <summary>
		/// True when any internal id or external code is set. A null ExternalAddressCode counts as
		/// absent, while AddressId 0 counts as present.
		/// </summary>
		internal bool HasAnyAddress()
		{
			if (AddressId.HasValue || !ExternalAddressCode.IsNullOrWhiteSpace() || !MainAddressIds.IsCollectionNullOrEmpty() || !AnomalyAddressIds.IsCollectionNullOrEmpty())
			{
				return true;
			}

			// Pickup and delivery ids are checked after the main and anomaly ids; the order does
			// not change the result.
			if (!PickupAddressIds.IsCollectionNullOrEmpty() || !DeliveryAddressIds.IsCollectionNullOrEmpty())
			{
				return true;
			}

			// External code lists are only consulted when no internal id field is set.
			return !ExternalAnomalyAddressCodes.IsCollectionNullOrEmpty() || !ExternalPickupAddressCodes.IsCollectionNullOrEmpty() || !ExternalDeliveryAddressCodes.IsCollectionNullOrEmpty() || !ExternalMainAddressCodes.IsCollectionNullOrEmpty();
		}

		/// <summary>
		/// Internal ids are tried first and external codes second; either one matching is enough.
		/// With both arguments null or blank the result is always false.
		/// </summary>
		internal bool MatchesAddress(int? internalAddressId, string externalAddressCode)
		{
			// Example: with AddressId 12 and PickupAddressIds [40, 41], an argument of 41 matches
			// through the pickup list.
			if (internalAddressId.HasValue && IsAddressMatching(internalAddressId.Value))
			{
				return true;
			}

			// A blank code is never compared, so an empty argument cannot match an empty
			// ExternalAddressCode.
			if (!externalAddressCode.IsNullOrWhiteSpace() && IsAddressMatching(externalAddressCode))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Every id field is searched, so a match does not tell which kind of address (anomaly,
		/// pickup, delivery, main) was hit.
		/// </summary>
		private bool IsAddressMatching(int id)
		{
			// Lifted nullable comparison: a null AddressId never equals a given id.
			if (AddressId == id)
			{
				return true;
			}

			if (!AnomalyAddressIds.IsCollectionNullOrEmpty() && AnomalyAddressIds.Contains(id))
			{
				return true;
			}

			if (!PickupAddressIds.IsCollectionNullOrEmpty() && PickupAddressIds.Contains(id))
			{
				return true;
			}

			if (!DeliveryAddressIds.IsCollectionNullOrEmpty() && DeliveryAddressIds.Contains(id))
			{
				return true;
			}

			if (!MainAddressIds.IsCollectionNullOrEmpty() && MainAddressIds.Contains(id))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Compares against the single code exactly, then searches every code list through
		/// SafeContains with its flag set to true.
		/// </summary>
		private bool IsAddressMatching(string externalAddressCode)
		{
			// This first comparison is ordinal and case-sensitive; differently cased values can
			// still be found through the lists.
			if (ExternalAddressCode == externalAddressCode)
			{
				return true;
			}

			if (!ExternalAnomalyAddressCodes.IsCollectionNullOrEmpty() && ExternalAnomalyAddressCodes.SafeContains(externalAddressCode, true))
			{
				return true;
			}

			if (!ExternalPickupAddressCodes.IsCollectionNullOrEmpty() && ExternalPickupAddressCodes.SafeContains(externalAddressCode, true))
			{
				return true;
			}

			if (!ExternalDeliveryAddressCodes.IsCollectionNullOrEmpty() && ExternalDeliveryAddressCodes.SafeContains(externalAddressCode, true))
			{
				return true;
			}

			if (!ExternalMainAddressCodes.IsCollectionNullOrEmpty() && ExternalMainAddressCodes.SafeContains(externalAddressCode, true))
			{
				return true;
			}

			return false;
		}
	}
}
