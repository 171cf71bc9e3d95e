/*
 * Hosts an absence-type list inside a DispatchLinearLayout parent and does all view work through
 * AndroidContext.Instance.RunOnUiThread. Attach gathers the items to show before entering the UI
 * thread, then builds a SimpleListItemControl, applies layouts only in list mode, and adds the
 * control to the parent. GetSelectedCode, SetActiveState and Dettach all act on the control that
 * Attach creates, so they rely on Attach having succeeded first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Views;
using TorreRix.AndroidMobile.Controls.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls.DispatchMobile;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("AbsenceTypeListBox", Namespace = "", IsNullable = false)]
    public class AbsenceTypeListBox : AbsenceTypeListBoxAbstract
    {
        /// <summary>
        /// Null until the UI-thread block in Attach runs; RootControl guards against that with ?.,
        /// but the other members do not.
        /// </summary>
        [XmlIgnore]
        private SimpleListItemControl simpleListItemListControl;

        #region AbsenceTypeListBox
        /// <summary>
        /// Attach when implemented
        /// </summary>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // A parent that is not a DispatchLinearLayout, or is null, throws instead of returning
            // a failed response.
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }
            // The items are fetched on the calling thread, and the UI-thread closure captures
            // them.
            IList<ListItemViewModel> viewModels = GetListToDisplay(parameters);
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                simpleListItemListControl = new SimpleListItemControl(parentView.Context, ComputedUseDropDownList);
                simpleListItemListControl.SetItems(viewModels, FontSize, parameters, false);

                // SetLayouts runs only in list mode; when ComputedUseDropDownList produced a
                // drop-down, layouts are skipped.
                if(!simpleListItemListControl.IsDropDownList)
                {
                    this.SetLayouts(parameters.ParentWorkflowControl);
                }

                parentView.AddView(simpleListItemListControl.Control);
            });
            // A failure from the UI-thread call is passed back unchanged; otherwise a new success
            // response is returned.
            if (!response.Succeeded)
            {
                return response;
            }

            return new WorkflowResponse(true);
        }

        protected override string GetSelectedCode()
        {
            string toReturn = null;

            // The block writes the captured local, which is then returned; a selected value that
            // is not a string becomes null through the as cast.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                toReturn = simpleListItemListControl.GetSelectedValue() as string;
            }).EnsureSuccess();

            return toReturn;
        }
        #endregion

        #region IFlowControl<WorkflowContext>

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                simpleListItemListControl.DisposeControl();
            }).EnsureSuccess(dettachParameters);
        }
        #endregion

        [XmlIgnore]
        public override object RootControl => simpleListItemListControl?.Control;

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                simpleListItemListControl.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }
    }
}
