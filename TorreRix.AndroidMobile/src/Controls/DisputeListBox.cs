/*
 * Shows the dispute choices as a native list built by SimpleListItemControl, in drop-down or list
 * form as ComputedUseDropDownList decides. Attach builds the list and adds it to a
 * DispatchLinearLayout parent. The SimpleListItemListControl field that Attach fills is then used
 * by GetSelectedCode, SetActiveState and Dettach, so those need Attach to have run first. Every
 * touch of the Android view goes through AndroidContext.Instance.RunOnUiThread, and values
 * captured in the lambdas are read only after that call returns.
 */
using System;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.AndroidMobile.Controls.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.AndroidMobile.Layout;
using TorreRix.Engine;
using TorreRix.AndroidMobile.Tools.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Core;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Liste déroulante pour les disputes
    /// </summary>
    [XmlRoot("DisputeListBox", Namespace = "", IsNullable = false)]
    public class DisputeListBox : DisputeListBoxAbstract
    {
        #region Methods

        /// <summary>
        /// Null until Attach has created the list control that wraps the native view.
        /// </summary>
        [XmlIgnore] public override object RootControl => SimpleListItemListControl?.Control;

        [XmlIgnore]
        SimpleListItemControl SimpleListItemListControl;

        /// <summary>
        /// Rendering of the control
        /// </summary>
        /// <param name="parameters">The Attach's parameters</param>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            //Control creation

            var tempParent = parameters.ParentSystemDependentControl;

            // Only a DispatchLinearLayout parent is accepted; any other parent, including null,
            // ends in an exception rather than a failed response.
            if (!(tempParent is DispatchLinearLayout parentView))
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            // The items are gathered before switching to the UI thread, so only view work runs
            // there.
            IList<ListItemViewModel> viewModels = GetListToDisplay(parameters);
            //We don't want to attach a sub-parent otherwise we won't be able to view children controls when the parent is out of the form or in an inlineDisplayableGroup.
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                SimpleListItemListControl = new SimpleListItemControl(parentView.Context, ComputedUseDropDownList);
                SimpleListItemListControl.SetItems(viewModels, base.FontSize, parameters);
                // Layout settings are applied only to the list form; the drop-down form is added
                // without them.
                if (!SimpleListItemListControl.IsDropDownList)
                    this.SetLayouts(parameters.ParentWorkflowControl);
               
                parentView.AddView(SimpleListItemListControl.Control);
            });

            // A failure from the UI-thread call is handed back to the caller as it is.
            if (!response.Succeeded)
                return response;

            return new WorkflowResponse(true);
        }

        protected override string GetSelectedCode()
        {
            string toReturn = null;

            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // A selected value that is not a string comes back as null through the as cast.
                toReturn = SimpleListItemListControl.GetSelectedValue() as string;                
            });

            response.EnsureSuccess(null);

            return toReturn;
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                SimpleListItemListControl.DisposeControl();
            }).EnsureSuccess(dettachParameters);
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.SimpleListItemListControl.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }
        #endregion
    }
}
