using System;
using System.Xml.Serialization;
using Android.Graphics.Drawables;
using TorreRix.AndroidMobile.Fragments;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;

namespace TorreRix.AndroidMobile.Forms
{
    /// <summary>
    /// The Android workflow form: its controls are attached to the content layout of the
    /// AndroidWorkflowFragment that shows it, the menu form's controls to the drawer layout; a
    /// modal form is shown in a ModalFormDialogFragment.
    /// </summary>
    [XmlRoot("FlowForm", Namespace = "", IsNullable = false)]
    public class FlowForm : FlowFormAbstract
    {
        [XmlIgnore]
        private AndroidWorkflowFragment fragment;

        /// <summary>
        /// Height in pixels of the window the forms are shown in; percentage heights of the
        /// controls are taken from it.
        /// </summary>
        [XmlIgnore]
        public static int WindowHeight => AndroidContext.Instance?.GetDisplayHeightPixels() ?? 0;

        /// <summary>
        /// Dialog showing this form while it is modal, null otherwise.
        /// </summary>
        [XmlIgnore]
        internal ModalFormDialogFragment Dialog { get; set; }

        [XmlIgnore]
        public override object RootControl => fragment?.ContentView;

        protected override IWorkflowResponse Build(BuildParameters parameters)
        {
            if (!(parameters.FormInstance is AndroidWorkflowFragment formFragment))
                throw new InvalidOperationException("FormInstance as AndroidWorkflowFragment is null");

            fragment = formFragment;
            // The form's image, when it has one, is drawn as the background of its content.
            var background = GetImageType(parameters) == EmbeddedMediasEnum.Aucun ? null : this.GetWorkflowImage(parameters);
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                fragment.ContentView.RemoveAllViews();
                var color = ImageTools.GetColor(ComputedBackgroundColor);
                if (color != null)
                    fragment.ContentView.SetBackgroundColor(color.Value);
                if (background != null)
                    fragment.ContentView.Background = new BitmapDrawable(AndroidContext.Instance.MainActivity.Resources, background);
            }, false);
            if (!response.Succeeded)
                return response;

            // The form's controls share the window height; flexible ones take what is left.
            var attachResponse = PortableAddControls(WindowHeight, fragment.ContentView, this, Contenu, parameters);
            if (!attachResponse.Succeeded)
                return attachResponse;

            // The side menu is attached to the drawer only when the fragment could make one.
            if (parameters.Menu != null && fragment.IsNavigationAvailable)
            {
                var menuResponse = AndroidContext.Instance.RunOnUiThread(() => fragment.NavContentView.RemoveAllViews(), false);
                if (!menuResponse.Succeeded)
                    return menuResponse;
                var menuAttachResponse = PortableAttachControls(fragment.NavContentView, parameters.Menu, parameters.Menu.Contenu, parameters);
                if (!menuAttachResponse.Succeeded)
                    return menuAttachResponse;
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Once the engine has closed the modal form (its slot is empty), the dialog showing it is
        /// dismissed.
        /// </summary>
        protected override IWorkflowResponse CloseModalForm(WorkflowContext workflowContext)
        {
            var response = base.CloseModalForm(workflowContext);
            if (!response.Succeeded || response.SuspendProcess || workflowContext.Screen.ModalForm == this)
                return response;

            var dialog = Dialog;
            Dialog = null;
            if (dialog != null)
            {
                var dismissResponse = AndroidContext.Instance.RunOnUiThread(() => dialog.Dismiss(), false);
                if (!dismissResponse.Succeeded)
                    return dismissResponse;
            }

            return response;
        }
    }
}
