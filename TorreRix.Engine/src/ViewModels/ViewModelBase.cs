using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels
{
	/// <summary>
	/// Classe de base
	/// </summary>
	public class ViewModelBase : IIterationContext, IWorkflowContextFactory
	{
		private const int MaxReferenceDepth = 32;

		[Newtonsoft.Json.JsonIgnore]
		[XmlIgnore]
		public object ParentDataSource { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		[XmlIgnore]
		protected internal virtual object Dto => null;

		/// <summary>
		/// Ordre tenant compte du filtre
		/// </summary>
		public int ItemIndex { get; set; }

		/// <summary>
		/// Ordre tenant compte du filtre
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal int ItemNumber => ItemIndex + 1;

		/// <summary>
		/// Nombre d'éléments tenant compte du filtre
		/// </summary>
		public int ItemCount { get; set; }

		/// <summary>
		/// Est le premier élément tenant compte du filtre
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal bool IsFirstItem => ItemIndex == 0;

		/// <summary>
		/// Est le deuxième élément tenant compte du filtre
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal bool IsPreviousFirstItem => ItemIndex - 1 == 0;

		/// <summary>
		/// Est le dernier élément tenant compte du filtre
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal bool IsLastItem => ItemIndex + 1 == ItemCount;

		/// <summary>
		/// Est l'avant-dernier élément tenant compte du filtre
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal bool IsNextLastItem => ItemIndex + 2 == ItemCount;

		/// <summary>
		/// Indique que la donnée n'est pas encore rattachée à un moteur
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal bool IsDirty => Engine == null;

		/// <summary>
		/// Set only by the constructor or SetViewModelsFlags; a null value makes IsDirty true.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		private WorkflowEngine Engine { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		private string ScreenId { get; set; }
	
		/// <summary>
		/// Leaves the item detached (IsDirty) until SetViewModelsFlags attaches it.
		/// </summary>
		protected ViewModelBase()
		{
		}

		protected ViewModelBase(WorkflowContext workflowContext)
		{
			Engine = workflowContext.Engine;
			ScreenId = workflowContext.GetScreenCode();
		}

		#region Méthodes statiques

		/// <summary>
		/// Attaches the item with no parent data source.
		/// </summary>
		internal static void SetViewModelFlags(WorkflowContext workflowContext, ViewModelBase item)
		{
			SetViewModelFlags(workflowContext, item, null);
		}

		internal static void SetViewModelFlags(WorkflowContext workflowContext, ViewModelBase item, object dataSource)
		{
			SetViewModelFlags(workflowContext, item, dataSource, false);
		}

		internal static void SetViewModelFlags(WorkflowContext workflowContext, ViewModelBase item, object dataSource, bool preserveParentDataSource)
		{
			SetViewModelsFlags(workflowContext, new List<ViewModelBase> { item }, dataSource, preserveParentDataSource);
		}
		
		internal void CleanupReference()
		{
			var parent = this;
			var i = 0;
			do
			{
				i++;

				// Stops on a cycle back to this instance, or after 32 hops, by cutting the link at
				// the current node; at most one link is cleared per call.
				if (parent.ParentDataSource == this || i > MaxReferenceDepth)
				{
					parent.ParentDataSource = null;
					break;
				}

				parent = parent.ParentDataSource as ViewModelBase;
			} while (parent != null);
		}

		/// <summary>
		/// A single TOutput instance serves only as the converter for every element; indices and
		/// counts are set after all conversions.
		/// </summary>
		internal static List<TOutput> ToViewModels<T, TOutput>(IList instance, object dataSource, WorkflowContext workflowContext) where TOutput : ViewModelBase, IViewModelConverter<TOutput>, new()
		{
			var result = new List<TOutput>();
			if (instance.IsListNullOrEmpty())
				return result;

			var vm = new TOutput();
			// Each element is cast to T, so an element of another type throws
			// InvalidCastException.
			for (var i = 0; i < instance.Count; i++)
				result.Add(vm.ConvertToViewModel((T)instance[i], workflowContext));

            SetViewModelsFlags(workflowContext, result, dataSource);

            return result;
		}

		internal delegate TOutput ViewModelConverter<TInput, TOutput>(TInput input);

		internal static List<TOutput> ToViewModels<T, TOutput>(IList instance, ViewModelConverter<T, TOutput> converter, object dataSource, WorkflowContext workflowContext) where TOutput : ViewModelBase
		{
			var result = new List<TOutput>();
			if (instance.IsListNullOrEmpty())
				return result;

			for (var i = 0; i < instance.Count; i++)
				result.Add(converter((T)instance[i]));

            SetViewModelsFlags(workflowContext, result, dataSource);

            return result;
		}

		/// <summary>
		/// Attaches the items with no parent data source.
		/// </summary>
		internal static void SetViewModelsFlags(WorkflowContext workflowContext, IList items)
		{
			SetViewModelsFlags(workflowContext, items, null);
		}

		internal static void SetViewModelsFlags(WorkflowContext workflowContext, IList items, object dataSource)
		{
			SetViewModelsFlags(workflowContext, items, dataSource, false);
		}

		/// <summary>
		/// Index and count reflect the whole list, including elements that are not ViewModelBase;
		/// those are skipped but still count toward ItemCount.
		/// </summary>
		internal static void SetViewModelsFlags(WorkflowContext workflowContext, IList items, object dataSource, bool preserveParentDataSource)
		{
			for (var i = 0; i < items.Count; i++)
			{
				if (items[i] is ViewModelBase item)
				{
					item.Engine = workflowContext.Engine;
					item.ScreenId = workflowContext.GetScreenCode();
					// With preserveParentDataSource set, the existing parent link is kept and
					// dataSource is ignored.
					if(!preserveParentDataSource)
                        item.ParentDataSource = dataSource;
					item.ItemIndex = i;
					item.ItemCount = items.Count;
				}
			}
		}

		#endregion

		/// <summary>
		/// The base update always succeeds and does nothing; derived view models override it.
		/// </summary>
		protected internal virtual IWorkflowResponse Update(WorkflowContext workflowContext)
		{
			return new WorkflowResponse { Succeeded = true };
		}

		/// <summary>
		/// Prefers the engine attached to this item, then the running global engine; both reuse the
		/// stored screen code, which is null if never attached.
		/// </summary>
		[DebuggerHidden]
		public WorkflowContext CreateWorkflowContext()
		{
			if (Engine != null)
				return Engine.CreateWorkflowContext(false, ScreenId);

			if (WorkflowManager.IsRunning)
				return WorkflowManager.CurrentEngine.CreateWorkflowContext(false, ScreenId);

			throw new InvalidOperationException("Aucun engine actuellement actif.");
		}
	}
}
