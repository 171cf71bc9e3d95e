/*
 * Provides a numeric entry field backed by an Android EditText. An input filter limits the value
 * to a minimum, a maximum and a number of decimal places. Attach creates and configures the
 * EditText on the UI thread and adds it to a DispatchLinearLayout parent. The control field it
 * fills is then used by the height property, the input getter and setter and the state methods,
 * each of which also runs on the UI thread. Focus loss and the Enter key are wired only when their
 * workflow actions are set, and each hands its work to MiscTools.RunTask rather than running it
 * inside the UI callback.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.AndroidMobile.Tools.ExtensionMethods;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// A text field object that can be used to enter numerical values
    /// </summary>
    [XmlRoot("NumericTextBox", Namespace = "", IsNullable = false)]
    public class NumericTextBox : NumericTextBoxAbstract
    {
        #region Private classes

        /// <summary>
        /// Android input filter that checks the text as it would read after each edit and rejects
        /// the edit when the value falls outside the bounds. The IntPtr constructor is the one the
        /// Java bridge uses to rebuild the object.
        /// </summary>
        public class InputFilterMinMax : Java.Lang.Object, IInputFilter
        {                 
            private readonly decimal min;
            private readonly decimal max;
            private readonly int decimalPlace;

            public InputFilterMinMax(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
            
            public InputFilterMinMax(decimal min, decimal max, int decimalPlace)
            {
                this.min = min;
                this.max = max;
                this.decimalPlace = decimalPlace;
            }

            public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
            { 
                // A deletion inserts nothing and is accepted, so the field can still be emptied.
                if (start == end)
                    return null;
                try
                {
                    // Builds the candidate text by replacing dest's span from dstart to dend with
                    // the inserted source, then truncates it to decimalPlace digits. For example,
                    // with dest "12" and "3" inserted at position 2, the candidate is "123"; with
                    // min 0 and max 100 it is out of range and the edit is rejected.
                    FlowNumeric input = ((FlowNumeric)dest.ToString().Remove(dstart, dend - dstart).Insert(dstart, source.ToString())).TruncateDecimal(decimalPlace);
                    if (IsInRange(min, max, (decimal)input))
                        return null;                    
                } 
                catch (Exception e)
                {
                    e.DoNothing();
                }
                // An empty string cancels the edit, while null above keeps it; text that fails
                // conversion or truncation also ends here.
                return new Java.Lang.String(string.Empty);
            }

            private static bool IsInRange(decimal min, decimal max, decimal input)
            {
                // Both ends are inclusive and the bounds may come in either order: min 10 with max
                // 0 checks the same range as min 0 with max 10.
                return max > min ? input >= min && input <= max : input >= max && input <= min;
            }
        }

        /// <summary>
        /// Editor action listener that forwards the keyboard's action key to the owning
        /// NumericTextBox.
        /// </summary>
        class OnEnterEditNumericClick : Java.Lang.Object, TextView.IOnEditorActionListener
        {
            private readonly NumericTextBox currentTextField;

            public OnEnterEditNumericClick(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public OnEnterEditNumericClick(NumericTextBox textField)
            {
                currentTextField = textField;
            }

            public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
            {
                // Returning true marks the action as handled, so the keyboard's default handling
                // for it does not run.
                MiscTools.RunTask(() => currentTextField.DoEnterKey(), "ChampNumerique action entrer");
                return true;
            }
        }

        #endregion

        #region Methods

        [XmlIgnore]
        private EditText control;

        [XmlIgnore]
        public override int ControlHeight
        {
            get
            {
                // Reads the height on the UI thread and reports 0 while the control has not been
                // created.
                int toReturn = 0;
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    toReturn = control?.Height ?? 0;
                }).EnsureSuccess();

                return toReturn;
            }
            set => AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Existing layout parameters keep everything but their height; when there are
                // none, a new linear layout with that height is set.
                if (control.LayoutParameters != null)
                    control.LayoutParameters.Height = value;
                else
                    control.LayoutParameters = this.GetLinearLayout(value);
            }).EnsureSuccess();
        }

        [XmlIgnore] public override object RootControl => control;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            //Control creation

            var tempParent = parameters.ParentSystemDependentControl;

            if (!(tempParent is DispatchLinearLayout parentView))
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            //We don't want to attach a sub-parent otherwise we won't be able to view children controls when the parent is out of the form or in an inlineDisplayableGroup.
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                control = new EditText(parentView.Context)
                {
                    TextSize = MathAndUnitTools.PixelToSp(9)
                };
                // The raw input type brings up a signed decimal keypad, while the filter below
                // enforces the value range.
                control.SetRawInputType(InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal);
                // The invariant culture makes the initial value use a point as the decimal
                // separator whatever the device locale, and this text is set before the filter is
                // attached.
                control.Text = ((decimal)GetInitialValue(parameters)).ToString(CultureInfo.InvariantCulture);
                control.SetFilters(new IInputFilter[] { new InputFilterMinMax((decimal)GetMinimumValue(parameters), (decimal)GetMaximumValue(parameters), NombreDecimal) });

                if (this.ToutSelectionnerAuFocus)
                    control.SetSelectAllOnFocus(true);

                this.SetColors();
                this.SetLayouts(parameters.ParentWorkflowControl);

                //Mettre le control dans le parent
                if (!this.ActionSortieCurseur.IsNullOrWhiteSpace()) control.FocusChange += ControlFocusChange;
                // Each listener is added only when its action name is set.
                if (!this.ActionToucheEntree.IsNullOrWhiteSpace()) control.SetOnEditorActionListener(new OnEnterEditNumericClick(this));

                // Done is the keyboard action, so pressing it raises the editor action handled
                // above.
                control.ImeOptions = ImeAction.Done;
                parentView.AddView(control);
            });

            if (!response.Succeeded)
                return response;

            return new WorkflowResponse(true);
        }

        private void ControlFocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            // Focus loss triggers the action only while the control is visible, and the current
            // text is passed along.
            if (!e.HasFocus && ControlVisible)
            {
                MiscTools.RunTask(() => this.DoFocusLost(control.Text), "EditText::FocusLost");
            }
        }

        protected override void SetWatermark(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Hint = text).EnsureSuccess();
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            return this.UpdateNumericTextBox(workflowContext);
        }

        protected override FlowNumeric GetUserInput()
        {
            FlowNumeric toReturn = null;
            // The text is converted to FlowNumeric through its conversion from string.
            AndroidContext.Instance.RunOnUiThread(() => toReturn = control.Text).EnsureSuccess();
            return toReturn;
        }

        protected override void SetUserInput(FlowNumeric value)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Text = value).EnsureSuccess();
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() => { FlowControl.DisposeControl(ref control); }).EnsureSuccess(dettachParameters);
        }

        #endregion

        #region Abstract Methods

        private void SetColors()
        {
            // Text color follows the workflow theme, while the hint is always gray and the
            // background uses the default text box drawable.
            control.SetTextColor(ImageTools.GetColor(WorkflowTheme.DefaultNativeTextColor));
            control.SetHintTextColor(Color.Gray);
            control.SetBackgroundResource(Resource.Drawable.defaultTextBox);
        }

        private void SetLayouts(FlowControl parentControl)
        {
            control.SetPadding(GetPixelsFromDip.Ten, GetPixelsFromDip.Five, GetPixelsFromDip.Ten, GetPixelsFromDip.Five);
            // Clears the multi-line flag so the field stays on one line.
            control.InputType &= ~InputTypes.TextFlagMultiLine;
            // Inside a magical container, the container sets this child's layout; elsewhere,
            // default linear layout parameters are used.
            if (base.IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
            }
            else
            {
                control.LayoutParameters = this.GetLinearLayout();
            }
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Enabled = isEnabled).EnsureSuccess(workflowContext);
        }

        protected override void SetFocus(WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.RequestFocus(FocusSearchDirection.Left)).EnsureSuccess(workflowContext);
        }

        #endregion
    }
}
