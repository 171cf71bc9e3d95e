/*
 * Byte-backed document status: 1 to 3 normal progress, 101 and 102 errors, 201 and 202 work in
 * progress, 0 unknown.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationDocumentStatusEnumV1Dto : byte
    {
        Unknown = 0,
		AwaitingContentCreation = 1,
		ReadyToSend = 2,
		Sent = 3,
		ContentCreationError = 101,
		SendingError = 102,
		BusyCreatingContent = 201,
		BusySending = 202
    }
}
