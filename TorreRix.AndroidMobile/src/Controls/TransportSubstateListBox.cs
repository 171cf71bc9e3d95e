/*
 * Shows the list of transport substates on Android as either a drop-down or a plain list, using a
 * SimpleListItemControl wrapper, and passes the chosen code back to the engine base class. Attach
 * reads the items through GetListToDisplay, then creates the wrapper, fills it and adds it to the
 * parent layout on the UI thread. GetSelectedCode, Dettach and SetActiveState all use that same
 * wrapper field, so they expect Attach to have run first, and each sends its view work through
 * AndroidContext.Instance.RunOnUiThread.
 */
namespace TorreRix.AndroidMobile.Controls
{
    #region Using Directives

    using TorreRix.AndroidMobile.Layout;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Controls;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.ViewModels;
    using System;
    using System.Xml.Serialization;

    #endregion Using Directives

    [XmlRoot(ElementName = "TransportSubstateListBox", Namespace = "", IsNullable = false)]
    public class TransportSubstateListBox : TransportSubstateListBoxAbstract
    {
        #region Private Members

        /// <summary>
        /// Created in Attach and null until then, so RootControl returns null before the control is
        /// attached.
        /// </summary>
        [XmlIgnore]
        private Tools.SimpleListItemControl simpleListItemListControl;

        #endregion Private Members

        #region Public Properties

        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return this.simpleListItemListControl?.Control;
            }
        }

        #endregion Public Properties

        #region Methods

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // Only a DispatchLinearLayout parent is accepted, because its Context builds the
            // wrapper and AddView receives the control; any other parent, or none, throws.
            var controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;

            if (controlParentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // The items are read before switching to the UI thread, so only view creation and
            // filling run there.
            var viewModels = this.GetListToDisplay(parameters);
            var setControlsResult = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.simpleListItemListControl = new Tools.SimpleListItemControl(controlParentView.Context, this.ComputedUseDropDownList);

                this.simpleListItemListControl.SetItems(viewModels, this.FontSize, parameters);

                // Drop-down mode skips SetLayouts, so the parent workflow layout is applied only
                // to the plain list.
                if (!this.simpleListItemListControl.IsDropDownList)
                {
                    this.SetLayouts(parameters.ParentWorkflowControl);
                }

                controlParentView.AddView(this.simpleListItemListControl.Control);
            });

            // A failed UI-thread run is returned as it is, so the caller sees that response
            // instead of a plain success.
            if (!setControlsResult.Succeeded)
            {
                return setControlsResult;
            }

            return new TorreRix.Engine.WorkflowResponse(true);
        }

        protected override string GetSelectedCode()
        {
            string toReturn = null;

            // The local is captured by the lambda so the value read on the UI thread can be
            // returned; a selected value that is not a string comes back as null through the as
            // cast.
            AndroidContext.Instance.RunOnUiThread(() => toReturn = this.simpleListItemListControl.GetSelectedValue() as string).EnsureSuccess(null);
            return toReturn;
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Dettach returns nothing, so the UI-thread outcome goes to EnsureSuccess together
            // with the detach parameters.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.simpleListItemListControl.DisposeControl();
            }).EnsureSuccess(dettachParameters);
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.simpleListItemListControl.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }

        #endregion Methods
    }
}
