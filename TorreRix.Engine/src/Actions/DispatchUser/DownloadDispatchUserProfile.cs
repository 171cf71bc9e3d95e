/*
 * Loads the user profile by delegating to EntityMappings.GetUserProfile, passing EcranAttente as
 * the Enabled flag of a KindedItem and returning that call's response unchanged.
 */
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Proxies.Users;
using TorreRix.Engine.API.DispatchUser.Users;
using TorreRix.Engine.Controllers.API.DispatchUser.Users;

namespace TorreRix.Engine.Actions.DispatchUser
{
	[XmlRoot("DownloadDispatchUserProfile", Namespace = "", IsNullable = false)]
	public sealed class DownloadDispatchUserProfile : ProcessAction
	{
		[XmlAttribute, DefaultValue(false)]
		public bool EcranAttente { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			return EntityMappings.GetUserProfile(context, new EntityMappings.KindedItem
			{
				Enabled = EcranAttente,
			});
		}
	}
}
