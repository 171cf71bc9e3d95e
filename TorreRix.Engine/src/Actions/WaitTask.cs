/*
 * Looks up a dispatched task by its tag-resolved token and returns that task's standard response.
 * Named handlers run instead when the token is unknown or the task has no response.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;
using af=TorreRix.Engine;
using System.Globalization;

using TorreRix.Engine.Core.ExtensionMethods;
namespace TorreRix.Engine.Actions
{
	[XmlRoot("WaitTask", Namespace = "", IsNullable = false)]
	public sealed class WaitTask : ProcessAction,IScreenAction,IAuthenticationAction
	{
		[XmlAttribute]
		public string OnUnknownToken { get; set; }

		[XmlAttribute]
		public string OnNoResponse { get; set; }

		[XmlAttribute]
		public string Token { get; set; }

		[XmlAttribute]
		public bool KeepTaskResult { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{


			// Token can contain tags, which are resolved against the context and DataSource.
			var token = af.WorkflowEngine .ReplaceTagsInternal (context,Token, this.DataSource);
			var task = context.Engine.GetDispatchService().Find(token);
			if (task == null)
			{
				// For an unknown token, OnUnknownToken runs if it is set; otherwise a warning is
				// logged and the action succeeds.
				if (!OnUnknownToken.IsNullOrWhiteSpace()) return WorkflowEngine.Exec(OnUnknownToken, context,DataSource);
				LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037972744), token), context);
				return new WorkflowResponse(){Succeeded =true};
			}
			task.CheckResult();
			// If OnNoResponse is blank, a task without a response falls through to removal and its
			// standard response.
			if (task.Response == null && !OnNoResponse.IsNullOrWhiteSpace())
			{
				return WorkflowEngine.Exec(OnNoResponse, context,DataSource);
			}
			
			// This step comes after the no-response branch returns, so a task handled by
			// OnNoResponse stays registered.
			if (!this.KeepTaskResult)
				context.Engine.GetDispatchService().Remove(token);
			
			return task.GetStandardResponse();
		}


		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// A blank Token fails validation before the base checks run.
			if (Token.IsNullOrWhiteSpace())
				return new WorkflowResponse(){Succeeded = false,UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037972834)};

			return  base.Validate(context);
		}

	}
}
