/*
 * Abstract list-box control that writes the id of its selected declaration into the
 * IdDeclarationTDS business object. A Click event goes to DoClick, which builds a fill context and
 * hands ActionClick to FillAndExecuteFromUserInterface. FillData takes the item from the
 * subclass's GetSelectedItem, applies the mandatory rule, and then runs a Set action against
 * DataSource. Mandatory, FixedHeight and HeightPercent are stored as strings and evaluated again
 * on each read, by replacing tags against DataSource.
 */
using Drareno.Component.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Ce control affiche la liste des déclarations de temps de service.
    /// </summary>
    public abstract partial class WorkingTimeDeclarationListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl
    {
        [JsonIgnore]
        [XmlIgnore]
        public IList ViewModels { get; private set; }

        [JsonIgnore]
        [XmlIgnore]
        public ElementMetierEnum BusinessObject
        {
            // Fixed value: the business object that FillData reads for its error message and
            // writes through Set.
            get { return ElementMetierEnum.IdDeclarationTDS; }
        }

        [XmlAttribute]
        public string ActionClick { get; set; }

        /// <summary>
        /// Subclasses return the entry the user has selected, or null when there is none; FillData
        /// treats null as no value.
        /// </summary>
        protected abstract ViewModel GetSelectedItem();

        /// <summary>
        /// Only Click is handled here; every other event type falls through to the base class.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                // Spécific
                case ControlEventTypeEnum.Click:
                    return DoClick();
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        protected WorkflowStateChangeResult DoClick()
        {
            var workflowContext = new FillDataContext(CreateWorkflowContext());

            // Sender identifies this control to the context that FillAndExecuteFromUserInterface
            // receives along with ActionClick.
            workflowContext.Sender = this;
            FillAndExecuteFromUserInterface(true, this.ActionClick, workflowContext);

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// Only the first element of viewModels is used, and any further items are ignored. An
        /// empty or null list, a null first item or a non-ViewModel first item all count as no
        /// selection.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            var v = viewModels.IsListNullOrEmpty()
                ? null
                : viewModels[0] as ViewModel;

            if (ComputedMandatory)
            {
                // A missing selection fails only when the control is mandatory and input
                // validation is not disabled. When validation is disabled, execution continues to
                // Set with a null value.
                if (v == null && !workflowContext.DisableInputValidity)
                {
                    // The translated text fetched by key is used as a format string, and the
                    // translated name of the business object fills its single placeholder.
                    return Actions.ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037976886), workflowContext), EmbeddedLocalization.GetBusinessObjectTranslation(ElementMetierEnum.IdDeclarationTDS, workflowContext)));
                }
            }

            return new Actions.Set()
            {
                BusinessObject = ElementMetierEnum.IdDeclarationTDS,
                Value = v?.Declaration.DeclarationId.GetValueOrDefault().ToString(CultureInfo.InvariantCulture),
                ReplaceTags = false,
                DataSource = this.DataSource
            }.Do(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // A hidden control reports success without writing anything to the business object.
            if (!this.ControlVisible)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // The selection is wrapped in a one-element list so the list overload applies the same
            // rules; a null selection becomes a null first element.
            return this.FillData(workflowContext, new List<ViewModel>() { this.GetSelectedItem() });
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar { get; set; }

        [XmlAttribute]
        public string DateHeureDebutDeclarationTempsDeServiceUtc { get; set; }

        [XmlAttribute]
        public string DateHeureFinDeclarationTempsDeServiceUtc { get; set; }

        /*
         * Mandatory et ComputedMandatory - DEBUT
         */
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


        /// <summary>
        /// Recherche s'il y a un résultat dans l'expression.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedMandatory
        {
            // When an Engine is attached, tags in Mandatory are replaced against DataSource before
            // the text is parsed; otherwise the raw string is parsed. This is recomputed on every
            // read.
            get { return ((bool)FlowBoolean.FromString(this.Engine != null ? WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), Mandatory, this.DataSource) : this.Mandatory, true)); }
        }
        /*
         * Mandatory et ComputedMandatory - FIN
         */

        /*
         * FixedHeight et ComputedFixedHeight - DEBUT
         */
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            // The tag-replaced FixedHeight text goes through FlowNumeric and is then converted to
            // a nullable int. HeightPercent below follows the same steps.
            get { return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.FixedHeight, this.DataSource); }
        }
        /*
         * FixedHeight et ComputedFixedHeight - FIN
         */

        /*
         * HeightPercent et ComputedHeightPercent - DEBUT
         */
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            get { return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.HeightPercent, this.DataSource); }
        }
        /*
         * HeightPercent et ComputedHeightPercent - FIN
         */

        [JsonIgnore]
        [XmlIgnore]
        public bool AutoHeight { get; set; }
    }
}
