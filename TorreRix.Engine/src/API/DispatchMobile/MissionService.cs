/*
 * Plain data carriers for dispatch-mobile mission data: transport choices, sizes, SMS settings and
 * templates, and social value declarations with their types. Each class holds only auto-properties
 * with no logic, so nothing is validated or defaulted here, and lists and photo bytes stay null
 * until assigned.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
	using System.Collections.Generic;

	public class ScheduledTransport
    {
        #region Properties (2) 

        public string Code { get; set; }

        public string Label { get; set; }

        #endregion Properties 
    }

	public class Size
    {
        #region Properties (3) 

        public string Unit { get; set; }

        public double Quantity { get; set; }

        public bool IsTotalValue { get; set; }

        #endregion Properties 
    }

	public class SmsCommunicationConfiguration
    {
        #region Properties (7) 

        /// <summary>
        /// Each audience (customer, pickup waypoint, delivery waypoint) has its recipients held as
        /// one string, next to a matching language code property below.
        /// </summary>
        public string CustomerRecipients { get; set; }

        public string PickupWaypointRecipients { get; set; }

        public string DeliveryWaypointRecipients { get; set; }

        public List<CommunicationDocumentConfiguration> SmsDocumentsConfigurations { get; set; }

        public string CustomerLanguageCode { get; set; }

        public string DeliveryWaypointLanguageCode { get; set; }

        public string PickupWaypointLanguageCode { get; set; }

        #endregion Properties 
    }

	public class SmsTemplate
    {
        #region Properties (5) 

        public int Id { get; set; }

        public string Code { get; set; }

		/// <summary>
		/// Both localized lists hold string key/value pairs rather than a dictionary, so nothing
		/// here stops duplicate keys.
		/// </summary>
		public List<TorreRix.Engine.Core.API.KeyValuePairOfstringstring> LocalizedLabel { get; set; }

		public List<TorreRix.Engine.Core.API.KeyValuePairOfstringstring> LocalizedMessage { get; set; }

        public int TemplateType { get; set; }

        #endregion Properties 
    }

	public class SocialValueDeclaration
    {
        #region Properties (8) 

        public int DeclarationId { get; set; }

        public string Code { get; set; }

        public string Value { get; set; }

        public byte[] Photo { get; set; }

        /// <summary>
        /// Latitude and Longitude are nullable, so a declaration can be stored without a position;
        /// each is set on its own and nothing here requires both or neither.
        /// </summary>
        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public string PhotoFileName { get; set; }

        public string Label { get; set; }

        #endregion Properties 
    }

    public class SocialValueDeclarationType
    {
        #region Properties (4) 

        public int DeclarationId { get; set; }

        public bool MandatoryPhoto { get; set; }

        public string Code { get; set; }

        public string Label { get; set; }
        #endregion Properties 
    }
}
