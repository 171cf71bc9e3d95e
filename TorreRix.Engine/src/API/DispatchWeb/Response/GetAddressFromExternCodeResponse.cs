using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande GetAdressFromCode
	/// </summary>
    internal class GetAddressFromExternCodeResponse : ResponseType
	{
	/// <summary>
	/// Adresse mise en concordance avec le code externe
	/// </summary>
	public Address Address { get; set; }
	}
}
