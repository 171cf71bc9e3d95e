/*
 * A barcode-entry control that has no text-box behaviour of its own: it wraps the TextBoxAbstract
 * given to its constructor and forwards focus, activation, events, detach, loading, data filling
 * and refresh to it. In Attach, its XmlAttribute-marked settings are copied onto the wrapped box
 * by reflection. Fixed barcode bindings and context flags are then set, and the box's own attach
 * runs. Settings changed on this wrapper reach the box only when Attach runs again.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    public abstract class BarcodeTextBoxAbstract
        : TextBoxBaseAbstract, IXmlAttributedSettings
    {
        /// <summary>
        /// The wrapped box that every forwarding member uses. It is left out of JSON and XML
        /// output, so only the wrapper's own settings are serialized.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal readonly TextBoxAbstract control;

        protected BarcodeTextBoxAbstract(TextBoxAbstract ct)
        {
            if (ct == null)
            {
                throw new ArgumentNullException("ct");
            }

            control = ct;
            SelectAllTextOnFocus = true;
            // Mandatory is held as a string, so false is converted through FlowBoolean to its
            // string form. ComputedMandatory parses it back later.
            Mandatory = (string)(FlowBoolean)false;
            AllowScanUsingPhoto = true;
            TextFormat = FormatageTexteEnum.Normal;
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            // Detaching goes through InternalDettach instead, which forwards to the wrapped box.
            throw new NotSupportedException();
        }

        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            control.SetActiveState(isEnabled, workflowContext);
        }

        protected internal override void SetFocus(WorkflowContext workflowContext)
        {
            control.SetFocus(workflowContext);
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            // FocusLost passes the parameter as a string, so a non-string parameter reaches
            // DoFocusLost as null. Events other than these two go to the base handling.
            if (controlEventType == ControlEventTypeEnum.FocusLost)
            {
                return control.DoFocusLost(parameter as string);
            }

            if (controlEventType == ControlEventTypeEnum.EnterKeyPressed)
            {
                return control.DoEnterKey();
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        [XmlIgnore]
        [JsonIgnore]
        public override object RootControl
        {
            get { return control.RootControl;}
        }

        internal override void InternalDettach(WorkflowContext workflowContext, bool forceRemove)
        {
            control.InternalDettach(workflowContext, forceRemove);
        }

        public override IWorkflowResponse Attach(FlowControl.AttachParameters workflowContext)
        {
            Type b = typeof(BarcodeTextBoxAbstract);
            Type t = typeof(TextBoxAbstract);

            // GetProperties also returns inherited public properties, so base-class settings
            // marked XmlAttribute are copied along with this class's own. Each one is looked up by
            // the same name on TextBoxAbstract. BusinessObjectValue is XmlIgnore, so it is not
            // copied.
            foreach (var rp in b.GetProperties())
            {
                if (Attribute.IsDefined(rp,typeof(XmlAttributeAttribute)))
                {
                    var pi = t.GetProperty(rp.Name);
                    pi.SetValue(control, rp.GetValue(this, null), null);
                }
            }

            // A box that already has an id keeps it; only a blank one takes the wrapper's id.
            if (control.Id.IsNullOrWhiteSpace())
            {
                control.Id = Id;
            }



            // These assignments come after the copy loop, so they replace whatever was copied. The
            // box always binds to the barcode attribute, and AllowScanUsingPhoto keeps this
            // control's own setting.
            ElementMetierEnum elmDefault = ElementMetierEnum.AttributCodeABarres;
            control.BusinessObjectValue = elmDefault.ToString();
            control.InitialTextInitializationType = TypeInitialisationEnum.ObjetMetier;
            control.IgnoreEmptyValue = true;
            control.AllowScanUsingPhoto = AllowScanUsingPhoto;

            // "validate" is used only when the copy loop left no handler name on the box.
            if (control.OnValidateKeyPressed.IsNullOrWhiteSpace())
            {
                control.OnValidateKeyPressed = "validate";
            }

            // With no description, the box names itself from the barcode business attribute.
            // Otherwise the copied description is used as free text.
            if (Description.IsNullOrWhiteSpace())
            {
                control.BusinessObjectDescription = ElementMetierEnum.AttributCodeABarres;
                control.DescriptionInitializationType = TypeInitialisationEnum.NomObjetMetier;
            }
            else
            {
                control.DescriptionInitializationType = TypeInitialisationEnum.Libre;
            }

            // The engine and layout context are pushed on every attach, so a wrapper moved into
            // another container passes its new flags to the box.
            control.Engine = Engine;
            control.IsInsideMagicalContainer = IsInsideMagicalContainer;
            control.IsParentContainerInAutoHeight = IsParentContainerInAutoHeight;
            control.IsInTemplate = IsInTemplate;
            control.DataSource = DataSource;
            control.AppendBusinessObjectValues = AppendBusinessObjectValues;
            // Internal flags are reset before InternalAttach, so the box does not keep state from
            // an earlier attach.
            control.ResetInternalFlagsBeforeAttach(workflowContext);
            return control.InternalAttach(workflowContext);
        }

        public override IWorkflowResponse OnLoading()
        {
            return control.OnLoading();
        }

        internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext)
        {
            return control.FillData(workflowContext);
        }


        protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters workflowContext)
        {
            if (control != null)
            {
                return control.InternalUpdateAndRefresh(workflowContext);
            }

            return base.UpdateAndRefresh(workflowContext);
        }

        public override void UpdateCurrentValue(object currentValue)
        {
            control.UpdateCurrentValue(currentValue);
        }

        [XmlIgnore]
        [JsonIgnore]
        public override bool ComputedMandatory
        {
            get
            {
                // Without an engine, the raw Mandatory string is parsed. With one, tags are
                // replaced first using this control's data source. A value that does not parse
                // falls back to false, so the constructor's default yields false.
                var mandatoryValue = this.Engine == null
                        ? Mandatory
                        : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Mandatory, DataSource);

                return (bool)FlowBoolean.FromString(mandatoryValue, (FlowBoolean)false);
            }
        }

        [XmlAttribute]
        public string OnValidateKeyPressed { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ContinuousScan { get; set; }

        [XmlAttribute]
        public string ScanLabel { get; set; }

        [DefaultValue(FormatageTexteEnum.Normal)]
        [XmlAttribute]
        public FormatageTexteEnum TextFormat { get; set; }

        [DefaultValue(true)]
        [XmlAttribute]
        public bool SelectAllTextOnFocus { get; set; }

        [DefaultValue(0)]
        [XmlAttribute]
        public int MaxLength { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool AllowScanUsingPhoto { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string BusinessObjectValue
        {
            // The getter always returns the barcode attribute name, and the setter discards what
            // it is given.
            get { return ElementMetierEnum.AttributCodeABarres.ToString(); }
            set { }
        }

        [XmlAttribute]
        public string OnControlValueValidated { get; set; }

        [XmlAttribute]
        public string OnControlValueFormatError { get; set; }

        /// <summary>
        /// Copied to the box twice: once by the reflection loop, since it is an XmlAttribute, and
        /// again by the explicit assignment in Attach.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues { get; set; }
    }
}
