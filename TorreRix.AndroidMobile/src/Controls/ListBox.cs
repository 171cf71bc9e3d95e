/*
 * Connects the workflow engine's list-box control to a SimpleListItemControl, which shows either
 * as a drop-down list or as a plain list. Attach builds the items off the UI thread, then creates
 * the view, fills it and adds it to a DispatchLinearLayout parent on the UI thread. OnLoading must
 * follow Attach, because it subscribes to the view's selection event. Selected values are read
 * back through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TorreRix.AndroidMobile.Controls.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.AndroidMobile.Controls
{
	[XmlRoot("ListBox")]
	public class ListBox : ListBoxAbstract
	{
		[XmlIgnore]
		private SimpleListItemControl simpleListItemListControl;

		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			object parent = parameters.ParentSystemDependentControl;
			DispatchLinearLayout parentView = parent as DispatchLinearLayout;

			if (parentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}

			// The list is computed before switching to the UI thread; only view creation and
			// insertion run there.
			IList<ListItemViewModel> viewModels = this.GetListToDisplay(parameters);

			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				this.simpleListItemListControl = new SimpleListItemControl(parentView.Context, this.ComputedUseDropDownList);
				this.simpleListItemListControl.SetItems(viewModels, this.TailleTexte, parameters);

				// Layouts are applied only in plain-list mode; a drop-down list keeps the layout
				// it was created with.
				if (!this.simpleListItemListControl.IsDropDownList)
				{
					this.SetLayouts(parameters.ParentWorkflowControl);
				}

				parentView.AddView(this.simpleListItemListControl.Control);
			});

			if (!response.Succeeded)
			{
				return response;
			}

			return new WorkflowResponse(true);
		}

		public override IWorkflowResponse OnLoading()
		{
			// The handler is subscribed only when a selection-changed action is configured; this
			// dereferences the view, so Attach must already have run.
			if (!this.OnSelectedItemChanged.IsNullOrWhiteSpace())
			{
				this.simpleListItemListControl.OnSelectedItemChanged += this.Control_OnSelectedItemChanged;
			}

			return base.OnLoading();
		}

		private void Control_OnSelectedItemChanged()
		{
			// DoSelectedItemChanged is handed to MiscTools.RunTask under the name
			// "SelectedItemChanged" instead of being called directly on the event's thread.
			MiscTools.RunTask(
				() =>
				{
					this.DoSelectedItemChanged();
				}, "SelectedItemChanged");
		}

		protected override string GetSelectedValue()
		{
			string toReturn = null;
			// A selected value that is not a string comes back as null through the as cast.
			AndroidContext.Instance.RunOnUiThread(() => toReturn = this.simpleListItemListControl.GetSelectedValue() as string).EnsureSuccess();
			return toReturn;
		}

		protected override void Dettach(DettachParameters dettachParameters)
		{
			AndroidContext.Instance.RunOnUiThread(() =>
			{
				this.simpleListItemListControl?.DisposeControl();
			}).EnsureSuccess(dettachParameters);
		}

		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			AndroidContext.Instance.RunOnUiThread(() => this.simpleListItemListControl.Enabled = isEnabled).EnsureSuccess(workflowContext);
		}

		/// <summary>
		/// RootControl is null before Attach has created the view.
		/// </summary>
		[XmlIgnore]
		public override object RootControl => this.simpleListItemListControl?.Control;
	}
}
