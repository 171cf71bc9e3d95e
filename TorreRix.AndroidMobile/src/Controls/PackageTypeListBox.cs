using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Android.Widget;
using TorreRix.AndroidMobile.Controls.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.MasterPages;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controls;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.ViewModels;
using TorreRix.Schemas;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Manage a packageType list
    /// using "Spinner"
    /// </summary>
    [XmlRoot("PackageTypeListBox", Namespace = "", IsNullable = false)]
    public class PackageTypeListBox : PackageTypeListBoxAbstract
    {
        /// <summary>
        /// Simple list control
        /// </summary>
        [XmlIgnore]
        private SimpleListItemControl simpleListItemListControl;

        /// <summary>
        /// Root control
        /// </summary>
        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return this.simpleListItemListControl?.Control;
            }
        }

        /// <summary>
        /// Attach control
        /// </summary>
        /// <param name="parameters">Need a DispatchLinearLayout</param>
        /// <returns></returns>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // Parent Type is declared in MasterPage xml
            object parent = parameters.ParentSystemDependentControl;

            // Parent is not ScrollVew for control smalls too
            DispatchLinearLayout parentView = parent as DispatchLinearLayout;
            if (parentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // The items are fetched before any widget is created, so a failed fetch returns
            // without touching the UI.
            WorkflowResponse<List<ListItemViewModel>> toDisplay = this.GetListToDisplay(parameters);

            if (!toDisplay.Succeeded)
            {
                return toDisplay;
            }

            IWorkflowResponse uiRun = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Create Control
                this.simpleListItemListControl = new SimpleListItemControl(parentView.Context, this.ComputedUseDropDownList);

                // Attach Select event and Hook
                this.simpleListItemListControl.SetItems(toDisplay.Data, this.FontSize, parameters, false);

                // If not drop down list set layouts
                if (!this.simpleListItemListControl.IsDropDownList)
                {
                    // Only the non-drop-down form takes the configured layouts; the spinner keeps
                    // its own sizing.
                    this.SetLayouts(parameters.ParentWorkflowControl);
                }

                // Add control to parentView
                // Attribute Id is Required
                parentView.AddView(this.simpleListItemListControl.Control);
            },
            false);

            if (!uiRun.Succeeded)
            {
                // Treatment was not done
                return uiRun;
            }

            return new WorkflowResponse(FlowBoolean.True);
        }

        /// <summary>
        /// Return the selected customer package type
        /// </summary>
        /// <returns>Selected value (CustomerPackageType)</returns>
        protected override PackageTypeListBoxAbstract.CustomerPackageType GetSelectedCustomerPackageType()
        {
            PackageTypeListBoxAbstract.CustomerPackageType toReturn = null;

            // Get Value
            AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // The value is read on the UI thread, and the cast yields null when the
                    // selection is not a CustomerPackageType or when nothing is selected.
                    toReturn = this.simpleListItemListControl.GetSelectedValue() as PackageTypeListBoxAbstract.CustomerPackageType;
                },
                false).EnsureSuccess();

            return toReturn;
        }

        /// <summary>
        /// Clean and free ressources after use
        /// </summary>
        /// <param name="dettachParameters">dettach parameters</param>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        // Dispose
                        this.simpleListItemListControl.DisposeControl();
                    },
                    false)
                .EnsureSuccess(dettachParameters);
        }


        /// <summary>
        /// Set active state
        /// </summary>
        /// <param name="isEnabled">True to enable</param>
        protected override void SetActiveState(bool isEnabled, Engine.WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        // As with detach, the control must already exist here.
                        this.simpleListItemListControl.Enabled = isEnabled;
                    },
                    false)
                .EnsureSuccess(workflowContext);
        }
    }
}
