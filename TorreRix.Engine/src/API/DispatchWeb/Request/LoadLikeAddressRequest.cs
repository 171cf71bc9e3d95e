/*
 * Gathers the search settings for a partial address lookup: which field to search, the codes that
 * narrow it, the text to match, where to start, and how many results to return. The constructor
 * fills in the search field and result cap, so only the remaining fields start at their declared
 * or type defaults.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	/// <summary>
	/// Les paramètres supplémentaires pour la méthode de routeage LoadLikeAddress
	/// </summary>
	internal class LoadLikeAddressRequest : RequestType
	{

		/// <summary>
		/// Has no initializer, and since the enum starts at 1, a zero value would not be a member;
		/// the constructor sets it to Name.
		/// </summary>
		private eSearchField searchField;

		private string clientCode = null;

		private string ordererCode = null;

		/// <summary>
		/// Null here, but the constructor sets it to 30, so a new request is capped at 30 unless
		/// the caller changes it.
		/// </summary>
		private int? maxResult = null;

		private bool addressPartMustExactlyMatch = false;

		private string addressPartToStartSearch = null;

		private string addressPart = null;

		/// <summary>
		/// Left at the bool default of false, as is the flag for orderer-tracked addresses.
		/// </summary>
		private bool loadFullAddressObject;

		/// <summary>
		/// Null means no starting address id was given.
		/// </summary>
		private int? addressIdToStartSearch = null;

		private bool onlyOrdererTrackedAddresses;

		/// <summary>
		/// Current field used for search mode
		/// </summary>
		public enum eSearchField
		{
			Name = 1,
			Street = 2,
			AddressLines = 3,
			ExternalCode = 4
		}

		/// <summary>
		/// Runs the base constructor first, then sets the result cap to 30 and the search field to
		/// Name through their properties.
		/// </summary>
		public LoadLikeAddressRequest() : base()
		{
			MaxResult = 30;
			SearchField = eSearchField.Name;
		}

		public eSearchField SearchField
		{
			get
			{
				return searchField;
			}
			set
			{
				searchField = value;
			}
		}

		public string ClientCode
		{
			get
			{
				return clientCode;
			}
			set
			{
				clientCode = value;
			}
		}

		public string OrdererCode
		{
			get
			{
				return ordererCode;
			}
			set
			{
				ordererCode = value;
			}
		}

		public int? MaxResult
		{
			get
			{
				return maxResult;
			}
			set
			{
				maxResult = value;
			}
		}

		public bool AddressPartMustExactlyMatch
		{
			get
			{
				return addressPartMustExactlyMatch;
			}
			set
			{
				addressPartMustExactlyMatch = value;
			}
		}

		public string AddressPartToStartSearch
		{
			get
			{
				return addressPartToStartSearch;
			}
			set
			{
				addressPartToStartSearch = value;
			}
		}

		public string AddressPart
		{
			get
			{
				return addressPart;
			}
			set
			{
				addressPart = value;
			}
		}

		public bool LoadFullAddressObject
		{
			get
			{
				return loadFullAddressObject;
			}
			set
			{
				loadFullAddressObject = value;
			}
		}

		public int? AddressIdToStartSearch
		{
			get
			{
				return addressIdToStartSearch;
			}
			set
			{
				addressIdToStartSearch = value;
			}
		}

		public bool OnlyOrdererTrackedAddresses
		{
			get
			{
				return onlyOrdererTrackedAddresses;
			}
			set
			{
				onlyOrdererTrackedAddresses = value;
			}
		}

	}

}
