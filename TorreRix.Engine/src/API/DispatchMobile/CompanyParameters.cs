/*
 * Gathers company-wide settings as settable properties: display and tracking flags, several URL
 * and token strings, substate codes for arrival on pickup and delivery sites, and nested objects
 * for geolocation, driver approach computation and survey code lists.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class CompanyParameters
    {
        public bool ShowMissionNumber { get; set; }
        /// <summary>
        /// Autoriser la consultation du suivi de ses courses au delà de J
        /// </summary>
        public bool EnableTrackingOnPreviousDays { get; set; }
        public string TrackIdShortUrl { get; set; }
        public string SatisfactionSurveyUrl { get; set; }
        public string DrarenoMapsToken { get; set; }
        public string DrarenoMapsUrl { get; set; }
        public GeolocationInformations GeolocationInfos { get; set; }
        /// <summary>
        /// Both arrival substate codes are plain strings, and nothing here checks their values.
        /// </summary>
        public string ArrivedOnPickupSiteSubstateCode { get; set; }
        public string ArrivedOnDeliverySiteSubstateCode { get; set; }
        public DriverApproachComputationConfiguration DriverApproachComputationConfiguration { get; set; }
        public bool HasCompanyManyAgencies { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until a caller sets it.
        /// </summary>
        public CritizrSettings CritizrSettings { get; set; }
    }

}
