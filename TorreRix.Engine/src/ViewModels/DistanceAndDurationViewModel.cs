using System;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french ViewModel représentant la distance et la durée du trajet entre deux adresses
    /// \~english ViewModel representing the distance and duration of the trip between 2 addresses
    /// </summary>
    public sealed class DistanceAndDurationViewModel : ViewModelBase
    {
        /// <summary>
        /// \~french Obtient ou définit la distance en mètres du trajet
        /// \~english Gets or sets the distance in meters of the route
        /// </summary>
        public int DistanceInMeters { get; set; }

        /// <summary>
        /// \~french Obtient ou définit la durée en secondes du trajet
        /// \~english Gets or sets the duration in seconds of the route
        /// </summary>
        public int DurationInSeconds { get; set; }

        /// <summary>
        /// \~french Obtient ou définit la date de calcul de la distance / durée du trajet en UTC
        /// \~english Gets or sets the calculation date of the distance/duration of the trip in UTC
        /// </summary>
        public DateTime ComputationDateUtc { get; set; }
    }
}
