/*
 * Shows one labelled drop-down per round so the user can pick a date for each round, and reports
 * the chosen dates back. Attach inflates the root layout on the UI thread, sizes it and adds it to
 * the parent. It then calls UpdateAndRefresh, which fetches the rounds from the base class and
 * rebuilds the per-round controls inside the root. Each per-round control stacks a bold title over
 * a Spinner whose adapter wraps every date in a Java object. GetSelectedDates reads the spinners
 * in the order the rounds were added, so it relies on UpdateAndRefresh having built that list
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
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
using RoundChoicerAbstract = TorreRix.Engine.Controls.DispatchMobile.RoundChoicerAbstract;
using static System.FormattableString;
using static TorreRix.Engine.Extension;
using static TorreRix.Engine.MiscTools;
using static TorreRix.AndroidMobile.Tools.AndroidContext;
using static TorreRix.AndroidMobile.Tools.AndroidExtensionMethods;

namespace TorreRix.AndroidMobile.Controls
{
	/// <summary>
	/// Round choicer.
	/// </summary>
	[XmlRootAttribute("RoundChoicer", Namespace = "", IsNullable = false)]
	public class RoundChoicer : RoundChoicerAbstract
	{
		/// <summary>
		/// Root view inflated from the round choicer layout; it stays null until Attach sets it.
		/// </summary>
		[XmlIgnoreAttribute]
		private LinearLayout control;
		/// <summary>
		/// Holds one entry per displayed round, in view-model order; each CreateControls call
		/// replaces the whole list.
		/// </summary>
		[XmlIgnoreAttribute]
		private List<RoundChoicerCustomControl> listRoundChoicerCustomControls;
		/// <summary>
		/// Raw inflated view; if no layout inflater service is found it stays unset, and control
		/// then gets whatever it already held.
		/// </summary>
		private View view;

		/// <summary>
		/// Root object on which this instance work ON.
		/// </summary>
		/// <value>The root control.</value>
		[XmlIgnoreAttribute]
		public override object RootControl
		{
			get
			{
				return control;
			}
		}

		/// <summary>
		/// Attach the specified parameters.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		public override IWorkflowResponse Attach (AttachParameters parameters)
		{
			IWorkflowResponse res;
			// The parent must be a DispatchLinearLayout, because the root is added to it directly
			// and SetLayouts may change its WeightSum.
			DispatchLinearLayout parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (parentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}

			res = Instance.RunOnUiThread(() => {
				// The layout is inflated with a null root, so layout params from its XML root are
				// not applied; SetLayouts supplies them afterward.
				LayoutInflater inflater = (LayoutInflater)GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService);
				if (inflater != null)
				{
					view = inflater.Inflate(Resource.Layout.RoundChoicerLayout, null);
				}
				control = view as LinearLayout;
				// Layout params are set before AddView so the parent measures the child with the
				// chosen height or weight.
				SetLayouts (parentView, parameters.ParentWorkflowControl);
				parentView.AddView (control);
			}, false);
			// If the UI-thread step fails, its response is returned and no rounds are built.
			if (!res.Succeeded)
			{
				return res;
			}

			// Create then attach controls
			return UpdateAndRefresh (parameters);
		}

		/// <summary>
		/// Creates the controls.
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="customParameters">Custom parameters.</param>
		private void CreateControls(LinearLayout parent, List<RoundAvailableDatesViewModel> customParameters)
		{
			// Nothing is built before Attach has produced the root; in that case the previous list
			// of per-round controls is left unchanged.
			if (control != null)
			{
				// A fresh list and a cleared parent keep the list in step with the views on
				// screen, so GetSelectedDates reads exactly the visible spinners.
				listRoundChoicerCustomControls = new List<RoundChoicerCustomControl> ();
				parent.RemoveAllViews ();
				foreach (RoundAvailableDatesViewModel viewModel in customParameters)
				{
					RoundChoicerCustomControl customControl = new RoundChoicerCustomControl ();
					customControl.SetRoundDateViewModel (viewModel);

					listRoundChoicerCustomControls.Add (customControl);
					parent.AddView (customControl);
				}
			}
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
			// The response carries the rounds in Data; a failing response is passed back
			// unchanged.
			WorkflowResponse<List<RoundAvailableDatesViewModel>> res = base.GetListToDisplay (parameters);
			if (!res.Succeeded)
			{
				return res;
			}

			// If there are some elements to display
			if (res.Data.Count > 0)
			{
				// With an empty list nothing is rebuilt, so controls from an earlier refresh stay
				// on screen and the call still succeeds.
				IWorkflowResponse res2 = Instance.RunOnUiThread (() => {
					// Rows go into the inner container found by id inside the root, so this step
					// needs Attach to have set control.
					LinearLayout parent = control.GetViewById<LinearLayout> (Resource.Id.LayoutViewModels);
					CreateControls(parent, res.Data);
				}, false);
				if (!res2.Succeeded)
				{
					return res2;
				}
			}
			return new WorkflowResponse ((FlowBoolean)true);
		}

		/// <summary>
		/// Return the selected date.
		/// </summary>
		/// <returns>The selected date.</returns>
		protected override IEnumerable<RoundDateViewModel> GetSelectedDates()
		{
			// toReturn is set only inside the UI-thread action; ToList materialises the result
			// there, so the spinners are read in that action rather than during later enumeration.
			IEnumerable <RoundDateViewModel> toReturn = null;
			Instance.RunOnUiThread(() =>
			{
				toReturn = listRoundChoicerCustomControls.Select (customControl => {
					// A spinner with no selection yields null for its round, so the result keeps
					// one entry per round even when some entries are null.
					return customControl.GetSelectedDate ();
				}).ToList<RoundDateViewModel> ();
			}, false).EnsureSuccess();
			return toReturn;
		}

		/// <summary>
		/// Sets the layouts.
		/// </summary>
		/// <param name="parentView">Parent view.</param>
		/// <param name="parentControl">Parent control.</param>
		private void SetLayouts(LinearLayout parentView, FlowControl parentControl)
		{
			// Sizing priority: container rules first, then a fixed height, then a height
			// percentage, and otherwise default params.
			if (this.IsInsideMagicalContainer)
			{
				// Si le controle fait parti d'un container alors il doit se gerer 
				// comme tel et suivre les consignes du XML ...
				AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
			}
			else if (!string.IsNullOrEmpty(FixedHeight))
			{
				// This branch only sets ControlHeight and leaves the layout params untouched.
				ControlHeight = ParsingTools.ParseInt32(FixedHeight, true);
			}
			else if (!string.IsNullOrEmpty(this.HeightPercent))
			{
				// Scale z with parent container height (ratio)
				FlowNumeric ratio = (FlowNumeric)HeightPercent / (FlowNumeric)100;
				// For example, HeightPercent "30" gives a ratio of 0.3; the parent's WeightSum is
				// then set to 1 so the ratio reads as a share of the whole.
				control.LayoutParameters = this.GetLinearLayout (0, (float)ratio);
				parentView.WeightSum = 1L;
			}
			else
			{
				control.LayoutParameters = this.GetLinearLayout (null);
			}
		}

		/// <summary>
		/// Set the active state of controls
		/// </summary>
		/// <param name="isEnabled"></param>
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			// Only the root layout's Enabled flag changes, because Android does not pass
			// setEnabled on to child views such as the spinners.
			Instance.RunOnUiThread (() => {
				control.Enabled = isEnabled;
			}, false).EnsureSuccess(workflowContext);
		}

		#region Custom classes

		/// <summary>
		/// Round choicer custom control.
		/// </summary>
		private sealed class RoundChoicerCustomControl : LinearLayout
		{
			Spinner spinnerControl;

			/// <summary>
			/// Built with the shared Android context; content is added later by
			/// SetRoundDateViewModel, and each call to it appends another title and spinner.
			/// </summary>
			public RoundChoicerCustomControl()
				: base(GetAndroidContentContext())
			{
			}

			/// <summary>
			/// Sets the round date view model.
			/// </summary>
			/// <param name="viewModel">View model.</param>
			public void SetRoundDateViewModel(RoundAvailableDatesViewModel viewModel)
			{
				// Vertical orientation stacks the round title above its date spinner.
				Orientation = Orientation.Vertical;
				TextView customControl = new TextView (GetAndroidContentContext()){
					Text = viewModel.Label
				};
				customControl.SetTextColor (Color.Black);
				customControl.SetBackgroundColor (Color.LightSteelBlue);
				customControl.Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal;
				customControl.TextSize = (float)MathAndUnitTools.PixelToSp(11);
				customControl.SetTypeface (null, TypefaceStyle.Bold);
				// The title fills the row width, with 2-pixel margins on every side.
				LinearLayout.LayoutParams paramsTextview = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				paramsTextview.SetMargins (2, 2, 2, 2);
				customControl.LayoutParameters = paramsTextview;
				AddView (customControl);

				Instance.RunOnUiThread (() => {
					spinnerControl = new Spinner (GetAndroidContentContext());
					spinnerControl.SetPadding (0, 0, 0, 0);
					spinnerControl.SetBackgroundColor (Color.White);
					// Each date is wrapped because ArrayAdapter items must be Java objects; the
					// adapter keeps this wrapped list.
					spinnerControl.Adapter = new RoundChoicerAdapter (GetAndroidContentContext (), viewModel.Dates.ConvertAll<JavaWrapperRoundDateViewModel>((RoundDateViewModel o) => new JavaWrapperRoundDateViewModel(o)));
				}, false).EnsureSuccess();
				// The spinner is added after the title, so it sits below it.
				AddView (spinnerControl);
			}

			/// <summary>
			/// Gets the selected date.
			/// </summary>
			/// <returns>The selected date.</returns>
			public RoundDateViewModel GetSelectedDate()
			{
				// SelectedItem is cast back to the wrapper; the null-conditional returns null when
				// nothing is selected.
				return ((JavaWrapperRoundDateViewModel)spinnerControl.SelectedItem)?.ViewModelDate;
			}
		}
		#endregion

		#region adapter 

		/// <summary>
		/// Java wrapper around <see cref="RoundDateViewModel"/>.
		/// </summary>
		public class JavaWrapperRoundDateViewModel : Java.Lang.Object
		{
			/// <summary>
			/// Lets a managed date view model travel through the Java adapter as a list item.
			/// </summary>
			public JavaWrapperRoundDateViewModel(RoundDateViewModel viewModelDate)
			{
				ViewModelDate = viewModelDate;
			}
			public RoundDateViewModel ViewModelDate
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Round choicer adapter.
		/// </summary>
		public class RoundChoicerAdapter : ArrayAdapter<JavaWrapperRoundDateViewModel> 
		{
			private readonly Context context;
			private readonly List<JavaWrapperRoundDateViewModel> items;
			private readonly IList<View> views = new List<View>();

			/// <summary>
			/// The base receives only the layout id, not the items; Count, GetItem and GetView read
			/// the list held here instead.
			/// </summary>
			public RoundChoicerAdapter(Context context, List<JavaWrapperRoundDateViewModel> items)
				: base(context, Resource.Layout.RoundChoicerLayoutDropDownRow)
			{
				this.context = context;
				this.items = items;
			}

			/// <summary>
			/// "new" hides the base GetItem rather than overriding it, so this version runs only
			/// when called through this type.
			/// </summary>
			public new Java.Lang.Object GetItem(int position)
			{
				return items[position];
			}

			/// <summary>
			/// The row id is the position itself.
			/// </summary>
			public override long GetItemId(int id)
			{
				return id;
			}

			/// <summary>
			/// A null item list counts as zero rows.
			/// </summary>
			public override int Count => items?.Count ?? 0;

			public override View GetDropDownView(int position, View convertView, ViewGroup parent)
			{
				return GetCustomView (position, convertView, parent, true);
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				return GetCustomView (position, convertView, parent, false);
			}

			public JavaWrapperRoundDateViewModel GetItemAtPosition(int position)
			{
				return items [position];
			}

			/// <summary>
			/// Gets the view for a specified position.
			/// </summary>
			/// <returns>The custom view.</returns>
			/// <param name="position">Position.</param>
			private View GetCustomView(int position, View convertView, ViewGroup parent, bool dropdown)
			{
				try
				{
					var item = items [position];
					LayoutInflater inizializer = LayoutInflater.From (context);
					// A recycled view is reused as it is; otherwise the drop-down or
					// closed-spinner row layout is inflated without attaching it, since the
					// spinner attaches it.
					View view = convertView ?? inizializer.Inflate (
						dropdown 
						? Resource.Layout.RoundChoicerLayoutDropDownRow 
						: Resource.Layout.RoundChoicerLayoutAdapterRow, 
						parent, 
						false);

					// A layout without RoundDateLabel is returned with no text set.
					TextView textViewItemListLabel = view.GetViewById<TextView> (Resource.Id.RoundDateLabel);

					if (textViewItemListLabel != null)
					{
						textViewItemListLabel.TextSize = (float)MathAndUnitTools.PixelToSp(9);
						textViewItemListLabel.Text = item.ViewModelDate.FormatedDate;
					}

					// Each view handed out is remembered once so Dispose can release it; recycled
					// views are not added twice.
					if (!views.Contains(view))
					{
						views.Add(view);
					}
					return view;
				}
				catch (ArgumentException)
				{
					// A position past the end of the list throws ArgumentOutOfRangeException,
					// which is caught as ArgumentException; the recycled view, possibly null, is
					// returned instead.
					return convertView;
				}
				catch (ObjectDisposedException)
				{
					// Cannot access a disposed object - mean that we arrived here inside view dispose
					return convertView;
				}
				catch (Exception ex)
				{
					// Any other failure is logged with forced sending, and the row falls back to
					// the recycled view.
					WorkflowResponse failWR = new WorkflowResponse(ex)
					{
						SendLogForced = (FlowBoolean)true
					};
					failWR.LogAsError();
					return convertView;
				}
			}

			/// <summary>
			/// Clears the views.
			/// </summary>
			private void ClearViews()
			{
				// Views are disposed and the list is then cleared, so a second call finds nothing
				// to release.
				foreach (var view in views)
				{
					view.SafeDispose();
				}
				views.Clear();
			}

			/// <summary>
			/// Release any object refs.
			/// </summary>
			/// <param name="disposing">If set to <c>true</c> disposing.</param>
			protected override void Dispose(bool disposing)
			{
				// Tracked row views are released before the base adapter is disposed.
				ClearViews();
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
