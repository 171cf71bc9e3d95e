/*
 * Provides the base for a date-and-time input control whose subclasses read and write the shown
 * value through GetDate and SetDate. InitDate, which ResetControl also uses, resolves the starting
 * value from TypeInitialisation and ValeurInitiale, optionally converts it from UTC, clamps it to
 * MinimumDate and MaximumDate, and records it in lastDate before displaying it. UpdateAndRefresh
 * re-resolves the value only when initialisation is not Libre, and pushes it only if it differs
 * from lastDate. FillData reads the value back, enforces the mandatory rule, clamps and formats
 * it, and writes it to the business object through a Set action. lastDate is cleared before each
 * attach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Business.Models;
using TorreRix.Engine.Business.Models.Dispatch.Mobile;
using TorreRix.Engine.Business.Models.Dispatch.Mobile.Parameters;
using TorreRix.Engine.Business.Services;
using TorreRix.Engine.Controls.Inline;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.ExtensionMethods.Flow;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods.Dispatch;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Classe <see cref="DateTimePickerAbstract"/> : 
    /// Un contrôle mobile "Saisie Date Heure" permet à l’opérateur de terminal mobile 
    /// de saisir une date et une heure à partir de son terminal mobile.
    /// </summary>
    public abstract class DateTimePickerAbstract : FlowControl, IInlineControl, IXmlAttributedSettings
        , IUserInputControl, IWorkflowDateWritable, IOptionalValueControl
        , IResetableControl
    {
        /// <summary>
        /// Conserve la dernière date du contrôle afin d'éviter une mise à jour du navigateur via un événement CSharp
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        // ReSharper disable once InconsistentNaming
        private DateTime? lastDate;

        /// <summary>
        /// These margins are returned by the sealed overrides near the end of the class, so
        /// subclasses cannot change them.
        /// </summary>
        private const int ControlMarginRight = 5;
        private const int ControlMarginBottom = 5;
        private const int ControlMarginLeft = 5;

        /// <summary>
        /// Défaut pour l'interface DateTimePicker
        /// </summary>
        public static readonly string DefaultDateTimeFormat = DateTimeTools.FullDateAndTimeFormat;

        /// <summary>
        /// Subclasses return the value currently shown, with null meaning the field is empty;
        /// FillData applies mandatory and range rules to it.
        /// </summary>
        protected abstract DateTime? GetDate();

        /// <summary>
        /// This is called only after lastDate has been updated, from InitDate, UpdateAndRefresh and
        /// the CurrentDate setter.
        /// </summary>
        protected internal abstract void SetDate(DateTime? date);

        protected DateTimePickerAbstract()
        {
            // With Libre as the default, UpdateAndRefresh never re-resolves a value unless the
            // configuration chooses another initialisation type.
            this.TypeInitialisation = TypeInitialisationEnum.Libre;
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // The list-based overload is not supported and always throws.
            throw new NotSupportedException();
        }

        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            // The control is hidden whenever IsDateTimePickerForQrCode is false, whatever the base
            // rules would decide.
            if (this.IsDateTimePickerForQrCode(workflowContext))
            {
                return base.IsDisplayable(workflowContext);
            }

            return false;
        }

        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // The initial-value check runs first, and its failure is returned without running the
            // base checks.
            var response = this.CheckInitialDateValue();
            if (!response.Succeeded)
            {
                return response;
            }

            return base.Check(workflowContext);
        }

        /// <summary>
        /// Valorise les propriétés <see cref="DateTimePickerAbstract.BusinessObject"/>,
        /// <see cref="DateTimePickerAbstract.OnControlValueFormatError"/>,
        /// <see cref="DateTimePickerAbstract.OnControlValueValidated"/>. 
        ///
        /// <para>Vérifie que l'utilisateur a fourni une valeur si la propriété <see cref="DateTimePickerAbstract.ComputedMandatory"/>
        /// si est à true, une erreur est levée dans le cas contraire.</para>
        ///
        /// <para>Vérifie que la date saisie est comprise entre les proprités <see cref="DateTimePickerAbstract.MinimumDate"/>
        /// et <see cref="DateTimePickerAbstract.MaximumDate"/>.
        /// La date d'entré est remplacée par <see cref="DateTimePickerAbstract.MaximumDate"/> ou <see cref="DateTimePickerAbstract.MinimumDate"/>
        /// si la date saisie est comprise hors bornes.</para>
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // On ne traite pas ce cas là
            if (!this.ControlVisible)
            {
                // A hidden control writes nothing to its business object and reports success.
                return new WorkflowResponse() { Succeeded = true };
            }

            // When the control is bound to a barcode or barcode-attribute business object and a
            // barcode was scanned on the screen, the control returns success without reading or
            // writing its value.
            if (Extension.Any(this.GetBusinessObjectFromTag(workflowContext), new Enum[] { ElementMetierEnum.CodeABarres, ElementMetierEnum.AttributCodeABarres })
                && workflowContext.Screen.BarcodeScanned)
            {
                return new WorkflowResponse() { Succeeded = true };
            }

            var dateTime = this.GetDate();
            // DisableInputValidity skips only the mandatory check; clamping and saving below still
            // take place.
            if (!workflowContext.DisableInputValidity)
            {
                if (this.ComputedMandatory && !dateTime.HasValue)
                {
                    return this.MandatoryInputMissingHandling(workflowContext);
                }
            }

            // dans le cas d'un résultat en hors bornes (Date non obligatoire), on écrete la valeur au minimum ou maximum via <see cref="MinimumDate"/> <see cref="MaximumDate"/>  
            if (dateTime != null)
            {
                // Each comparison re-evaluates the bound getter, which resolves tags again. The
                // maximum is tested before the minimum, so if MinimumDate is later than
                // MaximumDate the result is MinimumDate. For example, a value one hour past the
                // maximum is saved as the maximum itself.
                if (dateTime > this.MaximumDate)
                {
                    dateTime = this.MaximumDate;
                }
                if (dateTime < this.MinimumDate)
                {
                    dateTime = this.MinimumDate;
                }
            }

            // An empty value is sent as null. Otherwise the value is formatted with
            // FullDateAndTimeFormat in French culture. When SauvegarderEnUtc is set, it is first
            // marked Local and then converted to UTC using the context's daylight saving support.
            // ReplaceTags is false, so the formatted string is written as it is.
            var setAction = new Set()
            {
                BusinessObject = this.GetBusinessObjectFromTag(workflowContext),
                // On sauvegarde en local sauf si l'utilisateur a explicitement demandé l'inverse
                Value = dateTime == null ? null : (this.SauvegarderEnUtc ?
                    dateTime.Value.ForceKind(DateTimeKind.Local).ToUtcWithDaylightSavingTimeSupport(workflowContext) :
                    dateTime.Value).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo),
                OnFormatError = this.OnControlValueFormatError,
                OnValueSetted = this.OnControlValueValidated,
                ReplaceTags = false,
                DataSource = this.DataSource,
                AppendValueInList = this.AppendBusinessObjectValues
            };

            // The Set action's response is returned directly, so format errors and the validated
            // callback are handled there.
            return setAction.Do(workflowContext);
        }

        private IWorkflowResponse MandatoryInputMissingHandling(WorkflowContext workflowContext)
        {
            // The translated template is passed to string.Format with the input's user-friendly
            // name as its single argument, and the result is shown in an error dialog whose
            // response is returned.
            var message = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037976886), workflowContext);
            return ShowDialog.ShowErrorDialog(workflowContext,
                string.Format(CultureInfo.InvariantCulture, message, this.GetUserFriendlyInputName(workflowContext)));
        }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Clearing lastDate makes the next UpdateAndRefresh treat any non-null resolved value
            // as a change and push it.
            this.lastDate = null;
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        public IWorkflowResponse ResetControl(WorkflowContext workflowContext)
        {
            // Resetting runs the same initialisation as the first display.
            return this.InitDate(workflowContext);
        }

        public IWorkflowResponse InitDate(WorkflowContext workflowContext)
        {
            // A null context throws here, outside the wrapped body below.
            if (workflowContext == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2037973339));
            }

            // The body runs inside MiscTools.ThrowableMethodToWorkflowResponse, and its response
            // is returned.
            return MiscTools.ThrowableMethodToWorkflowResponse(() =>
            {
                var result = InitialValueResolver.GetStringValueFromTypeInitialisationEnum(
                        workflowContext, this.GetBusinessObjectFromTag(workflowContext), this.TypeInitialisation, this.ValeurInitiale, this.DataSource);
                if (!result.Succeeded)
                {
                    return result;
                }

                // An empty or unparsable resolved string yields null and takes the branch below.
                var dateTime = result.Data.ToDateTime(workflowContext);

                if (!dateTime.HasValue)
                {
                    // With no initial value, the current local time is shown unless
                    // DesactiverDateEtHeureCouranteParDefaut is set, in which case the field is
                    // left empty. This fallback is not clamped to the bounds.
                    this.lastDate = this.DesactiverDateEtHeureCouranteParDefaut ? (DateTime?) null : DateTimeTools.GetLocal(workflowContext);
                    this.SetDate(this.lastDate);
                    return new WorkflowResponse() { Succeeded = true };
                }

                // When ValeurInitialeEnUtc is set, the parsed value is forced to UTC kind and
                // converted to local time before clamping.
                var date = this.ValeurInitialeEnUtc ?
                    dateTime.Value.ForceKind(DateTimeKind.Utc).UtcToLocal(workflowContext) :
                    dateTime.Value;

                if (date > this.MaximumDate)
                {
                    date = this.MaximumDate;
                }
                if (date < this.MinimumDate)
                {
                    date = this.MinimumDate;
                }

                // lastDate is set before SetDate so that later refreshes compare against what is
                // actually shown.
                this.lastDate = date;
                this.SetDate(this.lastDate);
                return new WorkflowResponse() { Succeeded = true };
            });
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            // For a hidden control, refreshing is left entirely to the base class.
            if (!this.ControlVisible)
            {
                return base.UpdateAndRefresh(workflowContext);
            }

            bool handled = false;

            // With Libre initialisation nothing is resolved; handled stays false, so the response
            // reports Handled as true.
            if (this.TypeInitialisation != TypeInitialisationEnum.Libre)
            {
                var result = InitialValueResolver.GetStringValueFromTypeInitialisationEnum(
                        workflowContext, this.GetBusinessObjectFromTag(workflowContext), this.TypeInitialisation, this.ValeurInitiale, this.DataSource);

                if (!result.Succeeded)
                {
                    return result;
                }

                DateTime? newDate;
                // A mandatory control never receives null here: a missing or unparsable value
                // becomes the current local time. Unlike InitDate, this path applies no UTC
                // conversion and no clamping.
                if (this.ComputedMandatory)
                {
                    var newDateTime = result.Data.ToDateTime(workflowContext);
                    newDate = newDateTime ?? DateTimeTools.GetLocal(workflowContext);
                }
                else
                {
                    newDate = result.Data.ToDateTime(workflowContext);
                }

                // The date is pushed only when the resolved value differs from lastDate, so a
                // field whose resolved value has not changed keeps whatever the user typed.
                if (newDate != lastDate)
                {
                    this.SetDate(this.lastDate = newDate);
                    handled = true;
                }
            }

            // Handled is the inverse of the local flag: it is false when a new date was pushed and
            // true otherwise.
            return new WorkflowResponse()
            {
                Succeeded = true,
                Handled = !handled
            };
        }

        [XmlAttribute]
        [DefaultValue(TypeInitialisationEnum.Libre)]
        public TypeInitialisationEnum TypeInitialisation { get; set; }

        [XmlAttribute]
        public string BusinessObjectValue { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string OnControlValueValidated { get; set; }

        [XmlAttribute]
        public string OnControlValueFormatError { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues { get; set; }

        [XmlAttribute]
        public string ValeurInitiale { get; set; }

        [XmlAttribute]
        public string ValeurMinimum { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public DateTime MinimumDate
        {
            get
            {
                // A blank ValeurMinimum means no lower bound, and a value that cannot be parsed
                // after tag replacement also falls back to DateTime.MinValue.
                if (string.IsNullOrWhiteSpace(this.ValeurMinimum))
                {
                    return DateTime.MinValue;
                }

                // Each read builds a new workflow context and replaces tags again, so the bound
                // follows current data. It is not cached.
                var workflowContext = this.CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ValeurMinimum, this.DataSource).ToDateTime(workflowContext) ?? DateTime.MinValue;
            }
        }

        [XmlAttribute]
        public string ValeurMaximum { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public DateTime MaximumDate
        {
            get
            {
                // A blank or unparsable ValeurMaximum means no upper bound, through
                // DateTime.MaxValue.
                if (string.IsNullOrWhiteSpace(this.ValeurMaximum))
                {
                    return DateTime.MaxValue;
                }

                var workflowContext = this.CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ValeurMaximum, this.DataSource).ToDateTime(workflowContext) ?? DateTime.MaxValue;
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool CacherHeure { get; set; }

        /// <summary>
        /// Cette propriété permet de désactiver l'affichage de la date et l'heure courante dans le cas où aucune valeur n'est transmis
        /// Si l'utilisateur ne saisie aucune valeur , un champ vide sera retournée.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverDateEtHeureCouranteParDefaut { get; set; }

        /// <summary>
        /// Cette propriétéindique que l'on souhaite une valeur retournée en Utc.
        /// NB :
        /// - si vrai sauvegarde en UTC.
        /// - si faux sauvegarde en date locale (ne tient pas compte des menus mis à l'heure)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SauvegarderEnUtc { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ValeurInitialeEnUtc { get; set; }

        /// <summary>
        /// Sets the current date control value.
        /// </summary>
        [WorkflowControlPropertyWriteAccess(true)]
        [JsonIgnore]
        [XmlIgnore]
        public DateTime? CurrentDate
        {
            // Workflow writes are clamped the same way as in FillData: maximum first, then
            // minimum. A null value passes through unchanged and clears the field.
            set
            {
                if (value != null)
                {
                    if (value > this.MaximumDate)
                    {
                        value = this.MaximumDate;
                    }
                    if (value < this.MinimumDate)
                    {
                        value = this.MinimumDate;
                    }
                }

                // lastDate is updated before display so the next refresh does not treat this value
                // as a change.
                this.lastDate = value;

                this.SetDate(value);
            }
        }

        /// <summary>
        /// These are sealed so every subclass keeps the fixed margins.
        /// </summary>
        protected sealed override int DefaultMarginRight => ControlMarginRight;
        protected sealed override int DefaultMarginBottom => ControlMarginBottom;
        protected sealed override int DefaultMarginLeft => ControlMarginLeft;
        
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory { get; set; }

        /// <summary>
        /// Mandatory is serialized only when it holds something other than blank.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Null, empty or whitespace values are not serialized.
            return !Mandatory.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// A null Mandatory makes the control mandatory. Otherwise the string is parsed by
        /// FlowBoolean.FromString with true as its last argument, after tag replacement only when
        /// an Engine is attached; without one, the raw string is parsed.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool ComputedMandatory =>
            this.Mandatory == null ||
            FlowBoolean.FromString(this.Engine == null ?
                this.Mandatory : WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(),
                    this.Mandatory, this.DataSource), true);
    }
}
