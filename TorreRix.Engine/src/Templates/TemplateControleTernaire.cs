/*
 * Holds the settings of a three-state control with true, false and null labels, filled from XML
 * attributes by XmlSerializer. GetDynamicProperties turns the three labels into keyed values, each
 * label backed by a fixed fallback literal. GetSetupError rejects a setup that leaves
 * ElementMetier at NonDefini and otherwise defers to the base check.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Data;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// The empty namespace keeps the element name unqualified, so the XML must use exactly this
    /// name with no namespace prefix.
    /// </summary>
    [XmlType("TemplateControleTernaire", Namespace = "")]
    public class TemplateControleTernaire : WorkflowTemplateAbstract
    {
        /// <summary>
        /// This is a plain bool, so it stays false unless the XML sets the attribute.
        /// </summary>
        private bool largeurAutomatique;
        private string libelleValeurVraie;
        private string libelleValeurFausse;
        private string libelleValeurNulle;

        private ElementMetierEnum elementMetier;

        /// <summary>
        /// Only the three labels reach this dictionary; LargeurAutomatique and ElementMetier are
        /// not included.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string templateName, WorkflowContext ctx)
        {
            FlowDictionary<string, string> modele = new FlowDictionary<string, string>();
            // The configured label comes first and a fixed literal second, so the literal is the
            // fallback FirstNonBlank can pick when the label is not set.
            modele.Add("LibelleValeurVraieEvalue", ParsingTools.FirstNonBlank(new string[] { LibelleValeurVraie, "LibelleValeurVraieDefaut" }));
            modele.Add("LibelleValeurFausseEvalue", ParsingTools.FirstNonBlank(new string[] { LibelleValeurFausse, "LibelleValeurFausseDefaut" }));
            modele.Add("LibelleValeurNulleEvalue", ParsingTools.FirstNonBlank(new string[] { LibelleValeurNulle, "LibelleValeurNulleDefaut" }));
            return modele;
        }

        [XmlAttribute]
        public bool LargeurAutomatique
        {
            get { return this.largeurAutomatique; }
            set { this.largeurAutomatique = value; }
        }

        [XmlAttribute]
        public string LibelleValeurVraie
        {
            get { return this.libelleValeurVraie; }
            set { this.libelleValeurVraie = value; }
        }

        [XmlAttribute]
        public string LibelleValeurFausse
        {
            get { return this.libelleValeurFausse; }
            set { this.libelleValeurFausse = value; }
        }

        [XmlAttribute]
        public string LibelleValeurNulle
        {
            get { return this.libelleValeurNulle; }
            set { this.libelleValeurNulle = value; }
        }

        [XmlAttribute]
        public ElementMetierEnum ElementMetier
        {
            get { return this.elementMetier; }
            set { this.elementMetier = value; }
        }

        internal override IWorkflowResponse GetSetupError(WorkflowContext ctx)
        {
            // This check runs before the base validation, so a missing ElementMetier is reported
            // with its own message even if the base would also fail.
            if (ElementMetier == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse()
                {
                    Succeeded = (FlowBoolean)false,
                    UserFriendlyErrorMessage = "L'élément métier à mettre à jour doit être renseigné."
                };
            }
            // With ElementMetier set, the result depends entirely on the base class check.
            return base.GetSetupError(ctx);
        }
    }
}
