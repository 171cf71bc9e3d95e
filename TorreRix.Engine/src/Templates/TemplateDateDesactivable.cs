/*
 * Holds the settings of a date field that a checkbox can turn on and off, filled from XML
 * attributes by XmlSerializer. The constructor sets the initial state to the string form of false.
 * Several settings are strings, including the initial state, dates, bounds and actions. On/off
 * flags such as hiding the time, clearing on deactivation and UTC handling are plain bools. No
 * GetDynamicProperties override is declared, so only GetSetupError adds behaviour: it rejects a
 * NonDefini ElementMetier before deferring to the base check.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Data;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates
{
    [XmlType("TemplateDateDesactivable", Namespace = "")]
    public class TemplateDateDesactivable : WorkflowTemplateAbstract
    {
        private ElementMetierEnum elementMetier;
        /// <summary>
        /// InitialementActif is a string, not a bool, so the XML may hold text other than a literal
        /// true or false.
        /// </summary>
        private string initialementActif;
        private string libelle;
        /// <summary>
        /// The initial date and both bounds are strings, and no parsing or ordering check between
        /// them is done here.
        /// </summary>
        private string dateInitiale;
        private string valeurMinimum;
        private string valeurMaximum;
        private bool cacherHeure;
        /// <summary>
        /// Like the other bool settings, this stays false unless the XML sets it.
        /// </summary>
        private bool viderElementMetierSurDesactivation;
        /// <summary>
        /// The toggle state and the three actions are free strings with no default, so they stay
        /// null when the XML omits them.
        /// </summary>
        private string toggleActif;
        private string actionCaseCochee;
        private string actionCaseDecochee;
        private string actionValeurAffectee;
        /// <summary>
        /// These two flags are separate, so saving in UTC and reading the initial value as UTC can
        /// be set independently.
        /// </summary>
        private bool sauvegarderEnUtc;
        private bool valeurInitialeEnUtc;

        /// <summary>
        /// XmlSerializer runs this constructor before applying attributes, so the default below
        /// survives only when InitialementActif is absent from the XML.
        /// </summary>
        public TemplateDateDesactivable() : base()
        {
            // A false FlowBoolean is converted to its string form, so the stored default matches
            // what a string attribute would hold.
            this.InitialementActif = (string)((FlowBoolean)false);
        }

        [XmlAttribute]
        public ElementMetierEnum ElementMetier
        {
            get { return this.elementMetier; }
            set { this.elementMetier = value; }
        }

        [XmlAttribute]
        public string InitialementActif
        {
            get { return this.initialementActif; }
            set { this.initialementActif = value; }
        }

        [XmlAttribute]
        public string Libelle
        {
            get { return this.libelle; }
            set { this.libelle = value; }
        }

        [XmlAttribute]
        public string DateInitiale
        {
            get { return this.dateInitiale; }
            set { this.dateInitiale = value; }
        }

        [XmlAttribute]
        public string ValeurMinimum
        {
            get { return this.valeurMinimum; }
            set { this.valeurMinimum = value; }
        }

        [XmlAttribute]
        public string ValeurMaximum
        {
            get { return this.valeurMaximum; }
            set { this.valeurMaximum = value; }
        }

        [XmlAttribute]
        public bool CacherHeure
        {
            get { return this.cacherHeure; }
            set { this.cacherHeure = value; }
        }

        [XmlAttribute]
        public bool ViderElementMetierSurDesactivation
        {
            get { return this.viderElementMetierSurDesactivation; }
            set { this.viderElementMetierSurDesactivation = value; }
        }

        [XmlAttribute]
        public string ToggleActif
        {
            get { return this.toggleActif; }
            set { this.toggleActif = value; }
        }

        [XmlAttribute]
        public string ActionCaseCochee
        {
            get { return this.actionCaseCochee; }
            set { this.actionCaseCochee = value; }
        }

        [XmlAttribute]
        public string ActionCaseDecochee
        {
            get { return this.actionCaseDecochee; }
            set { this.actionCaseDecochee = value; }
        }

        [XmlAttribute]
        public string ActionValeurAffectee
        {
            get { return this.actionValeurAffectee; }
            set { this.actionValeurAffectee = value; }
        }

        [XmlAttribute]
        public bool SauvegarderEnUtc
        {
            get { return this.sauvegarderEnUtc; }
            set { this.sauvegarderEnUtc = value; }
        }

        [XmlAttribute]
        public bool ValeurInitialeEnUtc
        {
            get { return this.valeurInitialeEnUtc; }
            set { this.valeurInitialeEnUtc = value; }
        }

        internal override IWorkflowResponse GetSetupError(WorkflowContext ctx)
        {
            // This is the only validation added here; libelle, dates and bounds are not checked.
            if (ElementMetier == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse()
                {
                    Succeeded = (FlowBoolean)false,
                    UserFriendlyErrorMessage = "L'élément métier à mettre à jour doit être renseigné."
                };
            }
            // With ElementMetier set, the result comes from the base class check.
            return base.GetSetupError(ctx);
        }
    }
}
