using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Fragments;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using View = Android.Views.View;
using static TorreRix.Engine.Extension;
using static TorreRix.Engine.MiscTools;
using static TorreRix.AndroidMobile.Tools.AndroidContext;
using static TorreRix.AndroidMobile.Tools.AndroidExtensionMethods;

namespace TorreRix.AndroidMobile.Controls
{
	/// <summary>
	/// Handled packages list as android listbox.
	/// </summary>
	[XmlRootAttribute("HandledPackageListBox", Namespace = "", IsNullable = false)]
	public class HandledPackageListBox : HandledPackageListBoxAbstract
	{
		/// <summary>
		/// Adapter for item on list.
		/// </summary>
		public class ScanListAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
		{
			/// <summary>
			///  Initializes a new instance of the class.
			/// </summary>
			public ScanListAdapter()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="ScanListAdapter"/> class.
			/// </summary>
			/// <param name="listView"> list that will attached to.</param>
			/// <param name="items">items to display.</param>
			/// <param name="workflowEngine">Workflow context.</param>
			public ScanListAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine workflowEngine)
				: base(listView, items, workflowEngine)
            {
			}

			/// <summary>
			/// Constructor reserved for Xamarin runtime engine
			/// </summary>
			public ScanListAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Create the view container.
			/// </summary>
			/// <returns>create new container.</returns>
			/// <param name="context">Android context.</param>
			/// <param name="unused">Unused view item presenter.</param>
			/// <param name="parent">Parent group view.</param>
			protected override PresenterBaseClass CreateEmptyView(Context context, ViewModel unused, ViewGroup parent)
			{
				PresenterBaseClass ret = new PresenterBaseClass(context, parent, Resource.Layout.HandleElementLayout);
				return ret;
			}

			/// <summary>
			/// Fill the view with whatever can be useful of the item.
			/// </summary>
			/// <param name="view">view to fill.</param>
			/// <param name="item">viewmodel item.</param>
			/// <param name="isSelected">true if the item selected.</param>
			protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
			{
				// Both arguments are required; a null item or view throws instead of showing a
				// blank row.
				if (item == null)
				{
					throw new ArgumentNullException (nameof(item), "ScanList : ViewModel is null");
				}
				if (view == null)
				{
					throw new ArgumentNullException (nameof(view), "ScanList : View is null");
				}
				TextView textview1 = view.GetControl<TextView> (Resource.Id.TextViewElement);
				// A row with no label returns before its text colour and delete icon are set.
				if (string.IsNullOrEmpty (item.Label))
				{
					return;
				}
				// The theme's "TEXT" colour is used for the label and to tint the delete icon, so
				// both match.
				int color = Engine.Theme.GetThemeStandardColor("TEXT");
				textview1.SetTextAndVisibility (item.Label);
				textview1.TextSize = (float)MathAndUnitTools.PixelToSp(9);
				textview1.SetTextColor (ImageTools.GetColor(color));

				ImageView deleteImageTableRow = view.GetControl<ImageView>(Resource.Id.DeleteImageTableRow);
				if (deleteImageTableRow != null)
				{
					if (!item.AllowDeletion)
					{
						// Invisible rather than Gone keeps the icon's space, so labels line up
						// across rows with and without the icon.
						deleteImageTableRow.Visibility = ViewStates.Invisible;
					}
					else
					{
						deleteImageTableRow.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Delete,
                            (int)MathAndUnitTools.PixelToSp(9), Engine.CreateWorkflowContext(), ImageTools.GetColor(color)), false);
						// A transparent background leaves only the tinted icon visible.
						deleteImageTableRow.SetBackgroundColor(Color.Transparent);
						deleteImageTableRow.SetOnClickListener(new ClickListener(() =>
                        {
							// Delete package on background
                            RunTask(() =>
                            {
                                DeletePackage(item);
                            }, "Delete Package");
                        }));
                    }
                }
			}
		}
		#region UI 
		/// <summary>
		/// Parent control.
		/// </summary>
		[XmlIgnoreAttribute]
		private DispatchLinearLayout controlParentView;
		/// <summary>
		/// The control.
		/// </summary>
		[XmlIgnoreAttribute]
		private ListView control;

		/// <summary>
		/// Creates the control.
		/// </summary>
		/// <param name="context">Context.</param>
		private void CreateControl(Context context)
		{
			// Single choice with a 1-pixel dark-grey divider between rows.
			control = new ListView (context) {
				ChoiceMode = ChoiceMode.Single,
				Divider = new ColorDrawable(Color.DarkGray),
				DividerHeight = 1
			};
		}

		/// <summary>
		/// Attach the specified parameters.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (controlParentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}
			// The ListView must exist before UpdateAndRefresh runs; with no control, that method
			// asks for the form to be reloaded.
			IWorkflowResponse res = Instance.RunOnUiThread (() => {
				CreateControl(controlParentView.Context);
            } , false);
			
			if (!res.Succeeded)
			{
				return res;
			}
			
			// The adapter is set before the list is added to its parent, so rows are present on
			// the first layout.
			IWorkflowResponse response = UpdateAndRefresh (parameters);
			if (!response.Succeeded)
			{
				return response;
			}
			
			// Sizing and AddView happen only after a successful refresh; on failure, the control
			// is never added to the parent.
			res = Instance.RunOnUiThread(()=>
				{
					this.SetLayouts(parameters.ParentWorkflowControl);
	 				controlParentView.AddView(control);
			}, false);

			if (!res.Succeeded)
			{
				return res;
			}
			return new WorkflowResponse((FlowBoolean)true);
		}
		/// <summary>
		/// Dettach this instance from visual.
		/// </summary>
		protected override void Dettach (DettachParameters dettachParameters)
		{
			Instance.RunOnUiThread (() => {
				DisposeControl(ref control);
			}, false).EnsureSuccess(dettachParameters);

		}

		/// <summary>
		/// Update and refres the control.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
		{
			// Always return true because control can be dettach or temporary invisible
			IWorkflowResponse toReturn = new WorkflowResponse ((FlowBoolean)true);
			IWorkflowResponse res = Instance.RunOnUiThread (() => {
				// While the control is hidden, the adapter is not rebuilt and success is returned.
				if (!ControlVisible)
				{
					return;
				}
				if (control == null)
				{
					// A missing control means the view is gone, so the UI is stopped and the
					// current form reloaded while still reporting success.
					toReturn = new WorkflowResponse()
					{
						StopUserInterface = (FlowBoolean)true,
						ReloadCurrentForm = (FlowBoolean)true,
						Succeeded = (FlowBoolean)true
					};
					return;
				}

				// A new adapter is built from the current list on every refresh, replacing the
				// previous rows.
				control.Adapter = new ScanListAdapter(control, GetListToDisplay(parameters), parameters.Engine);
			} , false);
			if (!res.Succeeded)
			{
				// A failure on the UI thread replaces the success or reload response set above.
				toReturn = res;
			}
			return toReturn;
		}

		/// <summary>
		/// Set the active state of controls
		/// </summary>
		/// <param name="isEnabled"></param>
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			Instance.RunOnUiThread (() => {
				control.Enabled = isEnabled;
			}, false).EnsureSuccess(workflowContext);
		}
		#endregion

		/// <summary>
		/// Root object on which this instance work ON.
		/// </summary>
		/// <value>The root control.</value>
		[XmlIgnoreAttribute]
		public override object RootControl {
			get {
				return control;
			}
		}
	}
}
