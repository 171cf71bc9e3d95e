/*
 * Shows custom transport parameters in three sections (customer, service and subcontractor) inside
 * a ScrollView inflated from a layout resource. Attach inflates the view, sizes it and calls
 * LoadParameters. LoadParameters fetches the view model and, for each section that is not empty,
 * styles its header and adds one nested control per parameter. The kind of control depends on the
 * parameter's read-only flag, FreeInput and Type. Each control is a vertical LinearLayout with a
 * label above a value widget. The controls are also kept in listCustomParemetersControls, which
 * FillViewModel walks on the UI thread to copy edited values back into the view model.
 */
using Android.Views;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Graphics;
using Android.Text;
using Android.Runtime;
using Resource = TorreRix.AndroidMobile.Resource;
using TorreRix.Engine.Core;

namespace TorreRix.AndroidMobile.Controls
{
	[System.Xml.Serialization.XmlRoot("CustomTransportParameterListBox", Namespace = "", IsNullable = false)]
	public class CustomTransportParameterListBox : CustomTransportParameterListBoxAbstract
    {

		/// <summary>
		/// Base row: a vertical layout that holds the label first. Subclasses append the value
		/// widget and return its current value as a string from GetCustomerParameterValue.
		/// </summary>
		private abstract class CustomParameterControl : LinearLayout
		{
			/// <summary>
			/// The IntPtr and JniHandleOwnership constructor is the Xamarin.Android form used when
			/// the runtime wraps an existing Java object.
			/// </summary>
			protected CustomParameterControl (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			protected CustomParameterControl () : base(AndroidContext.GetAndroidContentContext())
			{
				
			}

			public abstract string GetCustomerParameterValue();

			/// <summary>
			/// Only the EditText row sets this, from its constructor argument.
			/// </summary>
			protected bool SelectAllOnFocus { get; set; }

			public CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel CustomParameterViewModel {
                get;
                private set;
            }

            /// <summary>
            /// Subclasses call this base first, so the label is added before their value widget.
            /// CustomParameterViewModel is available only after this call.
            /// </summary>
            public virtual void SetCustomParameterViewModel(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel customParameterViewModel, WorkflowContext workflowContext)
            {
                this.CustomParameterViewModel = customParameterViewModel;
                this.Orientation = Android.Widget.Orientation.Vertical;
                var labelControl = new TextView(AndroidContext.GetAndroidContentContext())
                {
                    Text = customParameterViewModel.Label,
                    LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
					{
							LeftMargin = 5,
							RightMargin = 5,
					}
					
                };

				labelControl.SetTextColor(Color.Black);
				labelControl.TextSize = MathAndUnitTools.PixelToSp(9);
				this.AddView(labelControl);
            }
        }

		/// <summary>
		/// Free-text or numeric row whose keyboard type comes from the parameter's Type.
		/// </summary>
		private sealed class EditTextCustomParameterControl : CustomParameterControl
		{
			private EditText valueControl;

			public EditTextCustomParameterControl (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) 
			{
			}
			/// <summary>
			/// Receives ToutSelectionnerAuFocus from CreateParametersControls.
			/// </summary>
			public EditTextCustomParameterControl (bool selectAllOnFocus) 
			{
				this.SelectAllOnFocus = selectAllOnFocus;
			}

			public override void SetCustomParameterViewModel(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel customParameterViewModel, WorkflowContext workflowContext)
			{
				base.SetCustomParameterViewModel (customParameterViewModel, workflowContext);
				// The EditText is created and styled inside the UI-thread call. It is added to the
				// row only after EnsureSuccess returns, using the assigned valueControl field.
				AndroidContext.Instance.RunOnUiThread(() =>
				{
					valueControl = new EditText (AndroidContext.GetAndroidContentContext())
					{
						Text = customParameterViewModel.Value,
						Gravity = GravityFlags.CenterVertical,
						InputType = GetInputTypeFromCustomParameterType(),
						LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
						{
							LeftMargin = 5,
							RightMargin = 5,
						}
					};

					if (SelectAllOnFocus)
					{
						valueControl.SetSelectAllOnFocus(true);
					}
					valueControl.SetPadding(5, 3, 5, 3);
					valueControl.SetBackgroundResource(Resource.Drawable.edit_text_background);
					valueControl.SetTextColor(Color.Black);
					valueControl.TextSize = MathAndUnitTools.PixelToSp(9);
				}).EnsureSuccess(workflowContext);

				this.AddView(valueControl);
			}

