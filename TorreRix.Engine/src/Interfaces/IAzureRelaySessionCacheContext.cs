using TorreRix.Engine.Controllers.API;

namespace TorreRix.Engine.Interfaces
{
	/// <summary>
	/// Interface utilisée pour recuperer le cache d'une session Azure Relay
	/// </summary>
	public interface IAzureRelaySessionCacheContext
	{
		/// <summary>
		/// Session Azure Relay du cache
		/// </summary>
		AzureRelaySession AzureRelaySession { get; set; }
	}
}
