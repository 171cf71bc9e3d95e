using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande de PARAM de type CITY
	/// </summary>
	internal class CityResponse : ResponseType
	{
	/// <summary>
	/// Liste des villes
	/// </summary>
	public List<City> CityList { get; set; }
	}
}