			/// <summary>
			/// Returns the raw text. The only restriction on numbers is the keyboard set by the
			/// input type.
			/// </summary>
			public override string GetCustomerParameterValue()
            {
                return valueControl.Text;
            }

			/// <summary>
			/// Integer gives a signed numeric keyboard, and PositiveInteger the same without the
			/// sign. Decimal adds both the sign and the decimal flags, and PositiveDecimal only the
			/// decimal flag. Varchar and every other type fall back to plain text.
			/// </summary>
			private InputTypes GetInputTypeFromCustomParameterType()
			{
				switch (CustomParameterViewModel.Type)
				{
					case CustomParameterType.Integer: return InputTypes.ClassNumber | InputTypes.NumberFlagSigned;
					case CustomParameterType.PositiveInteger: return InputTypes.ClassNumber;
					case CustomParameterType.Decimal: return InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;
					case CustomParameterType.PositiveDecimal: return InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
					default: return InputTypes.ClassText;
				}
			}
        }

        /// <summary>
        /// Shows the value as a plain TextView with no editor.
        /// </summary>
        private sealed class ReadOnlyCustomParameterControl : CustomParameterControl
		{
			public ReadOnlyCustomParameterControl () 
                {
                
                }
			public ReadOnlyCustomParameterControl (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
				
			}

			public override void SetCustomParameterViewModel(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel customParameterViewModel, WorkflowContext workflowContext)
			{
				base.SetCustomParameterViewModel (customParameterViewModel, workflowContext);
				var valueControl = new TextView (AndroidContext.GetAndroidContentContext())
                {
                    Text = customParameterViewModel.Value,
					LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
					{
							LeftMargin = 5,
							RightMargin = 5,
					}
                };

				valueControl.SetTextColor(Color.Black);
				valueControl.TextSize = MathAndUnitTools.PixelToSp(9);
                this.AddView(valueControl);
			}
			/// <summary>
			/// FillViewModel skips read-only parameters, so it never calls this. Any other caller
			/// must check IsReadonly first.
			/// </summary>
			public override string GetCustomerParameterValue()
			{
				// C'est à l'appelant de lire "IsReadonly"
				throw new InvalidOperationException("Read only custom parameter can't change value");
			}
		}


        	/// <summary>
        	/// Row that limits the choice to the parameter's ExhaustiveValues, shown in a spinner.
        	/// </summary>
        	private sealed class LimitedValuesCustomParameterControl : CustomParameterControl
		{
			private SpinnerCustomControl valueControl;

			public LimitedValuesCustomParameterControl ()
			{
				
			}

			public LimitedValuesCustomParameterControl (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
				
			}

			public override void SetCustomParameterViewModel(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel customParameterViewModel, WorkflowContext workflowContext)
			{
				base.SetCustomParameterViewModel (customParameterViewModel, workflowContext);
				valueControl = new SpinnerCustomControl { LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
				{
						LeftMargin = 5,
						RightMargin = 5,
				} };
				valueControl.SetBackgroundResource(Resource.Drawable.simple_spinner_item);
				// Each allowed value is wrapped with its original item, Value and DisplayName.
				// Mandatory is passed to the spinner along with the items.
				valueControl.SetItems(customParameterViewModel.ExhaustiveValues.SafeConvertAll(
					item => new SpinnerCustomControl.JavaWrapperFixedValueViewModel { 
						Item = item,
						Value = item.Value,
						DisplayName = item.DisplayName }),
                    customParameterViewModel.Mandatory,
                    workflowContext);

				// Preselects the entry whose value string matches the parameter's current value.
				valueControl.SetSelectedValueString(customParameterViewModel.Value);
				this.AddView(valueControl);
			}

			public override string GetCustomerParameterValue()
            {
				return valueControl.GetSelectedValueString();
			}
		}
        	private sealed class DateTimePickerCustomParameterControl : CustomParameterControl
		{
            private DateTimePicker value;

			public DateTimePickerCustomParameterControl ()
            {

            }

            public DateTimePickerCustomParameterControl (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
				
			}

