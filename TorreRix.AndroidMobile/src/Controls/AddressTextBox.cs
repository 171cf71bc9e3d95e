/*
 * Provides an address entry field for the workflow engine on Android, built on the Syncfusion
 * autocomplete widget wrapped by SfAutoCompleteWrapper. Attach creates and styles the widget on
 * the UI thread, runs the base class's InitAutocompletion, then hooks text changes and adds the
 * widget to a DispatchLinearLayout parent. Each text change is handed to the base TextChanged on a
 * background task. The SetSuggestion and SetUserInput overrides replace the widget's adapter on
 * the UI thread. Every member works on the single widget held in the control field, so Attach must
 * run before the others, and Dettach ends its use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using TorreRix.AndroidMobile.Controls.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Autocomplete;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Read from an AddressTextBox XML element; the XmlIgnore attributes keep the native widget
    /// members out of that serialization.
    /// </summary>
    [XmlRoot("AddressTextBox", Namespace = "", IsNullable = false)]
    public class AddressTextBox : AddressTextBoxAbstract
    {
        /// <summary>
        /// Null when ImageTools.GetColor gives no color for the computed background; SetColors then
        /// leaves the widget's own background.
        /// </summary>
        [XmlIgnore]
        public Color? NativeBackgroundColor => ImageTools.GetColor(ComputedBackgroundColor);

        [XmlIgnore]
        public Color? NativeBorderColor => ImageTools.GetColor(ComputedBorderColor);

        /// <summary>
        /// Created in Attach and released in Dettach; members that use it without a null check need
        /// Attach to have run first.
        /// </summary>
        [XmlIgnore]
        private SfAutoCompleteWrapper control;

        [XmlIgnore]
        private RecyclerView recyclerView;
        
        /// <summary>
        /// Reads the widget's inner RecyclerView by reflection on a field named recyclerView, so
        /// that its recycled item views can be cleared before the adapter is replaced.
        /// </summary>
        [XmlIgnore]
        private RecyclerView SfAutoCompleteRecyclerView
        {
            get
            {
                // A cached view is returned at once; with no control yet, the cached value is
                // returned, which is null before the first successful lookup.
                if (recyclerView != null || control == null)
                {
                    return recyclerView;
                }

                var privateField = typeof(SfAutoCompleteWrapper).GetTypeHandle().GetFieldWithCache("recyclerView");

                // A missing field gives null, and callers use ?. so that replacing the adapter
                // still goes ahead.
                if (privateField == null)
                {
                    return null;
                }
                // The as cast gives null if the field holds anything other than a RecyclerView; a
                // null result is cached as null, so the lookup runs again on the next call.
                recyclerView = privateField.GetValue(control) as RecyclerView;
                return recyclerView;
            }
        }

        [XmlIgnore]
        public override int ControlHeight
        {
            get
            {
                // Set inside the UI-thread action and read after it; 0 is returned while no
                // control exists.
                int toReturn = 0;

                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    toReturn = control?.Height ?? 0;
                }).EnsureSuccess();
                return toReturn;
            }
            set
            {
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Existing layout parameters are changed in place so that their other settings
                    // stay; otherwise new linear layout parameters are built around the height.
                    if (control.LayoutParameters != null)
                    {
                        control.LayoutParameters.Height = value;
                    }
                    else
                    {
                        control.LayoutParameters = this.GetLinearLayout(value);
                    }
                }).EnsureSuccess();
            }
        }

        /// <summary>
        /// Sets the internal value and calls the Drareno framework if necessary
        /// </summary>
        /// <param name="autocompleteViewModel"></param>
        protected override void SetUserInput(AutocompleteViewModel autocompleteViewModel)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Clearing the pool drops item views built for the previous adapter so they are
                // not reused with the new one.
                SfAutoCompleteRecyclerView?.GetRecycledViewPool()?.Clear();
                
                // A one-item source makes the given item the only entry, and its Text then becomes
                // the field text.
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem,
                    new List<AutocompleteViewModel> { autocompleteViewModel });
                control.Text = autocompleteViewModel.Text;
            }).EnsureSuccess();
        }

        protected override IAutocompleteItem GetUserInput()
        {
            // Only Text is filled from the field; every other property of the returned model keeps
            // its default.
            AutocompleteViewModel toReturn = null;
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                toReturn = new AutocompleteViewModel
                {
                    Text = control.Text,
                };
            }).EnsureSuccess();
            return toReturn;
        }

        [XmlIgnore]
        public override object RootControl => control;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            var parent = parameters.ParentSystemDependentControl;

            // Only a DispatchLinearLayout parent is accepted; any other parent, including null,
            // throws.
            if (!(parent is DispatchLinearLayout parentView))
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The text, dropdown and indicator sizes all use the same size the theme computes
                // from FontSize.
                control = new SfAutoCompleteWrapper(parentView.Context)
                {
                    TextSize = parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
                    DropDownTextSize = parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
                    IndicatorTextSize = parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
                    AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                    MinimumPrefixCharacters = this.MinAutocompletionLength,
                    SuggestionMode = SuggestionMode.Custom,
                    Filter = (string text, object obj) =>
                    {
                        // Every item passes, so the dropdown shows the whole current source.
                        return true;
                    },
                    MaximumSuggestion = this.MaxSuggestion,
                    TextHighlightMode = OccurrenceMode.MultipleOccurrence,
                    IgnoreDiacritic = false,
                    LoadMoreText = EmbeddedLocalization.GetTranslation("Dispatch.Web.Messages.ShowMore", parameters),
                    NoResultsFoundText = EmbeddedLocalization.GetTranslation("Dispatch.SearchEngine.Basics.NoResult", parameters),
                    DropDownCornerRadius = 3d,
                    ShowBorder = true
                };

                // The source starts empty; DisplayMemberPath shows SuggestionLabel in the
                // dropdown, and SelectedValuePath reads Text from a chosen item.
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem, new List<AutocompleteViewModel>());
                control.DisplayMemberPath = nameof(AutocompleteViewModel.SuggestionLabel);
                control.SelectedValuePath = nameof(AutocompleteViewModel.Text);

                // Both helpers touch the widget, so they run inside this UI-thread action.
                SetColors();
                SetLayouts(parameters.ParentWorkflowControl);
                
            }, false);

            // The first failed response is returned unchanged, so a failure at any step leaves the
            // widget out of the parent layout.
            if (!response.Succeeded)
            {
                return response;
            }
            
            // Runs between the two UI-thread blocks, after the widget exists but before the
            // TextChanged handler is hooked, so text set during initialisation does not reach
            // TextChanged.
            var initializeResponse = base.InitAutocompletion(parameters);
            if (!initializeResponse.Succeeded)
            {
                return initializeResponse;
            }

            var addViewResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // A named method, not a lambda, because Dettach must remove this same delegate.
                control.TextChanged += AutocompleteTextChanged;
                parentView.AddView(control);
            }, false);
            if (!addViewResponse.Succeeded)
            {
                return addViewResponse;
            }

            return new WorkflowResponse(FlowBoolean.True);
        }

        protected override void SetSuggestion(List<AutocompleteViewModel> suggestion)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                //Si liste un seul item et que l'item est identique au champ texte, on ouvre pa la liste
                if (suggestion.SafeListCountEquals(1) &&
                    suggestion.SafeFirstItem().Value == control.Text)
                {
                    // Example: if the field holds "12 Main St" and the only suggestion has Value
                    // "12 Main St", the current source is kept and the dropdown is not refreshed;
                    // Value, not Text, is compared here.
                    return;
                }
                // In every other case, including an empty list, the recycled views are cleared and
                // the list itself becomes the adapter source.
                SfAutoCompleteRecyclerView?.GetRecycledViewPool()?.Clear();
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem, suggestion);
            }).EnsureSuccess();
        }

        private void AutocompleteTextChanged(object sender, TextChangedEventArgs e)
        {
            // The base TextChanged runs on a task started by MiscTools.RunTask, not on the UI
            // thread that raised the event; the class and method name is passed along with it.
            MiscTools.RunTask(() =>
                {
                    TextChanged(e.Value);
                }, nameof(AddressTextBox) + "::" + nameof(AutocompleteTextChanged));
        }


        /// <summary>
        /// Called only from Attach, inside its UI-thread action; a null color leaves that part of
        /// the widget's default styling.
        /// </summary>
        private void SetColors()
        {
            if (control == null)
            {
                return;
            }

            if (NativeBackgroundColor != null)
            {
                control.SetBackgroundColor(NativeBackgroundColor.Value);
            }

            if (NativeBorderColor != null)
            {
                control.BorderColor = NativeBorderColor.Value;
            }
        }

        protected override void SetWatermark(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Needs an attached control; there is no null check.
                control.Watermark = text;
            }).EnsureSuccess();
        }
        
        private void SetLayouts(FlowControl parentControl)
        {
            if (control == null)
            {
                return;
            }

            // Inside a magic container, the container helper sets this control's layout; otherwise
            // the control gets linear layout parameters built from 20 dip converted to pixels.
            if (IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
            }
            else
            {
                control.LayoutParameters = this.GetLinearLayout((int?)20.ConvertFromDipToPx());
            }
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                if (control == null)
                {
                    return;
                }
                
                // Unsubscribing first means that no TextChanged task starts for the widget being
                // disposed.
                control.TextChanged -= AutocompleteTextChanged;
                
                // Passed by ref, so DisposeControl works on this field itself.
                FlowControl.DisposeControl(ref control);
                
            }).EnsureSuccess(dettachParameters);
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Needs an attached control; there is no null check.
                control.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }

        protected override void SetFocus(WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Left is passed as the direction hint for the focus request.
                control.RequestFocus(FocusSearchDirection.Left);
            }).EnsureSuccess(workflowContext);
        }
    }
}
