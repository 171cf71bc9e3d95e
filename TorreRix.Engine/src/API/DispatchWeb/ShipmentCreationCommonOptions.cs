#nullable enable


namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Shipment creation misc options
    /// </summary>
	public class ShipmentCreationCommonOptions
	{
        /// <summary>
        /// Allow the entry of a receipt number when the shipment is first saved
        /// </summary>
		public bool ReceiptEntryAllowed { get; set; }
        /// <summary>
        /// Receipt number label name
        /// </summary>
        public string? ReceiptLabel { get; set; }
        /// <summary>
        /// Automatically scroll to next step when a step is valided
        /// </summary>
        public bool AutoScrollToNextStep { get; set; }

        /// <summary>
        /// Enable mail when the shipment is affected to a driver/confirmed/rejected by the driver
        /// </summary>
        public bool MailOnExploitationStateChangeEnabled { get; set; }

        /// <summary>
        /// Mission must be paid when it is saved
        /// </summary>
        public bool MissionMustBePayOnSaving { get; set; }
        /// <summary>
        /// The shipment software demand to user if he want to save without pay his customer
        /// </summary>
        public bool UserShouldAskApproval { get; set; }

        /// <summary>
        /// Only quote allowed for this customer user
        /// </summary>
        public bool UserCanOnlyCreateQuote { get; set; }

        /// <summary>
        /// User can create quote
        /// </summary>
        public bool UserCanCreateQuote { get; set; }

        /// <summary>
        /// Allow to add attachment file to mission
        /// </summary>
        public bool AllowToAddAttachmentFileToMission { get; set; }

        /// <summary>
        /// User can create mission
        /// </summary>
        public bool UserCanCreateMission { get; set; }

        /// <summary>
        /// Display "Go to the day of returning" option
        /// </summary>
        public bool AllowToPostponeReturnFromDate { get; set; }

        /// <summary>
        /// Customer have to fulfill reference with forced rules
        /// </summary>
        public bool DisplayForcedReferences { get; set; }

        /// <summary>
        /// Allow to add attachment file to services
        /// </summary>
        public bool AllowToAddAttachmentFileToServices { get; set; }
    }
}