			public override void SetCustomParameterViewModel(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel customParameterViewModel, WorkflowContext workflowContext)
			{
				base.SetCustomParameterViewModel (customParameterViewModel, workflowContext);

				// Tries DateTimeFormat first, then "dd/MM/yyyy", both with the invariant culture.
				// If both fail, dt keeps the DateTime.MinValue that TryParseExact assigns on
				// failure, and the picker opens at that value.
				if (!DateTime.TryParseExact(customParameterViewModel.Value, CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var dt))
				{
					_ = DateTime.TryParseExact(customParameterViewModel.Value, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt);
				}

				value = new DateTimePicker(AndroidContext.GetAndroidContentContext(), dt);
				this.AddView(value);
			}

			public override string GetCustomerParameterValue()
			{
				// The value is always written back in DateTimeFormat, even when it was read in the
				// dd/MM/yyyy form.
				return value.SelectedDateTime.ToString(CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel.DateTimeFormat);
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		ScrollView control;
		/// <summary>
		/// Null until LoadParameters runs. FillViewModel treats null as nothing to copy.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
        List<CustomParameterControl> listCustomParemetersControls;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
			DispatchLinearLayout parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (parentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}
			
			IWorkflowResponse toReturn = AndroidContext.Instance.RunOnUiThread(() =>
				{
					// The layout is inflated with no root, then sized by SetLayouts, added to the
					// parent, and only then filled by LoadParameters, all in one UI-thread call.
					control = (ScrollView)AndroidContext.Instance.MainActivity.LayoutInflater.Inflate(Resource.Layout.scrollview,null);
					this.SetLayouts(parameters.ParentWorkflowControl);
					parentView.AddView(control);
                	LoadParameters(parameters);
				});
			if (!toReturn.Succeeded)
			{
				return toReturn;
			}
			
			return new WorkflowResponse(true);
        }
		protected override void Dettach(DettachParameters dettachParameters)
		{
			AndroidContext.Instance.RunOnUiThread(() =>
				{
					FlowControl.DisposeControl(ref control);
				}).EnsureSuccess(dettachParameters);
		}
        /// <summary>
        /// Returns success when no controls were built. A failed UI-thread response is returned as
        /// it is, and any exception that reaches this method is wrapped in a failed
        /// WorkflowResponse.
        /// </summary>
        protected override IWorkflowResponse FillViewModel()
		{
			try
			{
				if (listCustomParemetersControls == null)
                {
					return new WorkflowResponse(true);
                }

                var response = AndroidContext.Instance.RunOnUiThread(() =>
				{
                    // Handling readonly fields :
                    foreach (var customParameterView in listCustomParemetersControls)
                    {
                        // Read-only rows are skipped because their GetCustomerParameterValue
                        // throws, and so their view-model values stay as loaded.
                        if (!customParameterView.CustomParameterViewModel.IsReadonly)
                        {
                        customParameterView.CustomParameterViewModel.Value = customParameterView.GetCustomerParameterValue();
                    }
					}

				});

				if (!response.Succeeded)
				{
					return response;
				}
			}
			catch (Exception e)
			{
				return new WorkflowResponse(e);
			}
                return new WorkflowResponse(true);
		}
		
