/*
 * Drives a scripted test step against the current screen, taking every input from XML attributes
 * whose text first goes through tag replacement against the context and DataSource. RunCore either
 * hands the whole step to an attached Handler or runs a fixed chain of sub-steps: scan, textbox
 * set, list click, button click, click by id, click by index path, conditional debugger break,
 * simulated GPS position and finally an assertion. Each sub-step returns success when its
 * attribute is blank, so only the configured actions take effect. The chain stops at the first
 * failed response, and any exception becomes a failed response.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Attributes;
using TorreRix.Engine.Accessors;
using TorreRix.Engine.Collections;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Localisation;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;

namespace TorreRix.Engine.Actions
{
    // ReSharper disable InconsistentNaming
    [XmlRoot("UnitTest", Namespace = "", IsNullable = false)]
    public sealed partial class UnitTest : ProcessAction
    {
        /// <summary>
        /// Signature for a replacement routine; when Handler holds one, RunCore returns its
        /// response and none of the attribute-driven sub-steps run.
        /// </summary>
        internal delegate IWorkflowResponse ResponseDelegate(WorkflowContext context);

        /// <summary>
        /// Ignored by both XML and JSON serialization, so a handler can only be attached in code
        /// and does not survive a save and reload.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal ResponseDelegate Handler { get; set; }

        [XmlAttribute] public string DebuggerBreakCondition { get; set; }
        [XmlAttribute] public string Assert { get; set; }
        [XmlAttribute] public string ButtonClick { get; set; }
        [XmlAttribute] public string IdClick { get; set; }
        [XmlAttribute] public string IndexClick { get; set; }
        /// <summary>
        /// Predi uses this value: a list input matches only when it is visible and its
        /// BusinessObject equals this value.
        /// </summary>
        [XmlAttribute] public ElementMetierEnum ListBusinessObject { get; set; }
        [XmlAttribute] public int ListViewModelIndex { get; set; }
        [XmlAttribute] public int ListViewModelCount { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ListMandatoryHack { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ListClick { get; set; }

        [XmlAttribute] public ElementMetierEnum BusinessObjectTextBox { get; set; }
        [XmlAttribute] public string TextBoxValue { get; set; }
        [XmlAttribute] public string Scan { get; set; }
        [XmlAttribute] public string Longitude { get; set; }
        [XmlAttribute] public string Latitude { get; set; }
        [XmlAttribute] public string SpeedKm { get; set; }
        /// <summary>
        /// When true, RunCore throws before anything else; its own catch turns the throw into a
        /// failed response carrying DeveloperHint, or "Invalid" when that is null.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute] public bool ThrowInvalidOperationException { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            IWorkflowResponse response;
            try
            {
                // Checked before Handler, so the forced exception also overrides an attached
                // handler.
                if (ThrowInvalidOperationException)
                {
                    throw new InvalidOperationException(DeveloperHint ?? "Invalid");
                }

                // An attached handler takes full control; its response is returned as is and the
                // sub-steps below are skipped.
                if (Handler != null)
                {
                    return Handler(context);
                }

                // The order is fixed: inputs and clicks run first, so the debugger break condition
                // and the final Assert are evaluated against the state those actions left behind.
                response = Scan_Execute(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = Reflection(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = ListClick_Execute(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = Click(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = IdClick_Execute(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = IndexClick_Execute(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = DebuggerBreak_Execute(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                response = SetCurrentLocation(context);
                if (!response.Succeeded)
                {
                    return response;
                }

                return Assert_Execute(context);
            }
            catch (Exception e)
            {
                // Exceptions from any sub-step, including the forced InvalidOperationException,
                // end up here as a failed WorkflowResponse built from the exception.
                return new WorkflowResponse(e);
            }
        }

        /// <summary>
        /// Pushes a fake position to WorkflowManager only when both Longitude and Latitude yield
        /// numbers after tag replacement; if either comes back null, the step is skipped and still
        /// reports success.
        /// </summary>
        private IWorkflowResponse SetCurrentLocation(WorkflowContext context)
        {
            var longitude = StringExtensions.ToFlowNumeric(WorkflowEngine.ReplaceTagsInternal(context, Longitude, DataSource), false, context);
            if (longitude == null)
            {
                return new WorkflowResponse {Succeeded = true};
            }

            var latitude = StringExtensions.ToFlowNumeric(WorkflowEngine.ReplaceTagsInternal(context, Latitude, DataSource), false, context);
            if (latitude == null)
            {
                return new WorkflowResponse {Succeeded = true};
            }

            // Apart from the coordinates, every field is a fixed value: accuracy 1 m, 8
            // satellites, altitude 100 m, bearing 0, and the acquisition time is taken at the
            // moment of the call.
            var position = new GlobalPositioningSystemController.Position
            {
                Latitude = latitude,
                Longitude = longitude,
                AccuracyInMeters = 1,
                AcquisitionDateUtc = DateTime.UtcNow,
                BearingInDegrees = 0,
                FixedSatelliteCount = 8,
                SeaLevelAltitudeInMeters = 100,
            };

            // SpeedKm is optional; if it yields null the speed falls back to 50 km/h.
            position.SpeedInKmByHour = StringExtensions.ToFlowNumeric(WorkflowEngine.ReplaceTagsInternal(context, SpeedKm, DataSource), false, context) ?? 50;
            WorkflowManager.SetCurrentLocation(position, context);
            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Sends the literal Scan text to the current form. This text is not passed through tag
        /// replacement, unlike most other attributes.
        /// </summary>
        private IWorkflowResponse Scan_Execute(WorkflowContext context)
        {
            if (!Scan.IsNullOrWhiteSpace())
            {
                var form = context.Screen.Form;
                if (form == null)
                {
                    // A non-blank Scan with no form on the screen is an error, and the chain stops
                    // here.
                    return ShowDialog.ShowErrorDialog(context, typeof(FormBaseAbstract).FullName);
                }

                form.Scan(Scan, context);
            }

            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Evaluates the condition as a number and, when it is greater than zero, breaks into an
        /// attached debugger and then fails the step as a user error, so no later sub-step runs.
        /// </summary>
        private IWorkflowResponse DebuggerBreak_Execute(WorkflowContext context)
        {
            if (!DebuggerBreakCondition.IsNullOrWhiteSpace())
            {
                FlowNumeric breakValue;
                try
                {
                    breakValue = MiscTools.Eval(WorkflowEngine.ReplaceTagsInternal(context, DebuggerBreakCondition, DataSource));
                }
                catch (Exception)
                {
                    // A condition that cannot be evaluated becomes MinValue, which is never
                    // greater than zero, so bad input means no break.
                    breakValue = FlowNumeric.MinValue;
                }

                if (breakValue > FlowNumeric.Zero)
                {
                    Debugger.Break();
                    return new WorkflowResponse {Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = "Break"};
                }
            }

            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Evaluates Assert after tag replacement; a result of zero or less, or a failed
        /// evaluation, shows an error dialog whose text has the raw Assert string and the result.
        /// </summary>
        private IWorkflowResponse Assert_Execute(WorkflowContext context)
        {
            if (!Assert.IsNullOrWhiteSpace())
            {
                FlowNumeric result;
                try
                {
                    result = MiscTools.Eval(WorkflowEngine.ReplaceTagsInternal(context, Assert, DataSource));
                }
                catch (Exception)
                {
                    // MinValue makes an unparseable assertion count as failed rather than passed.
                    result = FlowNumeric.MinValue;
                }

                if (result <= FlowNumeric.Zero)
                {
                    return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, "Assert '{0}' failed. Result was {1}.", Assert, result));
                }
            }

            return new WorkflowResponse {Succeeded = true};
        }

        private IWorkflowResponse Click(WorkflowContext context)
        {
            if (ButtonClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse {Succeeded = true};
            }

            // A FlowFormAbstract is required here, not just any form; without one the step fails
            // through HostFormAbstractNull.
            if (!(context.Screen.Form is FlowFormAbstract form))
            {
                return HostFormAbstractNull(context);
            }

            var s = WorkflowEngine.ReplaceTagsInternal(context, ButtonClick, DataSource);
            // The replaced text is compared to a small set of literal values; a match goes to
            // Click_ScanSpecial and any other text goes to Click_Setter.
            if (s.Any("0", "down", "-", "<<+5"))
            {
                return Click_ScanSpecial(context, form, s);
            }

            return Click_Setter(context, form, s);
        }

        private IWorkflowResponse IdClick_Execute(WorkflowContext context)
        {
            if (IdClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse {Succeeded = true};
            }

            if (!(context.Screen.Form is FlowFormAbstract form))
            {
                return HostFormAbstractNull(context);
            }

            var idClick = WorkflowEngine.ReplaceTagsInternal(context, IdClick, DataSource);
            // Looks up the control by the tag-replaced id. The error message shows both the raw
            // attribute and the replaced id so a bad tag can be told apart from a missing control.
            var clickable = GenericContainerExtensions.FindControlById(form, idClick);
            if (clickable == null)
            {
                return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, "Clickable '{0}' (by id) form has not been found on '{1}'", IdClick, idClick));
            }

            // A control found by id must also implement IClickable; otherwise the step fails
            // instead of throwing.
            if (!(clickable is IClickable clickable2))
            {
                return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, "The '{0}' control was not found.", IdClick));
            }

            clickable2.DoClick();
            return new WorkflowResponse {Succeeded = true};
        }

        private IWorkflowResponse IndexClick_Execute(WorkflowContext context)
        {
            if (IndexClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse {Succeeded = true};
            }

            if (!(context.Screen.Form is FlowFormAbstract form))
            {
                return HostFormAbstractNull(context);
            }

            // IndexClick is a dash-separated path of child indexes. For example, "2-0" takes
            // Contenu[2] of the form and then, if that is a container, its Contenu[0]. An empty
            // path leaves the form itself as the candidate.
            var splits = StringExtensions.SplitToInts(WorkflowEngine.ReplaceTagsInternal(context, IndexClick, DataSource), '-', context);
            IGenericContainer genericContainer = form;
            FlowControl control = form;
            for (var i = 0; i < splits.Count; i++)
            {
                // Each index must fall in [0, Count) of the current container, otherwise the step
                // fails with the raw path in the message.
                if (splits[i] < 0 || splits[i] >= genericContainer.Contenu.Count)
                {
                    return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, "Index '{0}' not found.", IndexClick));
                }

                control = genericContainer.Contenu[splits[i]];
                // Descent stops at the first child that is not a container. Any indexes after that
                // point are ignored and that child is the one clicked.
                if (!(control is IGenericContainer container))
                {
                    break;
                }

                genericContainer = container;
            }

            // Whatever the path reached must be IClickable; the message reports the actual type
            // name to help correct the path.
            if (!(control is IClickable clickable))
            {
                return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, "Index was '{0}'. Expected type 'IClickable', not '{1}'.", IndexClick, control.GetType().Name));
            }

            clickable.DoClick();
            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Runs only when BusinessObjectTextBox is set to something other than NonDefini, and then
        /// needs a FlowFormAbstract to set the value through Reflection_Setter.
        /// </summary>
        private IWorkflowResponse Reflection(WorkflowContext context)
        {
            if (BusinessObjectTextBox == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse {Succeeded = true};
            }

            if (context.Screen.Form is FlowFormAbstract form)
            {
                return Reflection_Setter(context, form);
            }

            return HostFormAbstractNull(context);
        }

        private IWorkflowResponse HostFormAbstractNull(WorkflowContext context)
        {
            return ShowDialog.ShowErrorDialog(context, "HostFormAbstract was not found.");
        }

        /// <summary>
        /// Filter for list inputs: true only for a visible list whose business object equals
        /// ListBusinessObject.
        /// </summary>
        private bool Predi(IGraphicalListInput list)
        {
            return list.ControlVisible && list.BusinessObject == ListBusinessObject;
        }

    }
}
