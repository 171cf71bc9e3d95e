/*
 * Serves as a base for a photo-capture input control. Attach falls back from Document mode to
 * NouvellePhoto when the platform cannot launch document scanning. A PhotoTaken event leads to
 * DoPhotoTaken, which can call FillData and then runs ActionPhotoPrise. FillData asks the subclass
 * for the photo path, stores it in the frame's CheminFichierPhoto only when the file exists, and
 * otherwise runs ActionPasPhoto and applies the Mandatory rule. The mandatory flag and the heights
 * are tag expressions evaluated on each read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using IWorkflowResponse = TorreRix.Engine.Core.Interfaces.IWorkflowResponse;

namespace TorreRix.Engine.Controls
{
    [XmlInclude(typeof(ModePrisePhotoEnum))]
    public abstract class PhotoAbstract : FlowControl, ISizableControl, TorreRix.Engine.Interfaces.Controls.IHeightControl, IOptionalValueControl, IUserInputControl, TorreRix.Engine.Interfaces.Controls.IResetableControl
    {
        /// <summary>
        /// Matches the DefaultValue attributes below; XmlSerializer does not write a property whose
        /// value equals its DefaultValue, so on reading, the value from this constructor stays in
        /// place.
        /// </summary>
        protected PhotoAbstract()
        {
            this.ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
            this.RemplirObjetMetierApresPrisePhoto = true;
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        public override IWorkflowResponse Attach(AttachParameters workflowContext)
        {
            // Overwrites the configured property itself, so after Attach the control stays in
            // NouvellePhoto mode for the rest of its life.
            if (ModePrisePhoto == ModePrisePhotoEnum.Document && !WorkflowEngine.PlatformSpecific.IsDocumentScanningLaunchable())
            {
                this.ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
            }
            return new WorkflowResponse { Succeeded = true };
        }

        protected abstract WorkflowResponse<string> GetPngPathOrName();

        public abstract IWorkflowResponse ResetControl(WorkflowContext workflowContext);

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, Object parameter, WorkflowContext workflowContext)
        {
            // Only PhotoTaken is handled here; every other event goes to the base class.
            switch (controlEventType)
            {
                case ControlEventTypeEnum.PhotoTaken:
                    return DoPhotoTaken();
                default:
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        /// <summary>
        /// Without ActionPhotoPrise nothing runs, not even FillData. If FillData fails, the error
        /// is logged and the action is skipped, but a state-change result is still returned.
        /// </summary>
        protected WorkflowStateChangeResult DoPhotoTaken()
        {
            var fillDataContext = new FillDataContext(CreateWorkflowContext());
            if (ActionPhotoPrise.IsNullOrWhiteSpace())
            {
                return new WorkflowStateChangeResult(fillDataContext);
            }
            if (RemplirObjetMetierApresPrisePhoto)
            {
                var response = this.FillData(fillDataContext);
                if (!response.Succeeded)
                {
                    response.LogAsError(fillDataContext);
                    return new WorkflowStateChangeResult(fillDataContext);
                }
            }
            // The busy state carries this control's DataSource into the helper, which runs the
            // action and uses AutoWaitScreen to decide on a wait screen.
            var busyState = new WorkflowStates.BusyState(null);
            busyState.SetDataSource(DataSource);
            WorkflowStates.ExecuteActionWithOptionalManagementOfWaitScreen(ActionPhotoPrise, AutoWaitScreen, this, fillDataContext, busyState);
            return new WorkflowStateChangeResult(fillDataContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext == null) throw new ArgumentNullException("workflowContext");
            // A hidden control succeeds without touching CheminFichierPhoto.
            if (!this.ControlVisible)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            return MiscTools.ThrowableMethodToWorkflowResponse(() =>
            {
                var response = this.GetPngPathOrName();
                if (!response.Succeeded)
                {
                    return response;
                }
                // A non-blank path counts only when the file exists. If the existence check itself
                // fails, a warning is logged and the photo is treated as missing.
                if (!response.Data.IsNullOrWhiteSpace())
                {
                    var fileExistsResponse = WorkflowEngine.PlatformSpecific.FileExists(response.Data, workflowContext);
                    if (!fileExistsResponse.Succeeded)
                    {
                        fileExistsResponse.LogAsWarn(workflowContext);
                    }
                    else if (fileExistsResponse.Data)
                    {
                        workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierPhoto, response.Data);
                        return new WorkflowResponse { Succeeded = true };
                    }
                }
                // With validation disabled, the path is stored as given, even when blank or the
                // file is missing, and both ActionPasPhoto and the mandatory check are skipped.
                if (workflowContext.DisableInputValidity)
                {
                    workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierPhoto, response.Data);
                    return new WorkflowResponse { Succeeded = true };
                }
                // ActionPasPhoto runs before the mandatory check; if it fails, its response is
                // returned and the mandatory rule is never applied.
                if (!this.ActionPasPhoto.IsNullOrWhiteSpace())
                {
                    var actionResponse = WorkflowEngine.Exec(this.ActionPasPhoto, workflowContext, this.DataSource);
                    if (!actionResponse.Succeeded)
                    {
                        return actionResponse;
                    }
                }
                if (this.ComputedMandatory)
                {
                    return MandatoryPhotoMissingHandling(workflowContext);
                }
                // For an optional control with no usable photo, any earlier path is cleared to
                // null.
                workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierPhoto, null);
                return new WorkflowResponse { Succeeded = true };
            });
        }

        /// <summary>
        /// The message is the translated BeforeValidationMessage with the input's user-friendly
        /// name (or the translated default name) inserted. Without ActionPasPhoto the error
        /// dialog's response is returned; otherwise the caller gets a failed user-error response
        /// carrying the same message.
        /// </summary>
        private IWorkflowResponse MandatoryPhotoMissingHandling(WorkflowContext workflowContext)
        {
            var message = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation(FlowController.ControlMessages.BeforeValidationMessage, workflowContext), this.GetUserFriendlyInputName(workflowContext, EmbeddedLocalization.GetTranslation(FlowController.ControlMessages.DefaultInputName, workflowContext)));
            if (this.ActionPasPhoto.IsNullOrWhiteSpace())
            {
                return Actions.ShowDialog.ShowErrorDialog(workflowContext, message);
            }
            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = message };
        }

        /// <summary>
        /// XmlSerializer's ShouldSerialize pattern: Mandatory is left out of the XML when it is
        /// blank.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            if (Mandatory.IsNullOrWhiteSpace())
            {
                return false;
            }
            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string Mandatory { get; set; }
        
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public bool ComputedMandatory
        {
            get
            {
                // Before an engine is attached, the raw Mandatory text is parsed as is;
                // afterwards, tags are replaced against DataSource first.
                return (bool)FlowBoolean.FromString(this.Engine == null ? Mandatory : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.Mandatory, this.DataSource), true);
            }
        }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string ActionPasPhoto { get; set; }

        [XmlAttribute]
        public string ActionPhotoPrise { get; set; }

        [DefaultValue(ModePrisePhotoEnum.NouvellePhoto)]
        [XmlAttribute]
        public ModePrisePhotoEnum ModePrisePhoto { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public int? ComputedFixedHeight
        {
            get
            {
                // Re-evaluated on every read, with a fresh context, from FixedHeight.
                var workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedHeight, this.DataSource);
            }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public int? ComputedHeightPercent
        {
            get
            {
                // Evaluated the same way from HeightPercent.
                var workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.HeightPercent, this.DataSource);
            }
        }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public bool AutoHeight { get; set; }

        /// <summary>
        /// When false, DoPhotoTaken runs ActionPhotoPrise without first calling FillData, so
        /// CheminFichierPhoto is not updated by the event.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool RemplirObjetMetierApresPrisePhoto { get; set; }

        /// <summary>
        /// The left, right and bottom margins are fixed at 5, and the sealed overrides stop
        /// subclasses from changing them.
        /// </summary>
        private const int ControlMarginRight = 5;
        protected sealed override int DefaultMarginRight => ControlMarginRight;

        private const int ControlMarginBottom = 5;
        protected sealed override int DefaultMarginBottom => ControlMarginBottom;

        private const int ControlMarginLeft = 5;
        protected sealed override int DefaultMarginLeft => ControlMarginLeft;
    }
}
