/*
 * Byte-backed error types: 0 to 9 generic failures, then channel-specific blocks starting at 50
 * for email, 100 for fax and 150 for SMS.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationErrorTypeEnumV1Dto : byte
    {
		Unknown = 0,
		Unexpected = 1,
		DataLoadingError = 2,
		DataSavingError = 3,
		NoSendingConfiguration = 4,
		NoRecipients = 5,
		NoTemplate = 6,
		TemplateTagsReplacementError = 7,
		InvalidSendingConfiguration = 8,
		InvalidRecipients = 9,
		// Email
		EmailSmtpClientSendError = 50,
		EmailTemplateGenerationError = 51,
		EmailAttachmentGenerationError = 52,
		// Fax
		FaxSendError = 100,
		/// <summary>
		/// Each channel block leaves room for up to 50 codes before the next.
		/// </summary>
		FaxBodyCreationError = 101,
		FaxDescriptorCreationError = 102,
		// Sms
		SmsSendError = 150,
		SmsToSubcontractorNotAllowed = 151,
		SmsLicencingError = 152
    }
}
