/*
 * Gathers a city's postal code, name, country, sector, numeric id, location data and agency into
 * one object with plain get/set properties and no validation.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class City
	{
		private string postalCode;

		private string cityName;

		private string country;

		private string sector;

		/// <summary>
		/// Defaults to 0 when never set, so this class alone cannot tell a zero id from an
		/// unassigned one.
		/// </summary>
		private int cityId;

		private GeoData geoXY;

		private string agency;

		public string PostalCode
		{
			get
			{
				return this.postalCode;
			}
			set
			{
				this.postalCode = value;
			}
		}

		public string CityName
		{
			get
			{
				return this.cityName;
			}
			set
			{
				this.cityName = value;
			}
		}

		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				this.country = value;
			}
		}

		public string Sector
		{
			get
			{
				return this.sector;
			}
			set
			{
				this.sector = value;
			}
		}

		public int CityId
		{
			get
			{
				return this.cityId;
			}
			set
			{
				this.cityId = value;
			}
		}

		public GeoData GeoXY
		{
			get
			{
				return this.geoXY;
			}
			set
			{
				this.geoXY = value;
			}
		}

		public string Agency
		{
			get
			{
				return this.agency;
			}
			set
			{
				this.agency = value;
			}
		}
	}
}
