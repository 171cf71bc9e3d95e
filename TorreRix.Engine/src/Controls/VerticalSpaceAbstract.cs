using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Class base for all controls parsed from a flat file containing the VSD, prefixed by "VerticalSpace". Example : VerticalSpaceMandatory.
    /// </summary>
    public abstract class VerticalSpaceAbstract : FlowControl, IHeightControl
    {
        /// <inheritdoc />
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext) { throw new NotSupportedException(); }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels) { throw new NotSupportedException(); }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext) { return new WorkflowResponse() { Succeeded = true }; }

        #region FixedHeight
        /// <summary>
        /// Hauteur du champ en pixels, saisissable par l'utilisateur.
        ///  Exemple : FixedHeight="50" cette zone de saisie aura une hauteur de 50 pixels.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        /// <summary>
        /// Pixel height of the textbox
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // Unlike the text box width, there is no null check here, so an absent attribute
                // is still handed to tag replacement and conversion.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
            }
        }
        #endregion FixedHeight

        #region HeightPercent
        /// <summary>
        /// Hauteur du champ en pourcentages, saisissable par l'utilisateur.
        /// FixedHeight et HeightPercent sont mutuellement exclusifs.
        /// La valeur de cette propriété doit être comprise entre 1 et 98.
        /// La valeur est filtrée par min/max dans la normalisation.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        /// <summary>
        /// Height of the textbox in a percentage value of the entire width of the field.
        /// FixedHeight and HeightPercent are mutually exclusive.
        /// The value of this property should be between 1 and 98.
        /// The value is filtered by min/max in the normalization.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                // Like the fixed height, this is resolved on every read with no null check first.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
            }
        }
        #endregion HeightPercent

        #region AutoHeight
        /// <summary>
        /// Indique si la hauteur est automatique ; toujours faux.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool AutoHeight
        {
            // A spacer never grows with its content, so writes are ignored and the height comes
            // only from the fixed or percentage value.
            get { return false; }
            set { }
        }
        #endregion

        /// <inheritdoc />
        public override void UpdateCurrentValue(Object currentValue) { Extension.DoNothing(currentValue); }
    }
}
