using System;
using System.Collections.Generic;
using System.ComponentModel;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// Stack panel base: loading, refresh, data filling, checks and paging are all passed to the
	/// children in Contenu.
	/// </summary>
	public abstract class StackPanelAbstract : PanelBaseAbstract, IGenericContainer, ISizableControl, IGraphicalContainer, IInnerControls, IFloatingContentContainer
	{
		#region Public attributes

		/// <inheritdoc cref="TorreRix.Engine.Interfaces.Controls.IGenericContainer" /> 
		public List<FlowControl> Contenu { get; set; }

		/// <summary>
		/// Virtual control contents
		/// If present, automatically loads the next controls when the last displayed control is visible, and removes the already seen controls after some time.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		protected IVirtualControlContents VirtualControlContents { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether it floats the content.
		/// In that case, the content is measured silently and a margin is added recursively at the bottom of the page so that it can be floatable.
		/// </summary>
		/// <value>
		/// <c>true</c> if [floating content]; otherwise, <c>false</c>.
		/// </value>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool FloatingContent { get; set; }

		#endregion

		protected StackPanelAbstract()
		{
			// Contenu starts empty so children can be added and iterated without a null check.
			this.Contenu = new List<FlowControl>();
		}

		internal override IWorkflowResponse InternalAttach(AttachParameters workflowContext)
		{
			// Captured before the base attach runs, so it is available to whatever the base attach
			// triggers.
			this.VirtualControlContents = workflowContext.VirtualControlContents;
			return base.InternalAttach(workflowContext);
		}

		protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			// Container : we do it recursively
			this.ProcessChildren(delegate(IGraphicalContainer parent, FlowControl g)
			{
				// CurrentControl is set to each child in turn, so after the walk it points at the
				// last child visited.
				workflowContext.CurrentControl = g;
				g.SetActiveState(isEnabled, workflowContext);
				return new WorkflowResponse { Succeeded = true };
			}, true, true);
		}

		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			switch (controlEventType)
			{
				case ControlEventTypeEnum.Click:
					return DoClick();

				case ControlEventTypeEnum.DoubleClick:
					return DoDoubleClick();

				case ControlEventTypeEnum.LoadNextControls:
					{
						// We select the first children control and we ask him if it is a kind of control that knows him
						// how to load next dynamically controls
						var firstChild = Contenu.SafeFirstItem() as IVirtualControlContents;

						// A first child that is missing or cannot page is a configuration error
						// and throws instead of returning a failed response.
						if (firstChild == null)
							throw new InvalidOperationException("The first control in a parent control configured with the polymorphic attribute LoadNextControls must be a flow control of another kind");

						return firstChild.LoadNextControls();
					}
			}

			return base.CallControlEvent(controlEventType, parameter, workflowContext);
		}

		[JsonIgnore]
		[XmlIgnore]
		public override bool ContainsSlidableControl
		{
			// Disabled scrolling hides any slidable descendants from the parent.
			get { return !this.DisableScrolling && this.ContainsControlByType<ISlidableControl>(); }
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			return this.FillChildrenData(workflowContext);
		}

		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
		{
			return GenericContainerExtensions.UpdateAndRefresh(this, workflowContext);
		}

		public override IWorkflowResponse OnLoading()
		{
			return this.RefreshChildren();
		}

		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			// Children are checked first; the panel's own check runs only if they all pass.
			var r1 = this.ExecuteChildren(workflowContext);
			if (!r1.Succeeded)
				return r1;

			return base.Check(workflowContext);
		}
	}
}
