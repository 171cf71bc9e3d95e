/*
 * Wraps an Android EditText, plus an optional barcode-scan image button, in a horizontal
 * LinearLayout that acts as the workflow text box. Attach builds and configures the views on the
 * UI thread, runs InitTextBox from the base class, and adds the container to the parent view last.
 * Reads and writes of text, hint, height, enabled state and focus each go through
 * AndroidContext.RunOnUiThread and are checked with EnsureSuccess. User actions such as Enter,
 * lost focus and scan requests call back into base-class workflow methods inside
 * MiscTools.RunTask, off the UI thread.
 */
using System.Xml.Serialization;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Generic;
using Android.Text;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.AndroidMobile.Layout;

namespace TorreRix.AndroidMobile.Controls
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Supprimer le paramètre inutilisé", Justification = "<En attente >")]
    [XmlRoot("TextBox", Namespace = "", IsNullable = false)]
    public class TextBox : TextBoxAbstract
    {
        [XmlIgnore]
        private LinearLayout control;

        [XmlIgnore]
        private EditText textbox;

        [XmlIgnore]
        public override int ControlHeight
        {
            get
            {
                int toReturn = 0;
                // Read on the UI thread. The result is 0 when the control is not created yet, and
                // also before Android has laid it out.
                AndroidContext.Instance.RunOnUiThread(() => toReturn = control?.Height ?? 0, false).EnsureSuccess();
                return toReturn;
            }

            set
            {
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // An existing LayoutParameters object is changed in place; otherwise new
                    // linear layout params are built with this height and weight 0.
                    if (control.LayoutParameters != null)
                    {
                        control.LayoutParameters.Height = value;
                    }
                    else
                    {
                        this.control.LayoutParameters = this.GetLinearLayout(value, 0);
                    }
                }, false).EnsureSuccess();
            }
        }

        [XmlIgnore]
        public override object RootControl => this.control;

        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            object parentControlAsAndroid = parameters.ParentSystemDependentControl;
            if (!(parentControlAsAndroid is DispatchLinearLayout parentView))
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var attachResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control = new LinearLayout(parentView.Context) { Orientation = Android.Widget.Orientation.Horizontal };
                this.textbox = new EditText(control.Context) { TextSize = MathAndUnitTools.PixelToSp(9) };

                if (base.SelectAllTextOnFocus)
                {
                    textbox.SetSelectAllOnFocus(true);
                }

                // The EditText is added before the scan button, so it sits on the left of the row.
                this.control.AddView(this.textbox);

                // Both the scan button's click and a long press on the text field start barcode
                // scanning in a background task.
                if (base.AllowScanUsingPhoto)
                {
                    EnableBarcodeReaderButton(parameters);
                    this.textbox.LongClick += (object sender, View.LongClickEventArgs e) =>
                    {
                        MiscTools.RunTask(() => this.LaunchBarcodeScanning(), $"{nameof(EditText)}::LaunchBarcodeScanning");
                    };
                }

                // SetLayouts runs after SetTextFormatter, so its clearing of the multiline flag
                // applies to the input type set there; the password variation is added after both.
                SetTextFormatter();
                SetColors();
                SetDoneClick();
                SetLayouts(parameters.ParentWorkflowControl);

                if (!this.OnLostFocus.IsNullOrWhiteSpace())
                {
                    // Focus handling is only wired when a lost-focus action is named.
                    this.textbox.FocusChange += TextboxFocusChange;
                }

                if (this.HideInput)
                {
                    this.textbox.InputType |= InputTypes.TextVariationPassword;
                }

            }, false);

            if (!attachResponse.Succeeded)
            {
                return attachResponse;
            }

            // InitTextBox runs off the UI thread after the views exist; its failure stops Attach
            // before the box is shown.
            var attachTextBoxResponse = InitTextBox(parameters);

            if (!attachTextBoxResponse.Succeeded)
            {
                return attachTextBoxResponse;
            }

            // The container joins the parent only once it is fully configured.
            var attachOnUiThreadResponse = AndroidContext.Instance.RunOnUiThread(() => parentView.AddView(this.control), false);

            if (!attachOnUiThreadResponse.Succeeded)
            {
                return attachOnUiThreadResponse;
            }

            return new WorkflowResponse(true);
        }

        private void TextboxFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Only the loss of focus triggers an action; the current text is passed to DoFocusLost
            // in a background task.
            if (!e.HasFocus)
            {
                MiscTools.RunTask(() =>
                {
                    base.DoFocusLost(textbox.Text);
                }, $"{nameof(EditText)}::FocusLost");
            }
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() => FlowControl.DisposeControl(ref control), false)
                .EnsureSuccess(dettachParameters);
        }

        private void EnableBarcodeReaderButton(WorkflowContext workflowContext)
        {
            ImageView barcodeReaderButton = new ImageView(control.Context);
            barcodeReaderButton.Click += this.BarcodeReaderButtonClick;
            barcodeReaderButton.SoundEffectsEnabled = true;
            barcodeReaderButton.SetImageBitmap(ImageTools.GetImage(EmbeddedMediasEnum.QRCode, workflowContext));
            // Width 0 with weight 1, against the text field's weight 7 in single-line mode, gives
            // the button about 1/8 of the row, e.g. 80 of 640 pixels.
            barcodeReaderButton.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 1f);
            barcodeReaderButton.SetBackgroundResource(2131165304);
            this.control.AddView(barcodeReaderButton);
        }

        private void BarcodeReaderButtonClick(object sender, EventArgs e)
        {
            MiscTools.RunTask(() => this.LaunchBarcodeScanning(), $"{nameof(EditText)}::LaunchBarcodeScanning");
        }

        protected override string GetUserInput()
        {
            string toReturn = null;
            // The text is copied into a captured local inside the UI-thread call and then
            // returned.
            AndroidContext.Instance.RunOnUiThread(() => toReturn = this.textbox.Text, false).EnsureSuccess();
            return toReturn;
        }

        protected override void SetUserInput(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() => this.textbox.Text = text, false).EnsureSuccess();
        }

        protected override void SetWatermark(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() => this.textbox.Hint = text, false).EnsureSuccess();
        }

        private void SetLayouts(FlowControl parentControl)
        {
            // The text field gets ten dip of horizontal padding and five dip of vertical padding.
            this.textbox.SetPadding(
                GetPixelsFromDip.Ten,
                GetPixelsFromDip.Five,
                GetPixelsFromDip.Ten,
                GetPixelsFromDip.Five);

            // The container gets weight 1 by default; single-line boxes outside an auto-fill panel
            // reset it to 0 below.
            this.control.LayoutParameters = this.GetLinearLayout(null, 1f);

            // Multiline fills the container and anchors text at the top-left so it starts on the
            // first line.
            if (base.Multiline)
            {
                this.textbox.LayoutParameters = new LinearLayout.LayoutParams(-1, -1, 1f);
                this.textbox.Gravity = GravityFlags.Top | GravityFlags.Left;
            }
            else
            {
                // Single-line width is shared by weight 7 against the scan button's 1, and the
                // multiline flag is cleared from the input type.
                this.textbox.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 7f);
                this.textbox.InputType &= ~InputTypes.TextFlagMultiLine;

                // Inside an auto-fill panel, sizing is left to
                // AutoFillPanel.SetMagicContainerPropertiesToChildElement; elsewhere the
                // container's weight is 0, so it keeps its own size in the parent instead of
                // stretching.
                if (parentControl is AutoFillPanelAbstract)
                {
                    AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
                }
                else
                {
                    ((LinearLayout.LayoutParams)this.control.LayoutParameters).Weight = 0;
                }
            }
        }

        private void SetTextFormatter()
        {
            List<IInputFilter> filters = new List<IInputFilter>();

            // A MaxLength of 0 or less means no length limit.
            if (base.MaxLength > 0)
            {
                filters.Add(new InputFilterLengthFilter(base.MaxLength));
            }

            switch (base.TextFormat)
            {
                case FormatageTexteEnum.Majuscule:
                    // Typed letters are turned to capitals as they are entered.
                    filters.Add(new InputFilterAllCaps());
                    break;

                case FormatageTexteEnum.EntierPositif:
                    this.textbox.SetRawInputType(InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned);
                    // The numeric format adds its min/max filter to the list, so it is applied
                    // together with any length limit by the call further down.
                    filters.Add(new NumericTextBox.InputFilterMinMax(0, int.MaxValue, 0));
                    break;
            }

            // SetFilters is only called when at least one filter applies, so an unformatted box
            // keeps the EditText's default filters.
            if (filters.IsCollectionNullOrEmpty() == false)
            {
                this.textbox.SetFilters(filters.ToArray());
            }
        }

        private void SetColors()
        {
            this.textbox.SetTextColor(ImageTools.GetColor(WorkflowTheme.DefaultNativeTextColor));
            this.textbox.SetHintTextColor(Android.Graphics.Color.Gray);
            // The background resource differs depending on whether the scan button sits beside the
            // field.
            this.textbox.SetBackgroundResource(base.AllowScanUsingPhoto ? 2131165305 : 2131165307);
        }

        private void SetDoneClick()
        {
            // Action à faire quand l'utilisateur pèse sur Enter
            if (!string.IsNullOrEmpty(this.OnValidateKeyPressed))
            {
                // The listener is only registered when an Enter action is named.
                this.textbox.SetOnEditorActionListener(new OnEnterEditTextClick(this));
            }

            // Forcer le bouton "Enter" du clavier à terminer la saisie (même si via Xml on force le multiline)
            this.textbox.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control.Enabled = isEnabled;
                // Disabling a ViewGroup does not disable its children in Android, so the EditText
                // and the scan button are each updated.
                for (int i = 0; i < this.control.ChildCount; i++)
                {
                    this.control.GetChildAt(i).Enabled = isEnabled;
                }
            }, false)
                .EnsureSuccess(workflowContext);
        }

        protected override void SetFocus(WorkflowContext workflowContext)
        {
            // Focus is requested on the container rather than directly on the EditText, searching
            // from the left.
            AndroidContext.Instance.RunOnUiThread(() => this.control.RequestFocus(FocusSearchDirection.Left), false)
                .EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// The Java.Lang.Object base lets this C# class implement the Java editor-action listener
        /// interface.
        /// </summary>
        private class OnEnterEditTextClick : Java.Lang.Object, TextView.IOnEditorActionListener
        {
            private readonly TextBox currentTextField;

            public OnEnterEditTextClick(TextBox textField)
            {
                this.currentTextField = textField;
            }

            public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                MiscTools.RunTask(() => this.currentTextField.DoEnterKey(), "ChampTexte action entrer");

                // Returning true marks the action as handled for every action id, after DoEnterKey
                // is queued in a background task.
                return true;
            }
        }
    }
}
