/*
 * Routes workflow actions to the DispatchMobileQueries and ShipmentCaptureB methods that carry
 * them out, choosing by the action and by the API destination of the request. Three static lookup
 * tables hold the routes, one for each handler shape. Context-only handlers are keyed by action,
 * then destination. Handlers that take the action as an argument are keyed by destination alone.
 * Entity handlers are keyed by action, then destination. The tables are filled once, when the type
 * is initialized, and no instance state exists.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;

/// <summary>
/// All routing data sits in static readonly fields, so every caller in the assembly sees the same
/// table instances, built before the class is first used.
/// </summary>
internal static class ActionHandlerRegistry
{
	/// <summary>
	/// Two-level lookup for handlers that need only the workflow context: the outer key is the
	/// action, the inner key is the destination. Only Draft and Done are present, each for
	/// DispatchMobile alone, so a pair such as Draft with DispatchWeb has no inner entry here.
	/// </summary>
	private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, ContextHandler>> contextHandlers = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, ContextHandler>>
	{
		{
			ActionARealiserEnum.Draft,
			new FlowDictionary<RequestApiDestinationEnum, ContextHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new ContextHandler(DispatchMobileQueries.HandleDraft)
				}
			}
		},
		{
			ActionARealiserEnum.Done,
			new FlowDictionary<RequestApiDestinationEnum, ContextHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new ContextHandler(DispatchMobileQueries.HandleDone)
				}
			}
		}
	};

	/// <summary>
	/// Keyed by destination only, so a single handler serves every action and gets the action as
	/// its second argument instead of through a key. HandleDone appears in all three tables with
	/// three different delegate shapes, and the compiler binds each use to the overload whose
	/// parameter list matches the target delegate.
	/// </summary>
	private static readonly FlowDictionary<RequestApiDestinationEnum, EntityActionHandler> entityActionHandlers = new FlowDictionary<RequestApiDestinationEnum, EntityActionHandler>
	{
		{
			RequestApiDestinationEnum.DispatchMobile,
			new EntityActionHandler(DispatchMobileQueries.HandleDone)
		}
	};

	/// <summary>
	/// Largest table, where several actions share one handler. Arrive, UnStart and Departure go to
	/// HandleArrival. Leave, Begin, Resume, Start and Finish go to HandleProgress. Locating,
	/// StepLocation and Location go to HandleLocation. Yield, NewBill and FinishBill go to
	/// HandleBill. Distribute reuses the HandleDraft name and PartPick reuses HandleDone, here in
	/// their two-argument forms. Only Refund, Cancel and Conclude also have a DispatchWeb entry.
	/// For example, Cancel with DispatchWeb resolves to ShipmentCaptureB.HandleCancellation, while
	/// Cancel with DispatchMobile resolves to DispatchMobileQueries.HandleCancellation.
	/// </summary>
	private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, EntityHandler>> entityHandlers = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, EntityHandler>>
	{
		{
			ActionARealiserEnum.Arrive,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleArrival)
				}
			}
		},
		{
			ActionARealiserEnum.UnStart,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleArrival)
				}
			}
		},
		{
			ActionARealiserEnum.Departure,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleArrival)
				}
			}
		},
		{
			ActionARealiserEnum.Leave,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleProgress)
				}
			}
		},
		{
			ActionARealiserEnum.Begin,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleProgress)
				}
			}
		},
		{
			ActionARealiserEnum.Resume,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleProgress)
				}
			}
		},
		{
			ActionARealiserEnum.Start,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleProgress)
				}
			}
		},
		{
			ActionARealiserEnum.Finish,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleProgress)
				}
			}
		},
		{
			ActionARealiserEnum.Uploading,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleUploading)
				}
			}
		},
		{
			ActionARealiserEnum.Distribute,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleDraft)
				}
			}
		},
		{
			ActionARealiserEnum.Locating,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleLocation)
				}
			}
		},
		{
			ActionARealiserEnum.StepLocation,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleLocation)
				}
			}
		},
		{
			ActionARealiserEnum.Location,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleLocation)
				}
			}
		},
		{
			ActionARealiserEnum.Yield,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleBill)
				}
			}
		},
		{
			ActionARealiserEnum.NewBill,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleBill)
				}
			}
		},
		{
			ActionARealiserEnum.PartPick,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleDone)
				}
			}
		},
		{
			ActionARealiserEnum.FinishBill,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleBill)
				}
			}
		},
		{
			ActionARealiserEnum.Pending,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandlePending)
				}
			}
		},
		{
			ActionARealiserEnum.Refund,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleCancellation)
				},
				{
					RequestApiDestinationEnum.DispatchWeb,
					new EntityHandler(ShipmentCaptureB.HandleCancellation)
				}
			}
		},
		{
			ActionARealiserEnum.Cancel,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleCancellation)
				},
				{
					RequestApiDestinationEnum.DispatchWeb,
					new EntityHandler(ShipmentCaptureB.HandleCancellation)
				}
			}
		},
		{
			ActionARealiserEnum.Conclude,
			new FlowDictionary<RequestApiDestinationEnum, EntityHandler>
			{
				{
					RequestApiDestinationEnum.DispatchMobile,
					new EntityHandler(DispatchMobileQueries.HandleConclusion)
				},
				{
					RequestApiDestinationEnum.DispatchWeb,
					new EntityHandler(ShipmentCaptureB.HandleConclusion)
				}
			}
		}
	};

	/// <summary>
	/// Shape of the handlers in entityActionHandlers: the handler receives the action itself,
	/// because that table does not split routes by action.
	/// </summary>
	private delegate void EntityActionHandler(IEntities entities, ActionARealiserEnum action, WorkflowContext context);

	/// <summary>
	/// Shape of the handlers in contextHandlers: they work from the workflow context alone and get
	/// no entities argument.
	/// </summary>
	private delegate void ContextHandler(WorkflowContext context);

	/// <summary>
	/// Shape of the handlers in entityHandlers: they get the entities and the context, but not the
	/// action, since the action already picked the route.
	/// </summary>
	private delegate void EntityHandler(IEntities entities, WorkflowContext context);
}
