/*
 * Holds a point of interest as plain data: its name, postal address parts, linked city, family and
 * address ids, optional coordinates, a GeoCoding value and a normalization flag.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class PointOfInterestDetails
	{
		public int Id
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Country
		{
			get;
			set;
		}

		public string City
		{
			get;
			set;
		}

		public string PostalCode
		{
			get;
			set;
		}

		public string StreetNumber
		{
			get;
			set;
		}

		public string Street
		{
			get;
			set;
		}

		public int FamilyId
		{
			get;
			set;
		}

		public int CityId
		{
			get;
			set;
		}

		/// <summary>
		/// Nullable, so a point without coordinates stays null rather than 0,0, which is a real
		/// location.
		/// </summary>
		public double? Latitude
		{
			get;
			set;
		}

		public double? Longitude
		{
			get;
			set;
		}

		public int GeoCoding
		{
			get;
			set;
		}

		public int AddressId
		{
			get;
			set;
		}

		public int FamilyIdToUpdate
		{
			get;
			set;
		}

		public bool AddressNormalized
		{
			get;
			set;
		}
	}
}
