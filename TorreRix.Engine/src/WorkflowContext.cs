/*
 * Holds the state of one workflow call: the current frame, the screen code, the engine, the sender
 * and current control, the variable bag, the run options and the send, async and deferred flags.
 * The copy constructor carries almost all of this into a new context, and CreateNextContext adds a
 * new child frame to move the run forward. Screen and language are looked up on first use and then
 * cached. PreviousFrame, PropagateFrame and the send-mode properties read through the current
 * frame and Screen, so a frame and an engine must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Constants.Localisation;
using TorreRix.Engine.Core.Controls.Class;
using TorreRix.Engine.Core.Data;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Resources;
using TorreRix.Engine.Controls.Core.Constants.Enumerations;
using Newtonsoft.Json;
using TorreRix.Engine.Interfaces;

namespace TorreRix.Engine
{
	public partial class WorkflowContext : IWorkflowContextFactory, IWorkflowContext
	{
		/// <summary>
		/// A typed null, so a caller can pass "no context" explicitly.
		/// </summary>
		public const WorkflowContext NoContext = null;
		
		RequestApiDestinationEnum requestApiDestination;
		bool                      shouldRefresh;
		bool                      isFirstWorkflowCall;
		bool                      isResumed;
		bool                      useEngineCache;
		Frame                     frame;
		FlowControl sender;
		FlowControl lastCurrentControl;
		WorkflowEngine engine;
		ViewStateBase             variableBag;
		bool                      hasPendingChanges;
		IDataSourceProxy          screenHistory;
		FilterState               runOptions;
		bool                      async;
		bool                      isBackgroundCall;

		[JsonIgnore]
		[XmlIgnore]
		string screenCode;
		
		[XmlIgnore]
		[JsonIgnore]
		string currentLanguage;
		
		/// <summary>
		/// Cache of the screen found for screenCode; SetScreenCode clears it so Screen looks it up
		/// again.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		WorkflowScreen currentScreen;

		Dictionary<string, string> additionnalHttpRequestHeaders;

		object extraState;
		
		bool isDeferred;

		[DebuggerHidden]
		internal WorkflowContext()
		{
			// The defaults keep the variable bag and run options non-null, and the API destination
			// starts as NotSet.
			SetVariableBag(new WorkflowStates.LabelState());
			SetRunOptions(new FilterState());
			SetRequestApiDestination(RequestApiDestinationEnum.NotSet);
		}

		[DebuggerHidden]
		internal WorkflowContext(WorkflowContext from)
		{
			// References are assigned, not cloned, so the copy shares the frame, variable bag,
			// header dictionary, screen history and extra state with the source. currentLanguage
			// is not copied and is resolved again on first use. isBackgroundCall is not copied and
			// starts false.
			SetCurrentFrame(from.GetCurrentFrame());
			screenCode = from.screenCode;
			currentScreen = from.currentScreen;
			SetUseEngineCache(from.GetUseEngineCache());
			Engine = from.Engine;
			Sender = from.Sender;
			CurrentControl = from.CurrentControl;
			SetShouldRefresh(from.GetShouldRefresh());
			SetIsResumed(from.GetIsResumed());
			SetRequestApiDestination(from.GetRequestApiDestination());
			IsFirstWorkflowCall = from.IsFirstWorkflowCall;
			SetExtraState(from.GetExtraState());
			AdditionnalHttpRequestHeaders = from.AdditionnalHttpRequestHeaders;
			// Null falls back to fresh instances, so the copy keeps the non-null rule even when
			// the source broke it.
			SetVariableBag(from.GetVariableBag() ?? new WorkflowStates.LabelState());
			SetHasPendingChanges(from.GetHasPendingChanges());
			SetScreenHistory(from.GetScreenHistory());
			SetRunOptions(from.GetRunOptions() ?? new FilterState());
			SetIsAsync(from.Async);
			SetIsDeferred(from.GetIsDeferred());
		}

		[DebuggerHidden]
		internal WorkflowContext CreateNextContext()
		{
			var ret = new WorkflowContext(this);
			// The child frame repeats the current frame's action, direction and sort order and is
			// given the source context. Until this line the copy still points at the source's
			// frame.
			ret.SetCurrentFrame(GetCurrentFrame().CreateFrame(GetCurrentFrame().ActionARealiser, GetCurrentFrame().SensAction, GetCurrentFrame().SortOrder, this));
			return ret;
		}

		public WorkflowContext CreateWorkflowContext()
		{

			// The engine is tried first, then the sender. If neither is set the call throws.
			if (Engine != null)
			{
				return Engine.CreateWorkflowContext(GetUseEngineCache(), screenCode);
			}

			if (Sender != null)
				return Sender.CreateWorkflowContext();

			throw new InvalidOperationException("Ne peut être utilisé que dans un contexte généré par TorreRix.Store");
		}

		internal void PropagateFrame(Frame applyTo)
		{
			// The default and modal workers of the screen get the same frame as this context.
			// Screen must resolve, which needs Engine to be set.
			SetCurrentFrame(applyTo);
			if (Screen.GetDefaultWorker() != null)
				Screen.GetDefaultWorker().GetWorkflowContext().SetCurrentFrame(applyTo);
			if (Screen.GetModalWorker() != null)
				Screen.GetModalWorker().GetWorkflowContext().SetCurrentFrame(applyTo);
		}

		internal RequestApiDestinationEnum GetRequestApiDestination() => requestApiDestination;

		internal void SetRequestApiDestination(RequestApiDestinationEnum value)
		{
			requestApiDestination = value;
		}
		
		internal bool GetShouldRefresh() => shouldRefresh;

		internal void SetShouldRefresh(bool value)
		{
			shouldRefresh = value;
		}
		
		public bool IsFirstWorkflowCall
		{
			get => isFirstWorkflowCall;
			protected internal set => isFirstWorkflowCall = value;
		}
		
		internal bool GetIsResumed() => isResumed;

		internal void SetIsResumed(bool value)
		{
			isResumed = value;
		}
		
		internal bool GetUseEngineCache() => useEngineCache;

		internal void SetUseEngineCache(bool value)
		{
			useEngineCache = value;
		}
		
		internal Frame GetCurrentFrame() => frame;

		internal void SetCurrentFrame(Frame value)
		{
			frame = value;
		}
		
		[XmlIgnore]
		[JsonIgnore]
		public FlowControl Sender
		{
			get => sender;
			protected internal set => sender = value;
		}
		
		[JsonIgnore]
		[XmlIgnore]
		public FlowControl CurrentControl
		{
			get => lastCurrentControl;
			protected internal set => lastCurrentControl = value;
		}
		
		[JsonIgnore]
		[XmlIgnore]
		public WorkflowEngine Engine
		{
			get => engine;
			protected internal set => engine = value;
		}
		
		internal ViewStateBase GetVariableBag() => variableBag;

		internal void SetVariableBag(ViewStateBase value)
		{
			variableBag = value;
		}

		internal bool GetHasPendingChanges() => hasPendingChanges;

		internal void SetHasPendingChanges(bool value)
		{
			hasPendingChanges = value;
		}

		internal IDataSourceProxy GetScreenHistory() => screenHistory;

		internal void SetScreenHistory(IDataSourceProxy value)
		{
			screenHistory = value;
		}
		
		internal FilterState GetRunOptions() => runOptions;

		void SetRunOptions(FilterState value)
		{
			runOptions = value;
		}
		
		public bool Async => async;

		internal void SetIsAsync(bool value)
		{
			async = value;
		}
		
		internal bool GetIsBackgroundCall() => isBackgroundCall;

		internal void SetIsBackgroundCall(bool value)
		{
			isBackgroundCall = value;
		}

		[JsonIgnore]
		[XmlIgnore]
		internal bool ShouldRunSynchronously => GetUseEngineCache() && !Async;
		
		internal string GetScreenCode() => screenCode;
		
		internal void SetScreenCode(string value)
		{
			screenCode = value;
			// Dropping the cached screen makes Screen look up the new code.
			currentScreen = null;
		}
		
		internal string GetLanguage()
		{
			// The lookup is cached. SetLanguage(null) makes the next call look it up again.
			if (currentLanguage == null)
				currentLanguage = EmbeddedLocalization.GetCurrentLanguage(this);
			return currentLanguage;
		}
		
		internal void SetLanguage(string value)
		{
			currentLanguage = value;
		}
		
		[JsonIgnore]
		[XmlIgnore]
		internal bool SendsOperationsImmediately
		{
			get
			{
				// A frame-level setting overrides the engine option. If the frame returns null,
				// Engine.Options decides. For example, frame null with the option true gives true.
				var fromFrame = GetCurrentFrame().GetBoolean(ElementMetierEnum.SendOperationsImmediately);
				return (bool)(fromFrame ?? (FlowBoolean)Engine.Options.SendOperationsImmediately);
			}
		}

		[JsonIgnore]
		[XmlIgnore]
		internal bool UsesBatchedSend => (bool)!GetCurrentFrame().SendTransactionImmediately && !SendsOperationsImmediately;

		[XmlIgnore]
		[JsonIgnore]
		public WorkflowScreen Screen
		{
			get
			{
				// When Engine is null, or the controller returns null, nothing is cached and the
				// next read tries again.
				return (currentScreen ??= Engine?.ScreenController.Get(GetScreenCode()));
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		internal Frame PreviousFrame
		{
			get
			{
				// The fallbacks run in this order: the parent frame, then the screen frame whose
				// Index is one lower (tried only when Index is at least 2), then the frame just
				// before this one in the screen's list, then null. For example, Index 3 with no
				// parent looks for Index 2. If there is none and the frame is at list position 4,
				// position 3 is returned.
				if (GetCurrentFrame().ParentFrame != null)
					return GetCurrentFrame().ParentFrame;

				if (GetCurrentFrame().Index - 1 > 0)
				{
					LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "previousFrame == null case for Frame {0} with Index {1}", GetCurrentFrame().ActionARealiser, GetCurrentFrame().Index), this);
					var previousByIndex = Screen.WorkflowContexts.Frames
						.SafeFirstOrDefault(_ => _.Index == GetCurrentFrame().Index - 1);
					if (previousByIndex != null)
						return previousByIndex;
				}

				// IndexOf gives -1 when the frame is missing from the list and 0 when it is first.
				// Both lead to null.
				var previousFrameCounter = Screen.WorkflowContexts.Frames.IndexOf(GetCurrentFrame());
				if (previousFrameCounter > 0)
				{
					LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "previousFrame == null case for Frame {0} with Index {1}", GetCurrentFrame().ActionARealiser, GetCurrentFrame().Index), this);
				}
				
				if (previousFrameCounter > 0)
				{
					return Screen.WorkflowContexts.Frames[previousFrameCounter - 1];
				}
				
				return null;
			}
		}
		
		[XmlIgnore]
		[JsonIgnore]
		public Dictionary<string, string> AdditionnalHttpRequestHeaders
		{
			// The dictionary is shared by reference with every context copied from this one, so
			// changes are seen by all of them.
			get => additionnalHttpRequestHeaders;
			set => additionnalHttpRequestHeaders = value;
		}
		
		internal object GetExtraState() => extraState;

		internal void SetExtraState(object value)
		{
			extraState = value;
		}
		
		internal bool GetIsDeferred() => isDeferred;

		internal void SetIsDeferred(bool value)
		{
			isDeferred = value;
		}
	}
}
