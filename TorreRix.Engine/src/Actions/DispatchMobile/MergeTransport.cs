/*
 * Merges transport (Mission) entities queued in the current frame's Commit and AddElement
 * operations, then prunes whatever is left empty. RunCore first moves packages from entities
 * without missions into the most recently seen mission. When Key is set, it then merges missions
 * whose rendered Key matches. Finally it drops entities and operations left with nothing in them.
 * The key dictionary spans all operations, so merges cross operation boundaries, and entity order
 * decides which mission survives.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	[XmlRoot("MergeTransport", Namespace = "", IsNullable = false)]
	public sealed partial class MergeTransport : ProcessAction
	{
		[XmlAttribute]
		public string Key { get; set; }

		internal override Core.Interfaces.IWorkflowResponse Validate(WorkflowContext context)
		{
			// Background jobs are refused with a failed response instead of running the merge.
			if (this.BackgroundJob)
			{
				return new WorkflowResponse
				{
					Succeeded = FlowBoolean.False,
					UserFriendlyErrorMessage = "Merge trasporti non disponibile in questa versione."
				};
			}

			return base.Validate(context);
		}

		private static void DuplicatedTransportsCleanup(WorkflowContext context)
		{
			// Holds the first mission of the latest entity that had missions. Packages from later
			// entities without missions are attached to it, while packages seen before any mission
			// stay where they are.
			Mission firstMission = null;

			foreach (Operation op in GetOperations(context))
			{
				foreach (IEntities e in op.Entities)
				{
					var de = e as IDispatchMobileEntities;

					if (de != null)
					{
						if (!de.Missions.IsCollectionNullOrEmpty())
						{
							firstMission = de.Missions.SafeFirstItem();
						}
						else if (!de.Packages.IsCollectionNullOrEmpty() && firstMission != null)
						{
							MissionHistoryQueries.AddPackages(firstMission, de.Packages);
							de.Packages.Clear();
						}
					}
				}

				// Entities with no EntityAction are dropped per operation. Operations left without
				// entities are removed once, after the loop, because GetOperations enumerates that
				// same list lazily.
				ServerDataFixup(op);
			}

			ServerDataFixup(context.GetCurrentFrame().Operations);
		}

		private void MergeTransports(WorkflowContext context)
		{
			var missions = new Dictionary<string, Mission>();

			foreach (Operation op in GetOperations(context))
			{
				foreach (IEntities e in op.Entities)
				{
					var de = e as IDispatchMobileEntities;

					if (de != null &&
						!de.Missions.IsCollectionNullOrEmpty())
					{
						this.MergeTransports(missions, de, context);
					}
				}

				RemoveInvalidEntities(op);
			}

			ServerDataFixup(context.GetCurrentFrame().Operations);
		}

		private void MergeTransports(IDictionary<string, Mission> missions, IDispatchMobileEntities de, WorkflowContext context)
		{
			// The index advances only when a mission is kept, because RemoveAt shifts the next
			// mission into slot i. With keys A, B, A, the third mission's packages join the first
			// one and the count drops to 2.
			for (int i = 0; i < de.Missions.Count;)
			{
				var vm = new ViewModels.DispatchMobile.OrderViewModel(de.Missions[i], context);
				ViewModels.ViewModelBase.SetViewModelFlags(context, vm, this.DataSource);
				// A null rendering counts as the empty key, so all such missions merge into one.
				string key = WorkflowEngine.ReplaceTagsInternal(context, Key, vm) ?? string.Empty;

				if (!missions.ContainsKey(key))
				{
					missions.Add(key, de.Missions[i]);
					++i;
				}
				else
				{
					MissionHistoryQueries.AddPackages(missions[key], de.Missions[i].Packages);
					de.Missions.RemoveAt(i);
				}
			}
		}

		private static void ServerDataFixup(WorkflowContext context)
		{
			foreach (Operation op in GetOperations(context))
			{
				// Each entity goes through ServerDataFixup before entities matching
				// IsEntityToRemove are dropped.
				op.Entities.SafeForEach(ServerDataFixup);
				RemoveInvalidEntities(op);
			}

			ServerDataFixup(context.GetCurrentFrame().Operations);
		}

		private static void RemoveInvalidEntities(Operation op)
		{
			if (!op.Entities.IsCollectionNullOrEmpty())
			{
				op.Entities.RemoveAll(IsEntityToRemove);
			}
		}

		private static void ServerDataFixup(Operation op)
		{
			if (!op.Entities.IsCollectionNullOrEmpty())
			{
				op.Entities.RemoveAll(e => e.EntityAction.IsCollectionNullOrEmpty());
			}
		}

		private static void ServerDataFixup(List<Operation> operations)
		{
			if (!operations.IsCollectionNullOrEmpty())
			{
				operations.RemoveAll(op => op.Entities.IsCollectionNullOrEmpty());
			}
		}

		internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
		{
			DuplicatedTransportsCleanup(context);

			if (!this.Key.IsNullOrWhiteSpace())
			{
				MergeTransports(context);
			}

			ServerDataFixup(context);

			return new WorkflowResponse { Succeeded = FlowBoolean.True };
		}

		private static IEnumerable<Operation> GetOperations(WorkflowContext context)
		{
			return context.GetCurrentFrame().Operations.Where(op =>
					op.XmlOperationType == XmlOperationType.Commit ||
					op.XmlOperationType == XmlOperationType.AddElement);
		}
	}
}
