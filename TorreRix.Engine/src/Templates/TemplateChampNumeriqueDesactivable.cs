using System;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

/// <summary>
/// Modèle de champ numérique désactivable
/// </summary>
namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// The empty namespace and explicit type name fix the XML element name whatever the CLR
    /// namespace.
    /// </summary>
    [XmlType("TemplateChampNumeriqueDesactivable", Namespace = "")]
    public class TemplateChampNumeriqueDesactivable : WorkflowTemplateAbstract
    {
        #region Propriétés sérialisables

        /// <summary>
        /// Action de la case cochée
        /// </summary>
        [XmlAttribute]
        public string ActionCaseCochee { get; set; }

        /// <summary>
        /// Action de la case décochée
        /// </summary>
        [XmlAttribute]
        public string ActionCaseDecochee { get; set; }

        /// <summary>
        /// Action de la touche ENTREE
        /// </summary>
        [XmlAttribute]
        public string ActionToucheEntree { get; set; }

        /// <summary>
        /// Action de la sortie du champ
        /// </summary>
        [XmlAttribute]
        public string ActionSortieCurseur { get; set; }

        /// <summary>
        /// Module de position du champ
        /// </summary>
        [XmlAttribute]
        public string Modulo { get; set; }

        /// <summary>
        /// Libellé du champ
        /// </summary>
        [XmlAttribute]
        public string Libelle { get; set; }

        /// <summary>
        /// Indique si le sélecteur est coché au chargement du Workflow ?
        /// </summary>
        [XmlAttribute]
        public bool ToutSelectionnerAuFocus { get; set; }

        /// <summary>
        /// Nombre de décimal à saisir
        /// </summary>
        [XmlAttribute]
        public int NombreDecimal { get; set; }

        /// <summary>
        /// Incrémentation des valeurs
        /// </summary>
        [XmlAttribute]
        public decimal Incrementation { get; set; }

        /// <summary>
        /// Element métier
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ElementMetier { get; set; }

        /// <summary>
        /// Si le paramètre "InitialementActif" vaut "true", le sélecteur est coché au chargement du Workflow.
        /// </summary>
        [XmlAttribute]
        public string InitialementActif { get; set; }

        /// <summary>
        /// Valeur initiale du champ
        /// </summary>
        [XmlAttribute]
        public string ValeurInitiale { get; set; }

        /// <summary>
        /// Valeur minimum
        /// </summary>
        [XmlAttribute]
        public string Minimum { get; set; }

        /// <summary>
        /// Valeur maximum
        /// </summary>
        [XmlAttribute]
        public string Maximum { get; set; }
        #endregion

        #region Constructeurs

        /// <summary>
        /// These defaults make a new field start unchecked, step by 1, take whole numbers and
        /// select all on focus.
        /// </summary>
        public TemplateChampNumeriqueDesactivable()
        {
            // InitialementActif is a string, so the default goes through FlowBoolean's conversion
            // to get the same text form as a configured "true".
            this.InitialementActif = (string)(FlowBoolean)false;
            // An increment of 1 together with zero decimals allows only whole-number steps.
            this.Incrementation = 1;
            this.NombreDecimal = 0;
            this.ToutSelectionnerAuFocus = true;
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Méthode pour la fabrication de données par l'environnement pour le ContexteExpert.XML
        /// Elle permettra de faire une substitution lors de l'exécution du Workflow
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string guidWF, WorkflowContext context)
        {
            // A blank bound is replaced by its own key name ("Minimum" or "Maximum") rather than a
            // number.
            FlowDictionary<string, string> returnedSubstitutionDictionary = new FlowDictionary<string, string>();
            // The value is passed through as text. Nothing here checks that it is numeric or that
            // it is below Maximum.
            returnedSubstitutionDictionary.Add("Minimum", ParsingTools.FirstNonBlank(new string[] { this.Minimum, "Minimum" }));
            returnedSubstitutionDictionary.Add("Maximum", ParsingTools.FirstNonBlank(new string[] { this.Maximum, "Maximum" }));
            return returnedSubstitutionDictionary;
        }

        /// <summary>
        /// Contrat de sérialisation
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Règles lors de sérialisation partielle : aucune

            // Règles lors de sérialisation complète
            if (this.ElementMetier == ElementMetierEnum.NonDefini)
            {
                // ObjetVide counts as unset. A field with no business element is rejected, so
                // every saved field is bound to one.
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "La propriété 'ElementMétier' ne peut pas être vide." };
            }
            // This is the only rule on full serialization; the remaining properties are left to
            // the base class.
            return base.GetSetupError(context);
        }

        #endregion
    }
}
