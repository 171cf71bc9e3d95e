using TorreRix.Engine.Attributes.Editing.Filters;
using TorreRix.Engine.Core;
using TorreRix.Engine.Templates;
using TorreRix.Engine.Templates.PlanTravail;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    /// <summary>
    /// Settings for the schedule module; it only carries attribute values and adds no workflow
    /// behaviour of its own.
    /// </summary>
    [XmlType("TemplateModuleHoraire", Namespace = "")]
    public class TemplateModuleHoraire : WorkflowTemplateAbstract
    {
        #region Private Fields

        /// <summary>
        /// Action à exécuter après la recherche horaire initiale
        /// </summary>
        private string actionApresRechercheHoraireInitiale;

        /// <summary>
        /// Indique si on affiche la colonne adresse additionnelle pour les plannings
        /// </summary>
        private bool afficherColonneAdresseAdditionnelle;

        /// <summary>
        /// Source de la colonne adresse additionnelle pour les plannings
        /// </summary>
        private string bindingColonneAdresseAdditionnelle;

        /// <summary>
        /// Libellé de la colonne adresse additionnelle pour les plannings
        /// </summary>
        private string libelleColonneAdresseAdditionnelle;

        #endregion Private Fields

        #region Public Attributes

        /// <summary>
        /// Obtient ou définit l'action à exécuter après la recherche horaire initiale
        /// </summary>
        [XmlAttribute]
        public string ActionApresRechercheHoraireInitiale
        {
            get { return this.actionApresRechercheHoraireInitiale; }
            set { this.actionApresRechercheHoraireInitiale = value; }
        }

        /// <summary>
        /// Obtient ou défini si on affiche la colonne d'adresse additionnelle
        /// pour les plannings
        /// </summary>
        [XmlAttribute]
        public bool AfficherColonneAdresseAdditionnelle
        {
            get { return this.afficherColonneAdresseAdditionnelle; }
            set { this.afficherColonneAdresseAdditionnelle = value; }
        }

        /// <summary>
        /// Source of the additional address column; only meaningful when
        /// AfficherColonneAdresseAdditionnelle is true, but no check ties them together here.
        /// </summary>
        [XmlAttribute]
        public string BindingColonneAdresseAdditionnelle
        {
            get { return this.bindingColonneAdresseAdditionnelle; }
            set { this.bindingColonneAdresseAdditionnelle = value; }
        }

        /// <summary>
        /// Header text of the additional address column, stored as given with no fallback.
        /// </summary>
        [XmlAttribute]
        public string LibelleColonneAdresseAdditionnelle
        {
            get { return this.libelleColonneAdresseAdditionnelle; }
            set { this.libelleColonneAdresseAdditionnelle = value; }
        }

        #endregion Public Attributes
    }
}
