/*
 * Injects one cloned control per source item from DataSource into the parent container's Contenu,
 * directly after this section, and keeps them in injectedControls so they can later be removed,
 * enabled or disabled, or refreshed. Attach records the parent context and appends every item at
 * once, unless Virtualize is on, in which case each LoadNextControls call appends one page. While
 * virtualizing, an int lock taken through Interlocked keeps Dettach, SetActiveState,
 * UpdateAndRefresh and LoadNextControls from overlapping. A refresh that finds the lock held sets
 * pendingRefreshDuringVirtualization, and LoadNextControls checks that flag between its steps and
 * switches to a full rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Controls;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Serialization;
using TorreRix.Engine.Core.UserErrors;
using TorreRix.Engine.Actions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TorreRix.Engine.Interfaces.Controls;
using System.Threading;
using TorreRix.Engine;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// Section container. Support virtualization and length.
	/// </summary>
	public sealed partial class Section : IteratorBasedControlAbstract, IVirtualControlContents, IInnerControls, TorreRix.Engine.Interfaces.Controls.IResetableControl
	{
		/// <summary>
		/// Lock word: 0 means free and 1 means held. It is changed only by
		/// TryLockVirtualControlAppender and UnlockVirtualControlAppender.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private int loadNextControlLock = 0;

		private List<FlowControl> contenu;
		[XmlAttribute]
		[DefaultValue(false)]
		public bool JustOneTime
		{
			get;
			set;
		}

		[JsonIgnore]
		[XmlIgnore]
		private IGenericContainer parentContainer;

		[JsonIgnore]
		[XmlIgnore]
		private object parentSystemDependentControl;
		[JsonIgnore]
		[XmlIgnore]
		private FlowControl parentWorkflowControl;

		[JsonIgnore]
		[XmlIgnore]
		private int top;

		/// <summary>
		/// Position in the parent's Contenu where the next clone goes. It starts just after this
		/// section and grows with each insert, so clones keep source order: a section at index 2
		/// puts its first clone at 3 and its second at 4.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private int injectedControlIndex;

		/// <summary>
		/// Liste des contrôles injectés. 
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		private List<FlowControl> injectedControls;

		/// <summary>
		/// Set when attaching a page fails, so only the first of several failures in a row reports
		/// FormChanged.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private bool lastLoadNextControlsFailed;
		/// <summary>
		/// 1 when a refresh came in while the lock was held. ForceUpdateAndRefreshWithNoLock clears
		/// it.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		private int pendingRefreshDuringVirtualization;

		/// <summary>
		/// Liste des contrôles à injecter dans la vue.
		/// </summary>
		public List<FlowControl> Contenu
		{
			get
			{
				return contenu;
			}
			set
			{
				contenu = value;
			}
		}

        public Section()
		{
			Contenu = new List<FlowControl>();
		}

		/// <summary>
		/// An empty Contenu succeeds without recording any parent state. In virtual mode nothing is
		/// appended here; pages arrive later through LoadNextControls. The parent is initialized
		/// only after a successful append.
		/// </summary>
		public override IWorkflowResponse Attach(AttachParameters workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException("workflowContext");
			}
			if (Contenu.IsCollectionNullOrEmpty())
			{
				return new WorkflowResponse() { Succeeded = true };
			}
			top = workflowContext.Top;
			parentSystemDependentControl = workflowContext.ParentSystemDependentControl;
			parentWorkflowControl = workflowContext.ParentWorkflowControl;
			parentContainer = parentWorkflowControl as IGenericContainer;
			if (parentContainer == null)
			{
				return new WorkflowResponse(new InvalidOperationException("Le parent est null"));
			}
			// IndexOf returns -1 when this section is not among the parent's children, which gives
			// 0 and the exception below. A section at index 0 gives 1.
			injectedControlIndex = parentContainer.Contenu.IndexOf(this) + 1;
			if (injectedControlIndex < 1)
			{
				throw new InvalidOperationException("La valeur de injectedControlIndex  est invalide");
			}
			if (Virtualize)
			{
				return new WorkflowResponse() { Succeeded = true };
			}
			IWorkflowResponse result = AppendControls(workflowContext);
			if (result.Succeeded)
			{
				parentWorkflowControl.Initialize(workflowContext, IsInTemplate);
			}
			return result;
		}

		/// <summary>
		/// Virtual clones get this section's parent container copied over, so their own append and
		/// page loading find a container.
		/// </summary>
		internal override FlowControl CloneControl(
			object dataSource,
			string screenId,
			bool isVirtualControl)
		{
			Section sectionClone = (Section)base.CloneControl(dataSource, screenId, isVirtualControl);
			if (isVirtualControl)
			{
				sectionClone.parentContainer = parentContainer;
			}
			return sectionClone;
		}

		/// <summary>
		/// When virtualizing and a page load holds the lock, detaching is skipped rather than
		/// waited for. The finally block releases the lock even if removal throws.
		/// </summary>
		protected override void Dettach(DettachParameters dettachParameters)
		{
			if (Virtualize && !TryLockVirtualControlAppender())
			{
				return;
			}
			try
			{
				RemovePreviousControls(dettachParameters);
			}
			finally
			{
				if (Virtualize)
				{
					UnlockVirtualControlAppender();
				}
			}
		}

		/// <summary>
		/// Uses the same lock pattern as Dettach, then passes the state to every injected control.
		/// A null or empty list returns early, but the lock is still released by the finally block.
		/// </summary>
		internal protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			if (Virtualize && !TryLockVirtualControlAppender())
			{
				return;
			}
			try
			{
				List<FlowControl> controlsList = injectedControls;
				if (controlsList.IsCollectionNullOrEmpty())
				{
					return;
				}
				foreach (FlowControl item in controlsList)
				{
					item.SetActiveState(isEnabled, workflowContext);
				}
			}
			finally
			{
				if (Virtualize)
				{
					UnlockVirtualControlAppender();
				}
			}
		}

		/// <summary>
		/// The insert index is recomputed because the parent's Contenu may have shifted, which also
		/// sets the next append back to just after this section. Each injected control is detached
		/// before being removed from the parent by membership, and the list is then cleared.
		/// </summary>
		private void InternalRemovePreviousControls(WorkflowContext workflowContext)
		{
			List<FlowControl> controlsToRemove = injectedControls;
			IGenericContainer containerControl = parentContainer;
			injectedControlIndex = containerControl.Contenu.IndexOf(this) + 1;
			if (injectedControlIndex < 1)
			{
				throw new InvalidOperationException("La valeur de injectedControlIndex  est invalide");
			}
			controlsToRemove.SafeForEach(item => item.InternalDettach(workflowContext, true));
			containerControl.Contenu.SafeRemoveAll(controlsToRemove.Contains);
			controlsToRemove.Clear();
		}

		/// <summary>
		/// When virtualizing and the injected controls plus this section are the parent's whole
		/// Contenu (5 injected, parent count 6), removal is bracketed by the parent's
		/// Before/AfterRemovingAllChildren. The After call runs even if removal throws.
		/// </summary>
		private void RemovePreviousControls(WorkflowContext workflowContext)
		{
			if (injectedControls.IsCollectionNullOrEmpty())
			{
				return;
			}
			if (Virtualize && injectedControls.Count + 1 == parentContainer.Contenu.Count)
			{
				parentWorkflowControl.BeforeRemovingAllChildren(workflowContext);
				try
				{
					InternalRemovePreviousControls(workflowContext);
				}
				finally
				{
					parentWorkflowControl.AfterRemovingAllChildren(workflowContext);
				}
			}
			else
			{
				InternalRemovePreviousControls(workflowContext);
			}
		}

		/// <summary>
		/// A reset is a full refresh built on a new parameters object wrapped around the given
		/// context.
		/// </summary>
		public IWorkflowResponse ResetControl(WorkflowContext workflowContext)
		{
			return UpdateAndRefresh(new UpdateAndRefreshParameters(workflowContext));
		}

		/// <summary>
		/// If the lock is busy, the refresh is recorded as pending and reported as succeeded, and
		/// the running LoadNextControls does the rebuild. tryReset tracks whether finally still has
		/// to unlock: the success path unlocks before InnerSectionRefreshed, so that callback runs
		/// without the lock and finally does not unlock twice.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
		{
			if( Virtualize )
			{
				if( !TryLockVirtualControlAppender() )
				{
					Interlocked.CompareExchange(ref pendingRefreshDuringVirtualization, 1, 0);
					return new WorkflowResponse() { Succeeded = true };
				}
			}
			bool tryReset = true;
			try
			{
				// With JustOneTime and existing controls, those controls are refreshed in place
				// instead of being rebuilt. A ReloadCurrentForm from any child is returned at
				// once.
				if( JustOneTime && !injectedControls.IsCollectionNullOrEmpty() )
				{
					bool isControlHandled = false;
					foreach( FlowControl currentControl in injectedControls )
					{
						IWorkflowResponse response = currentControl.InternalUpdateAndRefresh(workflowContext);
						if( response.ReloadCurrentForm )
						{
							return response;
						}
						currentControl.ActiveStateHandling(workflowContext, null);
						// Any child that does not ask to be returned to the caller and was not
						// handled sets the flag; a later handled child leaves it set.
						if( !response.ReturnThisResponseToCaller ) { isControlHandled |= !response.Handled; }
					}
					// Handled is true only when every child either asked to be returned to the
					// caller or reported Handled.
					return new WorkflowResponse()
					{
						Succeeded = true,
						Handled = !isControlHandled
					};
				}
				bool shouldUpdate = WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate();
				// On an editable screen outside virtual mode, a whole-form reload is requested
				// instead of a rebuild when there is no platform-specific update or no recorded
				// parent.
				if( !workflowContext.Screen.AllFieldsReadOnly && !Virtualize )
				{
					if( !shouldUpdate || parentWorkflowControl == null )
					{
						return new WorkflowResponse()
						{
							Succeeded = true,
							ReloadCurrentForm = true
						};
					}
				}
				// Rebuild steps: remove the old clones, mark the parent for display with parents
				// unless it is already updated, then reattach using the saved parent data.
				// IndexFromParent falls back to 0 when there is no container.
				RemovePreviousControls(workflowContext);
				if( shouldUpdate )
				{
					if( !IsParentUpdated(workflowContext) )
					{
						workflowContext.GetRunOptions().GetControlsToDisplayWithParents().Add( parentWorkflowControl.Id );
					}
				}
				IWorkflowResponse result = MiscTools.ThrowableMethodToWorkflowResponse(
					() =>
						this.InternalAttach(
							new AttachParameters(workflowContext)
							{
								ParentSystemDependentControl = parentSystemDependentControl,
								ParentWorkflowControl = parentWorkflowControl,
								Top = top,
								IndexFromParent = parentContainer != null ? parentContainer.Contenu.IndexOf( this ) : 0
							}));
				// Include and height 0 re-inject the whole list. This call is skipped when
				// reattaching failed, and that failure is returned instead.
				IWorkflowResponse uiResult = result.Succeeded ?
					AttachInjectedControls(workflowContext, include: 0, heightInclude: 0) : //Réinjecter les contrôles
					result;
				if( uiResult.Succeeded )
				{
					if( Virtualize )
					{
						UnlockVirtualControlAppender();
						tryReset = false;
					}
					parentWorkflowControl.InnerSectionRefreshed(workflowContext);
				}
				return uiResult;
			}
			finally
			{
				if( Virtualize && tryReset )
				{
					UnlockVirtualControlAppender();
				}
			}
		}

		/// <summary>
		/// Only the LoadNextControls event is handled here; every other event goes to the base
		/// class.
		/// </summary>
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			if( controlEventType == ControlEventTypeEnum.LoadNextControls )
			{
				return LoadNextControls();
			}
			return base.CallControlEvent(controlEventType, parameter, workflowContext);
		}

		/// <summary>
		/// True only for the caller that switched the value from 0 to 1. There is no waiting, and a
		/// successful caller must unlock afterwards.
		/// </summary>
		private bool TryLockVirtualControlAppender()
		{
			return Interlocked.CompareExchange(ref loadNextControlLock, 1, 0) == 0;
		}

		private void UnlockVirtualControlAppender()
		{
			Interlocked.Exchange(ref loadNextControlLock, 0);
		}

		public WorkflowStateChangeResult LoadNextControls()
		{
			if( !Virtualize )
			{
				throw new InvalidOperationException( "LoadNextControls should not be called when virtualization is disabled" );
			}
			// The end of the pages is reported before the lock is tried. A busy lock returns a
			// plain result without the end flag, so the caller can ask again.
			WorkflowContext workflowContext = CreateWorkflowContext();
			workflowContext.SetIsAsync( true );
			workflowContext.SetUseEngineCache( true );
			if( EndOfPaginatedViewModels )
			{
				return new WorkflowStateChangeResult( workflowContext ) { EndOfVirtualizedControls = true };
			}
			if( !TryLockVirtualControlAppender() )
			{
				return new WorkflowStateChangeResult( workflowContext );
			}
			try
			{
				WorkflowStateChangeResult result;
				IGenericContainer container = parentContainer;
				List<FlowControl> controls = injectedControls; 
				if( container == null || controls == null )
				{
					result = new WorkflowStateChangeResult( workflowContext ) { EndOfVirtualizedControls = true };
					return result;
				}
				// newPageCount is how many clones existed before this page. It marks where the new
				// clones start and is where a failure rolls back to, together with the saved page
				// index.
				int newPageCount = controls.SafeListCount();
				int? previousPageIndex = NextViewModelsPageIndex;
				IWorkflowResponse response = AppendControls(workflowContext);
				if( !response.Succeeded )
				{
					if( !response.IsUserError )
					{
						response.LogAsError(workflowContext);
					}
					result = new WorkflowStateChangeResult( workflowContext ) { EndOfVirtualizedControls = true };
					return result;
				}
				// Each pending-refresh check drops the page and rebuilds from scratch instead,
				// still under the lock, which finally releases.
				if( pendingRefreshDuringVirtualization != 0 )
				{
					result = ForceUpdateAndRefreshWithNoLock();
					return result;
				}

				// Adds up ControlHeightWithMargin, for children with a positive height, from the
				// start of the parent's Contenu until newPageCount IVirtualControlContents
				// children have been passed. With newPageCount 0 the loop does not run and the
				// height stays 0.
				int includeHeight = 0;
				for( int virtualControlCount = 0, index = 0; index < container.Contenu.Count && virtualControlCount < newPageCount; index++ )
				{
					FlowControl controlAtPosition = container.Contenu[index];
					if( controlAtPosition.ControlHeight > 0 )
					{
						includeHeight += controlAtPosition.ControlHeightWithMargin;
					}
					if( controlAtPosition is IVirtualControlContents )
					{
						virtualControlCount++;
					}
				}
				if( pendingRefreshDuringVirtualization != 0 )
				{
					return ForceUpdateAndRefreshWithNoLock();
				}
				IWorkflowResponse uiResult = AttachInjectedControls(workflowContext, include: newPageCount, heightInclude: includeHeight);

				// A user error that stops the interface ends virtualization. Any other failure is
				// logged and rolled back: the page index is restored, the end flag is cleared, and
				// TruncateAfter is called with newPageCount. With 10 old and 5 new clones, those
				// at indexes 10 to 14 are detached.
				if( !uiResult.Succeeded )
				{
					if( uiResult.IsUserError && uiResult.StopUserInterface )
					{
						return new WorkflowStateChangeResult( workflowContext ) { EndOfVirtualizedControls = true };
					}
					uiResult.LogAsError( workflowContext );
					// Déconnexion et retour à l'état avant les contrôles en erreur
					this.NextViewModelsPageIndex = previousPageIndex;
					this.EndOfPaginatedViewModels = false;
					this.ViewModels.TruncateAfter( newPageCount );

					for( int i = newPageCount; i < controls.Count; i++ )
					{
						controls[i].InternalDettach( workflowContext, true );
					}
					controls.TruncateAfter( newPageCount );
					// FormChanged is true only when the previous load did not fail.
					bool previousRefresh = !lastLoadNextControlsFailed;
					lastLoadNextControlsFailed = true;
					return new WorkflowStateChangeResult( workflowContext ) { FormChanged = previousRefresh };
				}

				if( pendingRefreshDuringVirtualization != 0 )
				{
					return ForceUpdateAndRefreshWithNoLock();
				}
				// Injecter les parents si le contrôle en plus le demande
				lastLoadNextControlsFailed = false;
				bool injectParentControl = WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate();
				// j starts at the parent's count minus the number of clones this page added. With
				// a parent count of 20, 15 injected clones and newPageCount 10, j runs from 15 to
				// 19. The j >= 0 check skips any negative start.
				for( int j = container.Contenu.SafeListCount() - ( controls.SafeListCount() - newPageCount ); j < container.Contenu.SafeListCount(); j++ )
				{
					if( j >= 0 )
					{
						if( pendingRefreshDuringVirtualization != 0 )
						{
							return ForceUpdateAndRefreshWithNoLock();
						}
						FlowControl control = container.Contenu[j];
						if( !( control is IVirtualControlContents ) ) // La section peut être virtuelle. Évite le empty visual add
						{
							control.Initialize( workflowContext, IsInTemplate );
							if( injectParentControl )
							{
								workflowContext.GetRunOptions().GetControlsToDisplay().Add( control.Id );
							}
						}
					}
				}
				if( pendingRefreshDuringVirtualization != 0 )
				{
					return ForceUpdateAndRefreshWithNoLock();
				}
				// The end flag follows EndOfPaginatedViewModels after a successful page.
				return new WorkflowStateChangeResult( workflowContext ) { EndOfVirtualizedControls = EndOfPaginatedViewModels };
			}
			finally
			{
				UnlockVirtualControlAppender();
			}
		}

		/// <summary>
		/// Runs while the caller holds the lock. The pending flag is cleared first, so a refresh
		/// arriving during the rebuild sets it again. This is the same rebuild as UpdateAndRefresh,
		/// on a new context, but a failure goes to ThrowInvalidOperation instead of being returned.
		/// </summary>
		private WorkflowStateChangeResult ForceUpdateAndRefreshWithNoLock()
		{
			Interlocked.CompareExchange(ref pendingRefreshDuringVirtualization, 0, 1);
			WorkflowContext workflowContext = CreateWorkflowContext();
			RemovePreviousControls(workflowContext);
			if( WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() )
			{
				if( !IsParentUpdated(workflowContext) )
				{
					workflowContext.GetRunOptions().GetControlsToDisplayWithParents().Add(parentWorkflowControl.Id);
				}
			}
			IWorkflowResponse result = MiscTools.ThrowableMethodToWorkflowResponse(
				() =>
					this.InternalAttach(
					new AttachParameters(workflowContext)
					{
						ParentSystemDependentControl = parentSystemDependentControl,
						ParentWorkflowControl = parentWorkflowControl,
						Top = top,
						IndexFromParent = parentContainer != null ? parentContainer.Contenu.IndexOf( this ) : 0
					}));
			IWorkflowResponse uiResult = result.Succeeded ?
				AttachInjectedControls(workflowContext, include: 0, heightInclude: 0) : //Réinjecter les contrôles
				result;
			if( !uiResult.Succeeded )
			{
				uiResult.ThrowInvalidOperation(workflowContext);
			}
			return new WorkflowStateChangeResult(workflowContext);
		}

		/// <summary>
		/// Foreach.IterateSourceItems passes each clone to the callback. The callback rejects the
		/// clone when there is no parent, or when the parent is neither virtual nor visible.
		/// Otherwise it inserts the clone at the moving index and records it. Without a container
		/// or an injected list, the method succeeds without appending anything.
		/// </summary>
		private IWorkflowResponse AppendControls(WorkflowContext workflowContext)
		{
			int previousInjectedControlIndex = injectedControlIndex;
			List<FlowControl> controls = injectedControls;
			IGenericContainer container = parentContainer;
			if( container == null || controls == null )
			{
				return new WorkflowResponse() { Succeeded = true };
			}
			IWorkflowResponse<int> result = Foreach.IterateSourceItems(workflowContext, this, DataSource,
				(WorkflowContext context, FlowControl clone) =>
				{
					if( parentWorkflowControl == null || !parentWorkflowControl.IsVirtualControl && !parentWorkflowControl.ControlVisible )
					{
						return false;
					}
					List<FlowControl> currentParentChildren = container.Contenu;
					currentParentChildren.Insert(injectedControlIndex++, clone);
					controls.Add(clone);
					return true;
				}
				);
			// lastCount grows by the count from the result, and only when the iteration succeeded.
			lastCount += result.Succeeded ?
				result.Data :
				0;
			return result;
		}

		/// <summary>
		/// Clears the parent and the failure flag and sets lastCount to 0. The new empty injected
		/// list is what lets AppendControls record clones.
		/// </summary>
		internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
		{
			parentContainer = null;
			lastLoadNextControlsFailed = false;
			injectedControls = new List<FlowControl>();
			lastCount = 0;
			base.ResetInternalFlagsBeforeAttach(workflowContext);
		}

		/// <summary>
		/// Stops at the first child that fails and prefixes its message with that child's runtime
		/// type name, using container or field wording. The base check runs only when every child
		/// passes.
		/// </summary>
		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			foreach( FlowControl currentControl in Contenu )
			{
				IWorkflowResponse result = currentControl.Check(workflowContext);
				if( result.Succeeded )
				{
					continue;
				}
				result.UserFriendlyErrorMessage = currentControl is IGenericContainer ?
					string.Format( CultureInfo.InvariantCulture, "Le conteneur {0}:\n\n{1}", ReflectionExtensions.GetRuntimeType( currentControl ).Name, result.UserFriendlyErrorMessage ) :
					string.Format( CultureInfo.InvariantCulture, "Le champ lié dans le contrôle {0}:\n\n{1}", ReflectionExtensions.GetRuntimeType( currentControl ).Name, result.UserFriendlyErrorMessage );
				return result;
			}
			return base.Check(workflowContext);
		}

		#region FillData
		/// <summary>
		/// Section fills no data itself and always reports success.
		/// </summary>
		internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext)
		{
			return new WorkflowResponse(){ Succeeded = true };
		}
		#endregion

		internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext, System.Collections.IList viewModels)
		{
			throw new NotSupportedException();
		}
	}
}
