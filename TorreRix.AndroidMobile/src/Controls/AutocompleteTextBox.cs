/*
 * Provides a general autocomplete entry field for the workflow engine on Android, built on the
 * Syncfusion autocomplete widget wrapped by SfAutoCompleteWrapper. Attach builds and styles the
 * widget on the UI thread, runs the base InitAutocompletion, then hooks text changes. When
 * OnValidateKeyPressed is set, it also hooks selection changes to DoEnterKey before adding the
 * widget to a DispatchLinearLayout parent. Typed text goes to the base TextChanged on a background
 * task. SetSuggestion and SetUserInput swap the adapter on the UI thread. All members share the
 * widget in the control field, which exists only between Attach and Dettach.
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
    /// Read from an AutocompleteTextBox XML element; members marked XmlIgnore are left out of that
    /// serialization.
    /// </summary>
    [XmlRoot("AutocompleteTextBox", Namespace = "", IsNullable = false)]
    public class AutocompleteTextBox : AutocompleteTextBoxAbstract
    {
        /// <summary>
        /// Null when no native color comes from the computed background color; the widget then
        /// keeps its own background.
        /// </summary>
        [XmlIgnore]
        public Color? NativeBackgroundColor => ImageTools.GetColor(ComputedBackgroundColor);

        [XmlIgnore]
        public Color? NativeBorderColor => ImageTools.GetColor(ComputedBorderColor);

        /// <summary>
        /// Set by Attach and disposed by Dettach; several members use it without a null check and
        /// so need an attached control.
        /// </summary>
        [XmlIgnore]
        private SfAutoCompleteWrapper control;

        [XmlIgnore]
        private RecyclerView recyclerView;
        
        /// <summary>
        /// Finds the widget's inner RecyclerView by reflection on a field named recyclerView, so
        /// that its recycled item views can be cleared whenever the adapter changes.
        /// </summary>
        [XmlIgnore]
        private RecyclerView SfAutoCompleteRecyclerView
        {
            get
            {
                // A cached view is returned directly; with no control, the cached value, null
                // before any lookup, is returned.
                if (recyclerView != null || control == null)
                {
                    return recyclerView;
                }

                var privateField = typeof(SfAutoCompleteWrapper).GetTypeHandle().GetFieldWithCache("recyclerView");

                // Without the field, null is returned, and callers skip the pool clearing through
                // ?.
                if (privateField == null)
                {
                    return null;
                }
                // A value that is not a RecyclerView becomes null, and the lookup is tried again
                // on the next call.
                recyclerView = privateField.GetValue(control) as RecyclerView;
                return recyclerView;
            }
        }

        [XmlIgnore]
        public override int ControlHeight
        {
            get
            {
                // Captured by the UI-thread action and returned after it; 0 when no control has
                // been created.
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
                    // Existing layout parameters only get their Height changed; otherwise linear
                    // layout parameters are created for that height.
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
                // Drops views made for the previous adapter so the new source is drawn from fresh
                // item views.
                SfAutoCompleteRecyclerView?.GetRecycledViewPool()?.Clear();
                
                // The given item becomes the only source entry, the field text and the
                // SelectedItem, so the selection matches the new text.
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem,
                    new List<AutocompleteViewModel> { autocompleteViewModel });
                control.Text = autocompleteViewModel.Text;
                control.SelectedItem = autocompleteViewModel;
            }).EnsureSuccess();
        }

        protected override IAutocompleteItem GetUserInput()
        {
            // The field text is returned as SuggestionLabel, not Text, and the other properties
            // keep their defaults.
            AutocompleteViewModel toReturn = null;
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                toReturn = new AutocompleteViewModel
                {
                    SuggestionLabel = control.Text,
                };
            }).EnsureSuccess();
            return toReturn;
        }

        [XmlIgnore]
        public override object RootControl => control;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            var parent = parameters.ParentSystemDependentControl;

            // Any parent that is not a DispatchLinearLayout, null included, makes Attach throw.
            if (!(parent is DispatchLinearLayout parentView))
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // One theme-computed size from FontSize is used for the text, the dropdown and the
                // indicator; NoResultsFoundText is left empty, so no message is shown when the
                // dropdown has no results.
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
                        // No item is filtered out, so the dropdown lists the whole current source.
                        return true;
                    },
                    MaximumSuggestion = this.MaxSuggestion,
                    TextHighlightMode = OccurrenceMode.MultipleOccurrence,
                    IgnoreDiacritic = false,
                    LoadMoreText = EmbeddedLocalization.GetTranslation("Dispatch.Web.Messages.ShowMore", parameters),
                    NoResultsFoundText = string.Empty,
                    DropDownCornerRadius = 3d,
                    ShowBorder = true
                };

                // The source starts as an empty list; the dropdown shows SuggestionLabel, and
                // SelectedValuePath reads Value from a chosen item.
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem, new List<AutocompleteViewModel>());
                control.DisplayMemberPath = nameof(AutocompleteViewModel.SuggestionLabel);
                control.SelectedValuePath = nameof(AutocompleteViewModel.Value);

                // These helpers touch the widget, so they are called inside this UI-thread block.
                SetColors();
                SetLayouts(parameters.ParentWorkflowControl);
                
            }, false);

            // Each step hands back the first failed response as is, and the widget is then never
            // added to the parent.
            if (!response.Succeeded)
            {
                return response;
            }

            // Runs after the widget exists but before any handler is hooked, so changes made
            // during initialisation do not start TextChanged or DoEnterKey.
            var initializeResponse = base.InitAutocompletion(parameters);
            if (!initializeResponse.Succeeded)
            {
                return initializeResponse;
            }

            var addViewResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                control.TextChanged += AutocompleteTextChanged;
                // The selection handler is added only when OnValidateKeyPressed is neither null
                // nor empty; each selection change then runs DoEnterKey on a background task.
                if (!string.IsNullOrEmpty(this.OnValidateKeyPressed))
                {
                    control.SelectionChanged += (sender, e) =>
                    {
                        MiscTools.RunTask(() =>
                        {
                            this.DoEnterKey();
                        }, "EnterKey pressed");
                    };
                }
                // Adding the view is the last step, after every handler is in place.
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
                    suggestion.SafeFirstItem().Text == control.Text)
                {
                    // Example: if the field holds "Paris" and the only suggestion has Text
                    // "Paris", the existing source is kept and the list is not reopened; Text, not
                    // Value, is compared here.
                    return;
                }
                // Any other list, including an empty one, clears the recycled views and becomes
                // the new adapter source.
                SfAutoCompleteRecyclerView?.GetRecycledViewPool()?.Clear();
                control.AutoCompleteSource = new ArrayAdapter<AutocompleteViewModel>(control.Context,
                    Android.Resource.Layout.SimpleSpinnerItem, suggestion);
            }).EnsureSuccess();
        }

        private void AutocompleteTextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged is moved off the UI thread onto a task from MiscTools.RunTask, which is
            // given the class and method name.
            MiscTools.RunTask(() =>
                {
                    TextChanged(e.Value);
                }, nameof(AutocompleteTextBox) + "::" + nameof(AutocompleteTextChanged));
        }


        /// <summary>
        /// Reached only from Attach inside its UI-thread action; a null color leaves the widget's
        /// default for that part.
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

            // The magic container helper sets the layout when the control is inside one; otherwise
            // the control gets linear layout parameters built from 20 dip in pixels.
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
                
                // Removing the handler before disposal keeps text events from starting tasks for a
                // widget being torn down.
                control.TextChanged -= AutocompleteTextChanged;
                
                // DisposeControl gets the field by ref and so acts on the field itself.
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
                // FocusSearchDirection.Left is given as the direction hint of the focus request.
                control.RequestFocus(FocusSearchDirection.Left);
            }).EnsureSuccess(workflowContext);
        }
    }
}
