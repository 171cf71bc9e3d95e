/*
 * Changes the workflow options' default login and password. It either clears both or copies them
 * from the first session cache context, and it reports whether either value changed. The
 * comparison is made on SafeTrim of the old and new values.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SaveDefaultCredentials : UpdateWorkflowProcessActionBase
	{
		private bool _RemoveDefaultCredentials = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool RemoveDefaultCredentials
		{
			get
			{
				return _RemoveDefaultCredentials;
			}
			set
			{
				_RemoveDefaultCredentials = value;
			}
		}

		protected override IWorkflowResponse<bool> UpdateWorkflow(WorkflowContext workflowContext, Workflow workflow)
		{
			// The old values are captured first so the result can compare them with the new ones.
			var oldDefaultLogin = workflow.Options.IdentifiantParDefaut;
			var oldDefaultPassword = workflow.Options.MotDePasseParDefaut;

			if (RemoveDefaultCredentials)
			{
				workflow.Options.IdentifiantParDefaut = null;
				workflow.Options.MotDePasseParDefaut = null;
			}
			else
			{
				var sessionCache = workflowContext.Engine.GetLocalizationService().GetSessionCacheContexts(workflowContext).SafeFirstItem();
				// With no session cache, the options stay as they are, so Data is false.
				if (sessionCache != null)
				{
					workflow.Options.IdentifiantParDefaut = sessionCache.Login;
					workflow.Options.MotDePasseParDefaut = sessionCache.Password;
				}
			}

			// Example: clearing credentials that were already null leaves both comparisons equal,
			// so Data is false.
			return new WorkflowResponse<bool>
			{
				Succeeded = (FlowBoolean)true,
				Data = oldDefaultLogin.SafeTrim() != workflow.Options.IdentifiantParDefaut.SafeTrim() ||
					oldDefaultPassword.SafeTrim() != workflow.Options.MotDePasseParDefaut.SafeTrim()
			};
		}
	}
}
