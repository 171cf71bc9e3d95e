using System.Xml.Serialization;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande de récupération des POI pour un compte client
	/// </summary>
	internal class GetClientPOIResponse : ResponseType
	{
	/// <summary>
	/// Liste des emplacements référencés pour le compte client
	/// </summary>
	public List<POIFamily> POIList { get; set; }
	}
}
