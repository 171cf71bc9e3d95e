using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Class base for all controls parsed from a flat file containing the VSD, prefixed by "TextBox". Example : TextBoxDistance.
    /// </summary>
    public abstract class TextBoxBaseAbstract : FlowControl, IInlineControl, IUserInputControl, IOptionalValueControl, IPlaceHolderControl, IWidthControl
    {
        #region DisplayName
        /// <summary>
        /// Libellé du champ
        /// </summary>
        [XmlAttribute]
        public string DisplayName { get; set; }

        /// <summary>
        /// Text boxes take their value from user input, so filling from a list of view models is
        /// refused for every derived control.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Mandatory
        /// <summary>
        /// If true the data was mandatory
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory { get; set; }

        /// <summary>
        /// Indique que l'attribut sera sérialisé (ou pas).
        /// </summary>
        /// <returns>Faux si pas de valeur déclarée dans le fichier VSD.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Any declared value is written back, so only a field
            // left unset stays out of the saved definition.
            return !string.IsNullOrWhiteSpace(Mandatory);
        }

        /// <summary>
        /// The output value after computing the expression and formatting it. Then use this value for validating the text selected.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public virtual bool ComputedMandatory
        {
            get
            {
                // An absent attribute means mandatory: a text box is required unless the
                // definition says otherwise.
                if (Mandatory == null)
                    return true;

                // Evaluate the argument : 
                string isMandatoryAssEval = (Engine != null ? WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Mandatory, DataSource) : Mandatory);

                // Parse the new result : 
                return FlowBoolean.FromString(isMandatoryAssEval, true);
            }
        }
        #endregion Mandatory

        #region description
        /// <summary>
        /// Description courte destinée à l'utilisateur.
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }
        #endregion

        #region FixedWidth
        /// <summary>
        /// Largeur du champ en en pixels, saisissable par l'utilisateur.
        /// Si le champ n'est pas déclaré explicitement, il occupera la largeur naturelle de son contenu.
        /// Si la largeur de l'intitulé plus la largeur du champ ne tient pas dans la largeur du panel, le champ passera à la ligne en-dessous.
        ///  Exemple : FixedWidth="50" cette zone de saisie aura une largeur de 50 pixels peu importe la longueur de la saisie de l'utilisateur.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedWidth { get; set; }

        /// <summary>
        /// Pixel width of the textbox
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidth
        {
            get
            {
                if (FixedWidth == null)
                    return null;

                // The attribute may hold tags, so it is resolved against the data source on every
                // read before the numeric conversion; the result is not cached.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedWidth, DataSource);
            }
        }
        #endregion

        #region WidthPercent
        /// <summary>
        /// Largeur du champ en pourcentages, saisissable par l'utilisateur.
        /// FixedWidth et WidthPercent sont mutuellement exclusifs.
        /// La valeur de cette propriété doit être comprise entre 1 et 98.
        /// La valeur est filtrée par min/max dans la normalisation.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WidthPercent { get; set; }

        /// <summary>
        /// Width of the textbox in a percentage value of the entire width of the field.
        /// FixedWidth and WidthPercent are mutually exclusive.
        /// The value of this property should be between 1 and 98.
        /// The value is filtered by min/max in the normalization.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidthPercent
        {
            get
            {
                if (WidthPercent == null)
                    return null;

                // Resolved on each read like the fixed width; the 1 to 98 range is not enforced
                // here.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), WidthPercent, DataSource);
            }
        }
        #endregion WidthPercent

        /// <summary>
        /// These margins are in pixels; top, right, bottom and left are 1, 3, 1 and 3. Only the top
        /// margin can still be overridden by derived classes.
        /// </summary>
        private const int ControlMarginTop = 1;
        private const int ControlMarginRight = 3;
        private const int ControlMarginBottom = 1;
        private const int ControlMarginLeft = 3;

        /// <summary>
        /// Marge haute
        /// </summary>
        protected override int DefaultMarginTop { get { return ControlMarginTop; } }

        /// <summary>
        /// Marge droite
        /// </summary>
        protected sealed override int DefaultMarginRight { get { return ControlMarginRight; } }

        /// <summary>
        /// Marge basse
        /// </summary>
        protected sealed override int DefaultMarginBottom { get { return ControlMarginBottom; } }

        /// <summary>
        /// Marge gauche
        /// </summary>
        protected sealed override int DefaultMarginLeft { get { return ControlMarginLeft; } }
    }
}
