/*
 * Refreshes the engine's options through LicenceHelper.UpdateOptions when a code licence is
 * configured. The static ApplyRemoteOptions is shared with the workflow update check, and RunCore
 * only delegates to it.
 */
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchStore
{
	[XmlRoot("CheckForRemoteOptions", Namespace = "", IsNullable = false)]
	public sealed class CheckForRemoteOptions : ProcessAction, IAuthenticationAction
	{
		internal static IWorkflowResponse ApplyRemoteOptions(WorkflowContext context)
		{
			// A null, empty or whitespace licence skips the refresh, and the result is a success
			// either way.
			if (!context.Engine.Options.CodeLicence.IsNullOrWhiteSpace())
			{
				LicenceHelper.UpdateOptions(context.Engine.Options, context.Engine.Options.CodeLicence, true, context);
			}

			return new WorkflowResponse { Succeeded = true };
		}

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			return ApplyRemoteOptions(context);
		}
	}
}
