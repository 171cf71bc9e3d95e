using System;
using System.Globalization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Vue d'une mission qui sera envoyé à la pop-up des nouvelles missions
    /// </summary>
    [Serializable]
    public sealed class MissionAlertingPopupViewModel : ViewModelBase
    {
        /// <summary>
        /// Date de l'enlèvement de la mission formatée
        /// </summary>
        public string DateHeureEnlevementFormatee { get; set; }

        /// <summary>
        /// Libellé de la mission à afficher dans la pop-up
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Identifiant de la popup 
        /// </summary>
        public int PopupId { get; set; }

        /// <summary>
        /// Indique l'identifiant de l'objet métier associé.
        /// </summary>
        public int IdOt { get; set; }

        internal MissionAlertingPopupViewModel(Mission m, WorkflowContext workflowContext)
        {
            if (m == null) throw new ArgumentNullException("m");
            Mission = m;
            PopupId = m.InternalMissionID;

            // Missing points are replaced on the caller's mission itself, not only in this view,
            // so the label and the local pickup time below always have a point to read.
            if (m.PickedUpPoint == null) m.PickedUpPoint = new Point();
            if (m.DeliveryPoint == null) m.DeliveryPoint = new Point();

            // With an empty point the text is just ", ", because Trim only removes spaces and
            // keeps the comma.
            string pointAEnlever = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2}", Mission.PickedUpPoint.StreetNumber, Mission.PickedUpPoint.Street, Mission.PickedUpPoint.City).Trim(' ');
            string pointALivrer = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2}", Mission.DeliveryPoint.StreetNumber, Mission.DeliveryPoint.Street, Mission.DeliveryPoint.City).Trim(' ');

            // The route reads "pickup - delivery" only when the two texts differ; for example "3
            // Rue A, Lyon - 8 Rue B, Paris", while identical texts show one address.
            Label = pointAEnlever != pointALivrer ? string.Format(CultureInfo.InvariantCulture, "{0} - {1}", pointAEnlever, pointALivrer) : pointALivrer;
                       
            // Enregistrement de l'ID Objet metier
            IdOt = m.InternalMissionID;

            // Date de de l'enlèvement
            DateHeureEnlevementFormatee = AddressConverter.GetLocalTime(m.PickedUpPoint, workflowContext).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
        }

        /// <summary>
        /// La mission demandée
        /// </summary>
        internal Mission Mission { get; private set; }
    }
}
