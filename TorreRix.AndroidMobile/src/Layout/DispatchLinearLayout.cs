using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace TorreRix.AndroidMobile.Layout
{
    /// <summary>
    /// Linear layout that receives the views of the workflow controls: a form's content and menu,
    /// and the inner layout of the container controls. Controls attach only to this type. The
    /// radio buttons added to one layout form one group: checking one unchecks the others.
    /// </summary>
    public class DispatchLinearLayout : LinearLayout
    {
        private readonly List<RadioButton> radioButtonGroup = new List<RadioButton>();

        public DispatchLinearLayout(Context context) : base(context)
        {
        }

        public DispatchLinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Adds the radio button to the group of this layout.
        /// </summary>
        public void AddRadioButtonToGroup(RadioButton radioButton)
        {
            radioButtonGroup.Add(radioButton);
            radioButton.CheckedChange += (sender, e) =>
            {
                if (!e.IsChecked)
                    return;
                foreach (var other in radioButtonGroup)
                {
                    if (other != sender && other.Checked)
                        other.Checked = false;
                }
            };
        }
    }
}
