using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande de FavoriteUserAdress
	/// </summary>
	internal class FavoritesUserAddressResponse : ResponseType
	{
	/// <summary>
	/// Repertoire d'adresses
	/// </summary>
	public List<Address> Addresses { get; set; }
	}
}