		private WorkflowResponse LoadParameters(WorkflowContext workflowContext)
		{
			// The list is replaced before the view model is fetched, so a failed fetch leaves an
			// empty list and not controls from an earlier load.
			listCustomParemetersControls = new List<CustomParameterControl>();
			WorkflowResponse<CustomTransportParameterListBoxAbstract.ViewModel> response = GetViewToDisplay(workflowContext);
			if (!response.Succeeded)
			{
				return response;
			}
			// Each section is filled only when it has parameters. Its header TextView must exist
			// in the inflated layout, or the method throws.
			if (response.Data.CustomerParams.Count > 0)
			{
				TextView headerCustomerTextView = control.GetViewById<TextView>(Resource.Id.headerCustomerTextView);
				if (headerCustomerTextView == null)
				{
                    throw new InvalidOperationException(@"Control headerCustomerTextView is null");
				}
				FormatTextView(headerCustomerTextView, response.Data.CustomerParamsHeader);
                LinearLayout clientParameterLayout = control.GetViewById<LinearLayout> (Resource.Id.clientParameterLayout);
                CreateParametersControls(clientParameterLayout, response.Data.CustomerParams, workflowContext);
			}
			if (response.Data.ServiceParams.Count > 0)
			{
				TextView prestationTextView = control.GetViewById<TextView>(Resource.Id.prestationTextView);
				if (prestationTextView == null)
				{
                    throw new InvalidOperationException(@"Control prestationTextView is null");
				}
				FormatTextView(prestationTextView, response.Data.ServiceParamsHeader);
                LinearLayout prestationParameterLayout = control.GetViewById<LinearLayout> (Resource.Id.prestationParameterLayout);

                CreateParametersControls(prestationParameterLayout, response.Data.ServiceParams, workflowContext);
			}

            if (response.Data.SubcontractorParams.Count > 0)
            {
                TextView clientSousTraitantTextView = control.GetViewById<TextView>(Resource.Id.clientSousTraitantTextView);
                if (clientSousTraitantTextView == null)
                {
                    throw new InvalidOperationException(@"Control subcontractorTextView is null");
                }
                FormatTextView(clientSousTraitantTextView, response.Data.SubcontractorParamsHeader);
                LinearLayout sousTraitantParameterLayout = control.GetViewById<LinearLayout>(Resource.Id.sousTraitantParameterLayout);

                CreateParametersControls(sousTraitantParameterLayout, response.Data.SubcontractorParams, workflowContext);
            }
			return new WorkflowResponse(true);
		}
		/// <summary>
		/// Gives every section header the same bold, centred, light steel blue style, with text set
		/// through SetTextAndVisibility.
		/// </summary>
		private static void FormatTextView(TextView textViewControl, string label)
		{
			textViewControl.SetTextAndVisibility(label);
			textViewControl.TextSize = MathAndUnitTools.PixelToSp(9);
			textViewControl.SetTypeface(null, TypefaceStyle.Bold);
			textViewControl.SetBackgroundColor(Color.LightSteelBlue);
			textViewControl.Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal;
		}
        	/// <summary>
        	/// Read-only parameters get a text row. Free-input parameters get an EditText for
        	/// Varchar or numeric types, or a date picker for DateTime. Other parameters get a
        	/// spinner of allowed values, whatever their type. For example, FreeInput with Type
        	/// DateTime gives a DateTimePickerCustomParameterControl.
        	/// </summary>
        	private void CreateParametersControls(LinearLayout parent, List<CustomTransportParameterListBoxAbstract.ViewModel.CustomParameterViewModel> customParameters, WorkflowContext workflowContext)
        	{
				foreach (var customParameter in customParameters)
				{
					CustomParameterControl newControl = null;
					if (customParameter.IsReadonly)
					{
						newControl = new ReadOnlyCustomParameterControl();
					}
					else
					{
						if (customParameter.FreeInput)
                        {
                            switch (customParameter.Type)
                            {
                                case CustomParameterType.Varchar:
                                case CustomParameterType.Integer:
                                case CustomParameterType.PositiveInteger:
                                case CustomParameterType.Decimal:
                                case CustomParameterType.PositiveDecimal:
                                    newControl = new EditTextCustomParameterControl(ToutSelectionnerAuFocus);
                                    break;
                                case CustomParameterType.DateTime:
                                    newControl = new DateTimePickerCustomParameterControl();
                                    break;
                            }
                        }
					else
					{
						newControl = new LimitedValuesCustomParameterControl();
					}
					}
					// A free-input type matched by no case leaves newControl null. That parameter
					// is logged and skipped, so it is not shown and not written back.
					if (newControl == null)
					{
						((IPlatformSpecificLogger) WorkflowEngine.PlatformSpecific).LogError(workflowContext, "CustomParameters::CreateParametersControls : No control found for custom parameter " + customParameter.Label);
						continue;
					}

					// Controls are added to the list in display order, section by section, and
					// that is the order FillViewModel reads them.
					listCustomParemetersControls.Add(newControl);
					newControl.SetCustomParameterViewModel(customParameter, workflowContext);
					parent.AddView(newControl);
				}
			}

        /// <summary>
        /// Only the ScrollView's own Enabled flag is set. Android's setEnabled does not pass this
        /// on to the child rows.
        /// </summary>
        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
			AndroidContext.Instance.RunOnUiThread(() =>
				{
					control.Enabled = isEnabled;
				}).EnsureSuccess(workflowContext);
        }
        /// <summary>
        /// Gets the Native control
        /// </summary>
        /// <value>The Native control</value>
        [System.Xml.Serialization.XmlIgnore]
        public override object RootControl { get { return control; } }
    }
}
