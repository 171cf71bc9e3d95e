using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande ExistUser
	/// </summary>
	internal class ExistUserResponse : ResponseType
	{
	/// <summary>
	/// Identifiant existant
	/// </summary>
	public bool Exist { get; set; }
	}
}
