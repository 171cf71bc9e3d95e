using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande GetAllClient
	/// </summary>
	internal class GetAllClientResponse : ResponseType
	{
	/// <summary>
	/// Liste des clients
	/// </summary>
	public List<Customer> CustomersList { get; set; }
	}
}
