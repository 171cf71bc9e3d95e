/*
 * Stores Api as the context's request API destination and always returns success. When Api is left
 * unset, NotSet is stored, which matches the constructor default and the DefaultValue attribute.
 */
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SetApi : ProcessAction, IScreenAction, IAuthenticationAction
	{
		public SetApi()
		{
			Api = RequestApiDestinationEnum.NotSet;
		}

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			context.SetRequestApiDestination(Api);

			var response = new WorkflowResponse();

			response.Succeeded = true;

			return response;
		}

		[XmlAttribute]
		[DefaultValue(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api { get; set; }
	}
}
