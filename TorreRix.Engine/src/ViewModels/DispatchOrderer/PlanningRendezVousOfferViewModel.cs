using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOffers;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe PlanningRendezVousOfferViewModel.
    /// </summary>
    public sealed partial class PlanningRendezVousOfferViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousOfferViewModel>
    {
        public PlanningRendezVousOfferViewModel()
        {
        }

        /// <summary>
        /// This calls the parameterless constructor declared in the other part of this partial
        /// class before copying the fields.
        /// </summary>
        public PlanningRendezVousOfferViewModel(PlanningOfferV1Dto offer, WorkflowContext workflowContext) : this()
        {
            // The context is not used for an offer. This call only touches the parameter.
            workflowContext.DoNothing();
            Id = offer.Id;
            // The dates are copied as they are. The property names say UTC, and IsActive compares
            // them with DateTime.UtcNow, so the DTO must supply UTC values.
            StartUtcDateTime = offer.StartUtcDateTime;
            EndUtcDateTime = offer.EndUtcDateTime;
            IsAvailable = offer.IsAvailable;
        }

        /// <summary>
        /// Obtient l'identifiant de l'offre de rendez-vous.
        /// </summary>
        /// <value>
        /// L'identifiant de l'offre.
        /// </value>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient la date et l'heure de début de disponibilité.
        /// </summary>
        /// <value>
        /// La date et l'heure de début de disponibilité.
        /// </value>
        public DateTime? StartUtcDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient la date et l'heure de fin de disponibilité.
        /// </summary>
        /// <value>
        /// La date et l'heure de fin de disponibilité.
        /// </value>
        public DateTime? EndUtcDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si l'offre est disponible.
        /// </summary>
        /// <value>
        /// <c>true</c> si l'offre est disponible; sinon, <c>false</c>.
        /// </value>
        public bool IsAvailable
        {
            // IsAvailable is separate from IsActive: an offer can be available and still fall
            // outside its time window.
            get;
            set;
        }

        /// <summary>
        /// Obtient la valeur qui indique si l'offre de rendez-vous est active.
        /// </summary>
        /// <value>
        /// <c>true</c> si l'offre de rendez-vous est active; sinon, <c>false</c>.
        /// </value>
        [JsonIgnore, XmlIgnore]
        internal bool IsActive
        {
            // Computed on every read from the current clock, so the result can change between two
            // reads. It is excluded from JSON and XML serialization so that this changing value is
            // never persisted or sent.
            get
            {
                DateTime now = DateTime.UtcNow;

                // A null bound means no limit on that side. If both are null the offer is always
                // active.
                if (StartUtcDateTime != null && now < StartUtcDateTime.Value)
                {
                    return false;
                }

                // Both bounds are inclusive. For example, with an end of 10:00, the offer is still
                // active at exactly 10:00:00 and inactive just after.
                if (EndUtcDateTime != null && now > EndUtcDateTime.Value)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Convertit le modèle d'une offre de rendez-vous en modèle de vue.
        /// </summary>
        /// <param name="toConvert">L'offre à convertir</param>
        /// <param name="workflowContext">Contexte de workflow courant</param>
        /// <returns>
        /// Le modèle de vue de l'offre de rendez-vous converti.
        /// </returns>
        public PlanningRendezVousOfferViewModel ConvertToViewModel(
            object toConvert,
            WorkflowContext workflowContext) =>
            new PlanningRendezVousOfferViewModel((PlanningOfferV1Dto)toConvert, workflowContext);
    }
}
