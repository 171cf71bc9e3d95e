/*
 * Abstract file-upload control that, when the form is filled, stores the path returned by the
 * subclass's GetPngPathOrName into CheminFichierDivers of the current frame. A FileChoosed event
 * runs ActionFichierSelectionne under a busy state. FillData checks that the file exists, falls
 * back to ActionPasFichier when it does not, and then either clears the field or shows an error
 * dialog depending on ComputedMandatory. Mandatory and the height settings are strings that are
 * evaluated again, by tag replacement against DataSource, on each read.
 */
using Drareno.Component.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    public abstract class FileUploadAbstract : FlowControl, ISizableControl, IHeightControl, IOptionalValueControl, IUserInputControl
    {
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Mandatory is written to XML only when it is not blank and differs from a stored
            // string.
            return !Mandatory.IsNullOrWhiteSpace()
                && Mandatory != StreamStateHolder.GetString(-2037969695);
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedMandatory
        {
            // Tags in Mandatory are replaced only when an Engine is attached; the result, or the
            // raw text, is parsed as a boolean on each read.
            get { return ((bool)FlowBoolean.FromString(this.Engine != null ? WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), Mandatory, this.DataSource) : this.Mandatory, true)); }
        }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string ActionPasFichier { get; set; }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            // The tag-replaced FixedHeight text goes through FlowNumeric and is then converted to
            // a nullable int. ComputedHeightPercent follows the same steps.
            get { return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.FixedHeight, this.DataSource); }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            get { return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.HeightPercent, this.DataSource); }
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool AutoHeight { get; set; }

        [XmlAttribute]
        public string ActionFichierSelectionne { get; set; }

        protected abstract WorkflowResponse<string> GetPngPathOrName();

        /// <summary>
        /// FileChoosed is the only event handled here; all others go to the base class.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                // Specific
                case ControlEventTypeEnum.FileChoosed:
                    return DoFileChoosed();
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        protected WorkflowStateChangeResult DoFileChoosed()
        {
            var workflowContext = this.CreateWorkflowContext();

            // With no action configured, the event only returns a result built around a fresh
            // context.
            if (!this.ActionFichierSelectionne.IsNullOrWhiteSpace())
            {
                // The busy state gets this control's DataSource so that the action runs against
                // the same data. AutoWaitScreen is passed on to control the wait screen.
                var busyState = new WorkflowStates.BusyState(null);
                busyState.SetDataSource(this.DataSource);
                WorkflowStates.ExecuteControlAction(this.ActionFichierSelectionne, AutoWaitScreen, this, workflowContext, busyState);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // Only the context-only overload below is supported for this control.
            throw new NotSupportedException();
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // A hidden control succeeds without touching CheminFichierDivers.
            if (!this.ControlVisible)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            var pngPathOrName = this.GetPngPathOrName();
            if (!pngPathOrName.Succeeded)
            {
                // A failure from the subclass is returned unchanged, so no dialog or action runs.
                return pngPathOrName;
            }
            if (!pngPathOrName.Data.IsNullOrWhiteSpace())
            {
                var fileExists = WorkflowEngine.PlatformSpecific.FileExists(pngPathOrName.Data, workflowContext);
                if (!fileExists.Succeeded)
                {
                    // A failed existence check is only logged; execution then continues as if the
                    // file were missing.
                    fileExists.LogAsWarn(workflowContext);
                }
                else if (fileExists.Data)
                {
                    // The only path that stores a verified, existing file.
                    workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierDivers, pngPathOrName.Data);

                    return new WorkflowResponse()
                    {
                        Succeeded = true
                    };
                }
            }

            if (workflowContext.DisableInputValidity)
            {
                // With validation disabled, whatever path was returned is stored, even when it is
                // blank or points to a missing file.
                workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierDivers, pngPathOrName.Data);

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            if (!this.ActionPasFichier.IsNullOrWhiteSpace())
            {
                // This runs whenever the file is absent, whether or not the control is mandatory.
                // If the action fails, its response stops FillData.
                var executeAction = WorkflowEngine.Exec(this.ActionPasFichier, workflowContext, this.DataSource);
                if (!executeAction.Succeeded)
                {
                    return executeAction;
                }
            }

            if (!this.ComputedMandatory)
            {
                // Optional case: the field is cleared to null. For example, "a.png" missing with
                // validation on runs ActionPasFichier, then clears the field and succeeds.
                workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierDivers, (string)null);

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // Mandatory with no file: the translated format receives the user-friendly input name,
            // which is resolved with a translated fallback label.
            return Actions.ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037976886), workflowContext),
                GetUserFriendlyInputName(workflowContext, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037987567), workflowContext))));
        }
    }
}
