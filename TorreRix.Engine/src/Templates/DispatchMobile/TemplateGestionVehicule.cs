#region Imports

using System;
using System.Xml.Serialization;

using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Statics;
using TorreRix.Engine.Core.Statics.Templates;

using Newtonsoft.Json;
using TorreRix.Engine.Core.Interfaces;

#endregion
namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Vehicle take/return step, read from workflow XML; each setting below maps to an XML
    /// attribute of the same name, with an empty namespace.
    /// </summary>
    [XmlType("TemplateGestionVehicule", Namespace = "")]
    public class TemplateGestionVehicule : WorkflowTemplateAbstract
    {
        private const string VehicleApiLabel = TorreRix.Engine.Extensions.Navigation.TemplateDispatchMobile.KeyParEtatOrdrePourAssocierVehiculeDansLesOrdres;
        private const string AssignedOrderFlowData = TorreRix.Engine.Extensions.Navigation.TemplateDispatchMobile.DefaultParEtatOrdrePourAssocierVehiculeDansLesOrdres;

        /// <summary>
        /// The name and context arguments are not used here; the posted data holds only the order
        /// state entry.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string name, WorkflowContext context)
        {
            var resultat = new FlowDictionary<string, string>();

            // Posts the configured order state under VehicleApiLabel; when
            // EtatOrdrePourAssocierVehiculeDansLesOrdres is blank, the assigned-order value is
            // sent instead, so the posted data never lacks this entry.
            resultat.Add(VehicleApiLabel, ParsingTools.FirstNonBlank(new string[] { this.EtatOrdrePourAssocierVehiculeDansLesOrdres, AssignedOrderFlowData }));

            return resultat;
        }

        /// <summary>
        /// Identifiant optionnel pour l'utilisation de Api
        /// </summary>
        [XmlAttribute]
        public string TypeIdentifiantVehicule { get; set; }

        /// <summary>
        /// Action qui peut être exécuté après la prise d'un véhicule.
        /// </summary>
        [XmlAttribute]
        public string ActionApresPriseVehicule { get; set; }

        /// <summary>
        /// Action qui peut être exécuté après la restitution d'un véhicule.
        /// </summary>
        [XmlAttribute]
        public string ActionApresRestitutionVehicule { get; set; }

        /// <summary>
        /// Indique s'il est permis de changer le véhicule assigner à la mission
        /// </summary>
        [XmlAttribute]
        public bool ActiverBoutonVehiculeInchange { get; set; }
        /// <summary>
        /// Indique si l'on sélectionne le véhicule dans les ordres
        /// </summary>
        [XmlAttribute]
        public bool AssocierVehiculeDansLesOrdres { get; set; }

        /// <summary>
        /// Permet de choisir le type d'état des ordres;  Assigne/Ou non assigné.  Par défaut assigné.
        /// </summary>
        [XmlAttribute]
        public string EtatOrdrePourAssocierVehiculeDansLesOrdres { get; set; }

        /// <summary>
        /// Permets de vérifier si le véhicule scanné est valide pour le chauffeur.
        /// </summary>
        [XmlAttribute]
        public bool VerifierVehiculeValide { get; set; }

        /// <summary>
        /// Indique si l'erreur est ignorée lorsque le véhicule n'est pas géolocalisé
        /// </summary>
        [XmlAttribute]
        public bool IgnorerErreurSiVehiculeNonGeolocalise { get; set; }

        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // An empty or whitespace identifier type is allowed and skips the check, since the
            // setting is optional.
            if(!this.TypeIdentifiantVehicule.IsNullOrWhiteSpace())
            {
				// Any value that is not a VehicleIdentifierTypeEnum name stops the step before it
				// runs; the parsed value itself is not kept.
				if(!ParsingTools.TryParseEnum(this.TypeIdentifiantVehicule, out VehicleIdentifierTypeEnum typeIdentifiant))
				{
					// The error message quotes the raw configured text, formatted with the
					// invariant culture so it reads the same on every server.
					return new WorkflowResponse
					{
						Succeeded = false,
						UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture,
						Resources.WorkflowTemplates.TypeIdentifiantVehiculeInconnue, this.TypeIdentifiantVehicule)
					};
				}
            }
			// Base checks run only after the identifier type has been accepted.
			return base.GetSetupError(context);
        }
    }
}
