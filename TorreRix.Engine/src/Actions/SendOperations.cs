using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.Tools;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SendOperations : ProcessAction
	{
		/// <summary>
		/// Defaults set here match the DefaultValue attributes, so a deserialized action with the
		/// attributes omitted behaves the same as a new one.
		/// </summary>
		public SendOperations()
		{
			AutoWaitScreen = true;
			SpecificAction = ActionARealiserEnum.NonDefini;
		}

		/// <summary>
		/// Wraps one operation in a list so it goes through the same send path and the same failure
		/// checks as a batch.
		/// </summary>
		internal static IWorkflowResponse RunSingleOperation(Operation operation, bool async, bool autoWait, WorkflowContext context)
		{
			var ops = new List<Operation>();
			ops.Add(operation);
			return RunOperations(ops, async, autoWait, context);
		}

		/// <summary>
		/// A null or empty list counts as success. In async mode the operations are only queued,
		/// and success is reported without waiting for the server.
		/// </summary>
		private static IWorkflowResponse RunOperations(List<Operation> operations, bool async, bool autoWait, WorkflowContext context)
		{
			if (operations.IsCollectionNullOrEmpty())
			{
				return new WorkflowResponse { Succeeded = true };
			}

			if (async)
			{
				context.AddBackgroundRequestToPool(operations);
				operations.SafeForEach(e =>
				{
				});
			}
			else
			{
				context.AddListenerRequestToPool(operations);

				// Output fields are linked and default parameters extracted before the sequence is
				// built, because the compiled requests are made from these values.
#if OTHER_VERSION
				operations.LinkOutputFieldValueToRequestTemplateInput(context);

				operations.ExtractInfosFromDefaultParametersCollections(context);
#endif

				// The sequence is configured to wait for completion, so the response checks below
				// run only after every request has finished.
				var engine = new CompiledRequestHelpers.OperationSequence();
				engine.Initialize(operations);
				engine.SetAutoWait(autoWait);
				engine.SetDisplayLoadingScreen(true);
				engine.SetQueueRequestsLikeOperatingSystemDo(true);
				engine.SetWaitForCompletion(true);

				engine.Exec(context);

				// The first request with no response is reported as a network error, and the first
				// failed request's response is returned as it stands. Remaining requests are then
				// not checked.
				foreach (var operation in operations)
				{
					foreach (var compiledRequest in operation.CompiledRequestList)
					{
						if (compiledRequest.workflowResponse == null)
						{
							return new WorkflowResponse
							{
								Succeeded = false,
								IsNetworkError = true,
							};
						}

						if (!compiledRequest.workflowResponse.Succeeded)
						{
							compiledRequest.workflowResponse.Handled = false;
							return compiledRequest.workflowResponse;
						}
					}

					// Parameters and compiled requests are cleared only once all of an operation's
					// requests have succeeded. A failed operation keeps them.
#if OTHER_VERSION
					operation.OptionalParameters.Clear();
#endif
					operation.CompiledRequestList.Clear();
				}
			}

			return new WorkflowResponse { Succeeded = true };
		}

		private IWorkflowResponse RunForContext(WorkflowContext context)
		{
			// Priority: DisableSpecificAction forces NonDefini, then an explicit SpecificAction
			// applies, and otherwise the current frame's ActionARealiser is used.
			var actionARealiserEnum = DisableSpecificAction ? ActionARealiserEnum.NonDefini :
							 SpecificAction != ActionARealiserEnum.NonDefini ? SpecificAction :
							 context.GetCurrentFrame().ActionARealiser;

			var operations = actionARealiserEnum == ActionARealiserEnum.NonDefini ? context.GetCurrentFrame().Operations : context.GetCurrentFrame().GetOperationsFor(actionARealiserEnum);

			// Copy taken before sending, since RunOperations may change the list it is given. The
			// removal below uses both the copy and the list.
			var allOps = new List<Operation>(operations);

			var response = RunOperations(operations, Async, AutoWaitScreen, context);

			if (RemoveOperationsOnFailure && !response.Succeeded)
			{
				foreach (var o in allOps)
				{
					context.GetCurrentFrame().Operations.Remove(o);
				}

				foreach (var o in operations)
				{
					context.GetCurrentFrame().Operations.Remove(o);
				}
			}
			return response;
		}

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			if (!AllOperationsSinceBeginning)
			{
				return RunForContext(context);
			}

			// Contexts are collected oldest frame first, so earlier frames send their operations
			// before later ones.
			var allContext = new List<WorkflowContext>(context.GetCurrentFrame().Index);

			WorkflowContext newContext;

			// The walk goes back through PreviousFrame until it reaches index 0 or there is no
			// previous frame. A frame at index 0 is never added.
			for (var subContext = new WorkflowContext(context); subContext.GetCurrentFrame().Index > 0; subContext = newContext)
			{
				allContext.Insert(0, subContext);

				var previousFrame = subContext.PreviousFrame;

				if (previousFrame == null)
				{
					break;
				}

				newContext = new WorkflowContext(subContext);

				newContext.SetCurrentFrame(previousFrame);
			}

			foreach (var subContext in allContext)
			{
				var response = RunForContext(subContext);

				// Stops at the first frame whose response must be returned to the caller. Other
				// failures do not stop the remaining frames.
				if (response.ReturnThisResponseToCaller)
				{
					return response;
				}
			}

			return new WorkflowResponse { Succeeded = true };
		}

		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// Refused when run as a background job, and a failure response with a message is
			// returned instead.
			if (BackgroundJob)
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037957557)
				};
			}

			return base.Validate(context);
		}

		/// <summary>
		/// Used to define what kind of operations will be sent
		/// </summary>
		[XmlAttribute]
		[DefaultValue(ActionARealiserEnum.NonDefini)]
		public ActionARealiserEnum SpecificAction { get; set; }

		/// <summary>
		/// Auto Wait Screen
		/// </summary>
		[XmlAttribute]
		[DefaultValue(true)]
		public bool AutoWaitScreen { get; set; }

		/// <summary>
		/// Used to define if the data will be sent in background
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool Async { get; set; }

		/// <summary>
		/// Used to define if we must delete the operation list from history after a sending failure
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool RemoveOperationsOnFailure { get; set; }

		/// <summary>
		/// Used to unactivate the needs for a specific actionARealiserEnum parameter
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool DisableSpecificAction { get; set; }

		/// <summary>
		/// Detects all opérations and not just context operations
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool AllOperationsSinceBeginning { get; set; }
	}
}
