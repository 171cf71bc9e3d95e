using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using TorreRix.AndroidMobile.Forms;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// Dialog showing a modal workflow form: its content is the main view of the form's
    /// AndroidWorkflowFragment. The form closes it through the workflow (FlowForm.CloseModalForm),
    /// so the user cannot cancel it by itself.
    /// </summary>
    internal class ModalFormDialogFragment : Android.Support.V4.App.DialogFragment
    {
        private readonly View formView;
        private readonly FlowForm form;

        public ModalFormDialogFragment(View formView, FlowForm form)
        {
            this.formView = formView ?? throw new ArgumentNullException(nameof(formView));
            this.form = form ?? throw new ArgumentNullException(nameof(form));
            Cancelable = false;
        }

        public ModalFormDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A view keeps one parent: a view shown before by a former dialog is taken back from it.
            (formView?.Parent as ViewGroup)?.RemoveView(formView);
            if (form != null)
                Dialog?.SetTitle(form.GetFormTitle());
            return formView;
        }
    }
}
