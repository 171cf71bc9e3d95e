/*
 * Wraps an Android Spinner in a vertical LinearLayout, lets callers select an entry by index, by
 * value string or by value object, and raises ItemSelectionChanged when the selection changes.
 * SetItems must run first. It builds the spinner and its SpinnerAdapter on the UI thread,
 * subscribes to ItemSelected and adds the spinner to the layout. Each entry is a
 * JavaWrapperFixedValueViewModel holding an arbitrary Item, a Value and a DisplayName. The adapter
 * shows DisplayName, and the getters read back Value, its string form or Item. The adapter
 * remembers every view it hands out so it can dispose them when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Sax;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Tools;
using Java.Lang;
using Java.Net;
using Java.Util.Concurrent;
using Object = Java.Lang.Object;
using Exception = Java.Lang.Exception;

namespace TorreRix.AndroidMobile.Controls
{
	internal sealed class SpinnerCustomControl : LinearLayout
	{
		public delegate void ItemHandler(SpinnerCustomControl sender, JavaWrapperFixedValueViewModel item);

		#region fields

		[XmlIgnore] private Spinner spinnerControl;
		/// <summary>
		/// Reset to true on each SetItems call so that the first ItemSelected event after the
		/// spinner is rebuilt is swallowed and not passed to listeners.
		/// </summary>
		private bool isFirstTimeItemSelected = true;
		#endregion

		public SpinnerCustomControl(Context ctx)
			: base(ctx)
		{ }

		public SpinnerCustomControl(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{ }

		/// <summary>
		/// Takes its context from AndroidContext instead of a caller.
		/// </summary>
		public SpinnerCustomControl()
			: base(AndroidContext.GetAndroidContentContext())
		{ }

		public event ItemHandler ItemSelectionChanged;

		public class JavaWrapperFixedValueViewModel : Object
		{

			#region properties

			/// <summary>
			/// Item, arbitrary object
			/// </summary>
			public object Item { get; set; }

			/// <summary>
			/// Item, value
			/// </summary>
			public object Value { get; set; }

			/// <summary>
			/// Human readable short description
			/// </summary>
			public string ValueString
			{
				get
				{
					// Null Value gives a null string. Otherwise Convert.ToString is used, so a
					// Value of 42 gives "42". SetSelectedValueString compares against this result.
					if (Value == null)
					{
						return null;
					}
					return Convert.ToString(Value);
				}
			}
			/// <summary>
			/// Human readable long description
			/// </summary>
			public string DisplayName { get; set; }

			#endregion
		}

		/// <summary>
		/// The adapter that supplies the items the spinner actually displays in the form.  
		/// </summary>
		public ISpinnerAdapter Adapter
		{
			// Null until SetItems has created the spinner.
			get { return spinnerControl?.Adapter; }
		}

		public void SetItems(List<JavaWrapperFixedValueViewModel> values, bool isSelectionMandatory, WorkflowContext workflowContext)
		{
			Extension.DoNothing(isSelectionMandatory);

			// set the parent (i.e. linear) layout to be vertical
			this.Orientation = Orientation.Vertical;

			// Spinner creation and adapter wiring run on the UI thread. EnsureSuccess checks the
			// outcome against workflowContext before AddView uses spinnerControl.
			AndroidContext.Instance.RunOnUiThread(() =>
			{
				//remove spacing in items
				spinnerControl = new Spinner(AndroidContext.GetAndroidContentContext());
				isFirstTimeItemSelected = true;
				spinnerControl.SetPadding(0, 0, 0, 0);
				spinnerControl.SetBackgroundColor(Color.White);
				// The adapter is given the engine so it can log and report errors raised while
				// building item views.
				var adapter = new SpinnerAdapter(AndroidContext.GetAndroidContentContext(), values, workflowContext.Engine);
				adapter.SetDropDownViewResource(Resource.Layout.spinnercustomcontrol);
				spinnerControl.Adapter = adapter;
				spinnerControl.ItemSelected += SpinnerControl_ItemSelected;
			}).EnsureSuccess(workflowContext);

			// add the spinner to the parent (aka linear) layout
			AddView(spinnerControl);
		}

		/// <summary>
		/// Handles the Item Selected event of the Spinner control.
		/// </summary>
		private void SpinnerControl_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			// After SetItems, the first event only clears the flag, and the second and later
			// events reach listeners.
			if (isFirstTimeItemSelected)
			{
				isFirstTimeItemSelected = false;
				return;
			}
			// if nobody listens, do nothing
			if (ItemSelectionChanged == null)
			{
				return;
			}

			// The handler receives the selected object as a JavaWrapperFixedValueViewModel, or
			// null if it is of another type.
			ItemSelectionChanged(this, spinnerControl.SelectedItem as JavaWrapperFixedValueViewModel);
		}

		public class SpinnerAdapter : ArrayAdapter<JavaWrapperFixedValueViewModel>, ISpinnerAdapter
		{
			readonly Context context;
			/// <summary>
			/// Read by SetSelectedValue and SetSelectedValueString to find indexes. It stays null
			/// when the constructor was given null, and Count then reports 0.
			/// </summary>
			public List<JavaWrapperFixedValueViewModel> items;
			readonly IList<View> views = new List<View>();
			[XmlIgnore]
			internal WorkflowEngine Engine { get; private set; }

			/// <summary>
			/// Passed through MathAndUnitTools.PixelToSp before being applied as the text size of
			/// each item.
			/// </summary>
			public int FontSize { get; set; } = 9;

			public SpinnerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{ }

			public SpinnerAdapter(Context context, List<JavaWrapperFixedValueViewModel> items, WorkflowEngine workflowEngine)
				: base(context, Resource.Layout.spinnercustomcontrol, items ?? new List<JavaWrapperFixedValueViewModel>())
			{
				this.context = context;
				this.items = items;
				this.Engine = workflowEngine;
			}

			/// <summary>
			/// Returns the list entry directly, so an out-of-range position throws.
			/// </summary>
			public Object GetItem(int position)
			{
				return items[position];
			}

			public override long GetItemId(int id)
			{
				// The position doubles as the item id.
				return id;
			}

			public override int Count
			{
				get
				{
					return (this.items != null) ? this.items.Count : 0;
				}
			}

			public override View GetDropDownView(int position, View convertView, ViewGroup parent)
			{
				return getCustomView(position, convertView, parent, true);
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				return getCustomView(position, convertView, parent, false);
			}

			public JavaWrapperFixedValueViewModel GetItemAtPosition(int position)
			{
				return items[position];
			}

			View getCustomView(int position, View convertView, ViewGroup parent, bool dropdown)
			{
				try
				{
					JavaWrapperFixedValueViewModel item = items[position];
					LayoutInflater inflater = LayoutInflater.From(context);
					// A recycled convertView is reused as is. Otherwise the open list inflates the
					// dropdown layout and the closed spinner inflates the _selected layout.
					View v = convertView ?? inflater?.Inflate(dropdown ? Resource.Layout.spinnercustomcontrol : Resource.Layout.spinnercustomcontrol_selected, parent, false);
					// Only a view with id spinner_item_textview gets text and size. A layout
					// without it is returned unchanged.
					TextView textView = v.GetViewById<TextView>(Resource.Id.spinner_item_textview);
					if (textView != null)
					{
						textView.Text = item.DisplayName;
						textView.TextSize = (float)MathAndUnitTools.PixelToSp(FontSize);
					}
					// Each distinct view is stored once so ClearViews can dispose it later.
					if (!views.Contains(v))
						views.Add(v);

					return v;
				}
				catch (ArgumentException)
				{
					// ArgumentException and ObjectDisposedException fall back to convertView,
					// which may be null, without logging anything.
					return convertView;
				}
				catch (ObjectDisposedException)
				{
					return convertView;
				}
				catch (Exception e)
				{
					// Any other Java exception is logged through a new workflow context and shown
					// in a modal message box, then convertView is returned.
					WorkflowResponse response = new WorkflowResponse(e);
					WorkflowContext context = Engine.CreateWorkflowContext();
					response.LogAsError(context);
					((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox(response.GetErrorMessage(context), context.Engine.DisplayName, context);
				}
				return convertView;
			}
			protected override void Dispose(bool disposing)
			{
				try
				{
					// Tracked views are disposed before the base adapter, and any Java exception
					// thrown here is swallowed.
					ClearViews();
					base.Dispose(disposing);
				}
				catch (Exception e)
				{
					// ignored 
				}
			}

			void ClearViews()
			{
				try
				{
					foreach (var view in views)
					{
						// Each tracked view is disposed and the list is emptied. A failure is
						// logged and shown the same way as in getCustomView.
						view.SafeDispose();
					}
					views.Clear();
				}
				catch(Exception exc)
				{
					WorkflowResponse response = new WorkflowResponse(exc);
					WorkflowContext context = Engine.CreateWorkflowContext();
					response.LogAsError(context);
					((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox(response.GetErrorMessage(context), context.Engine.DisplayName, context);
				}
			}
		}

		public void SetSelectedIndex(int index)
		{
			try
			{
				// Errors, including a call made before SetItems has created the spinner, are
				// logged and not rethrown.
				spinnerControl.SetSelection(index);
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError($"{nameof(SpinnerCustomControl)}::{nameof(SetSelectedIndex)}({index})", e);
			}
		}

		public void SetSelectedValueString(string value)
		{
			try
			{
				SpinnerAdapter adapter = spinnerControl.Adapter as SpinnerAdapter;
				if (adapter == null)
				{
					return;
				}

				// Matching uses ValueString, so "42" selects the first entry whose Value converts
				// to "42". With no match the selection is left unchanged.
				int index = adapter.items.FindIndex((JavaWrapperFixedValueViewModel f) => f.ValueString == value);
				if (index >= 0)
				{
					SetSelectedIndex(index);
				}
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError("SpinnerCustomControl::SetSelectedValue(" + value + ")", e);
			}
		}

		public void SetSelectedValue(object value)
		{
			try
			{
				SpinnerAdapter adapter = spinnerControl.Adapter as SpinnerAdapter;
				if (adapter == null)
				{
					return;
				}

				// Matching uses object.Equals, so a boxed int 42 matches an int 42 but not a long
				// 42 or the string "42".
				int index = adapter.items.FindIndex((JavaWrapperFixedValueViewModel f) => Equals(f.Value, value));
				if (index >= 0)
				{
					SetSelectedIndex(index);
				}
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError($"{nameof(SpinnerCustomControl)}::{nameof(SetSelectedValue)}({value})", e);
			}
		}

		public string GetSelectedValueString()
		{
			try
			{
				// Returns null when nothing is selected. If the selected object is of another
				// type, the cast throws, the error is logged and null is returned.
				return ((JavaWrapperFixedValueViewModel)spinnerControl.SelectedItem)?.ValueString;
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError("SpinnerCustomControl::GetSelectedValueString()", e);
			}
					return null;
		}

		public object GetSelectedValue()
		{
			try
			{
				// Same null and error handling as GetSelectedValueString, but returns the raw
				// Value.
				return ((JavaWrapperFixedValueViewModel)spinnerControl.SelectedItem)?.Value;
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError("SpinnerCustomControl::GetSelectedValue()", e);
			}
					return null;
		}

		public object GetSelectedItem()
		{
			try
			{
				// Same null and error handling as GetSelectedValueString, but returns the Item.
				return ((JavaWrapperFixedValueViewModel)spinnerControl.SelectedItem)?.Item;
			}
			catch (System.Exception e)
			{
				LoggingTools.LogError("SpinnerCustomControl::GetSelectedItem()", e);
			}
					return null;
		}
	}
}
